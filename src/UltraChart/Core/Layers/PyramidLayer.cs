using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Core.Layers 
{
	/// <summary>
	/// This layer generates the scene graph from the data for the PyramidChart type.
	/// </summary>
	[ComVisible(true)]
	public class PyramidLayer : HierarchicalLayer
	{
		#region Constructor

		/// <summary>
		/// Construct the PyramidLayer.
		/// </summary>
		/// <param name="component">The chart object to which this layer belongs.</param>
        /// <param name="core">The chart core for this layer.</param>
		public PyramidLayer(IChartComponent component, ChartCore core) : base(component, core){}

		#endregion Constructor

		#region GetAppearance

		/// <summary>
		/// Gets the Pyramid Chart Appearance, which hold all the visual properties to be used for this chart.
		/// </summary>
		/// <returns></returns>
		public override ChartAppearance GetAppearance()
		{
			// A base appearance is preferred when present; otherwise the component's pyramid
			// appearance is used.
			ChartAppearance pca = base.GetAppearance();
			if ( pca != null )
				return pca;
            return ChartComponent.GetChartAppearance(ChartAppearanceTypes.Pyramid);
		}

		#endregion GetAppearance

        #region GetRadiusMax

        /// <summary>
        /// Returns 1.
        /// </summary>
        /// <returns></returns>
        protected override double GetRadiusMax()
        {
            // A maximum of 1 lets the widest part span the full shape area.
            return 1;
        }

        #endregion GetRadiusMax

		#region GetRadiusMin

		/// <summary>
		/// Returns 0.
		/// </summary>
		/// <returns></returns>
		protected override double GetRadiusMin()
		{
			// A minimum of 0 lets the narrow end of the pyramid taper to a point.
			return 0;
		}

		#endregion GetRadiusMin

		#region ChartType
		/// <summary>
		/// Must be overridden by derived classes to specify their chart type.
		/// </summary>
		protected override ChartType ForChartType
		{
			get
			{
				return ChartType.PyramidChart;
			}
		}
		#endregion ChartType
	}
}
