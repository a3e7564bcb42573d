/*
 * Changes a tmUser password after checking, in this order, that all four boxes are filled, that
 * the new password matches its confirmation, and that the name and old password belong to an
 * existing user, using frmPassword.UserExists. Only then does it update the row and close with OK.
 * Any failed check shows its message and leaves the dialog open.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace rentaDex
{
	/// <summary>
	/// Changes the password of a user of tmUser, the users that frmPassword checks.
	/// </summary>
	public class frmUserSetting : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxUserName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxOldPassword;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxNewPassword;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBoxConfirm;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonCancel;
		DataAccess access = new DataAccess();

		public frmUserSetting()
		{
			InitializeComponent();
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxUserName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxOldPassword = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxNewPassword = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxConfirm = new System.Windows.Forms.TextBox();
			this.buttonSave = new System.Windows.Forms.Button();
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
			this.textBoxUserName.Location = new System.Drawing.Point(150, 20);
			this.textBoxUserName.Name = "textBoxUserName";
			this.textBoxUserName.Size = new System.Drawing.Size(160, 26);
			this.textBoxUserName.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(20, 63);
			this.label2.Name = "label2";
			this.label2.Text = "Old Password:";
			// 
			// textBoxOldPassword
			// 
			this.textBoxOldPassword.Location = new System.Drawing.Point(150, 60);
			this.textBoxOldPassword.Name = "textBoxOldPassword";
			this.textBoxOldPassword.PasswordChar = '*';
			this.textBoxOldPassword.Size = new System.Drawing.Size(160, 26);
			this.textBoxOldPassword.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(20, 103);
			this.label3.Name = "label3";
			this.label3.Text = "New Password:";
			// 
			// textBoxNewPassword
			// 
			this.textBoxNewPassword.Location = new System.Drawing.Point(150, 100);
			this.textBoxNewPassword.Name = "textBoxNewPassword";
			this.textBoxNewPassword.PasswordChar = '*';
			this.textBoxNewPassword.Size = new System.Drawing.Size(160, 26);
			this.textBoxNewPassword.TabIndex = 3;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(20, 143);
			this.label4.Name = "label4";
			this.label4.Text = "Confirm:";
			// 
			// textBoxConfirm
			// 
			this.textBoxConfirm.Location = new System.Drawing.Point(150, 140);
			this.textBoxConfirm.Name = "textBoxConfirm";
			this.textBoxConfirm.PasswordChar = '*';
			this.textBoxConfirm.Size = new System.Drawing.Size(160, 26);
			this.textBoxConfirm.TabIndex = 4;
			// 
			// buttonSave
			// 
			this.buttonSave.Location = new System.Drawing.Point(80, 185);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(80, 30);
			this.buttonSave.TabIndex = 5;
			this.buttonSave.Text = "Save";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(190, 185);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 30);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			// 
			// frmUserSetting
			// 
			this.AcceptButton = this.buttonSave;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(340, 230);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBoxUserName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxOldPassword);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBoxNewPassword);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBoxConfirm);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonCancel);
			this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmUserSetting";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "User Setting";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// Only the name is trimmed. Passwords are compared and stored exactly as typed, so a
			// trailing space is part of the password.
			string strUserName = textBoxUserName.Text.Trim();
			// The checks stop at the first failure; nothing is written until every check passes.
			if (strUserName == "")
			{
				MessageBox.Show("UserName can not be empty!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (textBoxOldPassword.Text == "")
			{
				MessageBox.Show("Old Password can not be empty!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (textBoxNewPassword.Text == "")
			{
				MessageBox.Show("New Password can not be empty!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (textBoxConfirm.Text == "")
			{
				MessageBox.Show("Confirm can not be empty!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// The comparison is ordinal, so case matters: "New" and "new" do not match.
			if (textBoxNewPassword.Text != textBoxConfirm.Text)
			{
				MessageBox.Show("New Password and Confirm differ!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (!frmPassword.UserExists(access, strUserName, textBoxOldPassword.Text))
			{
				MessageBox.Show("UserName or Password error!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// The update matches by UserName alone, because the old password was already checked
			// above. Parameters bind in the order of the marks, Password first.
			access.ExecuteSql_WithNonQuery("update tmUser set [Password]=? where UserName=?",
				new OleDbParameter("Password", textBoxNewPassword.Text), new OleDbParameter("UserName", strUserName));
			MessageBox.Show("Password changed!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			this.DialogResult = DialogResult.OK;
		}
	}
}
