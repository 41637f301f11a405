using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Main element of a <see cref="DockableWindow"/> that hosts the element of the 
	/// associated <see cref="DockableControlPane"/>.
	/// </summary>
	[ ComVisible(true) ]
	public class DockableWindowUIElement : ControlUIElementBase
	{
		private PaneUIElement paneElement;

		
		/// <summary>
		/// Constructor. Creates an instance of the <see cref="DockableWindowUIElement"/>.
		/// </summary>
		/// <param name="control">Control for which this is the ui element.</param>
		/// <param name="dockManager">Associated <see cref="UltraDockManager"/>.</param>
		public DockableWindowUIElement(DockableWindow control, UltraDockManager dockManager)
			:base(control, dockManager)
		{
		}

		/// <summary>
		/// Returns the associated <see cref="DockableControlPane"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Property that returns the <see cref="DockableControlPane"/> that is
		/// associated with the control. The <see cref="DockableControlPane"/> 
		/// is the element that contains all pane related information including Title
		/// Bar. You can use the different methods on the <see cref="DockableControlPane"/>
		/// to perform operations.
		/// </p>
		/// </remarks>
		public DockablePaneBase Pane
		{
			get	
			{ 
				return ((DockableWindow)this.Control).ControlPane;
			}
		}
		

		#region PaneElement
		private PaneUIElement PaneElement 
		{
			get 
			{
				// One pane element is created and reused on every layout pass.
				if (this.paneElement == null) 
				{					
					// Create the pane element
					this.paneElement = new PaneUIElement(this);
				}

				return this.paneElement;
			}
		}
		#endregion //PaneElement

		#region EnsureParentControlElementsVerified

		/// <summary>
		/// Brings a parent control with pending element changes up to date before this window's
		/// elements are checked, so it sees the parent's current layout.
		/// </summary>
		private void EnsureParentControlElementsVerified()
		{

			DockableWindow dockableWindow = this.Control as DockableWindow;

			if ( null == dockableWindow )
				return;

			DockableControlPane pane = dockableWindow.Pane;

			if ( null == pane )
				return;

			DockableGroupPane parent = pane.Parent;

			if ( null == parent )
				return;

			DockControlBase parentControl = parent.ContainingControl;

			if ( null != parentControl &&
				 parentControl.HasControlUIElement &&
				 parentControl.ControlElement.ElementsChanged )
				parentControl.ControlElement.VerifyChildElements( true );
		}

		#endregion //EnsureParentControlElementsVerified

		#region Initialize
		/// <summary>
		/// Initialize this UIElement
		/// </summary>
		/// <param name="context"></param>
		internal void Initialize(DockablePaneBase context)
		{
			// initialize the primary context for this UI Element
			this.PrimaryContext = context;
		}
		#endregion // Initialize

		#region PositionChildElements

		/// <summary>
		/// Called to position the child elements of this UIElement.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Create the child element for the pane.
			// This is the actual child that will have all the controls.
			this.ChildElements.Clear();

			if (null == this.Pane)
				return;

			Rectangle rectInsideBorders = this.RectInsideBorders;

			// Skips a layout pass in which the element has no rectangle yet while the control
			// already has a size.
			if ( Rectangle.Empty == this.Rect && Size.Empty != this.Control.Size )
				return;

			// With no usable area the pane's controls are hidden, except for an MDI-child control
			// pane.
			if (rectInsideBorders.Width <= 0 || rectInsideBorders.Height <= 0)
			{
				if (!(this.Pane is DockableControlPane) || !((DockableControlPane)this.Pane).IsMdiChild)
					this.Pane.HideControls();

				return;
			}

			this.PaneElement.Rect = rectInsideBorders;
			this.PaneElement.Initialize(this.Pane);
			this.ChildElements.Add(this.PaneElement);
		}
		#endregion  //PositionChildElements

		/// <summary>
		/// Verifies the child elements of this ui element.
		/// </summary>
		/// <param name="controlElement">The control element being verified</param>
		/// <param name="recursive">True if verification is recursive.</param>
		protected override void VerifyChildElements(ControlUIElementBase controlElement, bool recursive)
		{
			// get our parent control and see if it has any pending layout
			// operations.
			this.EnsureParentControlElementsVerified();
			base.VerifyChildElements( controlElement, recursive );
		}
	}
	
}
