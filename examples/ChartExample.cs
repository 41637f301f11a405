using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;

namespace Examples
{
	internal static partial class Program
	{
		/// <summary>
		/// The four chart kinds of the net-worth view (column, spline, 3D pie and 3D doughnut),
		/// bound to one DataTable of monthly balances and colored with a skin as the program does.
		/// `--save dir` writes column.png, spline.png, pie3d.png and doughnut3d.png with SaveTo
		/// and exits; without it a form shows the four charts.
		/// </summary>
		static void ChartExample(string[] args)
		{
			int save = Array.IndexOf(args, "--save");
			string saveDir = save >= 0 && save + 1 < args.Length ? args[save + 1] : null;

			DataTable table = new DataTable();
			table.Columns.Add("Month", typeof(string));
			table.Columns.Add("Bank", typeof(double));
			table.Columns.Add("Stocks", typeof(double));
			table.Columns.Add("Home", typeof(double));
			table.Rows.Add("Jan", 12000, 8000, 150000);
			table.Rows.Add("Feb", 12500, 9100, 150500);
			table.Rows.Add("Mar", 11800, 9700, 151000);
			table.Rows.Add("Apr", 13200, 8900, 151800);

			ChartType[] kinds = { ChartType.ColumnChart, ChartType.SplineChart, ChartType.PieChart3D, ChartType.DoughnutChart3D };
			string[] names = { "column", "spline", "pie3d", "doughnut3d" };
			Form form = new Form { Text = "UltraChart", StartPosition = FormStartPosition.Manual, Location = new Point(20, 20), ClientSize = new Size(820, 620) };
			for (int i = 0; i < kinds.Length; i++)
			{
				UltraChart chart = new UltraChart();
				chart.ChartType = kinds[i];
				chart.Location = new Point(10 + (i % 2) * 405, 10 + (i / 2) * 305);
				chart.Size = new Size(395, 295);
				chart.TitleTop.Text = names[i];
				chart.ColorModel.ModelStyle = ColorModels.CustomSkin;
				chart.ColorModel.Skin.PEs.AddRange(new PaintElement[] {
					new PaintElement(Color.FromArgb(108, 162, 36)), new PaintElement(Color.FromArgb(215, 0, 5)),
					new PaintElement(Color.FromArgb(243, 204, 3)), new PaintElement(Color.FromArgb(95, 55, 162)) });
				// Pies show one column: the first account across the months.
				chart.Data.DataSource = table;
				chart.Data.ZeroAligned = true;
				chart.Data.DataBind();
				chart.Tooltips.FormatString = "<ITEM_LABEL>: <DATA_VALUE:#,##0>";
				form.Controls.Add(chart);
				if (saveDir != null)
				{
					string path = Path.Combine(saveDir, names[i] + ".png");
					chart.SaveTo(path, ImageFormat.Png);
					Console.WriteLine("saved " + path);
				}
			}
			if (saveDir != null)
				return;
			Application.Run(form);
		}
	}
}
