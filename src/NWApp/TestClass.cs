/*
 * Builds an in-memory AccountDefs2 data set with sample tags, account types, accounts, account-tag
 * links, one tagged report, one period and four log records, and then writes it to an XML file to
 * exercise saving.
 */
using System;
using NWApp.DataDef;
using System.Windows.Forms;
using System.Data;

// used to test the saver
namespace NWApp
{
    class TestClass
    {
        public static void TestSave()
        {
            // Rows that reference other rows are added after those rows exist, since each Add call
            // takes the parent rows as arguments.
            AccountDefs2 ad = new AccountDefs2();
            AccountDefs2.TAGSRow tagRow1 = ad.TAGS.AddTAGSRow("Registered", 0);
            AccountDefs2.TAGSRow tagRow2 = ad.TAGS.AddTAGSRow("RRSP", 0);
            AccountDefs2.TAGSRow tagRow3 = ad.TAGS.AddTAGSRow("Loan", 0);
            AccountDefs2.TYPESRow typeY1 = ad.TYPES.AddTYPESRow("Fixed");
            AccountDefs2.TYPESRow typeY2 = ad.TYPES.AddTYPESRow("Liquid");
            AccountDefs2.TYPESRow typeY3 = ad.TYPES.AddTYPESRow("Investment");
            // accounts
            AccountDefs2.ACCOUNTSRow acc1 = ad.ACCOUNTS.AddACCOUNTSRow("CIBC Chq", typeY2, true);
            AccountDefs2.ACCOUNTSRow acc2 = ad.ACCOUNTS.AddACCOUNTSRow("TD RRSP1", typeY3, true);
            AccountDefs2.ACCOUNTSRow acc3 = ad.ACCOUNTS.AddACCOUNTSRow("TD TFSA1", typeY3, true);
            // This account has no type (null) and false for its third value.
            AccountDefs2.ACCOUNTSRow acc4 = ad.ACCOUNTS.AddACCOUNTSRow("TD Mortgage 1", null, false);
            // account tags
            ad.ACCOUNT_TAGS.AddACCOUNT_TAGSRow(tagRow1, acc2);
            ad.ACCOUNT_TAGS.AddACCOUNT_TAGSRow(tagRow2, acc2);
            ad.ACCOUNT_TAGS.AddACCOUNT_TAGSRow(tagRow3, acc4);
            // report
            AccountDefs2.TAGGED_REPORTRow repA = ad.TAGGED_REPORT.AddTAGGED_REPORTRow("Report 1 - Loans", "");
            ad.TAG_REPORTS.AddTAG_REPORTSRow(repA, tagRow3);
            // The period is stamped with DateTime.Now, so each run writes a different date.
            AccountDefs2.PERIODIC_LOGSRow period = ad.PERIODIC_LOGS.AddPERIODIC_LOGSRow("Aug ", DateTime.Now);
            // account logs
            ad.LOG_RECORDS.AddLOG_RECORDSRow(acc1, period, 20000,"");
            ad.LOG_RECORDS.AddLOG_RECORDSRow(acc2, period, 200000,"");
            ad.LOG_RECORDS.AddLOG_RECORDSRow(acc3, period, 15000,"");
            ad.LOG_RECORDS.AddLOG_RECORDSRow(acc4, period, 150000,"");
            // WriteSchema puts the schema into the file next to the data; the relative path is
            // resolved against the current working directory, and the file is overwritten on each
            // run.
            ad.WriteXml("TestFileName2.xml", XmlWriteMode.WriteSchema);


        }
    }
}
