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
	/// Labels of funnel and pyramid charts.
	/// </summary>
	[ComVisible(true)]
	public class HierarchicalChartLabelsAppearance : ChartAppearance
	{
		private bool _Visible = true;
		private string _FormatString = "<ITEM_LABEL>";
		private Color _FontColor = Color.Black;
		private FunnelLabelLocation _Location = FunnelLabelLocation.Right;
		private Color _LeaderLineColor = Color.Black;
		private int _LeaderLineThickness = 1;
		private LabelStyle _LabelStyle = new LabelStyle();
		private LineStyle _LeaderLineStyle = new LineStyle();

		/// <summary>
		/// Creates the appearance with default settings and no chart.
		/// </summary>
		public HierarchicalChartLabelsAppearance() : this(null)
		{
		}

		/// <summary>
		/// Creates the appearance with default settings for the given chart.
		/// </summary>
		public HierarchicalChartLabelsAppearance(IChartComponent component) : base(component)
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
		/// Side the labels are drawn on.
		/// </summary>
		[NotifyParentProperty(true)]
		public FunnelLabelLocation Location
		{
			get { return this._Location; }
			set
			{
				this._Location = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether Location differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLocation()
		{
			return !object.Equals(this._Location, FunnelLabelLocation.Right);
		}

		/// <summary>
		/// Restores the default Location.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLocation()
		{
			this._Location = FunnelLabelLocation.Right;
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

		/// <summary>Style of the label text.</summary>
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LabelStyle LabelStyle { get { return this._LabelStyle; } set { this._LabelStyle = value; this.UpdateAll(false, true); } }

		/// <summary>Style of the leader lines.</summary>
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LineStyle LeaderLineStyle { get { return this._LeaderLineStyle; } set { this._LeaderLineStyle = value; this.UpdateAll(false, true); } }

		/// <summary>
		/// Whether any property differs from its default.
		/// </summary>
		public bool ShouldSerialize()
		{
			return this.ShouldSerializeVisible() || this.ShouldSerializeFormatString() || this.ShouldSerializeFontColor() || this.ShouldSerializeLocation();
		}

		/// <summary>
		/// Restores every default.
		/// </summary>
		public void Reset()
		{
			this.ResetVisible();
			this.ResetFormatString();
			this.ResetFontColor();
			this.ResetLocation();
			this.ResetLeaderLineColor();
			this.ResetLeaderLineThickness();
		}
	}
}
