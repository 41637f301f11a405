using System;
using System.Data;
using System.IO;
using System.Text;

namespace NWApp.DataDef
{
    /// <summary>
    /// Holds the open document (an AccountDefs2 DataSet) and the menu lists of the main window.
    /// A document file is the DataSet's XML with its schema, protected with SimpleAES (Read/Write)
    /// or plain (ReadUnencrypted/WriteNP). Reads refill the same DataSet and menu instances, since
    /// the windows bind to them once.
    /// </summary>
    public static class DataStore
    {
        public const string SECTION_NETWORTH = "Net Worth";
        public const string SECTION_TYPES = "Account Types";
        public const string SECTION_REPORTS = "Reports";
        public const string SECTION_ACCOUNTS = "Accounts";
        public const string ITEM_HISTORY = "Net Worth history";
        public const string ITEM_DISTRIBUTION = "Net Worth distribution";

        private static readonly AccountDefs2 accountSettings2 = new AccountDefs2();

        public static readonly MenuDS MenuStoreNetWorth = new MenuDS();
        public static readonly MenuDS MenuStoreAssetLiability = new MenuDS();
        public static readonly MenuDS MenuStoreTypes = new MenuDS();
        public static readonly MenuDS MenuStoreReports = new MenuDS();

        public static AccountDefs2 AccountSettings2
        {
            get { return accountSettings2; }
        }

        /// <summary>
        /// Reads a protected document.
        /// </summary>
        public static void Read(string path)
        {
            string xml = new SimpleAES().Decrypt(File.ReadAllBytes(path));
            Load(new StringReader(xml));
        }

        /// <summary>
        /// Reads a plain (not protected) document.
        /// </summary>
        public static void ReadUnencrypted(string path)
        {
            using (StreamReader reader = new StreamReader(path, Encoding.UTF8, true))
            {
                Load(reader);
            }
        }

        /// <summary>
        /// Reads a document just written from the BaseDB template, which is plain XML.
        /// </summary>
        public static void ReadNew(string path)
        {
            ReadUnencrypted(path);
        }

        /// <summary>
        /// Writes the document protected.
        /// </summary>
        public static void Write(string path)
        {
            File.WriteAllBytes(path, new SimpleAES().Encrypt(ToXml()));
        }

        /// <summary>
        /// Writes the document as plain XML.
        /// </summary>
        public static void WriteNP(string path)
        {
            File.WriteAllText(path, ToXml(), Encoding.UTF8);
        }

        /// <summary>
        /// Writes the document to the last document path, plain when NoPass is set. Does nothing
        /// when no document path is known.
        /// </summary>
        public static void Save()
        {
            string path = NWApp.Properties.Settings.Default.LastDocumentPath;
            if (String.IsNullOrEmpty(path))
                return;
            Save(path);
        }

        /// <summary>
        /// Writes the document to path: plain XML when the NoPass setting says so, else protected.
        /// </summary>
        public static void Save(string path)
        {
            if (NWApp.Properties.Settings.Default.NoPass)
                WriteNP(path);
            else
                Write(path);
        }

        private static string ToXml()
        {
            using (StringWriter writer = new StringWriter())
            {
                accountSettings2.WriteXml(writer, XmlWriteMode.WriteSchema);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Parses the document into a new DataSet first, so a broken file leaves the open data as
        /// it was, then copies it into the bound instance and rebuilds the menus and totals. The
        /// schema written in the file is the DataSet's own, so the data is read against the typed
        /// schema and the inline copy is skipped.
        /// </summary>
        private static void Load(TextReader reader)
        {
            AccountDefs2 loaded = new AccountDefs2();
            loaded.ReadXml(reader, XmlReadMode.IgnoreSchema);

            accountSettings2.Clear();
            accountSettings2.Merge(loaded);
            accountSettings2.AcceptChanges();

            UpdateMenuStores();
            CurrentState.IsDirty = true;
            CurrentState.Reset();
        }

        /// <summary>
        /// Fills all four menu lists from the open document.
        /// </summary>
        public static void UpdateMenuStores()
        {
            MenuDS.MenuTableDataTable nw = MenuStoreNetWorth.MenuTable;
            nw.Rows.Clear();
            nw.AddMenuTableRow(SECTION_NETWORTH, ITEM_HISTORY, 0, "");
            nw.AddMenuTableRow(SECTION_NETWORTH, ITEM_DISTRIBUTION, 1, "");

            MenuDS.MenuTableDataTable al = MenuStoreAssetLiability.MenuTable;
            al.Rows.Clear();
            foreach (AccountDefs2.ACCOUNTSRow row in accountSettings2.ACCOUNTS.Select("", "AccountName ASC"))
            {
                al.AddMenuTableRow(SECTION_ACCOUNTS, row.IsAccountNameNull() ? "" : row.AccountName, row.AccountID,
                                   (!row.IsIsAssetNull() && row.IsAsset) ? "A" : "L");
            }

            UpdateMenuStore_Types();
            UpdateMenuStore_Reports();
        }

        /// <summary>
        /// One menu item per account type: SectionItem is the type name, NumberColumn1 its TypeID.
        /// </summary>
        public static void UpdateMenuStore_Types()
        {
            MenuDS.MenuTableDataTable t = MenuStoreTypes.MenuTable;
            t.Rows.Clear();
            foreach (AccountDefs2.TYPESRow row in accountSettings2.TYPES.Select("", "TypeName ASC"))
            {
                t.AddMenuTableRow(SECTION_TYPES, row.IsTypeNameNull() ? "" : row.TypeName, row.TypeID, "");
            }
        }

        /// <summary>
        /// One menu item per tagged report: SectionItem is the report name, NumberColumn1 its
        /// ReportID.
        /// </summary>
        public static void UpdateMenuStore_Reports()
        {
            MenuDS.MenuTableDataTable t = MenuStoreReports.MenuTable;
            t.Rows.Clear();
            foreach (AccountDefs2.TAGGED_REPORTRow row in accountSettings2.TAGGED_REPORT.Select("", "ReportName ASC"))
            {
                t.AddMenuTableRow(SECTION_REPORTS, row.IsReportNameNull() ? "" : row.ReportName, row.ReportID, "");
            }
        }
    }
}
