using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace rentaDex
{
	/// <summary>
	/// The number checks of the Save button and the export of the ToExcel button.
	/// </summary>
	public class FunctionList
	{
		// True, with the value, when the text is a whole number.
		public bool ParseInt(string str, out int value)
		{
			return int.TryParse(str, out value);
		}

		// True, with the value, when the text is a number such as "1.5" or "-3".
		public bool ParseStr(string str, out float value)
		{
			return float.TryParse(str, out value);
		}

		/// <summary>
		/// Writes the grid to the .xls file chosen, as tab-separated UTF-8 text that Excel opens:
		/// the column names, then one line a row. frmUpload reads the same format back.
		/// </summary>
		public void OutputExcel(DataGridView dataGridView)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = "Excel(*.xls)|*.xls";
			if (saveFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			using (StreamWriter writer = new StreamWriter(saveFileDialog.FileName, false, Encoding.UTF8))
			{
				string[] cells = new string[dataGridView.Columns.Count];
				foreach (DataGridViewColumn column in dataGridView.Columns)
				{
					cells[column.Index] = column.Name;
				}
				writer.WriteLine(string.Join("\t", cells));
				foreach (DataGridViewRow row in dataGridView.Rows)
				{
					foreach (DataGridViewCell cell in row.Cells)
					{
						cells[cell.ColumnIndex] = Convert.ToString(cell.Value);
					}
					writer.WriteLine(string.Join("\t", cells));
				}
			}
			MessageBox.Show("Exported to " + saveFileDialog.FileName, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
