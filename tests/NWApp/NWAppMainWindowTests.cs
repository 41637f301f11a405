using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using NWApp;
using NWApp.DataDef;
using NWApp.Properties;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Tests.NWApp
{
	// The main window on the demo document, as the program starts it (the licence check is taken
	// as done, so no registration form opens).
	[Collection("NWApp")]
	public class NWAppMainWindowTests : IDisposable
	{
		readonly string dir = Path.Combine(Path.GetTempPath(), "nwapp-main-" + Guid.NewGuid().ToString("N"));
		readonly string savedPath = Settings.Default.LastDocumentPath;
		readonly bool savedNoPass = Settings.Default.NoPass;
		readonly int savedBG = Settings.Default.BG;
		readonly MainForm main;

		public NWAppMainWindowTests()
		{
			Directory.CreateDirectory(dir);
			string path = Path.Combine(dir, "DemoDB.nwc");
			File.WriteAllBytes(path, Resources.DemoDB);
			Settings.Default.LastDocumentPath = path;
			Settings.Default.NoPass = false;
			Program.LoadDocument(path);
			typeof(MainForm).GetField("didCheck", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
			main = new MainForm();
			main.Show();
			// The window builds one view per idle message after start.
			MethodInfo idle = typeof(MainForm).GetMethod("Application_Idle", BindingFlags.NonPublic | BindingFlags.Instance);
			for (int i = 0; i < 10 && !(bool)Field(main, "isDOneInitializingGUIOnIdleTimer"); i++)
				idle.Invoke(main, new object[] { null, EventArgs.Empty });
		}

		public void Dispose()
		{
			main.Close();
			main.Dispose();
			Settings.Default.LastDocumentPath = savedPath;
			Settings.Default.NoPass = savedNoPass;
			Settings.Default.BG = savedBG;
			Settings.Default.Save();
			try { Directory.Delete(dir, true); } catch { }
		}

		static object Field(object target, string field)
		{
			return target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
		}

		UltraGridRow Item(string grid, string text)
		{
			foreach (UltraGridRow group in ((UltraGrid)Field(main, grid)).Rows)
				foreach (UltraGridRow row in group.ChildBands[0].Rows)
					if ((string)row.Cells["SectionItem"].Value == text)
						return row;
			return null;
		}

		Control Activate(string grid, UltraGridRow row)
		{
			// The grid raises AfterRowActivate, which switches the view.
			((UltraGrid)Field(main, grid)).ActiveRow = row;
			return (Control)Field(main, "activeCtl");
		}

		// Job 9 at start: the net worth overview of the demo document, totals in the status bar.
		[Fact]
		public void StartsOnTheNetWorthOverviewOfTheDemoDocument()
		{
			Assert.IsType<NetWorthAll_UC>(Field(main, "activeCtl"));
			Assert.Contains((137500.0 - 96400).ToString("C0"), ((ToolStripStatusLabel)Field(main, "statusLabel")).Text);
			int accounts = 0;
			foreach (UltraGridRow type in ((UltraGrid)Field(main.NWALL, "GRID")).Rows)
				accounts += type.ChildBands[0].Rows.Count;
			Assert.Equal(5, accounts);
		}

		// Jobs 10-14: each view of the left panel opens.
		[Fact]
		public void EachViewOfTheLeftPanelOpens()
		{
			Assert.IsType<NetWorthHist_UC>(Activate("GRID_NetWorth", Item("GRID_NetWorth", DataStore.ITEM_HISTORY)));
			Assert.IsType<Distribution_UC>(Activate("GRID_NetWorth", Item("GRID_NetWorth", DataStore.ITEM_DISTRIBUTION)));
			Assert.IsType<TypesAll_UC>(Activate("GRID_Types", ((UltraGrid)Field(main, "GRID_Types")).Rows[0]));
			Assert.IsType<Type_UC>(Activate("GRID_Types", Item("GRID_Types", "Loans")));
			Assert.Equal("Loans", Type_UC.TypeName);
			Assert.IsType<Report_UC>(Activate("GRID_Report", Item("GRID_Report", "Liquid assets")));
			Assert.Equal("Liquid assets", Report_UC.ReportName);
		}

		// The overview's left column ends where its line chart begins, so it doesn't
		// cover the chart's value labels.
		[Fact]
		public void OverviewLeftColumnLeavesTheLineChartLabelsUncovered()
		{
			int chart = ((Control)Field(main.NWALL, "LNCHART")).Left;
			Assert.True(((Control)Field(main.NWALL, "ultraPanel4")).Right <= chart);
			Assert.True(((Control)Field(main.NWALL, "GRID")).Right <= chart);
		}

		// The doughnut chosen before a restart is what the overview draws.
		[Fact]
		public void OverviewDrawsTheSavedDoughnutAtStart()
		{
			bool saved = Settings.Default.NW_Donut;
			Settings.Default.NW_Donut = true;
			try
			{
				using (NetWorthAll_UC view = new NetWorthAll_UC())
				{
					typeof(NetWorthAll_UC).GetMethod("NetWorthAll_UC_Load", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
					Assert.Equal(Infragistics.UltraChart.Shared.Styles.ChartType.DoughnutChart3D, ((Infragistics.Win.UltraWinChart.UltraChart)Field(view, "PIECHART")).ChartType);
				}
			}
			finally
			{
				Settings.Default.NW_Donut = saved;
			}
		}

		// Job 23: the accounts grid is written to an .xls workbook.
		[Fact]
		public void ExportToExcelWritesAWorkbook()
		{
			string file = Path.Combine(dir, "accounts.xls");
			((UltraGridExcelExporter)Field(main.NWALL, "ultraGridExcelExporter")).Export((UltraGrid)Field(main.NWALL, "GRID"), file);
			byte[] head = new byte[4];
			using (FileStream s = File.OpenRead(file))
				s.Read(head, 0, 4);
			Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, head);
		}

		// Job 24: the overview's line chart is saved through its menu ("Save to file ...") in the
		// format its file name ends with, and keeps its own background on screen.
		[Fact]
		public void SaveChartImageWritesTheFormatOfTheFileName()
		{
			string file = Path.Combine(dir, "chart.jpg");
			Infragistics.Win.UltraWinChart.UltraChart chart = (Infragistics.Win.UltraWinChart.UltraChart)Field(main.NWALL, "LNCHART");
			System.Drawing.Color back = chart.BackColor;
			Assert.True(NWAppFormTests.Answer("DialogForm", f =>
			{
				// Mono's own file dialog: type the name and press Save.
				object dialog = Field(f, "owner");
				((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = file;
				((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
			}, () => chart.ContextMenu.MenuItems[0].PerformClick()));
			byte[] head = File.ReadAllBytes(file);
			Assert.Equal(new byte[] { 0xFF, 0xD8 }, new[] { head[0], head[1] });
			Assert.Equal(back, chart.BackColor);
		}

		// Jobs 25 and 26: the PDF report has the summary page followed by the accounts grid pages.
		[Fact]
		public void PdfReportHasTheSummaryPageAndTheGridPages()
		{
			string before = String.Join(";", Directory.GetFiles(Path.GetTempPath(), "*_NetWorthReport.pdf"));
			AccountDefs2.PERIODIC_LOGSRow[] logs = (AccountDefs2.PERIODIC_LOGSRow[])DataStore.AccountSettings2.PERIODIC_LOGS.Select("", "LogDate DESC");
			MainReportcs.MainReport(logs[0].PeriodicLogID);
			string report = null;
			foreach (string f in Directory.GetFiles(Path.GetTempPath(), "*_NetWorthReport.pdf"))
				if (!before.Contains(f)) report = f;
			Assert.NotNull(report);
			int gridPages = PdfReader.Open(Path.Combine(Path.GetTempPath(), "tempgrid.pdf"), PdfDocumentOpenMode.Import).PageCount;
			Assert.Equal(1 + gridPages, PdfReader.Open(report, PdfDocumentOpenMode.Import).PageCount);
			File.Delete(report);
		}

		// Job 27: the background choice is kept and every view redrawn.
		[Fact]
		public void SwitchingTheBackgroundKeepsTheChoice()
		{
			Globals.SwitchAppBg(Globals.APPBG_ENUM.BG4);
			Assert.Equal(2, Settings.Default.BG);
			Assert.Equal(Globals.APPBG_ENUM.BG4, Globals.currentBG);
			Globals.CycleBG();
			Assert.Equal(Globals.APPBG_ENUM.BG8, Globals.currentBG);
		}

		static void DataRows(RowsCollection rows, System.Collections.Generic.List<UltraGridRow> into)
		{
			foreach (UltraGridRow row in rows)
				if (row.IsGroupByRow) DataRows(row.ChildBands[0].Rows, into);
				else into.Add(row);
		}

		// Fills a financial-state record form in a registered copy and presses OK; fill gets the
		// form and its account rows.
		static void EnterState(StateInputForm form, Action<StateInputForm, System.Collections.Generic.List<UltraGridRow>> fill)
		{
			MainForm.IsRegistered = true;
			try
			{
				typeof(StateInputForm).GetMethod("IrregularlyShapedForms_Load", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
				System.Collections.Generic.List<UltraGridRow> rows = new System.Collections.Generic.List<UltraGridRow>();
				DataRows(((UltraGrid)Field(form, "GRID")).Rows, rows);
				fill(form, rows);
				typeof(StateInputForm).GetMethod("okBtn_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
			}
			finally
			{
				MainForm.IsRegistered = false;
				form.Dispose();
			}
			DataStore.Read(Settings.Default.LastDocumentPath);
		}

		// Job 15: a registered copy records a new month with an amount per account.
		[Fact]
		public void NewFinancialStateRecordAddsAMonthWithItsAmounts()
		{
			EnterState(new StateInputForm("New financial state record"), (form, rows) =>
			{
				((NumericUpDown)Field(form, "yearUpDnCtl")).Value = 2026;
				((ComboBox)Field(form, "monthSelectpnCtl")).SelectedIndex = 11;
				Assert.Equal(5, rows.Count);
				foreach (UltraGridRow row in rows)
					row.Cells["CurrentAmount"].Value = (string)row.Cells["AccountName"].Value == "Mortgage" ? 95000m : 30000m;
			});
			Assert.Equal(4, DataStore.AccountSettings2.PERIODIC_LOGS.Count);
			Assert.Equal(4 * 30000, CurrentState.CurrentAssets);
			Assert.Equal(95000, CurrentState.CurrentLiability);
		}

		// Job 16: editing the latest record shows its amounts and keeps the changed note and amount.
		[Fact]
		public void EditFinancialStateRecordKeepsTheChangedNoteAndAmount()
		{
			AccountDefs2.PERIODIC_LOGSRow latest = ((AccountDefs2.PERIODIC_LOGSRow[])DataStore.AccountSettings2.PERIODIC_LOGS.Select("", "LogDate DESC"))[0];
			int id = latest.PeriodicLogID;
			EnterState(new StateInputForm("Edit financial state record", id), (form, rows) =>
			{
				UltraGridRow mortgage = rows.Find(r => (string)r.Cells["AccountName"].Value == "Mortgage");
				Assert.Equal(96400m, mortgage.Cells["CurrentAmount"].Value);
				mortgage.Cells["CurrentAmount"].Value = 90000m;
				((Infragistics.Win.UltraWinEditors.UltraTextEditor)Field(form, "noteCtl")).Text = "corrected";
			});
			AccountDefs2.PERIODIC_LOGSRow log = DataStore.AccountSettings2.PERIODIC_LOGS.FindByPeriodicLogID(id);
			Assert.Equal("corrected", log.Note);
			Assert.Equal(3, DataStore.AccountSettings2.PERIODIC_LOGS.Count);
			Assert.Equal(90000, CurrentState.CurrentLiability);
			Assert.Equal(137500, CurrentState.CurrentAssets);
		}

		// Job 4: the application info button shows the registration form with the state.
		[Fact]
		public void AboutShowsTheRegistrationState()
		{
			string state = null;
			MainForm.IsRegistered = false;
			Assert.True(NWAppFormTests.Answer("RegisterForm", f => { state = f.Controls["stateLbl"].Text; f.Close(); },
				() => typeof(MainForm).GetMethod("aboutBtn_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty })));
			Assert.EndsWith("unregistered copy", state);
		}

		// Job 20: a confirmed delete removes the report from the saved document.
		[Fact]
		public void DeleteReportRemovesItFromTheDocument()
		{
			UltraGrid grid = (UltraGrid)Field(main, "GRID_Report");
			UltraGridRow row = Item("GRID_Report", "Liquid assets");
			grid.ActiveRow = row;
			grid.Selected.Rows.Add(row);
			Assert.True(NWAppFormTests.Answer("MessageBoxForm", f => f.DialogResult = DialogResult.Yes,
				() => typeof(MainForm).GetMethod("delReportBtn_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty })));
			DataStore.Read(Settings.Default.LastDocumentPath);
			Assert.Empty(DataStore.AccountSettings2.TAGGED_REPORT.Rows);
		}

		// A report edited while the view shows it is shown as edited at once.
		[Fact]
		public void EditingTheShownReportUpdatesTheView()
		{
			Activate("GRID_Report", Item("GRID_Report", "Liquid assets"));
			Assert.True(NWAppFormTests.Answer("ReportEntryForm", f =>
			{
				((Infragistics.Win.UltraWinEditors.UltraTextEditor)Field(f, "nameCtl")).Text = "Debts";
				foreach (UltraGridRow row in ((UltraGrid)Field(f, "GRID")).Rows)
					row.Cells["CHECKED"].Value = (string)row.Cells["TagName"].Value == "Debt";
				typeof(ReportEntryForm).GetMethod("okBtn_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
			}, () => typeof(MainForm).GetMethod("editReportBtn_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty })));
			Assert.Equal("Debts", Report_UC.ReportName);
			Assert.Single((System.Collections.IDictionary)Field(main.NWREP, "reportAccounts"));
		}

		// A report the document holds no report row for still lists every month, with no amounts.
		[Fact]
		public void ReportWithoutItsReportRowStillListsEveryMonth()
		{
			main.NWREP.SetType(-1, "Gone");
			NWHistoryDS history = (NWHistoryDS)Field(main.NWREP, "historyDS");
			Assert.Equal(DataStore.AccountSettings2.PERIODIC_LOGS.Count, history.NWHISTORY.Count);
			foreach (NWHistoryDS.NWHISTORYRow row in history.NWHISTORY)
				Assert.Equal(0, row.NW);
		}

		// Job 29: closing keeps the window's place and size, and the next start puts it back.
		[Fact]
		public void WindowPlaceAndSizeAreKeptAtCloseAndRestored()
		{
			main.Location = new System.Drawing.Point(50, 40);
			main.Size = new System.Drawing.Size(900, 600);
			typeof(MainForm).GetMethod("MainForm_FormClosing", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, new FormClosingEventArgs(CloseReason.UserClosing, false) });
			Assert.Equal(new[] { 50, 40, 900, 600 }, new[] { Settings.Default.LocationX, Settings.Default.LocationY, Settings.Default.Width, Settings.Default.Height });
			main.Location = new System.Drawing.Point(10, 10);
			main.Size = new System.Drawing.Size(800, 500);
			typeof(MainForm).GetMethod("setSizeAndPosition", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null);
			Assert.Equal(new System.Drawing.Rectangle(50, 40, 900, 600), main.Bounds);
		}

		// Job 30: the report's bar style is kept under the name the report reads at load.
		[Fact]
		public void ReportBarStyleToggleIsKept()
		{
			bool before = Settings.Default.ReportBarStyle;
			typeof(Report_UC).GetMethod("barSwitchBtn_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main.NWREP, new object[] { null, EventArgs.Empty });
			Assert.Equal(!before, Settings.Default.ReportBarStyle);
			Settings.Default.ReportBarStyle = before;
		}

		// Job 21d: storing documents unprotected rewrites the open document in plain XML.
		[Fact]
		public void GeneralPreferencesStoreTheDocumentUnprotected()
		{
			using (global::NWApp.Forms.Preferences.GeneralPrefUC prefs = new global::NWApp.Forms.Preferences.GeneralPrefUC())
			{
				((CheckBox)Field(prefs, "noPassCtl")).Checked = true;
				Assert.True(Settings.Default.NoPass);
				Assert.Contains("<AccountDefs2", File.ReadAllText(Settings.Default.LastDocumentPath));
			}
		}
	}
}
