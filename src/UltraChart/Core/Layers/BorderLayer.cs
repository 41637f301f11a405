using System;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared.Styles;
using System.Drawing.Drawing2D;
using System.Drawing;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Core.Layers
{
    /// <summary>
    /// BorderLayer. Builds a Box. Is also responsible for resizing layers Inside itself.
    /// </summary>
    [ ComVisible(true) ]
    public class BorderLayer: Layer
    {
        #region Private Members

		// background color of area
		private Color						backgroundColor	= DefaultConstants.D_TitleLayerBackgroundColor;

		private Color						borderColor		= Color.Navy;
		private Image						backgroundImage;
		private ImageFitStyle				image_fit_style	= ImageFitStyle.StretchedFit;
		
		private PaintElement				_PE;

        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the background color.
        /// </summary>
        /// <returns></returns>
        public Color GetBackgroundColor()
        {
            return backgroundColor;
        }

        /// <summary>
        /// Sets the background color.
        /// </summary>
        /// <param name="color"></param>
        public void SetBackgroundColor(Color color)
        {
            backgroundColor = color;
        }

        /// <summary>
        /// Returns the border color.
        /// </summary>
        /// <returns></returns>
        public Color GetBorderColor()
        {
            return borderColor;
        }

        /// <summary>
        /// Sets the border color.
        /// </summary>
        /// <param name="color"></param>
        public void SetBorderColor(Color color)
        {
            borderColor = color;
        }

        /// <summary>
        /// Returns the background image.
        /// </summary>
        /// <returns></returns>
        public Image GetBackgroundImage()
        {
            return backgroundImage;
        }

        /// <summary>
        /// Sets the chart image.
        /// </summary>
        /// <param name="backImage"></param>
        public void SetBackgroundImage(Image backImage)
        {
            backgroundImage = backImage;
        }

        /// <summary>
        /// Gets or sets the style in which the image should fit.
        /// </summary>
        public ImageFitStyle BackgroundImageStyle
        {
            get
            {
                return image_fit_style;
            }

            set
            {
                image_fit_style = value;
            }
        }

		/// <summary>
		/// gets or sets new PaintElement object
		/// </summary>
		public PaintElement PE
		{
			get
			{
				return _PE;
			}

			set
			{
				_PE = value;
			}
		}
        #endregion

        /// <summary>
        /// Constructor. Initializes the BorderLayer object.
        /// </summary>
        /// <param name="component"></param>
        /// <param name="core"></param>
        public BorderLayer( IChartComponent component, ChartCore core ):base( component, core )  
        {
        }

		/// <summary>
        /// Returns the border appearance.
        /// </summary>
        /// <returns></returns>
        public override ChartAppearance GetAppearance()
        {
            ChartAppearance	appearance = base.GetAppearance();

            if ( appearance != null )
            {
                return appearance;
            }
            else
            {
                return component.GetChartAppearance( ChartAppearanceTypes.Border );
            }            
        }

        /// <summary>
        /// Adds a Box to the scenegraph.
        /// </summary>
        /// <param name="scene"></param>
        public override void FillSceneGraph( SceneGraph scene )
        {
            base.FillSceneGraph (scene);

            // get the border info
            BorderAppearance	appearance		= (BorderAppearance)GetAppearance();
            // The box is inset by half the border thickness so the stroke, centred on the box
            // edge, stays inside outerBounds. Example: outerBounds 0,0,100x50 with thickness 4
            // gives a box at 2,2 sized 96x46.
            Box					bounds			= new Box( new Point( outerBounds.X + appearance.Thickness/2, outerBounds.Y + appearance.Thickness/2 ), 
                                                                      outerBounds.Width - appearance.Thickness, 
                                                                      outerBounds.Height - appearance.Thickness );
            // ensure we have a valid PaintElement object
            if (null == PE)
            {
                // With no PE set, the fill comes from backgroundColor and its alpha; a set PE is
                // cloned so the changes below never alter the shared instance.
                bounds.PE.Fill        = backgroundColor;
                bounds.PE.FillOpacity = backgroundColor.A;
                bounds.lineStyle      = new LineStyle();
            }
            else
            {
                bounds.PE             = PE.Clone();
            }
            // update border options
            bounds.Roundness          = appearance.CornerRadius;
            bounds.lineStyle.DrawStyle = appearance.DrawStyle;
            bounds.PE.StrokeWidth     = appearance.Thickness;
            bounds.PE.Stroke          = appearance.Color;
            bounds.PE.StrokeOpacity   = appearance.Color.A;
            bounds.Path               = this.Path;

            // Raised turns the fill into a raise gradient; a background image set below replaces
            // this element type.
            if ( appearance.Raised == true )
            {
                bounds.PE.ElementType        = PaintElementType.Gradient;
                bounds.PE.FillGradientStyle  = GradientStyle.Raise;
            }
            
            // if we have a background image used it, otherwise figure out what color to use
            if ( backgroundImage != null )
            {
                bounds.PE.ElementType        = PaintElementType.Image;
                bounds.PE.FillImage          = backgroundImage;
                bounds.PE.ImageFitStyle      = BackgroundImageStyle;
                bounds.PE.ImageWrapMode      = WrapMode.Tile;
            }
            else
            {
                // The test is true when any single channel exceeds 128, so a pure red (255,0,0)
                // counts as bright and is darkened when raised.
                bool        backgroundColorIsNearOrBrighterThanMidGray  = (backgroundColor.R > 128 || backgroundColor.G > 128 || backgroundColor.B > 128);
                Color       backgroundColorToUse;

                if (appearance.Raised == true)
                {
                    if ( backgroundColorIsNearOrBrighterThanMidGray )
                    {
                        // Raised bright colours are shifted by -40 and dark ones by +40, so the
                        // raised fill differs from the plain background either way.
                        backgroundColorToUse    = MiscFunctions.BrightenColor( backgroundColor, -40 );
                    }
                    else
                    {
                        backgroundColorToUse    = MiscFunctions.BrightenColor( backgroundColor, 40 );
                    }
                }
                else
                {
                    backgroundColorToUse = backgroundColor;
                }

                // The PE is cloned again before the fill is set, so the caller's PE is not
                // modified even when no clone happened earlier.
                bounds.PE       = bounds.PE.Clone();
                bounds.PE.Fill  = backgroundColorToUse;
            }

            scene.Add( bounds );
        }

        /// <summary>
        /// Calculates the inner bounds of the border.
        /// </summary>
        protected override void CalculateInnerBounds()
        {
            BorderAppearance	appearance			= (BorderAppearance)GetAppearance();
            // Inner bounds sit inside the full border thickness on every side. Example: 100x50
            // with thickness 4 gives 92x42 at offset 4,4.
            innerBounds = new Rectangle(outerBounds.X + appearance.Thickness, 
				                        outerBounds.Y + appearance.Thickness, 
				                        outerBounds.Width  - appearance.Thickness*2, 
				                        outerBounds.Height - appearance.Thickness*2);

            
            // The corner radius used here is capped at a third of the shorter inner side, so a
            // large radius cannot consume the whole area.
            int maxCornerRadius = Math.Min(Math.Min(innerBounds.Width, innerBounds.Height)/3, appearance.CornerRadius );
            // The inset is radius/(2*sqrt 2), about 0.35 of the radius. Example: radius 30 gives
            // an inset of 10 on each side.
            int cornerAdjust = (int)(maxCornerRadius / (Math.Sqrt(2) * 2));

            // Small radii of 3 or less are ignored, so their inset would not be worth losing space
            // for.
            if (appearance.CornerRadius > 0 && maxCornerRadius > 3)
            {
                innerBounds.Inflate(-cornerAdjust, -cornerAdjust);
            }
            
            // A raised look takes a further 1% of the shorter side. Example: 80x40 gives an inset
            // of 0, 200x150 gives 1.
            cornerAdjust = (int)(Math.Min(innerBounds.Width, innerBounds.Height) * 0.01);

            if ( appearance.Raised == true )
            {
                innerBounds.Inflate(-cornerAdjust, -cornerAdjust);
            }
        }
    }
}
