using System;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources.Editor;
using Infragistics.UltraChart.Core.Layers;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Object that encapsulates label formatting options as
	/// they apply to the labels displayed along a chart axis.
	/// </summary>
	[ComVisible(true)]	
	public class AxisLabelAppearance : AxisLabelAppearanceBase
	{
        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="AxisLabelAppearance"/> object 
		/// that handles the label formatting options of a chart axis.
        /// </summary>
		public AxisLabelAppearance()
        {
			this._seriesLabels = new AxisSeriesLabelAppearance();
		}

        /// <summary>
        /// Initializes a new <see cref="AxisLabelAppearance"/>, 
		/// associated with a specific chart axis.
        /// </summary>
        /// <param name="parent"><see cref="ChartAppearance"/> object containing this appearance object.</param>
        /// <param name="property">The name of the appearance property used to access this instance.</param>
        /// <param name="axisNumber">The number of the axis,
		/// as described by the <see cref="Infragistics.UltraChart.Shared.Styles.AxisNumber"/> enumeration.
        /// </param>
        internal AxisLabelAppearance(ChartAppearance parent, string property, Infragistics.UltraChart.Shared.Styles.AxisNumber axisNumber) :
			base(parent, property, axisNumber)
        {
			// Series labels take this object as their parent and use the same axis number, so
			// their resets match this axis.
			this._seriesLabels = new AxisSeriesLabelAppearance(this, "SeriesLabels", this.AxisNumber, null);
		}

        /// <summary>
        /// Internal constructor used to create an axis label appearance
        /// with a specific component.
        /// </summary>
        /// <param name="parent"><see cref="ChartAppearance"/> object containing this appearance object.</param>
        /// <param name="propertyName">The appearance property name through which this instance is accessible.</param>
        /// <param name="axisNumber">
		/// The axis number this appearance object is associated with, as described in the 
		/// <see cref="Infragistics.UltraChart.Shared.Styles.AxisNumber"/> enumeration.
		/// </param>
        /// <param name="component">The chart component that will 
		/// this appearance object.
		/// </param>
		internal AxisLabelAppearance(ChartAppearance parent, string propertyName, Infragistics.UltraChart.Shared.Styles.AxisNumber axisNumber, IChartComponent component) : 
			base(parent, propertyName, axisNumber, component)
		{
			this._seriesLabels = new AxisSeriesLabelAppearance(this, "SeriesLabels", this.AxisNumber, component);
		}
        #endregion Constructors

        #region ItemFormat

        private Infragistics.UltraChart.Shared.Styles.AxisItemLabelFormat _ItemFormat;

		/// <summary>
		/// The stock <see cref="Infragistics.UltraChart.Shared.Styles.AxisItemLabelFormat"/> to use to format the displayed text.
		/// </summary>
		/// <remarks>
		/// <p class="note"><B>Note:</B> Changing the <see cref="ItemFormat"/> property will update the <see cref="ItemFormatString"/> property accordingly.</p>
		/// </remarks>
        /// <seealso cref="ItemFormatString"/>
        [NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedDescription("SR_20")]
        public Infragistics.UltraChart.Shared.Styles.AxisItemLabelFormat ItemFormat
		{
			get
			{
				return this._ItemFormat;
			}
			set
			{
				this._ItemFormat = value;
				// Picking a stock format rewrites the format string; a Custom choice leaves the
				// current string unchanged.
				GenerateItemFormatString(value);
				UpdateParentProperty();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		protected bool ShouldSerializeItemFormat()
		{
            // ItemFormat is never written; it is rebuilt from ItemFormatString when that string is
            // set on load.
            return false;
        }

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetItemFormat()
		{
            // Without a component there is no chart type to choose a default from, so the format
            // is left as it is.
            if (component == null) return;

            Infragistics.UltraChart.Shared.Styles.ChartType chartType = component.ChartType;
            
            // apply proper format
            if (this.AxisFormatSource != null)
				this.ItemFormat = this.AxisFormatSource.GetItemFormats( chartType, this.AxisNumber ); 
            else
                this.ItemFormat = Infragistics.UltraChart.Shared.Styles.AxisItemLabelFormat.Custom;
        }
        #endregion ItemFormat

        #region ItemFormatString

        private string itemFormatString						= string.Empty;

		/// <summary>
		/// Returns/sets a string that should be applied to display corresponding label text.
		/// </summary>
		/// <remarks>
		/// <p class="note"><B>Note:</B> Setting the <see cref="ItemFormatString"/> property will update the <see cref="ItemFormat"/> property accordingly.</p>
		/// </remarks>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_21")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ItemFormatString
		{
			get
			{
				return this.itemFormatString;
			}
			set
			{
				this.itemFormatString = value;
				// Only these exact strings map back to stock formats; any other non-empty text,
				// even with the same meaning, becomes Custom.
				if (value == "<DATA_VALUE:00.##>")
					this._ItemFormat = Infragistics.UltraChart.Shared.Styles.AxisItemLabelFormat.DataValue;
				else if (value == "<ITEM_LABEL>")
					this._ItemFormat = Infragistics.UltraChart.Shared.Styles.AxisItemLabelFormat.ItemLabel;
				else if (value == "<ITEM_LABEL> (<DATA_VALUE:00.##>)")
					this._ItemFormat = Infragistics.UltraChart.Shared.Styles.AxisItemLabelFormat.Label_and_Data;
				else if (value == "")
					this._ItemFormat = Infragistics.UltraChart.Shared.Styles.AxisItemLabelFormat.None;
				else
					this._ItemFormat = Infragistics.UltraChart.Shared.Styles.AxisItemLabelFormat.Custom;
				UpdateParentProperty();
			}
		}
		
		protected bool ShouldSerializeItemFormatString()
		{
            // The format string is always written because its default depends on chart type and
            // axis, which are known only at runtime.
            return true;
        }
		
		public void ResetItemFormatString()
		{
            // Reset goes through ItemFormat so the string is regenerated from the default stock
            // format for the current chart type.
            ResetItemFormat();
        }
		/// <summary>
		/// Helper method that helps in the generation of 
		/// item format strings based on a set of stock formats.
		/// </summary>
		/// <param name="format">The stock format to generate item format strings for.</param>
		protected void GenerateItemFormatString(Infragistics.UltraChart.Shared.Styles.AxisItemLabelFormat format)
		{
			if (format != Infragistics.UltraChart.Shared.Styles.AxisItemLabelFormat.Custom)
			{
				string newString = ChartAxisFormatSource.FormatStringFrom(format);

				if (this.itemFormatString != newString)
					this.itemFormatString = newString;
			}
		}
        #endregion ItemFormatString

        #region SeriesFormat

		/// <summary>
		/// Returns or sets a stock <see cref="Infragistics.UltraChart.Shared.Styles.AxisSeriesLabelFormat"/> value used to determine
		/// the format as to how the label(s) are displayed. 
		/// </summary>
		[Obsolete("SeriesFormat is obsolete.  Please use SeriesLabels.Format instead.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), NotifyParentProperty(true)]
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		[LocalizedDescription("SR_22")]
		public Infragistics.UltraChart.Shared.Styles.AxisSeriesLabelFormat SeriesFormat
		{
			get { return this.SeriesLabels.Format; }
			set 
			{
				// Updates are suppressed while the obsolete wrapper forwards the value, so setting
				// it raises no refresh of its own.
				this.SeriesLabels.SetNoUpdate( true );
				this.SeriesLabels.Format = value;
				this.SeriesLabels.SetNoUpdate( false );   				
			}
		}
		
		protected bool ShouldSerializeSeriesFormat()
		{
			return false;
		}
		
		public void ResetSeriesFormat()
		{
			SeriesLabels.Format = AxisSeriesLabelFormat.Custom;
		}

		/// <summary>
		/// Returns or sets a custom format string to use when formatting.
		/// </summary>
		[Obsolete("SeriesFormatString is obsolete.  Please use SeriesLabels.FormatString instead.")]
		[NotifyParentProperty(true), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		[LocalizedDescription("SR_23")]
		public string SeriesFormatString
		{
			get
			{
				return this.SeriesLabels.FormatString;
			}
			set
			{
				this.SeriesLabels.SetNoUpdate( true );
				this.SeriesLabels.FormatString = value;
				this.SeriesLabels.SetNoUpdate( false );   				
			}
		}
		
		protected bool ShouldSerializeSeriesFormatString()
		{
			return false;
		}
		
		public void ResetSeriesFormatString()
		{
			ResetSeriesFormat();
		}
        #endregion SeriesFormat

        #region SeriesLabelsGroup

        private AxisSeriesLabelAppearance _seriesLabels;

		/// <summary>
		/// Returns or sets the <see cref="AxisSeriesLabelAppearance"/> associated with this axis.
		/// </summary>
		/// <remarks>
		/// <p class="body">The properies within this object are available to format the axis label
		/// when a Data Chart's <see cref="IChartComponent.ChartType"/> is set to a series collection type. The <see cref="ItemFormatString"/> is
		/// not valid in this situation; use the <see cref="AxisSeriesLabelAppearance.FormatString"/> or <see cref="AxisSeriesLabelAppearance.Format"/> properties instead.</p>
		/// <p class="note"><B>Note:</B> The <see cref="SeriesLabels"/> property can only be set if the parent Viewer's <see cref="IChartComponent.ChartType"/> 
		/// is set to either <see cref="Infragistics.UltraChart.Shared.Styles.ChartType.CategoryChart"/> or <see cref="Infragistics.UltraChart.Shared.Styles.ChartType.DataChart"/>.</p>
		/// </remarks>
		[PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AxisSeriesLabelAppearance SeriesLabels
		{
			get
			{
				return this._seriesLabels;
			}
			set
			{
				// Assigning null creates a fresh series label appearance, so SeriesLabels is never
				// null after the setter.
				if (value == null)
				{
					value = new AxisSeriesLabelAppearance(this, "SeriesLabels", this.AxisNumber, this.component);
				}

				this._seriesLabels = value;
				// A series label object taken from elsewhere is re-parented to this object under
				// the property name it is reached by.
				this._seriesLabels.SetParentAppearance(this);
				this._seriesLabels.SetParentProperty("SeriesLabels");
				UpdateAll(true, true);
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSeriesLabels()
		{	
			return this.SeriesLabels.ShouldSerialize();
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSeriesLabels()
		{
			this.SeriesLabels.Reset();
		}
        #endregion SeriesLabelsGroup

        #region Reset

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Reset()
        {
            base.Reset();
            // The format string is reset after the base reset; with no component attached it keeps
            // its current value.
            ResetItemFormatString();
            SeriesLabels.Reset();
        }
        #endregion Reset

        #region ShouldSerialize

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool ShouldSerialize()
        {
            // Because the format string always reports true, this label appearance is always
            // written by the designer.
            return 
                base.ShouldSerialize() || 
                ShouldSerializeItemFormatString() ||
                SeriesLabels.ShouldSerialize();
        }
        #endregion ShouldSerialize

        #region ToString

        /// <summary>
        /// Provides a string representation of the object's current state.
        /// </summary>
        /// <returns>A string representation of the object.</returns>
        public override string ToString()
        {
            // A hidden label shows a localized resource string instead of its format string in
            // designer lists.
            if (Visible)
                return ItemFormatString;
            else
                return SR.GetString("SR_18");
        }
        #endregion ToString

        #region Hidden ( "base class member" )
		
        protected override bool ShouldSerializeOrientation()
        {
            // Orientation is always written since its default differs per axis.
            return true;
        }
		
        public override void ResetOrientation()
        {
            // Each axis has its own default orientation; unlisted axis numbers use the X axis
            // default.
            switch (this.AxisNumber)
            {
                case AxisNumber.X_Axis:
                    this.LabelStyle.Orientation = DefaultConstants.D_AxisXLabelStyle.Orientation;
                    break;
                case AxisNumber.Y_Axis:
                    this.LabelStyle.Orientation = DefaultConstants.D_AxisYLabelStyle.Orientation;
                    break;
                case AxisNumber.Z_Axis:
                    this.LabelStyle.Orientation = DefaultConstants.D_AxisZLabelStyle.Orientation;
                    break;
                case AxisNumber.X2_Axis:
                    this.LabelStyle.Orientation = DefaultConstants.D_AxisX2LabelStyle.Orientation;
                    break;
                case AxisNumber.Y2_Axis:
                    this.LabelStyle.Orientation = DefaultConstants.D_AxisY2LabelStyle.Orientation;
                    break;
                default:
                    this.LabelStyle.Orientation = DefaultConstants.D_AxisXLabelStyle.Orientation;
                    break;
            }
        }
		#endregion Hidden ( "base class member" )

        #region Clone

        /// <summary>
        /// Returns a deep copy of this object.
        /// </summary>
        /// <returns>A deep copy of this object.</returns>
        public override object Clone()
        {
            // Building a new instance gives the copy its own label style, series labels and
            // layout; the parent appearance and component stay shared.
            AxisLabelAppearance label = new AxisLabelAppearance((ChartAppearance)this.parentAppearance, this.appearanceProperty, this.AxisNumber, this.component);
            label.ClipText = this.ClipText;
            label.Flip = this.Flip;
            label.Font = this.Font.Clone() as Font;
            label.FontColor = this.FontColor;
            label.FontSizeBestFit = this.FontSizeBestFit;
            label.HorizontalAlign = this.HorizontalAlign;
            // The format string is copied rather than ItemFormat, so setting it restores the
            // matching ItemFormat too.
            label.ItemFormatString = this.ItemFormatString;
            label.Orientation = this.Orientation;
            // The angle is already 0 or above, so the setter's loop does not change it again.
            label.OrientationAngle = this.OrientationAngle;
            label.SeriesLabels = this.SeriesLabels.Clone() as AxisSeriesLabelAppearance;
            label.VerticalAlign = this.VerticalAlign;
            label.Visible = this.Visible;
            label.WrapText = this.WrapText;
            // Layout is read-only, so the cloned layout is installed through SetLayout, which also
            // hooks up the component and refreshes the chart.
            label.SetLayout(this.Layout.Clone());
            return label;
        }
        #endregion Clone

        #region SetComponent

        public override void SetComponent(IChartComponent chartComponent)
        {
            base.SetComponent(chartComponent);
            // Series labels keep their own component reference and follow the chart change made in
            // the base.
            this.SeriesLabels.SetComponent(chartComponent);
        }
        #endregion SetComponent

    }
}
