/*
 * Decides, for a design-time hit test, whether the docking area's element under the mouse stays
 * interactive; only the element's own type and its ancestor chain decide the answer.
 */
#region Using directives

using System.ComponentModel.Design;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win.UltraWinDock.Design
{
	/// <summary>
	/// Designer for WindowDockingArea.
	/// </summary>
	[System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.InheritanceDemand, Name = "FullTrust")]
	[System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
	[ComVisibleAttribute(true)]
	public class WindowDockingAreaDesigner : DockableControlDesignerBase
	{
		#region IsPointActive

		// Splitters, tab items and their buttons, sliding groups and pane captions
		// respond to the mouse at design time.
		//
		protected override bool IsPointActive( UIElement element, Point pt )
		{
			// Splitters and the tab close button match only when they are the element hit. The
			// other kinds also match when the hit lands on an element nested inside them, such as
			// text or an image within a tab item.
			if ( element is PaneSplitterUIElement
				|| element is WindowDockingAreaSplitterUIElement
				|| element is UltraWinTabs.TabCloseButtonUIElement
				|| null != element.GetAncestor( typeof( UltraWinTabs.TabScrollButtonUIElement ) )
				|| null != element.GetAncestor( typeof( PaneSlidingGroupUIElement ) )
				|| null != element.GetAncestor( typeof( UltraWinTabs.TabItemUIElement ) )
				|| null != element.GetAncestor( typeof( UltraWinTabs.TabItemButtonUIElement ) )
				|| null != element.GetAncestor( typeof( PaneCaptionUIElement ) ) )
			{
				return true;
			}

			// Every other element answers false.
			return false;
		}

		#endregion // IsPointActive

	}
}
