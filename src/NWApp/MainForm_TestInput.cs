/*
 * Holds the Click handler the designer wires to the "In" button; the handler body is empty, so a
 * click changes nothing.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;

using NWApp;
using NWApp.DataDef;
using Infragistics.Win;

using System.Xml.Serialization;


namespace NWApp{
    public partial class MainForm : LonghornForm{
        private void testInputBtn_Click(object sender, EventArgs e)
        {
        }
    }
}
