using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How a line is drawn: its dash pattern, its start and end caps and whether anchors are drawn
	/// at its inner points.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[ComVisible(true)]
	public class LineStyle : AppearanceHelper, ICloneable
	{
		private LineCapStyle startStyle = LineCapStyle.NoAnchor;
		private LineCapStyle endStyle = LineCapStyle.NoAnchor;
		private LineDrawStyle drawStyle = LineDrawStyle.Solid;
		private bool midPointAnchors = false;

		/// <summary>
		/// A solid line without caps or anchors.
		/// </summary>
		public LineStyle()
		{
		}

		/// <summary>
		/// A line with the given caps and dash pattern.
		/// </summary>
		public LineStyle(LineCapStyle startStyle, LineCapStyle endStyle, LineDrawStyle drawStyle)
		{
			this.startStyle = startStyle;
			this.endStyle = endStyle;
			this.drawStyle = drawStyle;
		}

		/// <summary>
		/// A copy of the given line style.
		/// </summary>
		public LineStyle(LineStyle copyFrom)
		{
			if (copyFrom != null)
				copyFrom.CopyTo(this);
		}

		/// <summary>
		/// A solid line held by the given property of a parent appearance.
		/// </summary>
		public LineStyle(ChartAppearance parent, string propertyName, IChartComponent component)
			: base(parent, propertyName, component)
		{
		}

		/// <summary>
		/// The cap drawn at the start of the line.
		/// </summary>
		[DefaultValue(LineCapStyle.NoAnchor)]
		[NotifyParentProperty(true)]
		public LineCapStyle StartStyle
		{
			get { return this.startStyle; }
			set { this.startStyle = value; this.UpdateParentProperty(); }
		}

		/// <summary>
		/// The cap drawn at the end of the line.
		/// </summary>
		[DefaultValue(LineCapStyle.NoAnchor)]
		[NotifyParentProperty(true)]
		public LineCapStyle EndStyle
		{
			get { return this.endStyle; }
			set { this.endStyle = value; this.UpdateParentProperty(); }
		}

		/// <summary>
		/// The dash pattern of the line.
		/// </summary>
		[DefaultValue(LineDrawStyle.Solid)]
		[NotifyParentProperty(true)]
		public LineDrawStyle DrawStyle
		{
			get { return this.drawStyle; }
			set { this.drawStyle = value; this.UpdateParentProperty(); }
		}

		/// <summary>
		/// Whether anchors are drawn at the inner points of the line.
		/// </summary>
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		public bool MidPointAnchors
		{
			get { return this.midPointAnchors; }
			set { this.midPointAnchors = value; this.UpdateParentProperty(); }
		}

		/// <summary>
		/// Copies the settings of this style into another.
		/// </summary>
		public void CopyTo(LineStyle target)
		{
			target.startStyle = this.startStyle;
			target.endStyle = this.endStyle;
			target.drawStyle = this.drawStyle;
			target.midPointAnchors = this.midPointAnchors;
		}

		/// <summary>
		/// Whether the given style has the same settings as this one.
		/// </summary>
		public bool Match(LineStyle other)
		{
			return other != null
				&& other.startStyle == this.startStyle
				&& other.endStyle == this.endStyle
				&& other.drawStyle == this.drawStyle
				&& other.midPointAnchors == this.midPointAnchors;
		}

		/// <summary>
		/// A copy of this style, held by the same parent property.
		/// </summary>
		public LineStyle Clone()
		{
			LineStyle clone = new LineStyle(this.parentAppearance, this.appearanceProperty, this.component);
			this.CopyTo(clone);
			return clone;
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Whether any setting differs from the default solid line.
		/// </summary>
		public bool ShouldSerialize()
		{
			return !this.Match(new LineStyle());
		}

		/// <summary>
		/// Restores the default solid line.
		/// </summary>
		public void Reset()
		{
			new LineStyle().CopyTo(this);
		}
	}
}
