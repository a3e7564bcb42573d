/*
 * Drives the entry point, the login dialog and the user setting dialog. It checks their effects
 * through frmPassword.loginOK, Parameters.DBName and which passwords log in afterwards. loginOK is
 * reset before each check because it is static and outlives any one dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;
using rentaDex;
using Xunit;

// The start, the login dialog and the user setting that changes its passwords.
public class LoginTests
{
	// Logs in with this name and password; a dialog left open after OK is closed.
	static Action<Form> Login(string user, string password)
	{
		return dialog =>
		{
			Ui.Set(dialog, "textBoxUserName", user);
			Ui.Set(dialog, "textBoxPassword", password);
			Ui.Click(dialog, "buttonOK");
			if (dialog.Visible)
			{
				dialog.Close();
			}
		};
	}

	static bool LogsIn(string user, string password)
	{
		// The dialog only ever sets loginOK to true. Without this reset, an earlier success would
		// read as a pass.
		frmPassword.loginOK = false;
		Ui.Answering(() => new frmPassword("Login").ShowDialog(), Login(user, password));
		return frmPassword.loginOK;
	}

	[Fact]
	public void StartReadsIniThenLogsInAndShowsItems()
	{
		Ui.NewDatabase(Ui.Item(1, "a"), Ui.Item(2, "b"));
		Parameters.DBName = null;
		frmPassword.loginOK = false;
		// The ini shares the exe's base name; section and key are matched without regard to case.
		File.WriteAllText(Path.Combine(Application.StartupPath, Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".ini"), "[setting]\ndbname = test \n");
		int rows = 0;
		Ui.Answering(() => typeof(frmMain).Assembly.EntryPoint.Invoke(null, null), Login("admin", "admin"),
			main => { rows = Ui.Get<DataGridView>(main, "dataGridView1").Rows.Count; main.Close(); });
		// The ini value " test " with spaces around it is expected to become "test.cfg", so it is
		// trimmed and given the .cfg extension.
		Assert.Equal("test.cfg", Parameters.DBName);
		Assert.Equal(2, rows);
	}

	[Fact]
	public void LoginAcceptsFirstUserAndRefusesWrongPassword()
	{
		Ui.NewDatabase();
		string password = null;
		frmPassword.loginOK = false;
		Assert.Equal(new[] { "UserName or Password error!" }, Ui.Answering(() => new frmPassword("Login").ShowDialog(), dialog =>
		{
			Login("admin", "wrong")(dialog);
			password = Ui.Get<TextBox>(dialog, "textBoxPassword").Text;
		}));
		// The wrong password leaves loginOK false and the password box empty. A name of one space
		// is refused as empty before any lookup.
		Assert.False(frmPassword.loginOK);
		Assert.Equal("", password);
		Assert.Equal(new[] { "UserName can not be empty!" }, Ui.Answering(() => new frmPassword("Login").ShowDialog(), Login(" ", "admin")));
		Assert.False(frmPassword.loginOK);
		Assert.True(LogsIn("admin", "admin"));
	}

	[Fact]
	public void UserSettingChangesPassword()
	{
		Ui.NewDatabase();
		frmMain main = Ui.ShowMain();
		foreach (string confirm in new[] { "other", "new" })
		{
			Ui.Answering(() => Ui.Get<ToolStripMenuItem>(main, "userSettingToolStripMenuItem").PerformClick(), setting =>
			{
				Ui.Set(setting, "textBoxUserName", "admin");
				Ui.Set(setting, "textBoxOldPassword", "admin");
				Ui.Set(setting, "textBoxNewPassword", "new");
				Ui.Set(setting, "textBoxConfirm", confirm);
				Ui.Click(setting, "buttonSave");
				if (setting.Visible)
				{
					setting.Close();
				}
			});
			// With Confirm "other", Save stops before the update, so only "admin" still logs in.
			// In the next pass, with "new", the old password matches and only "new" logs in
			// afterwards.
			Assert.Equal(confirm == "new", LogsIn("admin", "new"));
			Assert.Equal(confirm != "new", LogsIn("admin", "admin"));
		}
		main.Close();
	}
}
