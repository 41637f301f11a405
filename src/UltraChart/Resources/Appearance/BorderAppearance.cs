using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;
using System.Xml.Serialization;
using Infragistics.Win.UltraWinChart;
using Infragistics.Shared.Serialization;
using System.Text;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// An BorderAppearance specifies the color, thickness, and draw style of the borders around the chart. 
	/// </summary>
	[ComVisible(true)]

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class BorderAppearance : ChartAppearance, ICloneable
	{
		/// <summary>
		/// The default comes from DefaultConstants, and ShouldSerializeColor and ResetColor compare
		/// against the same constant.
		/// </summary>
		private Color borderColor = DefaultConstants.D_BorderColor;
        private int borderThickness = 1;
        /// <summary>
        /// The border owns its LineStyle instance, and DrawStyle reads and writes through it. Clone
        /// copies only DrawStyle, so the copy gets its own LineStyle.
        /// </summary>
        private LineStyle lineStyle = new LineStyle();
        private int cornerRadius = 0;
        private Boolean mRaised = false;		

		/// <summary>
		/// Initializes a new instance of the BorderAppearance class. 
		/// </summary>
		public BorderAppearance() : base()
		{
		}

        public BorderAppearance( IChartComponent component) : base( component )
        {}

		#region Properties
		/// <summary>
		///  Specifies the color of the chart border. 
		/// </summary>
		/// <remarks>
		/// <p class="body">The default value is specified by a public constant <see cref="DefaultConstants.D_BorderColor"/>.</p>
		/// </remarks>
		/// <seealso cref="DefaultConstants.D_BorderColor"/>
		/// <seealso cref="Thickness"/>
		/// <seealso cref="DrawStyle"/>
		/// <seealso cref="CornerRadius"/>
		[DefaultValue(typeof(Color),"Black"), 
        NotifyParentProperty(true),
        LocalizedDescription("SR_33")
        ]
		public Color Color
		{
			get
			{
				return this.borderColor;
			}
			set
			{
				this.borderColor = value;
				UpdateAll(false, true);
			}
		}

        /// <summary>
		/// Indicates whether the value of the Color Property has been changed from its default value.
		/// </summary>
		protected bool ShouldSerializeColor()
		{
			return !(this.Color.Equals(DefaultConstants.D_BorderColor));
		}
		/// <summary>
		/// Resets the Color property to its default value.
		/// </summary>
		public void ResetColor()
		{
			this.Color = DefaultConstants.D_BorderColor;
		}   

        /// <summary>
        /// Specifies the thickness (in pixels) of the border.
        /// </summary>
        /// <remarks>
        /// <p class="body">The default value is 1.</p>
        /// </remarks>
        /// <seealso cref="Color"/>
        /// <seealso cref="DrawStyle"/>
        /// <seealso cref="CornerRadius"/>
        [DefaultValue(1), 
			NotifyParentProperty(true),
        Editor("Infragistics.UltraChart.Resources.Editor.LineThicknessEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)), 
        LocalizedDescription("SR_38")
        ]
        public int Thickness
		{
			get
			{
				return this.borderThickness;
			}
			set
			{
				// Thickness must be between 0 and 100 inclusive. Zero is allowed, and ToString
				// treats it as having no border.
				this.ValidatePropertyInt("Thickness",value, 0, 100);
				this.borderThickness = value;
				// Thickness, CornerRadius and Raised pass true for both flags, while Color and
				// DrawStyle pass only the second. These three are the ones that change geometry.
				UpdateAll(true, true);
			}
		}
        
		/// <summary>
		/// Indicates whether the value of the BorderThickness Property has been changed from its default value.
		/// </summary>
		protected bool ShouldSerializeThickness()
		{
			return !(this.borderThickness.Equals(1));
		}
		
		/// <summary>
		/// Resets the BorderThickness property to its default value.
		/// </summary>
		public void ResetThickness()
		{
			this.Thickness = 1;
		}   

        /// <summary>
        /// Gets or sets the radius, in pixels, for the rounded corners of the chart's border.
        /// </summary>
        /// <remarks>
        /// <p class="body">When specified, this property enables the border to have rounded corners. The <b>Color</b>, <b>DrawStyle</b> and <b>Thickness</b> properties of the BorderAppearance determines the appearance of then rounded corners as well as the border.</p>
        /// </remarks>
        /// <seealso cref="Color"/>
        /// <seealso cref="Thickness"/>
        /// <seealso cref="DrawStyle"/>
        [DefaultValue(0),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		PersistenceMode(PersistenceMode.Attribute),
		LocalizedDescription("SR_267")]
		public int CornerRadius
		{
			get
			{
				return this.cornerRadius;
			}
			set
			{
				// No range check is done here, so zero, negative or very large radii are stored as
				// given.
				this.cornerRadius = value;
                UpdateAll(true, true);
			}
		}

        /// <summary>
        /// Indicates whether the <b>CornerRadius</b> property has been changed from its default value.
        /// </summary>
        protected bool ShouldSerializeCornerRadius()
        {
            return this.CornerRadius != 0;
        }

        /// <summary>
        /// Resets the <b>CornerRadius</b> property to its default value.
        /// </summary>
        public void ResetCornerRadius()
        {
            this.CornerRadius = 0;
        }


		/// <summary>
		/// Gets or sets if the border has raised effect
		/// </summary>
		/// <remarks>
		/// <p>When set to true, the border gets a raised, 3D appearance. The border Color property specifies the top and left borders. 
		/// The bottom and right borders are automatically calculated using a darker color than the current border color.</p>
		/// </remarks>
		[DefaultValue(false),
		NotifyParentProperty(true),
		LocalizedDescription("SR_239")]
		public bool Raised
		{
			get{ return this.mRaised;}
			set
			{ 
				this.mRaised = value;
				UpdateAll(true, true);
			}
		}

		/// <summary>
		/// Indicates whether the Raised property has been changed from its default value.
		/// </summary>
		protected bool ShouldSerializeRaised()
		{
			// The default is false, so the value is persisted only when it is true.
			return this.Raised;
		}
		
		/// <summary>
		/// Resets the Raised property to its default value.
		/// </summary>
		public void ResetRaised()
		{
			this.Raised = false;
		}

        /// <summary>
        /// Gets or sets the line style of the border.
        /// </summary>
        /// <remarks>
        /// <p class="body">The default value is <see cref="LineDrawStyle.Solid"/></p>
        /// </remarks>
        /// <seealso cref="LineDrawStyle"/>
        /// <seealso cref="Color"/>
        /// <seealso cref="Thickness"/>
        /// <seealso cref="CornerRadius"/>
        [Editor("Infragistics.UltraChart.Resources.Editor.LineStyleEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)), LocalizedDescription("SR_39"), DefaultValue(typeof(LineDrawStyle), "Solid"), NotifyParentProperty(true)]
        public LineDrawStyle DrawStyle
        {
            get
            {
                return this.lineStyle.DrawStyle;
            }
            set
            {
                this.lineStyle.DrawStyle = value;
                this.UpdateAll(false, true);
            }
        }

        /// <summary>
        /// Indicates whether the DrawStyle property has been changed from its default value.
        /// </summary>
        protected bool ShouldSerializeDrawStyle()
        {
            return this.DrawStyle != LineDrawStyle.Solid;
        }

        /// <summary>
        /// Resets the DrawStyle property to its default value.
        /// </summary>
        public void ResetDrawStyle()
        {
            this.DrawStyle = LineDrawStyle.Solid;
        }

        #endregion

		/// <summary>
		/// Indicates whether any of the BorderAppearance properties differ from their default values. Returns a Boolean value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerialize( )
		{
			return 
				this.ShouldSerializeColor () ||
				this.ShouldSerializeDrawStyle () ||
				this.ShouldSerializeThickness ( ) ||
                this.ShouldSerializeCornerRadius () ||
				this.ShouldSerializeRaised();
		}

        /// <summary>
        /// Returns the value of this object as a string.
        /// </summary>
		public override string ToString()
		{
			// A positive thickness is described by colour name and style. A thickness of 0 returns
			// a localized resource string instead.
			if (this.Thickness > 0)
				return this.Color.Name + ", " + this.DrawStyle.ToString();
            
			return SR.GetString("SR_18");
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Returns a new BorderAppearance that is a copy of the current instance.
		/// </summary>
		public BorderAppearance Clone()
		{
			// The copy shares the same component. Each setter runs its own validation and
			// UpdateAll on the new instance.
			BorderAppearance retVal = new BorderAppearance(component);
			retVal.Color = this.Color;
            retVal.CornerRadius = this.CornerRadius;
			retVal.DrawStyle = this.DrawStyle;
			retVal.Raised = this.Raised;
			retVal.Thickness = this.Thickness;

			return retVal;
		}
	}
}
