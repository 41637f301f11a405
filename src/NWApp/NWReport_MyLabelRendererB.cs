using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace NWApp
{
	internal class NWReport_MyLabelRendererB : Infragistics.UltraChart.Resources.IRenderLabel
	{
		public string ToString(System.Collections.Hashtable Context)
		{
			double val = (double)Context["DATA_VALUE"];
			if (System.Math.Abs(val) < 100000)
				return val.ToString("C0");
			else if (System.Math.Abs(val) >= 100000 && System.Math.Abs(val) < 1000000)
			{
				val /= 1000;
				return val.ToString("C0") + "K";
			}
			// Example: 1,500,000 becomes 1.5 and prints as 1.50 with the currency symbol, followed
			// by M.
			val /= 1000000;
			return val.ToString("C2") + "M";
		}
	}
}
