using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

using System.Drawing.Design;
using System.Drawing.Drawing2D;

using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Core.Layers;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The LegendAppearance class contains all properties that impact the appearance of Legends.
	/// </summary>
	[ComVisible(true)]
	public class LegendAppearance : ChartAppearance
	{
		
		#region Private Vars

		/// <summary>
		/// Each default here must match its DefaultValue attribute, its ShouldSerialize test and
		/// its Reset method. Change all of them together, or the designer will write or drop the
		/// wrong values.
		/// </summary>
		private LegendLocation		location = LegendLocation.Right;
		private System.Drawing.Font fontStyle = DefaultConstants.D_LegendTextFont;
		private System.Drawing.Color fontColor = DefaultConstants.D_LegendTextColor;
		/// <summary>
		/// Legend width for Left or Right, height for Top or Bottom. It is a percentage of the
		/// chart size, from 0 to 100.
		/// </summary>
		private int widthOrHeightPercentage = 25;
		private System.Drawing.Color	backgroundColor = DefaultConstants.D_LegendBackgroundColor;
		private System.Drawing.Color borderColor = DefaultConstants.D_LegendBorderColor;
		private int	 borderThickness = 1;
		private Infragistics.UltraChart.Shared.Styles.ChartTypeData chartTypeData;
		private Infragistics.UltraChart.Shared.Styles.LineDrawStyle drawStyle;
		private bool visible;
		private MarginsAppearance marginsAppearance;
		/// <summary>
		/// Backdrop opacity on a 0 to 255 scale. 150 gives a part-transparent backdrop.
		/// </summary>
		private byte alpha = 150;
		/// <summary>
		/// The default label is just the item label token. ShouldSerializeFormatString and
		/// ResetFormatString compare against the same literal.
		/// </summary>
		private string formatString = "<ITEM_LABEL>";
		/// <summary>
		/// Empty means no overflow text. Null and empty are both treated as the default.
		/// </summary>
		private string _MoreIndicatorText = "";

		#endregion Private Vars

		#region Constructor
		
		/// <summary>
		/// Initializes a new instance of the Legend class with default settings.
		/// </summary>
		public LegendAppearance()
		{
			// The margins get this appearance as parent under the name "Margins". Edits to a
			// single side then reach this legend.
			this.marginsAppearance = new MarginsAppearance(this, "Margins", DefaultConstants.D_LegendMargins);
		}

		/// <summary>
		/// Initializes a new instance of the Legend class with default settings.
		/// </summary>
		/// <param name="component">The chart component to which the apperance belongs.</param>
		public LegendAppearance(IChartComponent component) : base(component)
		{
			// Same margins setup as the parameterless constructor, so both paths start with
			// identical margins.
			this.marginsAppearance = new MarginsAppearance(this, "Margins", DefaultConstants.D_LegendMargins);
		}

		#endregion Constructor
		
		#region Visible

		/// <summary>
		/// Determines whether the legend will be displayed in the chart.
		/// </summary>
		[LocalizedDescription("SR_84")]
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		public bool Visible
		{
			get {return this.visible;}
			set
			{
				this.visible = value;
				// Visible, Location, SpanPercentage and DataAssociation pass true as the first
				// UpdateAll flag. The purely visual settings pass false.
				UpdateAll(true, true);
			}
		}

		/// <summary>
		/// This method returns true if the property value has been changed from it's default
		/// or if the value has been let by the property grove
		/// </summary>
		/// <returns>True if value has been changed or set by property grove</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeVisible()
		{
			// The default is false, so only a visible legend is written by the designer.
			return this.Visible;
		}

		/// <summary>
		/// Resets the property value of the current instance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetVisible()
		{
			this.Visible=false;
		}
		#endregion
		
		#region Location

		/// <summary>
		/// Specifies the relative location of the Legend in proximity to the plot area.(Left, Right, Top, Bottom)
		/// </summary>
		[LocalizedDescription("SR_85")]
		[DefaultValue(LegendLocation.Right)]
		[NotifyParentProperty(true)]
		public LegendLocation Location
		{
			get {return this.location;}
			set
			{
				this.location = value;
				UpdateAll(true, true);
			}
		}

		/// <summary>
		/// This method returns true if the property value has been changed from it's default
		/// or if the value has been let by the property grove
		/// </summary>
		/// <returns>True if value has been changed or set by property grove</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLocation()
		{
			// Only a location other than Right is persisted.
			return !(this.Location == LegendLocation.Right);
		}

		/// <summary>
		/// Resets the property value of the current instance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLocation()
		{
			this.Location = LegendLocation.Right;
		}

		#endregion
		
		#region WidthOrHeight

		/// <summary>
		/// Specifies the percentage (based on the chart size) of Legend width (for the Left or Right LegendLocation) or Legend height (for the Top and Bottom LegendLocation). 
		/// </summary>
		[LocalizedDescription("SR_86")]
		[DefaultValue(25)]
		[NotifyParentProperty(true)]
		public int SpanPercentage
		{
			get {return this.widthOrHeightPercentage;}
			set 
			{
				// Rejects values outside 0 to 100, inclusive at both ends, before storing
				// anything. A rejected value leaves the old span in place.
				ValidatePropertyInt("SpanPercentage", value, 0, 100);
				this.widthOrHeightPercentage = value;
				UpdateAll(true, true);
			}
		}

		/// <summary>
		/// This method returns true if the property value has been changed from it's default
		/// or if the value has been let by the property grove
		/// </summary>
		/// <returns>True if value has been changed or set by property grove</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSpanPercentage()
		{
			return !(this.SpanPercentage == 25);
		}

		/// <summary>
		/// Resets the property value of the current instance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSpanPercentage()
		{
			this.SpanPercentage = 25;
		}

		#endregion
		
		#region Font

		/// <summary>
		/// Determines the font base type for legend item labels.
		/// </summary>
		[LocalizedDescription("SR_87")]
		[DefaultValue(typeof(System.Drawing.Font), "Microsoft Sans Serif, 7.8pt")]
		[NotifyParentProperty(true)]
		public System.Drawing.Font Font
		{
			get {return this.fontStyle;}
			set
			{
				this.fontStyle = value;
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// This method returns true if the property value has been changed from it's default
		/// or if the value has been let by the property grove
		/// </summary>
		/// <returns>True if value has been changed or set by property grove</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFont()
		{
			// Font.Equals compares font values, so a separate but identical font still counts as
			// the default.
			return !this.Font.Equals(DefaultConstants.D_LegendTextFont);
		}

		/// <summary>
		/// Resets the property value of the current instance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFont()
		{
			this.Font = DefaultConstants.D_LegendTextFont;
		}

		#endregion
		
		#region FontColor

		/// <summary>
		/// Determines the color for legend item labels.
		/// </summary>
		[LocalizedDescription("SR_88")]
		[DefaultValue(typeof(System.Drawing.Color), "Black")]
		[NotifyParentProperty(true)]
		public System.Drawing.Color FontColor
		{
			get {return this.fontColor;}
			set
			{
				this.fontColor = value;
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// This method returns true if the property value has been changed from it's default
		/// or if the value has been let by the property grove
		/// </summary>
		/// <returns>True if value has been changed or set by property grove</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFontColor()
		{
			return this.FontColor != DefaultConstants.D_LegendTextColor;
		}

		/// <summary>
		/// Resets the property value of the current instance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFontColor()
		{
			this.FontColor= DefaultConstants.D_LegendTextColor;
		}

		#endregion

		#region Background Color
		/// <summary>
		/// Determines the color of the rectangular plane on which the legend is drawn. This color has the alpha channel blending as specified in the alphaLevel property.
		/// </summary>
		[LocalizedDescription("SR_89")]
		[DefaultValue(typeof(System.Drawing.Color), "FloralWhite")]
		[NotifyParentProperty(true)]
		public System.Drawing.Color BackgroundColor
		{
			get {return this.backgroundColor;}
			set
			{
				this.backgroundColor = value;
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// This method returns true if the property value has been changed from it's default
		/// or if the value has been let by the property grove
		/// </summary>
		/// <returns>True if value has been changed or set by property grove</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBackgroundColor()
		{
			return this.BackgroundColor != DefaultConstants.D_LegendBackgroundColor;
		}

		/// <summary>
		/// Resets the property value of the current instance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBackgroundColor()
		{
			this.BackgroundColor= DefaultConstants.D_LegendBackgroundColor;
		}
		#endregion		
		
		#region BorderThickness

		/// <summary>
		/// Determines the border thickness of the rectangular plane on which the legend is drawn.
		/// </summary>
		[LocalizedDescription("SR_90")]
		[Editor("Infragistics.UltraChart.Resources.Editor.LineThicknessEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[DefaultValue(1)]
		public int BorderThickness
		{
			get {return this.borderThickness;}
			set
			{
				// The thickness is held to 0 to 100, inclusive. Zero is accepted.
				ValidatePropertyInt("BorderThickness", value, 0, 100);
				this.borderThickness = value;
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// This method returns true if the property value has been changed from it's default
		/// or if the value has been let by the property grove
		/// </summary>
		/// <returns>True if value has been changed or set by property grove</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBorderThickness()
		{
			return !( this.BorderThickness ==1 );
		}

		/// <summary>
		/// Resets the property value of the current instance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorderThickness()
		{
			this.BorderThickness=1;
		}

		#endregion

		#region BorderColor

		/// <summary>
		/// Determines the border color of the rectangular plane on which the legend is drawn.
		/// </summary>
		[DefaultValue(typeof(System.Drawing.Color), "Navy")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_91")]
		public System.Drawing.Color BorderColor
		{
			get {return this.borderColor;}
			set
			{
				this.borderColor = value;
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// This method returns true if the property value has been changed from it's default
		/// or if the value has been let by the property grove
		/// </summary>
		/// <returns>True if value has been changed or set by property grove</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBorderColor()
		{
			return this.BorderColor != DefaultConstants.D_LegendBorderColor;
		}

		/// <summary>
		/// Resets the property value of the current instance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorderColor()
		{
			this.BorderColor= DefaultConstants.D_LegendBorderColor;
		}

		#endregion

		#region Margins

		/// <summary>
		/// Determines the margin space around the legend for: top, left, right, and bottom margins
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("SR_92")]
		[ TypeConverter( typeof( ExpandableObjectConverter ) )]
		[NotifyParentProperty(true)]
		[Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
		public MarginsAppearance Margins
		{
			get { return this.marginsAppearance; }
			set 
			{
				// Null is stored as given. Only a non-null margins object is re-parented to this
				// legend under "Margins", so a margins object moved in from elsewhere reports
				// changes here.
				this.marginsAppearance = value;
				if (value != null)
				{
					this.marginsAppearance.SetParentAppearance( this );
					this.marginsAppearance.SetParentProperty("Margins");
				}
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// This method returns true if the property value has been changed from it's default
		/// or if the value has been let by the property grove
		/// </summary>
		/// <returns>True if value has been changed or set by property grove</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeMargins()
		{
			// The four sides are compared one by one against the default margins. Any single
			// differing side causes the whole margins object to be written.
			if (this.marginsAppearance.Top == DefaultConstants.D_LegendMargins.Top && this.marginsAppearance.Left == DefaultConstants.D_LegendMargins.Left &&
				this.marginsAppearance.Right == DefaultConstants.D_LegendMargins.Right && this.marginsAppearance.Bottom == DefaultConstants.D_LegendMargins.Bottom)
			{
				return false;
			}
			return true;
		}


		#endregion

		#region Border Style
		/// <summary>
		/// Determines the border style of the rectangular plane on which the legend is drawn. Associated with BorderThickness.
		/// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.LineStyleEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue( Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_93")]
		public Infragistics.UltraChart.Shared.Styles.LineDrawStyle BorderStyle
		{
			get {return this.drawStyle;}
			set
			{
				this.drawStyle = value;
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// This method returns true if the property value has been changed from it's default
		/// or if the value has been let by the property grove
		/// </summary>
		/// <returns>True if value has been changed or set by property grove</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBorderStyle()
		{
			return this.BorderStyle != LineDrawStyle.Solid;
		}

		/// <summary>
		/// Resets the property value of the current instance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorderStyle()
		{
			this.BorderStyle = LineDrawStyle.Solid;
		}

		#endregion    

		#region AlphaLevel

		/// <summary>
		/// Determines the opaqueness of the legend's backdrop (rectangular plane). Where 0 represents full translucency and 255 represents full opaqueness .
		/// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.OpacityEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue((byte)150)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_67")]
		public byte AlphaLevel
		{
			get {return this.alpha;}
			set
			{
				this.alpha = value;
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// This method returns true if the property value has been changed from it's default
		/// or if the value has been let by the property grove
		/// </summary>
		/// <returns>True if value has been changed or set by property grove</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAlphaLevel()
		{
			// Compares the field directly against 150, the same literal used by the field
			// initializer and ResetAlphaLevel.
			return this.alpha != 150;
		}

		/// <summary>
		/// Resets the property value of the current instance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAlphaLevel()
		{
			this.AlphaLevel = 150;
		}
		
		#endregion
		#region ToString
		/// <summary>
		/// Returns the location of the legend as a string
		/// </summary>
		/// <returns>location</returns>
		public override string ToString()
		{
			string result = "";
			// A hidden legend shows a localized text instead of its location, so the property grid
			// summary reflects visibility first.
			result += ((Visible) ? Location.ToString() : SR.GetString("SR_18"));
			return result;
		}
		#endregion

		#region FormatString
		/// <summary>
		/// Use this property to format the labels on the legend
		/// </summary>
		[LocalizedDescription("SR_94")]
		[NotifyParentProperty(true)]
		public string FormatString
		{
			get { return this.formatString; }
			set 
			{ 
				this.formatString = value;
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// This method returns true if the property value has been changed from it's default
		/// or if the value has been let by the property grove.
		/// </summary>
		/// <returns>True if value has been changed or set by property grove.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFormatString()
		{
			return this.formatString != "<ITEM_LABEL>";
		}

		/// <summary>
		/// Resets the property value of the current instance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFormatString()
		{
			this.FormatString = "<ITEM_LABEL>";
		}
		#endregion
		
		#region ShouldSerialize

		/// <summary>
		/// This method returns true if the property value has been changed from it's default
		/// or if the value has been let by the property grove
		/// </summary>
		/// <returns>True if value has been changed or set by property grove</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			// The legend is persisted if any one of the listed properties differs from its
			// default. The list decides what counts as a changed legend.
			return (ShouldSerializeAlphaLevel() ||
				ShouldSerializeBackgroundColor() ||
				ShouldSerializeBorderColor() ||
				ShouldSerializeBorderStyle() ||
				ShouldSerializeBorderThickness() ||
				ShouldSerializeFont() ||
				ShouldSerializeFontColor() ||
				ShouldSerializeFormatString() ||
				ShouldSerializeLocation() ||
				ShouldSerializeMargins() ||
				ShouldSerializeSpanPercentage() ||
				ShouldSerializeVisible() ||
				ShouldSerializeDataAssociation() ||
				ShouldSerializeMoreIndicatorText()				
				);
		}
		#endregion


		#region DataAssociation
		/// <summary>
		/// Determines if current Legend corresponds 
		/// to the Primary or Secondary ChartArea in a DualChart.  

		/// If the Legend is intended for the Secondary ChartArea 
		/// ChartTypeData.Secondary must be specified. 
		/// </summary>
		[NotifyParentProperty(true)]
		 
		[LocalizedDescription("SR_277")]
		[DefaultValue(Infragistics.UltraChart.Shared.Styles.ChartTypeData.DefaultData)]
		public ChartTypeData DataAssociation 
		{
			get {return chartTypeData;}
			set
			{
				chartTypeData = value;
				UpdateAll(true, true);
			}
		}

		/// <summary>
		/// This method returns true if the property value has been changed from it's default
		/// or if the value has been let by the property grove.
		/// </summary>
		/// <returns>True if value has been changed or set by property grove.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDataAssociation() 
		{
			// Only a DataAssociation other than DefaultData is persisted.
			return (chartTypeData != ChartTypeData.DefaultData);
		}

		/// <summary>
		/// Resets the property value of the current instance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDataAssociation() 
		{
			chartTypeData = ChartTypeData.DefaultData;
		}
		#endregion

		#region MoreIndicatorText
		/// <summary>
		/// Gets or sets the text to be displayed at the end of the legend contents to indicate that there 
		/// are more legend items in the collection. This property is only valid for legends which 
		/// are positioned to the top or bottom of the chart.
		/// </summary>
		[Localizable(true)]
		[LocalizedDescription("SR_20061_6")]
		[DefaultValue("")]
		[Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
		public string MoreIndicatorText
		{
			get
			{
				return this._MoreIndicatorText;
			}
			set
			{
				this._MoreIndicatorText = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// This method returns true if the property value has been changed from it's default
		/// or if the value has been let by the property grove
		/// </summary>
		/// <returns>True if value has been changed or set by property grove</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeMoreIndicatorText()
		{			
			// Null and empty text both count as the default, so neither is written.
			return (this._MoreIndicatorText != null && this._MoreIndicatorText.Length > 0);
		}

		/// <summary>
		/// Resets the property value of the current instance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetMoreIndicatorText()
		{
			// Sets the field directly rather than going through the property setter.
			this._MoreIndicatorText = "";	
		}
		#endregion
		/// <summary>
		/// Reduces the boundary rectangle to account for the presence and 
		/// position of the legend.
		/// </summary>
		internal Rectangle BoundsReduction( LegendLayer legendLayer, Rectangle sourceRect )
		{
			Rectangle resultRect = sourceRect;
			// A hidden legend layer leaves the rectangle unchanged.
			if( legendLayer.IsVisible( ) )
			{
				LegendLocation location = this.Location;
				
				// Only the four listed locations reduce the rectangle. Any other location value
				// returns it unchanged.
				switch( location )
				{
					case LegendLocation.Left:
						// Left and Top move the origin past the legend and then shrink the
						// rectangle. Right and Bottom only shrink it. For example, a rectangle at
						// (0,0) that is 800 by 600, with a Left legend 200 wide, becomes (200,0)
						// and 600 by 600.
						resultRect.Offset( legendLayer.OuterBound.Width, 0 );
						resultRect.Width = resultRect.Width - legendLayer.OuterBound.Width;
						break;
					case LegendLocation.Right:
						resultRect.Width = resultRect.Width - legendLayer.OuterBound.Width;
						break;
					case LegendLocation.Top:
						// Example: a rectangle that is 800 by 600, with a Top legend 100 high,
						// becomes (0,100) and 800 by 500.
						resultRect.Offset( 0, legendLayer.OuterBound.Height );
						resultRect.Height = resultRect.Height - legendLayer.OuterBound.Height;
						break;
					case LegendLocation.Bottom:
						resultRect.Height = resultRect.Height - legendLayer.OuterBound.Height;
						break;
				}
			}
			return resultRect;
		}
	}
}
