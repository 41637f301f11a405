using System;
using System.Collections;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Data.Series;
using System.Windows.Forms;
using Infragistics.Win.UltraWinChart;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using NWApp.DataDef;

namespace NWApp
{
    /// <summary>
    /// This is how to do custom label/tooltip formatting using the IRenderLabels interface.
    /// </summary>
    internal class LineChart_ToolTips : IRenderLabel
    {
        /// <summary>
        /// Builds a tooltip like "Assets for Aug 2014: $20,000". SERIES_LABEL must parse as a date,
        /// or DateTime.Parse throws.
        /// </summary>
        public string ToString(Hashtable Context)
        {
            string row1 = (string)Context["SERIES_LABEL"];
            string col1 = (string)Context["ITEM_LABEL"];
            DateTime rr = DateTime.Parse(row1);
            double d = (double)Context["DATA_VALUE"];
            // The name shown comes from Type_UC.TypeName rather than the item label read above.
            col1 = Type_UC.TypeName;
            
            // now lookup some more info about a period
            int i = (int)Context["DATA_ROW"];
            AccountDefs2.PERIODIC_LOGSRow periodObj;
            try
            {
                // Checks the row index before reading a period log, so a chart row with no
                // matching log row is skipped; any error in this lookup is swallowed.
                if (DataStore.AccountSettings2.PERIODIC_LOGS.Rows.Count > i)
                {
                    // we have a note
                    periodObj = (AccountDefs2.PERIODIC_LOGSRow)DataStore.AccountSettings2.PERIODIC_LOGS.Rows[i];
                    string t = periodObj.Note;
                }
            }
            catch { /* old versions */ }

            // C0 rounds to whole currency units in the current culture.
            return col1 + " for " + rr.ToString("MMM yyyy") + ": " + d.ToString("C0");
        }
    }

}
