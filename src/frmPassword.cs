/*
 * Checks a typed user name and password against tmUser through DataAccess and, on a match, sets
 * the static loginOK flag and closes with OK. A failed match shows an error and clears only the
 * password box. UserExists is public and static, so frmUserSetting checks an old password the same
 * way.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace rentaDex
{
	/// <summary>
	/// The login dialog that Program shows before frmMain: a user of tmUser with its password.
	/// </summary>
	public class frmPassword : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxUserName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		// Set only by a successful login; Program runs frmMain only then.
		public static bool loginOK = false;
		DataAccess access = new DataAccess();

		public frmPassword(string title)
		{
			InitializeComponent();
			this.Text = title;
		}

		// True when tmUser has a row with this UserName and Password.
		public static bool UserExists(DataAccess access, string userName, string password)
		{
			// Both values go in as '?' parameters, bound in order, so quotes typed in a name or
			// password are not read as SQL text.
			DataTable dtUser = access.ExecuteSql_GetDataTable("select * from tmUser where UserName=? and [Password]=?",
				new OleDbParameter("UserName", userName), new OleDbParameter("Password", password));
			return dtUser != null && dtUser.Rows.Count > 0;
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxUserName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(20, 23);
			this.label1.Name = "label1";
			this.label1.Text = "UserName:";
			// 
			// textBoxUserName
			// 
			this.textBoxUserName.Location = new System.Drawing.Point(110, 20);
			this.textBoxUserName.Name = "textBoxUserName";
			this.textBoxUserName.Size = new System.Drawing.Size(160, 26);
			this.textBoxUserName.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(20, 63);
			this.label2.Name = "label2";
			this.label2.Text = "Password:";
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new System.Drawing.Point(110, 60);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(160, 26);
			this.textBoxPassword.TabIndex = 2;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(60, 105);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(80, 30);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(160, 105);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 30);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			// 
			// frmPassword
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(300, 150);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBoxUserName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxPassword);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPassword";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// The name is trimmed for both the empty check and the lookup. The password is passed
			// exactly as typed, so spaces around it count.
			if (textBoxUserName.Text.Trim() == "")
			{
				MessageBox.Show("UserName can not be empty!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (UserExists(access, textBoxUserName.Text.Trim(), textBoxPassword.Text))
			{
				loginOK = true;
				this.DialogResult = DialogResult.OK;
			}
			else
			{
				MessageBox.Show("UserName or Password error!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				// The dialog stays for another try.
				textBoxPassword.Text = "";
			}
		}
	}
}
