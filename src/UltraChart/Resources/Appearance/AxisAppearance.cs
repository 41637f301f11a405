using System;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Security.Permissions;

using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Resources;


namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Class for the UltraChart axis appearance and to configure the UI element of axis like range type, tickmarks, gridlines, scaling, visibility alignment, style,colors for lines, thickness etc.
	/// </summary>
	[
	System.ComponentModel.Browsable(true),
	System.Runtime.InteropServices.ComVisible(true)
	]
	public class AxisAppearance : ChartAppearance
	{
		#region Private Tracking

		// Specified constants
		//
		internal const int SMARTAXIS_MIN_TICKS = 1;
		internal const int SMARTAXIS_MAX_TICKS = 10;
		internal const float SMARTAXIS_EACHLABELTAKESFONTTIMES = 1.2f;
		private double _LogBase = 10;
		private double _LogZero = Double.NaN;
		private ChartAxisFormatSource cafs = null;

        private bool _BaseChartAxis = false;
        private AxisRangeType axisRangeType = AxisRangeType.Automatic;
        private double rangeMin = 0.0;
        private double rangeMax = 0.0;
        public AxisNumber axisNumber = 0;
        private NumericAxisType _NumericAxisType = NumericAxisType.Linear;
        private AxisMarginAppearance _Margin = null;
        private ScrollScaleAppearance _ScrollScale = null;
 		private LineCapStyle endStyle;
        private LineDrawStyle drawStyle = LineDrawStyle.Solid;
		private GridlinesAppearance majorGridLines = null;
        private GridlinesAppearance minorGridLines = null;
        private StripLineAppearance stripLineAppearance = null;

		private double tickInterval = 0.0;

        private AxisLabelAppearance labelAppearance = null;
		private System.EventHandler chartTypeChangedHandler = null;
		private TimeAxisAppearance timeAxisAppearance = null;
		private AxisIntervalType _TickmarkIntervalType;
        


		#endregion Private Tracking


		#region Serialization

		///<summary>Returns an InstanceDescriptor for the current instance.</summary>
		///<returns>An InstanceDescriptor that can be used to recreate the current instance.</returns>
		protected virtual InstanceDescriptor CreateInstanceDescriptor()
		{
			// The type's own parameterless constructor is used, so a derived type needs one. The
			// descriptor is marked incomplete, so the designer also serializes the property
			// values.
			ConstructorInfo ci = this.GetType().GetConstructor( new Type[] { } );
			return new InstanceDescriptor(ci, new object[] { }, false );
		}

		#endregion // Serialization


		#region Properties

		#region BaseChartAxis

		/// <summary>
		/// An read-only property indicating whether the axis in an appearance is the base axis of the type Category Axis, Value Axis, X Axis, Y Axis, etc.
		/// </summary>
		[
		System.ComponentModel.Browsable(false),
		System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
		System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)
		]
		internal bool BaseChartAxis
		{
			get
			{
				return _BaseChartAxis;
			}
			set
			{
				_BaseChartAxis = value;
			}
		}

		#endregion // BaseChartAxis


		#region RangeType"


        /// <summary>
        /// Accesor for range type.
        /// </summary>
        [LocalizedDescription("SR_232")]
		[System.ComponentModel.DefaultValue(AxisRangeType.Automatic), NotifyParentProperty(true)]
		public AxisRangeType RangeType
		{
			get
			{
				return axisRangeType;
			}
			set
			{
				axisRangeType = value;
				UpdateAll( true, true );
			}
		}

		/// <summary>
		/// Serializes RangeType only if it is set to a non-default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeRangeType()
		{
			return this.axisRangeType != AxisRangeType.Automatic;
		}

		/// <summary>
		/// Resets the RangeType to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetRangeType()
		{
			this.axisRangeType = AxisRangeType.Automatic;
		}


		#endregion // RangeType
		
		#region RangeMin

        /// <summary>
        /// Minimum range for custom axis range.
        /// </summary>
        [LocalizedDescription("SR_234")]
		[System.ComponentModel.DefaultValue(0.0),NotifyParentProperty(true)]
		public double RangeMin
		{
			get
			{
				return rangeMin;
			}
			set
			{
				// The usual range check is skipped only when a Custom range on a logarithmic axis
				// gets a value of zero or less. That lets such a value be stored here, and
				// validateRangeForLog rejects it later.
				if ( axisRangeType != AxisRangeType.Custom || _NumericAxisType != NumericAxisType.Logarithmic || !(value <= 0) )
				{
                    ValidatePropertyDouble2("RangeMin", value, Double.MinValue, Double.MaxValue, false);
				}
				rangeMin = value;
                UpdateAll(true, true);
			}
		}

		/// <summary>
		/// Serializes RangeMin only if it is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeRangeMin()
		{
			return this.RangeMin != 0.0;
		}

		/// <summary>
		/// Resets the RangeMin to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetRangeMin()
		{
			this.RangeMin = 0.0d;
		}

		#endregion // RangeMin

		#region RangeMax

        /// <summary>
        /// Accesor for Range max
        /// </summary>
        [LocalizedDescription("SR_233")]
		[System.ComponentModel.DefaultValue(0.0),NotifyParentProperty(true)]
		public double RangeMax
		{
			get
			{
				return rangeMax;
			}
			set
			{
				// The same exemption as RangeMin: a non-positive value on a Custom logarithmic
				// range is stored without the usual check.
				if ( axisRangeType != AxisRangeType.Custom || _NumericAxisType != NumericAxisType.Logarithmic || !(value <= 0) )
				{
					ValidatePropertyDouble2( "RangeMax", value, Double.MinValue, Double.MaxValue, false);
				}
				rangeMax = value;
                UpdateAll(true, true);
			}
		}

		/// <summary>
		/// Serializes RangeMax only if it is set to a non-default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeRangeMax()
		{
			return this.RangeMax != 0.0;
		}

		/// <summary>
		/// Resets the RangeMax to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetRangeMax()
		{
			this.RangeMax = 0.0d;
		}

		#endregion // RangeMax

		#region NumericAxisType


        /// <summary>
        /// Accesor for NumericAxisType
        /// </summary>
        [LocalizedDescription("SR_235")]
		[System.ComponentModel.DefaultValue(NumericAxisType.Linear), NotifyParentProperty(true)]
		public NumericAxisType NumericAxisType
		{
			get
			{
				return this._NumericAxisType;
			}
			set
			{
				//When changing from log to linear, we need to reset data to ensure logzero is not used
				//when it shouldn't be
				if (this._NumericAxisType == NumericAxisType.Logarithmic && value == NumericAxisType.Linear)
				{
					this._NumericAxisType = value;
					if (component != null && component.IsDesignMode())
						component.ResetDemoData();
					UpdateAll(true, true);
					return;
				}

				this._NumericAxisType = value;
				// Switching to logarithmic also regenerates the demo data, but only in design
				// mode. Any other change just refreshes the chart.
				if (component != null && component.IsDesignMode() &&
					value == NumericAxisType.Logarithmic)
					component.ResetDemoData();
				this.UpdateAll(true, true);
			}
		}

		/// <summary>
		/// Serializes NumericAxisType only if it is set to a non-default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeNumericAxisType()
		{
			return this._NumericAxisType != NumericAxisType.Linear;
		}

		/// <summary>
		/// Resets the NumericAxisType to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetNumericAxisType()
		{
			this.NumericAxisType = NumericAxisType.Linear;
		}


		#endregion // NumericAxisType


		#region LogBase

        /// <summary>
        /// Accesor to Log Base.
        /// </summary>
        [LocalizedDescription("SR_237")]
		[System.ComponentModel.DefaultValue(10.0),NotifyParentProperty(true)]
		public double LogBase
		{
			get
			{
				return _LogBase;
			}
			set
			{
				// base between 1 and 1e6
				this.ValidatePropertyDouble("LogBase", value, 1.0000001, 1e6, 7.0d);
				
				this._LogBase = value;
				this.UpdateAll( true, true );
			}
		}

		/// <summary>
		/// Serializes LogBase only if it is set to a non-default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeLogBase()
		{
			return this._LogBase != 10;
		}

		/// <summary>
		/// Resets the LogBase to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetLogBase()
		{
			this.LogBase = 10;
		}


		#endregion // LogBase

		#region LogZero

        /// <summary>
        /// Accesor to Log zero.
        /// </summary>
		[System.ComponentModel.DefaultValue(double.NaN)]
		public virtual double LogZero
		{
			get
			{
				return this._LogZero;
			}
			set
			{
				this._LogZero = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Serializes LogZero only if it is set to a non-default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeLogZero()
		{
			return !Double.IsNaN(this.LogZero);
		}

		/// <summary>
		/// Resets the LogZero to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetLogZero()
		{
			this.LogZero = Double.NaN;
		}


		#endregion // LogZero

		#region Margin

        /// <summary>
        /// Accesor for Margin
        /// </summary>
        [LocalizedDescription("SR_2005")]
		[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		public AxisMarginAppearance Margin
		{
			get
			{
				return this._Margin;
			}
			set
			{
				this._Margin = value;
				this.UpdateAll( true, true );
			}
		}

		/// <summary>
		/// Serializes Margin only if it is set to a non-default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeMargin()
		{
			return this.Margin.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Margin to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetMargin()
		{
			this.Margin.Reset();
		}

		#endregion // Margin

		#region ScrollScale


        /// <summary>
        /// Accesor for scrall scale
        /// </summary>
        [LocalizedDescription("SR_238")]
		[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		public virtual ScrollScaleAppearance ScrollScale
		{
			get
			{
				return this._ScrollScale;
			}
			set
			{
				this._ScrollScale = value;
				this.UpdateAll(true, true);
			}
		}

		/// <summary>
		/// Serializes ScrollScale only if it is set to a non-default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeScrollScale()
		{
            return this.ScrollScale.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ScrollScale to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetScrollScale()
		{
			this.ScrollScale.Reset();
		}


		#endregion // ScrollScale

		#region Visible


        /// <summary>
        /// Visibilty of the axis
        /// </summary>
        [LocalizedDescription("SR_5")]
		[NotifyParentProperty(true)]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
		public virtual bool Visible
		{
			get
			{
				return axisVisible;
			}
			set
			{
				axisVisible = value;
				UpdateAll( true, true );
			}
		}
		private bool axisVisible = true;

		/// <summary>
		/// Serializes Visible only if it is set to a non-default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeVisible()
		{
            // A base chart axis always serializes Visible, because its default depends on the
            // chart type. Other axes serialize it only when hidden.
            if (!BaseChartAxis)
                return !this.Visible;
            
            return true;
		}

		/// <summary>
		/// Resets the Visible to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetVisible()
		{
			bool defaultValue = true;
			if( component != null )
			{
				// The default visibility comes from the chart type and axis number rather than a
				// fixed true. cafs is created in CreateApp, which every constructor calls.
				defaultValue = cafs.IsVisible( component.ChartType, this.axisNumber );
			}
			
			this.Visible = defaultValue;
		}


		#endregion // Visible

		#region LineThickness


        /// <summary>
        /// Axis line thickness.
        /// </summary>
        [LocalizedDescription("SR_6")]
		[Editor("Infragistics.UltraChart.Resources.Editor.LineThicknessEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.DefaultValue(2),NotifyParentProperty(true)]
		public int LineThickness
		{
			get
			{
				return lineThickness;
			}
			set
			{
				ValidatePropertyInt("LineThickness", value, 0, 100);
				lineThickness = value;
				UpdateAll ( false, true );
			}
		}
		private int lineThickness = 2;

		/// <summary>
		/// Serializes LineThickness only if it is set to a non-default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeLineThickness()
		{
			return this.lineThickness != 2;
		}

		/// <summary>
		/// Resets the LineThickness to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetLineThickness()
		{
			this.LineThickness = 2;
		}


		#endregion // LineThickness

		#region LineEndCapStyle

        /// <summary>
        /// Axis end cap style.
        /// </summary>
        [LocalizedDescription("SR_7")]
		[System.ComponentModel.DefaultValue(LineCapStyle.NoAnchor),
		Editor("Infragistics.UltraChart.Resources.Editor.LineCapStyleEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(System.Drawing.Design.UITypeEditor)),
		NotifyParentProperty(true)]
		public LineCapStyle LineEndCapStyle
		{
			get
			{
				return endStyle;
			}
			set
			{
				endStyle = value;
				this.UpdateAll( false, true );
			}
		}

		/// <summary>
		/// Serializes LineEndCapStyle only if it is set to a non-default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeLineEndCapStyle()
		{
			return this.endStyle != DefaultConstants.D_AxisLineStyle.EndStyle;
		}

		/// <summary>
		/// Resets the LineEndCapStyle to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetLineEndCapStyle()
		{
			this.LineEndCapStyle = DefaultConstants.D_AxisLineStyle.EndStyle;
		}


		#endregion // LineEndCapStyle

		#region LineDrawStyle

        /// <summary>
        /// Axis line draw style
        /// </summary>
        [LocalizedDescription("SR_8")]
		[System.ComponentModel.DefaultValue(LineDrawStyle.Solid),NotifyParentProperty(true),
		Editor("Infragistics.UltraChart.Resources.Editor.LineStyleEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(System.Drawing.Design.UITypeEditor))]
		public LineDrawStyle LineDrawStyle
		{
			get { return drawStyle; }
			set { 
	            drawStyle = value;
		        UpdateAll( false, true );
            }
		}

		/// <summary>
		/// Serializes LineDrawStyle only if it is set to a non-default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeLineDrawStyle()
		{
			return this.drawStyle != DefaultConstants.D_AxisLineStyle.DrawStyle;
		}

		/// <summary>
		/// Resets the LineDrawStyle to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetLineDrawStyle()
		{
			this.LineDrawStyle = DefaultConstants.D_AxisLineStyle.DrawStyle;
		}


		#endregion // LineDrawstyle

		#region MajorGridLines

        /// <summary>
        /// Accesor for MajorGridLines appearance.
        /// </summary>
        [LocalizedDescription("SR_9")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
		System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
		Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty),
		NotifyParentProperty(true)]
		public GridlinesAppearance MajorGridLines
		{
			get { return majorGridLines; }
			set { 
				// Assigning null puts in a default major gridlines object, which is how
				// ResetMajorGridLines restores the defaults. The grid type is then forced to Major
				// even on an assigned object.
				if ( value == null )
				{
					value = new GridlinesAppearance( this, "MajorGridLines", GridlinesAppearance.GridlinesType.Major );
				}
				
				majorGridLines = value;
				majorGridLines.SetParentAppearance( this );
				majorGridLines.SetParentProperty( "MajorGridLines" );
				this.MajorGridLines.SetGridType( GridlinesAppearance.GridlinesType.Major );
				this.UpdateAll( false, true );
			}
		}

		/// <summary>
		/// Serializes GridlinesAppearance only if it is set to a non-default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeMajorGridLines()
		{
			return this.majorGridLines.ShouldSerialize();
		}

		/// <summary>
		/// Resets the GridlinesAppearance to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetMajorGridLines()
		{
            this.MajorGridLines = null;
		}


		#endregion // MajorGridLines

		#region StripLines

        /// <summary>
        /// Appearance for stripline.
        /// </summary>
        [LocalizedDescription("SR_236")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
		System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
		Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty),
		NotifyParentProperty(true)]
		public StripLineAppearance StripLines
		{
			get { return stripLineAppearance; }
			set
			{
				if ( value == null )
				{
					value = new StripLineAppearance( this, "StripLines" );
				}
				stripLineAppearance = value;
				stripLineAppearance.SetParentAppearance( this );
				stripLineAppearance.SetParentProperty( "StripLines" );
				this.UpdateAll( false, true );
			}
		}

		/// <summary>
		/// Serializes StripLines only if it is set to a non-default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeStripLines()
		{
			return this.stripLineAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the StripLines to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetStripLines()
		{
			this.StripLines = null;
		}


		#endregion // StripLines

		#region MinorGridLines


        /// <summary>
        /// Accesor for MinorGridLines appearance.
        /// </summary>
        [LocalizedDescription("SR_10")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
		System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
		Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty),
		NotifyParentProperty(true)]
		public GridlinesAppearance MinorGridLines
		{
			get { return minorGridLines; }
			set
			{
				// Null puts in a default minor gridlines object, and the grid type is then forced
				// to Minor.
				if ( value == null )
				{
					value = new GridlinesAppearance( this, "MinorGridLines", GridlinesAppearance.GridlinesType.Minor );
				}
				minorGridLines = value;
				minorGridLines.SetParentAppearance( this );
				minorGridLines.SetParentProperty( "MinorGridLines" );
				this.MinorGridLines.SetGridType( GridlinesAppearance.GridlinesType.Minor );
				this.UpdateAll( false, true );
			}
		}

		/// <summary>
		/// Serializes GridlinesAppearance only if it is set to a non-default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeMinorGridLines()
		{
			return this.minorGridLines.ShouldSerialize();
		}

		/// <summary>
		/// Resets the GridlinesAppearance to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetMinorGridLines()
		{
			this.MinorGridLines = null;
		}


		#endregion // MinorGridLines

		#region TickmarkStyle

        /// <summary>
        /// Style of tickmark.
        /// </summary>
        [LocalizedDescription("SR_11")]
		[System.ComponentModel.DefaultValue(AxisTickStyle.Percentage),
		NotifyParentProperty(true)]
		public AxisTickStyle TickmarkStyle
		{
			get { return tickStyle; }
			set { 
				tickStyle = value;
				this.UpdateAll( false, true );
			}
		}
		private AxisTickStyle tickStyle = AxisTickStyle.Percentage;

		/// <summary>
		/// Serializes TickmarkStyle only if it is set to a non-default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeTickmarkStyle()
		{
			return this.tickStyle != AxisTickStyle.Percentage;
		}

		/// <summary>
		/// Resets the TickmarkStyle to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetTickmarkStyle()
		{
			this.TickmarkStyle = AxisTickStyle.Percentage;
		}

		#endregion // TickmarkStyle

		#region TickmarkPercentage

        /// <summary>
        /// % of tickmark visible to the plotting region
        /// </summary>
        [LocalizedDescription("SR_12")]
		[System.ComponentModel.DefaultValue(10.0),NotifyParentProperty(true)]
		public double TickmarkPercentage
		{
			get { return tickPercentage; }
			set
			{
				if ( value > 100.0 || value < 0.0 )
				{
					throw new ArgumentException(SR.GetString("E_PROP_PERCENTAGE"));
				}
				tickPercentage = value;
                this.UpdateAll( false, true );
			}
		}
        private double tickPercentage = 10.0;

		/// <summary>
		/// Serializes TickmarkPercentage only if it is set to a non-default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeTickmarkPercentage()
		{
			return this.tickPercentage != 10.0;
		}

		/// <summary>
		/// Resets the TickmarkPercentage to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetTickmarkPercentage()
		{
			this.TickmarkPercentage = 10.0d;
		}


		#endregion // TickmarkPercentage

		#region TickmarkInterval

        /// <summary>
        /// Spacing for tickmark
        /// </summary>
        [LocalizedDescription("SR_13")]
		[System.ComponentModel.DefaultValue(0.0),NotifyParentProperty(true)]
		public double TickmarkInterval
		{
			get { return tickInterval; }
			set
			{
				// An infinite interval is stored as 0.1 rather than passed on to drawing. NaN and
				// negative values are stored unchanged.
				if ( double.IsInfinity(value) )
				{
					value = .1d;
				}
				tickInterval = value;
				this.UpdateAll( false, true );
			}
		}
		/// <summary>
		/// Serializes TickmarkInterval only if it is set to a non-default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeTickmarkInterval()
		{
			return this.tickInterval != 0.0;
		}

		/// <summary>
		/// Resets the TickmarkInterval to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetTickmarkInterval()
		{
			this.TickmarkInterval = 0.0d;
		}


		#endregion // TickmarkInterval

		#region Extent

        /// <summary>
        /// Thickness/height of axis labels.
        /// </summary>
        [LocalizedDescription("SR_14")]
		[System.ComponentModel.DefaultValue(80),NotifyParentProperty(true)]
		public int Extent
		{
			get
			{
				return widthOrHeight;
			}
			set
			{
				ValidatePropertyInt(SR.GetString("SR_202"),value,0,500);
				widthOrHeight = value;
				UpdateAll ( true, true );
			}
		}
		private int widthOrHeight = 80;

		/// <summary>
		/// Serializes Extent only if it is set to a non-default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeExtent()
		{
			return this.widthOrHeight != 80;
		}

		/// <summary>
		/// Resets the Extent to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetExtent()
		{
			this.Extent = 80;
		}


		#endregion // Extent

		#region LineColor

        /// <summary>
        /// Color of axis.
        /// </summary>
        [LocalizedDescription("SR_15")]
		[System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Black"),NotifyParentProperty(true)]
		public Color LineColor
		{
			get
			{
				return lineColor;
			}
			set
			{
				lineColor = value;
				UpdateAll ( false, true );
			}
		}
		private Color lineColor = DefaultConstants.D_TextColor;

		/// <summary>
		/// Serializes LineColor only if it is set to a non-default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeLineColor()
		{
			return ( this.lineColor != DefaultConstants.D_TextColor);
		}

		/// <summary>
		/// Resets the LineColor to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetLineColor()
		{
		    this.LineColor = DefaultConstants.D_TextColor;
		}


		#endregion // LineColor

		#region Labels

        /// <summary>
        /// Axis label appearance.
        /// </summary>
        [LocalizedDescription("SR_17")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
		System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
		Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty),
		NotifyParentProperty(true)]
		public AxisLabelAppearance Labels
		{
			get
			{
				return labelAppearance;
			}
			set
			{
				// A null value builds a fresh default label appearance, so Labels never returns
				// null after this setter. The axis number is pushed to whichever object is
				// assigned.
				if ( value == null )
				{
					value = new AxisLabelAppearance( this, "Labels", axisNumber );
				}
				labelAppearance = value;
				labelAppearance.SetAxisNumber(axisNumber );
				labelAppearance.SetParentAppearance( this );
				labelAppearance.SetParentProperty( "Labels" );
				this.UpdateAll( true, true );
			}
		}

		/// <summary>
		/// Serializes Labels only if it is set to a non-default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeLabels()
		{
			return this.labelAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Labels to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetLabels()
		{
            // An existing label object is reset in place, so any references already held to it
            // stay valid.
            if (this.labelAppearance != null)
				this.Labels.Reset();
			else
				this.Labels = null;
		}


		#endregion // Labels

		#region Backing Fields

		internal void validateRangeForLog()
		{
			// A log scale needs both bounds strictly positive, so the smallest allowed value is
			// double.Epsilon.
			this.ValidatePropertyDouble2( "RangeMin", this.rangeMin, double.Epsilon, Double.MaxValue, true );
			this.ValidatePropertyDouble2( "RangeMax", this.rangeMax, double.Epsilon, Double.MaxValue, true );
		}

        [EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerialize()
		{
			// LogBase, the range settings, NumericAxisType, StripLines and TimeAxisStyle are not
			// part of this check.
			return this.ShouldSerializeLogZero() ||
				   this.ShouldSerializeTickmarkIntervalType() ||
				   this.ShouldSerializeExtent() ||
				   this.ShouldSerializeLineColor() ||
				   this.ShouldSerializeLineDrawStyle() ||
				   this.ShouldSerializeLineEndCapStyle() ||
				   this.ShouldSerializeLineThickness() ||
				   this.ShouldSerializeTickmarkInterval() ||
				   this.ShouldSerializeMinorGridLines() ||
				   this.ShouldSerializeMajorGridLines() ||
				   this.ShouldSerializeTickmarkPercentage() ||
				   this.ShouldSerializeTickmarkStyle() ||
				   this.ShouldSerializeVisible() ||
				   this.ShouldSerializeLabels() ||
				   this.ShouldSerializeMargin() ||
				   this.ShouldSerializeScrollScale();
		}

		#endregion // Backing Fields

		#endregion // Properties

		/// <summary>
		/// Appearance for an axis.
		/// </summary>
		public AxisAppearance()
		{
			// CreateApp runs here before this constructor replaces _Margin with an
			// AxisMarginAppearance that has no parent. The component is therefore still unset when
			// CreateApp builds the labels.
			CreateApp();
			this.timeAxisAppearance = new TimeAxisAppearance();
			this._Margin = new AxisMarginAppearance();
		}

		/// <summary>
		/// Appearance for an axis.
		/// </summary>
		/// <param name="component">calling UltraChart control</param>
		/// <param name="axisNumber">Specific axis number.</param>
		public AxisAppearance( IChartComponent component, AxisNumber axisNumber ) : base (component)
		{
			this.axisNumber = axisNumber;
			CreateApp();

            // Only the Y axis listens for chart type changes, so it can force horizontal labels on
            // radar charts. The handler is created for every axis so SetComponent can unsubscribe
            // it.
            chartTypeChangedHandler = new EventHandler(updateRadarYLabelOrientation);
			if (axisNumber == AxisNumber.Y_Axis && component != null)
                component.Subscribe("+ChartTypeChanged", chartTypeChangedHandler);
			timeAxisAppearance = new TimeAxisAppearance(component);
		}

		private void CreateApp()
		{
			labelAppearance = new AxisLabelAppearance( this, "Labels", axisNumber, component );
			majorGridLines = new GridlinesAppearance( this, "MajorGridLines", GridlinesAppearance.GridlinesType.Major );
			minorGridLines = new GridlinesAppearance( this, "MinorGridLines", GridlinesAppearance.GridlinesType.Minor );
			stripLineAppearance = new StripLineAppearance( this, "StripLines" );
			this._ScrollScale = new ScrollScaleAppearance(this, "ScrollScale");
			this.cafs = new ChartAxisFormatSource();
			this._Margin = new AxisMarginAppearance( this, "Margin", component );
		}

		/// <summary>
		/// Sets the correct axis number after an array has been updated
		/// </summary>
		/// <param name="number">Axis Number</param>
		public void SetAxisNumber(AxisNumber number)
		{
			axisNumber = number;
		}


		private void updateRadarYLabelOrientation(object sender, EventArgs args)
		{
			// component is dereferenced without a null check. This is reached only through the
			// subscription, which the constructor makes only with a non-null component.
			if (component.ChartType == ChartType.RadarChart)
				this.Labels.Orientation = TextOrientation.Horizontal;
		}

		internal void SmartAxisTickmarks(IAdvanceAxis axis)
		{
			axis.Scale = ScrollScale.Scale;
			axis.Scroll = ScrollScale.Scroll;

			if (this.tickStyle == AxisTickStyle.Smart)
			{
				Font labelFont = this.Labels.Font;

                int height = labelFont != null ? labelFont.Height : 0;
				// Smart tick count is how many labels fit along the mapped length, each label
				// taking 1.2 font heights. Example: a 300-pixel axis with a 12-pixel font gives
				// 300 / 14.4 = 20 ticks before clamping. With no label font the height is 0, the
				// division is by zero, and the float result becomes infinity or NaN before the
				// cast to int.
				int maxTickmark = (int)(Math.Abs(axis.MapRange) / (height * SMARTAXIS_EACHLABELTAKESFONTTIMES));
				NumericAxis tmpAxis = axis as NumericAxis;
				// Set-label axes and non-numeric linear axes only get the lower bound of 1 so
				// every item can keep a tick. Numeric data axes are also capped at 10, so the 20
				// in the example above becomes 10.
				if (axis is Infragistics.UltraChart.Core.Layers.SetLabelAxis || (tmpAxis != null && tmpAxis.AxisType != Infragistics.UltraChart.Core.Layers.LinearAxisType.NumericData))
					maxTickmark = Math.Max(maxTickmark, SMARTAXIS_MIN_TICKS);
				else
					maxTickmark = Math.Min(SMARTAXIS_MAX_TICKS, Math.Max(SMARTAXIS_MIN_TICKS, maxTickmark));

				Interval interval = null;
				//smart tickmarks for "Custom" axis ranges should use range min and max for ticks
				if (axis.Maximum is double)
				{
					double max = -1.0, min = -1.0;

					// Any range type other than Automatic or Custom leaves min and max at -1.0
					// when they are handed to the scale calculation.
					switch (RangeType)
					{
						case AxisRangeType.Automatic:
							//leave the axis min and max as they are and calculate the smart ticks
							if (axis is Infragistics.UltraChart.Core.Layers.SetLabelAxis)
							{
								// Set-label axes take the scrolled window bounds, so ticks follow
								// the visible part rather than the whole label set.
								max = (double)axis.WindowMaximum;
								min = (double)axis.WindowMinimum;
							}
							else
							{
								max = (double)axis.Maximum;
								min = (double)axis.Minimum;
							}
							break;
						case AxisRangeType.Custom:
							//calculate the smart ticks off the range max instead of the axis max
							max = this.RangeMax;
							min = this.RangeMin;
							break;
					}
					interval = AnInterval.GetScale(min, max, maxTickmark);

					// Radar charts need an interval that divides the range evenly.
					if( ChartComponent != null  && ChartComponent.ChartType == ChartType.RadarChart  )
					{
						// Halving once makes the range divide evenly when the interval is an odd
						// multiple of half a step. Example: a range of 0 to 10 with interval 4
						// leaves a remainder of 2, so the interval becomes 2. A single halving
						// does not always give an exact fit.
						if( ((double)interval.Maximum - (double)interval.Minimum) % interval.TickInterval != 0 )
							interval.TickInterval = interval.TickInterval/2;
					}
				}
				else if (axis.Maximum is DateTime)
					interval = DateTimeInterval.GetScale((DateTime)axis.Minimum, (DateTime)axis.Maximum, maxTickmark);

				// The result is applied only when the interval exists and none of its minimum,
				// maximum or tick interval is NaN. Otherwise the axis bounds and tickInterval stay
				// as they were.
				if (interval != null && (!(interval.Minimum is double) || !double.IsNaN((double)interval.Minimum)) &&
					(!(interval.Maximum is double) || !double.IsNaN((double)interval.Maximum)) && !double.IsNaN(interval.TickInterval))
				{
					// On a logarithmic ruler only bounds above zero are copied, since a log scale
					// cannot show zero or negative values. The tick interval is left alone on this
					// path.
					if (axis.RulerType == NumericAxisType.Logarithmic)
					{
						AnInterval anInterval = interval as AnInterval;
						if (anInterval != null)
						{
							if (anInterval.NumericMinimum > 0)
								axis.Minimum = anInterval.Minimum;
							if (anInterval.NumericMaximum > 0)
								axis.Maximum = anInterval.Maximum;
						}
					}
					else
					{
						// An infinite interval is replaced by 0.1, the same value the
						// TickmarkInterval setter substitutes.
						if (Double.IsInfinity(interval.TickInterval))
						{
                            interval.TickInterval = 0.1;
						}
						if (axis is Infragistics.UltraChart.Core.Layers.SetLabelAxis)
							interval.TickInterval = Math.Ceiling(interval.TickInterval);
						// When a label layout behavior is active on a set-label axis, tickInterval
						// is set to 0 so that layout decides the label spacing.
						if (axis is Infragistics.UltraChart.Core.Layers.SetLabelAxis && Labels.Layout.Behavior != AxisLabelLayoutBehaviors.None)
							tickInterval = 0.0;
						else
							tickInterval = interval.TickInterval;

						if (tmpAxis != null)
						{
							switch (tmpAxis.AxisType)
							{
								// Only numeric and discrete data axes take the rounded interval
								// bounds. Item row and column labeling axes keep their bounds.
								case LinearAxisType.NumericData:
								case LinearAxisType.DiscreteData:
									axis.Maximum = interval.Maximum;
									axis.Minimum = interval.Minimum;
									break;
								case LinearAxisType.ItemRowLabeling:
									break;
								case LinearAxisType.ItemColumnLabeling:
									break;
							}
						}
						else if (!(axis is Infragistics.UltraChart.Core.Layers.SetLabelAxis))
						{
							axis.Maximum = interval.Maximum;
							axis.Minimum = interval.Minimum;
						}
					}

					// Date intervals also store their unit, such as days or months, together with
					// the step, so both are read as one pair.
					if (interval is DateTimeInterval)
					{
						this._TickmarkIntervalType = ((DateTimeInterval)interval).IntervalType;
						this.tickInterval = interval.TickInterval;
					}
				}
			}
			else if (axis is TimeAxis && axis.Minimum.Equals(axis.Maximum))
			{
				//we have to set the min and max when the bubble chart is plotted the first time
				//so that it doesn't eat the points off the edge
				Font labelFont = this.Labels.Font;
				int height = labelFont != null ? labelFont.Height : 0;
				int maxTickmark = (int)(Math.Abs(axis.MapRange) / (height * SMARTAXIS_EACHLABELTAKESFONTTIMES));
				maxTickmark = Math.Min(SMARTAXIS_MAX_TICKS, Math.Max(SMARTAXIS_MIN_TICKS, maxTickmark));

				DateTimeInterval interval = DateTimeInterval.GetScale((DateTime)axis.Minimum, (DateTime)axis.Maximum, maxTickmark);
				axis.Maximum = interval.Maximum;
				axis.Minimum = interval.Minimum;
				this._TickmarkIntervalType = interval.IntervalType;
			}
		}

        /// <summary>
        /// The old component loses the chart-type subscription before the base class swaps it. A
        /// new component is not subscribed here.
        /// </summary>
        public override void SetComponent(IChartComponent component)
        {
            //Remove subscription for old component, if not the same control value
            if (this.component != null && this.component != component)
                this.component.Subscribe("-ChartTypeChanged", this.chartTypeChangedHandler);

            base.SetComponent(component);
            this.MajorGridLines.SetComponent(component);
            this.MajorGridLines.SetGridType(GridlinesAppearance.GridlinesType.Major);
            this.MinorGridLines.SetComponent(component);
            this.MinorGridLines.SetGridType(GridlinesAppearance.GridlinesType.Minor);
            this.Labels.SetComponent(component);
            this.ScrollScale.SetComponent(component);
            this.StripLines.SetComponent(component);

			// Assigning a component to a logarithmic axis regenerates its demo data, in design
			// mode or not.
			if (component != null &&
				this.NumericAxisType == NumericAxisType.Logarithmic)
				component.ResetDemoData();
        }

		#region TickmarkIntervalType

		/// <summary>
		/// DateTimeAxis tickmark interval type.
		/// </summary>
		[LocalizedDescription("SR_20061_5")]
		[System.ComponentModel.NotifyParentProperty( true )]
		[Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
		[System.ComponentModel.DefaultValue(AxisIntervalType.NotSet)]
		public AxisIntervalType TickmarkIntervalType
		{
			get
			{
				return this._TickmarkIntervalType;
			}
			set
			{
				this._TickmarkIntervalType = value;
				this.UpdateAll( false, true );
			}
		}

		/// <summary>
		/// Serializes TickmarkIntervalType only if it is set to a non-default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeTickmarkIntervalType()
		{
			return this.TickmarkIntervalType != AxisIntervalType.NotSet;
		}

		/// <summary>
		/// Resets the TickmarkIntervalType to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetTickmarkIntervalType()
		{
            this.TickmarkIntervalType = AxisIntervalType.NotSet;
		}

		#endregion // TickmarkIntervalType

		#region TimeAxisStyle

        /// <summary>
        /// Appearance config for time axis.
        /// </summary>
        [LocalizedDescription("SR_259")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible),
		System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
		Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty),
		System.ComponentModel.NotifyParentProperty(true)]
		public virtual TimeAxisAppearance TimeAxisStyle
		{
			get
			{
				return this.timeAxisAppearance;
			}
			set
			{
				if ( value == null )
					this.timeAxisAppearance = new TimeAxisAppearance( this.component );
				else
					this.timeAxisAppearance = value;
			}
		}

		/// <summary>
		/// Serializes TimeAxisStyle only if it is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeTimeAxisStyle()
		{
			return ( this.timeAxisAppearance.ShouldSerialize() );
		}

		/// <summary>
		/// Resets the TimeAxisStyle to its default value.
		/// </summary>
		public void ResetTimeAxisStyle()
		{
            // This tests the label appearance, not the time axis object, to choose between
            // resetting in place and replacing.
            if (this.labelAppearance != null)
				this.TimeAxisStyle.ResetTimeAxisStyle();
			else
				this.TimeAxisStyle = null;
		}

		#endregion // TimeAxisStyle

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void Reset()
		{
			// Reset goes through the public setters, so each step calls UpdateAll again. Resetting
			// Visible last but two lets it read the chart type the component holds at that point.
			this.ResetExtent();
			this.ResetLabels();
			this.ResetLineColor();
			this.ResetLineDrawStyle();
			this.ResetLineEndCapStyle();
			this.ResetLineThickness();
			this.ResetLogBase();
			this.ResetMajorGridLines();
			this.ResetMargin();
			this.ResetMinorGridLines();
			this.ResetNumericAxisType();
			this.ResetRangeMax();
			this.ResetRangeMin();
			this.ResetRangeType();
			this.ResetScrollScale();
			this.ResetStripLines();
			this.ResetTickmarkInterval();
			this.ResetTickmarkPercentage();
			this.ResetTickmarkStyle();
			this.ResetTimeAxisStyle();
			this.ResetVisible();
			this.ResetTickmarkIntervalType();
			this.ResetLogZero();
		}

		/// <summary>
		/// Returns a string representation of this object
		/// </summary>
		public override string ToString()
		{
		    string rValue = "(" + SR.GetString("SR_187") + "=";
			if (this.TickmarkStyle == AxisTickStyle.UserControlled)
			{
				if (this.tickInterval == 0.0d)
					rValue += SR.GetString("SR_188");
				else
					rValue += this.tickInterval.ToString();
			}
			else if (this.TickmarkStyle == AxisTickStyle.Percentage)
				rValue += this.TickmarkPercentage.ToString("#0.#") + "%";
			else if (this.TickmarkStyle == AxisTickStyle.Smart)
				rValue += "Smart";

			rValue += ")";
			return rValue;
		}
	}
}
