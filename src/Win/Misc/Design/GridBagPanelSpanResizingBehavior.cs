/*
 * Drives the span-resizing drag of a layout item on a gridbag layout panel at design time,
 * relaying mouse events from a GridBagPanelSpanResizingGlyph to a GridBagLayoutDragStrategy. A
 * left mouse-down initializes the shared drag manager with the glyph's layout item, starts a span
 * drag on the strategy, locates the item's UI element and, if found, pushes this behavior as
 * capture. Each mouse move sends the adjusted position to DragSpanMove. Mouse-up commits through
 * DragSpanEnd while losing capture skips it, and both then dispose the strategy, clear the drag
 * state, refresh the designer's selection manager and pop this behavior.
 */
using System;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design.Behavior;

using Infragistics.Win.Layout;
using Infragistics.Win.Misc;
using Infragistics.Win;

namespace Infragistics.Win.Misc.Design 
{
	#region GridBagPanelSpanResizingBehavior

	internal class GridBagPanelSpanResizingBehavior : Behavior
	{
		#region Member Variables

		private UltraGridBagLayoutPanelDesigner designer;
		private GridBagLayoutDragStrategy dragStrategy;
		private BehaviorService behaviorService;
		/// <summary>
		/// Created lazily by the DragManager property and reused across drags; IDragManager reads
		/// this field directly.
		/// </summary>
		private GridBagLayoutPanelDragManager dragManager;

		private LayoutItemUIElement elementBeingDragged;
		private GridBagPanelSpanResizingGlyph glyphBeingDragged;
		/// <summary>
		/// Last adjusted mouse position; EndDrag commits at this point, not at the mouse-up
		/// location.
		/// </summary>
		private Point lastPoint;

		#endregion Member Variables

		#region Constructor
		
		internal GridBagPanelSpanResizingBehavior(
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

		internal GridBagLayoutPanelDragManager DragManager
		{
			get 
			{ 
				if (this.dragManager == null)
					this.dragManager = new GridBagLayoutPanelDragManager(this.designer.Panel);
					
				return this.dragManager; 
			}
		}

		/// <summary>
		/// Returns the field without creating it, so it is null until DragManager has been read
		/// once; StartDrag reads DragManager before any use of this property.
		/// </summary>
		internal IGridBagLayoutDragManager IDragManager
		{
			get
			{
				return this.dragManager;
			}
		}

		internal GridBagPanelSpanResizingGlyph GlyphBeingDragged
		{
			get { return this.glyphBeingDragged; }
		}

		internal bool IsDragging
		{
			get
			{
				// A drag counts only when glyph, strategy and UI element are all set; StartDrag
				// can set the first two and still leave this false.
				if (this.glyphBeingDragged == null || 
					this.dragStrategy == null)
					return false;

				return this.elementBeingDragged != null;
			}
		}
		#endregion Internal Properties

		#region Private Methods

		private void MoveDrag(Glyph g, Point mouseLoc)
		{
			if (this.IsDragging && 
				this.glyphBeingDragged == g ) 
			{
				this.lastPoint = glyphBeingDragged.GetAdjustedMouseLoc(mouseLoc);
				// The dragged item is passed in both item arguments.
				this.dragStrategy.DragSpanMove(
					this.lastPoint, 
					this.elementBeingDragged,
					this.IDragManager.ItemBeingDragged,
					this.IDragManager.ItemBeingDragged);
			}
		}

		private void EndDrag(Glyph g, bool cancel)
		{
			if (this.IsDragging && 
				this.glyphBeingDragged == g)
			{
				// On cancel the span change is never committed; the strategy is still disposed.
				if (!cancel)
				{
					this.dragStrategy.DragSpanEnd(
						this.lastPoint, 
						this.elementBeingDragged,
						this.IDragManager.ItemBeingDragged,
						this.IDragManager.ItemBeingDragged);
				}

				this.dragStrategy.Dispose();
				this.dragStrategy = null;
				
				this.elementBeingDragged = null;
				this.glyphBeingDragged = null;

				
				this.behaviorService.Invalidate();

				this.RefreshSelectionManager();
                    
				// Pops the capture behavior pushed in StartDrag.
				this.behaviorService.PopBehavior(this);
			}
		}

		private object GetService(Type serviceType)
		{
			System.IServiceProvider provider = designer.Component.Site;
			if (provider == null)
				return null;
			return provider.GetService(serviceType);
		}

		private void RefreshSelectionManager()
		{
			this.Designer.RefreshSelectionManager();
		}

		private void StartDrag(Glyph g, Point mouseLoc)
		{
			// Exit if we're already dragging
			if (this.IsDragging)
				return;

			GridBagPanelSpanResizingGlyph spanResizingGlyph = g as GridBagPanelSpanResizingGlyph;
			if (spanResizingGlyph == null)
				return;

			// Create the drag strategy if it does not already exist
			//
			if (this.dragStrategy == null)
				this.dragStrategy = new GridBagLayoutDragStrategy(this.DragManager);


			// Let the drag manager know which item is being dragged
			//
			this.DragManager.Initialize(spanResizingGlyph.LayoutItem);

			// Start analyzing the drag event
			//
			this.dragStrategy.DragSpanStart(
				spanResizingGlyph.Orientation == Orientation.Horizontal, 
				true, false, false, false);
			
			this.glyphBeingDragged = spanResizingGlyph;
			
			// Seeds lastPoint so a mouse-up with no move still commits at the mouse-down position.
			this.lastPoint = this.glyphBeingDragged.GetAdjustedMouseLoc(mouseLoc);
			
			// Finds the UI element for the dragged item; a null result leaves IsDragging false
			// and capture is not pushed.
			this.elementBeingDragged = ((IUltraControlElement)designer.Panel).MainUIElement.GetDescendant(typeof(LayoutItemUIElement), this.IDragManager.ItemBeingDragged) as LayoutItemUIElement;
				

			if (this.elementBeingDragged != null)
				behaviorService.PushCaptureBehavior(this);
		}
		#endregion Private Methods

		#region Public Overrides
		
		public override void OnLoseCapture(Glyph g, EventArgs e)
		{
			// Ends as a cancel: no DragSpanEnd, only cleanup.
			this.EndDrag(g, true);
		}

		public override bool OnMouseDown(Glyph g, MouseButtons button, Point mouseLoc)
		{
			if (button == MouseButtons.Left)
				StartDrag(g, mouseLoc);
			return false;
		}

		public override bool OnMouseHover(Glyph g, Point mouseLoc)
		{
			return base.OnMouseHover(g, mouseLoc);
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
