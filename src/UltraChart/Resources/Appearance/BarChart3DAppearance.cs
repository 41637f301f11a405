using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Shared.Styles;
using System.Xml.Serialization;
using Infragistics.Win.UltraWinChart;
using Infragistics.Shared.Serialization;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// An BarChart3DAppearance is used to specify the column width and spacing (in pixels) between the bars or columns within a series in a Bar or Column Chart drawn by UltraChart. 
	/// <p class="body">Even though BarChart3D appearance is similar in many aspects to <see cref="BarChartAppearance"/> it does not accept the ChartText collection.</p>
	/// </summary>
	[ComVisible(true)]
	public class BarChart3DAppearance : ChartTypeAppearance
	{
        /// <summary>
        /// Default 0. ShouldSerializeBarSpacing and ResetBarSpacing must use the same value.
        /// </summary>
        private int bar_spacing = 0;
        private NullHandling nullHandling = NullHandling.Zero;

		/// <summary>
		/// Initializes a new instance of the BarChart3DAppearance class.
		/// </summary>
		public BarChart3DAppearance() : base()
		{
		}
        public BarChart3DAppearance( IChartComponent component ) : base ( component )
        {}

		/// <summary>
		///  Gets or sets the actual width (in pixels) of each bar or column in the Bar or Column Chart drawn by UltraChart.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property gets invalidated if the <b>ItemSpacing</b> of this <b>BarChart3DAppearance</b> is set to a value of <b>Item</b>.</p>
		/// </remarks>
		///  <seealso cref="Infragistics.UltraChart.Data.NumericSeries"/>
		/// <seealso cref="Infragistics.UltraChart.Shared.Styles.ItemSpacing"/>
		/// <seealso cref="BarChartAppearance"/>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_36")]
		public int BarSpacing
		{
			get
			{
				return this.bar_spacing;
			}
			set
			{
				// Accepted range is 0 to 20 inclusive. Values outside the range are rejected
				// before the field changes.
				this.ValidatePropertyInt( "BarSpacing", value, 0, 20 );
				this.bar_spacing = value;
				// Only the second flag is set here, while BorderAppearance passes true for both
				// when a value changes size.
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Indicates whether any of the BarSpacing property differs from its default value. Returns a Boolean value.
		/// </summary>
		protected bool ShouldSerializeBarSpacing()
		{
			return !(this.bar_spacing.Equals(0));
		}
		
		/// <summary>
		/// Resets the BarSpacing property to its default value.
		/// </summary>
		public void ResetBarSpacing()
		{
			this.BarSpacing = 0;
		}




        /// <summary>
        /// Determines how to handle a null value reference when drawing a series.
        /// </summary>		 
		/// <seealso cref="Infragistics.UltraChart.Shared.Styles.NullHandling"/>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_278")]
		public NullHandling NullHandling
		{
			get
			{
				return this.nullHandling;
			}
			set
			{
				this.nullHandling = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Indicates whether the NullHandling property has been changed from its default value.
		/// </summary>
		protected bool ShouldSerializeNullHandling()
		{
			// Zero is the default null handling. Only other modes are persisted.
			return !(this.nullHandling.Equals(NullHandling.Zero));
		}
		
		/// <summary>
		/// Resets the <b>NullHandling</b> property to its default value.
		/// </summary>
		public void ResetNullHandling()
		{
			// The field is written directly, so unlike the setter no UpdateAll refresh happens on
			// reset.
			this.nullHandling = NullHandling.Zero;
		}


		/// <summary>
		/// Indicates whether any of the property values have been changed from their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize()
		{
			// Both checks are combined with short-circuit OR. Adding a new persisted property
			// means adding its check here as well.
			return 
				this.ShouldSerializeBarSpacing () ||
				this.ShouldSerializeNullHandling()
				;
		}
	}
}
