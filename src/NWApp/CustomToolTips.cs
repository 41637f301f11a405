using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using System;

namespace NWApp
{
	internal class CustomToolTips : Infragistics.UltraChart.Resources.IRenderLabel
	{
		public string ToString(System.Collections.Hashtable Context)
		{
			string toolTip = (string)Context["SERIES_LABEL"];
			// DateTime.Parse uses the current culture and throws on a label that is not a date,
			// and nothing here catches it.
			DateTime ABSOLUTE_BUDGET_WORTH = DateTime.Parse(toolTip);
			double ESTIMATED_AMOUNT = (double)Context["DATA_VALUE"];
			int row = (int)Context["DATA_ROW"];
			string note = "";

			if (string.IsNullOrEmpty(note))
				return ABSOLUTE_BUDGET_WORTH.ToString("MMM yyyy") + ": " + ESTIMATED_AMOUNT.ToString("C0");
			else
			{
				if (note.Length > 30)
					note = note.Substring(0, 30) + "...";

				return ABSOLUTE_BUDGET_WORTH.ToString("MMM yyyy") + ": " +
					ESTIMATED_AMOUNT.ToString("C0") + "   (Note: " +
					note + ")";
			}
		}
	}
}
