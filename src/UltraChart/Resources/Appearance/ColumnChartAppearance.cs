using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Infragistics.Shared.Serialization;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// An ColumnChartAppearance is used to specify the column width and spacing (in pixels) between the columns or columns within a series in a Bar or Column Chart drawn by UltraChart. 
	/// </summary>
	[ComVisible(true)]
	public class ColumnChartAppearance : ColumnChart3DAppearance, IGroupSpacing
	{
        /// <summary>
        /// Default series gap is 1, which differs from the ColumnSpacing default of 0. The reset and
        /// ShouldSerialize methods rely on this value.
        /// </summary>
        private int series_spacing = 1;
		private ChartTextCollection chartTextAppearance = new ChartTextCollection();

		private ValueAlignment _chartTextValueAlignment;

		/// <summary>
		/// IGroupSpacing.ItemSpacing is backed by ColumnSpacing, so both share the 0 to 20 range.
		/// </summary>
		int IGroupSpacing.ItemSpacing
		{
			get
			{
				return this.ColumnSpacing;
			}
		}

		int IGroupSpacing.SeriesSpacing
		{
			get
			{
				return this.SeriesSpacing;
			}
		}

		/// <summary>
		/// Initializes a new instance of the ColumnChartAppearance class.
		/// </summary>
		public ColumnChartAppearance() : base()
		{
			// The collection needs a back reference to its owning appearance. Every path that
			// creates a new collection sets cApp again, as ResetChartText does.
			this.chartTextAppearance.cApp = this;
		}


        public ColumnChartAppearance( IChartComponent component ) : base ( component )
        {
			this.chartTextAppearance.cApp = this;
        }

		/// <summary>
		/// Determines how to retrieve the value to evaluate when the ChartType is StackBar or StackColumn
		/// </summary>
		[DefaultValue(ValueAlignment.Positive)]
		public ValueAlignment ChartTextValueAlignment
		{
			get
			{
				return this._chartTextValueAlignment;
			}
			set
			{
				this._chartTextValueAlignment = value;
			}
		}

		#region Properties

		/// <summary>
		/// Gets or sets the actual space (or gap, in pixels) between individual series of a chart.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property gets invalidated if the <b>ItemSpacing</b> of this <b>ColumnChartAppearance</b> is set to a value of <b>Item</b>.</p>
		/// <p class="note"><b>Note</b> This property gets invalidated if the value of <b>ColumnSpacing</b> is set to any other value than 0.</p>
		/// <p class="body">If series are not adjacent (Adjacent property of Appearance is false), space between successive columns for all series combined must also be taken into account for the <b>SeriesSpacing</b> property. For example,let's consider a chart which has 2 series, the value of SeriesSpacing is 10, and the chart has a swatch size of 100 pixels. The effective space each series can take in the chart rendering is just 100/2, i.e., 50 pixels only. Therefore since SeriesSpacing is 10, 5 pixels will be taken by SeriesSpacing and the rest (50-5) by the columns in both the series respectively.</p>
		/// </remarks>
		/// <seealso cref="Infragistics.UltraChart.Shared.Styles.ItemSpacing"/>
		[LocalizedDescription("SR_37"), NotifyParentProperty(true)]
		public int SeriesSpacing
		{
			get
			{
				return this.series_spacing;
			}
			set
			{
				// Same 0 to 20 inclusive range as ColumnSpacing.
				this.ValidatePropertyInt( "SeriesSpacing", value, 0, 20 );
				this.series_spacing = value;
				this.UpdateAll(false, true);
			}
		}
     
		/// <summary>
		/// Indicates whether the value of the SeriesSpacing Property has been changed from its default value.
		/// </summary>
		protected bool ShouldSerializeSeriesSpacing()
		{
			return !(this.series_spacing.Equals(1));
		}
		/// <summary>
		/// Resets the SeriesSpacing property to its default value.
		/// </summary>
		public void ResetSeriesSpacing()
		{
			this.SeriesSpacing = 1;
		}   


        #endregion	

		#region ChartText Member

        /// <summary>
		/// Returns or sets the ChartText collection for this ColumnChartAppearance.
        /// </summary>
		/// <seealso cref="ChartText"/>
        [NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode( PersistenceMode.InnerProperty )]
		[LocalizedDescription("SR_283")]
        public ChartTextCollection ChartText
        {
            get
            {
                return this.chartTextAppearance;
            }
        }

		/// <summary>
		/// Indicates whether the ChartText Property has been changed from its default.
		/// </summary>
		/// <returns>True if the ChartText Property has been changed.</returns>
        protected bool ShouldSerializeChartText()
        {
			// The text collection counts as changed only when it holds at least one item. The
			// value of ChartTextValueAlignment is never part of serialization.
			return this.chartTextAppearance.Count > 0;
        }

        /// <summary>
        /// Resets ChartText property to its default value.
        /// </summary>
        public void ResetChartText()
        {
            // A new collection replaces the old one instead of clearing it. Any reference an
            // outside caller still holds keeps the old items.
            this.chartTextAppearance  = new ChartTextCollection( );
			this.chartTextAppearance.cApp = this;

            this.UpdateAll(false, true);
        }
		#endregion
		/// <summary>
		/// Indicates whether any of the property values have been changed from their default values.
		/// </summary>
		/// <returns>returns true if any of the ColumnChartAppearance Properties has been changed.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize()
		{
			// This method overrides the base ShouldSerialize, so a call made through a
			// ColumnChart3DAppearance reference also checks SeriesSpacing and ChartText.
			return 
				this.ShouldSerializeColumnSpacing () ||
				this.ShouldSerializeSeriesSpacing () ||
				this.ShouldSerializeNullHandling() ||
				this.ShouldSerializeChartText();
		}
	}
}
