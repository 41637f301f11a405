/*
 * Lays out the flyout element of an auto-hide control by adding a splitter bar as a child element
 * along the flyout edge that faces away from the tab area. PositionChildElements keeps the current
 * child collection, clears it, and, when both a flyout pane and a dock manager exist, passes the
 * area inside the borders to PositionSplitterBar. That method reuses a splitter bar from the old
 * collection when its orientation still matches. It sizes the bar to the manager's splitter width
 * across the whole area and trims that strip from the area.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// UI element for the auto-hide control.
	/// </summary>
	[ComVisible(true)]
	public class AutoHideControlUIElement : ControlUIElementBase
	{
		#region Constructor

		///<summary>
		/// Constructor
		///</summary>
		public AutoHideControlUIElement( AutoHideControl control, UltraDockManager manager ) : base( control, manager ) {}
		
		#endregion Constructor

		#region Properties

		#region Manager

		/// <summary>
		/// returns the control's manager(if its not null)
		/// </summary>
		public UltraDockManager Manager 
		{ 
			get{ return this.UltraControl as UltraDockManager; } 
		}		
	
		#endregion Manager

		#region AutoHideControl

		internal AutoHideControl AutoHideControl { get { return this.Control as AutoHideControl; } }

		#endregion AutoHideControl

		#endregion Properties


		#region Methods


		#region PositionChildElements

		/// <summary>
		/// Called when the child elements need to be parented and positioned.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The old collection is captured before clearing so that PositionSplitterBar can pull
			// an existing splitter element out of it instead of always allocating a new one.
			UIElementsCollection oldElements = this.ChildElements;

			// clear our collection
			this.childElementsCollection = null;	
			
			DockableControlPane flyoutPane = this.AutoHideControl.FlyoutPane;

            // Reposition the pane to accommodate the splitter bar. First we get the available area.
            if (null != flyoutPane && null != this.Manager)
            {
                Rectangle workArea = this.RectInsideBorders;

                // Resize the working area to accommodate the splitter bar.
                this.PositionSplitterBar(ref workArea, flyoutPane, oldElements);
            }
		}

        private void PositionSplitterBar(ref Rectangle workRect, DockableControlPane pane, UIElementsCollection oldElements)
        {
            int splitterBarWidth = pane.Manager.SplitterBarWidth;
            // With a zero splitter width no splitter element is added, so the element is left with
            // no children from this method.
            if (0 == splitterBarWidth)
                return;

            bool isVerSplitter = this.AutoHideControl.IsVertical;

            // Get any existing splitter bar from the child elements collection.
            AutoHideSplitterUIElement splitterBar = UIElement.ExtractExistingElement(oldElements, typeof(AutoHideSplitterUIElement), true) as AutoHideSplitterUIElement;
            // Orientation is fixed when the element is constructed, so a reused bar whose
            // orientation differs from the control's current one is replaced by a new element.
            if (null == splitterBar || splitterBar.IsVerticalSplitterBar != isVerSplitter)
            {
                splitterBar = new AutoHideSplitterUIElement(this, isVerSplitter);
            }

            Size size = new Size(splitterBarWidth, splitterBarWidth);
            Point loc;
            DockStyle dockStyle = this.AutoHideControl.TabArea.Dock;

            // Each case puts the bar on the side facing away from the tab area and shrinks the
            // work rectangle by the bar width. For example, a Right dock puts the bar on the left
            // edge and moves X right.
            switch (dockStyle)
            {
                case DockStyle.Right:
                    loc = workRect.Location;
                    size.Height = workRect.Height;
                    workRect.Width -= splitterBarWidth;
                    workRect.X += splitterBarWidth;
                    break;

                case DockStyle.Left:
                    // Example: work rectangle (0,0,200,300) with width 4 gives a bar at (196,0)
                    // sized 4x300, leaving a work width of 196.
                    loc = new Point(workRect.Right - splitterBarWidth, workRect.Y);
                    size.Height = workRect.Height;
                    workRect.Width -= splitterBarWidth;
                    break;

                case DockStyle.Bottom:
                    loc = workRect.Location;
                    size.Width = workRect.Width;
                    workRect.Height -= splitterBarWidth;
                    workRect.Y += splitterBarWidth;
                    break;

                // Fill, None and any other dock value are laid out like Top, with the bar along
                // the bottom edge.
                default:
                case DockStyle.Top:
                    loc = new Point(workRect.X, workRect.Bottom - splitterBarWidth);
                    size.Width = workRect.Width;
                    workRect.Height -= splitterBarWidth;
                    break;
            }

            splitterBar.Rect = new Rectangle(loc, size);
            this.ChildElements.Add(splitterBar);
        }
		#endregion PositionChildElements
	 
		
		#endregion Methods

	}
}
