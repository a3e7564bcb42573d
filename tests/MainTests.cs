/*
 * Tests frmMain through its named controls. It covers the order of the item list, filling the edit
 * fields from a clicked row, adding, updating and deleting items, the Save checks, the file
 * pickers, scaling on resize and the About menu. One test reads rows directly through
 * DataAccess.ExecuteSql_GetDataReader. Changes to items are confirmed by querying the stored
 * table, not only by what the form shows.
 */
using System.Linq;
using System.Data;
using System.IO;
using System.Windows.Forms;
using rentaDex;
using Xunit;

// frmMain's own jobs, through the form as InitializeComponent wires it, and the reader of DataAccess.
public class MainTests
{
	[Fact]
	public void ListIsSortedAndRowClickFillsFields()
	{
		Ui.NewDatabase(Ui.Item(2, "b"), Ui.Item(1, "z"), Ui.Item(2, "a", "8", "", ""));
		frmMain main = Ui.ShowMain();
		DataGridView grid = Ui.Get<DataGridView>(main, "dataGridView1");
		// The expected order, z, a, b, differs from the order the items were given, b, z, a, so
		// the grid must apply its own sort.
		Assert.Equal(new[] { "z", "a", "b" }, new[] { 0, 1, 2 }.Select(i => grid.Rows[i].Cells["ItemName"].Value));
		Ui.ClickRow(grid, 1);
		Assert.Equal("a", Ui.Get<TextBox>(main, "textBoxName").Text);
		Assert.Equal("E2", Ui.Get<TextBox>(main, "textBoxErrorCode").Text);
		// StartsWith checks only the flag number before the dash, not the label that follows it.
		Assert.StartsWith("8-", Ui.Get<ComboBox>(main, "comboBoxCheckFlag").Text);
		Assert.Equal("2", Ui.Get<ComboBox>(main, "comboBoxN1").Text);
		Ui.ClickRow(grid, 2);
		Assert.Equal("5", Ui.Get<TextBox>(main, "textBoxMaxValue").Text);
		Assert.StartsWith("3-", Ui.Get<ComboBox>(main, "comboBoxCheckFlag").Text);
		main.Close();
	}

	[Fact]
	public void DataReaderReadsEveryRow()
	{
		Ui.NewDatabase(Ui.Item(1, "a"), Ui.Item(2, "b"));
		// The reader must return each row in turn, then false after the last row, and is closed at
		// the end.
		var reader = new DataAccess().ExecuteSql_GetDataReader("select ItemName from tmItemList order by ID");
		Assert.True(reader.Read());
		Assert.Equal("a", reader[0]);
		Assert.True(reader.Read());
		Assert.Equal("b", reader[0]);
		Assert.False(reader.Read());
		reader.Close();
	}

	[Fact]
	public void AddSavesNextIdAndRefusesExistingName()
	{
		Ui.NewDatabase(Ui.Item(7, "a"));
		frmMain main = Ui.ShowMain();
		Ui.ClickRow(Ui.Get<DataGridView>(main, "dataGridView1"), 0);
		Ui.Click(main, "buttonAdd");
		Ui.Set(main, "textBoxName", "new");
		Assert.Empty(Ui.Answering(() => Ui.Click(main, "buttonSave")));
		DataTable added = Ui.Query("select * from tmItemList where ItemName='new'");
		// The test expects ID 8, the next after the seeded 7, read back as a long. NeedTest is
		// expected as the text "1".
		Assert.Equal(8L, added.Rows[0]["ID"]);
		Assert.Equal("1", added.Rows[0]["NeedTest"]);
		Ui.Click(main, "buttonAdd");
		// The second Add sets no name. The test expects a refusal containing "have already exists"
		// and still only two rows in the table.
		Assert.Contains(Ui.Answering(() => Ui.Click(main, "buttonSave")), text => text.Contains("have already exists"));
		Assert.Equal(2, Ui.Query("select * from tmItemList").Rows.Count);
		main.Close();
	}

	[Fact]
	public void UpdateChangesRowFoundByName()
	{
		Ui.NewDatabase(Ui.Item(1, "a"), Ui.Item(2, "b"));
		frmMain main = Ui.ShowMain();
		Ui.ClickRow(Ui.Get<DataGridView>(main, "dataGridView1"), 1);
		Ui.Click(main, "buttonUpdate");
		Ui.Set(main, "textBoxKeyWord", "changed");
		Assert.Empty(Ui.Answering(() => Ui.Click(main, "buttonSave")));
		// Only b's KeyWord changes while a keeps "key", so the update must find its row by name
		// and leave other rows alone.
		Assert.Equal("changed", Ui.Query("select KeyWord from tmItemList where ItemName='b'").Rows[0][0]);
		Assert.Equal("key", Ui.Query("select KeyWord from tmItemList where ItemName='a'").Rows[0][0]);
		main.Close();
	}

	[Fact]
	public void DeleteAfterYesRemovesRow()
	{
		Ui.NewDatabase(Ui.Item(1, "a"), Ui.Item(2, "b"));
		frmMain main = Ui.ShowMain();
		Ui.ClickRow(Ui.Get<DataGridView>(main, "dataGridView1"), 0);
		Ui.Answering(() => Ui.Click(main, "buttonDelete"), Ui.Yes);
		Assert.Equal("b", Ui.Query("select ItemName from tmItemList").Rows[0][0]);
		Assert.Equal(1, Ui.Query("select * from tmItemList").Rows.Count);
		main.Close();
	}

	[Fact]
	public void SaveChecksShowMessageAndWriteNothing()
	{
		Ui.NewDatabase(Ui.Item(1, "a"));
		frmMain main = Ui.ShowMain();
		Ui.ClickRow(Ui.Get<DataGridView>(main, "dataGridView1"), 0);
		Ui.Get<ComboBox>(main, "comboBoxN1").Items.Add("x");
		// Each case starts again from row 0 and changes one control, so every message comes from
		// that single change. "x" was added to comboBoxN1's items first so that it can be chosen.
		string[][] cases =
		{
			new[] { "textBoxKeyWord", "", "KeyWord can not be empty!" },
			new[] { "comboBoxN1", "x", "N1 must be number!" },
			new[] { "comboBoxCheckFlag", "1-只有上限", "you should not define MinValue!" },
			new[] { "comboBoxCheckFlag", "2-只有下限", "you should not define MaxValue!" },
			new[] { "textBoxMaxValue", "", "please define MinValue and MaxValue!" },
			new[] { "comboBoxCheckFlag", "4-直接判断PASS/FAIL", "you should not define MinValue and MaxValue!" },
			new[] { "textBoxMinValue", "abc", "MinValue must be number!" },
			new[] { "textBoxMinValue", "5", "MinValue must<MaxValue!" },
		};
		foreach (string[] c in cases)
		{
			Ui.ClickRow(Ui.Get<DataGridView>(main, "dataGridView1"), 0);
			Ui.Click(main, "buttonUpdate");
			Ui.Set(main, c[0], c[1]);
			Assert.Equal(new[] { c[2] }, Ui.Answering(() => Ui.Click(main, "buttonSave")));
		}
		// After all eight refused saves, the stored KeyWord and strLimitLow still hold their first
		// values.
		Assert.Equal("key", Ui.Query("select KeyWord from tmItemList").Rows[0][0]);
		Assert.Equal("1", Ui.Query("select strLimitLow from tmItemList").Rows[0][0]);
		main.Close();
	}

	[Fact]
	public void SelectButtonsPutChosenFileInBox()
	{
		Ui.NewDatabase();
		frmMain main = Ui.ShowMain();
		string tool = Path.Combine(Application.StartupPath, "rentaDex.exe");
		string log = Path.Combine(Application.StartupPath, "rentaDex.sql");
		Ui.Answering(() => Ui.Click(main, "buttonSelectToolPath"), Ui.Choose(tool));
		Ui.Answering(() => Ui.Click(main, "buttonSelectLogPath"), Ui.Choose(log));
		Assert.Equal(tool, Ui.Get<TextBox>(main, "textBoxToolPath").Text);
		Assert.Equal(log, Ui.Get<TextBox>(main, "textBoxLogPath").Text);
		main.Close();
	}

	[Fact]
	public void ResizeScalesControls()
	{
		Ui.NewDatabase();
		frmMain main = Ui.ShowMain();
		Button save = Ui.Get<Button>(main, "buttonSave");
		int width = save.Width, left = save.Left;
		// Doubling the form's width should double the button's width and its left edge, with one
		// pixel less allowed for rounding.
		main.Width = main.Width * 2;
		Assert.InRange(save.Width, 2 * width - 1, 2 * width);
		Assert.InRange(save.Left, 2 * left - 1, 2 * left);
		main.Close();
	}

	[Fact]
	public void AboutMenuShowsNameAndVersion()
	{
		Ui.NewDatabase();
		frmMain main = Ui.ShowMain();
		string shown = null;
		// The About dialog is read and closed inside the handler. Its two labels must match
		// Application's name and version.
		Ui.Answering(() => Ui.Get<ToolStripMenuItem>(main, "aboutToolStripMenuItem").PerformClick(),
			about => { shown = Ui.Get<Label>(about, "labelProductName").Text + " " + Ui.Get<Label>(about, "labelVersion").Text; about.Close(); });
		Assert.Equal(Application.ProductName + " Version " + Application.ProductVersion, shown);
		main.Close();
	}
}
