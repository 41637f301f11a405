/*
 * Describes how a chart shape is filled and outlined (solid, gradient, hatch, image, texture or a
 * supplied brush) and turns that description into GDI+ brushes and pens. Each instance copies its
 * starting values from a DefaultPaintElement template, which is the static standardPE unless
 * another is passed in. The ShouldSerialize and Reset methods compare against and restore that
 * template, so the Windows Forms designer persists only changed values, and most setters call
 * UpdateParentProperty so an owning appearance learns of changes. The static GetBrush overloads
 * switch on ElementType, fold FillOpacity and FillStopOpacity into the colors, and build linear,
 * path-gradient, hatch, texture or image brushes sized to a path's bounds or a rectangle.
 * GetTextureBrush tints an intensity table pixel by pixel, GetImage loads ImagePath when FillImage
 * is unset, and Match, Clone and ToXml compare, copy and write the property set.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Xml;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Textures;
using Infragistics.UltraChart.Resources.Editor;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The TypeConverter attribute ties the class to PaintElementConverter, which the designer and
	/// property grid use to convert and display it; ComVisible exposes it to COM callers.
	/// </summary>
	[TypeConverter(typeof(Infragistics.UltraChart.Resources.Appearance.PaintElementConverter)),ComVisible(true)]
	public class PaintElement :AppearanceHelper, System.ICloneable
	{
		#region Property Member variables
			
			/// <summary>
			/// Template that supplies the starting values in initFields and the baseline that each
			/// ShouldSerialize and Reset method compares with or restores; every constructor sets
			/// it before initFields reads it.
			/// </summary>
			private DefaultPaintElement defaultPE;

			private System.Drawing.Color		 fill;
			private System.Drawing.Color		 fill_stop_color;
			/// <summary>
			/// Opacities are alpha bytes from 0, invisible, to 255, opaque; the brush code
			/// substitutes them for the alpha of Fill and FillStopColor.
			/// </summary>
			private byte		 fill_opacity;
			/// <summary>
			/// initFields overwrites this 255 initializer with the template's value.
			/// </summary>
			private byte         fill_stop_opacity = 255;
			private GradientStyle fill_gradient_style;
			/// <summary>
			/// Image owned by the element; GetImage prefers it over ImagePath, and the brush code
			/// disposes only images that are not this one.
			/// </summary>
			private System.Drawing.Image		 fill_image;
			private System.Drawing.Color		 stroke;
			private byte		 stroke_opacity;
			private int			 stroke_width;
			private bool		 shadow;
			private FillHatchStyle   hatch;
			private PaintElementType elementType;
			private System.Drawing.Drawing2D.WrapMode   imageWrapMode;
			private ImageFitStyle imageFitStyle;
			private TextureApplicationStyle _textureApplication;
			/// <summary>
			/// Starts at LightGrain here rather than from the template, matching the fixed value
			/// that ShouldSerializeTexture and ResetTexture use.
			/// </summary>
			private TexturePresets _texture = TexturePresets.LightGrain;
			/// <summary>
			/// Starts empty, so GetImage's length check skips file loading until a path is set.
			/// </summary>
			private string         _imagePath = "";
            /// <summary>
            /// Returned as is by GetBrush when ElementType is CustomBrush, so every caller shares
            /// this one instance.
            /// </summary>
            private System.Drawing.Brush _CustomBrush;
			/// <summary>
			/// Not set by initFields, so it starts at PenAlignment's zero value, Center, which
			/// matches the DefaultValue attribute on StrokeAlignment.
			/// </summary>
			private PenAlignment		_StrokeAlignment;

        #endregion Property Member variables

        #region Comparison

        /// <summary>
        /// Compares property by property with ==, so CustomBrush and FillImage match only when both
        /// refer to the same object or both are null, and Color values follow Color equality, which
        /// also tells a named color from an unnamed one with the same ARGB. paintElementB must not
        /// be null, since its members are read directly.
        /// </summary>
        public bool Match(PaintElement paintElementB)
        {
            PaintElement paintElementA = this;

            return
                paintElementA.CustomBrush == paintElementB.CustomBrush &&
                paintElementA.ElementType == paintElementB.ElementType &&
                paintElementA.Fill == paintElementB.Fill &&
                paintElementA.FillGradientStyle == paintElementB.FillGradientStyle &&
                paintElementA.FillImage == paintElementB.FillImage &&
                paintElementA.FillOpacity == paintElementB.FillOpacity &&
                paintElementA.FillStopColor == paintElementB.FillStopColor &&
                paintElementA.FillStopOpacity == paintElementB.FillStopOpacity &&
                paintElementA.Hatch == paintElementB.Hatch &&
                paintElementA.ImageFitStyle == paintElementB.ImageFitStyle &&
                paintElementA.ImagePath == paintElementB.ImagePath &&
                paintElementA.ImageWrapMode == paintElementB.ImageWrapMode &&
                paintElementA.Stroke == paintElementB.Stroke &&
                paintElementA.StrokeOpacity == paintElementB.StrokeOpacity &&
                paintElementA.StrokeWidth == paintElementB.StrokeWidth &&
                paintElementA.Texture == paintElementB.Texture &&
                paintElementA.TextureApplication == paintElementB.TextureApplication &&
                paintElementA.StrokeAlignment == paintElementB.StrokeAlignment;
                
        }

        #endregion

        #region Constructor

            /// <summary>
            /// Used when an appearance owns this element: the parent and property name go to the
            /// base class, and ShouldSerializeElementType later checks parentAppearance and
            /// appearanceProperty.
            /// </summary>
            internal PaintElement(ChartAppearance parent, string property):base(parent, property)
			{
				this.defaultPE = standardPE;
				this.initFields();
			}

			/// <summary>
			/// Standalone element with the standardPE values: Transparent colors, SolidFill type,
			/// black 1-pixel stroke and full opacity.
			/// </summary>
			public PaintElement()
			{
				this.defaultPE = standardPE;
				this.initFields();
			}

			/// <summary>
			/// Only the fill color changes; ElementType stays at the template's value, SolidFill
			/// for standardPE.
			/// </summary>
			public PaintElement( System.Drawing.Color fillColor)
			{
				this.defaultPE = standardPE;
				this.initFields();

				this.fill = fillColor;
			}

			/// <summary>
			/// FillStopColor is stored, but with the standard SolidFill type the brush code ignores
			/// it until ElementType becomes Hatch or Gradient.
			/// </summary>
			public PaintElement( System.Drawing.Color fillColor, System.Drawing.Color fillStopColor)
			{
				this.defaultPE = standardPE;
				this.initFields();

				this.fill = fillColor;
				this.fill_stop_color = fillStopColor;
			}

			/// <summary>
			/// Switches the element to Gradient so GetBrush blends fillColor into fillStopColor in
			/// the given style.
			/// </summary>
			public PaintElement( System.Drawing.Color fillColor, System.Drawing.Color fillStopColor, GradientStyle gradientStyle)
			{
				this.defaultPE = standardPE;
				this.initFields();

				this.elementType = PaintElementType.Gradient;
				this.fill = fillColor;
				this.fill_stop_color = fillStopColor;
				this.fill_gradient_style = gradientStyle;
			}

			/// <summary>
			/// Switches to Image; GetImage returns this image ahead of any ImagePath, and the brush
			/// code never disposes it.
			/// </summary>
			public PaintElement(System.Drawing.Image image)
			{
				this.defaultPE = standardPE;
				this.initFields();

				this.fill_image = image;
				this.elementType = PaintElementType.Image;
			}


			/// <summary>
			/// Sets each value through its public setter, so each assignment also calls
			/// UpdateParentProperty, and the FillStopOpacity given here replaces the 255 field
			/// initializer.
			/// </summary>
			public PaintElement( System.Drawing.Color fill,
								 System.Drawing.Color fillStopColor,
				                 byte fillOpacity,
				                 byte fillStopOpacity,
				                 GradientStyle fillGradientStyle,
				                 PaintElementType elementType)
			{
				this.defaultPE = standardPE;
				this.Fill = fill;
				this.FillStopColor = fillStopColor;
				this.FillOpacity = fillOpacity;
				this.FillStopOpacity = fillStopOpacity;
				this.FillGradientStyle = fillGradientStyle;
				this.ElementType = elementType;
			}

			/// <summary>
			/// Lets internal callers start from a different template; ShouldSerialize and Reset
			/// then measure against that template instead of standardPE.
			/// </summary>
			internal PaintElement(DefaultPaintElement defaultPETemplate)
			{
				this.defaultPE = defaultPETemplate;
				this.initFields();
			}

            /// <summary>
            /// Shows the element type name, for example "Gradient", wherever the object is rendered
            /// as text.
            /// </summary>
            public override string ToString()
            {
                return this.ElementType.ToString();
            }

		#endregion //Constructors

		#region Helper Methods

			/// <summary>
			/// Copies the template's values straight into the backing fields, bypassing the
			/// setters, so construction makes no UpdateParentProperty calls. Texture,
			/// TextureApplication, FillImage, ImagePath, CustomBrush and StrokeAlignment are not
			/// part of the template and keep their field initializers.
			/// </summary>
			private void initFields()
			{
				this.fill_stop_opacity = this.defaultPE.FillStopOpacity;
				this.fill_opacity = this.defaultPE.FillOpacity;
				this.stroke_opacity = this.defaultPE.StrokeOpacity;
				this.stroke_width = this.defaultPE.StrokeWidth;
				this.stroke = this.defaultPE.Stroke;
				this.shadow = this.defaultPE.Shadow;
				this.fill = this.defaultPE.Fill;
				this.fill_stop_color = this.defaultPE.FillStopColor;
				this.imageWrapMode = this.defaultPE.ImageWrapMode;
				this.hatch = this.defaultPE.Hatch;
				this.fill_gradient_style = this.defaultPE.FillGradientStyle;
				this.elementType = this.defaultPE.ElementType;
				this.imageFitStyle = this.defaultPE.ImageFitStyle;
			}

		#endregion //Helper Methods

		#region Designer Support

			/// <summary>
			/// Read only by GetTextureBrush, where Normal brightens the tint by each intensity and
			/// any other value inverts the table and darkens instead.
			/// </summary>
			[LocalizedDescription("SR_356")]
			[System.ComponentModel.DefaultValue(TextureApplicationStyle.Normal)]
			[BrowsableForPaintElementType(PaintElementType.Texture)]
			[NotifyParentProperty(true)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
			public Infragistics.UltraChart.Shared.Styles.TextureApplicationStyle TextureApplication
			{
				get { return this._textureApplication; }
				set 
				{ 
					this._textureApplication = value;
					this.UpdateParentProperty();
				}
			}

            /// <summary>
            /// Compared with the fixed Normal, not the template, since the template carries no
            /// texture values; the designer finds this method and ResetTextureApplication by their
            /// names.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
			protected bool ShouldSerializeTextureApplication()
			{
				return (this.TextureApplication != TextureApplicationStyle.Normal);
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			public void ResetTextureApplication()
			{
				this.TextureApplication = TextureApplicationStyle.Normal;
			}


			/// <summary>
			/// Selects a built-in intensity table for TextureValues.FromPreset, or CustomImage to
			/// derive the table from GetImage.
			/// </summary>
			[LocalizedDescription("SR_357")]
			[BrowsableForPaintElementType(PaintElementType.Texture)]
			[DefaultValue(TexturePresets.LightGrain)]
			[Editor("Infragistics.UltraChart.Resources.Editor.TextureEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
			[NotifyParentProperty(true)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
			public Infragistics.UltraChart.Shared.Styles.TexturePresets Texture
			{
				get { return this._texture; }
				set 
				{ 
					this._texture = value;
					UpdateParentProperty();
				}
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			protected bool ShouldSerializeTexture()
			{
				return (this.Texture != TexturePresets.LightGrain);
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			public void ResetTexture()
			{
				this.Texture = TexturePresets.LightGrain;
			}

			/// <summary>
			/// Read by both GetBrush overloads in the Image case: StretchedFit scales one copy to
			/// the bounds, Centered paints the image once in the middle, and Tiled or any other
			/// style tiles with ImageWrapMode.
			/// </summary>
			[LocalizedDescription("SR_244")]
			[WizardBrowsable(false)]
			[DefaultValue(ImageFitStyle.StretchedFit)]
			[BrowsableForPaintElementType(PaintElementType.Image)]
			[NotifyParentProperty(true)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
			public ImageFitStyle ImageFitStyle
			{
				get { return imageFitStyle; }
				set
				{
					imageFitStyle = value;
					this.UpdateParentProperty();
				}
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			protected bool ShouldSerializeImageFitStyle()
			{
				return imageFitStyle != this.defaultPE.ImageFitStyle;
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			public void ResetImageFitStyle()
			{
				this.imageFitStyle = this.defaultPE.ImageFitStyle;
			}

			/// <summary>
			/// Chooses the branch GetBrush takes; each other property matters only for the element
			/// types that read it.
			/// </summary>
			[LocalizedDescription("SR_221"),
			NotifyParentProperty(true),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
			public PaintElementType ElementType
			{
				get { return this.elementType; }
				set
				{
					this.elementType = value;
					this.UpdateParentProperty();
				}
			}

            /// <summary>
            /// For an element owned by an IconAppearance, or by the appearance property named
            /// GridPE, any type other than None is persisted even when it equals the template's, so
            /// a default SolidFill is still written; otherwise it is persisted only when it differs
            /// from the template.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
			protected bool ShouldSerializeElementType()
			{
				if(this.parentAppearance is IconAppearance && this.elementType != PaintElementType.None )
					return true;
				else if(this.appearanceProperty == "GridPE" && this.elementType != PaintElementType.None )
					return true;
				else
					return this.elementType != defaultPE.ElementType;
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			public void ResetElementType()
			{
				this.ElementType = this.defaultPE.ElementType;
			}

			/// <summary>
			/// Wrap mode passed to TextureBrush for tiled images and images with an unlisted fit
			/// style.
			/// </summary>
			[DefaultValue(System.Drawing.Drawing2D.WrapMode.Tile),
			LocalizedDescription("SR_222"),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
			WizardBrowsable(false),
			BrowsableForPaintElementType(PaintElementType.Image),
			NotifyParentProperty(true)]
			public System.Drawing.Drawing2D.WrapMode ImageWrapMode
			{
				get { return imageWrapMode; }
				set
				{
					imageWrapMode = value;
					this.UpdateParentProperty();
				}
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			protected bool ShouldSerializeImageWrapMode()
			{
				return imageWrapMode != this.defaultPE.ImageWrapMode;
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			public void ResetImageWrapMode()
			{
				this.ImageWrapMode = this.defaultPE.ImageWrapMode;
			}

			/// <summary>
			/// FillHatchStyle.None makes both GetBrush overloads return the shared transparent
			/// brush in the Hatch case.
			/// </summary>
			[LocalizedDescription("SR_223"),
			BrowsableForPaintElementType(PaintElementType.Hatch),
			DefaultValue(FillHatchStyle.None),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
			NotifyParentProperty(true),
			Editor("Infragistics.UltraChart.Resources.Editor.HatchEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
			public FillHatchStyle Hatch
			{
				get { return this.hatch; }
				set 
				{ 
					this.hatch = value;
					this.UpdateParentProperty();
				}
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			protected bool ShouldSerializeHatch()
			{
				return this.hatch != this.defaultPE.Hatch;
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			public void ResetHatch()
			{
				this.Hatch = this.defaultPE.Hatch;
			}

			/// <summary>
			/// Base color for solid fills, gradient starts, hatch lines, path-gradient centers and
			/// texture tints; GetBrush replaces its alpha with FillOpacity.
			/// </summary>
			[LocalizedDescription("SR_224"),
			BrowsableForPaintElementType(PaintElementType.SolidFill | PaintElementType.Hatch | PaintElementType.Gradient | PaintElementType.Texture),
			NotifyParentProperty(true),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
			Browsable(true)]
			public System.Drawing.Color Fill
			{
				get { return this.fill; }
				set
				{
					this.fill = value;
					this.UpdateParentProperty();
				}
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			protected bool ShouldSerializeFill()
			{
				return this.fill != defaultPE.Fill;
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			public void ResetFill()
			{
				this.Fill = this.defaultPE.Fill;
			}

            /// <summary>
            /// Hidden from the grid, and ShouldSerializeCustomBrush always returns false, so a live
            /// brush never reaches designer code or ToXml.
            /// </summary>
            [LocalizedDescription("SR_264")]
			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public System.Drawing.Brush CustomBrush
			{
				get { return this._CustomBrush; }
				set { this._CustomBrush = value; }
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			protected bool ShouldSerializeCustomBrush()
			{
				return false;
			}

			/// <summary>
			/// End color of linear gradients, boundary color of path gradients and background of
			/// hatches.
			/// </summary>
			[LocalizedDescription("SR_225"),
			BrowsableForPaintElementType(PaintElementType.Hatch | PaintElementType.Gradient),
			NotifyParentProperty(true),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
			DefaultValue(typeof(System.Drawing.Color), "Transparent")]
			public System.Drawing.Color FillStopColor
			{
				get { return this.fill_stop_color; }
				set
				{
					this.fill_stop_color = value;
					this.UpdateParentProperty();
				}
			}

            /// <summary>
            /// The designer calls this to decide whether to persist the value; comparing with the
            /// template keeps template defaults out of generated code.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
			protected bool ShouldSerializeFillStopColor()
			{
				return this.fill_stop_color != defaultPE.FillStopColor;
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			public void ResetFillStopColor()
			{
				this.FillStopColor = this.defaultPE.FillStopColor;
			}


			/// <summary>
			/// Alpha for FillStopColor; when it and FillOpacity are both 0, the path overload
			/// returns the transparent brush for Gradient and Hatch.
			/// </summary>
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
			LocalizedDescription("SR_226"),
			DefaultValue((byte)255),
			Editor("Infragistics.UltraChart.Resources.Editor.OpacityEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)),
			BrowsableForPaintElementType(PaintElementType.Hatch | PaintElementType.Gradient),
			NotifyParentProperty(true)]
			public byte FillStopOpacity
			{
				get { return this.fill_stop_opacity; }
				set
				{
					this.fill_stop_opacity = value;
					this.UpdateParentProperty();
				}
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			protected bool ShouldSerializeFillStopOpacity()
			{
				return this.fill_stop_opacity != this.defaultPE.FillStopOpacity;
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			public void ResetFillStopOpacity()
			{
				this.FillStopOpacity = this.defaultPE.FillStopOpacity;
			}


			/// <summary>
			/// Has no DefaultValue attribute, so persistence rests on ShouldSerializeFillOpacity
			/// comparing with the template; a value of 0 makes Texture elements transparent in the
			/// path overload.
			/// </summary>
			[NotifyParentProperty(true),
			BrowsableForPaintElementType(PaintElementType.SolidFill | PaintElementType.Hatch | PaintElementType.Gradient | PaintElementType.Texture),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
			Editor("Infragistics.UltraChart.Resources.Editor.OpacityEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)),
			LocalizedDescription("SR_227")]
			public byte FillOpacity
			{
				get { return this.fill_opacity; }
				set
				{
					this.fill_opacity = value;
					this.UpdateParentProperty();
				}
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			protected bool ShouldSerializeFillOpacity()
			{
				return this.fill_opacity != this.defaultPE.FillOpacity;
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			public void ResetFillOpacity()
			{
				this.FillOpacity = this.defaultPE.FillOpacity;
			}

			/// <summary>
			/// Selects the gradient shape in GetBrush; Default shares the backward-diagonal blend
			/// and None falls back to a solid fill.
			/// </summary>
			[LocalizedDescription("SR_229"),
			Editor("Infragistics.UltraChart.Resources.Editor.GradientEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)),
			DefaultValue(GradientStyle.None),
			BrowsableForPaintElementType(PaintElementType.Gradient),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
			NotifyParentProperty(true)]
			public GradientStyle FillGradientStyle
			{
				get { return this.fill_gradient_style; }
				set
				{
					this.fill_gradient_style = value;
					this.UpdateParentProperty();
				}
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			protected bool ShouldSerializeFillGradientStyle()
			{
				return this.fill_gradient_style != this.defaultPE.FillGradientStyle;
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			public void ResetFillGradientStyle()
			{
				this.FillGradientStyle = this.defaultPE.FillGradientStyle;
			}

			/// <summary>
			/// An assigned image takes priority over ImagePath in GetImage.
			/// </summary>
			[WizardBrowsable(false),
            LocalizedDescription("SR_265"),
			BrowsableForPaintElementType(PaintElementType.Image | PaintElementType.Texture),
			WebBrowsable(false)]
			[Browsable(true),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
			public System.Drawing.Image FillImage
			{
				get { return this.fill_image; }
				set 
				{ 
					this.fill_image = value;
					this.UpdateParentProperty();
				}
			}

			/// <summary>
			/// File path that GetImage loads anew on each brush request while FillImage is null; it
			/// carries Browsable(false), so ToXml does not write it.
			/// </summary>
			[NotifyParentProperty(true),
			WizardBrowsable(false),
			Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor)),
			DefaultValue(""),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
			WinBrowsable(false),
			Browsable(false)]
			public string ImagePath
			{
				get { return this._imagePath; }
				set
				{
					this._imagePath = value;
				}
			}

			/// <summary>
			/// Returns FillImage when set; otherwise loads ImagePath from disk, giving a new Image
			/// that the caller owns and disposes, or null when the path is null or empty. Callers
			/// tell the two cases apart by comparing the result with FillImage.
			/// </summary>
			private Image GetImage()
			{
				if (FillImage != null)
				{
					return FillImage;
				}
				else
				{
					if (ImagePath != null && ImagePath.Length > 0)
					{
						try
						{
							return Image.FromFile(_imagePath);
						}
						catch(System.ArgumentException ex)
						{
							// Errors raised inside Image loading, such as an unreadable format,
							// which Image.FromFile reports as OutOfMemoryException, or a missing
							// file, become an InvalidOperationException with a localized message;
							// the same exception types raised elsewhere are thrown again.
							if(ex.TargetSite  != null && ex.TargetSite.DeclaringType == typeof(System.Drawing.Image))
								throw new System.InvalidOperationException(SR.GetString("SR_377"));
							else
								throw ex;
						}
						catch(System.OutOfMemoryException ex1)
						{
							if(ex1.TargetSite  != null && ex1.TargetSite.DeclaringType == typeof(System.Drawing.Image))
								throw new System.InvalidOperationException(SR.GetString("SR_377"));
							else
								throw ex1;
						}
						catch(System.IO.FileNotFoundException ex2)
						{
							if(ex2.TargetSite  != null && ex2.TargetSite.DeclaringType == typeof(System.Drawing.Image))
								throw new System.InvalidOperationException(SR.GetString("SR_377"));
							else
								throw ex2;
						}
					}
				}
				// Reached only with no FillImage and a null or empty ImagePath.
				return null;
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			protected bool ShouldSerializeFillImage()
			{
				// Any assigned image is persisted, since the template holds no image to compare
				// with.
				return this.fill_image != null;
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			protected bool ShouldSerializeImagePath()
			{
				// Compared with the empty string, which matches the field initializer and the
				// DefaultValue attribute.
				return ImagePath != "";
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			public void ResetFillImage()
			{
				this.fill_image = null;
			}

			[LocalizedDescription("SR_228"),
			BrowsableForPaintElementType(PaintElementType.SolidFill | PaintElementType.Image | PaintElementType.Hatch | PaintElementType.Gradient | PaintElementType.Texture),
			NotifyParentProperty(true),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
			DefaultValue(typeof(System.Drawing.Color), "Black")]
			public System.Drawing.Color Stroke
			{
				get { return this.stroke; }
				set
				{
					this.stroke = value;
					this.UpdateParentProperty();
				}
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			protected bool ShouldSerializeStroke()
			{
				return this.stroke != this.defaultPE.Stroke;
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			public void ResetStroke()
			{
				this.Stroke = this.defaultPE.Stroke;
			}

			[LocalizedDescription("SR_230"),
			DefaultValue((byte)255),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
			NotifyParentProperty(true),
			Editor("Infragistics.UltraChart.Resources.Editor.OpacityEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)),
			BrowsableForPaintElementType(PaintElementType.SolidFill | PaintElementType.Image | PaintElementType.Hatch | PaintElementType.Gradient | PaintElementType.Texture)]
			public byte StrokeOpacity
			{
				get { return this.stroke_opacity; }
				set
				{
					this.stroke_opacity = value;
					this.UpdateParentProperty();
				}
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			protected bool ShouldSerializeStrokeOpacity()
			{
				return this.stroke_opacity != this.defaultPE.StrokeOpacity;
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			public void ResetStrokeOpacity()
			{
				this.StrokeOpacity = this.defaultPE.StrokeOpacity;
			}

			[LocalizedDescription("SR_231"),
			DefaultValue(1),
			BrowsableForPaintElementType(PaintElementType.SolidFill | PaintElementType.Image | PaintElementType.Hatch | PaintElementType.Gradient | PaintElementType.Texture),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
			NotifyParentProperty(true),
			Editor("Infragistics.UltraChart.Resources.Editor.LineThicknessEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
			public int StrokeWidth
			{
				get { return this.stroke_width; }
				set
				{
					// Negative widths are ignored without error: setting -1 keeps the previous
					// width and skips UpdateParentProperty.
					if (value >= 0)
					{
						this.stroke_width = value;
						this.UpdateParentProperty();
					}
				}
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			protected bool ShouldSerializeStrokeWidth()
			{
				return this.stroke_width != this.defaultPE.StrokeWidth;
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			public void ResetStrokeWidth()
			{
				this.StrokeWidth = this.defaultPE.StrokeWidth;
			}

			/// <summary>
			/// Hidden and marked obsolete; ShouldSerializeShadow returns false so the value is
			/// never persisted, and no brush or pen code in this class reads it.
			/// </summary>
			[LocalizedDescription("SR_266")]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[NotifyParentProperty(true)]
			[Browsable(false)]
			[System.Obsolete("PaintElement.Shadow is obsolete.  Please use a shadow Effect or a custom layer to create shadows.")]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public bool Shadow
			{
				get { return this.shadow; }
				set
				{
					this.shadow = value;
					this.UpdateParentProperty();
				}
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			protected bool ShouldSerializeShadow()
			{
				return false;
			}

            [EditorBrowsable(EditorBrowsableState.Never)]
			public void ResetShadow()
			{
				this.Shadow = this.defaultPE.Shadow;
			}

			[NotifyParentProperty(true),
			DefaultValue(PenAlignment.Center)]
			public virtual System.Drawing.Drawing2D.PenAlignment StrokeAlignment
			{
				get
				{
					return this._StrokeAlignment;
				}
				set
				{
					this._StrokeAlignment = value;
				}
			}

			[EditorBrowsable(EditorBrowsableState.Advanced)]
			public bool ShouldSerialize()
			{
				// True when any listed property differs from its baseline, which lets an owner
				// skip the whole element when none has changed.
				if (this.ShouldSerializeElementType() ||
					this.ShouldSerializeFill() ||
					this.ShouldSerializeFillGradientStyle() ||
					this.ShouldSerializeFillOpacity() ||
					this.ShouldSerializeFillStopColor() ||
					this.ShouldSerializeStrokeWidth() ||
					this.ShouldSerializeStrokeOpacity() ||
					this.ShouldSerializeStroke() ||
					this.ShouldSerializeHatch() ||
					this.ShouldSerializeImageWrapMode() ||
					this.ShouldSerializeShadow() ||
					this.ShouldSerializeTexture() ||
					this.ShouldSerializeTextureApplication() ||
					this.ShouldSerializeCustomBrush())
				{
					return true;
				}
				else
					return false;
			}

			[EditorBrowsable(EditorBrowsableState.Advanced)]
			public void ResetAll()
			{
				// Each of these Reset methods goes through a property setter, so a full reset can
				// trigger one UpdateParentProperty call per property.
				this.ResetElementType();
				this.ResetFill();
				this.ResetFillGradientStyle();
				this.ResetFillOpacity();
				this.ResetFillStopColor();
				this.ResetStrokeWidth();
				this.ResetStrokeOpacity();
				this.ResetStroke();
				this.ResetHatch();
				this.ResetImageWrapMode();
				this.ResetShadow();
			}
#endregion //Designer Support

		#region Static Methods

            /// <summary>
            /// Get a GDI+ pen based on the attributes of a PaintElement
            /// </summary>
            /// <param name="ele"></param>
            /// <returns></returns>
            public static System.Drawing.Pen GetPen(PaintElement ele)
            {
                // Builds a new Pen from Stroke and StrokeWidth; the caller owns the pen and
                // disposes it.
                System.Drawing.Pen retVal = new System.Drawing.Pen(ele.stroke, (float)ele.stroke_width);
                
                return retVal;
            }


            /// <summary>
            /// Builds a bitmap sized from the chosen intensity table, tints each pixel from
            /// fillColor by that pixel's intensity, and wraps the bitmap in a TextureBrush. The
            /// alpha of fillColor is not used: every pixel takes FillOpacity.
            /// </summary>
            private static System.Drawing.Brush GetTextureBrush(System.Drawing.Color fillColor, PaintElement ele)
            {
                byte[,] texture;
                // CustomImage derives the intensities from GetImage; with no image the element
                // falls back to a plain SolidBrush in fillColor.
                if (ele.Texture == TexturePresets.CustomImage)
                {
                    System.Drawing.Image img = ele.GetImage();
                    if (img == null)
                    {
                        return new System.Drawing.SolidBrush(fillColor);
                    }

                    if (ele.TextureApplication == TextureApplicationStyle.Normal)
                    {
                        // The image is cast with as, so FromImage receives null for an Image that
                        // is not a Bitmap.
                        texture = TextureValues.FromImage(img as System.Drawing.Bitmap);
                    }
                    else
                    {
                        // Any application style other than Normal flips the table before tinting.
                        texture = TextureValues.Invert(TextureValues.FromImage(img as System.Drawing.Bitmap));
                    }
                    // A file-loaded image is needed only to build the table and is disposed here;
                    // FillImage stays with the element.
                    if (img != ele.FillImage)
                        img.Dispose();
                }
                else
                {
                    if (ele.TextureApplication == TextureApplicationStyle.Normal)
                    {
                        texture = TextureValues.FromPreset(ele.Texture);
                    }
                    else
                    {
                        texture = TextureValues.Invert(TextureValues.FromPreset(ele.Texture));
                    }
                }

                // Table indexing is [y, x], so dimension 1 supplies the width and dimension 0 the
                // height.
                int width = texture.GetUpperBound(1);
                int height = texture.GetUpperBound(0);

                System.Drawing.Bitmap buff = new System.Drawing.Bitmap(width, height);
                
                if (ele.TextureApplication == TextureApplicationStyle.Normal)
                {
                    //Shift down to see the texture better
                    byte minComponentIntensity = System.Math.Min(fillColor.R, System.Math.Min(fillColor.G, fillColor.B));
                    // Lowers every channel by the smallest one so the darkest channel reaches 0,
                    // leaving headroom for the intensities added below. Example: fill (200, 150,
                    // 100) becomes (100, 50, 0).
                    fillColor = System.Drawing.Color.FromArgb(ele.FillOpacity, fillColor.R - minComponentIntensity, fillColor.G - minComponentIntensity, fillColor.B - minComponentIntensity);
                    for (int y = 0; y < height; y++)
                    {
                        for (int x = 0; x < width; x++)
                        {
                            byte intensity = texture[y, x];

                            // Each intensity is added and capped at 255; with base (100, 50, 0)
                            // and intensity 30 the pixel becomes (130, 80, 30).
                            int R = System.Math.Min(fillColor.R + intensity, 255);
                            int G = System.Math.Min(fillColor.G + intensity, 255);
                            int B = System.Math.Min(fillColor.B + intensity, 255);
                            buff.SetPixel(x, y, System.Drawing.Color.FromArgb(ele.FillOpacity, R, G, B));
                        }
                    }
                }
                else
                {
                    //Shift up the texture to see the exturer better
                    byte minComponentIntensity = (byte)System.Math.Min(255 - fillColor.R, System.Math.Min(255 - fillColor.G, 255 - fillColor.B));

                    // Raises every channel by the largest headroom that keeps all three within
                    // 255, so the brightest channel reaches 255. Example: fill (200, 150, 100) has
                    // headroom 55 and becomes (255, 205, 155).
                    fillColor = System.Drawing.Color.FromArgb(ele.FillOpacity, fillColor.R + minComponentIntensity, fillColor.G + minComponentIntensity, fillColor.B + minComponentIntensity);

                    for (int y = 0; y < height; y++)
                    {
                        for (int x = 0; x < width; x++)
                        {
                            byte intensity = texture[y, x];

                            // Intensities are subtracted and floored at 0; intensity 30 turns
                            // (255, 205, 155) into (225, 175, 125).
                            int R = System.Math.Max(fillColor.R - intensity, 0);
                            int G = System.Math.Max(fillColor.G - intensity, 0);
                            int B = System.Math.Max(fillColor.B - intensity, 0);
                            buff.SetPixel(x, y, System.Drawing.Color.FromArgb(ele.FillOpacity, R, G, B));
                        }
                    }
                }

                // No transform is applied, so the texture tiles from the origin of the drawing
                // surface rather than from the shape.
                return new System.Drawing.TextureBrush(buff);
            }

			/// <summary>
			/// Get a GDI+ Brush based on the attributes of a PaintElement
			/// </summary>
			/// <param name="ele"></param>
			/// <param name="path"></param>
			/// <returns></returns>
			public static System.Drawing.Brush GetBrush(PaintElement ele, System.Drawing.Drawing2D.GraphicsPath path)
			{
				// Builds a brush that covers the bounds of path, which must not be null. Ownership
				// differs by branch: transparent results are the shared Brushes.Transparent,
				// CustomBrush returns the element's own brush, and the other branches create a new
				// brush.
				System.Drawing.Brush brush = null;
                System.Drawing.Drawing2D.GraphicsPath newPath = null;
				// Alpha comes entirely from FillOpacity and FillStopOpacity, replacing whatever
				// alpha Fill and FillStopColor carry.
				System.Drawing.Color fillColor = System.Drawing.Color.FromArgb(ele.FillOpacity, ele.Fill);
				System.Drawing.Color fillStopColor = System.Drawing.Color.FromArgb(ele.FillStopOpacity, ele.FillStopColor);
				System.Drawing.RectangleF rectOfGraphic = path.GetBounds();

                // Shapes under 2 pixels in either direction get no paint, which also keeps empty
                // bounds away from LinearGradientBrush, which rejects an empty rectangle.
                if (rectOfGraphic.Width < 2 || rectOfGraphic.Height < 2)
                {
                    return System.Drawing.Brushes.Transparent;
                }

				// Scales the Elliptical bounds so that the ellipse reaches the rectangle's
				// corners.
				double  scaleRatio = System.Math.Sqrt(2.0);
				System.Drawing.SolidBrush solidBrush;
				PaintElementType elementType = ele.ElementType;

				switch (elementType)
				{
					// Unlike the rectangle overload, None still paints the fill color here.
					case (PaintElementType.None):
					{
						if (fillColor.A == 0)
						{
							return System.Drawing.Brushes.Transparent;
						}
						solidBrush = new System.Drawing.SolidBrush(fillColor);
						// brush stays null in this case, so the check after the switch returns a
						// new SolidBrush in fillColor.
						break;
					}
					case (PaintElementType.SolidFill):
					{
						if (fillColor.A == 0)
						{
							return System.Drawing.Brushes.Transparent;
						}
						solidBrush = new System.Drawing.SolidBrush(fillColor);
						break;
					}
					case (PaintElementType.Gradient):
					{
						// Opacities are bytes, so this holds only when both are exactly 0.
						if (ele.FillOpacity <= 0 && ele.FillStopOpacity <= 0)
						{
							return System.Drawing.Brushes.Transparent;
						}
						GradientStyle decoratedFillGradientStyle = ele.FillGradientStyle;
						switch (decoratedFillGradientStyle)
						{
							case GradientStyle.Default:
							case GradientStyle.BackwardDiagonal:
							{
								brush = new System.Drawing.Drawing2D.LinearGradientBrush(rectOfGraphic, fillColor,
									fillStopColor, System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal);
								break;
							}
							case GradientStyle.None:
							{
								// A gradient element with style None paints a plain fill and
								// ignores the stop color.
								return new System.Drawing.SolidBrush(fillColor);
							}
							case GradientStyle.Vertical:
							{
								brush = new System.Drawing.Drawing2D.LinearGradientBrush(rectOfGraphic, fillColor,
									fillStopColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
								break;
							}
							case GradientStyle.Horizontal:
							{
								brush = new System.Drawing.Drawing2D.LinearGradientBrush(rectOfGraphic, fillColor,
									fillStopColor, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
								break;
							}
							case GradientStyle.ForwardDiagonal:
							{
								brush = new System.Drawing.Drawing2D.LinearGradientBrush(rectOfGraphic, fillColor,
									fillStopColor, System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal);
								break;
							}
							case GradientStyle.HorizontalBump:
							{
								// Angle 0 with SetBlendTriangularShape(0.5, 1) puts FillStopColor
								// at full strength down the middle and fades to Fill at the left
								// and right edges; VerticalBump does the same at 90 degrees, from
								// top to bottom.
								brush = new System.Drawing.Drawing2D.LinearGradientBrush(rectOfGraphic, fillColor,
									fillStopColor, 0, true);
								((System.Drawing.Drawing2D.LinearGradientBrush)brush).SetBlendTriangularShape(0.5f, 1.0f);
								break;
							}
							case GradientStyle.VerticalBump:
							{
								brush = new System.Drawing.Drawing2D.LinearGradientBrush(rectOfGraphic, fillColor,
									fillStopColor, 90, true);
								((System.Drawing.Drawing2D.LinearGradientBrush)brush).SetBlendTriangularShape(0.5f, 1.0f);
								break;
							}
							case GradientStyle.Circular:
							{
                                // Circle centered on the bounds whose diameter is the bounds'
                                // diagonal plus 2, so it encloses the rectangle's corners and the
                                // path gradient covers the whole shape. Example: 30 by 40 bounds
                                // give a diagonal of 50 and a diameter of 52; inflating by 11 and
                                // 6 on each side yields a 52 by 52 circle.
                                newPath = new System.Drawing.Drawing2D.GraphicsPath();
								double    diagonalLength = (double)System.Math.Sqrt(rectOfGraphic.Width * rectOfGraphic.Width
									+ rectOfGraphic.Height * rectOfGraphic.Height);
								int    diameter = (int)diagonalLength + 2;
								// Bounds are truncated to integers before inflating, so fractional
								// positions and sizes shift the circle by up to a pixel.
								System.Drawing.Rectangle	adjustedCircleBounds = new System.Drawing.Rectangle(
									 (int)rectOfGraphic.X, (int)rectOfGraphic.Y,
									 (int)rectOfGraphic.Width, (int)rectOfGraphic.Height );
								adjustedCircleBounds.Inflate((diameter - (int)rectOfGraphic.Width) / 2,
									(diameter - (int)rectOfGraphic.Height) / 2);
                                newPath.AddEllipse(adjustedCircleBounds);
								brush = GetPathGradientBrush(newPath, fillColor, fillStopColor, rectOfGraphic);
								break;
							}
							case GradientStyle.Rectangular:
							{
								// The blend runs from the center of the bounds out to the
								// rectangle's own edges.
								newPath = new System.Drawing.Drawing2D.GraphicsPath();
								newPath.AddRectangle(rectOfGraphic);
								brush = GetPathGradientBrush(newPath, fillColor, fillStopColor, rectOfGraphic);
								break;
							}
							case GradientStyle.Elliptical:
							{
								newPath = new System.Drawing.Drawing2D.GraphicsPath();
								System.Drawing.Rectangle	adjustedEllipseBounds = new System.Drawing.Rectangle(
									(int)rectOfGraphic.X, (int)rectOfGraphic.Y,
									(int)rectOfGraphic.Width, (int)rectOfGraphic.Height );
								// Axes scaled by the square root of 2 make the ellipse pass
								// through the rectangle's corners, and the extra 2 pixels add a
								// margin. Example: 30 by 40 bounds give 44 by 58, an inflation of
								// 7 and 9 on each side.
								int    scaledHeight = (int)(rectOfGraphic.Height * scaleRatio) + 2;
								int    scaledWidth = (int)(rectOfGraphic.Width * scaleRatio) + 2;
								adjustedEllipseBounds.Inflate((scaledWidth - (int)rectOfGraphic.Width) / 2, (scaledHeight - (int)rectOfGraphic.Height) / 2);
								newPath.AddEllipse(adjustedEllipseBounds);
								brush = GetPathGradientBrush(newPath, fillColor, fillStopColor, rectOfGraphic);
								break;
							}
						}
						break;
					}
                    case (PaintElementType.CustomBrush):
					{
						// The element's own brush is returned as is, null if none was set, and
						// stays shared with the element.
						return ele.CustomBrush;
					}
					case (PaintElementType.Image):
					{
						// May load a new image from ImagePath; the finally block disposes such an
						// image after the brush is built.
						System.Drawing.Image image = ele.GetImage();

						if (image == null)
						{
							return System.Drawing.Brushes.Transparent;
						}
						
						// The matrix is created before the try so that the finally block can
						// always dispose it.
						System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
						try
						{
							// Translating to the bounds' origin anchors the texture at the shape's
							// top-left corner instead of the surface origin.
							matrix.Translate( rectOfGraphic.X, rectOfGraphic.Y );

							switch (ele.ImageFitStyle)
							{
								case (ImageFitStyle.Tiled):
								{
									brush = new System.Drawing.TextureBrush(image, ele.ImageWrapMode);
									break;
								}
								case (ImageFitStyle.StretchedFit):
								{
									System.Drawing.TextureBrush textureBrush = new System.Drawing.TextureBrush(image);
									// Matrix.Scale prepends by default, so scaling applies before
									// the translation. Example: a 100 by 50 image in 200 by 100
									// bounds scales by 2 and 2, so one copy fills the shape.
									float scaleX = (float)rectOfGraphic.Width / (float)image.Width;
									float scaleY = (float)rectOfGraphic.Height / (float)image.Height;
									matrix.Scale(scaleX, scaleY);
									brush = textureBrush;
									break;
								}
								case (ImageFitStyle.Centered):
								{
									// Draws the image once, centered, into a bitmap the size of
									// the bounds; the resolution is copied so that DrawImage at a
									// point keeps the image's pixel size. Example: an 80 by 40
									// image in 200 by 100 bounds is drawn at (60, 30), while a
									// larger image gets a negative offset and is cropped.
									System.Drawing.Bitmap bmp = new System.Drawing.Bitmap((int)rectOfGraphic.Width, (int)rectOfGraphic.Height);
									bmp.SetResolution(image.HorizontalResolution, image.VerticalResolution);
									System.Drawing.Graphics g2 = System.Drawing.Graphics.FromImage(bmp);

									System.Drawing.Point topLeft = new System.Drawing.Point((int)rectOfGraphic.Width / 2 - image.Width / 2,
										(int)rectOfGraphic.Height / 2 - image.Height / 2);

									g2.DrawImage(image, topLeft);
									brush = new System.Drawing.TextureBrush(bmp);
									break;
								}
								default:
								{
									brush = new System.Drawing.TextureBrush(image, ele.ImageWrapMode);
									break;
								}
							}
							((System.Drawing.TextureBrush)brush).MultiplyTransform(matrix);
						}
						finally
						{
							// Disposes the matrix and any file-loaded image; FillImage is left
							// with the element.
							if (matrix != null)
							{
								matrix.Dispose();
							}
							if (image != ele.FillImage)
							{
								image.Dispose();
							}
						}
						break;
					}
					case (PaintElementType.Texture):
					{
						// With FillOpacity 0 every texture pixel would be invisible, since each
						// takes that alpha.
						if (ele.FillOpacity > 0)
						{
							return GetTextureBrush(fillColor, ele);
						}
						else
						{
							return System.Drawing.Brushes.Transparent;
						}
					}
					case (PaintElementType.Hatch):
					{
						if (ele.Hatch == FillHatchStyle.None || (ele.FillOpacity <= 0 && ele.FillStopOpacity <= 0))
						{
							return System.Drawing.Brushes.Transparent;
						}
						// is the cast to hatch style of an int that is the number of shades to shift the color the hatch style allows
						int hatchStyle = System.Math.Max((int)ele.Hatch - 2, 0);
						// Fill draws the hatch lines and FillStopColor fills the background
						// between them.
						return new System.Drawing.Drawing2D.HatchBrush((System.Drawing.Drawing2D.HatchStyle)hatchStyle, fillColor, 
							fillStopColor);
					}
					default:
					{
						if (fillColor.A == 0)
						{
							return System.Drawing.Brushes.Transparent;
						}
						return new System.Drawing.SolidBrush(fillColor);
					}
				}

				// Reached by None, SolidFill and any gradient style the inner switch does not
				// list, all of which leave brush null.
				if (brush == null)
				{
					brush = new System.Drawing.SolidBrush(fillColor);
				}
				return brush;
			}

            /// <summary>
            /// Fills graphicsPath with a radial blend: the single surround color FillStopColor
            /// applies to every boundary point and fades to Fill at the center of rectOfGraphic.
            /// </summary>
            private static System.Drawing.Drawing2D.PathGradientBrush GetPathGradientBrush(System.Drawing.Drawing2D.GraphicsPath graphicsPath, System.Drawing.Color fillColor, System.Drawing.Color fillStopColor, System.Drawing.RectangleF rectOfGraphic)
			{
				System.Drawing.Drawing2D.PathGradientBrush pgb = new System.Drawing.Drawing2D.PathGradientBrush(graphicsPath);
				pgb.CenterColor = fillColor;
				pgb.SurroundColors = new System.Drawing.Color[]{fillStopColor};
				pgb.CenterPoint = new System.Drawing.PointF(rectOfGraphic.Left + rectOfGraphic.Width / 2,
					rectOfGraphic.Top + rectOfGraphic.Height / 2);
				return pgb;
			}

			/// <summary>
			/// Get a GDI+ Brush based on the attributes of a PaintElement
			/// </summary>
			/// <param name="ele"></param>
			/// <param name="rect"></param>
			/// <returns></returns>
			public static System.Drawing.Brush GetBrush(PaintElement ele,
				System.Drawing.Rectangle rect)
			{
				// Integer-rectangle counterpart of the path overload; it applies opacity
				// differently, treats None as transparent and runs no opacity checks for Gradient,
				// Hatch and Texture.
				System.Drawing.Brush brush = null;
				System.Drawing.Color fillColor = ele.Fill;
				System.Drawing.Color fillStopColor = ele.FillStopColor;
				// Opacity is applied only to real colors: Color.Transparent is ARGB 0x00FFFFFF, so
				// giving it FillOpacity 255 would make it opaque white. Leaving Transparent and
				// Empty untouched also lets the SolidFill test below still recognize them.
				if (fillColor != System.Drawing.Color.Transparent && fillColor != System.Drawing.Color.Empty)
				{
					fillColor = System.Drawing.Color.FromArgb(ele.FillOpacity, fillColor);
				}
				if (fillStopColor != System.Drawing.Color.Transparent && fillStopColor != System.Drawing.Color.Empty)
				{
					fillStopColor = System.Drawing.Color.FromArgb(ele.FillStopOpacity, fillStopColor);
				}

				// Rectangles under 2 pixels wide or high get the shared transparent brush and skip
				// the switch.
				if (rect.Width < 2 || rect.Height < 2)
				{
					brush = System.Drawing.Brushes.Transparent;
				}
				else
				{
					double  scaleRatio = System.Math.Sqrt(2.0);
					System.Drawing.SolidBrush solidBrush;
					PaintElementType elementType = ele.ElementType;
					switch (elementType)
					{
						case (PaintElementType.None):
						{
							// None paints nothing here, unlike the path overload.
							return System.Drawing.Brushes.Transparent;
						}
						case (PaintElementType.SolidFill):
						{
							// Matches only an untouched Color.Transparent; a fill whose
							// FillOpacity is 0 still yields a new SolidBrush with alpha 0.
							if (fillColor == System.Drawing.Color.Transparent)
							{
								return System.Drawing.Brushes.Transparent;
							}
							solidBrush = new System.Drawing.SolidBrush(fillColor);
							break;
						}
						case (PaintElementType.Gradient):
						{
							GradientStyle gradientStyle = ele.fill_gradient_style;
							switch (gradientStyle)
							{
								case GradientStyle.Default:
								case GradientStyle.BackwardDiagonal:
								{
									brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, fillColor,
										fillStopColor, System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal);
									break;
								}
								// Style None leaves brush null, and the check after the switch
								// supplies a solid fill.
								case GradientStyle.None:
								{
									break;
								}
								case GradientStyle.Vertical:
								{
									brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, fillColor,
										fillStopColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
									break;
								}
								case GradientStyle.Horizontal:
								{
									brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, fillColor,
										fillStopColor, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
									break;
								}
								case GradientStyle.ForwardDiagonal:
								{
									brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, fillColor,
										fillStopColor, System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal);
									break;
								}
								case GradientStyle.HorizontalBump:
								{
									brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, fillColor,
										fillStopColor, 0, true);
									((System.Drawing.Drawing2D.LinearGradientBrush)brush).SetBlendTriangularShape(0.5f, 1.0f);
									break;
								}
								case GradientStyle.VerticalBump:
								{
									brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, fillColor,
										fillStopColor, 90, true);
									((System.Drawing.Drawing2D.LinearGradientBrush)brush).SetBlendTriangularShape(0.5f, 1.0f);
									break;
								}
								case GradientStyle.Circular:
								case GradientStyle.Rectangular:
								case GradientStyle.Elliptical:
								{
                                    System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
									switch (ele.fill_gradient_style)
									{

										case (GradientStyle.Circular):
										{
											// Same enclosing circle as the path overload, built
											// from integer sizes: a 30 by 40 rectangle gives
											// diameter 52 and a 52 by 52 circle.
											double diagonalLength = (double)System.Math.Sqrt(rect.Width * rect.Width
												+ rect.Height * rect.Height);
											int diameter = (int)diagonalLength + 2;
											System.Drawing.Rectangle	adjustedCircleBounds = rect;
											adjustedCircleBounds.Inflate((diameter - rect.Width) / 2,
												(diameter - rect.Height) / 2);
											path.AddEllipse(adjustedCircleBounds);
											break;
										}
										case (GradientStyle.Rectangular):
										{
											path.AddRectangle(rect);
											break;
										}
										case (GradientStyle.Elliptical):
										{
											System.Drawing.Rectangle adjustedEllipseBounds = rect;
											// Same square-root-of-2 scaling as the path overload:
											// a 30 by 40 rectangle gives a 44 by 58 ellipse.
											int scaledHeight = (int)(rect.Height * scaleRatio) + 2;
											int scaledWidth = (int)(rect.Width * scaleRatio) + 2;
											adjustedEllipseBounds.Inflate((scaledWidth - rect.Width) / 2, (scaledHeight - rect.Height) / 2);
											path.AddEllipse(adjustedEllipseBounds);
											break;
										}
										default:
										{
											return new System.Drawing.SolidBrush(fillColor);
										}
									}
									System.Drawing.Drawing2D.PathGradientBrush pgb = new System.Drawing.Drawing2D.PathGradientBrush(path);

									brush = pgb;
									pgb.CenterColor = fillColor;
									pgb.SurroundColors = new System.Drawing.Color[]{fillStopColor};
									// The center uses integer division, so for a 31-pixel-wide
									// rectangle at x 0 it falls at 15.
									pgb.CenterPoint = new System.Drawing.Point((rect.Left + rect.Width / 2), (rect.Top + rect.Height / 2));

									break;
								}
							}
							break;
						}
						case (PaintElementType.CustomBrush):
						{
							return ele.CustomBrush;
						}
						case (PaintElementType.Image):
						{
							// Same fit handling as the path overload, except that Tiled has no
							// case of its own and is served by the default branch with
							// ImageWrapMode.
							System.Drawing.Image image = ele.GetImage();
							if (image != null)
							{
								System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
								try
								{
									matrix.Translate( rect.X, rect.Y );

									switch (ele.ImageFitStyle)
									{
										case (ImageFitStyle.StretchedFit):
										{
											System.Drawing.TextureBrush textureBrush = new System.Drawing.TextureBrush(image);
											float scaleX = (float)rect.Width / (float)image.Width;
											float scaleY = (float)rect.Height  /(float)image.Height;
											matrix.Scale(scaleX, scaleY);
											brush = textureBrush;
											break;
										}
										case (ImageFitStyle.Centered):
										{
											System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(rect.Width, rect.Height);
											bmp.SetResolution(image.HorizontalResolution, image.VerticalResolution);
											System.Drawing.Graphics g2 = System.Drawing.Graphics.FromImage(bmp);

											System.Drawing.Point topLeft = new System.Drawing.Point(rect.Width / 2 - image.Width / 2,
												rect.Height / 2 - image.Height / 2);

											g2.DrawImage(image, topLeft);
											brush = new System.Drawing.TextureBrush(bmp);
											break;
										}
										default:
										{
											brush = new System.Drawing.TextureBrush(image, ele.ImageWrapMode);
											break;
										}
									}
									((System.Drawing.TextureBrush)brush).MultiplyTransform(matrix);
								}
								finally
								{
									if (matrix != null)
									{
										matrix.Dispose();
									}
								}
							}
							else
							{
								// Without an image the shape is left unpainted.
								brush = System.Drawing.Brushes.Transparent;
							}
							break;
						}
						case (PaintElementType.Hatch):
						{
							if (ele.Hatch == FillHatchStyle.None)
							{
							 return System.Drawing.Brushes.Transparent;
							}
							// is the cast to hatch style of an int that is the number of shades to shift the color the hatch style allows
							int hatchStyle = System.Math.Max((int)ele.Hatch - 2, 0);
							// Unlike the path overload, the hatch is built even when both
							// opacities are 0.
							return new System.Drawing.Drawing2D.HatchBrush(
								(System.Drawing.Drawing2D.HatchStyle)hatchStyle,
								fillColor, fillStopColor);
						}
						case (PaintElementType.Texture):
						{
							// GetTextureBrush applies FillOpacity to every pixel, so a value of 0
							// yields a fully transparent texture rather than the shared
							// transparent brush.
							return GetTextureBrush(fillColor,ele);
						}
						default:
						{
                            return new System.Drawing.SolidBrush(fillColor);
							
						}
					}
				}
				if (brush == null)
				{
					brush = new System.Drawing.SolidBrush(fillColor);
				}

				return brush;
			}


			/// <summary>
			/// Get a lighter version of the PaintElement's Brush based on the stroke path and light color
			/// </summary>
			/// <param name="ele"></param>
			/// <param name="strokePath"></param>
			/// <param name="lightColor"></param>
			/// <returns></returns>
			public static System.Drawing.Brush GetHilightBrush(PaintElement ele,
				System.Drawing.Drawing2D.GraphicsPath strokePath,
				System.Drawing.Color lightColor)
			{
				// Delegates with square set to false, so both focus scales stay at 0.95.
				return GetHilightBrush(ele, strokePath, lightColor, false);
			}

            /// <summary>
            /// Builds a path-gradient highlight with lightColor at the center fading to transparent
            /// at the boundary of strokePath; focus scales of 0.95 keep the center color across
            /// most of the shape, so the fade happens near the edge.
            /// </summary>
            internal static System.Drawing.Brush GetHilightBrush(PaintElement ele,
                System.Drawing.Drawing2D.GraphicsPath strokePath,
                System.Drawing.Color lightColor, bool square)
			{
				System.Drawing.Drawing2D.PathGradientBrush brush = new System.Drawing.Drawing2D.PathGradientBrush(strokePath);
				brush.CenterColor = lightColor;
				brush.SurroundColors = new System.Drawing.Color[]{System.Drawing.Color.Transparent};
				float xFocus = 0.95f;
				float yFocus = 0.95f;
				// When square is set, the shorter side's focus scale is reduced by the aspect
				// ratio. Example: 200 by 100 bounds give xFocus 0.95 and yFocus 0.475, while
				// square bounds keep both at 0.95.
				if (square == true)
				{
                    System.Drawing.RectangleF rectOfGraphic = strokePath.GetBounds();
					if (rectOfGraphic.Width > rectOfGraphic.Height)
					{
						yFocus *= (rectOfGraphic.Height / rectOfGraphic.Width);
					}
					else
					{
						xFocus *= (rectOfGraphic.Width / rectOfGraphic.Height);
					}
				}
				brush.FocusScales = new System.Drawing.PointF(xFocus, yFocus);
				return brush;
			}

		#endregion //Static Methods


			#region Property Serialization

			/// <summary>
			/// Serializes the PaintElement to an XmlElement
			/// </summary>
			/// <returns></returns>
			public System.Xml.XmlElement ToXml(System.Xml.XmlDocument doc)
			{
				// The element name is always PaintElement; values are written as ToString text,
				// such as color names, rather than as typed values.
				System.Xml.XmlElement xe = doc.CreateElement("PaintElement");

				// Only browsable, writable properties become attributes, each written with
				// ToString. A null value such as an unset FillImage is not written.
				PropertyDescriptorCollection properties = System.ComponentModel.TypeDescriptor.GetProperties(this);

				foreach(PropertyDescriptor prop in properties)
				{
					// CustomBrush, ImagePath and Shadow carry Browsable(false), so they are never
					// written; GetValue runs once for the null test and again for the text.
					if (prop.IsBrowsable == true && prop.IsReadOnly == false && prop.GetValue(this) != null)
						xe.SetAttribute(prop.Name, prop.GetValue(this).ToString());
				}

				return xe;
			}
			#endregion //Property Serialization

			#region ICloneable Members

			/// <summary>
			/// Returns a copy of this PaintElement.
			/// </summary>
			/// <returns></returns>
			object ICloneable.Clone()
			{
				// Explicit interface member that forwards to the typed Clone.
				return this.Clone();
			}

			/// <summary>
			/// Returns a copy of this PaintElement.
			/// </summary>
			/// <returns></returns>
			public PaintElement Clone()
			{
				// The copy starts from the standardPE defaults and has no parent appearance,
				// whatever template and owner this element has, so its ShouldSerialize results
				// compare against the standard template.
				PaintElement clonedPE = new PaintElement();
                if (this.CustomBrush != null)
                {
                    // The brush and image are cloned, so the copy can dispose its own instances
                    // without affecting this element.
                    clonedPE.CustomBrush = this.CustomBrush.Clone() as System.Drawing.Brush;
                }
				// Each assignment goes through a setter, so UpdateParentProperty runs on the new
				// element as values are copied.
				clonedPE.ElementType = this.ElementType;
				clonedPE.Fill = this.Fill;
				clonedPE.FillGradientStyle = this.FillGradientStyle;
				if (this.FillImage != null)
				{
					clonedPE.FillImage			 = this.FillImage.Clone() as System.Drawing.Image;
				}
				// The path string is shared; GetImage on the copy loads its own image from it.
				clonedPE.ImagePath			 = this.ImagePath;
				clonedPE.FillOpacity		 = this.FillOpacity;
				clonedPE.FillStopColor		 = this.FillStopColor;
				clonedPE.FillStopOpacity	 = this.FillStopOpacity;
				clonedPE.Hatch				 = this.Hatch;
				clonedPE.ImageFitStyle		 = this.ImageFitStyle;
				clonedPE.ImageWrapMode		 = this.ImageWrapMode;
				clonedPE.Stroke				 = this.Stroke;
				clonedPE.StrokeOpacity		 = this.StrokeOpacity;
				clonedPE.StrokeWidth		 = this.StrokeWidth;
				clonedPE.Texture			 = this.Texture;
				clonedPE.TextureApplication  = this.TextureApplication;
				clonedPE.StrokeAlignment	 = this.StrokeAlignment;

				return clonedPE;
			}

            #endregion

            /// <summary>
            /// Template for every constructor except the one that takes a template: a new element
            /// starts with Transparent fill and stop colors, the SolidFill type, no hatch or
            /// gradient, tiled images, and a black 1-pixel stroke at full opacity.
            /// </summary>
            private static DefaultPaintElement standardPE = new DefaultPaintElement(
				255,                    /* fillOpacity: 100% */
				255,                    /* fillStopOpacity: 100% */
				255,                    /* strokeOpacity: 100% */
				1,                      /* strokeWidth: 1 pixel */
				System.Drawing.Color.Black, /* stroke: Black */
				false,                  /* shadow: false */
				System.Drawing.Color.Transparent,    /* fill: Transparent - image is drawn */
				System.Drawing.Color.Transparent,    /* fillStopColor: Transparent */
				System.Drawing.Drawing2D.WrapMode.Tile, /* imageWrapMode: show full-size image */
				Infragistics.UltraChart.Shared.Styles.FillHatchStyle.None, /* hatch: None */
				Infragistics.UltraChart.Shared.Styles.GradientStyle.None, /* fillGradientStyle: None */
				Infragistics.UltraChart.Shared.Styles.PaintElementType.SolidFill); /* elementType: SolidFill */


	} // end of class PaintElement
}
