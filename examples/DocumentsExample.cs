using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Documents.Report;
using Infragistics.Documents.Report.Section;
using Infragistics.Documents.Report.Table;
using Infragistics.Documents.Report.Text;
using G = Infragistics.Documents.Graphics;

namespace Examples
{
	internal static partial class Program
	{
		/// <summary>
		/// Builds a report (a heading, a paragraph, a table with a header row and three rows, and a
		/// picture) and publishes it as report.pdf, report.xps and report.txt. With `--out dir` the
		/// files go to that folder and the example exits; without it they go to a temporary folder
		/// and a form lists them with the page count and the text output.
		/// </summary>
		static void DocumentsExample(string[] args)
		{
			string folder = Option(args, "--out");
			// Taken before the folder gets its default, so only an explicit --out ends the run
			// without showing the form.
			bool exit = folder != null;
			if (folder == null)
			{
				folder = Path.Combine(Path.GetTempPath(), "DocumentsExample");
				// Only the temporary folder is created here; a folder given with --out is written
				// into as it stands.
				Directory.CreateDirectory(folder);
			}

			Report report = new Report();
			ISection section = report.AddSection();
			section.PageMargins = new Margins(36);

			IText heading = section.AddText();
			heading.Style = new Style(new G.Font("Arial", 20, G.FontStyle.Bold), G.Brushes.Black);
			heading.Style.Font.Preferences.Embed = true;
			heading.AddContent("Net worth summary");

			IText paragraph = section.AddText();
			paragraph.Style = new Style(new G.Font("Arial", 10), G.Brushes.Black);
			paragraph.Style.Font.Preferences.Embed = true;
			paragraph.Margins = new Margins(0, 6);
			paragraph.AddContent("The table lists the balance of each account at the end of the month; the picture below stands for the chart of the month.");

			ITable table = section.AddTable();
			table.Borders = new Borders(new G.Pen(new G.Color(90, 90, 90), 1));
			string[][] rows = { new[] { "Account", "Balance" }, new[] { "Checking", "2,450.00" }, new[] { "Savings", "12,800.00" }, new[] { "Brokerage", "31,275.50" } };
			for (int r = 0; r < rows.Length; r++)
			{
				// Row 0 goes to the table's header, so no body row is added for it; row stays null
				// only while r is 0, where it is never used.
				ITableRow row = r == 0 ? null : table.AddRow();
				foreach (string value in rows[r])
				{
					ITableCell cell = r == 0 ? table.Header.AddCell() : row.AddCell();
					// Two cells of 50 each give the two columns equal shares of the width.
					cell.Width = new RelativeWidth(50);
					cell.Paddings = new Paddings(4, 2);
					if (r == 0)
						cell.Background = new Background(new G.SolidColorBrush(new G.Color(220, 230, 241)));
					cell.AddQuickText(value);
				}
			}

			Bitmap picture = new Bitmap(160, 80);
			using (Graphics g = Graphics.FromImage(picture))
			{
				g.Clear(Color.White);
				g.FillRectangle(Brushes.SteelBlue, 10, 40, 30, 40);
				g.FillRectangle(Brushes.Orange, 60, 20, 30, 60);
				g.FillRectangle(Brushes.SeaGreen, 110, 5, 30, 75);
			}
			IImage image = section.AddImage(new G.Image(picture));
			image.Margins = new Margins(0, 10);

			foreach (var target in new[] { Tuple.Create("report.pdf", FileFormat.PDF), Tuple.Create("report.xps", FileFormat.XPS), Tuple.Create("report.txt", FileFormat.PlainText) })
			{
				string path = Path.Combine(folder, target.Item1);
				report.Publish(path, target.Item2);
				// The size is read after Publish returns, so it is the size of the finished file.
				Console.WriteLine("wrote " + path + " (" + new FileInfo(path).Length + " bytes)");
			}

			// The count comes from a separate Generate call, made after the three files are
			// written.
			int pages = report.Generate().Count;
			Console.WriteLine(pages + " page(s)");
			if (exit)
				return;

			TextBox output = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9) };
			// A multiline TextBox breaks lines only at \r\n, so the bare \n line ends of the text
			// output are widened.
			output.Text = "Folder: " + folder + "\r\nreport.pdf, report.xps, report.txt; " + pages + " page(s)\r\n\r\n" + File.ReadAllText(Path.Combine(folder, "report.txt")).Replace("\n", "\r\n");
			Form form = new Form { Text = "Documents: report published", ClientSize = new Size(640, 360) };
			form.Controls.Add(output);
			Application.Run(form);
		}
	}
}
