using System;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Misc ;
using Infragistics.Win;
using System.Drawing;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Helper methods which can be used to locate a pane at a specific point.
	/// </summary>
	/// <seealso cref="FindPaneElement"/>
	internal class PaneLocator 
	{
		/// <summary>
		///  Set to true to include floating panes in the element search.
		/// </summary> 
		internal bool IncludeFloatingPanes      { get { return includeFloating; }			 set{ includeFloating = value;    } }
		// set to true to include the autohide 
		internal bool IncludeAutoHideControl	{ get { return includeAutoHide; }			 set{ includeAutoHide = value;   } }
		// set to true to include panes with child controls
		internal bool IncludeControlPanes		{ get { return includeControlPanes; }       set{ includeControlPanes = value; } }
		// set to true to include unpinned tab area flat mode control panes
		internal bool IncludeUnpinnedTabAreas	{ get { return includeUnpinnedTabAreas; }   set{ includeUnpinnedTabAreas = value; } }
		// set to true to include splitter bars
		internal bool IncludeSplitterBars	    { get { return includeSplitterBars; }       set{ includeSplitterBars = value; } }

		/// <summary>
		/// Returns true if the point was found over a splitter bar.
		/// </summary>
		internal bool IsCursorOverSplitterBar { get { return this.isCursorOverSplitterBar; } }

		/// <summary>
		/// Where the found pane was returned.
		/// </summary>
		internal DockablePaneBase Pane { get { return this.locatedPane; } }

		/// <summary>
		/// Where the found element was returned
		/// </summary>
		internal UIElement Element { get { return this.locatedElement; } }

		/// <summary>
		/// Intialize a PaneLocator object with the UltraDockManager object
		/// </summary>
		/// <param name="manager"></param>
		internal PaneLocator( UltraDockManager manager ) { this.manager = manager; }

		#region Internals

		// set to true to include floating panes
		private bool						includeFloating	= true;

		// set to true to include the autohide control
		private bool						includeAutoHide	= true;

		// set to true to include panes with child controls
		private bool						includeControlPanes = true;

		// set to true to include unpinned tab area flat mode control panes
		private bool						includeUnpinnedTabAreas = true;

		// set to true to include splitter bars
		private bool						includeSplitterBars = true;

		// set when the point was found over a splitter bar
		private bool						isCursorOverSplitterBar;

		// gets populated with the pane found in the last element search
		private DockablePaneBase			locatedPane		= null;

		// gets populated with the element last found in the element search
		private UIElement					locatedElement	= null;

		/// <summary>
		/// The control to avoid when looking for panes
		/// </summary>
		private System.Windows.Forms.Control	controlToIgnore = null;

		/// <summary>
		/// The pane to avoid when looking for panes
		/// </summary>
		private DockablePaneBase				paneToIgnore	= null;

		/// <summary>
		/// to manager this object is supporting.
		/// </summary>
		private UltraDockManager				manager   		= null;

		/// <summary>
		/// Keep a reference to the handler since its a allocation
		/// </summary>
		private UltraDockManager.FindElementHandler	findPaneHandler = null;

		
		#endregion // Internals

		#region FindPaneElement

		/// <summary>
		/// Searches the area over a given control to find if there's a pane in that area.
		/// </summary>
		/// <param name="pt">The Cursor point in screen coordinates</param>
		/// <param name="controlToIgnore">The control to ignore.</param>
		/// <param name="paneToIgnore">The pane to ignore.</param>
		/// <seealso cref="IncludeFloatingPanes"/>
		/// <seealso cref="IncludeAutoHideControl"/>
		/// <seealso cref="IncludeControlPanes"/>
		/// <seealso cref="Pane"/>
		/// <seealso cref="Element"/>
		/// <seealso cref="IncludeFloatingPanes"/>
		/// <seealso cref="IncludeSplitterBars "/>
		/// <seealso cref="IncludeUnpinnedTabAreas"/>
		internal void FindPaneElement( Point pt, System.Windows.Forms.Control controlToIgnore, DockablePaneBase paneToIgnore )
		{
			// Both results are cleared before the search, so a search that finds nothing leaves
			// Pane and Element null rather than holding values from the previous call.
			this.locatedPane    = null;
			this.locatedElement = null;
			this.isCursorOverSplitterBar = false;
			// The ignore targets are kept in fields because the callback handed to the manager
			// only receives the control, element and point.
			this.controlToIgnore = controlToIgnore;
			this.paneToIgnore = paneToIgnore;
       
			// The manager calls the handler for candidate elements under the point; the handler's
			// return value of true ends the search, false asks for the next one.
			this.manager.ElementFromPoint( pt, this.FindPaneHandler );
		}

		/// <summary>
		/// Search handler
		/// </summary>
		private UltraDockManager.FindElementHandler FindPaneHandler
		{
			get
			{
				// The delegate is created once and reused, so repeated searches during a drag do
				// not allocate a new handler each time.
				if( this.findPaneHandler == null )
					this.findPaneHandler = new UltraDockManager.FindElementHandler( FindPaneElement );
				return this.findPaneHandler;
			}
		}
		
		/// <summary>
		/// Search routine passed to the manager to find the correct element.
		/// </summary>
		/// <param name="control"></param>
		/// <param name="element"></param>
		/// <param name="pt"></param>
		/// <returns></returns>
		private bool FindPaneElement( System.Windows.Forms.Control control, UIElement element, Point pt )
		{
			// By default SplitterBarUIObjects should be ignored. Also upun finding the
			// splitter bar we need to mark it so in order to not show the pane zoom image
			// when the user tries to resize the splitter bar.
			// 
			if( ! this.IncludeSplitterBars && element is PaneSplitterUIElementBase )
			{
				// Returning true here ends the search with Pane and Element still null, so callers
				// should test IsCursorOverSplitterBar before relying on them. The flag is reset
				// at the start of each search.
				this.isCursorOverSplitterBar = true;
				return true;
			}
		
			// if it's the one to ignore then signal to keep looking
			if ( control == this.controlToIgnore )
				return false;

			// if we're supposed to ignore autohide controls then include that check
			if ( !this.includeAutoHide && control is AutoHideControl )
				return false;

			// if this object isn't to search floating panes
			if ( !this.includeFloating && control is FloatingWindowContainer )
				return false;

			// If this object isn't supposed to search panes with control
			// children then skip it
			if ( !this.includeControlPanes && ( control is DockableWindow ) )
				return false;

			// if this object isn't supposed to search unpinned tab areas
			if ( !this.IncludeUnpinnedTabAreas && control is UnpinnedTabArea )
				return false;

			// get the context pane from this element
			DockablePaneBase pane = element.GetContext( typeof( DockablePaneBase ), true ) as DockablePaneBase;
			// Elements with no pane in their context chain cannot answer the search, so the
			// manager is told to keep looking.
			if ( pane == null )
				return false;

			// There is a problem when the ultradockmanager is being used on a form with ultratabcontrol
			// or ultratabstrip where these controls are not docked or positioned within the text area
			// of the dock area pane. When this is the case the mouse events would still be intercepted by
			// the dock manager before the tab control has a chance to look at them. The dock manager
			// won't behave properly in such cases because of not knowing which pane the user has selected
			// if any in the tab controls. To avoid this include a check and stop searching if this pane
			// contains the pane being moved/zoomed. We also need to include it for UltraTabSharedControlsPage
			// because if we change its location it throws up an exception.
			// 
			if ( pane == paneToIgnore && null == element.GetAncestor( typeof( Infragistics.Win.UltraWinTabs.TabItemUIElement ) ) &&  null == element.GetAncestor( typeof( Infragistics.Win.UltraWinTabs.TabItemButtonUIElement ) ) )
				return false;

				// if this object isn't supposed to search autohide panes
				if ( pane.IsUnpinned && !this.includeAutoHide )
					return false;

				// skip a dock area whose only visible control pane is the pane to ignore
				if ( pane is DockAreaPane && ((DockAreaPane)pane).GetVisibleControlPaneCount( ) == 1 && ((DockAreaPane)pane).Contains( this.paneToIgnore, true ) )
					return false;
            
				// skip panes contained in the group pane to ignore
				if ( paneToIgnore is DockableGroupPane && ((DockableGroupPane)paneToIgnore).Contains( pane, true ) )
					return false;

				// if this object isn't supposed to search floating panes
				if ( !this.includeFloating && ( pane.DockedState == DockedState.Floating ) )
					return false;
			
			// If this object isn't supposed to search panes with control
			// children then skip it
			if ( !this.includeControlPanes && ( pane is DockableControlPane ) )
				return false;

			// store off the located objects
			this.locatedElement = element;
			// Element and pane are written together, so after a successful search both are
			// non-null and the element lies within the pane's context.
			this.locatedPane    = pane;

			// stop looking.
			return true;
		}

		#endregion // FindPaneElement
	
	}
}
