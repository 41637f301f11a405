using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.ComponentModel;
using Infragistics.Win.Misc.Design;
using Infragistics.Win.Misc.CommonControls;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A custom panel that creates a scrollable content area.
	/// </summary>

	[ToolboxItem(false), ComVisible(true),
	Designer(typeof(UltraPanelClientAreaDesigner))]
	public class UltraPanelClientArea : AutoScrollContainerPanel, IUltraControlElement
	{

		#region Private Variables

		/// <summary>
		/// Created on first read of ControlUIElement and released in Dispose. Null means no element
		/// exists yet.
		/// </summary>
		private UltraPanelClientAreaUIElement controlElement;

		#endregion //Private Variables

		internal UltraPanelClientArea(UltraPanel panel)
			: base(panel)
		{
			
		}

		#region General Private/Internal

		/// <summary>
		/// Dirties the panel's element rather than this one, because the panel's element is what
		/// sizes and places the client area.
		/// </summary>
		internal override void DirtyOwnerElement()
		{
			this.OwnerPanel.ControlUIElementInternal.DirtyChildElements();
		}

		/// <summary>
		/// Returns the class name to prepent to an exception message.
		/// </summary>
		internal override string ExceptionClassName
		{
			get
			{
				// Uses typeof rather than GetType, so derived client areas still report this class
				// name.
				return typeof(UltraPanelClientArea).Name;
			}
		}

		/// <summary>
		/// Overridden. Notifies the control that some resources are no longer needed.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Managed cleanup only. The field is nulled so that a later ControlUIElement read
			// builds a fresh element instead of returning a disposed one.
			if (disposing)
			{
				if (this.controlElement != null)
				{
					this.controlElement.Dispose();
					this.controlElement = null;
				}
			}

			base.Dispose(disposing);
		}

      /// <summary>
      /// Returns the name of the class to generate a panel names list.
      /// </summary>
      internal override string PanelName
      {
         // Matches the "ClientArea" name that the panel designer passes to EnableDesignMode.
         get { return "ClientArea"; }
      }
		#endregion //General Private/Internal

		#region On... Overrides

		#region OnClick
		/// <summary>
		/// Raises the <see cref="Control.Click"/> event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClick(EventArgs e)
		{
			// Base runs first, so handlers on the client area itself run before the panel is told.
			// The mouse overrides below keep the same order.
			base.OnClick(e);

			this.OwnerPanel.OnClickClient(e);
		}
		#endregion // OnClick

		#region OnDoubleClick
		/// <summary>
		/// Overridden. Raises the <see cref="Control.DoubleClick"/> event.
		/// </summary>
		/// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);

			this.OwnerPanel.OnDoubleClickClient(e);
		}
		#endregion // OnDoubleClick

		#region OnMouseClick
		/// <summary>
		/// Overridden; Raises the <see cref="Control.MouseClick"/> event.
		/// </summary>
		/// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick (e);

			this.OwnerPanel.OnMouseClickClient(e);
		}
		#endregion // OnMouseClick

		#region OnMouseDoubleClick
		/// <summary>
		/// Overridden. Raises the <see cref="Control.MouseDoubleClick"/> event.
		/// </summary>
		/// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);

			this.OwnerPanel.OnMouseDoubleClickClient(e);
		}
		#endregion // OnMouseDoubleClick

		#region OnMouseDown
		/// <summary>
		/// Overridden. Raises the <see cref="Control.MouseDown"/> event.
		/// </summary>
		/// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			this.OwnerPanel.OnMouseDownClient(e);
		}
		#endregion // OnMouseDown

		#region OnMouseEnter
		/// <summary>
		/// Overridden. Raises the <see cref="Control.MouseEnter"/> event.
		/// </summary>
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);

			this.OwnerPanel.OnMouseEnterClient(e);
		}
		#endregion // OnMouseEnter

		#region OnMouseHover
		/// <summary>
		/// overridden; perform the handling of the OnMouseHover event.
		/// </summary>
		/// <param name="e">Event Parameters.</param>
		protected override void OnMouseHover(EventArgs e)
		{
			base.OnMouseHover(e);

			this.OwnerPanel.OnMouseHoverClient(e);
		}
		#endregion // OnMouseHover

		#region OnMouseLeave
		/// <summary>
		/// Overridden. Notifies the control that the mouse has left the client area.
		/// </summary>
		/// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

			this.OwnerPanel.OnMouseLeaveClient(e);
		}
		#endregion // OnMouseLeave

		#region OnMouseMove
		/// <summary>
		/// Overridden; perform the handling of the OnMouseMove event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			this.OwnerPanel.OnMouseMoveClient(e);
		}
		#endregion // OnMouseMove

		#region OnMouseUp
		/// <summary>
		/// Overridden. Raises the <see cref="Control.MouseUp"/> event.
		/// </summary>
		/// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			
			this.OwnerPanel.OnMouseUpClient(e);
		}
		#endregion // OnMouseUp

		#region OnPaint
		/// <summary>
		/// overridden; Paints the control.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// When the client area covers the whole panel, so no border or scrollbar takes space,
			// the panel element's children are verified before this area draws.
			if (this.Size == this.OwnerPanel.Size)
			{
				this.OwnerPanel.ControlUIElementInternal.VerifyChildElements(true);
			}

			// The third argument is true only when OptimizedDoubleBuffer is off for this control.
			this.ControlUIElement.Draw(e.Graphics, e.ClipRectangle, !this.GetStyle(ControlStyles.OptimizedDoubleBuffer), this.OwnerPanel.AlphaBlendMode);

			base.OnPaint(e);

		
			// The panel hears about the paint after the element and the client area's own Paint
			// handlers have drawn.
			this.OwnerPanel.OnPaintClient(e);
		}

		#endregion // OnPaint
	
		#region OnScroll

		/// <summary>
		/// overridden; Handles the control's Scroll event
		/// </summary>
		protected override void OnScroll(ScrollEventArgs se)
		{
			// call our helper
			//
			this.OwnerPanel.OnScroll( se );

			// Unlike the mouse overrides, the panel is notified before this control raises its own
			// Scroll event.
			base.OnScroll( se );
		}
		#endregion // OnScroll

		#endregion //On... Overrides

		#region Internal

		internal UltraPanelClientAreaUIElement ControlUIElement
		{
			get
			{
				// Built lazily, so reading this property after Dispose creates a new element.
				if (this.controlElement == null)
				{
					this.controlElement = new UltraPanelClientAreaUIElement(this);
				}

				return this.controlElement;
			}
		}

		/// <summary>
		/// Dirties the UI element of the control.
		/// </summary>
		internal void DirtyControlElement()
		{
			// No element yet means nothing has been positioned. There is nothing to dirty, and no
			// element is created just for this call.
			if (this.controlElement == null)
				return;

			this.controlElement.DirtyChildElements();
		}

		internal UltraPanel OwnerPanel
		{
			get
			{
				// Casting through object lets this compile whatever the static type of
				// Owner.Control is. At run time it throws InvalidCastException unless the owner is
				// an UltraPanel.
				return (UltraPanel)(object)this.Owner.Control;
			}
		}

		#endregion //Internal
		
		#region IUltraControlElement.MainUIElement implementation
		ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get
			{
				// Returns the same lazily created element as ControlUIElement.
				return this.ControlUIElement;
			}
		}
		#endregion //IUltraControlElement.MainUIElement implementation

	}
}
