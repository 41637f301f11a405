using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Infragistics.Excel;

namespace Examples
{
	internal static partial class Program
	{
		/// <summary>
		/// Builds a workbook with two worksheets (text, numbers, a date, a merged region, =SUM of a
		/// range and an IF), saves it as workbook.xls and workbook.xlsx, loads both back and lists
		/// the cells read. With `--out dir` the files go to that folder, the listing is printed and
		/// the example exits; without it a form shows the listing.
		/// </summary>
		static void ExcelExample(string[] args)
		{
			string folder = Option(args, "--out");
			bool exit = folder != null;
			if (folder == null)
			{
				folder = Path.Combine(Path.GetTempPath(), "ExcelExample");
			}
			// Runs for both the default and an --out folder; an existing folder is kept as it is.
			Directory.CreateDirectory(folder);

			StringBuilder listing = new StringBuilder();
			// The workbook is built anew for each format, since the format is fixed when a
			// Workbook is created.
			foreach (WorkbookFormat format in new[] { WorkbookFormat.Excel97To2003, WorkbookFormat.Excel2007 })
			{
				Workbook workbook = new Workbook(format);
				Worksheet assets = workbook.Worksheets.Add("Assets");
				assets.Rows[0].Cells[0].Value = "Account";
				assets.Rows[0].Cells[1].Value = "Balance";
				assets.Rows[0].Cells[0].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
				assets.Rows[0].Cells[1].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
				assets.Rows[1].Cells[0].Value = "Checking";
				assets.Rows[1].Cells[1].Value = 1520.75;
				assets.Rows[2].Cells[0].Value = "Savings";
				assets.Rows[2].Cells[1].Value = 8200;
				assets.Rows[3].Cells[0].Value = "Brokerage";
				assets.Rows[3].Cells[1].Value = 12350.5;
				assets.Rows[4].Cells[0].Value = "Total";
				// Rows[1..3] are sheet rows 2..4, so this sums 1520.75 + 8200 + 12350.5 =
				// 22071.25.
				assets.Rows[4].Cells[1].ApplyFormula("=SUM(B2:B4)");
				assets.Rows[5].Cells[0].Value = "Target reached";
				// B5 is the total on Rows[4]; 22071.25 > 20000 gives "yes".
				assets.Rows[5].Cells[1].ApplyFormula("=IF(B5>20000,\"yes\",\"no\")");
				assets.Rows[6].Cells[0].Value = "As of";
				assets.Rows[6].Cells[1].Value = new DateTime(2024, 3, 15);
				assets.Rows[7].Cells[0].Value = "Figures in USD";
				// Indexes are zero-based: row 7, columns 0 to 1 is A8:B8, so the note spans both
				// columns.
				assets.MergedCellsRegions.Add(7, 0, 7, 1);
				// Widths are in 1/256 of a character: 16 * 256 = 4096 is 16 characters.
				assets.Columns[0].Width = 16 * 256;
				assets.Columns[1].Width = 12 * 256;

				Worksheet debts = workbook.Worksheets.Add("Debts");
				debts.Rows[0].Cells[0].Value = "Mortgage";
				debts.Rows[0].Cells[1].Value = 150000;

				string path = Path.Combine(folder, format == WorkbookFormat.Excel97To2003 ? "workbook.xls" : "workbook.xlsx");
				workbook.Save(path);

				Workbook loaded = Workbook.Load(path);
				listing.AppendLine(Path.GetFileName(path));
				foreach (Worksheet worksheet in loaded.Worksheets)
				{
					listing.AppendLine("  " + worksheet.Name + (worksheet.MergedCellsRegions.Count > 0 ? "  (merged " + worksheet.MergedCellsRegions[0] + ")" : ""));
					foreach (WorksheetRow row in worksheet.Rows)
					{
						foreach (WorksheetCell cell in row.Cells)
						{
							// Cells never given a value are skipped.
							if (cell.Value == null)
								continue;
							// A fixed date pattern keeps the listing the same under every culture.
							object value = cell.Value is DateTime ? ((DateTime)cell.Value).ToString("yyyy-MM-dd") : cell.Value;
							listing.AppendLine("    " + cell + " = " + value + (cell.Formula != null ? "   " + cell.Formula : ""));
						}
					}
				}
			}

			if (exit)
			{
				Console.Write(listing.ToString());
				return;
			}

			Form form = new Form { Text = "Excel example: " + folder, Size = new Size(560, 600) };
			form.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = System.Windows.Forms.ScrollBars.Vertical, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9), Text = listing.ToString() });
			Application.Run(form);
		}
	}
}
