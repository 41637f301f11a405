using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace NWApp
{
	internal class ReportPIEToolTips : Infragistics.UltraChart.Resources.IRenderLabel
	{
		public string ToString(System.Collections.Hashtable Context)
		{
			string key;
			double val;
			try
			{
				key = (string)Context["ITEM_LABEL"];
				if (key.Equals("Others"))
					key = "All other ... ";
				val = (double)Context["DATA_VALUE"];
				// Labels over 25 characters keep 25 plus "...", so a 30-character label becomes 28
				// characters.
				if (key.Length > 25) key = key.Substring(0, 25) + "...";
				return key + ": " + val.ToString("C0");
			}
			catch
			{
				return "";
			}
		}
	}
}
