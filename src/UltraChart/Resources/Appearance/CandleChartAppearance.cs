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
	/// Appearance of candle charts: wicks, boxes and volume bars.
	/// </summary>
	[ComVisible(true)]
	public class CandleChartAppearance : ChartTypeAppearance
	{
		private bool _HighLowVisible = true;
		private bool _OpenCloseVisible = true;
		private Color _PositiveRangeColor = Color.Green;
		private Color _NegativeRangeColor = Color.Red;
		private int _SkipN = 0;
		private Color _VolumeColor = Color.Gray;
		private bool _VolumeVisible = true;
		private Color _WickColor = Color.Black;
		private int _WickThickness = 1;
		private bool _WicksInForeground = false;

		/// <summary>
		/// Creates the appearance with default settings and no chart.
		/// </summary>
		public CandleChartAppearance() : this(null)
		{
		}

		/// <summary>
		/// Creates the appearance with default settings for the given chart.
		/// </summary>
		public CandleChartAppearance(IChartComponent component) : base(component)
		{
		}

		/// <summary>
		/// Whether the high-low wicks are drawn.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool HighLowVisible
		{
			get { return this._HighLowVisible; }
			set
			{
				this._HighLowVisible = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether HighLowVisible differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeHighLowVisible()
		{
			return !object.Equals(this._HighLowVisible, true);
		}

		/// <summary>
		/// Restores the default HighLowVisible.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetHighLowVisible()
		{
			this._HighLowVisible = true;
		}

		/// <summary>
		/// Whether the open-close boxes are drawn.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool OpenCloseVisible
		{
			get { return this._OpenCloseVisible; }
			set
			{
				this._OpenCloseVisible = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether OpenCloseVisible differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeOpenCloseVisible()
		{
			return !object.Equals(this._OpenCloseVisible, true);
		}

		/// <summary>
		/// Restores the default OpenCloseVisible.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetOpenCloseVisible()
		{
			this._OpenCloseVisible = true;
		}

		/// <summary>
		/// Fill of boxes that close above their open.
		/// </summary>
		[NotifyParentProperty(true)]
		public Color PositiveRangeColor
		{
			get { return this._PositiveRangeColor; }
			set
			{
				this._PositiveRangeColor = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether PositiveRangeColor differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializePositiveRangeColor()
		{
			return !object.Equals(this._PositiveRangeColor, Color.Green);
		}

		/// <summary>
		/// Restores the default PositiveRangeColor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetPositiveRangeColor()
		{
			this._PositiveRangeColor = Color.Green;
		}

		/// <summary>
		/// Fill of boxes that close below their open.
		/// </summary>
		[NotifyParentProperty(true)]
		public Color NegativeRangeColor
		{
			get { return this._NegativeRangeColor; }
			set
			{
				this._NegativeRangeColor = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether NegativeRangeColor differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeNegativeRangeColor()
		{
			return !object.Equals(this._NegativeRangeColor, Color.Red);
		}

		/// <summary>
		/// Restores the default NegativeRangeColor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNegativeRangeColor()
		{
			this._NegativeRangeColor = Color.Red;
		}

		/// <summary>
		/// Number of date labels skipped between two shown ones.
		/// </summary>
		[NotifyParentProperty(true)]
		public int SkipN
		{
			get { return this._SkipN; }
			set
			{
				this._SkipN = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether SkipN differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSkipN()
		{
			return !object.Equals(this._SkipN, 0);
		}

		/// <summary>
		/// Restores the default SkipN.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSkipN()
		{
			this._SkipN = 0;
		}

		/// <summary>
		/// Fill of the volume bars.
		/// </summary>
		[NotifyParentProperty(true)]
		public Color VolumeColor
		{
			get { return this._VolumeColor; }
			set
			{
				this._VolumeColor = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether VolumeColor differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeVolumeColor()
		{
			return !object.Equals(this._VolumeColor, Color.Gray);
		}

		/// <summary>
		/// Restores the default VolumeColor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetVolumeColor()
		{
			this._VolumeColor = Color.Gray;
		}

		/// <summary>
		/// Whether volume bars are drawn.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool VolumeVisible
		{
			get { return this._VolumeVisible; }
			set
			{
				this._VolumeVisible = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether VolumeVisible differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeVolumeVisible()
		{
			return !object.Equals(this._VolumeVisible, true);
		}

		/// <summary>
		/// Restores the default VolumeVisible.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetVolumeVisible()
		{
			this._VolumeVisible = true;
		}

		/// <summary>
		/// Color of the wicks.
		/// </summary>
		[NotifyParentProperty(true)]
		public Color WickColor
		{
			get { return this._WickColor; }
			set
			{
				this._WickColor = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether WickColor differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeWickColor()
		{
			return !object.Equals(this._WickColor, Color.Black);
		}

		/// <summary>
		/// Restores the default WickColor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetWickColor()
		{
			this._WickColor = Color.Black;
		}

		/// <summary>
		/// Thickness of the wicks.
		/// </summary>
		[NotifyParentProperty(true)]
		public int WickThickness
		{
			get { return this._WickThickness; }
			set
			{
				this._WickThickness = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether WickThickness differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeWickThickness()
		{
			return !object.Equals(this._WickThickness, 1);
		}

		/// <summary>
		/// Restores the default WickThickness.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetWickThickness()
		{
			this._WickThickness = 1;
		}

		/// <summary>
		/// Whether the wicks are drawn over the boxes.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool WicksInForeground
		{
			get { return this._WicksInForeground; }
			set
			{
				this._WicksInForeground = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether WicksInForeground differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeWicksInForeground()
		{
			return !object.Equals(this._WicksInForeground, false);
		}

		/// <summary>
		/// Restores the default WicksInForeground.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetWicksInForeground()
		{
			this._WicksInForeground = false;
		}

		/// <summary>
		/// Whether any property differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize()
		{
			return this.ShouldSerializeHighLowVisible() ||
				this.ShouldSerializeOpenCloseVisible() ||
				this.ShouldSerializePositiveRangeColor() ||
				this.ShouldSerializeNegativeRangeColor() ||
				this.ShouldSerializeSkipN() ||
				this.ShouldSerializeVolumeColor() ||
				this.ShouldSerializeVolumeVisible() ||
				this.ShouldSerializeWickColor() ||
				this.ShouldSerializeWickThickness() ||
				this.ShouldSerializeWicksInForeground();
		}

		/// <summary>
		/// Restores every default.
		/// </summary>
		public void Reset()
		{
			this.ResetHighLowVisible();
			this.ResetOpenCloseVisible();
			this.ResetPositiveRangeColor();
			this.ResetNegativeRangeColor();
			this.ResetSkipN();
			this.ResetVolumeColor();
			this.ResetVolumeVisible();
			this.ResetWickColor();
			this.ResetWickThickness();
			this.ResetWicksInForeground();
		}
	}
}
