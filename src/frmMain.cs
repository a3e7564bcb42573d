/*
 * Maintains the rows of one database table ("tmItemList", held in Station) through a read-only
 * grid and a set of input fields. On load, InitUI resets the inputs and GetItemInfo fills the
 * grid; clicking a row copies its cells into the inputs. Add or Update sets commandType and
 * enables Save, and buttonSave_Click validates the inputs, builds an INSERT or UPDATE string for
 * DataAccess, then reloads the grid. Every SQL statement is assembled by concatenation, with text
 * values passed through SqlText. On resize, each control's original geometry, recorded in its Tag
 * by setTag, is scaled by the ratio of the current form size to the size captured at load.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
namespace rentaDex
{
	public class frmMain : System.Windows.Forms.Form
	{
		
		///<summary> 
		///必需的设计器变量。
		///</summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonUpdate;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem userSettingToolStripMenuItem;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxLogPath;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox textBoxMinValue;
		private System.Windows.Forms.TextBox textBoxMaxValue;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBoxKeyWord;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBoxErrorCode;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBoxUnit;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textBoxExpectString;
		private System.Windows.Forms.GroupBox groupBoxInput;
		private System.Windows.Forms.TextBox textBoxToolPath;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ComboBox comboBoxCheckFlag;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox comboBoxN1;
		private System.Windows.Forms.Button buttonSelectLogPath;
		private System.Windows.Forms.Button buttonSelectToolPath;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Button buttonUpload;
		private System.Windows.Forms.Button buttonExcel;
		private System.Windows.Forms.ComboBox comboBoxNeedTest;
		private System.Windows.Forms.Label label12;
		/// <summary>
		/// Form width and height captured once at load; FormResize divides the current size by
		/// these to get the scale ratios.
		/// </summary>
		private float X;
		private float Y;
		/// <summary>
		/// Scratch strings shared by the handlers: each SQL statement is built in strSQL, and
		/// buttonSave_Click fills the str* values from the inputs before writing them.
		/// </summary>
		string strSQL = "";
		string strItemName="";
		string strMinValue="";
		string strMaxValue="";		
		string strUnit="";
		string strExpectString="";
		string strKeyWord="";
		string strErrorCode="";
		string strToolPath="";
		string strLogPath="";
		string strCheckFlag="";
		string strN1="";
		string strNeedTest = "";
		/// <summary>
		/// Next row ID for an insert: one more than the table's current maximum, or 1 when the
		/// table has no ID yet.
		/// </summary>
		int intID = 1;
		string tempFlag = "";
		/// <summary>
		/// Table name concatenated into every SELECT, INSERT, UPDATE and DELETE in this form; set
		/// only in the constructor.
		/// </summary>
		private string Station;
		/// <summary>
		/// Pending action for Save: 1 after Add, 2 after Update, 0 after a grid click;
		/// buttonSave_Click does nothing for any other value.
		/// </summary>
		private int commandType;
		/// <summary>
		/// Numeric forms of the limits and of N1, filled by FunctionList parsing during Save;
		/// iMinValue and iMaxValue are compared only when both limit boxes are non-empty.
		/// </summary>
		private float iMinValue;
		private float iMaxValue;
		private int iN1;
		FunctionList functionList = new FunctionList();
		DataAccess access = new DataAccess();
        public frmMain()
		{
			InitializeComponent();
			Station = "tmItemList";
		}

		//资源清理
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// InitUI runs before GetItemInfo so the grid and buttons start cleared; GetItemInfo then
		/// enables Delete and Update only if rows come back. X, Y and the Tags are recorded only
		/// after the designer layout is in place, and they are the baseline that every later resize
		/// scales from.
		/// </summary>
		private void frmMain_Load(object sender, System.EventArgs e)
		{
			InitUI();
            GetItemInfo(Station);
            this.Resize += new System.EventHandler(FormResize);
            X = this.Width;        //获取窗体的宽度
            Y = this.Height;       //获取窗体的高度
            setTag(this);      //调用方法
		}
		/// <summary>
		/// Resets the inputs and rebuilds the combo lists. N1 holds "1".."100", so item index =
		/// value - 1; NeedTest holds "0" and "1", so index = value. The grid click handler relies
		/// on both mappings.
		/// </summary>
		private void InitUI()
		{
			dataGridView1.DataSource=null;
			textBoxName.Text="";
			textBoxMinValue.Text="";
			textBoxMaxValue.Text="";
			textBoxToolPath.Text="";
			textBoxLogPath.Text="";
			textBoxKeyWord.Text="";
			textBoxErrorCode.Text="";
			textBoxExpectString.Text="";
			comboBoxCheckFlag.SelectedIndex=-1;
			textBoxUnit.Text="";
			comboBoxN1.Items.Clear();
			for(int i=1;i<=100;i++)
			{
				comboBoxN1.Items.Add(i.ToString());
			}
			comboBoxNeedTest.Items.Clear();
			comboBoxNeedTest.Items.Add("0");
			comboBoxNeedTest.Items.Add("1");
			comboBoxNeedTest.SelectedIndex = -1;
			// With nothing selected, only Add is usable.
			buttonAdd.Enabled			= true;
			buttonDelete.Enabled		= false ;
			buttonUpdate.Enabled		= false;
			buttonSave.Enabled			= false ;
		}
		/// <summary>
		/// Loads every row of TableName, ordered by ID and then ItemName, into the grid. When the
		/// query returns null or no rows, the grid stays empty and the button states are left as
		/// they were.
		/// </summary>
		public void GetItemInfo(string TableName)
		{
			dataGridView1.DataSource=null;
			strSQL="select * from "+TableName + " order by ID,ItemName";
			DataTable dtItemInfo=access.ExecuteSql_GetDataTable(strSQL);
			if(dtItemInfo!=null && dtItemInfo.Rows.Count>0)
			{
				dataGridView1.DataSource	= dtItemInfo;
				dataGridView1.AutoResizeColumns();
				buttonAdd.Enabled			= true;
				buttonDelete.Enabled		= true;
				buttonUpdate.Enabled		= true;
				buttonSave.Enabled			= false ;
			}
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. O'Neil
		/// becomes O''Neil. Null comes back as null, which string concatenation then turns into an
		/// empty literal.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? value : value.Replace("'", "''");
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonUpdate = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.userSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxLogPath = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.textBoxMinValue = new System.Windows.Forms.TextBox();
			this.textBoxMaxValue = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxKeyWord = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxErrorCode = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textBoxUnit = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textBoxExpectString = new System.Windows.Forms.TextBox();
			this.groupBoxInput = new System.Windows.Forms.GroupBox();
			this.buttonSelectLogPath = new System.Windows.Forms.Button();
			this.buttonSelectToolPath = new System.Windows.Forms.Button();
			this.comboBoxN1 = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.comboBoxCheckFlag = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.textBoxToolPath = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.buttonUpload = new System.Windows.Forms.Button();
			this.buttonExcel = new System.Windows.Forms.Button();
			this.label12 = new System.Windows.Forms.Label();
			this.comboBoxNeedTest = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.groupBoxInput.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Location = new System.Drawing.Point(15, 31);
			this.dataGridView1.Margin = new System.Windows.Forms.Padding(6);
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowTemplate.Height = 23;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.Size = new System.Drawing.Size(1064, 350);
			this.dataGridView1.TabIndex = 2;
			this.dataGridView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseClick);
			// 
			// buttonAdd
			// 
			this.buttonAdd.BackColor = System.Drawing.SystemColors.Control;
			this.buttonAdd.Location = new System.Drawing.Point(79, 595);
			this.buttonAdd.Margin = new System.Windows.Forms.Padding(6);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(98, 35);
			this.buttonAdd.TabIndex = 8;
			this.buttonAdd.Text = "Add";
			this.buttonAdd.UseVisualStyleBackColor = true;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonUpdate
			// 
			this.buttonUpdate.BackColor = System.Drawing.SystemColors.Control;
			this.buttonUpdate.Location = new System.Drawing.Point(253, 595);
			this.buttonUpdate.Margin = new System.Windows.Forms.Padding(6);
			this.buttonUpdate.Name = "buttonUpdate";
			this.buttonUpdate.Size = new System.Drawing.Size(98, 35);
			this.buttonUpdate.TabIndex = 10;
			this.buttonUpdate.Text = "Update";
			this.buttonUpdate.UseVisualStyleBackColor = true;
			this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.BackColor = System.Drawing.SystemColors.Control;
			this.buttonDelete.Location = new System.Drawing.Point(442, 595);
			this.buttonDelete.Margin = new System.Windows.Forms.Padding(6);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(96, 35);
			this.buttonDelete.TabIndex = 11;
			this.buttonDelete.Text = "Delete";
			this.buttonDelete.UseVisualStyleBackColor = true;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.BackColor = System.Drawing.SystemColors.Control;
			this.buttonSave.Location = new System.Drawing.Point(602, 594);
			this.buttonSave.Margin = new System.Windows.Forms.Padding(6);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(106, 35);
			this.buttonSave.TabIndex = 12;
			this.buttonSave.Text = "Save";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.aboutToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
			this.menuStrip1.Size = new System.Drawing.Size(1093, 25);
			this.menuStrip1.TabIndex = 13;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userSettingToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(39, 21);
			this.fileToolStripMenuItem.Text = "File";
			// 
			// userSettingToolStripMenuItem
			// 
			this.userSettingToolStripMenuItem.Name = "userSettingToolStripMenuItem";
			this.userSettingToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
			this.userSettingToolStripMenuItem.Text = "User Setting";
			this.userSettingToolStripMenuItem.Click += new System.EventHandler(this.userSettingToolStripMenuItem_Click);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(55, 21);
			this.aboutToolStripMenuItem.Text = "About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "ItemName:";
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(95, 25);
			this.textBoxName.MaxLength = 30;
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(327, 26);
			this.textBoxName.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(9, 145);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 16);
			this.label3.TabIndex = 7;
			this.label3.Text = "LogPath:";
			// 
			// textBoxLogPath
			// 
			this.textBoxLogPath.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.textBoxLogPath.Location = new System.Drawing.Point(95, 140);
			this.textBoxLogPath.Name = "textBoxLogPath";
			this.textBoxLogPath.Size = new System.Drawing.Size(565, 29);
			this.textBoxLogPath.TabIndex = 8;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(585, 28);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(80, 16);
			this.label8.TabIndex = 7;
			this.label8.Text = "MinValue:";
			// 
			// textBoxMinValue
			// 
			this.textBoxMinValue.Location = new System.Drawing.Point(671, 25);
			this.textBoxMinValue.Name = "textBoxMinValue";
			this.textBoxMinValue.Size = new System.Drawing.Size(73, 26);
			this.textBoxMinValue.TabIndex = 6;
			// 
			// textBoxMaxValue
			// 
			this.textBoxMaxValue.Location = new System.Drawing.Point(834, 25);
			this.textBoxMaxValue.Name = "textBoxMaxValue";
			this.textBoxMaxValue.Size = new System.Drawing.Size(67, 26);
			this.textBoxMaxValue.TabIndex = 8;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(750, 28);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 10;
			this.label2.Text = "MaxValue:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(394, 66);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 16);
			this.label4.TabIndex = 11;
			this.label4.Text = "KeyWord:";
			// 
			// textBoxKeyWord
			// 
			this.textBoxKeyWord.Location = new System.Drawing.Point(472, 63);
			this.textBoxKeyWord.Name = "textBoxKeyWord";
			this.textBoxKeyWord.Size = new System.Drawing.Size(340, 26);
			this.textBoxKeyWord.TabIndex = 12;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(818, 66);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 16);
			this.label5.TabIndex = 13;
			this.label5.Text = "ErrorCode:";
			// 
			// textBoxErrorCode
			// 
			this.textBoxErrorCode.Location = new System.Drawing.Point(907, 63);
			this.textBoxErrorCode.Name = "textBoxErrorCode";
			this.textBoxErrorCode.Size = new System.Drawing.Size(142, 26);
			this.textBoxErrorCode.TabIndex = 14;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(907, 28);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 16);
			this.label6.TabIndex = 15;
			this.label6.Text = "Unit:";
			// 
			// textBoxUnit
			// 
			this.textBoxUnit.Location = new System.Drawing.Point(961, 25);
			this.textBoxUnit.Name = "textBoxUnit";
			this.textBoxUnit.Size = new System.Drawing.Size(88, 26);
			this.textBoxUnit.TabIndex = 16;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(9, 66);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(64, 16);
			this.label7.TabIndex = 17;
			this.label7.Text = "Expect:";
			// 
			// textBoxExpectString
			// 
			this.textBoxExpectString.Location = new System.Drawing.Point(95, 63);
			this.textBoxExpectString.Name = "textBoxExpectString";
			this.textBoxExpectString.Size = new System.Drawing.Size(290, 26);
			this.textBoxExpectString.TabIndex = 18;
			// 
			// groupBoxInput
			// 
			this.groupBoxInput.Controls.Add(this.comboBoxNeedTest);
			this.groupBoxInput.Controls.Add(this.label12);
			this.groupBoxInput.Controls.Add(this.buttonSelectLogPath);
			this.groupBoxInput.Controls.Add(this.buttonSelectToolPath);
			this.groupBoxInput.Controls.Add(this.comboBoxN1);
			this.groupBoxInput.Controls.Add(this.label11);
			this.groupBoxInput.Controls.Add(this.comboBoxCheckFlag);
			this.groupBoxInput.Controls.Add(this.label10);
			this.groupBoxInput.Controls.Add(this.textBoxToolPath);
			this.groupBoxInput.Controls.Add(this.label9);
			this.groupBoxInput.Controls.Add(this.textBoxExpectString);
			this.groupBoxInput.Controls.Add(this.label7);
			this.groupBoxInput.Controls.Add(this.textBoxUnit);
			this.groupBoxInput.Controls.Add(this.label6);
			this.groupBoxInput.Controls.Add(this.textBoxErrorCode);
			this.groupBoxInput.Controls.Add(this.label5);
			this.groupBoxInput.Controls.Add(this.textBoxKeyWord);
			this.groupBoxInput.Controls.Add(this.label4);
			this.groupBoxInput.Controls.Add(this.label2);
			this.groupBoxInput.Controls.Add(this.textBoxMaxValue);
			this.groupBoxInput.Controls.Add(this.textBoxMinValue);
			this.groupBoxInput.Controls.Add(this.label8);
			this.groupBoxInput.Controls.Add(this.textBoxLogPath);
			this.groupBoxInput.Controls.Add(this.label3);
			this.groupBoxInput.Controls.Add(this.textBoxName);
			this.groupBoxInput.Controls.Add(this.label1);
			this.groupBoxInput.Location = new System.Drawing.Point(15, 384);
			this.groupBoxInput.Margin = new System.Windows.Forms.Padding(6);
			this.groupBoxInput.Name = "groupBoxInput";
			this.groupBoxInput.Padding = new System.Windows.Forms.Padding(6);
			this.groupBoxInput.Size = new System.Drawing.Size(1064, 184);
			this.groupBoxInput.TabIndex = 3;
			this.groupBoxInput.TabStop = false;
			this.groupBoxInput.Text = "Input";
			// 
			// buttonSelectLogPath
			// 
			this.buttonSelectLogPath.Location = new System.Drawing.Point(666, 143);
			this.buttonSelectLogPath.Name = "buttonSelectLogPath";
			this.buttonSelectLogPath.Size = new System.Drawing.Size(78, 23);
			this.buttonSelectLogPath.TabIndex = 26;
			this.buttonSelectLogPath.Text = "Select";
			this.buttonSelectLogPath.UseVisualStyleBackColor = true;
			this.buttonSelectLogPath.Click += new System.EventHandler(this.buttonSelectLogPath_Click);
			// 
			// buttonSelectToolPath
			// 
			this.buttonSelectToolPath.Location = new System.Drawing.Point(666, 103);
			this.buttonSelectToolPath.Name = "buttonSelectToolPath";
			this.buttonSelectToolPath.Size = new System.Drawing.Size(78, 26);
			this.buttonSelectToolPath.TabIndex = 25;
			this.buttonSelectToolPath.Text = "Select";
			this.buttonSelectToolPath.UseVisualStyleBackColor = true;
			this.buttonSelectToolPath.Click += new System.EventHandler(this.buttonSelectToolPath_Click);
			// 
			// comboBoxN1
			// 
			this.comboBoxN1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxN1.FormattingEnabled = true;
			this.comboBoxN1.Location = new System.Drawing.Point(844, 142);
			this.comboBoxN1.Name = "comboBoxN1";
			this.comboBoxN1.Size = new System.Drawing.Size(205, 24);
			this.comboBoxN1.TabIndex = 24;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(750, 145);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(32, 16);
			this.label11.TabIndex = 23;
			this.label11.Text = "N1:";
			// 
			// comboBoxCheckFlag
			// 
			this.comboBoxCheckFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCheckFlag.FormattingEnabled = true;
			this.comboBoxCheckFlag.Items.AddRange(new object[] {
            "1-只有上限",
            "2-只有下限",
            "3-上下限都有",
            "4-直接判断PASS/FAIL",
            "8-获取字符串并判断结果"});
			this.comboBoxCheckFlag.Location = new System.Drawing.Point(844, 103);
			this.comboBoxCheckFlag.Name = "comboBoxCheckFlag";
			this.comboBoxCheckFlag.Size = new System.Drawing.Size(205, 24);
			this.comboBoxCheckFlag.TabIndex = 22;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(750, 106);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(88, 16);
			this.label10.TabIndex = 21;
			this.label10.Text = "CheckFlag:";
			// 
			// textBoxToolPath
			// 
			this.textBoxToolPath.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.textBoxToolPath.Location = new System.Drawing.Point(95, 101);
			this.textBoxToolPath.Name = "textBoxToolPath";
			this.textBoxToolPath.Size = new System.Drawing.Size(565, 29);
			this.textBoxToolPath.TabIndex = 20;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(9, 106);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(80, 16);
			this.label9.TabIndex = 19;
			this.label9.Text = "ToolPath:";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// buttonUpload
			// 
			this.buttonUpload.Location = new System.Drawing.Point(777, 595);
			this.buttonUpload.Name = "buttonUpload";
			this.buttonUpload.Size = new System.Drawing.Size(128, 35);
			this.buttonUpload.TabIndex = 14;
			this.buttonUpload.Text = "BatchUpload";
			this.buttonUpload.UseVisualStyleBackColor = true;
			this.buttonUpload.Click += new System.EventHandler(this.buttonUpload_Click);
			// 
			// buttonExcel
			// 
			this.buttonExcel.Location = new System.Drawing.Point(958, 593);
			this.buttonExcel.Name = "buttonExcel";
			this.buttonExcel.Size = new System.Drawing.Size(115, 36);
			this.buttonExcel.TabIndex = 15;
			this.buttonExcel.Text = "ToExcel";
			this.buttonExcel.UseVisualStyleBackColor = true;
			this.buttonExcel.Click += new System.EventHandler(this.buttonExcel_Click);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(428, 28);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(80, 16);
			this.label12.TabIndex = 27;
			this.label12.Text = "NeedTest:";
			// 
			// comboBoxNeedTest
			// 
			this.comboBoxNeedTest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxNeedTest.FormattingEnabled = true;
			this.comboBoxNeedTest.Location = new System.Drawing.Point(508, 25);
			this.comboBoxNeedTest.Name = "comboBoxNeedTest";
			this.comboBoxNeedTest.Size = new System.Drawing.Size(71, 24);
			this.comboBoxNeedTest.TabIndex = 28;
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1093, 651);
			this.Controls.Add(this.buttonExcel);
			this.Controls.Add(this.buttonUpload);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonUpdate);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.groupBoxInput);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.menuStrip1);
			this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Item Setting";
			this.Load += new System.EventHandler(this.frmMain_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.groupBoxInput.ResumeLayout(false);
			this.groupBoxInput.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Only a click on a cell or a row header copies that row into the inputs. Clicks on column
		/// headers or empty grid space change nothing.
		/// </summary>
		private void dataGridView1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			string checkflag = "";		
			DataGridView.HitTestInfo info=dataGridView1.HitTest(e.X, e.Y);   
			if (info.Type == DataGridViewHitTestType.Cell || info.Type == DataGridViewHitTestType.RowHeader)   
			{
				dataGridView1.Rows[info.RowIndex].Selected = true;
				textBoxName.Text = dataGridView1.CurrentRow.Cells["ItemName"].Value.ToString().Trim();
				textBoxMinValue.Text = dataGridView1.CurrentRow.Cells["strLimitLow"].Value.ToString().Trim();
				textBoxMaxValue.Text = dataGridView1.CurrentRow.Cells["strLimtHight"].Value.ToString().Trim();
				textBoxUnit.Text = dataGridView1.CurrentRow.Cells["Unit"].Value.ToString().Trim();
				textBoxExpectString.Text = dataGridView1.CurrentRow.Cells["ExpectString"].Value.ToString().Trim();
				textBoxKeyWord.Text = dataGridView1.CurrentRow.Cells["KeyWord"].Value.ToString().Trim();
				textBoxErrorCode.Text = dataGridView1.CurrentRow.Cells["ErrorCode"].Value.ToString().Trim();
				textBoxToolPath.Text = dataGridView1.CurrentRow.Cells["ToolPath"].Value.ToString().Trim();
				textBoxLogPath.Text = dataGridView1.CurrentRow.Cells["LogPath"].Value.ToString().Trim();
				// CHECKFLAG maps to a list position: "8" is the last item (index 4); any other
				// value v goes to index v - 1, e.g. "3" selects "3-上下限都有" at index 2.
				checkflag = dataGridView1.CurrentRow.Cells["CHECKFLAG"].Value.ToString().Trim();
				if(checkflag=="8")
				{
					comboBoxCheckFlag.SelectedIndex= comboBoxCheckFlag.Items.Count-1;
				}
				else
				{
					comboBoxCheckFlag.SelectedIndex = Convert.ToInt32(checkflag)-1;
				}
				// An empty N1 clears the selection; otherwise "5" selects index 4, whose text is
				// "5".
				if(!string.IsNullOrEmpty(dataGridView1.CurrentRow.Cells["N1"].Value.ToString().Trim()))
				{
					comboBoxN1.SelectedIndex = Convert.ToInt32(dataGridView1.CurrentRow.Cells["N1"].Value.ToString().Trim())-1;
				}
				else
				{
					comboBoxN1.SelectedIndex=-1;
				}
				// NeedTest "0" or "1" is used directly as the index, matching the two items added
				// in InitUI.
				if(!string.IsNullOrEmpty(dataGridView1.CurrentRow.Cells["NeedTest"].Value.ToString().Trim()))
				{
					comboBoxNeedTest.SelectedIndex =Convert.ToInt32( dataGridView1.CurrentRow.Cells["NeedTest"].Value.ToString().Trim());
				}
				else
				{
					comboBoxNeedTest.SelectedIndex = -1;
				}
				
				buttonAdd.Enabled = true;
				buttonDelete.Enabled = true;
				buttonUpdate.Enabled = true;
				buttonSave.Enabled = false;
				// Resets the pending action, so Save has no effect until Add or Update is pressed
				// again.
				commandType = 0;
			}
		}

		/// <summary>
		/// Leaves the inputs as they are, so values copied from a clicked row become the starting
		/// point for the new item. NeedTest is preset to index 1, i.e. "1".
		/// </summary>
		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			buttonAdd.Enabled = false;
			buttonDelete.Enabled = false;
			buttonUpdate.Enabled = false;
			buttonSave.Enabled = true;
			commandType = 1;
			textBoxName.Enabled = true;
			comboBoxNeedTest.SelectedIndex = 1;
		}

		private void buttonUpdate_Click(object sender, System.EventArgs e)
		{
			buttonAdd.Enabled = false;
			buttonDelete.Enabled = false;
			buttonUpdate.Enabled = false;
			buttonSave.Enabled = true;			
			commandType = 2;
			// The name box is disabled because ItemName is the WHERE key of the UPDATE; the row
			// being changed is the one whose name is shown.
			textBoxName.Enabled = false;
		}

		/// <summary>
		/// Deletes every row whose ItemName equals the selected row's name, after a Yes/No
		/// confirmation, then reloads the grid.
		/// </summary>
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			if(dataGridView1.Rows.Count>0)
			{
				if(dataGridView1.SelectedRows.Count>0)
				{
					string itemname=dataGridView1.SelectedRows[0].Cells["ItemName"].Value.ToString().Trim();
					if(MessageBox.Show("Are you sure to Delete " + itemname+ " Record?", "Prompt", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						strSQL = "delete from " +Station + " where ItemName='" +  SqlText(itemname) + "'";
						access.ExecuteSql_WithNonQuery(strSQL);									
						GetItemInfo(Station);
					}
				}
			}
		}

		/// <summary>
		/// Validation runs top to bottom, and the first failure shows a message and returns with
		/// nothing written. Only after all checks, including the existence check for the chosen
		/// action, is the INSERT or UPDATE run.
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			if(commandType==1 || commandType ==2)
			{
				strItemName=textBoxName.Text.Trim();
				strKeyWord=textBoxKeyWord.Text.Trim();
				strErrorCode=textBoxErrorCode.Text.Trim();
				strToolPath=textBoxToolPath.Text.Trim();
				strLogPath=textBoxLogPath.Text.Trim();
				tempFlag=comboBoxCheckFlag.Text.Trim();				
				strUnit=textBoxUnit.Text.Trim();
				strExpectString=textBoxExpectString.Text.Trim();
				strN1=comboBoxN1.Text.Trim();
				strNeedTest = comboBoxNeedTest.Text.Trim();
				if(strItemName=="")
				{
					MessageBox.Show("ItemName can not be empty!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);																	
					return;
				}
				// A name longer than 50 characters is rejected here, although the text box itself
				// is limited to 30 characters.
				if(strItemName.Length>50)
				{
					MessageBox.Show("ItemName length can not be >50!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);																	
					return;
				}
				if(strKeyWord=="")
				{
					MessageBox.Show("KeyWord can not be empty!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);																	
					return;
				}
				if(strKeyWord.Length>50)
				{
					MessageBox.Show("strKeyWord length can not be >50!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);																	
					return;
				}
				if(strErrorCode=="")
				{
					MessageBox.Show("please define ErrorCode", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);																	
					return;
				}
				if(strToolPath=="")
				{
					MessageBox.Show("ToolPath can not be empty!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);																	
					return;
				}
				if(strLogPath=="")
				{
					MessageBox.Show("LogPath can not be empty!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);																	
					return;
				}
				if(tempFlag=="")
				{
					MessageBox.Show("please define CheckFlag!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);																	
					return;
				}
				if (strN1 == "")
				{
					MessageBox.Show("please define N1!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				if (strNeedTest == "")
				{
					MessageBox.Show("please define NeedTest!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				// N1 comes from a drop-down list of "1".."100", so this parse normally succeeds;
				// it fills iN1, which is written unquoted into the SQL.
				if(functionList.ParseInt(strN1,out iN1)==false)
				{
					MessageBox.Show("N1 must be number!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);																	
					return;
				}
				// Keeps only the leading digit of the list text, e.g. "8-获取字符串并判断结果" gives "8".
				// The branches below then decide which limit boxes must be filled or left empty.
				strCheckFlag=tempFlag.Substring(0,1);				
				// Flag 1 needs only MaxValue, flag 2 only MinValue, flag 3 both, and flags 4 and 8
				// neither.
				if(strCheckFlag=="1")
				{
					if(textBoxMinValue.Text.Trim().Length>0)
					{
						MessageBox.Show("you should not define MinValue!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);																	
						return;
					}
					if(textBoxMaxValue.Text.Trim().Length==0)
					{
						MessageBox.Show("please define MaxValue!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);																	
						return;
					}
				}
				else if(strCheckFlag=="2")
				{
					if(textBoxMinValue.Text.Trim().Length==0)
					{
						MessageBox.Show("please define MinValue!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);																	
						return;
					}
					if(textBoxMaxValue.Text.Trim().Length>0)
					{
						MessageBox.Show("you should not define MaxValue!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);																	
						return;
					}
				}
				else if(strCheckFlag=="3")
				{
					if(textBoxMinValue.Text.Trim().Length==0 || textBoxMaxValue.Text.Trim().Length==0)
					{
						MessageBox.Show("please define MinValue and MaxValue!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);																	
						return;
					}
				}
				else if(strCheckFlag=="4" || strCheckFlag=="8")
				{
					if(textBoxMinValue.Text.Trim().Length>0 || textBoxMaxValue.Text.Trim().Length>0)
					{
						MessageBox.Show("you should not define MinValue and MaxValue!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);																	
						return;
					}
				}
				else
				{
					MessageBox.Show("CheckFlag value error!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);																	
					return;
				}				
				// An empty box stores "" and skips parsing, so iMinValue/iMaxValue may still hold
				// an earlier value. That is why the range check below also requires both strings
				// to be non-empty.
				if(textBoxMinValue.Text.Trim().Length>0)
				{
					strMinValue=textBoxMinValue.Text.Trim();
					if(functionList.ParseStr(strMinValue,out iMinValue)==false)
					{
						MessageBox.Show("MinValue must be number!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);																	
						return;
					}
				}
				else
				{
					strMinValue="";
				}
				if(textBoxMaxValue.Text.Trim().Length>0)
				{
					strMaxValue=textBoxMaxValue.Text.Trim();
					if(functionList.ParseStr(strMaxValue,out iMaxValue)==false)
					{
						MessageBox.Show("MaxValue must be number!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);																	
						return;
					}
				}
				else
				{
					strMaxValue="";
				}
				// Equal limits are rejected too: Min 5 with Max 5 fails because 5 >= 5.
				if(strMinValue!="" && strMaxValue!="" && iMinValue>=iMaxValue)
				{
					MessageBox.Show("MinValue must<MaxValue!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);																	
					return;
				}
				// For an add, any existing row with the same name blocks the insert. For an
				// update, at least one such row must exist.
				if(commandType==1)
				{
					strSQL="select * from " + Station + " where ItemName='" + SqlText(strItemName) + "'";
					DataTable dtItemInfo=access.ExecuteSql_GetDataTable(strSQL);
					if(dtItemInfo!=null && dtItemInfo.Rows.Count>0)
					{
						MessageBox.Show("Name:" + strItemName + " have already exists in Item,you can not add it", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);																	
						return;
					}
				}				
				else if(commandType==2)
				{
					strSQL="select * from " + Station + " where ItemName='" + SqlText(strItemName) + "'";
					DataTable dtItemInfo=access.ExecuteSql_GetDataTable(strSQL);
					if(dtItemInfo==null || dtItemInfo.Rows.Count==0)
					{
						MessageBox.Show("Name:" + strItemName + " not exists in " + Station + ",you can not update it", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);																	
						return;
					}
				}				

				// On an empty table max(ID) comes back as DBNull, whose ToString is "", so intID
				// falls back to 1. A MaxID of 7 gives intID 8. The value is computed for updates
				// as well but is used only by the INSERT.
				strSQL="select max(ID) as MaxID from " + Station;      //取该表的最大编号
				DataTable dtMaxID=access.ExecuteSql_GetDataTable(strSQL);
				if(dtMaxID==null || dtMaxID.Rows.Count==0)
				{
					intID = 1;
				}
				else
				{
					if(!string.IsNullOrEmpty(dtMaxID.Rows[0]["MaxID"].ToString().Trim())) 
					{
						intID = Convert.ToInt32(dtMaxID.Rows[0]["MaxID"].ToString().Trim())+1;					
					}
					else
					{
						intID = 1;
					}
				}
				if(commandType==1)
				{
					// Uses INSERT ... SELECT with a row of literals. ID is written quoted, N1 as a
					// bare number, and Result is always empty.
					strSQL="Insert into " + Station + "(ID,ItemName,strLimitLow,strLimtHight,Unit,ExpectString,KeyWord,ErrorCode,ToolPath,LogPath,CHECKFLAG,N1,Result,NeedTest)";
					strSQL = strSQL + " select  '"+intID+"','"+SqlText(strItemName)+"','"+SqlText(strMinValue)+"','"+SqlText(strMaxValue)+"','"+SqlText(strUnit)+"','"+SqlText(strExpectString)+"', '"+SqlText(strKeyWord)+"','"+SqlText(strErrorCode)+"','"+SqlText(strToolPath)+"','"+SqlText(strLogPath)+"','"+SqlText(strCheckFlag)+"',"+iN1+",'','"+SqlText(strNeedTest)+"'";
				}
				else
				{
					// The UPDATE matches on ItemName, so every row with that name receives the new
					// values. ID and Result are left unchanged.
					strSQL="update " + Station + " set strLimitLow='" + SqlText(strMinValue) + "',strLimtHight='" + SqlText(strMaxValue) + "',Unit='" + SqlText(strUnit) + "',ExpectString='" +SqlText(strExpectString) + "',KeyWord='" + SqlText(strKeyWord) + "',ErrorCode='" + SqlText(strErrorCode) + "',ToolPath='" + SqlText(strToolPath) + "',LogPath='" + SqlText(strLogPath) + "',CHECKFLAG='" + SqlText(strCheckFlag) + "',N1=" + iN1 + ",NeedTest='"+SqlText(strNeedTest)+"' where ItemName='" + SqlText(strItemName) + "'";
				}

				// After the write the grid is reloaded, which also disables Save whenever the
				// table has rows.
				access.ExecuteSql_WithNonQuery(strSQL);
				GetItemInfo(Station);
			}
		}

		private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			frmAboutBox frm = new frmAboutBox();
			frm.ShowDialog();
		}

		private void userSettingToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			frmUserSetting frm = new frmUserSetting();
			frm.ShowDialog();
		}

		/// <summary>
		/// FileName is cleared so the dialog opens without an earlier path preselected. An empty
		/// Filter shows all files. Cancel leaves the text box unchanged.
		/// </summary>
		private void buttonSelectToolPath_Click(object sender, System.EventArgs e)
		{
			openFileDialog1.FileName="";
			openFileDialog1.Filter="";
			if(openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				textBoxToolPath.Text=openFileDialog1.FileName.Trim();
			}
		}

		/// <summary>
		/// Same dialog and reset as the tool path picker, but the chosen file goes into the log
		/// path box.
		/// </summary>
		private void buttonSelectLogPath_Click(object sender, System.EventArgs e)
		{
			openFileDialog1.FileName="";
			openFileDialog1.Filter="";
			if(openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				textBoxLogPath.Text=openFileDialog1.FileName.Trim();
			}
		}

		/// <summary>
		/// The upload form is modal, so the grid is reloaded only after it closes, picking up any
		/// rows it added.
		/// </summary>
		private void buttonUpload_Click(object sender, System.EventArgs e)
		{
			frmUpload frm = new frmUpload();
			frm.ShowDialog();
			GetItemInfo(Station);
		}

		/// <summary>
		/// The button is disabled while OutputExcel runs, which prevents a second export from
		/// starting on the same grid. Nothing happens when the grid has no data source.
		/// </summary>
		private void buttonExcel_Click(object sender, System.EventArgs e)
		{
			if(dataGridView1.DataSource!=null)
			{
				buttonExcel.Enabled = false;
				functionList.OutputExcel(dataGridView1);
				buttonExcel.Enabled = true;
			}
		}
        #region 自适应大小
        /// <summary>
        /// Ratios are taken against the size at load, not the previous size. E.g. if the form grows
        /// from 1109 to 1663.5 pixels wide, newx is 1.5 for every control.
        /// </summary>
        private void FormResize(object sender, System.EventArgs e)     //窗体大小变化事件处理程序
        {
            float newx = this.Width / X;    //窗体宽度与程序原始宽度的比率
            float newy = this.Height / Y;   //窗体高度与程序原始高度的比率
            setControls(newx, newy, this);   //调用方法修改窗体上所有控件
        }

        /// <summary>
        /// Stores "width;height;left;top;fontsize" in each control's Tag, recursing into containers
        /// so controls inside the group box are recorded too. E.g. a 98x35 button at (79,595) with
        /// a 12-point font gets "98;35;79;595;12".
        /// </summary>
        private void setTag(Control cons)        //利用递归记录窗体上控件的宽度，高度，左边距，顶边距和字体的大小
        {
            foreach (Control con in cons.Controls)
            {
                con.Tag = con.Width + ";" + con.Height + ";" + con.Left + ";" + con.Top + ";" + con.Font.Size;
                if (con.Controls.Count > 0)
                    setTag(con);
            }
        }

        /// <summary>
        /// Each control is rebuilt from its stored original values times the ratios, so repeated
        /// resizes never compound. A control with no Tag is skipped along with its children, and
        /// the form is set back to the Normal window state.
        /// </summary>
        private void setControls(float newx, float newy, Control cons)
        {
            //遍历窗体中的控件，重新设置控件的宽度高度和左边距离和顶边距离
            string[] mytag;
            float temp;
            foreach (Control con in cons.Controls)
            {
                if(con.Tag==null)
                {
                    this.WindowState = FormWindowState.Normal;
                }
                else
                {
                    mytag = con.Tag.ToString().Split(new char[] { ';' });
                    // The (int) casts truncate: a width of 79 at ratio 1.5 becomes 118, not 119.
                    temp = Convert.ToSingle(mytag[0]) * newx;
                    con.Width = (int)temp;
                    temp = Convert.ToSingle(mytag[1]) * newy;
                    con.Height = (int)temp;
                    temp = Convert.ToSingle(mytag[2]) * newx;
                    con.Left = (int)temp;
                    temp = Convert.ToSingle(mytag[3]) * newy;
                    con.Top = (int)temp;
                    // The font size is restored to the recorded size rather than scaled, so text
                    // keeps its size while controls stretch. A new Font object is assigned on
                    // every resize.
                    temp = Convert.ToSingle(mytag[4]);
                    con.Font = new Font(con.Font.Name, temp, con.Font.Style, con.Font.Unit);
                    // Recursion is only reached for tagged controls, and it carries the same
                    // ratios down, so the children of the group box scale together with it.
                    if (con.Controls.Count > 0)
                    {
                        setControls(newx, newy, con);
                    }
                }
            }            
        }
        #endregion
    }
}
