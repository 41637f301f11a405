/*
 * Holds a chart's color settings: color model, scaling, begin and end colors, grayscale, alpha
 * level, an optional custom palette and a skin of paint elements. Every property setter marks the
 * object dirty and calls UpdateAll(false, true), so a change redraws without asking for a resize.
 * The ShouldSerialize methods tell the designer which values differ from the defaults set in the
 * constructor. Clone builds a copy that still shares the component and the skin's paint elements.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;
using System.ComponentModel.Design.Serialization;

namespace Infragistics.UltraChart.Resources.Appearance
{
 	[ComVisible(true)]
	public class ColorAppearance : ChartAppearance, ICloneable
	{
		#region Private Variables

		private ColorModels colorModel;
		private ColorScaling colorScaling;
		private Color colorStart;
		private Color colorEnd;
		private bool grayscale;
		private Byte alpha;

		#region Skin
		private SkinAppearance mSkinAppearance;
		#endregion //Skin

		private Color[] palette;

		#endregion Private Variables

		#region Constructors

		public ColorAppearance(IChartComponent component) : base(component)
		{
			colorModel = ColorModels.PureRandom;
			colorStart = DefaultConstants.D_ColorStart;
			colorEnd = DefaultConstants.D_ColorEnd;
			alpha = (byte)150;
			// Default five-color palette. ShouldSerializeCustomPalette counts it as set, since it
			// is neither null nor a single empty color.
			palette = new Color[5] { 
									 Color.FromArgb(108,162,36),
									 Color.FromArgb(7,108,176),
									 Color.FromArgb(230,190,2), 
									 Color.FromArgb(215,0,5),  
									 Color.FromArgb(252,122,10)};
			this.dirty = true;

			#region Skin
			this.mSkinAppearance = new SkinAppearance( component );
			#endregion //Skin
		}

		#endregion Constructors

		#region Skin Properties
		#region Skin
		[LocalizedDescription("ChartSkin")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public SkinAppearance Skin 
		{
			get
			{
				return mSkinAppearance;
			}
		}

		protected bool ShouldSerializeSkin()
		{
			return this.mSkinAppearance.ShouldSerialize();
		}

		public void ResetSkin()
		{
			// Replaces the skin with a new object instead of clearing it, so code still holding
			// the old Skin no longer affects this appearance. No UpdateAll follows the reset.
			this.mSkinAppearance = new SkinAppearance(this.component);
		}
		#endregion //Skin
		#endregion //Skin Properties

		#region Properties


		#region ModelStyle
		[DefaultValue(ColorModels.PureRandom)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_62")]
		public ColorModels ModelStyle
		{
			get{ return colorModel ;}
			set
			{
				colorModel = value;
				this.dirty = true;
				UpdateAll( false, true );
			}
		}
		protected bool ShouldSerializeModelStyle()
		{
			return (ModelStyle != ColorModels.PureRandom);
		}
		#endregion ModelStyle

		#region Scaling
		[NotifyParentProperty(true)]
		[DefaultValue(ColorScaling.None)]
		[LocalizedDescription("SR_63")]
		public ColorScaling Scaling
		{
			get{ return colorScaling ;}
			set
			{ 
				colorScaling = value;
				this.dirty = true;
				UpdateAll( false, true ); 
			}
		}
		protected bool ShouldSerializeScaling()
		{
			return (Scaling != ColorScaling.None);
		}
		#endregion Scaling

		#region ColorStart
		[LocalizedDescription("SR_64")]
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(Color), "DarkGoldenrod")]
		public Color ColorBegin
		{
			get{return colorStart;}
			set
			{
				colorStart = value;
				this.dirty = true;
				UpdateAll( false, true );
			}
		}
		protected bool ShouldSerializeColorBegin()
		{
			return colorStart != DefaultConstants.D_ColorStart;
		}
		#endregion ColorStart

		#region ColorEnd
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_65")]
		[DefaultValue(typeof(Color), "Navy")]
		public Color ColorEnd
		{
			get{return colorEnd;}
			set
			{
				colorEnd = value;
				this.dirty = true;
				UpdateAll( false, true );
			}
		}
		protected bool ShouldSerializeColorEnd()
		{
			return colorEnd != DefaultConstants.D_ColorEnd;
		}
		#endregion ColorEnd

		#region Grayscale
		[LocalizedDescription("SR_66")]
		[NotifyParentProperty(true)]
		[DefaultValue( false )]
		public bool Grayscale
		{
			get{return grayscale ;}
			set
			{
				grayscale = value;
				this.dirty = true;
				UpdateAll( false, true );
			}
		}
		protected bool ShouldSerializeGrayscale()
		{
			return grayscale;
		}
		#endregion Grayscale

		#region AlphaLevel
		[LocalizedDescription("SR_67")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.UltraChart.Resources.Editor.OpacityEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(UITypeEditor))]
		public byte AlphaLevel
		{
			get{return alpha;}
			set 
			{
				alpha = value;
				this.dirty = true;
				UpdateAll( false, true );
			}
		}
		protected bool ShouldSerializeAlphaLevel()
		{
			// Returns true, which also makes ShouldSerialize return true for every instance.
			return true;
		}
		#endregion AlphaLevel

		#region CustomPalette
		[LocalizedDescription("SR_68")]
		[TypeConverter(typeof(CollectionConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[NotifyParentProperty(true)]
		[Browsable(false)]
		public Color[] CustomPalette
		{
			get
			{
				return palette;
			}
			set
			{
				if( value != null )
				{
					// Stores the caller's array itself, and the conversion below rewrites it in
					// place, so the caller's colors change too.
					palette = value;

					_ = value[0].IsNamedColor;
					ConvertPaletteFromNameToRGBForWeb();
				}
				else // set it back to undefined state (null)
					palette = null;

				this.dirty = true;
				UpdateAll( false, true );
			}
		}
		protected bool ShouldSerializeCustomPalette()
		{
			// False for null and for a one-entry palette holding Color.Empty. The five-color
			// default and any other array count as set.
			return ( palette != null && (palette.Length != 1 || palette[0] != Color.Empty));
		}
		#endregion CustomPalette

		#endregion Properties

		#region Methods
		#region ShouldSerialize
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerialize()
		{
			return (			ShouldSerializeAlphaLevel()
				||				ShouldSerializeColorBegin()
				||				ShouldSerializeColorEnd()
				||				ShouldSerializeCustomPalette()
				||				ShouldSerializeGrayscale()
				||				ShouldSerializeModelStyle()
                ||				ShouldSerializeScaling()
							||	this.mSkinAppearance.ShouldSerialize()

				);				
		}
		#endregion ShouldSerialize

		#region ConvertPaletteFromNameToRGB
		/// <summary>
		/// Converts the colors in the CustomPalette from name to RGB, for web support.
		/// </summary>
		private void ConvertPaletteFromNameToRGBForWeb()
		{
			for ( int i = 0; i < palette.Length; i++ )
			{
				// A name starting with '#' is parsed as an HTML color. Any other color is rebuilt
				// from its ARGB value, so a named color such as Color.Red becomes an unnamed color
				// with the same channels.
				if ( palette[i].Name != null && palette[i].Name[0]=='#' )
					palette[i] = System.Drawing.ColorTranslator.FromHtml(palette[i].Name);
				else
					palette[i] = Color.FromArgb(palette[i].ToArgb());
			}
		}
		#endregion ConvertPaletteFromNameToRGB

		#region ToString
		/// <summary>
		/// Joins the model name with the scaling name when scaling is not None, and with the
		/// localized grayscale text when Grayscale is set, separated by commas. With default
		/// settings the result is just the model name.
		/// </summary>
		public override string ToString()
		{
			string s = colorModel.ToString();
			if( Scaling != ColorScaling.None )
				s += ("," + Scaling.ToString() );
			if( Grayscale )
				s += "," + SR.GetString( "SR_190" );

			return s;
		}
		#endregion ToString

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		public ColorAppearance Clone()
		{
			// The clone is built with the same component, and each value below is copied through
			// its setter, so every assignment marks the clone dirty and calls UpdateAll.
			ColorAppearance clone = new ColorAppearance( this.component );

            clone.AlphaLevel = this.AlphaLevel;
			clone.ColorBegin = this.ColorBegin;
			clone.ColorEnd = this.ColorEnd;
			// A null CustomPalette stays null. The new array is empty when the setter's
			// conversion runs, and the copy comes afterwards.
			if ( this.CustomPalette == null )
				clone.CustomPalette = null;
			else
			{
				clone.CustomPalette = new Color[ this.CustomPalette.Length ];
				this.CustomPalette.CopyTo( clone.CustomPalette, 0 );
			}
			clone.Grayscale = this.Grayscale;
			clone.ModelStyle = this.ModelStyle;
			clone.Scaling = this.Scaling;
			clone.Skin.ApplyRowWise = this.Skin.ApplyRowWise;

			// The clone's skin is cleared and then given the same PaintElement objects, so a
			// change to one element shows in both appearances.
			clone.Skin.PEs.Clear();
            foreach ( PaintElement pe in this.Skin.PEs )
			{
				clone.Skin.PEs.Add( pe );
			}

			clone.Skin.component = this.Skin.component;

			return clone;
		}

        #endregion Methods

	}
}
