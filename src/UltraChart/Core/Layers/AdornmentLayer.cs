/*
 * Tracks which chart primitive is under the pointer and draws its highlight into a scene. The
 * mouse handlers ask the core for the primitive at a point and record it in highlightPrimitive and
 * mousePoint. FillSceneGraph then draws that primitive's highlight, clipped to ClipBounds.
 * ClipBounds is shared state rewritten on each FillSceneGraph call: from the owning layer's inner
 * chart area for composite charts, or from OuterBound otherwise.
 */
using System;

using System.Drawing;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;

namespace Infragistics.UltraChart.Core.Layers
{
	#region AdornmentLayer

	[System.Runtime.InteropServices.ComVisible(true)]
	public class AdornmentLayer : Layer, System.IDisposable
	{
		/// <summary>
		/// The last primitive found under the pointer, compared by reference in
		/// CheckForPrimitiveAtPoint; null means nothing is highlighted.
		/// </summary>
		public Primitive highlightPrimitive;

		private System.Drawing.Rectangle _ClipBounds = Rectangle.Empty;

		#region IDisposable

		public virtual void Dispose()
		{
			if (this.adornmentSceneGraph != null)
				this.adornmentSceneGraph.Dispose();
		}

		#endregion
		      
		public Point mousePoint = new Point(0, 0);
		public string tooltiptext = "";
		private SceneGraph adornmentSceneGraph = new SceneGraph();
    
		public AdornmentLayer(IChartComponent component, ChartCore core):base(component,core){}

		public SceneGraph GetAdornmentSceneGraph()
		{
			return this.adornmentSceneGraph;
		}

		public override ChartAppearance GetAppearance()
		{
			return component.GetChartAppearance(ChartAppearanceTypes.Tooltip);
		}

		/// <summary>
		/// For composite charts the loop stops at the first chart layer that has a chart area, so
		/// the bounds come from that area's inner rectangle. If no layer has an area, the bounds
		/// stay Empty.
		/// </summary>
		internal void InitializeClipBounds( )
		{
			if ( null != this.ChartCore && ChartType.Composite == this.ChartCore.ChartType )
			{
				this.ClipBounds = Rectangle.Empty;

				CompositeChartAppearance compAppr = this.ChartComponent.GetChartAppearance( ChartAppearanceTypes.Composite ) as CompositeChartAppearance;
				foreach ( ChartLayerAppearance ca in compAppr.ChartLayers )
				{
					if ( null != ca.ChartArea )
					{
						if ( Rectangle.Empty == this.ClipBounds )
							this.ClipBounds = ca.ChartArea.InnerBounds;
						else
							this.ClipBounds = Rectangle.Union( this.ClipBounds, ca.ChartArea.InnerBounds );
						break;
					}
				}
			}
			else
				this.ClipBounds = this.OuterBound;
		}

		internal Rectangle ClipBounds
		{
			get{ return this._ClipBounds; }
			set{ this._ClipBounds = value; }
		}

		/// <summary>
		/// Uses the inner area of the composite layer that owns the primitive. When no layer
		/// matches, ClipBounds keeps its prior value, which FillSceneGraph has just set to Empty.
		/// </summary>
		internal void RefreshClipBoundsForCompositeChart( Primitive primitive )
		{
			CompositeChartAppearance compAppr = this.ChartComponent.GetChartAppearance( ChartAppearanceTypes.Composite ) as CompositeChartAppearance;
			foreach ( ChartLayerAppearance ca in compAppr.ChartLayers )
			{
				if ( primitive.Layer == ca.ChartLayer && null != ca.ChartArea )
				{
					this.ClipBounds = ca.ChartArea.InnerBounds;
					break;
				}
			}
		}

		public void FillSceneGraph( WinTooltipAppearance tooltipApp, SceneGraph scene, Primitive p )
		{
			if ( tooltipApp.HighlightDataPoint )
			{
				this.ClipBounds = Rectangle.Empty;
				if ( null != this.ChartCore && ChartType.Composite == this.ChartCore.ChartType )
					this.RefreshClipBoundsForCompositeChart( p );
				else
					this.ClipBounds = this.OuterBound;

				if ( Rectangle.Empty != this.ClipBounds )
				{
					// The clip context is added before the highlight and a reset context after it,
					// so only the highlight shapes are clipped. When the bounds are Empty, both
					// contexts are skipped together.
					GraphicsContext gc = new GraphicsContext();
					gc.SetClipBounds( this.ClipBounds );
					scene.Add( gc );
				}
				p.Highlight(scene, tooltipApp.HighlightOutlineColor, tooltipApp.HighlightFillColor);
				if ( Rectangle.Empty != this.ClipBounds )
				{
					GraphicsContext gc = new GraphicsContext( );
					gc.ResetClip( );
					scene.Add( gc );
				}
			}
		}

		public void FillSceneGraph1(SceneGraph scene)
		{
			base.FillSceneGraph(scene);
		}

		public void Clear( )
		{
			highlightPrimitive = null;
			adornmentSceneGraph.Clear( );
		}

		/// <summary>
		/// In MouseMove mode the highlight is cleared first, so clicking any primitive reports true
		/// even if it was already highlighted. In MouseCursor mode the highlight is untouched, and
		/// any primitive under the point counts.
		/// </summary>
		public bool OnMouseClick(int x, int y)
		{
			WinTooltipAppearance winTooltipApp = (WinTooltipAppearance)this.GetAppearance();

			// Check if event should be consumed
			bool consumed = false;
			if ( winTooltipApp.Display == TooltipDisplay.MouseClick )
			{
				consumed = this.CheckForPrimitiveAtPoint(x, y);
			}
			else if (winTooltipApp.Display == TooltipDisplay.MouseMove)
			{
				highlightPrimitive = null;
				consumed = this.CheckForPrimitiveAtPoint(x, y);
			}
			else if (winTooltipApp.Display == TooltipDisplay.MouseCursor)
			{
				if ( null != this.Core.GetChartPrimitiveFromPoint( new Point( x, y ) ) )
					consumed = true;
				else
					consumed = false;
			}

			// Return the consumed status of the event
			return consumed;
		}

		public bool OnMouseMove(int x, int y)
		{	
			// Check if event should be consumed
			bool consumed = false;

			WinTooltipAppearance winTooltipApp = (WinTooltipAppearance)this.GetAppearance();

			if (winTooltipApp.Display == TooltipDisplay.MouseMove)
			{
				consumed = this.CheckForPrimitiveAtPoint(x, y);
			}
			return consumed;
		}

		/// <summary>
		/// Returns true only when the primitive here differs by reference from the current one,
		/// including a move from a primitive onto empty space, which sets the highlight to null.
		/// mousePoint changes only in that case.
		/// </summary>
		protected bool CheckForPrimitiveAtPoint(int x, int y)
		{								
			Point t = new Point(x, y);
			Primitive p = this.Core.GetChartPrimitiveFromPoint( t );

			if (!ReferenceEquals(p, highlightPrimitive))
			{														
				highlightPrimitive = p;
				mousePoint = t;
				return true;
			}
			else
				return false;
		}

		public bool IsPrimitiveHighlighted()
		{
			return null != highlightPrimitive;
		}
	}
	#endregion AdornmentLayer
}
