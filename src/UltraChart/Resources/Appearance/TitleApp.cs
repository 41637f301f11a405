using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Xml.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using Infragistics.Win.UltraWinChart;
using Infragistics.UltraChart.Shared.Styles;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Summary description for TitleApp.
	/// </summary>
	/// <remarks>
	/// <p class="body">The TitleAppearance is used to specify order the appearance properties of the chart Title.</p>
	/// </remarks>
	/// <seealso cref="ChartAppearance"/>
	/// <seealso cref="Infragistics.UltraChart.Shared.Styles.ITextOrientation"/>
	/// <seealso cref="Infragistics.UltraChart.Shared.Styles.ITextAlignment"/>
	[ ComVisible( true ) ]
	public class TitleAppearance : ChartAppearance, ITextOrientation, ITextAlignment
	{
		#region Constructors

		/// <summary>
		/// This constructor never calls SetupDefaults. titlePanel and titlePanelDefault keep the
		/// enum's zero value, and Extent stays -1 until SetTitleLocation is called.
		/// </summary>
		public TitleAppearance()
		{
			this.marginsAppearance = new Appearance.MarginsAppearance(this, "Margins", this.margins);
		}

		/// <param name="component">The chart component the title belongs to.</param>
		/// <param name="location">The edge of the chart the title is docked to.</param>
		/// <param name="orientation">The initial text orientation.</param>
		public TitleAppearance(Infragistics.UltraChart.Resources.IChartComponent component, TitleLocation location, TextOrientation orientation) : base( component )
		{
			this.titlePanel = location ;
			// This location is fixed here for the life of the object. ShouldSerializeFont,
			// ResetFont, ShouldSerializeHorizontalAlign and ResetHorizontalAlign compare against
			// it, not the current Location. A title built for the bottom keeps the footer font and
			// Far alignment as its defaults even after it moves.
			this.titlePanelDefault = location ;
			this.textOrientation = orientation ;

			this.marginsAppearance = new Appearance.MarginsAppearance(this, "Margins", this.margins);

			// Runs after the location and orientation are stored, because SetupDefaults picks its
			// font, extent, visibility and orientation from titlePanel.
			SetupDefaults();	
		}

		#endregion //Constructors

		#region Private Vars
		
		private bool visible ;
		private Infragistics.UltraChart.Shared.Styles.LabelStyle label = new LabelStyle( );
		private Infragistics.UltraChart.Shared.Styles.Margins margins = new Infragistics.UltraChart.Shared.Styles.Margins(Infragistics.UltraChart.Resources.DefaultConstants.D_TitleMargins);
		private TitleLocation titlePanel ;
		private TitleLocation titlePanelDefault ;
		private MarginsAppearance marginsAppearance;
		/// <summary>
		/// -1 marks an extent not yet set up. SetupDefaults replaces it with 33 for the top or 26
		/// for the other edges.
		/// </summary>
		private int widthOrHeight = -1 ;
		private String text = "" ;
		private TextOrientation textOrientation;
		private int _OrientationAngle;
		private bool _ReverseText;
		private bool _Flip;
		/// <summary>
		/// Both flags start true and only ever go false, in the Visible and Orientation setters.
		/// They stay false after a Reset.
		/// </summary>
		private Boolean _DefaultVisible		= true;
		private Boolean _DefaultOrientation	= true;
		private bool _ClipText = true;
		#endregion //Private Vars

		/// <summary>
		/// Default Config
		/// </summary>
		private void SetupDefaults( )
		{
			this.label.FontColor = DefaultConstants.D_TitleFontColor;
			// Font, colour and extent are always overwritten here. Visibility and orientation are
			// overwritten only while their Default flags are still true. Once the Visible or
			// Orientation setter has run, a later SetTitleLocation keeps the chosen value.
			switch ( this.titlePanel ) 
			{
				case TitleLocation.Top:
					// Each title gets its own Font object from Clone, so this title never holds
					// the shared default instance after setup.
					this.label.Font = (Font)DefaultConstants.D_TitleFont.Clone();
					this.widthOrHeight = 33;
					if ( this.DefaultVisible )
						this.visible = true;
					if ( this.DefaultOrientation )
						this.textOrientation = this.label.Orientation = TextOrientation.Horizontal;
					break;

				case TitleLocation.Left:
					this.label.Font = (Font)DefaultConstants.D_TitleFont.Clone();
					this.widthOrHeight = 26;
					if ( this.DefaultVisible )
						this.visible = false;
					if ( this.DefaultOrientation )
						this.textOrientation = this.label.Orientation = TextOrientation.VerticalLeftFacing;
					break;

				case TitleLocation.Right:
					this.label.Font = (Font)DefaultConstants.D_TitleFont.Clone();
					this.widthOrHeight = 26;
					if ( this.DefaultVisible )
						this.visible = false;
					if ( this.DefaultOrientation )
						this.textOrientation = this.label.Orientation = TextOrientation.VerticalRightFacing;
					break;

				case TitleLocation.Bottom:
					this.label.Font = (Font)DefaultConstants.D_TitleFontFooter.Clone();
					this.widthOrHeight = 26;
					if ( this.DefaultVisible )
						this.visible = true;
					if ( this.DefaultOrientation )
						this.textOrientation = this.label.Orientation = TextOrientation.Horizontal;
					// Only the bottom case sets HorizontalAlign. A move to another edge keeps
					// whatever alignment the label already had.
					this.label.HorizontalAlign = StringAlignment.Far;
					break;
			}
		}
		
		/// <summary>
		/// Sets the title location and applies the defaults for that location.
		/// </summary>
		/// <param name="location">The new title location.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetTitleLocation( TitleLocation location )
		{
			this.titlePanel = location;
			// Moving a title with SetTitleLocation re-applies the per-edge defaults. Assigning
			// Location alone does not.
			this.SetupDefaults( );
		}

		#region Contract Support for WinForms Encoreplets
			/// <summary>
		/// Extent of the title.
		/// </summary>
		[LocalizedDescription("SR_133")]
		[NotifyParentProperty( true )]
		public int Extent
		{
			get
			{
				return this.widthOrHeight;
			}
			set
			{
				// Accepts 0 to 500 only. The field is assigned only after this check has run.
				this.ValidatePropertyInt( "Extent", value, 0, 500 );
				this.widthOrHeight = value;
				
				// Extent, Visible, Text, Margins and Orientation pass true as the first argument
				// to UpdateAll. Font, colour, alignment and the other label styling pass false.
				this.UpdateAll( true, true );
			}
		}
		/// <summary>
		/// Returns whether or not the label should be serialized
		/// </summary>
		/// <returns>True if serialization is required.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeExtent()
		{
			int sz = 0;
			switch ( this.titlePanel )
			{
				case TitleLocation.Top: 
					sz = 33;
					break;
				case TitleLocation.Left:
				case TitleLocation.Right:
				case TitleLocation.Bottom:
					sz = 26;
					break;
			}

			// Defaults are 33 for the top and 26 for the other edges. An unlisted location
			// compares against 0.
			return this.Extent != sz;
		}

		/// <summary>
		/// Resets chart title Extent to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetExtent()
		{
			int sz = 0;
			switch ( this.titlePanel )
			{
				case TitleLocation.Top: 
					sz = 33;
					break;
				case TitleLocation.Left:
				case TitleLocation.Right:
				case TitleLocation.Bottom:
					sz = 26;
					break;
			}
			// Goes through the setter, so the range check and UpdateAll run here too.
			this.Extent = sz;
		}

		/// <summary>
		/// Defines if the title is visible
		/// </summary>
		[NotifyParentProperty( true )]
		[LocalizedDescription("SR_134")]
		public bool Visible
		{
			get
			{
				return this.visible ;
			}
			set
			{
				// The flag is cleared even when the value set equals the current one. That
				// includes a call from ResetVisible, so a reset still pins visibility against
				// later SetTitleLocation calls.
				this._DefaultVisible = false;
				this.visible = value;
				this.UpdateAll( true, true );
			}
		}

		/// <summary>
		/// Returns whether or not this title has the default visibility.
		/// </summary>
		/// <remarks>
		/// <p class="body">Titles on the top and bottom have a default visibility of <b>true</b>, whereas titles on the left and right default to <b>false</b>.</p>
		/// </remarks>
		internal bool DefaultVisible	
		{
			get
			{
				return this._DefaultVisible;
			}
		}

		/// <summary>
		/// Returns whether or not the property value should be serialized.
		/// </summary>
		/// <returns><b>True</b> if the property value should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeVisible()
		{
			bool vis = false;
			switch ( this.titlePanel )
			{
				case TitleLocation.Top: 
					vis = true;
					break;
				case TitleLocation.Left:
				case TitleLocation.Right:
					vis = false;
					break;
				case TitleLocation.Bottom:
					vis = true;
					break;
			}

			// Uses the current location, so the top and bottom default to visible and the left and
			// right to hidden.
			return this.Visible != vis;
		}

		/// <summary>
		/// Resets visibility to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetVisible()
		{
			bool vis = false;
			switch ( this.titlePanel )
			{
				case TitleLocation.Top: 
					vis = true;
					break;
				case TitleLocation.Left:
				case TitleLocation.Right:
					vis = false;
					break;
				case TitleLocation.Bottom:
					vis = true;
					break;
			}
			// Goes through the setter and clears _DefaultVisible, like any other assignment.
			this.Visible = vis;
		}

		/// <summary>
		/// title string
		/// </summary>
		[PersistenceMode( PersistenceMode.Attribute )]
		[DefaultValue( "" )]
		[LocalizedDescription("SR_135")]
		[Localizable(true)]
		[NotifyParentProperty( true )]
		public string Text
		{
			get
			{
				return this.text ;
			}
			set
			{
				this.text = value ;
				this.UpdateAll( true, true );
			}
		}

		/// <summary>
		/// Returns whether or not the label should be serialized
		/// </summary>
		/// <returns>True if serialization is required.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeText()
		{
			String def = "";
			// Compared as string values, so a null Text counts as non-default and is serialized.
			return this.Text != def;
		}

		/// <summary>
		/// Resets chart title Text to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetText()
		{
			String def = "";
			this.Text = def;
		}
		#endregion
		/// <summary>
		/// Gets or sets the attributes used to manage a title's margin for the current chart object. 
		/// </summary>
		/// <remarks><p class="body">Margins are expandable subproperties.</p></remarks>
		/// <seealso cref="MarginsAppearance" />
		[TypeConverter( typeof ( ExpandableObjectConverter ) )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[LocalizedDescription("SR_136")]
		[NotifyParentProperty( true )]
		public MarginsAppearance Margins
		{
			get
			{
				return this.marginsAppearance;
			}
			set
			{
				// The new appearance is reparented to this title under the name "Margins" so its
				// changes notify this title. A null value would fail on the next call.
				marginsAppearance = value;
				this.marginsAppearance.SetParentAppearance( this );
				this.marginsAppearance.SetParentProperty( "Margins" );
				this.UpdateAll( true, true );
			}
		}

		#region Label Proxy
		#region Contract Support for WinForms Encoreplets
		/// <summary>
		/// title font
		/// </summary>
		[DefaultValue( typeof( Font ), "Microsoft Sans Serif, 7.8pt" )]
		[NotifyParentProperty( true )]
		[LocalizedDescription("SR_137")]
		public Font Font
		{
			get
			{
				return this.label.Font ;
			}
			set
			{
				this.label.Font = value ;
				this.UpdateAll( false, true );
			}
		}

		/// <summary>
		/// Returns whether or not the label should be serialized
		/// </summary>
		/// <returns>True if serialization is required.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFont()
		{
			if( this.titlePanelDefault == TitleLocation.Bottom ) 
			{
				// Font.Equals compares font values, so the clone made in SetupDefaults still
				// matches the shared default and is not serialized.
				return ! this.Font.Equals( DefaultConstants.D_TitleFontFooter );
			}
			else
			{
				return ! this.Font.Equals( DefaultConstants.D_TitleFont );
			}
		}

		/// <summary>
		/// Resets chart title Font to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFont()
		{
			if ( this.titlePanelDefault == TitleLocation.Bottom )
				this.Font = DefaultConstants.D_TitleFontFooter;
			else
				this.Font = DefaultConstants.D_TitleFont;
		}
		/// <summary>
		/// title font color
		/// </summary>
		[DefaultValue( typeof( Color ), "Black" )]
		[NotifyParentProperty( true )]
		[LocalizedDescription("SR_138")]
		public Color FontColor
		{
			get
			{
				return this.label.FontColor ;
			}
			set
			{
				this.label.FontColor = value ;
				this.UpdateAll( false, true );
			}
		}

		/// <summary>
		/// Returns whether or not the label should be serialized
		/// </summary>
		/// <returns>True if serialization is required.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFontColor()
		{
			// Compared against the same constant SetupDefaults applies, for every edge.
			return this.FontColor != DefaultConstants.D_TitleFontColor;
		}

		/// <summary>
		/// Resets chart title FontColor to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFontColor()
		{
			this.FontColor = DefaultConstants.D_TitleFontColor;
		}

		/// <summary>
		/// Determines whether or not a label should wrap or clip on specified boundaries
		/// </summary>
		///	<seealso cref="LabelStyle.WrapText"/>
		[DefaultValue( false )]
		[NotifyParentProperty( true )]
		[LocalizedDescription("SR_139")]
		public bool WrapText
		{
			get
			{
				return this.label.WrapText ;
			}
			set
			{
				this.label.WrapText = value ;

				UpdateAll( false, true );
			}
		}

		/// <summary>
		/// Returns whether or not the label should be serialized
		/// </summary>
		/// <returns>True if serialization is required.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeWrapText()
		{
			// Only a true value differs from the default of false.
			return WrapText;
		}

		/// <summary>
		/// Resets chart title WrapText to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetWrapText()
		{
			WrapText = false;
		}

		/// <summary>
		/// Horizontal text alignment within the bounds of the title.
		/// </summary>
		[NotifyParentProperty( true )]
		[LocalizedDescription("SR_140")]
		public StringAlignment HorizontalAlign
		{
			get
			{
				return this.label.HorizontalAlign ;
			}
			set
			{
				this.label.HorizontalAlign = value ;

				UpdateAll( false, true );
			}
		}

		/// <summary>
		/// Returns whether or not the label should be serialized
		/// </summary>
		/// <returns>True if serialization is required.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeHorizontalAlign()
		{
			if( this.titlePanelDefault == TitleLocation.Bottom ) 
			{
				// A title built for the bottom defaults to Far. Every other edge defaults to Near,
				// which matches what SetupDefaults leaves on a fresh label.
				return this.HorizontalAlign != StringAlignment.Far;
			}
			else
			{
				return this.HorizontalAlign != StringAlignment.Near;
			}
		}

		/// <summary>
		/// Resets chart title HorizontalAlign to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetHorizontalAlign()
		{
			if ( this.titlePanelDefault == TitleLocation.Bottom )
				this.HorizontalAlign = StringAlignment.Far;
			else
				this.HorizontalAlign = StringAlignment.Near;
		}

		/// <summary>
		/// Vertical text alignment within the bounds of the title.
		/// </summary>
		[DefaultValue( StringAlignment.Center )]
		[NotifyParentProperty( true )]
		[LocalizedDescription("SR_141")]
		public StringAlignment VerticalAlign
		{
			get
			{
				return this.label.VerticalAlign ;
			}
			set
			{
				this.label.VerticalAlign = value ;

				UpdateAll( false, true );
			}
		}

		/// <summary>
		/// Returns whether or not the label should be serialized
		/// </summary>
		/// <returns>True if serialization is required.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeVerticalAlign()
		{
			// Center is the default for every edge.
			return this.VerticalAlign != StringAlignment.Center;
		}

		/// <summary>
		/// Resets chart title VerticalAlign to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetVerticalAlign()
		{
			this.VerticalAlign = StringAlignment.Center;
		}

		/// <summary>
		/// Indicates whether or not to reduce the font size if necessary so the text displays in the bounds of the title.
		/// </summary>
		[DefaultValue( false )]
		[NotifyParentProperty( true )]
		[LocalizedDescription("SR_144")]
		public bool FontSizeBestFit
		{
			get
			{
				return this.label.FontSizeBestFit ;
			}
			set
			{
				this.label.FontSizeBestFit = value ;

				UpdateAll( false, true );
			}
		}

		/// <summary>
		/// Returns whether or not the label should be serialized
		/// </summary>
		/// <returns>True if serialization is required.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFontSizeBestFit()
		{
			return this.FontSizeBestFit;
		}

		/// <summary>
		/// Resets chart title FontSizeBestFit to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFontSizeBestFit()
		{
			this.FontSizeBestFit = false;
		}
		#endregion



		/// <summary>
		/// Returns the text orientation.
		/// </summary>
		/// <returns>Returns the <see cref="TextOrientation"/> of the label.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TextOrientation GetTextOrientation( )
		{
			// Reads textOrientation, which both SetupDefaults and the Orientation setter update.
			return this.textOrientation ;
		}
		#endregion

		/// <summary>
		/// Returns the title's text, or a localized placeholder string if the title visibility is set to false.
		/// </summary>
		/// <returns>A string representation of the title.</returns>
		public override string ToString( )
		{
			// A hidden title shows the localized SR_18 string instead of its text.
			if ( !visible )
				return SR.GetString( "SR_18" );

			return this.text ;
		}

		#region Contract Support for WinForms Encoreplets
		/// <summary>
		/// Gets or sets the title location on the chart
		/// </summary>
		[Browsable( false )]
		[NotifyParentProperty( true )]
		[LocalizedDescription("SR_145")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TitleLocation Location
		{
			get
			{
				return this.titlePanel ;
			}
			set 
			{
				// Stores the location only. No defaults are re-applied and UpdateAll is not
				// called.
				titlePanel = value ;
			}
		}

		
		/// <summary>
		/// Returns whether or not the label should be serialized
		/// </summary>
		/// <returns>True if serialization is required.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLocation()
		{
			// Location is saved only when it differs from the edge given at construction.
			return this.titlePanel != this.titlePanelDefault;
		}

		/// <summary>
		/// Resets chart title Location to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLocation()
		{
			// Restores the edge without re-running SetupDefaults, so font, extent and other edge
			// defaults stay as they were.
			this.titlePanel = titlePanelDefault;
		}

		/// <summary>
		/// Returns whether or not the structure needs to be serialized
		/// </summary>
		/// <returns>true if serialization is required</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			// Returns true as soon as any listed property differs from its default; evaluation
			// short-circuits at the first such property.
			return this.ShouldSerializeClipText()
				|| this.ShouldSerializeOrientationAngle( )
				|| this.ShouldSerializeReverseText( )
				|| this.ShouldSerializeExtent( )
				|| this.ShouldSerializeFont( ) 
				|| this.ShouldSerializeFontColor( )
				|| this.ShouldSerializeFontSizeBestFit( )
				|| this.ShouldSerializeHorizontalAlign( )
				|| this.ShouldSerializeLocation( )
				|| this.ShouldSerializeText( )
				|| this.ShouldSerializeVerticalAlign( )
				|| this.ShouldSerializeVisible( )
				|| this.ShouldSerializeWrapText( )
				|| this.ShouldSerializeOrientation();
		}

		/// <summary>
		/// Resets all properties (back to their default values)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Reset()
		{
			// Extent and Orientation resets read the current location, so they restore the
			// defaults of the edge the title is on now. Font and HorizontalAlign restore the
			// defaults of the edge it was built for.
			this.ResetExtent( );
			this.ResetFont( );
			this.ResetFontColor( );
			this.ResetFontSizeBestFit( );
			this.ResetHorizontalAlign( );
			this.ResetText( );
			this.ResetVerticalAlign( );
			this.ResetWrapText( );			
			this.ResetClipText();
			// Goes through the Orientation setter, which clears _DefaultOrientation.
			this.ResetOrientation();
			this.ResetOrientationAngle();
			this.ResetReverseText();
		}
		#endregion

		#region Orientation
		/// <summary>
		/// Indicates in what direction corresponding off-axis labels flow (e.g. from left to right or visa versa).
		/// </summary>
		[NotifyParentProperty( true )]
		[LocalizedDescription("SR_30")]
		public virtual TextOrientation Orientation
		{
			get
			{
				return this.textOrientation;
			}
			set
			{
				// Marks the orientation as user-chosen, even if the value is unchanged, so
				// SetupDefaults stops replacing it.
				_DefaultOrientation = false;
				this.textOrientation = value;
				this.UpdateAll( true, true );
			}
		}

		/// <summary>
		/// Indicates whether or not the orientation property is set to the default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">Titles on the top and bottom default to Horizontal text orientation, titles on the left to VerticalLeftFacing and titles on the right to VerticalRightFacing.</p>
		/// </remarks>
		internal bool DefaultOrientation
		{
			get
			{
				return this._DefaultOrientation;
			}
		}
		/// <summary>
		/// Returns whether or not the Orientation should be serialized
		/// </summary>
		/// <returns>True if serialization is required.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeOrientation( )
		{
			// Defaults are Horizontal for the top and bottom, VerticalLeftFacing for the left and
			// VerticalRightFacing for the right. Other locations are never serialized.
			switch ( this.Location )
			{
				case TitleLocation.Top:
				case TitleLocation.Bottom:
					return ( this.textOrientation != TextOrientation.Horizontal );
				case TitleLocation.Left:
					return ( this.textOrientation != TextOrientation.VerticalLeftFacing );
				case TitleLocation.Right:
					return ( this.textOrientation != TextOrientation.VerticalRightFacing );
				default:
					return false;
			}
		}

		/// <summary>
		/// Resets Orientation to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetOrientation( )
		{
			// An unlisted location leaves the orientation and its flag unchanged.
			switch ( this.Location )
			{
				case TitleLocation.Top:
				case TitleLocation.Bottom:
					this.Orientation = TextOrientation.Horizontal;
					break;
				case TitleLocation.Left:
					this.Orientation = TextOrientation.VerticalLeftFacing;
					break;
				case TitleLocation.Right:
					this.Orientation = TextOrientation.VerticalRightFacing;
					break;
			}
		}

		/// <summary>
		/// Returns or sets an angle that is used to orient the text when Orientation is set to 'Custom'.
		/// </summary>
		///	<remarks>
		///	<p>
		///		<UL>
		///			<LI>Value is expressed in Degrees</LI>	
		///			<LI>Range 0-360</LI>
		///			<LI>Positive values will rotate the text <b>clockwise</b></LI>
		///			<LI>Negative values will rotate the text <b>counter clockwise</b></LI>
		///		</UL>
		/// </p>
		/// </remarks>
		[Editor("Infragistics.UltraChart.Resources.Editor.ShadowControlEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]		
		[PersistenceMode( PersistenceMode.Attribute )]
		[NotifyParentProperty( true )]
		[LocalizedDescription("SR_20062_20")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[DefaultValue( 0 )]
		public virtual int OrientationAngle
		{
			get
			{
				return this._OrientationAngle;
			}
			set
			{
				// No range check is made on the angle.
				this._OrientationAngle = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Returns whether or not this property will be serialized.
		/// </summary>
		/// <returns>Returns <b>true</b> if the property value is to be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeOrientationAngle()
		{
			return this.OrientationAngle != 0;
		}

		/// <summary>
		/// Restores the value of this property to its default vaule.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetOrientationAngle()
		{
			this.OrientationAngle = 0;
		}
		#endregion

		#region ClipText
		/// <summary>
		/// Indicates whether or not to chop off text which overflows the bounds of the title.
		/// </summary>
		[PersistenceMode( PersistenceMode.Attribute )]
		[NotifyParentProperty( true )]
		[LocalizedDescription("SR_20062_16")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[DefaultValue( true )]
		public virtual bool ClipText
		{
			get
			{
				return this._ClipText;
			}
			set
			{
				this._ClipText = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Returns whether or not this property will be serialized.
		/// </summary>
		/// <returns>Returns <b>true</b> if the property value is to be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeClipText()
		{
			// Only false differs from the default of true.
			return !this.ClipText;
		}

		/// <summary>
		/// Restores the value of this property to its default vaule.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetClipText()
		{
			this.ClipText = true;
		}
		#endregion

		#region ReverseText
		/// <summary>
		/// Indicates whether or not to reverse the order characters.
		/// </summary>
		[PersistenceMode( PersistenceMode.Attribute )]
		[NotifyParentProperty( true )]
		[LocalizedDescription("SR_20062_18")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[DefaultValue( false )]
		public virtual bool ReverseText
		{
			get
			{
				return this._ReverseText;
			}
			set
			{
				this._ReverseText = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Returns whether or not this property will be serialized.
		/// </summary>
		/// <returns>Returns <b>true</b> if the property value is to be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeReverseText()
		{
			return this.ReverseText;
		}

		/// <summary>
		/// Restores the value of this property to its default vaule.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetReverseText()
		{
			this.ReverseText = false;
		}
		#endregion

		#region Flip

		/// <summary>
		/// Indicates whether or not to flip the text orientaiton 180 degrees (on the X axis for horizontal text, or Y axis for vertical text).
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[PersistenceMode( PersistenceMode.Attribute )]
		[NotifyParentProperty( true )]
		[LocalizedDescription("SR_20062_19")]
		[DefaultValue( false )]
		public virtual bool Flip
		{
			get
			{
				return this._Flip;
			}
			set
			{
				this._Flip = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Returns whether or not this property will be serialized.
		/// </summary>
		/// <returns>Returns <b>true</b> if the property value is to be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeFlip()
		{
			return this.Flip;
		}

		/// <summary>
		/// Restores the value of this property to its default vaule.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetFlip()
		{
			this.Flip = false;
		}
		#endregion
	}

	/// <summary>
	/// Summary description for TitleAppearanceCollection.
	/// </summary>
	/// <remarks><p class="body">This class holds the title appearances of a chart.</p></remarks>
	/// <seealso cref="TitleAppearance"/>
	[ ComVisible( true ) ]
	public class TitleAppearanceCollection : System.Collections.CollectionBase 
	{

		private IChartComponent component ;

		/// <summary>
		/// Inserts a title appearance at the given index.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="titleApp"></param>
		public virtual void Insert(int index, TitleAppearance titleApp)
		{
			List.Insert(index, titleApp);
		}

		/// <summary>
		/// Copies the title appearances into an array.
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public virtual void CopyTo(TitleAppearance[] array, int index)
		{
			List.CopyTo(array, index);
		}

		/// <summary>
		/// Removes a title appearance from the collection.
		/// </summary>
		/// <param name="titleApp"></param>
		public virtual void Remove(TitleAppearance titleApp)
		{
			// InnerList.Remove does nothing when the item is absent and bypasses CollectionBase's
			// OnRemove hooks.
			InnerList.Remove( titleApp );
		}

		/// <summary>
		/// A collection made without a component never links its titles to a chart.
		/// </summary>
		public TitleAppearanceCollection() : this( null )
		{
		}

		public TitleAppearanceCollection(IChartComponent component)
		{
			this.component = component;
		}

		/// <summary>
		/// Adds a title appearance and links it to the collection's chart component.
		/// </summary>
		/// <param name="mvAvgApp"></param>
		/// <returns></returns>
		public TitleAppearance Add( TitleAppearance mvAvgApp )
		{
			// A null entry is still added. A title is linked to the chart only when both it and
			// the collection's component are non-null.
			if ( ( mvAvgApp != null ) && ( this.component != null ) )
			{
				mvAvgApp.SetComponent( this.component );
			}

			// Adds through InnerList, so CollectionBase's OnInsert and OnValidate hooks are not
			// raised. Insert at 981 goes through List and does raise them.
			InnerList.Add( mvAvgApp );
			return mvAvgApp ;
		}

		/// <param name="ob"></param>
		public void Remove( object ob )
		{
			InnerList.Remove( ob );
		}
		/// <summary>
		/// Get the number of the TitleAppearances in this collection.
		/// </summary>
		public int Length
		{
			get 
			{
				return this.Count ;
			}
		}

		/// <summary>
		/// Hides CollectionBase.Clear and empties InnerList directly, so OnClear and
		/// OnClearComplete are not raised.
		/// </summary>
		new public void Clear( )
		{
			InnerList.Clear( );
		}

        /// <summary>
        /// Gets or sets the title appearance at the given index.
        /// </summary>
		public TitleAppearance this[int index]  
		{
			get
			{
				// An out-of-range index returns null instead of throwing.
				if ( index >= this.Count || index < 0 )
					return null;
				else
					return (TitleAppearance)this.List[index];
			}
			set
			{
				// An out-of-range index is silently ignored by the setter.
				if ( index < this.Count && index >= 0 )
				{
					this.List[index] = value ;
					// A replacement title is linked to the collection's chart, as in Add. Setting
					// a null entry with a component present fails on the cast call.
					if ( this.component != null )
						((TitleAppearance)this.List[index]).SetComponent( this.component );
				}
			}
		}
	}
    
}
