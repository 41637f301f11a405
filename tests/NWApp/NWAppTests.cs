using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NWApp;
using NWApp.DataDef;
using NWApp.Properties;
using Xunit;

namespace Tests.NWApp
{
	// The program keeps one open document and one set of user settings, so its tests run one
	// after the other.
	[CollectionDefinition("NWApp", DisableParallelization = true)]
	public class NWAppCollection { }

	[Collection("NWApp")]
	public class NWAppDataTests : IDisposable
	{
		readonly string dir = Path.Combine(Path.GetTempPath(), "nwapp-tests-" + Guid.NewGuid().ToString("N"));
		readonly string savedPath = Settings.Default.LastDocumentPath;
		readonly bool savedNoPass = Settings.Default.NoPass;
		readonly string savedPin = Settings.Default.FormPositions;

		public NWAppDataTests()
		{
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			Settings.Default.LastDocumentPath = savedPath;
			Settings.Default.NoPass = savedNoPass;
			Settings.Default.FormPositions = savedPin;
			Settings.Default.Save();
			try { Directory.Delete(dir, true); } catch { }
		}

		// Writes the demo document shipped with the program and opens it.
		string OpenDemo()
		{
			string path = Path.Combine(dir, "DemoDB.nwc");
			File.WriteAllBytes(path, Resources.DemoDB);
			DataStore.Read(path);
			Settings.Default.LastDocumentPath = path;
			Settings.Default.NoPass = false;
			return path;
		}

		static object Call(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
		}

		static void SetField(object target, string field, object value)
		{
			target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
		}

		[Fact]
		public void DemoDocumentOpensWithItsTypesAccountsTagsReportAndLogs()
		{
			OpenDemo();
			AccountDefs2 ad = DataStore.AccountSettings2;
			Assert.Equal(3, ad.TYPES.Count);
			Assert.Equal(5, ad.ACCOUNTS.Count);
			Assert.Single(ad.ACCOUNTS.Select("IsAsset = false"));
			Assert.Equal(3, ad.TAGS.Count);
			Assert.Single(ad.TAGGED_REPORT.Rows);
			Assert.Equal(3, ad.PERIODIC_LOGS.Count);
			Assert.Equal("Liquid assets", DataStore.MenuStoreReports.MenuTable[0].SectionItem);
			Assert.Equal(3, DataStore.MenuStoreTypes.MenuTable.Count);
		}

		// Job 5: File > New writes BaseDB and reads it as the new, empty document.
		[Fact]
		public void NewDocumentFromBaseDBIsEmptyAndKeepsTheBoundInstance()
		{
			OpenDemo();
			AccountDefs2 bound = DataStore.AccountSettings2;
			string path = Path.Combine(dir, "new.nwc");
			File.WriteAllBytes(path, System.Text.Encoding.ASCII.GetBytes(Resources.BaseDB));
			DataStore.ReadNew(path);
			Assert.Same(bound, DataStore.AccountSettings2);
			Assert.Equal(0, DataStore.AccountSettings2.ACCOUNTS.Count);
			Assert.Equal(0, DataStore.MenuStoreTypes.MenuTable.Count);
			Assert.Equal(0, CurrentState.CurrentAssets);
		}

		// Jobs 6 and 7: Save As writes the protected form, Open reads it back into the same DataSet.
		[Fact]
		public void SaveAsThenOpenKeepsAddedRowsAndTheFileIsNotPlainText()
		{
			OpenDemo();
			AccountDefs2 ad = DataStore.AccountSettings2;
			AccountDefs2.TYPESRow type = ad.TYPES.AddTYPESRow("Property");
			ad.ACCOUNTS.AddACCOUNTSRow("House", type, true);
			ad.AcceptChanges();
			string path = Path.Combine(dir, "saved.nwc");
			DataStore.Write(path);
			Assert.DoesNotContain("House", File.ReadAllText(path));

			OpenDemo();
			Assert.Empty(ad.ACCOUNTS.Select("AccountName = 'House'"));
			DataStore.Read(path);
			Assert.Same(ad, DataStore.AccountSettings2);
			AccountDefs2.ACCOUNTSRow house = (AccountDefs2.ACCOUNTSRow)ad.ACCOUNTS.Select("AccountName = 'House'")[0];
			Assert.Equal("Property", house.TYPESRow.TypeName);
		}

		// Job 8: the unprotected form is the plain XML with its schema; reading it as protected fails.
		[Fact]
		public void UnprotectedDocumentIsPlainXmlAndCantBeReadAsProtected()
		{
			OpenDemo();
			string path = Path.Combine(dir, "plain.nw");
			DataStore.WriteNP(path);
			string text = File.ReadAllText(path);
			Assert.Contains("<xs:schema", text);
			Assert.Contains("Mortgage", text);
			Assert.ThrowsAny<Exception>(() => DataStore.Read(path));
			DataStore.ReadUnencrypted(path);
			Assert.Equal(5, DataStore.AccountSettings2.ACCOUNTS.Count);
		}

		// Save follows NoPass, so the next Open (which reads by NoPass too) can read the file.
		[Fact]
		public void SaveWritesTheLastDocumentInTheFormNoPassSays()
		{
			string path = OpenDemo();
			Settings.Default.NoPass = true;
			DataStore.Save();
			Assert.Contains("<AccountDefs2", File.ReadAllText(path));
			Settings.Default.NoPass = false;
			DataStore.Save();
			DataStore.Read(path);
			Assert.Equal(5, DataStore.AccountSettings2.ACCOUNTS.Count);
		}

		// Job 9: the totals of the latest log (liabilities counted as amounts owed).
		[Fact]
		public void CurrentStateHoldsTheLatestAndPreviousTotals()
		{
			OpenDemo();
			Assert.Equal(137500, CurrentState.CurrentAssets);
			Assert.Equal(96400, CurrentState.CurrentLiability);
			Assert.Equal(135400, CurrentState.PreviousAssets);
			Assert.Equal(97200, CurrentState.PreviousLiability);
			Assert.Equal((137500.0 - 96400).ToString("C0"), CurrentState.CurrentNWStr);
			CurrentStateDS.ACCOUNTSRow mortgage = (CurrentStateDS.ACCOUNTSRow)CurrentState.currentState.ACCOUNTS.Select("Name = 'Mortgage'")[0];
			Assert.False(mortgage.IsAsset);
			Assert.Equal("Loans", mortgage.TypeName);
			Assert.Equal(5m, mortgage.AccountID);
		}

		// Job 10: one history row per log with the change from the log before.
		[Fact]
		public void NetWorthHistoryHasOneRowPerLogWithChanges()
		{
			OpenDemo();
			NWHistoryDS ds = new NWHistoryDS();
			NetWorthHist_UC.FillHistory(ds, null);
			Assert.Equal(3, ds.NWHISTORY.Count);
			NWHistoryDS.NWHISTORYRow first = ds.NWHISTORY[0], last = ds.NWHISTORY[2];
			Assert.Equal(0, first.NWDelta);
			Assert.Equal(137500 - 96400, last.NW);
			Assert.Equal(-96400, last.Liabilities);
			Assert.Equal(last.NW - ds.NWHISTORY[1].NW, last.NWDelta);
		}

		// Job 13: a type's history counts only the type's accounts.
		[Fact]
		public void TypeHistoryCountsOnlyTheAccountsOfTheType()
		{
			OpenDemo();
			int cash = ((AccountDefs2.TYPESRow)DataStore.AccountSettings2.TYPES.Select("TypeName = 'Cash'")[0]).TypeID;
			List<int> ids = Type_UC.AccountsOfType(cash);
			Assert.Equal(2, ids.Count);
			NWHistoryDS ds = new NWHistoryDS();
			NetWorthHist_UC.FillHistory(ds, ids);
			Assert.Equal(4600 + 16000, ds.NWHISTORY[2].NW);
		}

		// Job 17: an account's amount per log, newest first, with its change.
		[Fact]
		public void AccountHistoryListsTheAccountPerLogNewestFirst()
		{
			OpenDemo();
			DataTable history = AccountHistoryForm.BuildHistory(1);
			Assert.Equal(3, history.Rows.Count);
			Assert.Equal(4600.0, history.Rows[0]["Amount"]);
			Assert.Equal(4600.0 - 3900, history.Rows[0]["Change"]);
			Assert.Equal(0.0, history.Rows[2]["Change"]);
		}

		// Deleting an account removes its records and tags; deleting a type keeps its accounts.
		[Fact]
		public void DeletesCascadeToChildRowsAndATypeDeleteKeepsTheAccounts()
		{
			OpenDemo();
			AccountDefs2 ad = DataStore.AccountSettings2;
			ad.ACCOUNTS.Rows.Remove(ad.ACCOUNTS.FindByAccountID(5));
			ad.TYPES.Rows.Remove(ad.TYPES.FindByTypeID(1));
			ad.AcceptChanges();
			Assert.Equal(12, ad.LOG_RECORDS.Count);
			Assert.Equal(3, ad.ACCOUNT_TAGS.Count);
			Assert.True(ad.ACCOUNTS.FindByAccountID(1).IsTypeIDNull());
		}

		// Job 22: chart settings are kept per chart in the settings.
		[Fact]
		public void ChartSettingsAreSavedAndLoadedByKey()
		{
			string saved = Settings.Default.Chart_History;
			try
			{
				ChartSettings s = new ChartSettings();
				s.Range = ChartRangeEnum.SIX_MONTHS;
				s.AutoRange = false;
				s.SerializeThis("Chart_History");
				ChartSettings loaded = ChartSettings.LoadInstance("Chart_History");
				Assert.Equal(ChartRangeEnum.SIX_MONTHS, loaded.Range);
				Assert.False(loaded.AutoRange);
			}
			finally
			{
				Settings.Default.Chart_History = saved;
				Settings.Default.Save();
			}
		}

		// Job 3: without a stored registration the licence check says no.
		[Fact]
		public void LicenceCheckFailsWithoutAValidStoredRegistration()
		{
			Assert.False(LInfo.IsValid("Someone", Convert.ToBase64String(new byte[128])));
			if (!File.Exists(LInfo.StorePath))
				Assert.False(new LInfo().Restore());
		}
	}
}
