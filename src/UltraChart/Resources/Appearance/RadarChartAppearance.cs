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
	/// Appearance of radar charts: lines, fill and spacing.
	/// </summary>
	[ComVisible(true)]
	public class RadarChartAppearance : ChartTypeAppearance
	{
		private bool _ColorFill = false;
		private LineDrawStyle _LineDrawStyle = LineDrawStyle.Solid;
		private LineCapStyle _LineEndCapStyle = LineCapStyle.NoAnchor;
		private int _LineThickness = 1;
		private bool _MidPointAnchors = true;
		private NullHandling _NullHandling = NullHandling.Zero;
		private int _SpacingAroundChart = -1;
		private float _SplineTension = 0.0f;

		/// <summary>
		/// Creates the appearance with default settings and no chart.
		/// </summary>
		public RadarChartAppearance() : this(null)
		{
		}

		/// <summary>
		/// Creates the appearance with default settings for the given chart.
		/// </summary>
		public RadarChartAppearance(IChartComponent component) : base(component)
		{
		}

		/// <summary>
		/// Whether the area of each series is filled.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool ColorFill
		{
			get { return this._ColorFill; }
			set
			{
				this._ColorFill = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether ColorFill differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeColorFill()
		{
			return !object.Equals(this._ColorFill, false);
		}

		/// <summary>
		/// Restores the default ColorFill.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColorFill()
		{
			this._ColorFill = false;
		}

		/// <summary>
		/// Dash pattern of the lines.
		/// </summary>
		[NotifyParentProperty(true)]
		public LineDrawStyle LineDrawStyle
		{
			get { return this._LineDrawStyle; }
			set
			{
				this._LineDrawStyle = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether LineDrawStyle differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLineDrawStyle()
		{
			return !object.Equals(this._LineDrawStyle, LineDrawStyle.Solid);
		}

		/// <summary>
		/// Restores the default LineDrawStyle.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLineDrawStyle()
		{
			this._LineDrawStyle = LineDrawStyle.Solid;
		}

		/// <summary>
		/// Cap at the end of the lines.
		/// </summary>
		[NotifyParentProperty(true)]
		public LineCapStyle LineEndCapStyle
		{
			get { return this._LineEndCapStyle; }
			set
			{
				this._LineEndCapStyle = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether LineEndCapStyle differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLineEndCapStyle()
		{
			return !object.Equals(this._LineEndCapStyle, LineCapStyle.NoAnchor);
		}

		/// <summary>
		/// Restores the default LineEndCapStyle.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLineEndCapStyle()
		{
			this._LineEndCapStyle = LineCapStyle.NoAnchor;
		}

		/// <summary>
		/// Thickness of the lines.
		/// </summary>
		[NotifyParentProperty(true)]
		public int LineThickness
		{
			get { return this._LineThickness; }
			set
			{
				this._LineThickness = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether LineThickness differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLineThickness()
		{
			return !object.Equals(this._LineThickness, 1);
		}

		/// <summary>
		/// Restores the default LineThickness.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLineThickness()
		{
			this._LineThickness = 1;
		}

		/// <summary>
		/// Whether anchors are drawn at the data points.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool MidPointAnchors
		{
			get { return this._MidPointAnchors; }
			set
			{
				this._MidPointAnchors = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether MidPointAnchors differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeMidPointAnchors()
		{
			return !object.Equals(this._MidPointAnchors, true);
		}

		/// <summary>
		/// Restores the default MidPointAnchors.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetMidPointAnchors()
		{
			this._MidPointAnchors = true;
		}

		/// <summary>
		/// How null values are plotted.
		/// </summary>
		[NotifyParentProperty(true)]
		public NullHandling NullHandling
		{
			get { return this._NullHandling; }
			set
			{
				this._NullHandling = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether NullHandling differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeNullHandling()
		{
			return !object.Equals(this._NullHandling, NullHandling.Zero);
		}

		/// <summary>
		/// Restores the default NullHandling.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNullHandling()
		{
			this._NullHandling = NullHandling.Zero;
		}

		/// <summary>
		/// Space in pixels kept around the chart; -1 lets the chart choose.
		/// </summary>
		[NotifyParentProperty(true)]
		public int SpacingAroundChart
		{
			get { return this._SpacingAroundChart; }
			set
			{
				this._SpacingAroundChart = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether SpacingAroundChart differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSpacingAroundChart()
		{
			return !object.Equals(this._SpacingAroundChart, -1);
		}

		/// <summary>
		/// Restores the default SpacingAroundChart.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSpacingAroundChart()
		{
			this._SpacingAroundChart = -1;
		}

		/// <summary>
		/// Tension of the lines; 0 draws straight lines.
		/// </summary>
		[NotifyParentProperty(true)]
		public float SplineTension
		{
			get { return this._SplineTension; }
			set
			{
				this._SplineTension = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether SplineTension differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSplineTension()
		{
			return !object.Equals(this._SplineTension, 0.0f);
		}

		/// <summary>
		/// Restores the default SplineTension.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSplineTension()
		{
			this._SplineTension = 0.0f;
		}

		/// <summary>
		/// Whether any property differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize()
		{
			return this.ShouldSerializeColorFill() ||
				this.ShouldSerializeLineDrawStyle() ||
				this.ShouldSerializeLineEndCapStyle() ||
				this.ShouldSerializeLineThickness() ||
				this.ShouldSerializeMidPointAnchors() ||
				this.ShouldSerializeNullHandling() ||
				this.ShouldSerializeSpacingAroundChart() ||
				this.ShouldSerializeSplineTension();
		}

		/// <summary>
		/// Restores every default.
		/// </summary>
		public void Reset()
		{
			this.ResetColorFill();
			this.ResetLineDrawStyle();
			this.ResetLineEndCapStyle();
			this.ResetLineThickness();
			this.ResetMidPointAnchors();
			this.ResetNullHandling();
			this.ResetSpacingAroundChart();
			this.ResetSplineTension();
		}
	}
}
