/*
 * Turns a chart scene graph into a 32-bit ARGB bitmap, or draws it onto any Graphics the caller
 * supplies. RenderChart sizes or clears the owned bitmap, then passes each primitive, in scene
 * order, to PaintPrimitive. PaintPrimitive raises ChartDrawItem, so a handler can swap or drop the
 * primitive before IFGGraphics2D draws it. After every primitive, the SVG and Flash containers
 * held by the graphics2d object are told to close that primitive's values. Enabled image effects
 * from the component's Effects appearance then run on the finished bitmap, and GetImage hands out
 * a copy of it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Render.Flash;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Render
{
	/// <summary>
	/// The ChartRender object is responsible to convert a scene graph object into an
	/// image object.  It does this through the RenderChart method.
	/// </summary>

	[ComVisible(true)]
	public class ChartRender : IDisposable
	{
		#region Member Variables

#endregion //Member Variables

		#region Private Variables

		/// <summary>
		/// One args object is reused for every primitive, so a handler should not keep it between
		/// calls; its Primitive property carries the handler's choice back to PaintPrimitive.
		/// </summary>
		private ChartDrawItemEventArgs		eventObject = new ChartDrawItemEventArgs ( );
		/// <summary>
		/// Backing delegate for ChartDrawItem, combined and removed explicitly by the event's add
		/// and remove accessors.
		/// </summary>
		private ChartDrawItemEventHandler	ChartDrawItemEvent	= null;


		// ------------------ properties

        private Color						mBackColor			= Color.Transparent;

		/// <summary>
		/// Forwards to the drawing object, so the container lives on graphics2d and
		/// RenderSceneGraph reads it back from there after each primitive.
		/// </summary>
		internal SvgContainer				SvgContainer
		{
			get
			{
				return this.graphics2d.SvgContainer;
			}

			set
			{
				this.graphics2d.SvgContainer = value;
			}
		}

		internal FlashContainer				FlashContainer
		{
			get
			{
				return this.graphics2d.FlashContainer;
			}

			set
			{
				this.graphics2d.FlashContainer = value;
			}
		}

		#endregion //Private Variables


		#region Events

        /// <summary>
        /// ChartDrawItem is fired before and after an item is drawn.
        /// </summary>
        public event ChartDrawItemEventHandler ChartDrawItem
		{
			add
			{
				this.ChartDrawItemEvent = ( ChartDrawItemEventHandler ) System.Delegate.Combine ( this.ChartDrawItemEvent, value );
			}
			remove
			{
				this.ChartDrawItemEvent = ( ChartDrawItemEventHandler ) System.Delegate.Remove ( this.ChartDrawItemEvent, value );
			}
		}
		/// <summary>
		/// Raises ChartDrawItem synchronously with this renderer as sender, and does nothing when
		/// no handler is attached.
		/// </summary>
		protected void	OnChartDrawItem ( ChartDrawItemEventArgs e )
		{
			if ( ChartDrawItemEvent != null )
			{
				ChartDrawItemEvent ( this, e );
			}

		}
		#endregion Events


		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public ChartRender ( IChartComponent component )
		{
			this.component	= component;

			// A 500 by 500 bitmap is made up front so localGraphics exists for the DPI lookup in
			// RenderChart(scene, width, height) before any sized render.
			this.CreateChartBitmap ( 500 , 500 );

			this.graphics2d = new IFGGraphics2D();
		}

		#endregion //Constructor


		#region Dispose
		/// <summary>
		/// Disposes this instance of the ChartRender class.
		/// </summary>
        public virtual void Dispose()
        {
        	// Releases the bitmap, the drawing object, any scene assigned to ShadowScene and the
        	// local Graphics, so the renderer disposes a shadow scene once one is set.
        	if( chartImage != null )
                chartImage.Dispose();

            if( this.graphics2d != null )
                this.graphics2d.Dispose();

            if( oShadowScene != null )
                oShadowScene.Dispose();

            if( this.localGraphics != null )
                this.localGraphics.Dispose();
        }
		#endregion //Dispose


		#region Properties

		/// <summary>
		/// A scene graph that represents a drop shadow effect.
		/// </summary>
		public Core.SceneGraph ShadowScene
		{
			get
			{
				return this.oShadowScene;
			}

			set
			{
				this.oShadowScene = value;

			}
		}

		#endregion //Properties


		#region RenderChart Methods
        ///<summary>Renders the current chart scene.</summary>
		public void RenderChart ( Core.SceneGraph scene, int sceneWidth, int sceneHeight )
		{
			// The current local Graphics supplies the output resolution, so the bitmap keeps the
			// DPI it was last given.
			this.RenderChart ( scene, new Size ( sceneWidth, sceneHeight ), new SizeF ( this.localGraphics.DpiX, this.localGraphics.DpiY ) );
	}
        /// <summary>Renders the current chart scene.</summary>
		public void RenderChart ( Core.SceneGraph scene, Size sceneSize, SizeF resolution )
		{
			// A null or empty scene returns before the bitmap is touched, so the previous image
			// stays in place.
			if ( null == scene )
				return;

			if ( 0 == scene.Count )
				return;

			// A size change rebuilds the bitmap, which comes back already cleared; an unchanged
			// size reuses the bitmap, so its clip is reset and it is cleared to keep the last
			// chart from showing through.
			if ( 
				 ( this.chartImage.Width != sceneSize.Width ) || 
				 ( this.chartImage.Height != sceneSize.Height ) 
				)
			{
				this.CreateChartBitmap ( sceneSize.Width, sceneSize.Height );
			}
			else
			{
                this.localGraphics.ResetClip();
				this.localGraphics.Clear ( this.mBackColor );
			}

            // Resolution is set before the Graphics is recreated below, so the new Graphics picks
            // up these DPI values.
            this.chartImage.SetResolution( resolution.Width, resolution.Height) ;

            if( null != this.localGraphics)
                this.localGraphics.Dispose();
            this.localGraphics = Graphics.FromImage ( this.chartImage );


			// Render the chart
			this.RenderChart (  scene, sceneSize.Width, sceneSize.Height, this.localGraphics );

            if (this.component != null)
            {
                // Effects run on the finished bitmap in collection order; an Effect whose Enabled
                // is false is skipped, and any other IEffect always runs.
                EffectsAppearance effectsAppearance = this.component.GetChartAppearance(ChartAppearanceTypes.Effects) as EffectsAppearance;
                if (null != effectsAppearance && effectsAppearance.Enabled)
                {
                    foreach (IEffect effect in effectsAppearance.Effects)
                    {
                        if (
                             (effect is Effect) &&
                                ((Effect)effect).Enabled == false)
                        {
                            continue;
                        }
                        effect.Apply(this.chartImage);
                    }
                }
            }
		}


		///<summary>Renders the current chart scene.</summary>
		public void RenderChart ( Core.SceneGraph scene, int sceneWidth, int sceneHeight, Graphics g )
		{
			// This public overload always raises ChartDrawItem; the internal overload lets callers
			// render without raising events.
			this.RenderChart ( scene, sceneWidth, sceneHeight, g, true );
		}

		///<summary>Renders the current chart scene.</summary>
		internal void RenderChart ( Core.SceneGraph scene, int sceneWidth, int sceneHeight, Graphics g, bool chartDrawItem )
		{
			if ( null == scene )
				return;

			if ( 0 == scene.Count )
				return;
			
			// Render the scene.
			this.RenderSceneGraph ( scene, g, chartDrawItem );
		}

		#endregion //RenderChart Methods


		#region RenderSceneGraph
		// ------------
		// Paint the p1 primitive
		private void PaintPrimitive ( Primitive p1 )
		{
			this.PaintPrimitive ( p1, true );
		}


		// ------------
		// Paint the p1 primitive
		private void PaintPrimitive ( Primitive p1, bool chartDrawItem )
		{
			// Setup our eventobject
			this.eventObject.Primitive		= p1;
            
            // When chartDrawItem is false, no handler runs and the primitive is drawn as given.
            if ( chartDrawItem )
                this.OnChartDrawItem ( this.eventObject );
            
            
			// Paint the appropriate item
			Primitive p2 = this.eventObject.Primitive;
            // A handler may have replaced the primitive or set it to null; null and invisible
            // primitives are skipped.
            if(p2 != null && p2.Visible)
			{
				// Any exception from a single draw is swallowed, so one failing primitive does not
				// stop the rest of the scene.
				try
				{
					// The first matching type wins, so a subclass listed after its base would get
					// the base's Draw; a primitive matching none of these types is not drawn.
					if			( p2 is Line )        this.graphics2d.Draw( (Line)		p2 );
					else if		( p2 is Text )        this.graphics2d.Draw( (Text)		p2 );
					else if		( p2 is Box )         this.graphics2d.Draw( (Box)		p2 );
					else if		( p2 is Ellipse )     this.graphics2d.Draw( (Ellipse)	p2 );
					else if		( p2 is PointSet )    this.graphics2d.Draw( (PointSet)	p2 );
					else if		( p2 is Symbol )      this.graphics2d.Draw( (Symbol)		p2 );
					else if		( p2 is Polygon )     this.graphics2d.Draw( (Polygon)	p2 );
					else if		( p2 is Polyline )    this.graphics2d.Draw( (Polyline)	p2 );
					else if		( p2 is Wedge )       this.graphics2d.Draw( (Wedge)		p2 );

				    else if		( p2 is Arc )	        this.graphics2d.Draw( (Arc)	p2 );
					else if		( p2 is	ChartImage )	this.graphics2d.Draw( (ChartImage)p2 );
	        		else if		( p2 is	GraphicsContext )	this.graphics2d.Draw( (GraphicsContext)p2 );
	        		else if		( p2 is	Path )				this.graphics2d.Draw( (Path)p2 );
	        		else if		( p2 is	Callout )			this.graphics2d.Draw( (Callout)p2 );
				}
				catch( System.ArgumentException ) { }
				catch( System.Exception ) { }
			}
		}


		/// <summary>
		///  Render the scene graph object
		/// </summary>
		/// <param name="scene"></param>
		/// <param name="g"></param>
		public void RenderSceneGraph ( Core.SceneGraph scene, Graphics g )
		{
			this.RenderSceneGraph ( scene, g, true );
		}

		/// <summary>
		///  Render the scene graph object
		/// </summary>
		/// <param name="scene"></param>
		/// <param name="g"></param>
		internal void RenderSceneGraph ( Core.SceneGraph scene, Graphics g, bool chartDrawItem )
		{
			if ( null == scene || null == g)
				return;
            
			// Quality settings are read from the component, so a renderer built with a null
			// component cannot render here.
			g.SmoothingMode     = component.SmoothingMode;
			g.TextRenderingHint = component.TextRenderingHint;

            System.Collections.IEnumerator it = scene.GetEnumerator();

            it.Reset();

			// The drawing object is pointed at g before the loop, so every Draw call targets this
			// surface.
			this.graphics2d.G = g;
            while(it.MoveNext())
			{
                Primitive curprimitive = (Primitive)it.Current;

                //
                // Paint the appropriate primitive
                this.PaintPrimitive( curprimitive, chartDrawItem );

								// set primitive values for swf
								if ( this.SvgContainer != null )
									this.SvgContainer.ClosePrimitiveValues();

								// After each primitive the containers are told it is finished;
								// FlashContainer then clears its tooltip text and link so they do
								// not carry over to the next primitive.
								if ( this.FlashContainer != null )
									this.FlashContainer.ClosePrimitiveValues();
			}
		}
		#endregion //RenderSceneGraph


		#region GetImage

		/// <summary>
		/// Extracts the image from the Bitmap object.
		/// </summary>
		public Bitmap GetImage()
		{
			// Returns a copy, so the caller owns and must dispose it, and later renders do not
			// change it.
			return (Bitmap)this.chartImage.Clone();
		}

		#endregion GetImage

		#region Private Methods
        /// <summary>
		/// Create a new bitmap 
		/// </summary>
		/// <param name="width"></param>
		/// <param name="height"></param>
		internal void CreateChartBitmap ( int width, int height)
		{
			// The old bitmap and its Graphics are disposed before replacement, so both fields end
			// up referring to the same new bitmap.
			if ( null != this.chartImage )
				this.chartImage.Dispose ( );

            if( null != this.localGraphics)
                this.localGraphics.Dispose();

			// A zero in either dimension gives a 1 by 1 bitmap; for example, 0 by 300 becomes 1 by
			// 1, not 1 by 300.
			if ( width == 0 || height == 0 )
			{
				width = 1;
				height = 1;
			}
            
			if(this.chartImage != null)
				this.chartImage.Dispose();

			// 32-bit ARGB keeps the alpha channel, so a transparent back color stays transparent
			// in the output.
			this.chartImage = new Bitmap(width, height, PixelFormat.Format32bppArgb );
			this.localGraphics = Graphics.FromImage ( this.chartImage );

			// clear image in preparation for rendering
			this.localGraphics.Clear ( this.mBackColor );
		}
		#endregion

		#region BackColor
        /// <summary>Gets/sets the back color of the chart.</summary>
        public Color BackColor
		{
			get
			{
				return this.mBackColor;
			}

			set
			{
				this.mBackColor = value;
			}
		}
		#endregion BackColor

		#region Variables

        /// <summary>
        /// Rendered bitmap, replaced whenever the scene size changes, so an outside reference to it
        /// can end up pointing at a disposed image.
        /// </summary>
        public Bitmap						chartImage			= null;

		// properties
		private Resources.IChartComponent	component			= null;


		// commonly used graphics2d object
		private IFGGraphics2D				graphics2d = null;


		// shared shadow rendering 
		private Core.SceneGraph				oShadowScene	= null;


        // the local graphics that we use
        private Graphics                    localGraphics   = null;

		#endregion
	}
}
