namespace Infragistics.Win.UltraWinDock.Design
{
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Windows.Forms;

	using Infragistics.Win.UltraWinDock;
	using Infragistics.Win.UltraWinTabs;


    [PermissionSet(SecurityAction.LinkDemand, Name="FullTrust"), PermissionSet(SecurityAction.InheritanceDemand, Name="FullTrust"), ComVisible(true)]
    public class UnpinnedTabAreaControlDesigner : DockableControlDesignerBase
    {
		/// <summary>
		/// Returns a value indicating whether the element is considered as active from the standpoint of the UI designer infrastructure.
		/// </summary>
		/// <param name="element">The UIElement being tested to determine if it is active.</param>
		/// <param name="pt">The location of the mouse that should be used for hit testing. This parameter is given in client coordinates of the associated component.</param>
		/// <returns>A boolean indicating if the passed in element is active from the standpoint of the UI designer infrastructure</returns>
		protected override bool IsPointActive(UIElement element, Point pt)
		{
			// In order for tab selection/drag working in the designer we need to pretend that the
			// site is active when the mouse moves over a TabItemUIElement
			if (element.GetAncestor(typeof(TabItemUIElement)) != null)
				return true;

			// Other elements are left to the designer, so clicks on them select the control rather
			// than reaching it.
			return false;
		}

		/// <summary>
		/// Returns whether the control can parent the specified control.
		/// </summary>
		/// <param name="control">Control that will be parented</param>
		/// <returns>True if the control can parent the specified control; otherwise false.</returns>
        public override bool CanParent(Control control)
        {
            // Don't allow child controls to be added to the
            // UnpinnedTabArea
            return false;
        }
    }
}
