/*
 * Shows the running application's product name and version, both read from Application when the
 * dialog is built, in a fixed dialog whose one OK button both accepts and cancels it.
 */
using System;
using System.Windows.Forms;

namespace rentaDex
{
	/// <summary>
	/// The About dialog: the product's name and version.
	/// </summary>
	public class frmAboutBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelProductName;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.Button buttonOK;

		public frmAboutBox()
		{
			InitializeComponent();
			this.Text = "About " + Application.ProductName;
			labelProductName.Text = Application.ProductName;
			labelVersion.Text = "Version " + Application.ProductVersion;
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.labelProductName = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelProductName
			// 
			this.labelProductName.AutoSize = true;
			this.labelProductName.Location = new System.Drawing.Point(20, 20);
			this.labelProductName.Name = "labelProductName";
			// 
			// labelVersion
			// 
			this.labelVersion.AutoSize = true;
			this.labelVersion.Location = new System.Drawing.Point(20, 50);
			this.labelVersion.Name = "labelVersion";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(200, 85);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(80, 30);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			// 
			// frmAboutBox
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(300, 130);
			this.Controls.Add(this.labelProductName);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.buttonOK);
			this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAboutBox";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
