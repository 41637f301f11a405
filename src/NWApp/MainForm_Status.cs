using System;
using System.IO;

using NWApp.DataDef;

namespace NWApp
{
    public partial class MainForm : LonghornForm
    {
        /// <summary>
        /// Shows the latest totals in the status bar: the net worth, with a prefix when given.
        /// </summary>
        public void UpdateTotals(string prefix, string netWorth)
        {
            string text = "Net worth: " + netWorth + "   (assets " + CurrentState.CurrentAssets.ToString("C0") +
                          ", liabilities " + Math.Abs(CurrentState.CurrentLiability).ToString("C0") + ")";
            statusLabel.Text = String.IsNullOrEmpty(prefix) ? text : prefix + " " + text;
        }

        /// <summary>
        /// Shows the open document's name in the title.
        /// </summary>
        public void UpdateDocumentName(string path)
        {
            string name = String.IsNullOrEmpty(path) ? "(no document)" : Path.GetFileNameWithoutExtension(path);
            windowTitle = Globals.APPLICATION_NAME + " - " + name;
            Text = windowTitle;
            Invalidate();
        }
    }
}
