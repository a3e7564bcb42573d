using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using rentaDex;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the program's forms as a person would: a fresh database beside the test exe, the
/// forms' own controls, and modal windows answered from a Timer while they are open.
/// </summary>
static class Ui
{
	const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

	// A fresh test.cfg from the schema, then the given SQL.
	public static void NewDatabase(params string[] sql)
	{
		Parameters.DBName = "test.cfg";
		File.WriteAllBytes(Path.Combine(Application.StartupPath, Parameters.DBName), new byte[0]);
		new DataAccess().ExecuteSql_WithNonQuery(File.ReadAllText(Path.Combine(Application.StartupPath, "rentaDex.sql")));
		foreach (string statement in sql)
		{
			new DataAccess().ExecuteSql_WithNonQuery(statement);
		}
	}

	public static string Item(int id, string name, string flag = "3", string low = "1", string high = "5")
	{
		return "insert into tmItemList values(" + id + ",'" + name + "','" + low + "','" + high + "','V','','key','E" + id + "','t.exe','t.log','" + flag + "',2,'','1')";
	}

	public static DataTable Query(string sql)
	{
		return new DataAccess().ExecuteSql_GetDataTable(sql);
	}

	public static T Get<T>(object owner, string field)
	{
		return (T)owner.GetType().GetField(field, Private).GetValue(owner);
	}

	public static void Click(object owner, string button)
	{
		Get<Button>(owner, button).PerformClick();
	}

	public static void Set(object owner, string field, string text)
	{
		Get<Control>(owner, field).Text = text;
	}

	public static frmMain ShowMain()
	{
		frmMain main = new frmMain();
		main.Show();
		Application.DoEvents();
		return main;
	}

	// A mouse click on the first cell of a grid row.
	public static void ClickRow(DataGridView grid, int row)
	{
		Rectangle cell = grid.GetCellDisplayRectangle(0, row, false);
		MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 3, cell.Y + 3, 0);
		foreach (string handler in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
		{
			grid.GetType().GetMethod(handler, Private).Invoke(grid, new object[] { e });
		}
	}

	// Answers a message box with Yes.
	public static void Yes(Form box)
	{
		box.DialogResult = DialogResult.Yes;
	}

	// Answers a file dialog with this file.
	public static Action<Form> Choose(string path)
	{
		return dialog =>
		{
			foreach (Control control in dialog.Controls)
			{
				if (control.GetType() == typeof(ComboBox) && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown)
				{
					control.Text = path;
				}
			}
			((Button)dialog.AcceptButton).PerformClick();
		};
	}

	/// <summary>
	/// Runs act; each window that opens meanwhile is handed to the next step, and once the steps
	/// are used up it is closed. Returns the texts of the message boxes, in order.
	/// </summary>
	public static List<string> Answering(Action act, params Action<Form>[] steps)
	{
		List<string> texts = new List<string>();
		List<Form> before = Application.OpenForms.Cast<Form>().ToList();
		List<Form> seen = new List<Form>(before);
		int next = 0;
		Exception failure = null;
		Timer timer = new Timer();
		timer.Interval = 50;
		timer.Tick += delegate
		{
			// Thrown from the Tick, a step's failure leaves the window's loop, and so act.
			if (failure != null)
			{
				throw new Exception("A step failed", failure);
			}
			foreach (Form form in new ArrayList(Application.OpenForms))
			{
				if (!form.Visible || seen.Contains(form))
				{
					continue;
				}
				seen.Add(form);
				FieldInfo text = form.GetType().GetField("msgbox_text", Private);
				if (text != null)
				{
					texts.Add((string)text.GetValue(form));
				}
				Action<Form> step = next < steps.Length ? steps[next++] : f => f.Close();
				// Posted, so that a window the step opens is answered too.
				form.BeginInvoke((Action)delegate
				{
					try
					{
						step(form);
					}
					catch (Exception e)
					{
						failure = e;
					}
				});
			}
		};
		timer.Start();
		try
		{
			act();
		}
		finally
		{
			timer.Dispose();
			// The program's dialogs are disposed here, while their owner lives: Mono's finalizer
			// of an owned form fails once the owner is gone.
			foreach (Form form in seen.Except(before).Where(form => form.GetType().Assembly == typeof(frmMain).Assembly))
			{
				form.Dispose();
			}
		}
		Xunit.Assert.Null(failure);
		Xunit.Assert.Equal(steps.Length, next);
		return texts;
	}
}
