using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using System.Windows.Forms;
using Infragistics.Win.Misc.CommonControls;
using Infragistics.Win.Misc;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// AutoScrollControl element
    /// </summary>
    [ComVisible(true) ]
    public class UltraPanelControlUIElement : AutoScrollControlUIElement
    {
        /// <summary>
        /// Hides the base field of the same name. It is typed as UltraPanel so that panel-specific
        /// members are reachable.
        /// </summary>
        private new UltraPanel panel;
        /// <summary>
        /// Scrollbar state from the previous layout pass. The next pass starts sizing from it, so
        /// an unchanged layout settles in one iteration.
        /// </summary>
        private bool wasShowingHorizontalScrollbarOnLastPosition;
        private bool wasShowingVerticalScrollbarOnLastPosition;

		#region Base Overrides

		#region BorderStyle

        /// <summary>
        /// Indicates border style
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get 
            {
				return panel.BorderStyleResolved;
            }
        }

		#endregion // BorderStyle

		#region InitAppearance
		
		/// <summary>
        /// overridden; Returns the appearance
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Only border flags go to the panel. The other requested flags are held back here and
            // handed to the base.
            AppearancePropFlags requestAlways = requestedProps & ~(AppearancePropFlags.BorderColor | AppearancePropFlags.BorderAlpha | AppearancePropFlags.BorderColor3DBase | AppearancePropFlags.BorderColor2);
            requestedProps &= (AppearancePropFlags.BorderColor | AppearancePropFlags.BorderAlpha | AppearancePropFlags.BorderColor3DBase | AppearancePropFlags.BorderColor2);
            this.panel.ResolveAppearance( ref appearance, ref requestedProps );
            // Example: a request for BackColor and BorderColor shows the panel only BorderColor.
            // The base then gets BackColor plus the border flags as the panel left them.
            requestedProps |= requestAlways;
            base.InitAppearance (ref appearance, ref requestedProps);
        }
		#endregion // InitAppearance

		#region PositionChildElements

		/// <summary>
		/// overridden. Called by the drawing code to position child elements in the container it manages.
		/// </summary>
		protected override void PositionChildElements()
		{			
            // Old child elements are detached so the scrollbars are built into a fresh collection.
            // Entries still non-null in the old one are disposed in the finally block.
            UIElementsCollection existingElements = this.childElementsCollection;
            this.childElementsCollection = null;

            UltraPanelClientArea clientArea = this.panel.ClientArea;

            // get the inside of the panel - this is the rect inside the borders
            // that we can use to layout the client area and scrollbars
            Rectangle clientRectBounds = this.RectInsideBorders;

            // Without custom scrollbars, the client area simply fills the space inside the
            // borders.
            if (!this.panel.ShouldDisplayCustomScrollbars)
            {
                clientArea.InternalSetSize(clientRectBounds.Size);
                clientArea.InternalSetLocation(clientRectBounds.Location);
                return;
            }


            // Saved so the flag returns to its outer value rather than being cleared, which
            // matters if positioning is nested.
            bool oldPreventDirtyOfControlElement = panel.PreventDirtyOfControlElement;

            try
            {
                // Without this, resizing the client area below would dirty this element while it
                // is being positioned.
                panel.PreventDirtyOfControlElement = true;

            	// start with maximum best case
            	Size preferredSize = clientRectBounds.Size;

            	// Starts from last pass's bars. Example: for a 200x100 inside area with a
            	// horizontal bar last time and a bar height of 17, the first try is 200x83.
            	if (this.wasShowingHorizontalScrollbarOnLastPosition)
            		preferredSize.Height -= SystemInformation.HorizontalScrollBarHeight;

            	if (this.wasShowingVerticalScrollbarOnLastPosition)
            		preferredSize.Width -= SystemInformation.VerticalScrollBarWidth;

            	bool wasAffectedByVert = this.wasShowingVerticalScrollbarOnLastPosition;
            	bool wasAffectedByHorz = this.wasShowingHorizontalScrollbarOnLastPosition;

                bool isAffectedByHorz, isAffectedByVert;

                // Each pass sizes the client area, reads which bars it now shows, and adjusts by
                // one bar's thickness. Adding one bar can shrink the area enough to need the
                // other, so the loop repeats until a pass changes neither.
                while (true)
                {
                    clientArea.InternalSetSize(preferredSize);

                    // look at reality - scrollbars may have changed status , what if we had one, should we show it?
                    isAffectedByHorz = clientArea.IsHorizontalScrollbarVisible;
                    isAffectedByVert = clientArea.IsVerticalScrollbarVisible;

                    ScrollBarChangeType scrollbarHorizChange = UltraPanelControlUIElement.GetChangeType(wasAffectedByHorz, isAffectedByHorz);
                    ScrollBarChangeType scrollbarVertChange = UltraPanelControlUIElement.GetChangeType(wasAffectedByVert, isAffectedByVert);

                    // if anything changed - recuse - slow, but needed.  
                    if (scrollbarHorizChange == ScrollBarChangeType.NoChange && scrollbarVertChange == ScrollBarChangeType.NoChange)
                        break;

                    switch (scrollbarHorizChange)
                    {
                        case ScrollBarChangeType.AddScrollBar:

                            // addition of a horizonal scrollbar could eventually lead to the need of a vert scrollbar, so update our values.
                            preferredSize.Height -= SystemInformation.HorizontalScrollBarHeight;

                            break;
                        case ScrollBarChangeType.NoChange:
                            break;
                        case ScrollBarChangeType.RemoveScrollBar:
                            // removal of a horizonal scrollbar could eventually lead to the need of a vert scrollbar, so update our values.
                            preferredSize.Height += SystemInformation.HorizontalScrollBarHeight;

                            break;
                    }


                    switch (scrollbarVertChange)
                    {
                        case ScrollBarChangeType.AddScrollBar:


                            // addition of a vert scrollbar could eventually lead to the need of a horiz scrollbar, so update our values.
                            preferredSize.Width -= SystemInformation.VerticalScrollBarWidth;
                            break;
                        case ScrollBarChangeType.NoChange:
                            break;
                        case ScrollBarChangeType.RemoveScrollBar:
                            // removal of a vert scrollbar could eventually lead to the need of a horiz scrollbar, so update our values.
                            preferredSize.Width += SystemInformation.VerticalScrollBarWidth;
                            break;
                    }


                    //  need to verify changes.   Keep track of old values, so that we can possibly remove it.
                    wasAffectedByHorz = isAffectedByHorz;
                    wasAffectedByVert = isAffectedByVert;
                }

                // Remembered so the next layout starts from this result.
                this.wasShowingHorizontalScrollbarOnLastPosition = isAffectedByHorz;
                this.wasShowingVerticalScrollbarOnLastPosition = isAffectedByVert;

                PositionScrollBars(clientArea,  // Pass the inner client rect as a reference so we can adjust it
                    // for the size of the scroll bar(s)
                    ref clientRectBounds,
                    // The new scroll bar size will be based on the
                    // last known display state of the scroll bars.
                    // We determine this based on whether or not
                    // we were showing scroll bars when we made
                    // the last position children call
                    //
                    this.wasShowingVerticalScrollbarOnLastPosition,
                    this.wasShowingHorizontalScrollbarOnLastPosition,
                    existingElements);


                // Uses the rectangle as PositionScrollBars left it, which is the area remaining
                // after the bars.
                clientArea.InternalSetLocation(clientRectBounds.Location);
            }
            finally
            {
                // Restored even if sizing or scrollbar positioning throws.
                panel.PreventDirtyOfControlElement = oldPreventDirtyOfControlElement;

                if (existingElements != null)
                {
                    for (int i = 0; i < existingElements.Count; i++)
                    {
                        UIElement oldElement = existingElements[i];

                        if (oldElement != null)
                            oldElement.Dispose();
                    }
                }
            }
			
		}
		#endregion // PositionChildElements

		#endregion // Base Overrides

		#region Private Methods

        // Determines whether after positioning the client area
        // the core autoscroll code needs to add or remove a custom scrollbar.
        //
        private static ScrollBarChangeType GetChangeType(bool wasScrollBarVisible, bool isScrollBarVisible)
        {
            // Maps the before and after visibility of one bar to the size change the loop must
            // apply.
            if (wasScrollBarVisible == isScrollBarVisible)
                return ScrollBarChangeType.NoChange;

            if (isScrollBarVisible == false)
                return ScrollBarChangeType.RemoveScrollBar;

            return ScrollBarChangeType.AddScrollBar;
        }

		#endregion // Private Methods

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="panel"></param>
        public UltraPanelControlUIElement(UltraPanel panel)
            : base(panel, panel)
        {
            if (panel == null)
                throw new ArgumentNullException("panel");
            
            this.panel = panel;
        }

        /// <summary>
        /// These values only drive the size adjustments in PositionChildElements.
        /// </summary>
        private enum ScrollBarChangeType
        {
            AddScrollBar,
            NoChange,
            RemoveScrollBar
        }

    }
}
