using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Core.Layers;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Appearance of pyramid charts.
	/// </summary>
	[ComVisible(true)]
	public class PyramidChartAppearance : HierarchicalChartAppearance
	{

		/// <summary>
		/// Creates the appearance with default settings and no chart.
		/// </summary>
		public PyramidChartAppearance() : this(null)
		{
		}

		/// <summary>
		/// Creates the appearance with default settings for the given chart.
		/// </summary>
		public PyramidChartAppearance(IChartComponent component) : base(component)
		{
		}
	}
}
