using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using NWApp;
using NWApp.DataDef;
using NWApp.Properties;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using Xunit;

namespace Tests.NWApp
{
	// Dialogs, the PIN form and the main window's licence check, driven through their own handlers.
	[Collection("NWApp")]
	public class NWAppFormTests : IDisposable
	{
		readonly string dir = Path.Combine(Path.GetTempPath(), "nwapp-forms-" + Guid.NewGuid().ToString("N"));
		readonly string savedPath = Settings.Default.LastDocumentPath;
		readonly bool savedNoPass = Settings.Default.NoPass;
		readonly string savedPin = Settings.Default.FormPositions;
		readonly string path;

		public NWAppFormTests()
		{
			Directory.CreateDirectory(dir);
			path = Path.Combine(dir, "DemoDB.nwc");
			File.WriteAllBytes(path, Resources.DemoDB);
			Settings.Default.LastDocumentPath = path;
			Settings.Default.NoPass = false;
			DataStore.Read(path);
		}

		public void Dispose()
		{
			Settings.Default.LastDocumentPath = savedPath;
			Settings.Default.NoPass = savedNoPass;
			Settings.Default.FormPositions = savedPin;
			Settings.Default.Save();
			try { Directory.Delete(dir, true); } catch { }
		}

		static object Call(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
		}

		static T Field<T>(object target, string field)
		{
			return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
		}

		static void SetField(object target, string field, object value)
		{
			target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
		}

		static FieldInfo Static(Type type, string field)
		{
			return type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static);
		}

		// Runs show and answers the first form of the given type that opens meanwhile (dialogs
		// run their own message loop, which goes idle once the form is up).
		internal static bool Answer(string formType, Action<Form> answer, Action show)
		{
			bool seen = false;
			EventHandler closer = (s, e) =>
			{
				foreach (Form f in Application.OpenForms)
					if (!seen && f.GetType().Name == formType) { seen = true; answer(f); break; }
			};
			Application.Idle += closer;
			try { show(); }
			finally { Application.Idle -= closer; }
			return seen;
		}

		static void Keys(PinForm form, params int[] digits)
		{
			foreach (int d in digits)
				Call(form, "handlePinKeyPress", d);
		}

		static void SetPin(params int[] digits)
		{
			Settings.Default.FormPositions = "";
			using (PinForm form = new PinForm())
			{
				form.SetSource(PINSource.CHANGE);
				Call(form, "PinForm_Load", null, EventArgs.Empty);
				Keys(form, digits);
				Keys(form, digits);
			}
		}

		// Job 2: a new PIN entered twice is stored encrypted; 1234 is refused.
		[Fact]
		public void SettingAPinStoresItEncryptedAndRefuses1234()
		{
			SetPin(1, 2, 3, 4);
			Assert.Equal("", Settings.Default.FormPositions);
			SetPin(2, 4, 6, 8);
			Assert.True(PinForm.HaveToUsePIN());
			byte[] stored = Convert.FromBase64String(new SimpleAES().Decrypt(Convert.FromBase64String(Settings.Default.FormPositions)));
			Assert.Equal(new byte[] { 2, 4, 6, 8 }, new[] { stored[2], stored[4], stored[7], stored[10] });
		}

		// Job 1: at start a wrong PIN is refused and the stored one is accepted.
		[Fact]
		public void PinUnlockRefusesAWrongPinAndAcceptsTheStoredOne()
		{
			SetPin(5, 7, 1, 3);
			using (PinForm form = new PinForm())
			{
				form.SetSource(PINSource.OPEN);
				Call(form, "PinForm_Load", null, EventArgs.Empty);
				Keys(form, 5, 7, 1, 4);
				Assert.Equal("Wrong passcode. Try again.", Field<UltraLabel>(form, "msgLbl").Text);
				SetField(form, "digits", new[] { 5, 7, 1, 3 });
				Assert.True((bool)Call(form, "checkPIN"));
			}
		}

		// The shown PIN form shows its keys and message although no window manager
		// activates it.
		[Fact]
		public void ShownPinFormShowsItsKeys()
		{
			SetPin(2, 4, 6, 8);
			using (PinForm form = new PinForm())
			{
				form.Show();
				Application.DoEvents();
				Assert.True(Field<UltraButton>(form, "b2").Visible);
				Assert.True(Field<UltraLabel>(form, "msgLbl").Visible);
			}
		}

		// Job 3: the check runs once after start, finds no registration, shows the registration
		// form, and an unregistered copy can't save financial-state records.
		[Fact]
		public void LicenceCheckRunsOnceAfterStartAndKeepsRecordsLocked()
		{
			if (File.Exists(LInfo.StorePath))
				return;
			MainForm.IsRegistered = false;
			FieldInfo didCheck = Static(typeof(MainForm), "didCheck");
			didCheck.SetValue(null, false);
			using (MainForm main = new MainForm())
			{
				SetField(main, "backgroundGUIInstantiationInProgress", false);
				Assert.True(Answer("RegisterForm", f => f.Close(), () => Call(main, "guiCreateTimer_Tick", null, EventArgs.Empty)));
				Assert.True((bool)didCheck.GetValue(null));
			}
			Assert.False(MainForm.IsRegistered);
			using (StateInputForm form = new StateInputForm("New financial state record"))
			{
				Assert.False(Field<UltraButton>(form, "okBtn").Enabled);
				Assert.Contains("registered copy", Field<Label>(form, "unregLabel").Text);
			}
		}

		// In a registered copy, OK on a new record for a month that already exists tells so
		// and keeps the dialog open with its input; Cancel then closes it with its DialogResult.
		[Fact]
		public void NewStateForAnExistingMonthKeepsTheDialogOpen()
		{
			MainForm.IsRegistered = true;
			try
			{
				using (StateInputForm form = new StateInputForm("New financial state record"))
				{
					DateTime taken = DataStore.AccountSettings2.PERIODIC_LOGS[0].LogDate;
					int closes = 0, closesAfterOk = -1;
					bool told = false;
					form.FormClosed += (s, e) => closes++;
					form.Shown += (s, e) =>
					{
						Field<NumericUpDown>(form, "yearUpDnCtl").Value = taken.Year;
						Field<ComboBox>(form, "monthSelectpnCtl").SelectedIndex = taken.Month - 1;
						told = Answer("MessageBoxForm", f => f.Close(), () => Field<UltraButton>(form, "okBtn").PerformClick());
						closesAfterOk = closes;
						Field<UltraButton>(form, "cancelBtn").PerformClick();
					};
					Assert.Equal(DialogResult.Cancel, form.ShowDialog());
					Assert.True(told);
					Assert.Equal(0, closesAfterOk);
				}
			}
			finally
			{
				MainForm.IsRegistered = false;
			}
		}

		// Editing a record onto the month of another record tells so, keeps the dialog open and
		// leaves the record's date as it was.
		[Fact]
		public void EditedStateMovedOntoAnExistingMonthKeepsTheDialogOpen()
		{
			AccountDefs2.PERIODIC_LOGSRow[] logs = (AccountDefs2.PERIODIC_LOGSRow[])DataStore.AccountSettings2.PERIODIC_LOGS.Select("", "LogDate DESC");
			DateTime kept = logs[0].LogDate, taken = logs[1].LogDate;
			MainForm.IsRegistered = true;
			try
			{
				using (StateInputForm form = new StateInputForm("Edit financial state record", logs[0].PeriodicLogID))
				{
					int closes = 0, closesAfterOk = -1;
					bool told = false;
					form.FormClosed += (s, e) => closes++;
					form.Shown += (s, e) =>
					{
						Field<NumericUpDown>(form, "yearUpDnCtl").Value = taken.Year;
						Field<ComboBox>(form, "monthSelectpnCtl").SelectedIndex = taken.Month - 1;
						told = Answer("MessageBoxForm", f => f.Close(), () => Field<UltraButton>(form, "okBtn").PerformClick());
						closesAfterOk = closes;
						Field<UltraButton>(form, "cancelBtn").PerformClick();
					};
					Assert.Equal(DialogResult.Cancel, form.ShowDialog());
					Assert.True(told);
					Assert.Equal(0, closesAfterOk);
				}
			}
			finally
			{
				MainForm.IsRegistered = false;
			}
			Assert.Equal(kept, logs[0].LogDate);
		}

		// Job 22: the chart settings dialog shows the point icon and size of each of the chart's lines.
		[Fact]
		public void ChartSettingsDialogShowsThePointsOfEveryLine()
		{
			using (Infragistics.Win.UltraWinChart.UltraChart chart = new Infragistics.Win.UltraWinChart.UltraChart())
			using (ChartSettingsForm form = new ChartSettingsForm())
			{
				LineChartSettings.SetupSplineChart(chart, Infragistics.UltraChart.Shared.Styles.ChartType.SplineChart);
				chart.SplineChart.LineAppearances[2].IconAppearance.Icon = Infragistics.UltraChart.Shared.Styles.SymbolIcon.Diamond;
				chart.SplineChart.LineAppearances[2].IconAppearance.IconSize = Infragistics.UltraChart.Shared.Styles.SymbolIconSize.Large;
				form.LineChart = chart;
				// The combos list None, Circle, Diamond, ... and Auto, Large, Medium, Small.
				Assert.Equal(2, Field<ComboBox>(form, "pointTypeCtl3").SelectedIndex);
				Assert.Equal(1, Field<ComboBox>(form, "pointSizeCtl3").SelectedIndex);
			}
		}

		// Job 21b: a new type is saved into the document.
		[Fact]
		public void AccountTypeDialogAddsAndRenamesATypeAndSavesTheDocument()
		{
			using (AccountType2EntryForm form = new AccountType2EntryForm("New Account Type"))
			{
				Field<TextBox>(form, "nameCtl").Text = "Property";
				Call(form, "okBtn_Click", null, EventArgs.Empty);
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			int id = ((AccountDefs2.TYPESRow)DataStore.AccountSettings2.TYPES.Select("TypeName = 'Property'")[0]).TypeID;
			using (AccountType2EntryForm form = new AccountType2EntryForm("Edit Account Type", id))
			{
				Assert.Equal("Property", Field<TextBox>(form, "nameCtl").Text);
				Field<TextBox>(form, "nameCtl").Text = "cash";
				Call(form, "okBtn_Click", null, EventArgs.Empty);
				Assert.NotEqual(DialogResult.OK, form.DialogResult);
				Field<TextBox>(form, "nameCtl").Text = "Real estate";
				Call(form, "okBtn_Click", null, EventArgs.Empty);
			}
			DataStore.Read(path);
			Assert.Equal("Real estate", DataStore.AccountSettings2.TYPES.FindByTypeID(id).TypeName);
		}

		// Job 21c: a new tag keeps its name and colour in the document.
		[Fact]
		public void TagDialogAddsATagWithItsColour()
		{
			using (TagEntryForm form = new TagEntryForm("New Tag"))
			{
				Field<TextBox>(form, "nameCtl").Text = "Pension";
				Field<TagColorSelection>(form, "colorCtl").TagColor = TagColorEnum.Orange;
				Call(form, "okBtn_Click", null, EventArgs.Empty);
			}
			DataStore.Read(path);
			AccountDefs2.TAGSRow tag = (AccountDefs2.TAGSRow)DataStore.AccountSettings2.TAGS.Select("TagName = 'Pension'")[0];
			Assert.Equal((int)TagColorEnum.Orange, tag.TagColor);
		}

		// Job 21a: a new account keeps its name, type, side and tag in the document.
		[Fact]
		public void AccountDialogAddsAnAccountWithItsTypeAndTag()
		{
			using (AccountEntryForm2 form = new AccountEntryForm2("New Account"))
			{
				Call(form, "IrregularlyShapedForms_Load", null, EventArgs.Empty);
				Field<UltraTextEditor>(form, "nameCtl").Text = "Car loan";
				ComboBox types = Field<ComboBox>(form, "typeCtl");
				foreach (NWListItem item in types.Items)
					if (item.Name == "Loans") types.SelectedItem = item;
				Field<RadioButton>(form, "liabilityBtn").Checked = true;
				foreach (UltraGridRow row in Field<UltraGrid>(form, "GRID").Rows)
					row.Cells["CHECKED"].Value = (string)row.Cells["TagName"].Value == "Debt";
				Call(form, "okBtn_Click", null, EventArgs.Empty);
			}
			DataStore.Read(path);
			AccountDefs2.ACCOUNTSRow account = (AccountDefs2.ACCOUNTSRow)DataStore.AccountSettings2.ACCOUNTS.Select("AccountName = 'Car loan'")[0];
			Assert.Equal("Loans", account.TYPESRow.TypeName);
			Assert.False(account.IsAsset);
			Assert.Equal("Debt", account.GetACCOUNT_TAGSRows()[0].TAGSRow.TagName);
		}

		// With documents stored unprotected the account dialog writes plain XML, which
		// Open and the next start read.
		[Fact]
		public void AccountDialogWritesTheDocumentInTheFormNoPassSays()
		{
			Settings.Default.NoPass = true;
			using (AccountEntryForm2 form = new AccountEntryForm2("New Account"))
			{
				Call(form, "IrregularlyShapedForms_Load", null, EventArgs.Empty);
				Field<UltraTextEditor>(form, "nameCtl").Text = "Car loan";
				Field<ComboBox>(form, "typeCtl").SelectedIndex = 0;
				foreach (UltraGridRow row in Field<UltraGrid>(form, "GRID").Rows)
					row.Cells["CHECKED"].Value = false;
				Call(form, "okBtn_Click", null, EventArgs.Empty);
			}
			DataStore.ReadUnencrypted(path);
			Assert.Single(DataStore.AccountSettings2.ACCOUNTS.Select("AccountName = 'Car loan'"));
		}

		// At a start with a PIN the main window opens where it was closed.
		[Fact]
		public void PinStartOpensTheMainWindowAtItsSavedPlace()
		{
			Settings.Default.IsMaximized = false;
			Settings.Default.LocationX = 300;
			Settings.Default.LocationY = 200;
			Settings.Default.Width = 900;
			Settings.Default.Height = 600;
			SetPin(2, 4, 6, 8);
			Static(typeof(MainForm), "didCheck").SetValue(null, true);
			System.Drawing.Point shown = System.Drawing.Point.Empty;
			using (PinForm form = new PinForm())
			{
				form.SetSource(PINSource.OPEN);
				Assert.True(Answer("MainForm", f => { shown = f.Location; f.Close(); }, () => Call(form, "enterBtn_Click", null, EventArgs.Empty)));
			}
			Assert.Equal(new System.Drawing.Point(300, 200), shown);
		}

		// Job 18: a new report keeps its name and its checked tag.
		[Fact]
		public void ReportDialogAddsAReportWithItsTags()
		{
			using (ReportEntryForm form = new ReportEntryForm("New Report"))
			{
				Call(form, "IrregularlyShapedForms_Load", null, EventArgs.Empty);
				Field<UltraTextEditor>(form, "nameCtl").Text = "Debts";
				foreach (UltraGridRow row in Field<UltraGrid>(form, "GRID").Rows)
					row.Cells["CHECKED"].Value = (string)row.Cells["TagName"].Value == "Debt";
				Call(form, "okBtn_Click", null, EventArgs.Empty);
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			AccountDefs2.TAGGED_REPORTRow report = (AccountDefs2.TAGGED_REPORTRow)DataStore.AccountSettings2.TAGGED_REPORT.Select("ReportName = 'Debts'")[0];
			AccountDefs2.TAG_REPORTSRow[] tags = report.GetTAG_REPORTSRows();
			Assert.Single(tags);
			Assert.Equal("Debt", tags[0].TAGSRow.TagName);
		}

		// Job 19: editing a report renames it, switches it to AND and swaps its tags.
		[Fact]
		public void ReportDialogEditsAReportsNameModeAndTags()
		{
			AccountDefs2.TAGGED_REPORTRow report = DataStore.AccountSettings2.TAGGED_REPORT[0];
			using (ReportEntryForm form = new ReportEntryForm("Edit Report", report.ReportID))
			{
				Call(form, "IrregularlyShapedForms_Load", null, EventArgs.Empty);
				Assert.Equal(report.ReportName, Field<UltraTextEditor>(form, "nameCtl").Text);
				int checkedTags = 0;
				foreach (UltraGridRow row in Field<UltraGrid>(form, "GRID").Rows)
				{
					if (true.Equals(row.Cells["CHECKED"].Value)) checkedTags++;
					row.Cells["CHECKED"].Value = (string)row.Cells["TagName"].Value == "Debt";
				}
				Assert.Equal(report.GetTAG_REPORTSRows().Length, checkedTags);
				Field<UltraTextEditor>(form, "nameCtl").Text = "Debts only";
				Field<UltraOptionSet>(form, "typeCtl").CheckedIndex = 1;
				Call(form, "okBtn_Click", null, EventArgs.Empty);
			}
			Assert.Equal("Debts only", report.ReportName);
			Assert.Equal("Y", report.IsAND);
			AccountDefs2.TAG_REPORTSRow[] tags = report.GetTAG_REPORTSRows();
			Assert.Single(tags);
			Assert.Equal("Debt", tags[0].TAGSRow.TagName);
		}

		// Job 25 (PDFsharp 6): the report's fonts come from this machine and its images are
		// handed over as PNG.
		[Fact]
		public void ReportPageIsDrawnWithThisMachinesFontsAndTheProgramsImages()
		{
			PdfFontResolver.Setup();
			string file = Path.Combine(dir, "page.pdf");
			PdfDocument doc = new PdfDocument();
			PdfPage page = doc.AddPage();
			using (XGraphics gfx = XGraphics.FromPdfPage(page))
			{
				gfx.DrawString("Net Worth", new XFont("Helvetica", 19, XFontStyleEx.Bold), XBrushes.Black, 20, 40);
				gfx.DrawString("Assets:", new XFont("Verdana", 12, XFontStyleEx.Regular), XBrushes.Black, 20, 80);
				XImage img = PdfImages.FromGdiPlusImage(new Bitmap(40, 20));
				Assert.Equal(40, img.PixelWidth);
				gfx.DrawImage(img, new XRect(20, 100, 40, 20));
			}
			doc.Save(file);
			Assert.StartsWith("%PDF", File.ReadAllText(file));
		}

		static Rectangle InForm(Form form, Control c)
		{
			return form.RectangleToClient(c.RectangleToScreen(c.ClientRectangle));
		}

		// Each visible button lies inside every control it sits in, up to the window's client
		// area, and off the grids beside it.
		static void AssertButtonsInside(Form form, Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				if (!c.Visible)
					continue;
				if (c is UltraButton)
				{
					Rectangle r = InForm(form, c);
					for (Control p = c.Parent; p != null; p = p.Parent)
						Assert.True(InForm(form, p).Contains(r), form.Name + ": " + c.Name + " " + r + " outside " + p.Name);
					foreach (Control g in parent.Controls)
						Assert.False(g is UltraGrid && g.Visible && InForm(form, g).IntersectsWith(r), form.Name + ": " + c.Name + " over " + g.Name);
				}
				AssertButtonsInside(form, c);
			}
		}

		static void Check(Form form, params string[] pages)
		{
			using (form)
			{
				form.Show();
				Application.DoEvents();
				AssertButtonsInside(form, form);
				foreach (string page in pages)
				{
					form.GetType().GetMethod(page, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
					AssertButtonsInside(form, form);
				}
				form.Close();
			}
		}

		// Preferences on each page, the entry dialogs, chart settings, registration and
		// account history.
		[Fact]
		public void DialogButtonsLieInsideTheirWindows()
		{
			Check(new PreferencesForm2(), "typesBtn_Click", "categoryBtn_Click", "general2Btn_Click");
			Check(new AccountEntryForm2("New Account"));
			Check(new ReportEntryForm("New Report"));
			Check(new StateInputForm("New financial state record"));
			Check(new ChartSettingsForm());
			Check(new AccountType2EntryForm("New Account Type"));
			Check(new TagEntryForm("New Tag"));
			Check(new RegisterForm("Registration form", false));
			Check(new AccountHistoryForm(DataStore.AccountSettings2.ACCOUNTS[0].AccountID));
		}
	}
}
