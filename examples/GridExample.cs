using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.DocumentExport;
using Infragistics.Win.UltraWinGrid.ExcelExport;

namespace Examples
{
	internal static partial class Program
	{
		/// <summary>
		/// Two grids over one DataSet of two related tables (account types and their accounts): the left grid shows the
		/// types with their accounts as child rows, the right one the accounts grouped by type, negatives in red.
		/// Buttons export the right grid to PDF, XPS and Excel. `--export DIR` writes grid.pdf, grid.xps and grid.xls
		/// into DIR; `--save out.png` takes a picture of the form; both then exit.
		/// </summary>
		static void GridExample(string[] args)
		{
			string savePath = Option(args, "--save");
			string exportDir = Option(args, "--export");

			DataSet ds = GridExampleData();
			Form form = new Form { Text = "Grid", StartPosition = FormStartPosition.Manual, Location = new Point(20, 20), ClientSize = new Size(820, 420) };
			Label status = new Label { Location = new Point(10, 392), Size = new Size(800, 20), Text = "Double-click a row, click a type to expand it." };

			UltraGrid tree = new UltraGrid { Location = new Point(10, 10), Size = new Size(380, 340) };
			tree.InitializeLayout += (s, e) =>
			{
				// Band 0 is TYPES and band 1 its ACCOUNTS through the TYPES_ACCOUNTS relation.
				// TypeID only links the two, so it is hidden in both.
				e.Layout.Bands[0].Columns["TypeID"].Hidden = true;
				e.Layout.Bands[0].Columns["TypeName"].Header.Caption = "Type";
				e.Layout.Bands[0].Columns["TypeName"].Width = 120;
				e.Layout.Bands[1].Columns["TypeID"].Hidden = true;
				e.Layout.Bands[1].Columns["Amount"].Format = "C";
				e.Layout.Bands[1].Columns["Amount"].CellAppearance.TextHAlign = HAlign.Right;
			};
			// The InitializeLayout handler is attached before binding, which is when it runs.
			tree.SetDataBinding(ds, "TYPES");
			// Rows exist only after binding; true also expands the child rows.
			tree.Rows.ExpandAll(true);

			UltraGrid grouped = new UltraGrid { Location = new Point(400, 10), Size = new Size(410, 340) };
			grouped.InitializeLayout += (s, e) =>
			{
				e.Layout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
				e.Layout.Override.GroupByRowInitialExpansionState = GroupByRowInitialExpansionState.Expanded;
				e.Layout.Override.SelectTypeRow = SelectType.Single;
				e.Layout.Override.GroupByRowAppearance.BackColor = Color.LightSteelBlue;
				e.Layout.Override.GroupByRowAppearance.FontData.Bold = DefaultableBoolean.True;
				UltraGridBand band = e.Layout.Bands[0];
				band.Columns["AccountID"].Hidden = true;
				band.Columns["TypeID"].Hidden = true;
				band.Columns["Name"].Width = 160;
				band.Columns["Amount"].Format = "C";
				band.Columns["Amount"].CellAppearance.TextHAlign = HAlign.Right;
				band.Columns["TypeName"].Header.Caption = "Type";
				// Ascending, and true makes TypeName a group-by column. TypeName is copied into
				// ACCOUNTS so the flat table can be grouped without the relation.
				band.SortedColumns.Add("TypeName", false, true);
			};
			grouped.InitializeRow += (s, e) =>
			{
				// The cast relies on Amount being a double column with a value in every row, as
				// GridExampleData builds it.
				if ((double)e.Row.Cells["Amount"].Value < 0) e.Row.Cells["Amount"].Appearance.ForeColor = Color.Red;
			};
			// Example: the Loans group reads "Loans (2)".
			grouped.InitializeGroupByRow += (s, e) => e.Row.Description = e.Row.Value + " (" + e.Row.Rows.Count + ")";
			grouped.SetDataBinding(ds, "ACCOUNTS");
			// A group-by row has no Name cell, so its description is shown instead.
			grouped.DoubleClickRow += (s, e) => status.Text = "Double-clicked " + (e.Row.IsGroupByRow ? e.Row.Description : (string)e.Row.Cells["Name"].Value);

			Button pdf = new Button { Text = "PDF", Location = new Point(400, 358), Size = new Size(80, 26) };
			Button xps = new Button { Text = "XPS", Location = new Point(486, 358), Size = new Size(80, 26) };
			Button xls = new Button { Text = "Excel", Location = new Point(572, 358), Size = new Size(80, 26) };
			pdf.Click += (s, e) => GridExampleExport(grouped, Path.Combine(Path.GetTempPath(), "grid.pdf"), status);
			xps.Click += (s, e) => GridExampleExport(grouped, Path.Combine(Path.GetTempPath(), "grid.xps"), status);
			xls.Click += (s, e) => GridExampleExport(grouped, Path.Combine(Path.GetTempPath(), "grid.xls"), status);

			form.Controls.AddRange(new Control[] { tree, grouped, pdf, xps, xls, status });
			form.Shown += (s, e) =>
			{
				// Lets the grids finish binding and painting before an export or a screenshot.
				Application.DoEvents();
				if (exportDir != null)
				{
					Directory.CreateDirectory(exportDir);
					foreach (string name in new[] { "grid.pdf", "grid.xps", "grid.xls" })
						GridExampleExport(grouped, Path.Combine(exportDir, name), status);
				}
				if (savePath != null)
					SaveScreen(form.Bounds, savePath);
				// The form stays open only when neither option is given.
				if (exportDir != null || savePath != null) form.Close();
			};
			Application.Run(form);
		}

		static void GridExampleExport(UltraGrid grid, string file, Label status)
		{
			// The extension picks the exporter: .xls goes to Excel, .pdf to PDF and any other name
			// to XPS.
			if (file.EndsWith(".xls"))
			{
				UltraGridExcelExporter excel = new UltraGridExcelExporter();
				// Only Amount gets an Excel number format, so it stays numeric in the workbook and
				// shows two decimals and a dollar sign.
				excel.InitializeColumn += (s, e) => { if (e.Column.Key == "Amount") e.ExcelFormatStr = "$#,##0.00"; };
				excel.Export(grid, file);
			}
			else
			{
				new UltraGridDocumentExporter().Export(grid, file, file.EndsWith(".pdf") ? GridExportFileFormat.PDF : GridExportFileFormat.XPS);
			}
			status.Text = "Wrote " + file;
			Console.WriteLine("wrote " + file);
		}

		static DataSet GridExampleData()
		{
			DataSet ds = new DataSet("Accounts");
			DataTable types = ds.Tables.Add("TYPES");
			types.Columns.Add("TypeID", typeof(int));
			types.Columns.Add("TypeName", typeof(string));
			DataTable accounts = ds.Tables.Add("ACCOUNTS");
			accounts.Columns.Add("AccountID", typeof(int));
			accounts.Columns.Add("Name", typeof(string));
			accounts.Columns.Add("TypeID", typeof(int));
			accounts.Columns.Add("TypeName", typeof(string));
			accounts.Columns.Add("Amount", typeof(double));
			types.Rows.Add(1, "Bank accounts");
			types.Rows.Add(2, "Investments");
			types.Rows.Add(3, "Loans");
			accounts.Rows.Add(10, "Checking", 1, "Bank accounts", 1520.40);
			accounts.Rows.Add(11, "Savings", 1, "Bank accounts", 8200.00);
			accounts.Rows.Add(12, "Index fund", 2, "Investments", 15340.75);
			accounts.Rows.Add(13, "Mortgage", 3, "Loans", -98000.00);
			accounts.Rows.Add(14, "Car loan", 3, "Loans", -6400.50);
			// Added after the rows, with constraints, so every account's TypeID must match a type,
			// here 1, 2 or 3.
			ds.Relations.Add("TYPES_ACCOUNTS", types.Columns["TypeID"], accounts.Columns["TypeID"]);
			return ds;
		}
	}
}
