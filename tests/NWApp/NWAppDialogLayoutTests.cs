using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using NWApp;
using NWApp.DataDef;
using NWApp.Properties;
using Xunit;

namespace Tests.NWApp
{
	// The dialogs as the program shows them under Mono: every button can be reached.
	[Collection("NWApp")]
	public class NWAppDialogLayoutTests : IDisposable
	{
		readonly string dir = Path.Combine(Path.GetTempPath(), "nwapp-layout-" + Guid.NewGuid().ToString("N"));
		readonly string savedPath = Settings.Default.LastDocumentPath;

		public NWAppDialogLayoutTests()
		{
			Directory.CreateDirectory(dir);
			string path = Path.Combine(dir, "DemoDB.nwc");
			File.WriteAllBytes(path, Resources.DemoDB);
			Settings.Default.LastDocumentPath = path;
			DataStore.Read(path);
		}

		public void Dispose()
		{
			Settings.Default.LastDocumentPath = savedPath;
			try { Directory.Delete(dir, true); } catch { }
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

		// Issue 15: Preferences on each page, the entry dialogs, chart settings, registration and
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
