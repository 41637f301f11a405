using System;
using System.Collections;
using Infragistics.UltraChart.Resources;

namespace NWApp
{
	/// <summary>
    /// This is how to do custom label/tooltip formatting using the IRenderLabels interface.
	/// </summary>
    internal class LineChart_LabelRenderer : IRenderLabel
	{
        /// <summary>
        /// Shortens currency labels. Values under 100,000 show in full, e.g. $95,000; 250,000 shows
        /// as $250K; 1,234,567 shows as $1.23M. Negative values follow the same bands by absolute
        /// value. Throws if DATA_VALUE is not a double.
        /// </summary>
        public string ToString(Hashtable Context)
		{
			double d = (double)Context["DATA_VALUE"];
            if (Math.Abs(d) < 100000)
            {
                return d.ToString("C0");

            }
            else if (Math.Abs(d) >= 100000 && Math.Abs(d) < 1000000)
            {
                // format as $k
                d = (d / 1000);
                return d.ToString("C0") + "K";
            }
            else
            {
                // format as $Million
                d = (d / 1000000);
                return d.ToString("C2") + "M";
            }
		}
	}
}
