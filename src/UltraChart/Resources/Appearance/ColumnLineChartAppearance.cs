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
	/// Appearance of charts that draw some data as columns and the rest as lines.
	/// </summary>
	[ComVisible(true)]
	public class ColumnLineChartAppearance : ChartTypeAppearance
	{
		private ColumnChartAppearance _Column;
		private LineChartAppearance _Line;
		private DataAppearance _ColumnData;
		private DataAppearance _LineData;

		/// <summary>
		/// Creates the appearance with default settings and no chart.
		/// </summary>
		public ColumnLineChartAppearance() : this(null)
		{
		}

		/// <summary>
		/// Creates the appearance with default settings for the given chart.
		/// </summary>
		public ColumnLineChartAppearance(IChartComponent component) : base(component)
		{
			this._Column = new ColumnChartAppearance(component);
			this._Line = new LineChartAppearance(component);
			this._ColumnData = new DataAppearance(component);
			this._LineData = new DataAppearance(component);
		}

		/// <summary>Appearance of the columns.</summary>
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ColumnChartAppearance Column { get { return this._Column; } }

		/// <summary>Appearance of the lines.</summary>
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LineChartAppearance Line { get { return this._Line; } }

		/// <summary>Which data the columns draw.</summary>
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DataAppearance ColumnData { get { return this._ColumnData; } }

		/// <summary>Which data the lines draw.</summary>
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DataAppearance LineData { get { return this._LineData; } }

		/// <summary>Passes the chart on to the parts as well.</summary>
		public override void SetComponent(IChartComponent component)
		{
			base.SetComponent(component);
			this._Column.SetComponent(component);
			this._Line.SetComponent(component);
			this._ColumnData.SetComponent(component);
			this._LineData.SetComponent(component);
		}

		/// <summary>Whether the columns or lines differ from their defaults.</summary>
		public override bool ShouldSerialize()
		{
			return this._Column.ShouldSerialize() || this._Line.ShouldSerialize();
		}
	}
}
