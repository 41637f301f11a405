/*
 * Draws a scene graph onto a caller-supplied Graphics for PDF output through IFGGraphicsPDF.
 * SetScaleFactor stores a scale, which RenderChart applies to the Graphics before sending each
 * primitive, in enumeration order, through PaintPrimitive. PaintPrimitive raises ChartDrawItem,
 * lets the handler replace or null the primitive, and dispatches on its runtime type to the
 * matching Draw overload.
 */
using System;
using System.Drawing;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Util;

namespace Infragistics.UltraChart.Render
{
	/// <summary>
	/// Renders a chart scene graph onto a PDF graphics surface.
	/// </summary>
	internal class ChartRenderPDF
	{
		#region Member Variables

		/// <summary>
		/// One args object is reused for every primitive; whatever a handler leaves in its
		/// Primitive property is what gets drawn.
		/// </summary>
		private ChartDrawItemEventArgs eventObject				= new ChartDrawItemEventArgs ( );
        /// <summary>
        /// Zero means no scaling; both factors must be non-zero for RenderChart to apply a
        /// transform.
        /// </summary>
        private float				 scaleX = 0;
        private float				 scaleY = 0;

        private Graphics		    graphics					= null;
        private IFGGraphicsPDF		graphics2d = null;

        private IChartComponent        _component				= null;

		#endregion //Member Variables


		#region Events
		/// <summary>
		/// ChartDrawItem is fired before and after an item is drawn.
		/// </summary>
		public event ChartDrawItemEventHandler	ChartDrawItem;
		protected void	OnChartDrawItem ( ChartDrawItemEventArgs e )
		{
			if ( ChartDrawItem != null )
			{
				ChartDrawItem ( this, e );
			}

		}
		#endregion Events


		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
        public ChartRenderPDF(IChartComponent component)
        {
            this._component = component;
            this.graphics2d = new IFGGraphicsPDF();
        }
		#endregion //Constructor


		/// <summary>
		/// The factors are only stored and take effect on the next RenderChart; for example, 0.5
		/// and 0.5 draws the chart at half size.
		/// </summary>
		internal void SetScaleFactor(float x, float y)
		{
			this.scaleX = x;
			this.scaleY = y;

		}


		/// <summary>
		/// A fresh drawing object is made on each call, replacing the one created by the
		/// constructor, and it is bound to graphics before any primitive is drawn.
		/// </summary>
		internal void RenderChart ( SceneGraph scene, int width, int height, Graphics graphics )
		{
			//create Graphics2D
			this.graphics2d = new IFGGraphicsPDF();

			this.graphics = graphics;
			// ScaleTransform multiplies the existing transform and stays on graphics after this
			// call, so passing an already scaled Graphics scales it again.
			if( this.scaleX != 0 && this.scaleY != 0 )
				graphics.ScaleTransform( this.scaleX, this.scaleY );

			this.graphics2d.G = graphics;
			foreach(Primitive curprimitive in scene )
			{
                this.PaintPrimitive ( curprimitive );
			}
		}

		#region RenderSceneGraph

		// ------------
		// Paint the p1 primitive
        private void PaintPrimitive(Primitive p1)
        {
            this.PaintPrimitive(p1, true);
        }


        // ------------
        // Paint the p1 primitive
        private void PaintPrimitive(Primitive p1, bool chartDrawItem)
        {
            // Setup our eventobject
            this.eventObject.Primitive = p1;
        
            // When chartDrawItem is false, no handler runs and the primitive is drawn as given.
            if (chartDrawItem)
                this.OnChartDrawItem(this.eventObject);
                
            // Paint the appropriate item
            Primitive p2 = this.eventObject.Primitive;
            // A handler may have replaced the primitive or set it to null; null and invisible
            // primitives are skipped.
            if (p2 != null && p2.Visible)
            {
                // Only ArgumentException is swallowed here; any other exception from a Draw call
                // reaches the caller and ends the render.
                try
                {
                    // The first matching type wins, so a subclass listed after its base would get
                    // the base's Draw; a primitive matching none of these types is not drawn.
                    if (p2 is Line) this.graphics2d.Draw((Line)p2);
                    else if (p2 is Text) this.graphics2d.Draw((Text)p2);
                    else if (p2 is Box) this.graphics2d.Draw((Box)p2);
                    else if (p2 is Ellipse) this.graphics2d.Draw((Ellipse)p2);
                    else if (p2 is PointSet) this.graphics2d.Draw((PointSet)p2);
                    else if (p2 is Symbol) this.graphics2d.Draw((Symbol)p2);
                    else if (p2 is Polygon) this.graphics2d.Draw((Polygon)p2);
                    else if (p2 is Polyline) this.graphics2d.Draw((Polyline)p2);
                    else if (p2 is Wedge) this.graphics2d.Draw((Wedge)p2);
                    else if (p2 is Arc) this.graphics2d.Draw((Arc)p2);
                    else if (p2 is ChartImage) this.graphics2d.Draw((ChartImage)p2);
                    else if (p2 is GraphicsContext) this.graphics2d.Draw((GraphicsContext)p2);
                    else if (p2 is Path) this.graphics2d.Draw((Path)p2);
                    else if (p2 is Callout) this.graphics2d.Draw((Callout)p2);

					
                }
                catch( System.ArgumentException ) { }
            }
        }
		#endregion //RenderSceneGraph

	}
}
