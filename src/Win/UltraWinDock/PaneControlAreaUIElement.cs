namespace Infragistics.Win.UltraWinDock
{ 
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;

    using Infragistics.Win;
	using Infragistics.Win.UltraWinTabs;
	using Infragistics.Shared;
	using Infragistics.Win.AppStyling;

	/// <summary>
	/// Represents the area part of the layout where child controls are
	/// positioned (content area).
	/// </summary>
	[ ComVisible(true) ]
	public class PaneControlAreaUIElement : UIElement
	{	
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">parent UIElement</param>
		public PaneControlAreaUIElement( UIElement parent )
			: base( parent )
		{
		}

		/// <summary>
		/// The pane is found through the element context each time, so this is null while the
		/// element is not hosted under a pane.
		/// </summary>
		private DockablePaneBase Pane
		{
			get { return this.GetContext( typeof( DockablePaneBase ), true ) as DockablePaneBase; }
		}

		/// <summary>
		/// Component style for the textare of a window UIElement.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// Without a pane no border is drawn, so RectInsideBorders equals Rect.
				DockablePaneBase pane = this.Pane;
				if (pane != null)
					return pane.SettingsResolved.BorderStylePane;
			
				return UIElementBorderStyle.None;
			}
		}

        /// <summary>
        /// Gets the UI Role used by the element, if any is available.
        /// </summary>        
        /// <remarks>
        /// <para class="note"><b>Note:</b> this can also
        /// be set by overridding the <see cref="UIElement.ResolveUIRole"/> method.</para>
        /// </remarks>
        /// <seealso cref="UIElement.ResolveUIRole"/>
        public override UIRole UIRole 
        {
            get 
            { 
                DockablePaneBase pane = this.Pane;

                if (pane == null)
                    return null;

                return pane.UIRoleContentArea;
            }
        }

		/// <summary>
		/// Abstract implementation.
		/// Subclasses will implement this routine to provide UIElement look.
		/// Generally called by a UIElement drawing routine before rendering itself.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			DockablePaneBase pane = this.Pane;

			if ( pane != null )
				pane.SettingsResolved.ResolvePaneAppearance( ref appearance, ref requestedProps, pane.IsActive );

			// Pane settings go first, so the base call only fills properties the pane left
			// unresolved.
			base.InitAppearance( ref appearance, ref requestedProps );
		}


		/// <summary>
		/// Positions child element(s).
		/// </summary>
		protected override void PositionChildElements()
		{
			// Save off the existing ui elements so we can reuse them when appropriate.
			// Otherwise we create a new one.
			//
			UIElementsCollection oldElements = this.ChildElements;
			// Clearing the collection makes each layout pass rebuild the children; reusable
			// elements are pulled from oldElements.
			this.childElementsCollection = null;

			DockablePaneBase pane = this.Pane;

			// Without a pane or manager nothing is added back, so the area is left with no
			// children.
			if ( null == pane || null == pane.Manager )
				return;
            
			// Find the remaining size and position of the workrect
			Rectangle workRect = this.RectInsideBorders;

			// handle the padding in the area.
			PaneSettingsResolved paneSettings = pane.SettingsResolved;

            int paddingLeft = paneSettings.PaddingLeft;
            int paddingRight = paneSettings.PaddingRight;
            int paddingBottom = paneSettings.PaddingBottom;
            int paddingTop = paneSettings.PaddingTop;

			// Padding larger than the area makes width or height zero or negative; the layout
			// methods below treat that as no room.
			workRect.Width -= ( paddingLeft + paddingRight );
			workRect.Height -= ( paddingTop + paddingBottom );

			workRect.X += paddingLeft;
			workRect.Y += paddingTop;

            // A group pane lays out child panes; a control pane hosts one control. Any other pane
            // type gets no children.
            if( pane is DockableGroupPane )
            {
                this.PositionChildPanes( workRect, (DockableGroupPane)pane, oldElements );
            }
            else if( pane is DockableControlPane )
            {
                this.PositionChildControl( workRect, (DockableControlPane)pane );
            }            
		}

		/// <summary>
		/// Positions a single control, making sure it is parented correctly and positioned correctly.
		/// </summary>
		/// <param name="workRect">Remaining bounds that the child control(s) can be positioned into</param>
		/// <param name="pane">Pane whose child control is being positioned.</param>
		private void PositionChildControl( Rectangle workRect, DockableControlPane pane )
		{
			// A control pane without a control leaves the content area empty.
			if ( pane.Control == null )
				return;

			// Parent the control with the control being shown onto the content 
			// area of the pane.
			//
			if ( !this.Control.Contains( pane.Control ) || Utilities.GetParent( pane.Control ) != this.Control )
				pane.Manager.ReparentControl( pane.Control, this.Control );
		
			// We may need to handle off screen windows here, such that they don't appear
			// in strange places (such as within an autohide window)...
			// if we draw a window, set its location and size within its parent.
			//
			if ( pane.Control.IsHandleCreated && ! pane.Control.IsDisposed && 
				! pane.Control.Disposing && pane.Control.Created )
			{
				try
				{
					pane.Control.Bounds = workRect;
					// Any exception from resizing the hosted control is swallowed so layout of the
					// rest of the pane still completes.
					pane.Manager.DelayInvalidateOverlayControl();
				}
				catch
				{
					// Added a try cacth just in case we missed any scenarios.
				}
			}
		}

		/// <summary>
		/// Positions child pane(s).
		/// </summary>
		/// <param name="workRect">Remaining bounds that the child pane(s) can be positioned into</param>
		/// <param name="group">Pane whose child pane(s) are being positioned.</param>
		/// <param name="oldElements">Old child elements that may be reused.</param>
		private void PositionChildPanes( Rectangle workRect, DockableGroupPane group, UIElementsCollection oldElements )
		{
			ChildPaneStyle style = group.ChildPaneStyle;

			switch ( style )
			{
				case ChildPaneStyle.VerticalSplit:
					// VerticalSplit places panes side by side with vertical splitter bars;
					// HorizontalSplit stacks them with horizontal bars.
					this.PositionSplitPanes( workRect, group, true, oldElements );
					break;
				case ChildPaneStyle.HorizontalSplit:
					this.PositionSplitPanes( workRect, group, false, oldElements );
					break;
				case ChildPaneStyle.TabGroup:
					this.PositionTabPanes( workRect, group, oldElements );
					break;
				case ChildPaneStyle.SlidingGroup:
					this.PositionSlidingGroupPanes( workRect, group, oldElements );
					break;
			}
		}

		/// <summary>
		/// Maps the pane location settings to the ones we use for the tab.
		/// </summary>
		/// <param name="location">The location of the pane relative to its container.</param>
		/// <returns>The correct Infragistics.Win.Tabs value to use for the underlying tab location.</returns>
		private Infragistics.Win.UltraWinTabs.TabLocation GetTabLocation( Location location )
		{
			switch ( location )
			{
				// Default and any unlisted value both map to Bottom.
				case Location.Default:
				case Location.Bottom:
					return Infragistics.Win.UltraWinTabs.TabLocation.Bottom;
				case Location.Top:
					return Infragistics.Win.UltraWinTabs.TabLocation.Top;
				case Location.Left:
					return Infragistics.Win.UltraWinTabs.TabLocation.Left;
				case Location.Right:
					return Infragistics.Win.UltraWinTabs.TabLocation.Right;
			}
			return Infragistics.Win.UltraWinTabs.TabLocation.Bottom;
		}


		/// <summary>
		/// Positions the child panes for a tabbed group.
		/// </summary>
		///
		/// <param name="workRect">Remaining bounds that the child pane(s) can be positioned into</param>
		/// <param name="group">Pane whose child pane(s) are being positioned.</param>
		///
		private void PositionTabPanes( Rectangle workRect, DockableGroupPane group,
			UIElementsCollection oldElements )
		{
			// if there is more then one pane then show the tabs regardless
			// of showtabs property
			//
			if ( group.Panes.GetVisibleCount( ) > 1 )
			{
				// recycle some old UIElement's if we can
				UIElement oldUI = UIElement.ExtractExistingElement( oldElements, 
					typeof( Infragistics.Win.UltraWinTabs.TabGroupUIElement ), true ) as UIElement;

				// A recycled tab element is reused only if it belongs to this group's TabInfo; one
				// from another group is replaced.
				if ( null == oldUI || ( oldUI is Infragistics.Win.UltraWinTabs.TabGroupUIElement &&
					((Infragistics.Win.UltraWinTabs.TabGroupUIElement)oldUI).TabManager != group.TabInfo ) )
				{
					oldUI = group.TabInfo.CreateTabAreaUIElement( this );
				}

				// need to set the Available size to the item in order to get a useful TabSize
				//
				Location location = group.GroupSettingsResolved.TabLocation;
				// Must be read before TabAreaSize, whose width or height is taken depending on it.
				bool vertical = group.GroupSettingsResolved.IsVerticalTab;

				// set the availabel size and compute the optimal tab area size
				//
				group.TabInfo.AvailableSize = workRect.Size;
				// AvailableSize is set before reading TabAreaSize, because the optimal tab area
				// depends on it.
				int tabAreaExtent = vertical ?
					group.TabInfo.TabAreaSize.Width :
					group.TabInfo.TabAreaSize.Height;

				// determine the tab area size based on the TabAreaSize
				Size tabAreaSize = vertical ?
					new Size( Math.Min( tabAreaExtent, workRect.Width ), workRect.Height ) :
					new Size( workRect.Width, Math.Min( tabAreaExtent, workRect.Height ) );

				// set the location of the tab area element and reduce the 
				// workrect 
				switch ( location ) 
				{
					// Each case places the tab strip on one edge and cuts its extent from that
					// side of the work rect. With Height 200 and a 25 pixel strip on top, the
					// content gets Y + 25 and Height 175.
					case Location.Top:
						oldUI.Rect = new Rectangle( workRect.X, workRect.Y, tabAreaSize.Width, tabAreaSize.Height );
						workRect.Height -= tabAreaSize.Height;
						workRect.Y += tabAreaSize.Height;
						break;
					case Location.Bottom:
						oldUI.Rect = new Rectangle( workRect.X, workRect.Bottom - tabAreaSize.Height, 
							tabAreaSize.Width, tabAreaSize.Height );
						workRect.Height -= tabAreaSize.Height;
						break;
					case Location.Left:
						oldUI.Rect = new Rectangle( workRect.X, workRect.Y, tabAreaSize.Width, tabAreaSize.Height );
						workRect.Width -= tabAreaSize.Width;
						workRect.X += tabAreaSize.Width;
						break;
					case Location.Right:
						oldUI.Rect = new Rectangle( workRect.Right - tabAreaSize.Width, workRect.Y, tabAreaSize.Width, tabAreaSize.Height );
						workRect.Width -= tabAreaSize.Width;
						break;						
				}

				// finally add it to the collection
				this.ChildElements.Add( oldUI );
			}			
			
			// Stays null if no room is left, so every visible pane is hidden below.
			DockablePaneBase tabbedPane = null;

			// check to ensure that there is still room left for a pane
			//
			if ( workRect.Width > 0 && workRect.Height > 0 )
			{
				// initialize the selected pane of the tab collection
				tabbedPane = group.SelectedTabPane;

				// If there is no selectedTabPane (i.e. this is a floating pane) 
				// then just use the first visible pane in the tab.
				if ( tabbedPane == null )
					tabbedPane = group.FirstVisiblePane;

				// make sure we got a valid pane
				if ( tabbedPane == null )
					return;

				// add a child element for the tabbed pane
				if ( tabbedPane is DockableControlPane )
				{
					// Only one placeholder is taken from the old elements, since a tab group shows
					// just its selected pane.
					DockableWindowPlaceholderUIElement oldUI = 
						UIElement.ExtractExistingElement( oldElements, 
						typeof( DockableWindowPlaceholderUIElement ), true ) as DockableWindowPlaceholderUIElement;

					if ( oldUI == null )
                        oldUI = new DockableWindowPlaceholderUIElement( (DockableControlPane)tabbedPane, this );
					else
						oldUI.Initialize( (DockableControlPane)tabbedPane );

					oldUI.Rect = workRect;
					this.ChildElements.Add( oldUI );
				}
				else
				{
					// Nested group panes always get a new PaneUIElement here.
					PaneUIElement oldUI = null;

					if ( oldUI == null )
						oldUI = new PaneUIElement( this );

					oldUI.Initialize( tabbedPane );

					oldUI.Rect = workRect;
					this.ChildElements.Add( oldUI );
				}
			}
			
			// call verify child elements to ensure that the PositionChildElements for 
			// the child elements is processed so that
			// we can hide the non-selected controls. I would use PerformAutoSizeAndPosition
			// but that can cause an endless loop with what needs to be done with the
			// child elements.
			this.VerifyChildElements( true );

			// and hide all the other control panes that are 
			// not currently selected. For some reason if I
			// don't do this the unselected contents are also
			// visible (at least at design time)
			//
			foreach ( DockablePaneBase pane in group.Panes )
			{
				// Every visible pane except the selected one hides its controls, so only the
				// selected tab's content shows.
				if ( pane.IsVisible && pane != tabbedPane )
					pane.HideControls();
			}
		}
		/// <summary>
		/// Positions the child panes for a sliding group.
		/// </summary>
		///
		/// <param name="workRect">Remaining bounds that the child pane(s) can be positioned into</param>
		/// <param name="group">Pane whose child pane(s) are being positioned.</param>
		///

		private void PositionSlidingGroupPanes( Rectangle workRect, DockableGroupPane group, 
			UIElementsCollection oldElements )
		{
			// Vertical orientation places panes left to right with full height; otherwise they
			// stack top to bottom with full width.
			bool verticalAlignment = group.GroupSettingsResolved.SlidingGroupOrientation == DefaultableOrientation.Vertical;

			// Draw the selected pane.
			foreach ( DockablePaneBase pane in group.Panes )
			{
				if ( !pane.IsVisible )
					continue;

				// Once the space is used up, the remaining visible panes hide their controls
				// instead of getting zero-size elements.
				if ( workRect.Width <= 0 || workRect.Height <= 0 )
				{
					// Don't show panes if they don't fit.
					// Can't call a Hide here, that would be circular reference.
					// Must code the hide by hand...
					pane.HideControls();
					continue;
				}

				// DisplaySize gives the pane's extent along the sliding axis, capped by the space
				// left.
				Rectangle cloneWorkRect = new Rectangle( workRect.Location, pane.DisplaySize );

				if ( cloneWorkRect.Width > workRect.Width || !verticalAlignment )
					cloneWorkRect.Width = workRect.Width;
				// On the cross axis the pane always takes the full extent of the work rect.
				if ( cloneWorkRect.Height > workRect.Height || verticalAlignment )
					cloneWorkRect.Height = workRect.Height;

				// add a child element
																
				if ( pane is DockableGroupPane )
				{
                    PaneUIElement oldUI = UIElement.ExtractExistingElement(oldElements, 
						typeof( PaneUIElement ), 
						true ) 
						as PaneUIElement;

					if ( oldUI == null )
                        oldUI = new PaneUIElement( this );

					oldUI.Initialize( pane );
					oldUI.Rect = cloneWorkRect;
					this.ChildElements.Add( oldUI );
				}
				// need to see if its a DockableControlPane or a UserControlPane
				// assuming a DockableControlPane will cause a cast exception
				// for the UserControlPane's
				//
                else
					if ( pane is DockableControlPane )
				{
					DockableWindowPlaceholderUIElement oldUI = 
						UIElement.ExtractExistingElement( oldElements, 
						typeof( DockableWindowPlaceholderUIElement ), true ) as DockableWindowPlaceholderUIElement;

					if ( oldUI == null )
						oldUI = new DockableWindowPlaceholderUIElement( (DockableControlPane)pane, this );
					else
						oldUI.Initialize( (DockableControlPane)pane );

					oldUI.Rect = cloneWorkRect;
					this.ChildElements.Add( oldUI );
				}
				else
					continue;

				// shrink the workrect for the next element				
				if ( verticalAlignment )
				{
					workRect.X += cloneWorkRect.Width;
					workRect.Width -= cloneWorkRect.Width;
				}
				else
				{
					workRect.Y += cloneWorkRect.Height;
					workRect.Height -= cloneWorkRect.Height;
				}
			}
		}
		/// <summary>
		/// Positions the child panes for a split group.
		/// </summary>
		///
		/// <param name="workRect">Remaining bounds that the child pane(s) can be positioned into</param>
		/// <param name="group">Pane whose child pane(s) are being positioned.</param>
		/// <param name="verticalSplit">If true child panes are stacked horizontal.
		/// If false child panes are stacked vertically.
		/// </param>
		///
		private void PositionSplitPanes( Rectangle workRect, DockableGroupPane group, bool verticalSplit,
			UIElementsCollection oldElements )
		{
			// if there are no child controls (docked into a form) then
			// don't attempt to position our child elements.
			//
			if ( this.Control.Controls.Count == 0 )
				return;

			// Counted before the loop and decremented per placed pane, so zero marks the last pane
			// that is laid out.
			int visibleCount = group.Panes.GetVisibleCount( );
			DockablePaneBase paneBefore = null;
			foreach ( DockablePaneBase pane in group.Panes )
			{
				// only bother to process those panes that are visible
				//
				if ( !pane.IsVisible )
					continue;

				// if no workspace for positioning purposes then hide the control
				//
				if ( workRect.Height <= 0 || workRect.Width <= 0 )
				{
					// Panes that no longer fit hide their controls but do not consume
					// visibleCount.
					pane.HideControls();
					continue;
				}

				// dereference the visibleCount now
				visibleCount--;
																
				// if there is a pane previous to this one then 
				if ( paneBefore != null )
				{
					// A splitter bar goes only between two placed panes, never before the first,
					// and it shrinks the work rect before the next pane.
					this.PositionSplitterBar( ref workRect, paneBefore, pane, verticalSplit, oldElements );
					if ( workRect.Height <= 0 || workRect.Width <= 0 )
					{
						pane.HideControls();
						continue;
					}
				}

				// clone the workrect for the pane and use displaysize for sizing on the stacking axis
				Rectangle cloneWorkRect = new Rectangle( workRect.Location, Size.Empty );

				// grab the display size
				Size displaySize = pane.DisplaySize;

				// if it's vertical split set the height to the
				// workrects height and set the width specified or available width
				//
				if ( verticalSplit )
				{
					// by default set the height
					cloneWorkRect.Height = workRect.Height;

					// if it's the last panel or the displaysize.width is greater 
					// than the width then use the workrects width
					//
					if ( visibleCount == 0 || displaySize.Width > workRect.Width )
						cloneWorkRect.Width = workRect.Width;
					else // use the displaysize
						cloneWorkRect.Width = displaySize.Width;
				}
				else // split is horizontal
				{
					// by default set the width
					cloneWorkRect.Width = workRect.Width;

					// if it's the last panel or the displaysize.height is greater 
					// than the height then use the workrects height
					//
					if ( visibleCount == 0 || displaySize.Height > workRect.Height )
						cloneWorkRect.Height = workRect.Height;
					else // use the displaysize
						cloneWorkRect.Height = displaySize.Height;
				}

				// add a child element
				if ( pane is DockableControlPane )
				{
					DockableWindowPlaceholderUIElement oldUI = 
						UIElement.ExtractExistingElement( oldElements, 
						typeof( DockableWindowPlaceholderUIElement ), true ) 
						as DockableWindowPlaceholderUIElement;

					if ( oldUI == null )
						oldUI = new DockableWindowPlaceholderUIElement( (DockableControlPane)pane, this );
					else
						oldUI.Initialize( (DockableControlPane)pane );

					oldUI.Rect = cloneWorkRect;
					this.ChildElements.Add( oldUI );
				}
				else
				{
					PaneUIElement oldUI = UIElement.ExtractExistingElement( oldElements, 
						typeof( PaneUIElement ), 
						true ) as PaneUIElement;

					if ( oldUI == null )
						oldUI = new PaneUIElement( this );

					oldUI.Initialize( pane );
					oldUI.Rect = cloneWorkRect;
					this.ChildElements.Add( oldUI );
				}

				// adjust the remaining workrect area accumulators.
				// subtract the cloned rect values from the workrect values.
				if ( verticalSplit )
				{
					// Both position and size are reduced so the next splitter and pane start where
					// this pane ends. With X 0, Width 300, and a 120 wide pane, the next starts at
					// X 120 with Width 180.
					workRect.X += cloneWorkRect.Width;
					// Subtract the width of the window only if the housing area is the same
					// as the pane area (PB6)                                    
					workRect.Width = workRect.Width - cloneWorkRect.Width;
				}
				else
				{
					workRect.Y += cloneWorkRect.Height;
					// Subtract the height of the window only if the housing area is the same
					// as the pane area (PB6)                                    					
					workRect.Height = workRect.Height - cloneWorkRect.Height;
				}

				// finally assign the pane to pane before
				paneBefore = pane;
			}
		}

		/// <summary>
		/// Puts one splitter bar at the leading edge of the work rect and removes its thickness
		/// from it.
		/// </summary>
		private void PositionSplitterBar( ref Rectangle workRect, DockablePaneBase paneBefore,
			DockablePaneBase paneAfter, bool verticalSplitter, UIElementsCollection oldElements )
		{
			PaneSplitterUIElement oldUI = UIElement.ExtractExistingElement( oldElements, 
				typeof( PaneSplitterUIElement ), 
				true ) as PaneSplitterUIElement;

			// A recycled splitter with the wrong orientation is replaced, since orientation is
			// fixed when the splitter is built.
			if ( oldUI == null || oldUI.IsVerticalSplitterBar != verticalSplitter )
				oldUI = new PaneSplitterUIElement( this, verticalSplitter, paneBefore, paneAfter );
			else
				oldUI.Initialize( paneBefore, paneAfter );

            // Thickness comes from the manager's SplitterBarWidth; the other side spans the whole
            // work rect.
            int width = verticalSplitter ? 
                paneBefore.Manager.SplitterBarWidth : 
                workRect.Width;

            int height = verticalSplitter ?
                workRect.Height :
                paneBefore.Manager.SplitterBarWidth;

			Rectangle childRect = new Rectangle( workRect.X, workRect.Y, width, height );

			if ( verticalSplitter )
			{
				workRect.X += childRect.Width;
				workRect.Width -= childRect.Width;
			}
			else
			{
				workRect.Y += childRect.Height;
				workRect.Height -= childRect.Height;
			}
			oldUI.Rect = childRect;
			this.ChildElements.Add( oldUI );
		}
	}
}
