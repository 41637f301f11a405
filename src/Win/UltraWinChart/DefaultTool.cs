using System;
using System.Windows.Forms;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core;

namespace Infragistics.Win.UltraWinChart
{
	/// <summary>
	/// The interaction tool used when no other tool is active.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class DefaultTool : InteractionTool
	{
		/// <summary>
		/// Used to track when a mouse down event has occurred.
		/// </summary>
		private bool clicked;
		/// <summary>
		/// Last primitive under the pointer, or null when nothing with a tooltip was hit. Drives
		/// the enter and leave events and the early exits in ProcessMouseMove.
		/// </summary>
		private Primitive oldPrimitive;

		/// <summary>
		/// Creates a new instance of the DefaultTool class.
		/// </summary>
		/// <param name="ultraChart">A pointer to the ultraChart object</param>
		public DefaultTool( UltraChart ultraChart ) : base( ultraChart )
		{
		}

		/// <summary>
		/// Windows key down event.
		/// </summary>
		public override void KeyDown()
		{
		}

		/// <summary>
		/// Windows mouse down event.
		/// </summary>
		public override void MouseDown()
		{
			// Find out if some interactive tool has been defined
			foreach ( object o in this.UltraChart.MouseDownTools )
			{
				IInteractionTool tool = o as IInteractionTool;
				if ( tool != null )
				{
					if ( tool.CanStart( ) )
					{
						// The first tool in list order whose CanStart returns true takes over, and
						// the default handling below is skipped for this event.
						this.UltraChart.Tool = tool;					
						return;
					}
				}
			}

			// Do the primitive stuff
			Primitive hitPrimitive = this.UltraChart.HitTest(LastInput.ViewPoint);
			if (hitPrimitive != null)
			{
				this.UltraChart.SendEvents(hitPrimitive, LastInput.MouseEventArgs);

				// Send the drill event if a drillable primitive is found
				if (this.UltraChart.Drill.Enabled &&
					( hitPrimitive.Caps & PCaps.InteractionPrimitive ) != PCaps.InteractionPrimitive )
				{
					// The primitive only gates whether a drill happens. The data info is looked up
					// again from the point, and nothing is drilled when no data sits there.
					ChartDataEventArgs chartInfo = ((Infragistics.UltraChart.Resources.IChartComponent)this.UltraChart).GetChartInfoFromPoint(LastInput.ViewPoint);
					if (chartInfo != null)
					{
						this.UltraChart.Drill.DrillDownHandler( hitPrimitive.Path, chartInfo );
						this.UltraChart.RaiseDrilledDown( chartInfo );
					}
				}
				
				// If click tooltips, show the highlight after a mouse click
				if (this.UltraChart.Tooltips.Display == TooltipDisplay.MouseClick)
				{
					// In click mode the highlight is shown here on the press. Setting clicked
					// afterwards lets later moves update the tooltip until the pointer reaches
					// another primitive.
					ShowHilight(hitPrimitive);

					//Set clicked flag (for both 2D and 3D)
					clicked = true;
				}
			}
		}

		/// <summary>
		/// Handles the mouse move event
		/// </summary>
		public override void MouseMove()
		{
			// Find out if some interactive tool has been defined
			foreach ( object o in this.UltraChart.MouseMoveTools )
			{
				IInteractionTool tool = o as IInteractionTool;
				if ( tool != null )
				{
					if ( tool.CanStart( ) )
					{
						// Once another tool takes over, the crosshair, tooltip and data enter and
						// leave handling below do not run for this move.
						this.UltraChart.Tool = tool;				
						return;
					}
				}
			}

            // The crosshair follows the pointer only in 2D. Only the image cache is redrawn, so
            // the chart layers are not rebuilt on every move.
            if (!this.UltraChart.ChartCore.Is3D && this.UltraChart.EnableCrossHair)
            {
                this.UltraChart.crossHair.hairx = LastInput.ViewPoint.X;
                this.UltraChart.crossHair.hairy = LastInput.ViewPoint.Y;
                this.InvalidateView(CacheLevel.ImageLevelCache);
            }

            this.ProcessMouseMove();
        }

		/// <summary>
		/// Windows mouse up event.
		/// </summary>
		public override void MouseUp()
		{
		}

		/// <summary>
		/// Windows mouse wheel event.
		/// </summary>
		public override void MouseWheel()
		{
			// is the Alt down
			if (!LastInput.Alt || !this.UltraChart.ChartCore.Is3D)
				return;

			const float STEP = 5.0f;

			// compute the new scale
			float newScale = this.UltraChart.Transform3D.Scale;
			// Only the sign of Delta matters, so each wheel event moves the scale by exactly one
			// STEP.
			if (LastInput.Delta < 0)
			{
				// Zooming out stops once the scale is 5 or less. For example, 12 goes to 7 and
				// then 2, and stays at 2.
				if (newScale > STEP)
					newScale -= STEP;
			}
			else // LastInput.Delta >= 0
			{
				newScale += STEP;
			}

			// set the scale
			this.UltraChart.Transform3D.Scale = Math.Max(Math.Min(newScale, 100), 0);
			// The scale change affects layout, so the layer cache is rebuilt rather than just the
			// image.
			this.InvalidateView(CacheLevel.LayerLevelCache);

			// raise the 3d transform event
			this.UltraChart.RaiseChart3DTransformed(new ChartTransform3DEventArgs(this.UltraChart.Transform3D));
		}

		/// <summary>
		/// Stops the tool, clearing the crosshair, highlight and tooltip.
		/// </summary>
		public override void Stop()
		{
            if (!this.UltraChart.ChartCore.Is3D && this.UltraChart.EnableCrossHair)
            {
                // A coordinate of -1 hides the crosshair when the tool stops.
                this.UltraChart.crossHair.hairx = -1;
                this.UltraChart.crossHair.hairy = -1;
            }
			this.UltraChart.HideHilight();
			this.UltraChart.HideTooltip();
			this.InvalidateView(CacheLevel.LayerLevelCache);
		}

		/// <summary>
		/// Shows the highlight based on the hit primitive.
		/// </summary>
		/// <param name="hitPrimitive">Primitive container to use for the highlight.</param>
		private void ShowHilight( Primitive hitPrimitive)
		{
			Path p = hitPrimitive as Path;

			// A Path in the new 3D mode is highlighted through the Path overload and needs the
			// scene graph redrawn. Every other case only needs the image redrawn.
			if ( null != p && this.UltraChart.ChartCore.Is3DNew )
			{
				this.UltraChart.ShowHilight(p);
				this.InvalidateView(CacheLevel.SceneGraphLevelCache);
			}
			else
			{
				this.UltraChart.ShowHilight(hitPrimitive);
				this.InvalidateView(CacheLevel.ImageLevelCache);
			}
		}

		/// <summary>
		/// Processes the mouse movement when using default tool.
		/// </summary>
		private void ProcessMouseMove()
		{
			// Find the primitive under the mouse.
			Primitive hitPrimitive = this.UltraChart.HitTest(LastInput.ViewPoint);

			// Check to see if the primitive has a tooltip.
			if (hitPrimitive != null && ((hitPrimitive.Caps & PCaps.Tooltip) == 0))
			{
				// Primitives without tooltip capability count as empty space, so they also get no
				// highlight and no enter or leave events.
				hitPrimitive = null;
			}

			// Handle the tooltip
			if ( (this.UltraChart.Tooltips.Display == Infragistics.UltraChart.Shared.Styles.TooltipDisplay.MouseClick) && clicked || 
				this.UltraChart.Tooltips.Display == Infragistics.UltraChart.Shared.Styles.TooltipDisplay.MouseMove ) 
			{
				this.UltraChart.ProcessTooltip(hitPrimitive, LastInput.MouseEventArgs);
			}
				
			// special case - when in 3d and moving within a column in a bar chart - don't need to redraw
			if (this.UltraChart.ChartCore.Is3D && this.oldPrimitive != null && hitPrimitive != null &&
				IsSameDataItem(this.oldPrimitive, hitPrimitive))
			{
				// In 3D, several primitives can belong to one data item. Moving between them keeps
				// the current highlight, does not raise events and does not update oldPrimitive.
				return;
			}

			// Check to see if the old primitive has changed
			if (this.oldPrimitive == hitPrimitive)
			{
				// When the pointer is still over the same primitive, or still over empty space,
				// nothing is redrawn or raised.
				return;
			}

			// clear the clicked flag
			clicked = false;

			// Turn off the display of the last hilight and tooltip primitive
			this.UltraChart.HideHilight();	
			// The old highlight and tooltip are cleared before the new one is drawn, so two
			// highlights never show at once.
			this.UltraChart.HideTooltip();

			// update graphics - hilight the transparency or point.
			if (hitPrimitive != null)
			{
				// In click mode, hovering only clears the highlight. A new one appears only on the
				// next mouse down.
				if (this.UltraChart.Tooltips.Display == TooltipDisplay.MouseMove)
				{
					// Show highlight depending on whether we're in 2d or 3d
					ShowHilight(hitPrimitive);
				}
			}
			else
			{
				// Invalidate the image cache when nothing is hit
				this.InvalidateView(CacheLevel.ImageLevelCache);
			}

			// raise data leave event for last element hit (if any)
			if (oldPrimitive != null)
			{
				// The leave event for the old item is raised before the enter event for the new
				// one. The new primitive may already have replaced the old one by then.
				ChartDataEventArgs outInfo = this.UltraChart.ChartCore.GetChartInfoFromPrimitive(oldPrimitive);
				if (outInfo != null)
				{
					this.UltraChart.RaiseDataItemOut(outInfo);
				}
			}

			// raise data enter event for the new element hit (if any)
			if (hitPrimitive != null)
			{
				ChartDataEventArgs overInfo = this.UltraChart.ChartCore.GetChartInfoFromPrimitive(hitPrimitive);
				if (overInfo != null)
				{
					this.UltraChart.RaiseDataItemOver(overInfo);
				}
			}

			// record our last hit for comparison above
			this.oldPrimitive = hitPrimitive;
		}

		/// <summary>
		/// Indicated whether the 2 primitives are associated with the same data element.
		/// </summary>
		private static bool IsSameDataItem(Primitive primitive1, Primitive primitive2)
		{
			// Items are matched by Row and Column only, whatever their primitive type.
			if (primitive1.Row != primitive2.Row) return false;
			if (primitive1.Column != primitive2.Column) return false;
			return true;
		}

	}
}
