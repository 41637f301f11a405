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
	/// Labels of 3D funnel, pyramid and cone charts.
	/// </summary>
	[ComVisible(true)]
	public class HierarchicalChart3DLabelsAppearance : ChartAppearance
	{
		private bool _Visible = true;
		private string _FormatString = "<ITEM_LABEL>";
		private Font _Font = new Font("Microsoft Sans Serif", 7.8f);
		private Color _FontColor = Color.Black;
		private StringAlignment _HorizontalAlign = StringAlignment.Near;
		private StringAlignment _VerticalAlign = StringAlignment.Center;
		private Color _BorderColor = Color.Black;
		private LineDrawStyle _BorderDrawStyle = LineDrawStyle.Solid;
		private int _BorderThickness = 0;
		private Color _FillColor = Color.Transparent;
		private bool _LeaderLinesVisible = true;
		private Color _LeaderLineColor = Color.Black;
		private int _LeaderLineThickness = 1;
		private LineDrawStyle _LeaderLineDrawStyle = LineDrawStyle.Solid;
		private LineCapStyle _LeaderLineEndStyle = LineCapStyle.ArrowAnchor;

		/// <summary>
		/// Creates the appearance with default settings and no chart.
		/// </summary>
		public HierarchicalChart3DLabelsAppearance() : this(null)
		{
		}

		/// <summary>
		/// Creates the appearance with default settings for the given chart.
		/// </summary>
		public HierarchicalChart3DLabelsAppearance(IChartComponent component) : base(component)
		{
		}

		/// <summary>
		/// Whether the labels are drawn.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool Visible
		{
			get { return this._Visible; }
			set
			{
				this._Visible = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether Visible differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeVisible()
		{
			return !object.Equals(this._Visible, true);
		}

		/// <summary>
		/// Restores the default Visible.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetVisible()
		{
			this._Visible = true;
		}

		/// <summary>
		/// Template of the label text.
		/// </summary>
		[NotifyParentProperty(true)]
		public string FormatString
		{
			get { return this._FormatString; }
			set
			{
				this._FormatString = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether FormatString differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFormatString()
		{
			return !object.Equals(this._FormatString, "<ITEM_LABEL>");
		}

		/// <summary>
		/// Restores the default FormatString.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFormatString()
		{
			this._FormatString = "<ITEM_LABEL>";
		}

		/// <summary>
		/// Font of the label text.
		/// </summary>
		[NotifyParentProperty(true)]
		public Font Font
		{
			get { return this._Font; }
			set
			{
				this._Font = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether Font differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFont()
		{
			return !object.Equals(this._Font, new Font("Microsoft Sans Serif", 7.8f));
		}

		/// <summary>
		/// Restores the default Font.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFont()
		{
			this._Font = new Font("Microsoft Sans Serif", 7.8f);
		}

		/// <summary>
		/// Color of the label text.
		/// </summary>
		[NotifyParentProperty(true)]
		public Color FontColor
		{
			get { return this._FontColor; }
			set
			{
				this._FontColor = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether FontColor differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFontColor()
		{
			return !object.Equals(this._FontColor, Color.Black);
		}

		/// <summary>
		/// Restores the default FontColor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFontColor()
		{
			this._FontColor = Color.Black;
		}

		/// <summary>
		/// Horizontal alignment of the labels.
		/// </summary>
		[NotifyParentProperty(true)]
		public StringAlignment HorizontalAlign
		{
			get { return this._HorizontalAlign; }
			set
			{
				this._HorizontalAlign = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether HorizontalAlign differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeHorizontalAlign()
		{
			return !object.Equals(this._HorizontalAlign, StringAlignment.Near);
		}

		/// <summary>
		/// Restores the default HorizontalAlign.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetHorizontalAlign()
		{
			this._HorizontalAlign = StringAlignment.Near;
		}

		/// <summary>
		/// Vertical alignment of the labels.
		/// </summary>
		[NotifyParentProperty(true)]
		public StringAlignment VerticalAlign
		{
			get { return this._VerticalAlign; }
			set
			{
				this._VerticalAlign = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether VerticalAlign differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeVerticalAlign()
		{
			return !object.Equals(this._VerticalAlign, StringAlignment.Center);
		}

		/// <summary>
		/// Restores the default VerticalAlign.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetVerticalAlign()
		{
			this._VerticalAlign = StringAlignment.Center;
		}

		/// <summary>
		/// Outline of the label boxes.
		/// </summary>
		[NotifyParentProperty(true)]
		public Color BorderColor
		{
			get { return this._BorderColor; }
			set
			{
				this._BorderColor = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether BorderColor differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBorderColor()
		{
			return !object.Equals(this._BorderColor, Color.Black);
		}

		/// <summary>
		/// Restores the default BorderColor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorderColor()
		{
			this._BorderColor = Color.Black;
		}

		/// <summary>
		/// Dash pattern of the label box outlines.
		/// </summary>
		[NotifyParentProperty(true)]
		public LineDrawStyle BorderDrawStyle
		{
			get { return this._BorderDrawStyle; }
			set
			{
				this._BorderDrawStyle = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether BorderDrawStyle differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBorderDrawStyle()
		{
			return !object.Equals(this._BorderDrawStyle, LineDrawStyle.Solid);
		}

		/// <summary>
		/// Restores the default BorderDrawStyle.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorderDrawStyle()
		{
			this._BorderDrawStyle = LineDrawStyle.Solid;
		}

		/// <summary>
		/// Thickness of the label box outlines; 0 draws none.
		/// </summary>
		[NotifyParentProperty(true)]
		public int BorderThickness
		{
			get { return this._BorderThickness; }
			set
			{
				this._BorderThickness = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether BorderThickness differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBorderThickness()
		{
			return !object.Equals(this._BorderThickness, 0);
		}

		/// <summary>
		/// Restores the default BorderThickness.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorderThickness()
		{
			this._BorderThickness = 0;
		}

		/// <summary>
		/// Fill of the label boxes.
		/// </summary>
		[NotifyParentProperty(true)]
		public Color FillColor
		{
			get { return this._FillColor; }
			set
			{
				this._FillColor = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether FillColor differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFillColor()
		{
			return !object.Equals(this._FillColor, Color.Transparent);
		}

		/// <summary>
		/// Restores the default FillColor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFillColor()
		{
			this._FillColor = Color.Transparent;
		}

		/// <summary>
		/// Whether leader lines join the labels to their parts.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool LeaderLinesVisible
		{
			get { return this._LeaderLinesVisible; }
			set
			{
				this._LeaderLinesVisible = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether LeaderLinesVisible differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLeaderLinesVisible()
		{
			return !object.Equals(this._LeaderLinesVisible, true);
		}

		/// <summary>
		/// Restores the default LeaderLinesVisible.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLeaderLinesVisible()
		{
			this._LeaderLinesVisible = true;
		}

		/// <summary>
		/// Color of the leader lines.
		/// </summary>
		[NotifyParentProperty(true)]
		public Color LeaderLineColor
		{
			get { return this._LeaderLineColor; }
			set
			{
				this._LeaderLineColor = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether LeaderLineColor differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLeaderLineColor()
		{
			return !object.Equals(this._LeaderLineColor, Color.Black);
		}

		/// <summary>
		/// Restores the default LeaderLineColor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLeaderLineColor()
		{
			this._LeaderLineColor = Color.Black;
		}

		/// <summary>
		/// Thickness of the leader lines.
		/// </summary>
		[NotifyParentProperty(true)]
		public int LeaderLineThickness
		{
			get { return this._LeaderLineThickness; }
			set
			{
				this._LeaderLineThickness = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether LeaderLineThickness differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLeaderLineThickness()
		{
			return !object.Equals(this._LeaderLineThickness, 1);
		}

		/// <summary>
		/// Restores the default LeaderLineThickness.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLeaderLineThickness()
		{
			this._LeaderLineThickness = 1;
		}

		/// <summary>
		/// Dash pattern of the leader lines.
		/// </summary>
		[NotifyParentProperty(true)]
		public LineDrawStyle LeaderLineDrawStyle
		{
			get { return this._LeaderLineDrawStyle; }
			set
			{
				this._LeaderLineDrawStyle = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether LeaderLineDrawStyle differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLeaderLineDrawStyle()
		{
			return !object.Equals(this._LeaderLineDrawStyle, LineDrawStyle.Solid);
		}

		/// <summary>
		/// Restores the default LeaderLineDrawStyle.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLeaderLineDrawStyle()
		{
			this._LeaderLineDrawStyle = LineDrawStyle.Solid;
		}

		/// <summary>
		/// Cap at the part end of the leader lines.
		/// </summary>
		[NotifyParentProperty(true)]
		public LineCapStyle LeaderLineEndStyle
		{
			get { return this._LeaderLineEndStyle; }
			set
			{
				this._LeaderLineEndStyle = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether LeaderLineEndStyle differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLeaderLineEndStyle()
		{
			return !object.Equals(this._LeaderLineEndStyle, LineCapStyle.ArrowAnchor);
		}

		/// <summary>
		/// Restores the default LeaderLineEndStyle.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLeaderLineEndStyle()
		{
			this._LeaderLineEndStyle = LineCapStyle.ArrowAnchor;
		}

		/// <summary>
		/// Whether any property differs from its default.
		/// </summary>
		public bool ShouldSerialize()
		{
			return this.ShouldSerializeVisible() ||
				this.ShouldSerializeFormatString() ||
				this.ShouldSerializeFont() ||
				this.ShouldSerializeFontColor() ||
				this.ShouldSerializeHorizontalAlign() ||
				this.ShouldSerializeVerticalAlign() ||
				this.ShouldSerializeBorderColor() ||
				this.ShouldSerializeBorderDrawStyle() ||
				this.ShouldSerializeBorderThickness() ||
				this.ShouldSerializeFillColor() ||
				this.ShouldSerializeLeaderLinesVisible() ||
				this.ShouldSerializeLeaderLineColor() ||
				this.ShouldSerializeLeaderLineThickness() ||
				this.ShouldSerializeLeaderLineDrawStyle() ||
				this.ShouldSerializeLeaderLineEndStyle();
		}

		/// <summary>
		/// Restores every default.
		/// </summary>
		public void Reset()
		{
			this.ResetVisible();
			this.ResetFormatString();
			this.ResetFont();
			this.ResetFontColor();
			this.ResetHorizontalAlign();
			this.ResetVerticalAlign();
			this.ResetBorderColor();
			this.ResetBorderDrawStyle();
			this.ResetBorderThickness();
			this.ResetFillColor();
			this.ResetLeaderLinesVisible();
			this.ResetLeaderLineColor();
			this.ResetLeaderLineThickness();
			this.ResetLeaderLineDrawStyle();
			this.ResetLeaderLineEndStyle();
		}
	}
}
