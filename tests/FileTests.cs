/*
 * Checks that the grid export writes a header line and then tab-joined rows. Also checks that
 * uploading a file in that format adds new items with fresh IDs and skips existing names and
 * non-numeric N1 values.
 */
using System.IO;
using System.Windows.Forms;
using rentaDex;
using Xunit;

// ToExcel's export and BatchUpload's import of the same format.
public class FileTests
{
	/// <summary>
	/// The column order of the exported grid. The upload finds columns by these names, not by their
	/// position.
	/// </summary>
	const string Header = "ID\tItemName\tstrLimitLow\tstrLimtHight\tUnit\tExpectString\tKeyWord\tErrorCode\tToolPath\tLogPath\tCHECKFLAG\tN1\tResult\tNeedTest";

	[Fact]
	public void ToExcelWritesHeaderAndRows()
	{
		Ui.NewDatabase(Ui.Item(1, "a"), Ui.Item(2, "b", "4", "", ""));
		frmMain main = Ui.ShowMain();
		string path = Path.Combine(Application.StartupPath, "export.xls");
		File.Delete(path);
		Assert.Single(Ui.Answering(() => Ui.Click(main, "buttonExcel"), Ui.Choose(path)));
		Assert.Equal(new[] { Header, "1\ta\t1\t5\tV\t\tkey\tE1\tt.exe\tt.log\t3\t2\t\t1", "2\tb\t\t\tV\t\tkey\tE2\tt.exe\tt.log\t4\t2\t\t1" }, File.ReadAllLines(path));
		main.Close();
	}

	[Fact]
	public void BatchUploadAddsNewItemsAndSkipsOthers()
	{
		Ui.NewDatabase(Ui.Item(5, "old"));
		string path = Path.Combine(Application.StartupPath, "upload.xls");
		// Of the four data lines, new1 and new2 are added. "old" is skipped because it matches the
		// stored item, and "bad" is skipped because its N1 "x" is not an int, which gives 2 added
		// and 2 skipped.
		File.WriteAllLines(path, new[] { Header, "1\tnew1\t1\t5\tV\t\tkey\tE1\tt.exe\tt.log\t3\t2\tPASS\t1", "1\told\t\t\t\t\tk\tE\tt\tl\t4\t1\t\t1",
			"9\tnew2\t\t\t\t\tk\tE\tt\tl\t4\t3\t\t0", "1\tbad\t\t\t\t\tk\tE\tt\tl\t4\tx\t\t0" });
		frmMain main = Ui.ShowMain();
		Assert.Equal(new[] { "2 items added, 2 skipped." }, Ui.Answering(() => Ui.Click(main, "buttonUpload"), upload =>
		{
			Ui.Set(upload, "textBoxPath", path);
			Ui.Click(upload, "buttonUpload");
			upload.Close();
		}));
		Assert.Equal(3, Ui.Get<DataGridView>(main, "dataGridView1").Rows.Count);
		// The file's IDs 1 and 9 are ignored: IDs continue from the stored 5 to 6 and then 7.
		// new1's PASS is stored as an empty Result.
		Assert.Equal(6L, Ui.Query("select ID from tmItemList where ItemName='new1' and Result='' and strLimtHight='5'").Rows[0][0]);
		Assert.Equal(7L, Ui.Query("select ID from tmItemList where ItemName='new2' and N1=3").Rows[0][0]);
		main.Close();
	}
}
