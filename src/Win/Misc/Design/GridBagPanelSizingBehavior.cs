/*
 * Lets a designer user drag a gridbag sizing glyph to resize a row or column of the panel's
 * layout. A left mouse-down on a GridBagPanelSizingGlyph records it as the dragged glyph and
 * pushes this behavior as the capture behavior, so later mouse moves reach MoveDrag. MoveDrag
 * feeds each position to the glyph and repaints the old and new drag line. Mouse-up or loss of
 * capture calls EndDrag, which has the glyph apply the resize, repaints the adorner layer and pops
 * this behavior. Only one glyph is tracked at a time, and moves or ends for any other glyph are
 * ignored.
 */
using System;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design.Behavior;

using Infragistics.Win.Layout;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Misc.Design
{
	#region GridBagPanelSizingBehavior
	[PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
	[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
	internal class GridBagPanelSizingBehavior : Behavior
	{
		#region Member Variables

		private UltraGridBagLayoutPanelDesigner designer;
		/// <summary>
		/// Taken from the component's site in the constructor; stays null if the component has no
		/// site.
		/// </summary>
		private BehaviorService behaviorService;

		/// <summary>
		/// Non-null only between StartDrag and EndDrag; glyphs compare against it to decide whether
		/// to paint a drag line and keep their cursor.
		/// </summary>
		private GridBagPanelSizingGlyph glyphBeingDragged;
		#endregion

		#region Constructor

		public GridBagPanelSizingBehavior(
			UltraGridBagLayoutPanelDesigner designer)
		{
			this.designer = designer;
			this.behaviorService = this.GetService(typeof(BehaviorService)) as BehaviorService;
		}
		#endregion Constructor

		#region Internal Properties
		
		internal UltraGridBagLayoutPanelDesigner Designer
		{
			get { return this.designer; }
		}

		internal GridBagPanelSizingGlyph GlyphBeingDragged
		{
			get { return this.glyphBeingDragged; }
		}

		internal GridBagLayoutManager GridBagLayoutManager
		{
			get { return this.designer.Panel.GridBagLayoutManagerComponent.GridBagLayoutManager; }
		}
		#endregion Internal Properties	

		#region Private Methods

		private void EndDrag(Glyph g, bool cancel)
		{
			if (this.glyphBeingDragged != null &&
				this.glyphBeingDragged == g )
			{
				// The glyph turns its last adjusted mouse position into a delta and resizes its
				// edge item; the field is cleared afterwards so the drag line stops painting.
				this.glyphBeingDragged.DragDrop();
				this.glyphBeingDragged = null;

				behaviorService.Invalidate();

				// Pops the capture behavior pushed in StartDrag.
				behaviorService.PopBehavior(this);
			}
		}

		private object GetService(Type serviceType)
		{
			System.IServiceProvider provider = designer.Component.Site;
			if (provider == null)
				return null;
			return provider.GetService(serviceType);
		}

		private void InvalidateDragLine()
		{
			if (this.GlyphBeingDragged == null)
				return;

			Rectangle rect = GlyphBeingDragged.CalculateDragLineRect();
			// The drag line is one pixel thick; growing it by one pixel per side makes sure its
			// edges are repainted too.
			rect = Rectangle.Inflate(rect, 1, 1 );
			behaviorService.Invalidate(rect); 
		}

		private void MoveDrag(Glyph g, Point mouseLoc)
		{
			if (this.glyphBeingDragged != null &&
				this.glyphBeingDragged == g )
			{
				// Invalidating before and after the move repaints both the line's old position and
				// its new one.
				this.InvalidateDragLine();
				glyphBeingDragged.DragMove(mouseLoc);
				this.InvalidateDragLine();
			}
		}

		private void StartDrag(Glyph g, Point mouseLoc)
		{
			GridBagPanelSizingGlyph edgeGlyph = g as GridBagPanelSizingGlyph;
			if (edgeGlyph != null)
			{
				this.glyphBeingDragged = edgeGlyph;
				// Capture routes later mouse events to this behavior even when the pointer leaves
				// the glyph's bounds.
				behaviorService.PushCaptureBehavior(this);
				this.InvalidateDragLine();
				this.glyphBeingDragged.DragMove(mouseLoc);
				this.InvalidateDragLine();	
			}
		}
		#endregion Private Methods

		#region Public Overrides
		
		public override void OnLoseCapture(Glyph g, EventArgs e)
		{
			EndDrag(g, true);
			base.OnLoseCapture(g,e);
		}

		public override bool OnMouseDown(Glyph g, MouseButtons button, Point mouseLoc)
		{
			if (button == MouseButtons.Left)
				StartDrag(g, mouseLoc);
			return false;
		}

		public override bool OnMouseMove(Glyph g, MouseButtons button, Point mouseLoc)
		{
			this.MoveDrag(g, mouseLoc);
			return false;
		}

		public override bool OnMouseUp(Glyph g, MouseButtons button)
		{
			this.EndDrag(g, false);
			return false;
		}
		#endregion
	}
	#endregion
}
