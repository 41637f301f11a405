/*
 * Provides the horizontal and vertical scroll bar elements of the UltraPanel, each bound to one
 * ScrollBarInfo. The constructor stores the info and makes it the element's PrimaryContext, and
 * Initialize later rebinds the element to another info.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;


namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Horizontal scroll bar element of the UltraPanel.
	/// </summary>
	internal class HorizontalScrollBarUIElement : ScrollBarUIElement
	{
		private ScrollBarInfo scrollInfo;

		public HorizontalScrollBarUIElement(UIElement parent, ScrollBarInfo scrollInfo)
			: base(parent, scrollInfo)
		{
			this.scrollInfo = scrollInfo;
			this.PrimaryContext = scrollInfo;
		}

		internal void Initialize(ScrollBarInfo scrollInfo)
		{
			// Casting to object forces a reference comparison and skips any overloaded ==, so
			// passing the same instance again does nothing and Reset runs only for a different
			// ScrollBarInfo.
			if ((object)this.scrollInfo == (object)scrollInfo)
				return;

			this.scrollInfo = scrollInfo;
			this.Reset(scrollInfo);
		}
	}

	/// <summary>
	/// Vertical scroll bar element of the UltraPanel.
	/// </summary>
	internal class VeritcalScrollBarUIElement : ScrollBarUIElement
	{
		private ScrollBarInfo scrollInfo;

		public VeritcalScrollBarUIElement(UIElement parent, ScrollBarInfo scrollInfo)
			: base(parent, scrollInfo)
		{
			this.scrollInfo = scrollInfo;
			this.PrimaryContext = scrollInfo;
		}

		internal void Initialize(ScrollBarInfo scrollInfo)
		{
			// Same reference check as the horizontal element.
			if ((object)this.scrollInfo == (object)scrollInfo)
				return;

			this.scrollInfo = scrollInfo;
			this.Reset(scrollInfo);
		}
	}
}
