// Stand-in for the scroll-bar model of the absent Infragistics.Win.UltraWinScrollBar library: the values of a
// scroll bar and an element that shows one.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>Look of the scroll bars.</summary>
	public class ScrollBarLook
	{
		private Infragistics.Win.AppearanceBase thumbAppearance;
		public ScrollBarLook() { }
		public Infragistics.Win.AppearanceBase ThumbAppearance { get { if (thumbAppearance == null) thumbAppearance = new Infragistics.Win.Appearance(); return thumbAppearance; } set { thumbAppearance = value; } }
		public ScrollBarViewStyle ViewStyle { get; set; }
		public bool ShouldSerialize() { return false; }
		public void Reset() { }
	}

	/// <summary>Range, position and steps of a scroll bar.</summary>
	public class ScrollBarInfo
	{
		public int Minimum { get; set; }
		public int Maximum { get; set; } = 100;
		public int Value { get; set; }
		public int SmallChange { get; set; } = 1;
		public int LargeChange { get; set; } = 10;
		public Orientation Orientation { get; set; }
		public bool Enabled { get; set; } = true;
		public event ScrollEventHandler Scroll;
		internal void OnScroll(ScrollEventArgs e) { ScrollEventHandler h = Scroll; if (h != null) h(this, e); }
	}
}

namespace Infragistics.Win
{
	/// <summary>Element showing a scroll bar.</summary>
	public class ScrollBarUIElement : UIElement
	{
		private Infragistics.Win.UltraWinScrollBar.ScrollBarInfo info;
		public ScrollBarUIElement(UIElement parent, Infragistics.Win.UltraWinScrollBar.ScrollBarInfo info) : base(parent, info) { this.info = info; }
		public Infragistics.Win.UltraWinScrollBar.ScrollBarInfo ScrollBarInfo { get { return info; } }
		public void Reset(Infragistics.Win.UltraWinScrollBar.ScrollBarInfo info) { this.info = info; this.PrimaryContext = info; this.DirtyChildElements(true); }
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			if (this.Rect.Width > 0 && this.Rect.Height > 0) drawParams.Graphics.FillRectangle(SystemBrushes.ScrollBar, this.Rect);
		}
	}
}
