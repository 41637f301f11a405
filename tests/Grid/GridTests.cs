/*
 * Checks the grid library's binding, grouping, editing, selection, layout persistence, UI filters
 * and exporters against a small in-memory data set. Each test builds its own data through Data and
 * a fresh grid, often bound through Grid, then asserts on bands, rows, raised events or exported
 * output. Tests that need real painting or edit mode first show the grid in a form through Host
 * and dispose that form at the end. Exports go either to uniquely named temp files, which are
 * deleted in finally blocks, or to memory streams.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Excel;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.DocumentExport;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Xunit;

namespace Tests.Grid
{
	/// <summary>
	/// There is no shared fixture, and every test creates its own DataSet and grid, so the tests
	/// can run in any order.
	/// </summary>
	public class GridTests
	{
		// Two related tables: TYPES (2 rows) and ACCOUNTS (3 rows), joined by TypeID.
		static DataSet Data()
		{
			DataSet ds = new DataSet("Accounts");
			DataTable types = ds.Tables.Add("TYPES");
			types.Columns.Add("TypeID", typeof(int));
			types.Columns.Add("TypeName", typeof(string));
			DataTable accounts = ds.Tables.Add("ACCOUNTS");
			accounts.Columns.Add("AccountID", typeof(int));
			accounts.Columns.Add("Name", typeof(string));
			accounts.Columns.Add("TypeID", typeof(int));
			accounts.Columns.Add("Amount", typeof(double));
			types.Rows.Add(1, "Bank");
			types.Rows.Add(2, "Loans");
			accounts.Rows.Add(10, "Checking", 1, 1500.5);
			accounts.Rows.Add(11, "Savings", 1, 3000.0);
			accounts.Rows.Add(12, "Mortgage", 2, -12000.0);
			// The relation pairs TYPES.TypeID with ACCOUNTS.TypeID. Type 1 (Bank) therefore owns
			// Checking and Savings, and type 2 (Loans) owns Mortgage. The Amount total is 1500.5 +
			// 3000 - 12000 = -7499.5, which the summary test expects.
			ds.Relations.Add("TYPES_ACCOUNTS", types.Columns["TypeID"], accounts.Columns["TypeID"]);
			// Accepting the changes marks every row Unchanged. Deleting such a row later keeps it
			// in the table with RowState Deleted instead of removing it, and the deletion test
			// reads that state.
			ds.AcceptChanges();
			return ds;
		}

		/// <summary>
		/// The returned grid has no parent and no handle. Pass a null member when the source is a
		/// BindingSource that already names its table.
		/// </summary>
		static UltraGrid Grid(object source, string member)
		{
			UltraGrid grid = new UltraGrid();
			grid.SetDataBinding(source, member);
			return grid;
		}

		/// <summary>
		/// The form is shown at the screen origin at 500x400, and one DoEvents pass lets the docked
		/// control be created and laid out before a test draws or edits. The caller owns the form
		/// and disposes it, usually through using.
		/// </summary>
		static Form Host(Control control)
		{
			Form form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), Size = new Size(500, 400) };
			control.Dock = DockStyle.Fill;
			form.Controls.Add(control);
			form.Show();
			Application.DoEvents();
			return form;
		}

		[Fact]
		public void BindingADataSetMakesABandPerRelationWithTheChildRows()
		{
			UltraGrid grid = Grid(Data(), "TYPES");

			// Band 0 is keyed by the bound table's name and band 1 by the relation's name.
			Assert.Equal(new[] { "TYPES", "TYPES_ACCOUNTS" }, new[] { grid.DisplayLayout.Bands[0].Key, grid.DisplayLayout.Bands[1].Key });
			Assert.Equal(2, grid.Rows.Count);
			RowsCollection children = grid.Rows[0].ChildBands[0].Rows;
			Assert.Equal(new object[] { "Checking", "Savings" }, new[] { children[0].Cells["Name"].Value, children[1].Cells["Name"].Value });
			Assert.Same(grid.Rows[0], children[0].ParentRow);
			// The child rows have no relation of their own, so the test expects ChildBands to be
			// null rather than empty.
			Assert.Null(children[0].ChildBands);
		}

		[Fact]
		public void GroupingABandMakesGroupByRowsHoldingTheirRows()
		{
			UltraGrid grid = Grid(Data(), "ACCOUNTS");
			List<string> initialized = new List<string>();
			grid.InitializeGroupByRow += (s, e) => initialized.Add(e.Row.Value.ToString());
			// The view style is set before the group-by column is added, so that adding the column
			// produces group-by rows.
			grid.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
			// The second argument true sorts descending. Group 2 (Mortgage, 1 row) comes first and
			// group 1 (Checking and Savings, 2 rows) second, which also fixes the "2", "1" order
			// of InitializeGroupByRow.
			grid.DisplayLayout.Bands[0].SortedColumns.Add("TypeID", true, true);

			Assert.True(grid.Rows.IsGroupByRows);
			UltraGridGroupByRow first = (UltraGridGroupByRow)grid.Rows[0];
			Assert.Equal(2, first.Value);
			Assert.Single(first.Rows);
			Assert.Equal(2, ((UltraGridGroupByRow)grid.Rows[1]).Rows.Count);
			Assert.Same(first, first.Rows[0].ParentRow);
			Assert.Equal(new[] { "2", "1" }, initialized.ToArray());
			Assert.Contains("(2 items)", grid.Rows[1].Description);
		}

		// As the report's history grid: grouped in InitializeLayout by an unbound column InitializeRow fills, rows added later.
		[Fact]
		public void RowsAddedLaterAreGroupedByTheValueInitializeRowGivesThem()
		{
			DataSet ds = Data();
			UltraGrid grid = new UltraGrid();
			grid.InitializeLayout += (s, e) =>
			{
				// The unbound column is added while the layout is being initialized, before any
				// row exists, so InitializeRow can already write to it.
				e.Layout.Bands[0].Columns.Add("Kind", "Kind");
				e.Layout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
				// Grouping here is ascending, so "Asset" sorts before "Liability".
				e.Layout.Bands[0].SortedColumns.Add("Kind", false, true);
			};
			// Amount is typed double in Data, so the unboxing cast matches. A negative amount is
			// treated as a liability and zero or more as an asset.
			grid.InitializeRow += (s, e) => e.Row.Cells["Kind"].Value = (double)e.Row.Cells["Amount"].Value < 0 ? "Liability" : "Asset";
			grid.SetDataBinding(ds, "ACCOUNTS");
			// This row is added after binding and still passes through InitializeRow. It joins
			// Mortgage under Liability, so each group has 2 rows: Checking and Savings under
			// Asset, Mortgage and Car loan under Liability.
			ds.Tables["ACCOUNTS"].Rows.Add(13, "Car loan", 2, -5000.0);

			Assert.Equal(new[] { "Kind : Asset (2 items)", "Kind : Liability (2 items)" }, new[] { grid.Rows[0].Description, grid.Rows[1].Description });
		}

		[Fact]
		public void SwitchingTheBindingSourcesDataSetRebindsTheGridAndKeepsItsBands()
		{
			BindingSource source = new BindingSource(Data(), "ACCOUNTS");
			// The BindingSource is already scoped to ACCOUNTS, so no member is passed.
			UltraGrid grid = Grid(source, null);
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			band.Columns["Name"].Header.Caption = "Account";
			DataSet other = Data();
			other.Tables["ACCOUNTS"].Rows[0]["Name"] = "Current";

			// Only the BindingSource's DataSource changes, and the grid's own binding is not
			// touched. The test expects the same band object and its caption to survive while the
			// rows show the new data set's values.
			source.DataSource = other;

			Assert.Same(band, grid.DisplayLayout.Bands[0]);
			Assert.Equal("Account", grid.DisplayLayout.Bands[0].Columns["Name"].Header.Caption);
			Assert.Equal("Current", grid.Rows[0].Cells["Name"].Value);
		}

		// As the program's tag dialogs: a designer band with an unbound column over an empty copy of the data,
		// a hidden child band, then the BindingSource switched to the filled data.
		[Fact]
		public void AfterASwitchUnboundColumnsStayAndRowsOfAHiddenBandAreNotInitialized()
		{
			UltraGrid grid = new UltraGrid();
			UltraGridBand types = new UltraGridBand("TYPES", -1);
			// Kind has no field in TYPES, so it stays an unbound column once the data is bound.
			types.Columns.AddRange(new object[] { new UltraGridColumn("Kind", 0) });
			UltraGridBand accounts = new UltraGridBand("TYPES_ACCOUNTS", 0);
			accounts.Hidden = true;
			grid.DisplayLayout.BandsSerializer.Add(types);
			grid.DisplayLayout.BandsSerializer.Add(accounts);
			// Clone copies the schema but no rows, so the grid is first bound with an empty TYPES
			// table.
			BindingSource source = new BindingSource(Data().Clone(), "TYPES");
			grid.DataSource = source;
			List<string> initialized = new List<string>();
			// The handler is attached only after the empty binding, so it sees just the rows that
			// arrive with the switch.
			grid.InitializeRow += (s, e) => { e.Row.Cells["Kind"].Value = "type"; initialized.Add(e.Row.Band.Key); };

			source.DataSource = Data();

			// Exactly the two TYPES rows are initialized. No rows of the hidden relation band are
			// initialized, and Kind is set on each type row.
			Assert.Equal(new[] { "TYPES", "TYPES" }, initialized.ToArray());
			Assert.Equal("type", grid.Rows[1].Cells["Kind"].Value);
		}

		// As the account dialog's tags: a designer CheckBox column the program ticks for some rows and unboxes for all.
		[Fact]
		public void AnUnboundCellNeverSetReadsAsItsTypesDefault()
		{
			UltraGrid grid = new UltraGrid();
			UltraGridBand types = new UltraGridBand("TYPES", -1);
			// The column has a bool DataType and no data field behind it.
			types.Columns.AddRange(new object[] { new UltraGridColumn("CHECKED", 1) { DataType = typeof(bool) } });
			grid.DisplayLayout.BandsSerializer.Add(types);
			grid.DataSource = new BindingSource(Data(), "TYPES");
			// Only the first row is ticked. The assertion on the second row shows that an unset
			// cell unboxes to false rather than null.
			grid.Rows[0].Cells["CHECKED"].Value = true;

			Assert.False((bool)grid.Rows[1].Cells["CHECKED"].Value);
		}

		[Fact]
		public void ColumnFormatCaptionAndHiddenShapeWhatTheGridShowsAndExports()
		{
			UltraGrid grid = Grid(Data(), "ACCOUNTS");
			UltraGridColumn amount = grid.DisplayLayout.Bands[0].Columns["Amount"];
			// The .NET format "0.00" pads 1500.5 to "1500.50" in the cell's Text, while Value
			// stays the double.
			amount.Format = "0.00";
			amount.Header.Caption = "Balance";
			// The columns run AccountID, Name, TypeID, Amount. With TypeID hidden, the next
			// visible column after Name is Amount.
			grid.DisplayLayout.Bands[0].Columns["TypeID"].Hidden = true;

			Assert.Equal("1500.50", grid.Rows[0].Cells["Amount"].Text);
			Assert.Equal("Balance", amount.Header.Caption);
			Assert.Same(amount, grid.DisplayLayout.Bands[0].Columns["Name"].GetRelatedVisibleColumn(VisibleRelation.Next));
		}

		[Fact]
		public void CellColumnAndOverrideAppearancesLayerInThatOrder()
		{
			UltraGrid grid = Grid(Data(), "ACCOUNTS");
			grid.DisplayLayout.Override.RowAppearance.ForeColor = Color.Red;
			grid.DisplayLayout.Override.RowAppearance.BackColor = Color.Beige;
			grid.DisplayLayout.Bands[0].Columns["Amount"].CellAppearance.TextHAlign = HAlign.Right;
			// This appearance applies only to Mortgage's Amount cell. The cell, column and
			// override settings each set different properties, so all three can be seen in the
			// resolved result.
			grid.Rows[2].Cells["Amount"].Appearance.ForeColor = Color.Blue;

			// A fresh AppearanceData is used for each resolve, so no value carries over from the
			// previous column.
			AppearanceData amount = new AppearanceData();
			grid.Rows[2].ResolveCellAppearance(grid.DisplayLayout.Bands[0].Columns["Amount"], ref amount);
			AppearanceData name = new AppearanceData();
			grid.Rows[2].ResolveCellAppearance(grid.DisplayLayout.Bands[0].Columns["Name"], ref name);

			// The cell's blue overrides the override's red on the same property, while the
			// column's alignment still comes through.
			Assert.Equal(Color.Blue, amount.ForeColor);
			Assert.Equal(HAlign.Right, amount.TextHAlign);
			// Name has no cell or column settings of its own, so both row colours come from the
			// override.
			Assert.Equal(Color.Red, name.ForeColor);
			Assert.Equal(Color.Beige, name.BackColor);
		}

		[Fact]
		public void InitializeLayoutComesBeforeInitializeRowSoUnboundColumnsCanBeFilled()
		{
			UltraGrid grid = new UltraGrid();
			List<string> order = new List<string>();
			grid.InitializeLayout += (s, e) => { order.Add("layout"); e.Layout.Bands[0].Columns.Add("Kind", "Kind"); };
			grid.InitializeRow += (s, e) =>
			{
				order.Add("row");
				e.Row.Cells["Kind"].Value = (double)e.Row.Cells["Amount"].Value < 0 ? "Liability" : "Asset";
			};
			grid.SetDataBinding(Data(), "ACCOUNTS");

			Assert.Equal("layout", order[0]);
			// One layout event plus one row event for each of the 3 accounts gives 4.
			Assert.Equal(4, order.Count);
			// Row 2 is Mortgage (-12000), so InitializeRow gave it "Liability".
			Assert.Equal("Liability", grid.Rows[2].Cells["Kind"].Value);
		}

		[Fact]
		public void CellEditRaisesBeforeCellUpdateWhichCanCancelAndAfterCellUpdate()
		{
			DataSet ds = Data();
			UltraGrid grid = Grid(ds, "ACCOUNTS");
			int after = 0;
			// NewValue is cast to string because the Name column holds strings. Only the text
			// "refused" is vetoed.
			grid.BeforeCellUpdate += (s, e) => e.Cancel = (string)e.NewValue == "refused";
			grid.AfterCellUpdate += (s, e) => after++;
			// Edit mode needs a shown control, so the grid is hosted for the whole edit sequence.
			using (Host(grid))
			{
				UltraGridCell cell = grid.Rows[0].Cells["Name"];
				grid.ActiveCell = cell;
				Assert.True(grid.PerformAction(UltraGridAction.EnterEditMode));
				SetEditText(grid, "refused");
				grid.PerformAction(UltraGridAction.ExitEditMode);
				// The refused edit leaves the underlying DataRow unchanged, and the test expects
				// no AfterCellUpdate from it.
				Assert.Equal("Checking", ds.Tables["ACCOUNTS"].Rows[0]["Name"]);

				grid.PerformAction(UltraGridAction.EnterEditMode);
				SetEditText(grid, "Current");
				grid.PerformAction(UltraGridAction.ExitEditMode);
				Assert.Equal("Current", ds.Tables["ACCOUNTS"].Rows[0]["Name"]);
				// Only the accepted edit raises AfterCellUpdate.
				Assert.Equal(1, after);
			}
		}

		static void SetEditText(UltraGridBase grid, string text)
		{
			// The text is written into the grid's editor through the non-public EditText property,
			// as if typed. If that property is not found, GetProperty returns null and the call
			// throws NullReferenceException.
			typeof(UltraGridBase).GetProperty("EditText", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(grid, text);
		}

		[Fact]
		public void NoUpdateWhereTheOverrideForbidsIt()
		{
			UltraGrid grid = Grid(Data(), "ACCOUNTS");
			// Forbidding updates on the layout's override alone is enough to block editing of
			// every cell, and no host form is needed.
			grid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
			grid.ActiveCell = grid.Rows[0].Cells["Name"];

			Assert.False(grid.ActiveCell.CanEnterEditMode);
			Assert.False(grid.PerformAction(UltraGridAction.EnterEditMode));
		}

		[Fact]
		public void DeletingSelectedRowsAsksBeforeRowsDeletedAndDeletesTheDataRows()
		{
			DataSet ds = Data();
			UltraGrid grid = Grid(ds, "ACCOUNTS");
			bool cancel = true;
			int deleted = 0;
			// Turning off the prompt keeps a confirmation box from blocking the test. Cancel
			// follows the local flag, so the same handler first refuses and then allows the
			// deletion.
			grid.BeforeRowsDeleted += (s, e) => { e.DisplayPromptMsg = false; e.Cancel = cancel; };
			grid.AfterRowsDeleted += (s, e) => deleted++;
			grid.Selected.Rows.Add(grid.Rows[1]);

			// A cancelled deletion returns false and leaves all 3 rows.
			Assert.False(grid.DeleteSelectedRows(false));
			Assert.Equal(3, grid.Rows.Count);

			cancel = false;
			Assert.True(grid.DeleteSelectedRows(false));
			Assert.Equal(2, grid.Rows.Count);
			// The grid drops to 2 rows, but the data table still holds the Savings row, marked
			// Deleted because of the earlier AcceptChanges.
			Assert.Equal(DataRowState.Deleted, ds.Tables["ACCOUNTS"].Rows[1].RowState);
			Assert.Equal(1, deleted);
		}

		[Fact]
		public void SettingTheActiveRowRaisesTheActivateEventsAndSingleSelectionReplaces()
		{
			UltraGrid grid = Grid(Data(), "ACCOUNTS");
			// Single row selection means selecting one row clears the one selected before.
			grid.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
			List<UltraGridRow> before = new List<UltraGridRow>();
			int after = 0;
			grid.BeforeRowActivate += (s, e) => before.Add(e.Row);
			grid.AfterRowActivate += (s, e) => after++;

			grid.ActiveRow = grid.Rows[2];
			grid.Rows[0].Selected = true;
			grid.Rows[1].Selected = true;

			// Activation and selection are separate: BeforeRowActivate saw Mortgage, and selecting
			// rows 0 and 1 raised no further activation.
			Assert.Same(grid.Rows[2], before[0]);
			Assert.Equal(1, after);
			Assert.Single(grid.Selected.Rows);
			Assert.Same(grid.Rows[1], grid.Selected.Rows[0]);
		}

		[Fact]
		public void LayoutSaveAndLoadCarryColumnsAndGrouping()
		{
			UltraGrid source = Grid(Data(), "ACCOUNTS");
			source.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
			UltraGridBand band = source.DisplayLayout.Bands[0];
			band.Columns["Name"].Header.Caption = "Account";
			band.Columns["Name"].Width = 211;
			band.Columns["AccountID"].Hidden = true;
			band.SortedColumns.Add("TypeID", false, true);
			MemoryStream saved = new MemoryStream();
			// After Save the stream's position is at its end, which is why the load below reads
			// from a new stream over the saved bytes.
			source.DisplayLayout.Save(saved);

			UltraGrid target = new UltraGrid();
			// The layout is loaded during InitializeLayout, so the saved columns, widths and
			// grouping are in place before the target builds its rows.
			target.InitializeLayout += (s, e) => e.Layout.Load(new MemoryStream(saved.ToArray()));
			target.SetDataBinding(Data(), "ACCOUNTS");

			UltraGridColumn name = target.DisplayLayout.Bands[0].Columns["Name"];
			Assert.Equal("Account", name.Header.Caption);
			Assert.Equal(211, name.Width);
			Assert.True(target.DisplayLayout.Bands[0].Columns["AccountID"].Hidden);
			Assert.True(target.Rows[0].IsGroupByRow);
			// Bytes that are not a saved layout are rejected with XmlException, as the test
			// expects.
			Assert.Throws<System.Xml.XmlException>(() => target.DisplayLayout.Load(new MemoryStream(new byte[] { 1, 2, 3 })));
		}

		class CountingCreationFilter : IUIElementCreationFilter
		{
			public List<UIElement> After = new List<UIElement>();
			/// <summary>
			/// Returning false leaves the grid to create the child elements itself, so the filter
			/// only observes and adjusts them afterwards.
			/// </summary>
			public bool BeforeCreateChildElements(UIElement parent) { return false; }
			public void AfterCreateChildElements(UIElement parent)
			{
				After.Add(parent);
				UIElement indicator = parent.GetDescendant(typeof(GroupByRowExpansionIndicatorUIElement));
				// GetDescendant returns null when the element has no expansion indicator. The
				// indicator keeps its position and is resized to 25 by 25.
				if (indicator != null) indicator.Rect = new Rectangle(indicator.Rect.X, indicator.Rect.Y, 25, 25);
			}
		}

		[Fact]
		public void CreationFilterSeesTheGroupByRowElementsTheGridDraws()
		{
			UltraGrid grid = Grid(Data(), "ACCOUNTS");
			grid.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
			grid.DisplayLayout.Bands[0].SortedColumns.Add("TypeID", false, true);
			CountingCreationFilter filter = new CountingCreationFilter();
			grid.CreationFilter = filter;
			using (Host(grid))
			using (Bitmap bmp = new Bitmap(500, 400))
			{
				// Drawing into a bitmap while the grid is hosted makes the grid build its UI
				// elements, which passes them through the creation filter.
				grid.DrawToBitmap(bmp, new Rectangle(0, 0, 500, 400));
				Assert.Contains(filter.After, e => e is GroupByRowUIElement);
			}
		}

		class FocusDrawFilter : IUIElementDrawFilter
		{
			public List<object> Cells = new List<object>();
			/// <summary>
			/// Only the focus phase is filtered, so DrawElement is called just before focus would
			/// be drawn.
			/// </summary>
			public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams) { return DrawPhase.BeforeDrawFocus; }
			public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
			{
				Cells.Add(drawParams.Element.GetContext());
				// The element's context is recorded for the assertion, and returning true reports
				// the phase as handled by the filter.
				return true;
			}
		}

		[Fact]
		public void DrawFilterIsAskedAboutTheFocusOfTheCellsTheGridDraws()
		{
			UltraGrid grid = Grid(Data(), "ACCOUNTS");
			FocusDrawFilter filter = new FocusDrawFilter();
			grid.DrawFilter = filter;
			using (Host(grid))
			using (Bitmap bmp = new Bitmap(500, 400))
			{
				grid.DrawToBitmap(bmp, new Rectangle(0, 0, 500, 400));
				Assert.Contains(filter.Cells, c => c is UltraGridCell && ((UltraGridCell)c).Column.Key == "Name");
			}
		}

		[Fact]
		public void ExcelExportWritesHeadersValuesAndTheColumnFormat()
		{
			UltraGrid grid = Grid(Data(), "ACCOUNTS");
			// With TypeID hidden, the exported columns are AccountID, Name and Amount, at cells 0,
			// 1 and 2.
			grid.DisplayLayout.Bands[0].Columns["TypeID"].Hidden = true;
			UltraGridExcelExporter exporter = new UltraGridExcelExporter();
			// The custom Excel number format is given to Amount only.
			exporter.InitializeColumn += (s, e) => { if (e.Column.Key == "Amount") e.ExcelFormatStr = "$#,##0.00"; };
			// A GUID file name keeps parallel or repeated runs from sharing a file.
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
			try
			{
				Workbook written = exporter.Export(grid, file);
				Worksheet sheet = Workbook.Load(file).Worksheets[0];

				Assert.NotNull(written);
				// Row 0 holds the headers, so the three accounts fill rows 1 to 3 and Mortgage
				// sits in row 3.
				Assert.Equal("Name", sheet.Rows[0].Cells[1].Value);
				Assert.Equal("Amount", sheet.Rows[0].Cells[2].Value);
				Assert.Equal("Mortgage", sheet.Rows[3].Cells[1].Value);
				// The value is converted so that it compares numerically, whatever numeric type
				// the loaded cell holds.
				Assert.Equal(-12000.0, Convert.ToDouble(sheet.Rows[3].Cells[2].Value));
				Assert.Equal("$#,##0.00", sheet.Rows[1].Cells[2].CellFormat.FormatString);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void DocumentExportWritesAPdfAndAnXpsPackage()
		{
			UltraGrid grid = Grid(Data(), "TYPES");
			UltraGridDocumentExporter exporter = new UltraGridDocumentExporter();
			string pdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
			string xps = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xps");
			try
			{
				exporter.Export(grid, pdf, GridExportFileFormat.PDF);
				exporter.Export(grid, xps, GridExportFileFormat.XPS);

				byte[] head = new byte[5];
				using (FileStream f = File.OpenRead(pdf)) f.Read(head, 0, 5);
				// PDF files begin with the ASCII text "%PDF-".
				Assert.Equal("%PDF-", System.Text.Encoding.ASCII.GetString(head));
				// An XPS document is a ZIP package, and ZIP data begins with "PK".
				using (FileStream f = File.OpenRead(xps)) { Assert.Equal('P', (char)f.ReadByte()); Assert.Equal('K', (char)f.ReadByte()); }
			}
			finally
			{
				File.Delete(pdf);
				File.Delete(xps);
			}
		}

		[Fact]
		public void DocumentExportOfAGridNarrowerThanThePaperUsesThePaperSize()
		{
			UltraGrid grid = Grid(Data(), "TYPES");
			Infragistics.Documents.Report.Section.ISection section = new UltraGridDocumentExporter().Export(grid);

			// 612 by 792 points is US Letter (8.5 by 11 inches at 72 points per inch). The narrow
			// TYPES grid does not widen the page beyond it.
			Assert.Equal(612f, section.PageSize.Width);
			Assert.Equal(792f, section.PageSize.Height);
		}

		[Fact]
		public void TheExportersStringAccessorGivesAnEmptyStringForAKeyWithNoText()
		{
			// A key with no text gives an empty string rather than null or an exception.
			Assert.Equal(string.Empty, Infragistics.Win.UltraWinGrid.DocumentExport.Resources.GetString("LD_UltraGridDocumentExporter"));
			Infragistics.Win.UltraWinGrid.DocumentExport.Resources.Customizer.SetCustomizedString("LD_UltraGridDocumentExporter", "Exporter {0}");
			try
			{
				// The customized text is used as a format string, so argument 1 fills "{0}".
				Assert.Equal("Exporter 1", Infragistics.Win.UltraWinGrid.DocumentExport.Resources.GetString("LD_UltraGridDocumentExporter", 1));
			}
			finally
			{
				// The reset runs in finally so that the customized string cannot leak into other
				// tests.
				Infragistics.Win.UltraWinGrid.DocumentExport.Resources.Customizer.ResetCustomizedString("LD_UltraGridDocumentExporter");
			}
		}

		[Fact]
		public void DocumentExportWritesTheBandsSummaries()
		{
			UltraGrid grid = Grid(Data(), "ACCOUNTS");
			grid.DisplayLayout.Bands[0].Summaries.Add(SummaryType.Sum, grid.DisplayLayout.Bands[0].Columns["Amount"]);
			UltraGridDocumentExporter exporter = new UltraGridDocumentExporter();
			List<string> summaries = new List<string>();
			exporter.SummaryCellExporting += (s, e) => summaries.Add(e.Summary.SummaryText);
			exporter.Export(grid, new MemoryStream(), GridExportFileFormat.PDF);

			// The sum is 1500.5 + 3000 - 12000 = -7499.5. Decimal's ToString makes the expected
			// text follow the current culture's decimal separator, as the summary text does.
			Assert.Equal(new[] { (-7499.5m).ToString() }, summaries.ToArray());
		}

		[Fact]
		public void DocumentExportRaisesRowEventsForGroupByAndDataRows()
		{
			UltraGrid grid = Grid(Data(), "ACCOUNTS");
			grid.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
			// An ascending grouping gives the order: group 1, Checking, Savings, group 2,
			// Mortgage. That is the true/false pattern the row events must match.
			grid.DisplayLayout.Bands[0].SortedColumns.Add("TypeID", false, true);
			UltraGridDocumentExporter exporter = new UltraGridDocumentExporter();
			List<bool> rows = new List<bool>();
			exporter.RowExporting += (s, e) => rows.Add(e.GridRow.IsGroupByRow);
			exporter.Export(grid, new MemoryStream(), GridExportFileFormat.PDF);

			Assert.Equal(new[] { true, false, false, true, false }, rows.ToArray());
		}

		[Fact]
		public void MeasuringFormattedTextWrapsItAtTheGivenWidth()
		{
			Infragistics.Documents.Report.Section.ISection section = new Infragistics.Documents.Report.Report().AddSection();
			string text = "one two three four five six seven eight nine ten eleven twelve";
			AppearanceData appearance = new AppearanceData();
			Infragistics.Documents.Graphics.Size wide, narrow;
			Infragistics.Win.UltraWinGrid.DocumentExport.Utilities.MeasureFormattedText(text, 500, SystemFonts.DefaultFont, ref appearance, section, out wide);
			Infragistics.Win.UltraWinGrid.DocumentExport.Utilities.MeasureFormattedText(text, 60, SystemFonts.DefaultFont, ref appearance, section, out narrow);

			// At 60 units wide the twelve words must wrap into more than twice the single-width
			// height. The message reports both heights if the check fails.
			Assert.True(narrow.Height > wide.Height * 2, narrow.Height + " vs " + wide.Height);
		}

		// Shows the Note column's values as formatted text.
		class FormattedNoteGrid : UltraGrid
		{
			protected override EmbeddableEditorBase CreateEditorFor(UltraGridCell cell)
			{
				// Only the Note column gets the formatted-text editor. Every other column keeps
				// the editor the base grid would create.
				return cell.Column.Key == "Note" ? new Infragistics.Win.FormattedLinkLabel.FormattedLinkEditor() : base.CreateEditorFor(cell);
			}
		}

		[Fact]
		public void DocumentExportGrowsARowToItsFormattedTextWrappedAtTheColumnsWidthInPoints()
		{
			DataSet ds = new DataSet();
			DataTable notes = ds.Tables.Add("NOTES");
			notes.Columns.Add("Note", typeof(string));
			string text = "one two three four five six seven eight nine ten eleven twelve thirteen fourteen";
			notes.Rows.Add(text);
			UltraGrid grid = new FormattedNoteGrid();
			grid.SetDataBinding(ds, "NOTES");
			// The column is 120 pixels wide, which is converted to points below for the expected
			// wrap width.
			grid.DisplayLayout.Bands[0].Columns["Note"].Width = 120;
			UltraGridDocumentExporter exporter = new UltraGridDocumentExporter { AutoSize = Infragistics.Win.UltraWinGrid.DocumentExport.AutoSize.SizeRowsToContent };
			int height = 0;
			// The grid has a single row, so the last recorded height is that row's exported
			// height.
			exporter.RowExporting += (s, e) => height = e.GridRow.Height;
			exporter.Export(grid, new MemoryStream(), GridExportFileFormat.PDF);

			AppearanceData appearance = new AppearanceData();
			Infragistics.Documents.Graphics.Size size;
			// The same text is measured at the column's width in points, with the grid's font, to
			// get the height the export should have given the row.
			Infragistics.Win.UltraWinGrid.DocumentExport.Utilities.MeasureFormattedText(text, Infragistics.Win.UltraWinGrid.DocumentExport.Utilities.PixelsToPoints(120, true), grid.Font, ref appearance, new Infragistics.Documents.Report.Report().AddSection(), out size);
			// The measured height in points is converted back to pixels and truncated to int, to
			// compare with the row's integer Height.
			Assert.Equal((int)Infragistics.Win.UltraWinGrid.DocumentExport.Utilities.PointsToPixels(size.Height, false), height);
		}

		[Fact]
		public void FormattedTextParagraphsBecomeTextsNotLiteralTags()
		{
			Infragistics.Documents.Report.Report report = new Infragistics.Documents.Report.Report();
			Infragistics.Documents.Report.Grid.IGrid reportGrid = report.AddSection().AddGrid();
			reportGrid.AddColumn();
			Infragistics.Documents.Report.Grid.IGridCell cell = reportGrid.AddRow().AddCell();
			AppearanceData appearance = new AppearanceData();
			// The markup is built into the report cell with a 200 by 60 size and the default font.
			Infragistics.Win.UltraWinGrid.DocumentExport.Utilities.BuildFormattedText("<p>One</p><p>Two</p>", new Size(200, 60), SystemFonts.DefaultFont, ref appearance, ref cell);
			MemoryStream stream = new MemoryStream();
			// Publishing as plain text exposes the cell's text, showing that the paragraphs became
			// text runs and not literal tags.
			report.Publish(stream, Infragistics.Documents.Report.FileFormat.PlainText);

			string text = System.Text.Encoding.UTF8.GetString(stream.ToArray());
			Assert.DoesNotContain("<p>", text);
			Assert.Contains("One", text);
		}
	}
}
