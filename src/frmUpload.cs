/*
 * Reads the chosen tab-separated file, takes its first line as column names and inserts each later
 * line into tmItemList as a new item. Columns are matched by name, so their order in the file does
 * not matter, and a missing column gives empty text. New IDs count up from the table's current
 * maximum, not from the file's ID column, and Result is always written empty. Lines with an empty
 * or already stored ItemName, or with an N1 that is not a whole number, are skipped, and a message
 * reports both totals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace rentaDex
{
	/// <summary>
	/// Adds the items of a file in the format that FunctionList.OutputExcel writes to tmItemList.
	/// </summary>
	public class frmUpload : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxPath;
		private System.Windows.Forms.Button buttonSelect;
		private System.Windows.Forms.Button buttonUpload;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		// The columns read from the file besides ID, Result and N1, which are set apart.
		private static readonly string[] ItemColumns = { "ItemName", "strLimitLow", "strLimtHight", "Unit", "ExpectString", "KeyWord", "ErrorCode", "ToolPath", "LogPath", "CHECKFLAG", "NeedTest" };
		/// <summary>
		/// Header names of the file being uploaded. Field reads this list, so it must be filled
		/// before any data line is read.
		/// </summary>
		private List<string> columns;
		FunctionList functionList = new FunctionList();
		DataAccess access = new DataAccess();

		public frmUpload()
		{
			InitializeComponent();
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxPath = new System.Windows.Forms.TextBox();
			this.buttonSelect = new System.Windows.Forms.Button();
			this.buttonUpload = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(20, 23);
			this.label1.Name = "label1";
			this.label1.Text = "File:";
			// 
			// textBoxPath
			// 
			this.textBoxPath.Location = new System.Drawing.Point(80, 20);
			this.textBoxPath.Name = "textBoxPath";
			this.textBoxPath.Size = new System.Drawing.Size(400, 26);
			this.textBoxPath.TabIndex = 1;
			// 
			// buttonSelect
			// 
			this.buttonSelect.Location = new System.Drawing.Point(490, 19);
			this.buttonSelect.Name = "buttonSelect";
			this.buttonSelect.Size = new System.Drawing.Size(78, 28);
			this.buttonSelect.TabIndex = 2;
			this.buttonSelect.Text = "Select";
			this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
			// 
			// buttonUpload
			// 
			this.buttonUpload.Location = new System.Drawing.Point(240, 65);
			this.buttonUpload.Name = "buttonUpload";
			this.buttonUpload.Size = new System.Drawing.Size(100, 35);
			this.buttonUpload.TabIndex = 3;
			this.buttonUpload.Text = "Upload";
			this.buttonUpload.Click += new System.EventHandler(this.buttonUpload_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "Excel(*.xls)|*.xls";
			// 
			// frmUpload
			// 
			this.ClientSize = new System.Drawing.Size(590, 115);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBoxPath);
			this.Controls.Add(this.buttonSelect);
			this.Controls.Add(this.buttonUpload);
			this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmUpload";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "BatchUpload";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void buttonSelect_Click(object sender, System.EventArgs e)
		{
			openFileDialog1.FileName = "";
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				textBoxPath.Text = openFileDialog1.FileName.Trim();
			}
		}

		// The named column's value on a line, or "" when the file has no such column.
		private string Field(string[] fields, string name)
		{
			int index = columns.IndexOf(name);
			// A short line gives "" for columns past its end instead of throwing. For example, a
			// line of 3 fields asked for header column 5 returns "".
			return index >= 0 && index < fields.Length ? fields[index].Trim() : "";
		}

		private void buttonUpload_Click(object sender, System.EventArgs e)
		{
			string strPath = textBoxPath.Text.Trim();
			if (strPath == "")
			{
				MessageBox.Show("please select a file!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			string[] lines = File.ReadAllLines(strPath, Encoding.UTF8);
			// Columns are found by their names in the first line.
			columns = new List<string>(lines.Length > 0 ? lines[0].Split('\t') : new string[0]);
			if (!columns.Contains("ItemName"))
			{
				MessageBox.Show(strPath + " is not an item list!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			int intID = 0;
			// On an empty table max(ID) is NULL, so intID stays 0 and the first insert gets ID 1.
			// With a maximum of 5 the next IDs are 6, 7 and so on.
			DataTable dtMaxID = access.ExecuteSql_GetDataTable("select max(ID) as MaxID from tmItemList");
			if (dtMaxID != null && dtMaxID.Rows.Count > 0 && dtMaxID.Rows[0]["MaxID"] != DBNull.Value)
			{
				intID = Convert.ToInt32(dtMaxID.Rows[0]["MaxID"]);
			}
			int added = 0;
			int skipped = 0;
			// Starts at 1 to pass over the header. A file holding only a header reports 0 added
			// and 0 skipped, and a blank line has an empty ItemName, so it counts as skipped.
			for (int i = 1; i < lines.Length; i++)
			{
				string[] fields = lines[i].Split('\t');
				string strItemName = Field(fields, "ItemName");
				int iN1;
				// Save refuses an empty or existing name and an N1 that is not a number too.
				DataTable dtItemInfo = access.ExecuteSql_GetDataTable("select * from tmItemList where ItemName=?", new OleDbParameter("ItemName", strItemName));
				if (strItemName == "" || (dtItemInfo != null && dtItemInfo.Rows.Count > 0) || !functionList.ParseInt(Field(fields, "N1"), out iN1))
				{
					skipped++;
					continue;
				}
				List<OleDbParameter> parameters = new List<OleDbParameter>();
				parameters.Add(new OleDbParameter("ID", ++intID));
				foreach (string name in ItemColumns)
				{
					parameters.Add(new OleDbParameter(name, Field(fields, name)));
				}
				parameters.Add(new OleDbParameter("N1", iN1));
				// The thirteen '?' marks bind in order: ID, then the eleven ItemColumns, then N1.
				// Result is the literal empty string.
				access.ExecuteSql_WithNonQuery("insert into tmItemList(ID," + string.Join(",", ItemColumns) + ",N1,Result) values(?,?,?,?,?,?,?,?,?,?,?,?,?,'')", parameters.ToArray());
				added++;
			}
			MessageBox.Show(added + " items added, " + skipped + " skipped.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
