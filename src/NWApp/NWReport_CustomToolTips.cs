using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using NWApp.DataDef;
using System;

namespace NWApp
{
	internal class NWReport_CustomToolTips : Infragistics.UltraChart.Resources.IRenderLabel
	{
		public string ToString(System.Collections.Hashtable Context)
		{
			string toolTip = (string)Context["SERIES_LABEL"];
			string key = (string)Context["ITEM_LABEL"];
			DateTime date = DateTime.Parse(toolTip);
			double amount = (double)Context["DATA_VALUE"];
			// The item label read above is replaced here, so every point's tooltip begins with the
			// same report name.
			key = Report_UC.ReportName;

			int row = (int)Context["DATA_ROW"];
			AccountDefs2.PERIODIC_LOGSRow drV;
			try
			{
				if (DataDef.DataStore.AccountSettings2.PERIODIC_LOGS.Rows.Count > row)
				{
					drV = (AccountDefs2.PERIODIC_LOGSRow)DataDef.DataStore.AccountSettings2.PERIODIC_LOGS.Rows[row];
					string note = drV.Note;
				}
			}
			catch
			{
			}
			return key + " for " + date.ToString("MMM yyyy") + ": " + amount.ToString("C0");
		}
	}
}
