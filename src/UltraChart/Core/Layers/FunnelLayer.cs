#region Using directives

using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Web.UI;

using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;

using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
#endregion // Using directives

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	///	Represents the layer used to layout and render a Funnel chart.
	/// </summary>
	/// <remarks>
	/// <p class="body">This layer is used to layout and draw Funnel charts.</p>
	/// </remarks>
	[ComVisible(true)]
	public class FunnelLayer : HierarchicalLayer
	{

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="component">Is the object that owns this layer.</param>
		/// <param name="core">Core chart component.</param>
		public FunnelLayer (IChartComponent component, ChartCore core)
			: base( component, core )
		{
		}
		
		/// <summary>
		/// The type of chart contained in this layer.
		/// </summary>
		protected override ChartType ForChartType
		{
			get
			{
				// This is the chart type the base layer checks this layer against.
				return ChartType.FunnelChart;
			}
		}

		/// <summary>
		/// Returns the contextual appearance information for this layer
		/// of the chart user interface.
		/// </summary>
		/// <returns>Returns the appearance object from the object that owns this layer.</returns>
		public override ChartAppearance GetAppearance() 
		{
			// The owner's own appearance wins. The shared funnel appearance is used only when the
			// base returns null.
			ChartAppearance crt = base.GetAppearance();

			if ( null != crt )
				return crt;

			return ChartComponent.GetChartAppearance( ChartAppearanceTypes.Funnel );
		}


		/// <summary>
		/// Returns the max annular ringSize ratio.  0 &lt; SizeRatio &lt; 1.
		/// </summary>
		protected override double GetRadiusMax() 
		{
			// The cast assumes the appearance is a FunnelChartAppearance. Any other type makes it
			// throw an InvalidCastException.
			FunnelChartAppearance ap = (FunnelChartAppearance)this.GetAppearance();
			return ap.RadiusMax;
		}


		/// <summary>
		/// Returns the min annular ringSize ratio.  0 &lt; SizeRatio &lt; 1.
		/// </summary>
		protected override double GetRadiusMin() 
		{
			// Like the maximum, this assumes a FunnelChartAppearance. Both values are expected to
			// lie strictly between 0 and 1.
			FunnelChartAppearance ap = (FunnelChartAppearance)this.GetAppearance();
			return ap.RadiusMin;
		}
	}
	
}
