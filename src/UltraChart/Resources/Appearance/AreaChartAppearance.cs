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
	/// Appearance of area charts: the line along the areas, null handling and chart texts.
	/// </summary>
	[ComVisible(true)]
	public class AreaChartAppearance : ChartTypeAppearance
	{
		private int _LineThickness = 0;
		private LineCapStyle _LineStartCapStyle = LineCapStyle.NoAnchor;
		private LineCapStyle _LineEndCapStyle = LineCapStyle.NoAnchor;
		private LineDrawStyle _LineDrawStyle = LineDrawStyle.Solid;
		private bool _MidPointAnchors = false;
		private NullHandling _NullHandling = NullHandling.Zero;
		private bool _TreatDateTimeAsString = true;
		private ChartTextCollection chartTextAppearance = new ChartTextCollection();
		private LineAppearanceCollection _LineAppearances;
		private EmptyAppearanceCollection _EmptyStyles;

		/// <summary>
		/// Creates the appearance with default settings and no chart.
		/// </summary>
		public AreaChartAppearance() : this(null)
		{
		}

		/// <summary>
		/// Creates the appearance with default settings for the given chart.
		/// </summary>
		public AreaChartAppearance(IChartComponent component) : base(component)
		{
			this.chartTextAppearance.cApp = this;
			this._LineAppearances = new LineAppearanceCollection(component);
			this._EmptyStyles = new EmptyAppearanceCollection(component);
		}

		/// <summary>
		/// Thickness of the line drawn along the top of each area; 0 draws none.
		/// </summary>
		[NotifyParentProperty(true)]
		public int LineThickness
		{
			get { return this._LineThickness; }
			set
			{
				this.ValidatePropertyInt("LineThickness", value, 0, 50);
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
			return !object.Equals(this._LineThickness, 0);
		}

		/// <summary>
		/// Restores the default LineThickness.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLineThickness()
		{
			this._LineThickness = 0;
		}

		/// <summary>
		/// Cap at the start of the area line.
		/// </summary>
		[NotifyParentProperty(true)]
		public LineCapStyle LineStartCapStyle
		{
			get { return this._LineStartCapStyle; }
			set
			{
				this._LineStartCapStyle = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether LineStartCapStyle differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLineStartCapStyle()
		{
			return !object.Equals(this._LineStartCapStyle, LineCapStyle.NoAnchor);
		}

		/// <summary>
		/// Restores the default LineStartCapStyle.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLineStartCapStyle()
		{
			this._LineStartCapStyle = LineCapStyle.NoAnchor;
		}

		/// <summary>
		/// Cap at the end of the area line.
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
		/// Dash pattern of the area line.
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
		/// Whether anchors are drawn at the data points of the area line.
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
			return !object.Equals(this._MidPointAnchors, false);
		}

		/// <summary>
		/// Restores the default MidPointAnchors.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetMidPointAnchors()
		{
			this._MidPointAnchors = false;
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
		/// Whether date values are shown as item labels instead of on a time scale.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool TreatDateTimeAsString
		{
			get { return this._TreatDateTimeAsString; }
			set
			{
				this._TreatDateTimeAsString = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether TreatDateTimeAsString differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeTreatDateTimeAsString()
		{
			return !object.Equals(this._TreatDateTimeAsString, true);
		}

		/// <summary>
		/// Restores the default TreatDateTimeAsString.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTreatDateTimeAsString()
		{
			this._TreatDateTimeAsString = true;
		}

		/// <summary>
		/// Texts drawn on the chart's data points.
		/// </summary>
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ChartTextCollection ChartText
		{
			get { return this.chartTextAppearance; }
		}

		/// <summary>
		/// Whether any chart text is set.
		/// </summary>
		protected bool ShouldSerializeChartText()
		{
			return this.chartTextAppearance.Count > 0;
		}

		/// <summary>
		/// Removes every chart text.
		/// </summary>
		public void ResetChartText()
		{
			this.chartTextAppearance = new ChartTextCollection();
			this.chartTextAppearance.cApp = this;
			this.UpdateAll(false, true);
		}

		/// <summary>
		/// Appearances of the lines drawn along the areas, one per series.
		/// </summary>
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual LineAppearanceCollection LineAppearances
		{
			get { return this._LineAppearances; }
		}

		/// <summary>
		/// Appearances of the empty points.
		/// </summary>
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual EmptyAppearanceCollection EmptyStyles
		{
			get { return this._EmptyStyles; }
		}

		/// <summary>
		/// Passes the chart on to the line and empty-point appearances as well.
		/// </summary>
		public override void SetComponent(IChartComponent component)
		{
			base.SetComponent(component);
			this.LineAppearances.SetComponent(component);
			this.EmptyStyles.SetComponent(component);
		}

		/// <summary>
		/// Whether any property differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize()
		{
			return this.ShouldSerializeLineThickness() ||
				this.ShouldSerializeLineStartCapStyle() ||
				this.ShouldSerializeLineEndCapStyle() ||
				this.ShouldSerializeLineDrawStyle() ||
				this.ShouldSerializeMidPointAnchors() ||
				this.ShouldSerializeNullHandling() ||
				this.ShouldSerializeTreatDateTimeAsString() ||
				this.ShouldSerializeChartText();
		}

		/// <summary>
		/// Restores every default.
		/// </summary>
		public void Reset()
		{
			this.ResetLineThickness();
			this.ResetLineStartCapStyle();
			this.ResetLineEndCapStyle();
			this.ResetLineDrawStyle();
			this.ResetMidPointAnchors();
			this.ResetNullHandling();
			this.ResetTreatDateTimeAsString();
			this.ResetChartText();
		}
	}
}
