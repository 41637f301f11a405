using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Core.Layers;

namespace Infragistics.UltraChart.Resources.Appearance
{
    /// <summary>
    /// An object that encapsulates the properties needed to represent an axis within an UltraChart.
    /// </summary>
    [ComVisible(true)]    
    [TypeConverter(typeof(AxisItemConverter))]    
    public class AxisItem : AxisAppearance, ICloneable
    {
        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="AxisItem"/>.
        /// </summary>
        public AxisItem() : this(null, AxisNumber.X_Axis)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="AxisItem"/>.
        /// </summary>
        /// <param name="component">The IChartComponent that wants to use this AxisItem</param>
        /// <param name="axisNumber">The designation to be given to this axis</param>
        public AxisItem(IChartComponent component, AxisNumber axisNumber) : base(component, axisNumber)
        {
        }

        #endregion //Constructors
        
        #region IClonable
        
        object  ICloneable.Clone()
        {
            // The explicit interface member forwards to the public typed Clone, so both paths
            // produce the same field-by-field copy.
            return (AxisItem)this.Clone();
        }
        
        #endregion //IClonable

        #region ToString

        public override string ToString()
        {
            // A null or empty Key falls back to the base text, so an unnamed axis still shows a
            // readable entry in designer lists.
            if (Key != null && Key.Length > 0)
                return Key;
            return base.ToString();
        }

        #endregion //ToString
        
        #region Data
        #region Key

        private string _Key = "";
        /// <summary>
        /// Returns/sets the key used to identify the axis.
        /// </summary>
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetKey()
        {
            this.Key = "";
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeKey()
        {
            // Only a non-empty key is written by the designer; the empty default produces no
            // generated code.
            return Key != null && Key.Length > 0;
        }
        #endregion Key

        #region Clone

        public AxisItem Clone()
        {
            // The new item shares the same chart component and axis number; only the appearance
            // objects cloned below get their own copies, while plain values and colours are
            // assigned directly.
            AxisItem item = new AxisItem(component, axisNumber);            
            item.DataType = this.DataType;
            item.Extent = this.Extent;
            item.Key = this.Key;
            // Labels, grid lines, margin, scroll scale and strip lines are cloned so that editing
            // the copy does not change the original axis.
            item.Labels = this.Labels.Clone() as AxisLabelAppearance;
            item.LineColor = this.LineColor;
            item.LineDrawStyle = this.LineDrawStyle;
            item.LineEndCapStyle = this.LineEndCapStyle;
            item.LineThickness = this.LineThickness;
            item.LogBase = this.LogBase;
            item.MajorGridLines = this.MajorGridLines.Clone();
            item.Margin = this.Margin.Clone();
            item.MinorGridLines = this.MinorGridLines.Clone();
            item.NumericAxisType = this.NumericAxisType;
            item.RangeMax = this.RangeMax;
            item.RangeMin = this.RangeMin;
            item.RangeType = this.RangeType;
            item.SetLabelAxisType = this.SetLabelAxisType;
            item.ScrollScale = this.ScrollScale.Clone();
            item.StripLines = this.StripLines.Clone();
            item.TickmarkInterval = this.TickmarkInterval;
            item.TickmarkPercentage = this.TickmarkPercentage;
            item.TickmarkStyle = this.TickmarkStyle;
            item.TimeAxisStyle.TimeAxisStyle = this.TimeAxisStyle.TimeAxisStyle;
            item.Visible = this.Visible;

            return item;
        }
        #endregion //Clone
        #region OrientationType

        /// <summary>
        /// Returns/Sets the orientation of the axis (X,Y,Z, X2, Y2)
        /// </summary>
        public AxisNumber OrientationType
        {
            get
            {
                return this.axisNumber;
            }
            set
            {
                this.axisNumber = value;
                // Changing the axis number alters which default formats and placement apply, so
                // the whole chart is refreshed.
                base.UpdateAll(false, true);
            }
        }
        #endregion OrientationType

        #region DataType

        private AxisDataType _DataType = AxisDataType.Numeric;

        /// <summary>
        /// Specifies the data type of the data for the given axis.
        /// </summary>
        /// <seealso cref="AxisDataType"/>
        public AxisDataType DataType
        {
            get
            {
                return this._DataType;
            }
            set
            {
                this._DataType = value;
                // A new data type can change how the axis maps values, so the chart is refreshed
                // after the field is stored.
                base.UpdateAll(false, true);
            }
        }
        #endregion DataType

        #region SetLabelAxisType

        private SetLabelAxisType _SetLabelAxisType;

		/// <summary>
		/// Property: Sets a value specifying whether the Axis is used as the
		/// item or group labels for either a straight SeriesCollection or SetCollection.
		/// </summary>
		public SetLabelAxisType SetLabelAxisType 
		{
			get { return _SetLabelAxisType; }
			set { 
				_SetLabelAxisType = value;
				// The field is stored before the refresh so the redraw sees the new label axis
				// type.
				base.UpdateAll(false,true);
			}
		}
        #endregion SetLabelAxisType

        #region TimeAxisStyle

        /// <summary>
        /// Specifies the TimeAxisAppearance applied to the axis if the DataType is DateTime
        /// </summary>        
        [NotifyParentProperty(true)]
		[LocalizedDescription("SR_259")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
        public override TimeAxisAppearance TimeAxisStyle
		{
			get
			{
				return base.TimeAxisStyle;
			}
			set
			{
				base.TimeAxisStyle = value;
			}
		}
        #endregion TimeAxisStyle

        #region Visible
        /// <summary>
		/// Property: Sets a value specifying whether the Axis is drawn.
		/// </summary>
        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedDescription("SR_5"), DefaultValue(true)]
        [PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override bool ShouldSerializeVisible()
        {
            // Visible defaults to true, so only a hidden axis needs to be written by the designer.
            return !Visible;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ResetVisible()
        {
            Visible = true;
        }
		#endregion Visible

        #endregion //Data

        #region SetComponent

        /// <summary>
        /// Internal function used to hook up the IChartComponent.
        /// </summary>
        /// <param name="component">The new chart component.</param>
        public override void SetComponent(IChartComponent component)
        {
            base.SetComponent(component);
            // Margin keeps its own component reference, so it is hooked up along with the base to
            // stay tied to the same chart.
            this.Margin.SetComponent(component);
        }
        #endregion //SetComponent

        #region AxisItemConverter
        /// <summary>
        /// Lets the form designer emit constructor code for an axis through an InstanceDescriptor
        /// instead of a plain string.
        /// </summary>
        internal class AxisItemConverter : TypeConverter
        {
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(InstanceDescriptor))
                    return true;
                return base.CanConvertTo(context, destinationType);
            }

            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == typeof(InstanceDescriptor))
                {
                    AxisItem o = (AxisItem)value;
                    // The cast assumes the designer only passes AxisItem values to this converter;
                    // any other type throws here.
                    return o.CreateInstanceDescriptor();
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }

        #endregion //AxisItemConverter
    }
}
