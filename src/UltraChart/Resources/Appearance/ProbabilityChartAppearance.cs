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
	/// Appearance of probability charts, which plot like scatter charts.
	/// </summary>
	[ComVisible(true)]
	public class ProbabilityChartAppearance : ScatterChartAppearance
	{

		/// <summary>
		/// Creates the appearance with default settings and no chart.
		/// </summary>
		public ProbabilityChartAppearance() : this(null)
		{
		}

		/// <summary>
		/// Creates the appearance with default settings for the given chart.
		/// </summary>
		public ProbabilityChartAppearance(IChartComponent component) : base(component)
		{
		}
	}
}
