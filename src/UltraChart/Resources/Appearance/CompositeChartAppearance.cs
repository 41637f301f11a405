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
	/// Appearance of composite charts: areas, layers, legends and series.
	/// </summary>
	[ComVisible(true)]
	public class CompositeChartAppearance : ChartTypeAppearance
	{
		private ChartAreaCollection _ChartAreas;
		private ChartLayerCollection _ChartLayers;
		private CompositeLegendCollection _Legends;
		private SeriesCollection _Series;

		/// <summary>
		/// Creates the appearance with default settings and no chart.
		/// </summary>
		public CompositeChartAppearance() : this(null)
		{
		}

		/// <summary>
		/// Creates the appearance with default settings for the given chart.
		/// </summary>
		public CompositeChartAppearance(IChartComponent component) : base(component)
		{
			this._ChartAreas = new ChartAreaCollection(component);
			this._ChartLayers = new ChartLayerCollection(component);
			this._Legends = new CompositeLegendCollection(component);
			this._Series = new SeriesCollection(component);
		}

		/// <summary>The areas the composite chart is divided into.</summary>
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ChartAreaCollection ChartAreas { get { return this._ChartAreas; } }

		/// <summary>The chart layers drawn in the areas.</summary>
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ChartLayerCollection ChartLayers { get { return this._ChartLayers; } }

		/// <summary>The legends of the composite chart.</summary>
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CompositeLegendCollection Legends { get { return this._Legends; } }

		/// <summary>The series the layers draw.</summary>
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public SeriesCollection Series { get { return this._Series; } }

		/// <summary>Passes the chart on to the collections as well.</summary>
		public override void SetComponent(IChartComponent component)
		{
			base.SetComponent(component);
			this._ChartAreas.SetComponent(component);
			this._ChartLayers.SetComponent(component);
			this._Legends.SetComponent(component);
			this._Series.SetComponent(component);
		}

		/// <summary>Whether any area, layer, legend or series is set.</summary>
		public override bool ShouldSerialize()
		{
			return this._ChartAreas.Count > 0 || this._ChartLayers.Count > 0 || this._Legends.Count > 0 || this._Series.Count > 0;
		}
	}
}
