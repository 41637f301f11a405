using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Resources.Editor;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Object that encapsulates label formatting options as
	/// they apply to the labels displayed along a chart axis.
	/// </summary>
	[ComVisible(true)]	
	public abstract class AxisLabelAppearanceBase : AppearanceHelper, System.ICloneable, ITextOrientation, ITextAlignment, IDisposable
	{
		private AxisNumber axisNumber;
        // We need to remember the specified chart component so that we can
        // determine default format even if the chart component is not hooked up.
		private ChartAxisFormatSource				cafs;		

        protected abstract bool ShouldSerializeOrientation();

        public abstract void ResetOrientation();

        public virtual void Dispose()
		{
			// The label style is owned by this object and released with it; a clone made by Clone
			// gets its own label style.
			if (this.labelStyle != null)
				this.labelStyle.Dispose();
		}
        #region AxisNumber

        protected AxisNumber AxisNumber
		{
			get
			{
				return this.axisNumber;
			}
			set
			{
				this.axisNumber = value;
			}
		}
        #endregion AxisNumber

        #region AxisFormatSource

        /// <summary>
        /// Object to use to determine the default Format to use depending on the 
        /// current chart type.
        /// </summary>
        protected ChartAxisFormatSource AxisFormatSource
		{
			get
			{
				return this.cafs;
			}
			set
			{
				this.cafs = value;
			}
		}
        #endregion AxisFormatSource

        #region LabelStyle

        private Infragistics.UltraChart.Shared.Styles.LabelStyle labelStyle;

        #endregion //LabelStyle

        #region Visible
        private bool visible = true;
        #endregion //Visible
		
        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="AxisLabelAppearanceBase"/> instance.
        /// </summary>
		protected AxisLabelAppearanceBase()
        {
			// Every constructor creates its own label style, format source and layout, so no two
			// label appearances share them.
			this.labelStyle = new Infragistics.UltraChart.Shared.Styles.LabelStyle();
			this.cafs = new ChartAxisFormatSource();
			// In the parameterless constructor the component has not been set yet, so the layout
			// is hooked up later through SetComponent.
			this._Layout = new AxisLabelLayoutAppearance( this.component );
		}

        /// <summary>
        /// Initializes a new <see cref="AxisLabelAppearanceBase"/> instance 
        /// associated with an axis.
        /// </summary>
        /// <param name="parent"><see cref="ChartAppearance"/> object containing this appearance object.</param>
        /// <param name="property">The name of the appearance property used to access this instance.</param>
        /// <param name="axisNumber"><see cref="Infragistics.UltraChart.Shared.Styles.AxisNumber"/> enumeration specifying the axis associated with the label appearance object.</param>
        internal AxisLabelAppearanceBase(ChartAppearance parent, string property, Infragistics.UltraChart.Shared.Styles.AxisNumber axisNumber) :
			base(parent, property)
		{
			this.labelStyle = new Infragistics.UltraChart.Shared.Styles.LabelStyle();
			this.axisNumber = axisNumber;
			this.cafs = new ChartAxisFormatSource();
			this._Layout = new AxisLabelLayoutAppearance( this.component );
		}

        /// <summary>
        /// Internal constructor used to create an axis label appearance
        /// with a specific component.
        /// </summary>
        /// <param name="parent"><see cref="ChartAppearance"/> object containing this appearance object.</param>
        /// <param name="propertyName">The name of the appearance property used to access this instance.</param>
        /// <param name="axisNumber"><see cref="Infragistics.UltraChart.Shared.Styles.AxisNumber"/> enumeration specifying the axis associated with the label appearance object.</param>
        /// <param name="component">
        /// The <see cref="IChartComponent"/> that will 
        /// use this appearance object.
        /// </param>
		internal AxisLabelAppearanceBase(ChartAppearance parent, string propertyName, Infragistics.UltraChart.Shared.Styles.AxisNumber axisNumber, IChartComponent component) : 
			base(parent, propertyName, component)
		{
			this.labelStyle = new Infragistics.UltraChart.Shared.Styles.LabelStyle();
			this.axisNumber = axisNumber;
			this.cafs = new ChartAxisFormatSource();
			this._Layout = new AxisLabelLayoutAppearance( this.component );
		}
		#endregion //Constructors

        #region SetAxisNumber

        /// <summary>
        /// Used to specify the axis number.  Lets this element know which axis it
        /// is representing.
        /// </summary>
        /// <param name="axis">The axis which this GridLineAppearance element is
        /// representing.</param>
        internal void SetAxisNumber(AxisNumber axis)
        {
            this.axisNumber = axis;
        }
        #endregion SetAxisNumber
        
        #region OrientationAngle

        /// <summary>
        /// Specifies the angle by which to rotate an axis' labels.
        /// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.ShadowControlEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [LocalizedDescription("SR261"), NotifyParentProperty(true), DefaultValue(0)]
        public int OrientationAngle
        {
            get
            {
                return this.labelStyle.RotationAngle;
            }
            set
            {
                // Negative angles are brought into range by adding whole turns: -90 becomes 270
                // and -450 becomes 270. Positive values above 360 are left as given.
                this.labelStyle.RotationAngle = value;

                while (this.labelStyle.RotationAngle < 0)
                    this.labelStyle.RotationAngle += 360;

                UpdateParentProperty();
            }
        }
        #endregion OrientationAngle
        
        #region Flip

        /// <summary>
        /// Specifies whether the labels are flip themselves along the 
        /// vertical axis (if using orientation angle of 0 or 180) or 
        /// the horizontan angle (if using angles of 90 or 270).
        /// </summary>
        [LocalizedDescription("SR_260"), NotifyParentProperty(true), DefaultValue(false)]
        public bool Flip
        {
            get { return this.labelStyle.Flip; }
            set 
            { 
                this.labelStyle.Flip = value;
                UpdateParentProperty();
            }
        }
        #endregion //Flip

        #region LabelStyle

		/// <summary>
		/// Gets the <see cref="Infragistics.UltraChart.Shared.Styles.LabelStyle"/> object associated with the appearance.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Infragistics.UltraChart.Shared.Styles.LabelStyle LabelStyle
        {
            get
            {
                return labelStyle;
            }
        }
        #endregion LabelStyle

        #region Visible

        /// <summary>
        /// Returns/sets whether the associated element is visible.
        /// </summary>
        [LocalizedDescription("SR_19"), NotifyParentProperty(true)]
        public bool Visible
        {
            get
            {
                return this.visible;
            }
            set
            {
                this.visible = value;
                UpdateParentProperty();
            }
        }

        protected bool ShouldSerializeVisible()
        {
            return !this.visible;
        }

        public void ResetVisible()
        {
            Visible = true;
        }
        #endregion //Visible
        
        #region Font

        /// <summary>
        /// Returns/sets the Font used to render text.
        /// </summary>
        [NotifyParentProperty(true), LocalizedDescription("SR_24"), DefaultValue(typeof(Font), "Microsoft Sans Serif, 7.8pt")]
        public Font Font
        {
            get { return this.labelStyle.Font; }
            set 
            { 
                this.labelStyle.Font = value;
                UpdateParentProperty();
            }
        }

        protected bool ShouldSerializeFont()
        {
            // Font is written only when it differs from the axis label default font.
            return !this.labelStyle.Font.Equals(DefaultConstants.D_AxisLabelFont);
        }

        public void ResetFont()
        {
            this.Font = DefaultConstants.D_AxisLabelFont;
        }
        #endregion Font

        #region FontColor

        /// <summary>
        /// Returns/sets the color of the font used to display the axis titles.
        /// </summary>
        [DefaultValue(typeof(Color), "Black"), NotifyParentProperty(true), LocalizedDescription("SR_25")]
        public Color FontColor
        {
            get { return this.labelStyle.FontColor; }
            set
            {
                this.labelStyle.FontColor = value; 
                UpdateParentProperty();
            }
        }

        public void ResetFontColor()
        {
            // Reset and the serialization test both compare against the title font colour
            // constant, so a reset colour is never written.
            this.labelStyle.FontColor = DefaultConstants.D_TitleFontColor;
        }

        protected bool ShouldSerializeFontColor()
        {
            return this.labelStyle.FontColor != DefaultConstants.D_TitleFontColor;
        }
        #endregion FontColor

        #region WrapText

        /// <summary>
        /// Returns/sets whether the axis label text should be word wrapped across multiple lines.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DefaultValue(false)]
        [LocalizedDescription("SR_26"), NotifyParentProperty(true)]
        public bool WrapText
        {
            get { return this.labelStyle.WrapText; }
            set 
            { 
                this.labelStyle.WrapText = value;
                UpdateParentProperty();
            }
        }

        protected bool ShouldSerializeWrapText()
        {
            return labelStyle.WrapText;
        }
        
        public void ResetWrapText()
        {
            this.WrapText = false;
        }
        #endregion WrapText

        #region HorizontalAlign

        /// <summary>
        /// Specifies the horizontal alignment of the labels.
        /// </summary>
        [LocalizedDescription("SR_27"), NotifyParentProperty(true)]
        public StringAlignment HorizontalAlign
        {
            get { return this.labelStyle.HorizontalAlign; }
            set 
            { 
                this.labelStyle.HorizontalAlign = value;
                UpdateParentProperty();
            }
        }

		protected bool ShouldSerializeHorizontalAlign()
        {
            // Alignment is always written because its default depends on the axis number, which a
            // single DefaultValue cannot express.
            return true;
        }

		public void ResetHorizontalAlign()
        {
			// Each axis has its own default alignment; any axis number not listed falls back to
			// the X axis default.
			switch (this.axisNumber)
			{
				case Infragistics.UltraChart.Shared.Styles.AxisNumber.X_Axis:
					labelStyle.HorizontalAlign = Infragistics.UltraChart.Resources.DefaultConstants.D_AxisXLabelStyle.HorizontalAlign;
					break;
				case Infragistics.UltraChart.Shared.Styles.AxisNumber.Y_Axis:
					labelStyle.HorizontalAlign = Infragistics.UltraChart.Resources.DefaultConstants.D_AxisYLabelStyle.HorizontalAlign;
					break;
				case Infragistics.UltraChart.Shared.Styles.AxisNumber.Z_Axis:
					labelStyle.HorizontalAlign = Infragistics.UltraChart.Resources.DefaultConstants.D_AxisZLabelStyle.HorizontalAlign;
					break;
				case Infragistics.UltraChart.Shared.Styles.AxisNumber.X2_Axis:
					labelStyle.HorizontalAlign = Infragistics.UltraChart.Resources.DefaultConstants.D_AxisX2LabelStyle.HorizontalAlign;
					break;
				case Infragistics.UltraChart.Shared.Styles.AxisNumber.Y2_Axis:
					labelStyle.HorizontalAlign = Infragistics.UltraChart.Resources.DefaultConstants.D_AxisY2LabelStyle.HorizontalAlign;
					break;
				default:
					labelStyle.HorizontalAlign = Infragistics.UltraChart.Resources.DefaultConstants.D_AxisXLabelStyle.HorizontalAlign;
					break;
			}
        }
        #endregion HorizontalAlign

        #region VerticalAlign

        /// <summary>
        /// Specifies the vertical alignment of the labels.
        /// </summary>
        [LocalizedDescription("SR_28"), NotifyParentProperty(true)]
        public StringAlignment VerticalAlign
        {
            get { return this.labelStyle.VerticalAlign; }
            set 
            { 
                this.labelStyle.VerticalAlign = value;
                UpdateParentProperty();
            }
        }

		protected bool ShouldSerializeVerticalAlign()
        {
            return true;
        }

		public void ResetVerticalAlign()
        {
			// Same per-axis lookup as the horizontal alignment, with the X axis default for
			// unlisted axis numbers.
			switch (this.axisNumber)
			{
				case Infragistics.UltraChart.Shared.Styles.AxisNumber.X_Axis:
					labelStyle.VerticalAlign = Infragistics.UltraChart.Resources.DefaultConstants.D_AxisXLabelStyle.VerticalAlign;
					break;
				case Infragistics.UltraChart.Shared.Styles.AxisNumber.Y_Axis:
					labelStyle.VerticalAlign = Infragistics.UltraChart.Resources.DefaultConstants.D_AxisYLabelStyle.VerticalAlign;
					break;
				case Infragistics.UltraChart.Shared.Styles.AxisNumber.Z_Axis:
					labelStyle.VerticalAlign = Infragistics.UltraChart.Resources.DefaultConstants.D_AxisZLabelStyle.VerticalAlign;
					break;
				case Infragistics.UltraChart.Shared.Styles.AxisNumber.X2_Axis:
					labelStyle.VerticalAlign = Infragistics.UltraChart.Resources.DefaultConstants.D_AxisX2LabelStyle.VerticalAlign;
					break;
				case Infragistics.UltraChart.Shared.Styles.AxisNumber.Y2_Axis:
					labelStyle.VerticalAlign = Infragistics.UltraChart.Resources.DefaultConstants.D_AxisY2LabelStyle.VerticalAlign;
					break;
				default:
					labelStyle.VerticalAlign = Infragistics.UltraChart.Resources.DefaultConstants.D_AxisXLabelStyle.VerticalAlign;
					break;
			}
        }
        #endregion VerticalAlign

        #region ClipText

        /// <summary>
        /// Specifies whether the text will be clipped to it's bounding rectangle.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DefaultValue(true)]
        [LocalizedDescription("SR_29"), NotifyParentProperty(true)]
        public bool ClipText
        {
            get { return this.labelStyle.ClipText; }
            set 
            { 
                this.labelStyle.ClipText = value;
                UpdateParentProperty();
            }
        }

        protected bool ShouldSerializeClipText()
        {
            // ClipText is never written by the designer, and its reset does nothing, so a changed
            // value lasts only for the session.
            return false;
        }
        
        public void ResetClipText()
        {
        }
        #endregion ClipText

        #region Orientation

        /// <summary>
        /// Specifies the directionality of the text stream.
        /// </summary>
        [LocalizedDescription("SR_30"), NotifyParentProperty(true)]
        public Infragistics.UltraChart.Shared.Styles.TextOrientation Orientation
        {
            get { return this.labelStyle.Orientation; }
            set 
            { 
                this.labelStyle.Orientation = value;
                UpdateParentProperty();
            }
        }
        #endregion Orientation

        #region FontSizeBestFit

        /// <summary>
        /// Specifies whether font size is determine automatically based on 
        /// the current dimensions of the control.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DefaultValue(false)]
        [LocalizedDescription("SR_31"), NotifyParentProperty(true)]
        public bool FontSizeBestFit
        {
            get { return this.labelStyle.FontSizeBestFit; }
            set 
            { 
                this.labelStyle.FontSizeBestFit = value;
                UpdateParentProperty();
            }
        }

        protected bool ShouldSerializeFontSizeBestFit()
        {
            // FontSizeBestFit is never written and its reset does nothing, so only code can change
            // it.
            return false;
        }
        
        public void ResetFontSizeBestFit()
        {
        }
        #endregion FontSizeBestFit

        #region ReverseText

        /// <summary>
        /// Returns or sets whether to reverse the order of the labels along the axis.
        /// </summary>
        [LocalizedDescription("SR_20062_3"), NotifyParentProperty(true), DefaultValue(false)]
        [PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual bool ReverseText
        {
            get { return this.labelStyle.ReverseText; }
            set 
            { 
                this.labelStyle.ReverseText = value;
                UpdateParentProperty();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeReverseText()
        {
            return this.ReverseText;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetReverseText()
        {
            this.ReverseText = false;
        }
        #endregion ReverseText

        #region ShouldSerialize

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool ShouldSerialize()
        {
            // True when any single label property needs writing; orientation and alignments always
            // report true here.
            return
                this.ShouldSerializeReverseText() ||
                this.ShouldSerializeClipText() ||
                this.ShouldSerializeFont() ||
                this.ShouldSerializeFontColor() ||
                this.ShouldSerializeFontSizeBestFit() ||
                this.ShouldSerializeHorizontalAlign() ||
                this.ShouldSerializeOrientation() ||
                this.ShouldSerializeVerticalAlign() ||
                this.ShouldSerializeVisible() ||
                this.ShouldSerializeWrapText();
        }
        #endregion ShouldSerialize

        #region Reset

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void Reset()
        {
            // Alignment and orientation resets read the axis number, so it must be set before
            // Reset is called.
            this.ResetClipText();
            this.ResetFont();
            this.ResetFontColor();
            this.ResetFontSizeBestFit();
            this.ResetHorizontalAlign();
            this.ResetOrientation();
            this.ResetVerticalAlign();
            this.ResetVisible();
            this.ResetWrapText();
            this.ResetReverseText();
        }
        #endregion Reset
        
        #region Clone
        /// <summary>
        /// Returns a deep copy of this object.
        /// </summary>
        /// <returns>A deep copy of this object.</returns>
        public virtual object Clone()
		{
			// A memberwise copy shares reference fields such as the layout, format source and
			// label style with the original.
			object lbl = this.MemberwiseClone( );

			AxisLabelAppearanceBase label = lbl as AxisLabelAppearanceBase;
			// Every copy gets its own label style and font here, whatever its subclass.
			if ( null != label )
			{
				label.labelStyle = labelStyle.Copy( );
				label.labelStyle.Font = labelStyle.Font.Clone() as Font;
			}

			return lbl;
		}
        #endregion Clone

        #region Layout

        private AxisLabelLayoutAppearance _Layout;

		/// <summary>
		/// Returns or sets the <see cref="AxisLabelLayoutAppearance"/> for the axis label. Valid when using <see cref="LabelLayoutMode.ExtendedAxis"/>.
        /// 
        /// <p class="body">This property contains properties that are valid when working with the <see cref="LabelLayoutMode.ExtendedAxis"/> enumeration value. Those properties include:
        /// <b>Orientation</b>, <b>RotationAngle</b> and <b>Staggered</b>.
        /// </p>
		/// </summary>
		[PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
        [LocalizedDescription( "SR_20062_1" )]
		public virtual AxisLabelLayoutAppearance Layout
		{
			get
			{
				return this._Layout;
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeLayout()
		{
			return this.Layout.ShouldSerialize( );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetLayout( )
		{
			this.Layout.Reset( );
		}

        /// <summary>
        /// A null layout is ignored, so the layout property never becomes null after construction.
        /// </summary>
        protected virtual void SetLayout(AxisLabelLayoutAppearance value)
        {
            if (value != null)
            {
                this._Layout = value;
                // The new layout is tied to this object's component before the refresh so it draws
                // against the same chart.
                this._Layout.SetComponent(this.component);

                // Refresh the control
                this.UpdateAll(false, true);

            }
        }
		#endregion Layout	
	
        #region SetChartComponent

        /// <summary>
        /// Handles component initalization 
        /// </summary>
        /// <param name="chartComponent">The new <see cref="IChartComponent"/>.</param>
        public override void SetComponent(IChartComponent chartComponent)
        {
            base.SetComponent(chartComponent);

			// Layout holds a separate component reference, so it is rewired whenever this object's
			// component changes.
			this.Layout.SetComponent( chartComponent );
            
        }
        #endregion SetChartComponent
}
}
