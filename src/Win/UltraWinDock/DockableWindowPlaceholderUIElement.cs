using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Element that reserves the area in which the container of a <see cref="DockableControlPane"/> is positioned.
	/// </summary>
	[ ComVisible(true) ]
	public class DockableWindowPlaceholderUIElement : UIElement
	{
		private DockableControlPane pane;
		/// <summary>
		/// Initializes a new <see cref="DockableWindowPlaceholderUIElement"/>.
		/// </summary>
		public DockableWindowPlaceholderUIElement(DockableControlPane pane, UIElement parent) : base(parent)
		{
			// initialize the primary context
			this.Initialize(pane);
		}

		internal void Initialize(DockableControlPane pane)
		{
			// The pane is both the element's primary context and the field used during layout.
			this.PrimaryContext = pane;
			this.pane = pane;
		}

		/// <summary>
		/// Overriden.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Positions child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The container is positioned only while it is a child of this element's control.
			if (this.pane != null && this.pane.Container != null && this.Control.Contains(this.pane.Container))
			{
				Rectangle rect = this.RectInsideBorders;
				this.pane.Container.Bounds = rect;

				// A zero or negative area never makes the container visible, and it is never
				// hidden here either.
				if (rect.Width > 0 &&
					rect.Height > 0)
					this.pane.Container.Visible = true;

				ControlUIElementBase elem = ((IUltraControlElement)this.pane.Container).MainUIElement;

				// The container's element is not dirtied while it is drawing, so a paint in
				// progress is not invalidated.
				if (elem != null && !elem.IsDrawing)
					elem.DirtyChildElements();
			}

			base.PositionChildElements();
		}

		/// <summary>
		/// Indicates if this element should be drawn.
		/// </summary>
		public override bool IsElementDrawn
		{
			get
			{
				// The element only reserves space for the container control and draws nothing
				// itself.
				return false;
			}
		}
	}
}
