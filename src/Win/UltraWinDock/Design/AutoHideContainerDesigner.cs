using System.Windows.Forms;
using System.Security.Permissions;
using System.Security;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraWinDock.Design
{
	/// <summary>
	/// AutoHideContainerDesigner
	/// </summary>
	[ComVisible(true)]
	[PermissionSet(SecurityAction.LinkDemand, Name="FullTrust")]
	[PermissionSet(SecurityAction.InheritanceDemand, Name="FullTrust")]
	public class AutoHideContainerDesigner : Infragistics.Win.UltraWinDock.Design.DockableControlDesignerBase
	{
		/// <summary>
		/// AutoHideContainerDesigner CONSTRUCTOR
		/// </summary>
		public AutoHideContainerDesigner()
		{
		}


		/// <summary>
		/// Checks whether the element being passed in is the element for which this designer object was created.
		/// </summary>
		/// <param name="element">Element to check.</param>
		/// <param name="pt">Current Point.</param>
		/// <returns>True if the element is an auto-hide splitter bar.</returns>
		protected override bool IsPointActive(Infragistics.Win.UIElement element, Point pt)
		{
			// Only the auto-hide splitter bar is treated as an active design-time spot, so a drag
			// there resizes the flyout instead of selecting the container; the point is not
			// consulted.
			return element is AutoHideSplitterUIElement;
		}

        /// <summary>
		/// This method returns whether the specified type of control can be parented by the component that is
		/// associated with this designer
		/// </summary>
		/// <param name="control">Control to check.</param>
		/// <returns>True if the control is a dockable window.</returns>
		public override bool CanParent( System.Windows.Forms.Control control )
		{
			// Only dockable windows may be dropped into an auto-hide container; every other
			// control type is refused by the designer.
			if ( control is DockableWindow )
				return true;
			else
				return false;			
		}
    }
}
