/*
 * Serves as the abstract base for 3D chart axes and holds the state that axis drawing reads. That
 * state covers the value range, a scroll/scale window over the exponent range of a logarithmic
 * mapping, label, line, grid and tick styling, and a drawingStyle bit mask. Arithmetic on axis
 * values (Add, Subtract, Max, Compare, RangeRange) converts through the virtual NumericOf and
 * InverseNumericOf. RetrieveAppearanceProperties picks the AxisAppearance for this axis's number
 * and copies it into the fields and style bits. Setting Scroll or Scale calls CorrectWindowMinMax
 * each time.
 */
using System;
using System.Collections;
using System.Drawing;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Summary description for Axis3D.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
    public abstract class Axis3D : ChartLayer3D, IAdvanceAxis, IOperate, IComparer, IScrollScaleWindow, IMapWindow, IMapLog, IRangeType
    {
        #region IRangeType Members

        /// <summary>
        /// The range type and bounds are set only when the appearance requests a Custom range.
        /// Otherwise they keep their previous or default values.
        /// </summary>
        private AxisRangeType mRangeType;
        private object mRangeMin, mRangeMax;
        public AxisRangeType RangeType
        {
            get { return mRangeType; }
            set { mRangeType = value; }
        }

        public object RangeMin
        {
            get { return mRangeMin; }
            set { mRangeMin = value; }
        }

        public object RangeMax
        {
            get { return mRangeMax; }
            set { mRangeMax = value; }
        }

        /// <summary>
        /// Computed through Subtract, so the result depends on how NumericOf and InverseNumericOf
        /// treat the stored objects.
        /// </summary>
        public object RangeRange
        {
            get { return Subtract(mRangeMax, mRangeMin); }
        }
        #endregion

        private NumericAxisType m_RulerType;
        public NumericAxisType RulerType
        {
            get { return m_RulerType; }
            set { m_RulerType = value; }
        }

        #region IOperate Members

        public object Zero
        {
            get { return ((double) 0); }
        }

        #endregion

        #region IScrollScaleWindow Members

        /// <summary>
        /// Scroll position used by the exponent window: 0 places the window at the low end of the
        /// exponent range and 1 at the high end.
        /// </summary>
        protected double m_Scroll = 0.0;

        public double Scroll
        {
            get
            {
                return m_Scroll;
            }
            set
            {
                // Stored first, so CorrectWindowMinMax sees the new value.
                m_Scroll = value;
                this.CorrectWindowMinMax();
            }
        }

        /// <summary>
        /// Fraction of the exponent range the window covers. The default of 1.0 shows the whole
        /// range.
        /// </summary>
        protected double m_Scale = 1.0;
        public double Scale
        {
            get
            {
                return m_Scale;
            }
            set
            {
                m_Scale = value;
                this.CorrectWindowMinMax();
            }
        }

        /// <summary>
        /// Empty here. It runs after every Scroll or Scale change and before the non-custom range
        /// is read in RetrieveAppearanceProperties.
        /// </summary>
        protected virtual void CorrectWindowMinMax()
        {
        }
        #endregion

        #region IMapWindow Members

        /// <summary>
        /// The mapping range defaults to 0..1, so MapRange starts at 1.
        /// </summary>
        private double m_MapMinimum;
        private double m_MapMaximum = 1.0;

        public double MapRange
        {
            get
            {
                return m_MapMaximum - m_MapMinimum;
            }
        }

        public double MapMinimum
        {
            get
            {
                return m_MapMinimum;
            }
            set
            {
                m_MapMinimum = value;
            }
        }

        public double MapMaximum
        {
            get
            {
                return m_MapMaximum;
            }
            set
            {
                m_MapMaximum = value;
            }
        }

        #endregion

        #region IMapLog Members

        /// <summary>
        /// Defaults give base 10 and exponents -1..1, so Exponent_Range is 2.
        /// </summary>
        private double m_LogBase = 10.0;
        private double m_Exponent_min = -1.0;
        private double m_Exponent_max = 1.0;
        public double LogBase
        {
            get
            {
                return m_LogBase;
            }
            set
            {
                m_LogBase = value;
            }
        }

        public double Exponent_min
        {
            get
            {
                return m_Exponent_min;
            }
            set
            {
                m_Exponent_min = value;
            }
        }

        public double Exponent_max
        {
            get
            {
                return m_Exponent_max;
            }
            set
            {
                m_Exponent_max = value;
            }
        }

        public double Exponent_Range
        {
            get
            {
                return m_Exponent_max - m_Exponent_min;
            }
        }

        /// <summary>
        /// Moves the window across the part of the range not covered by Scale. Example: exponents
        /// -1..1, Scale 0.5, Scroll 0.5 give -1 + 0.5*2*0.5 = -0.5.
        /// </summary>
        public double ExponentWindowMin
        {
            get
            {
                return m_Exponent_min + m_Scroll * this.Exponent_Range * (1.0 - m_Scale);
            }
        }

        /// <summary>
        /// Continuing the example: -0.5 + 0.5*2 = 0.5, so the window is -0.5..0.5. Scroll 0 gives
        /// -1..0, and Scroll 1 gives 0..1.
        /// </summary>
        public double ExponentWindowMax
        {
            get
            {
                return ExponentWindowMin + m_Scale * this.Exponent_Range;
            }
        }

        public double ExponentWindowRange
        {
            get
            {
                return this.ExponentWindowMax - this.ExponentWindowMin;
            }
        }

        #endregion
        /// <summary>
        /// All four operators convert both operands to doubles with NumericOf, combine them, and
        /// convert back with InverseNumericOf. Divide follows double rules, so a zero divisor gives
        /// infinity or NaN rather than an exception.
        /// </summary>
        public virtual object Add(object addendum, object addendee)
        {
            return this.InverseNumericOf(this.NumericOf(addendum) + this.NumericOf(addendee));
        }

        public virtual object Subtract(object subtractum, object subtractee)
        {
            return this.InverseNumericOf(this.NumericOf(subtractum) - this.NumericOf(subtractee));
        }
        public virtual object Divide(object dividend, object divisor)
        {
            return this.InverseNumericOf(this.NumericOf(dividend) / this.NumericOf(divisor));
        }

        public virtual object Multiply(object multiplicand, object multiplier)
        {
            return this.InverseNumericOf(this.NumericOf(multiplicand) * this.NumericOf(multiplier));
        }

        /// <summary>
        /// When the values are equal, Max and Min both return the right-hand argument.
        /// </summary>
        public object Max(object left, object right)
        {
            if (this.NumericOf(left) > this.NumericOf(right))
            {
                return left;
            }
            return right;
        }

        public object Min(object left, object right)
        {
            if (this.NumericOf(left) < this.NumericOf(right))
            {
                return left;
            }
            return right;
        }

        public abstract double IntervalPercentageWindow { get; set; }
        public abstract double IntervalPercentageTotal { get; set; }
        public abstract void IntervalCountWindow(int n);
        public abstract void IntervalCountTotal(int n);
        public abstract void IntervalFit(double totalWidth, double itemWidth);
        public abstract object WindowInterval { get; set; }

        public abstract object Minimum { get; set; }
        public abstract object Maximum { get; set; }
        public abstract object WindowMinimum { get; set; }
        public abstract object WindowMaximum { get; set; }
        public abstract object WindowRange { get; }
        public abstract object TotalRange { get; }

        public virtual object NullValue(object input)
        {
            return null;
        }

        /// <summary>
        /// At this level the argument is ignored and MapMinimum is returned. Every arithmetic and
        /// comparison member above goes through this virtual.
        /// </summary>
        public virtual double NumericOf(object d_i)
        {
            return (MapMinimum);
        }

        /// <summary>
        /// At this level the number is ignored and WindowMinimum is returned.
        /// </summary>
        public virtual object InverseNumericOf(double d_i)
        {
            return WindowMinimum;
        }

        public abstract double Map(object d_i);
        public abstract object MapInverse(double m_i);

        public abstract bool ItemVisible(object d_i);

        /// <summary>
        /// Orders items by their NumericOf values, so any IComparer-based sort of axis items
        /// follows this mapping. Equal values return 0.
        /// </summary>
        public virtual int Compare(object obj1, object obj2)
        {
            if (NumericOf(obj1) < NumericOf(obj2))
            {
                return -1;
            }
            else if (NumericOf(obj1) > NumericOf(obj2))
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Default layout counts: 12 items, inset 3 and inter-series spacing 2. The remaining
        /// fields start at zero or false.
        /// </summary>
        private int _ItemCount = 12; // default value 
        private int _InsetCount = 3; // default
        private int _InterSeriesSpacing = 2; // default
        private int _InterBarSpacing;
        private bool _stackIt;
        private StackStyle _stackStyle;

        /// <summary>
        /// Stores which axis this layer is, and GetAppearance uses that to choose the appearance.
        /// </summary>
        protected Axis3D(IChartComponent component, ChartCore core, AxisNumber axisNumber) : base(component, core)
        {
            this.axisNumber = axisNumber;
        }

        public virtual bool stackIt
        {
            get { return _stackIt; }
            set { _stackIt = value; }
        }
        public virtual StackStyle stackStyle
        {
            get { return _stackStyle; }
            set { _stackStyle = value; }
        }
        public virtual int ItemCount
        {
            // property
            get { return _ItemCount; }
            set { _ItemCount = value; }
        }
        public virtual int InsetCount
        {
            get { return _InsetCount; }
            set { _InsetCount = value; }
        }
        public virtual int InterSeriesSpacing
        {
            // property
            get { return _InterSeriesSpacing; }
            set { _InterSeriesSpacing = value; }
        }
        public virtual int InterBarSpacing
        {
            get { return _InterBarSpacing; }
            set { _InterBarSpacing = value; }
        }
        #region Class Variable Fields
        private double _dataMin;
        private double _dataMax;
        private float _spanStart1;
        private float _spanEnd1;
        /// <summary>
        /// Default axis extent of 80. GetExtent replaces it with the appearance's Extent whenever
        /// an appearance is present.
        /// </summary>
        private int _widthOrHeight = 80;
        private LabelStyle _MajorLabelStyle;
        private LabelStyle _labelStyle = new LabelStyle(); // label style of ax_labels
        private string _labelFormat; // label style of ax_labels
        private object[] _strLabels;
        private LineStyle _lineStyle = new LineStyle(DefaultConstants.D_AxisLineStyle); // class variable for label style
        private int _lineThickness = 2;
        private Color _lineColor = DefaultConstants.D_TextColor;
        private object[] _labelArray = null;
        private LabelStyle _seriesLabelStyle = new LabelStyle();
        /// <summary>
        /// Default item label format, used until RetrieveAppearanceProperties copies the
        /// appearance's ItemFormatString.
        /// </summary>
        private string _itemLabelFormat = "<DATA_VALUE:00.##>";
        private string _seriesLabelFormat = "<SERIES_LABEL>";
        private int _interItemSpacing = 1;
        private int _drawingStyle = DefaultConstants.D_AxisDrawStyle;//default
        private LineStyle _majorGridLineStyle = new LineStyle(DefaultConstants.D_AxisMajorGridLineStyle);//default
        private LineStyle _minorGridLineStyle = new LineStyle(DefaultConstants.D_AxisMinorGridLineStyle);//default
        private Color _majorGridLineColor = DefaultConstants.D_AxisMajorGridLineColor;
        private Color _minorGridLineColor = DefaultConstants.D_AxisMajorGridLineColor;
        private int _majorGridLineThickness = 1;
        private int _minorGridLineThickness = 1;
        private double _tickPercentage = 10.0;
        private double _tickInterval;
        private int _inter_series_spacing;

        // Date stuff
        private DateTime _startDate;
        private DateTime _endDate;
        /// <summary>
        /// The date step defaults to one day with no skipped items. A DateDataColumn of -1 means no
        /// column is selected yet.
        /// </summary>
        private TimeSpan _DateInterval = new TimeSpan(1, 0, 0, 0);
        private int _DateSkipN = 0;
        private int _DateDataColumn = -1;

        #endregion //Class Variable Fields

        #region Accessors

        public virtual int inter_series_spacing
        {
            // property
            get { return _inter_series_spacing; }
            set { _inter_series_spacing = value; }
        }

        public virtual int interItemSpacing
        {
            // property
            get { return _interItemSpacing; }
            set { _interItemSpacing = value; }
        }
        public virtual int drawingStyle
        {
            get { return _drawingStyle; }
            set { _drawingStyle = value; }
        }

        public virtual double dataMin
        {
            get { return _dataMin; }
            set { _dataMin = value; }
        }

        public virtual double dataMax
        {
            get { return _dataMax; }
            set { _dataMax = value; }
        }

        public virtual float spanStart1
        {
            get { return _spanStart1; }
            set { _spanStart1 = value; }
        }

        public virtual float spanEnd1
        {
            get { return _spanEnd1; }
            set { _spanEnd1 = value; }
        }

        public virtual LabelStyle MajorLabelStyle
        {
            get { return _MajorLabelStyle; }
            set { _MajorLabelStyle = value; }
        }

        public virtual LabelStyle labelStyle
        {
            // label style of ax_labels
            get { return _labelStyle; }
            set { _labelStyle = value; }
        }


        public string labelFormat
        {
            // property
            get { return _labelFormat; }
            set { _labelFormat = value; }
        }
        public virtual object[] strLabels
        {
            // property
            get { return _strLabels; }
            set
            {
                _strLabels = value;
            }
        }

        public virtual LineStyle lineStyle
        {
            get { return _lineStyle; }
            set { _lineStyle = value; }
        }

        public virtual int lineThickness
        {
            get { return _lineThickness; }
            set { _lineThickness = value; }
        }

        public virtual Color lineColor
        {
            get { return _lineColor; }
            set { _lineColor = value; }
        }

        public virtual object[] labelArray
        {
            // property
            get { return _labelArray; }
            set { _labelArray = value; }
        }
        public virtual LabelStyle seriesLabelStyle
        {
            // label style of ax_labels
            get { return _seriesLabelStyle; }
            set { _seriesLabelStyle = value; }
        }

        public virtual string itemLabelFormat
        {
            // property
            get { return _itemLabelFormat; }
            set { _itemLabelFormat = value; }
        }
        public virtual string seriesLabelFormat
        {
            // property
            get { return _seriesLabelFormat; }
            set { _seriesLabelFormat = value; }
        }
        public virtual LineStyle majorGridLineStyle
        {
            // property
            get { return _majorGridLineStyle; }
            set { _majorGridLineStyle = value; }
        }
        public LineStyle minorGridLineStyle
        {
            // property
            get { return _minorGridLineStyle; }
            set { _minorGridLineStyle = value; }
        }
        public virtual Color majorGridLineColor
        {
            // property
            get { return _majorGridLineColor; }
            set { _majorGridLineColor = value; }
        }
        public virtual Color minorGridLineColor
        {
            // property
            get { return _minorGridLineColor; }
            set { _minorGridLineColor = value; }
        }
        public virtual int majorGridLineThickness
        {
            // property
            get { return _majorGridLineThickness; }
            set { _majorGridLineThickness = value; }
        }
        public virtual int minorGridLineThickness
        {
            // property
            get { return _minorGridLineThickness; }
            set { _minorGridLineThickness = value; }
        }

        public virtual double tickPercentage
        {
            // property
            get { return _tickPercentage; }
            set { _tickPercentage = value; }
        }

        public virtual double tickInterval
        {
            // property
            get { return _tickInterval; }
            set { _tickInterval = value; }
        }

        public virtual DateTime startDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }

        public virtual DateTime endDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }

        public virtual TimeSpan DateInterval
        {
            get { return _DateInterval; }
            set { _DateInterval = value; }
        }

        public virtual int DateSkipN
        {
            get { return _DateSkipN; }
            set { _DateSkipN = value; }
        }

        public virtual int DateDataColumn
        {
            get { return _DateDataColumn; }
            set { _DateDataColumn = value; }
        }

        #endregion //Accessors

        #region stuff

        #region AxisNumber

        private AxisNumber _axisNumber;
        protected virtual AxisNumber axisNumber
        {
            // axis 1 or 2
            get { return _axisNumber; }
            set { _axisNumber = value; }
        }

        #endregion //AxisNumber

        #region Spans

        private int _span_1;
        private int _span_2;
        private int _axisSpan;

        public virtual int span_1
        {
            // property
            get { return _span_1; }
            set { _span_1 = value; }
        }
        public virtual int span_2
        {
            // property
            get { return _span_2; }
            set { _span_2 = value; }
        }
        public virtual int axisSpan
        {
            // property
            get { return _axisSpan; }
            set { _axisSpan = value; }
        }

        #endregion //Spans

        #region Point Stuff

        private Point _axisLineStart;
        private Point _axisLineEnd;
        public virtual Point axisLineStart
        {
            get { return _axisLineStart; }
            set { _axisLineStart = value; }
        }
        public Point axisLineEnd
        {
            get { return _axisLineEnd; }
            set { _axisLineEnd = value; }
        }
        /// <summary>
        /// Static, so a change to either tick width applies to every axis instance.
        /// </summary>
        private static int _majorTickWidth = 5;
        private static int _minorTickWidth = 2;
        public static int majorTickWidth
        {
            get { return _majorTickWidth; }
            set { _majorTickWidth = value; }
        }
        public static int minorTickWidth
        {
            get { return _minorTickWidth; }
            set { _minorTickWidth = value; }
        }

        #endregion //Point Stuff

        #endregion //stuff
        protected virtual int widthOrHeight
        {
            get { return _widthOrHeight; }
            set
            {
                _widthOrHeight = value;
            }
        }



        /// <summary>
        /// Has a side effect: when an appearance exists, its Extent overwrites widthOrHeight before
        /// returning. SetExtent values therefore persist only when GetAppearance returns null.
        /// </summary>
        public int GetExtent()
        {
            AxisAppearance aA = (AxisAppearance)this.GetAppearance();
            if (null != aA)
            {
                this.widthOrHeight = aA.Extent;
            }
            return this.widthOrHeight;
        }


        public void SetExtent(int worh)
        {
            this.widthOrHeight = worh;
        }

        #region Appearance

        /// <summary>
        /// Each flag is a distinct bit in drawingStyle, which lets them be combined and cleared
        /// independently.
        /// </summary>
        private const int TICK_PERCENTAGE = 4;
        private const int TICK_INTERVAL = 8;
        private const int TICK_COUNT = 16;
        private const int MAJOR_GRID_LINES_VISIBLE = 256;
        private const int MINOR_GRID_LINES_VISIBLE = 512;
        private const int X_LABEL_VISIBLE = 262144;
        private const int Y_LABEL_VISIBLE = 524288;
        private const int AXIS_VISIBLE = 1048576;

        /// <summary>
        /// Copies the axis appearance into this object. It does nothing if GetAppearance returns
        /// null.
        /// </summary>
        protected virtual void RetrieveAppearanceProperties()
        {
            AxisAppearance aA = (AxisAppearance)this.GetAppearance();
            if (null != aA)
            {
                widthOrHeight = aA.Extent;
				if (aA.Visible)
				{
					this.addStyle(AXIS_VISIBLE);
				}
				else
				{
					this.removeStyle(AXIS_VISIBLE);
				}

                #region Line

                this.lineThickness							= aA.LineThickness;
                this.lineColor								= aA.LineColor;
                // Changes the existing LineStyle objects in place rather than replacing them. Code
                // that holds a reference to lineStyle, or to a grid line style, sees the update.
                this.lineStyle.EndStyle						= aA.LineEndCapStyle;
                this.lineStyle.DrawStyle					= aA.LineDrawStyle;
                #endregion //Line

                #region Grids

                this.setStyle(MAJOR_GRID_LINES_VISIBLE, aA.MajorGridLines.Visible);
                // Combines the appearance's alpha level with its color. Example: alpha 128 over
                // red yields half-transparent red.
                this.majorGridLineColor						= Color.FromArgb(aA.MajorGridLines.AlphaLevel, aA.MajorGridLines.Color);
                this.majorGridLineStyle.DrawStyle			= aA.MajorGridLines.DrawStyle;
                this.majorGridLineThickness					= aA.MajorGridLines.Thickness;

                this.setStyle(MINOR_GRID_LINES_VISIBLE, aA.MinorGridLines.Visible);
                this.minorGridLineColor						= Color.FromArgb(aA.MinorGridLines.AlphaLevel, aA.MinorGridLines.Color);
                this.minorGridLineStyle.DrawStyle			= aA.MinorGridLines.DrawStyle;
                this.minorGridLineThickness					= aA.MinorGridLines.Thickness;

                #endregion //Grids

                #region Labels

                this.labelStyle.Font						= aA.Labels.Font;
                this.labelStyle.FontColor					= aA.Labels.FontColor;

                this.itemLabelFormat						= aA.Labels.ItemFormatString;
                this.seriesLabelFormat						= aA.Labels.SeriesLabels.FormatString;
				
				this.seriesLabelStyle.Font					= aA.Labels.Font;
                this.seriesLabelStyle.FontColor				= aA.Labels.FontColor;

				// Both label bits follow the single Labels.Visible setting.
				this.setStyle(X_LABEL_VISIBLE, aA.Labels.Visible);
				this.setStyle(Y_LABEL_VISIBLE, aA.Labels.Visible);

                #endregion //Labels

                #region Ticks

                this.tickInterval							= aA.TickmarkInterval;
                this.tickPercentage							= aA.TickmarkPercentage;

                // Only DataInterval and Percentage change the tick bits. Any other tick style
                // leaves the previous TICK_* bits as they were.
                AxisTickStyle tick = aA.TickmarkStyle;
                switch (tick)
                {
                    case AxisTickStyle.DataInterval:
                        this.addStyle(TICK_INTERVAL);
                        this.removeStyle(TICK_COUNT);
                        this.removeStyle(TICK_PERCENTAGE);
                        break;
                    case AxisTickStyle.Percentage:
                        this.addStyle(TICK_PERCENTAGE);
                        this.removeStyle(TICK_INTERVAL);
                        this.removeStyle(TICK_COUNT);
                        break;
                }

                #endregion Ticks

                #region Maping

                // For a Custom range, RangeMax and RangeMin are unboxed straight to double, so
                // they must hold boxed doubles or the cast throws InvalidCastException.
                if (aA.RangeType == AxisRangeType.Custom)
                {
                    mRangeType						= AxisRangeType.Custom;
                    this.mRangeMax					= aA.RangeMax;
                    this.mRangeMin					= aA.RangeMin;
                    this.dataMax					= (double) mRangeMax;
                    this.dataMin					= (double) mRangeMin;
                }
                else
                {
                    // Corrects the window first, so WindowMaximum and WindowMinimum reflect the
                    // current Scroll and Scale before they are unboxed as doubles.
                    this.CorrectWindowMinMax();
                    this.dataMax					= (double) this.WindowMaximum;
                    this.dataMin					= (double) this.WindowMinimum;
                }

                // log base
                if (aA.NumericAxisType == NumericAxisType.Logarithmic)
                {
                    this.m_LogBase					= aA.LogBase;
                }
                this.RulerType						= aA.NumericAxisType;

                #endregion //Maping

                #region Labels

                // A clone is used, so later changes to MajorLabelStyle do not alter the
                // appearance's own label style.
                this.MajorLabelStyle				= aA.Labels.LabelStyle.Clone();

                #endregion //Labels
            }
        }

        /// <summary>
        /// Sets the given bits and leaves the others alone. Example: a style of 4 with addStyle(8)
        /// gives 12.
        /// </summary>
        public void addStyle(int st)
        {
            this.drawingStyle |= st;
        }

        /// <summary>
        /// Clears only the given bits. Example: 12 with removeStyle(4) gives 8.
        /// </summary>
        public void removeStyle(int st)
        {
            this.drawingStyle &= ~st;
        }

        /// <summary>
        /// Unlike the two-argument overload, this replaces the whole mask and drops every other
        /// flag.
        /// </summary>
        public void setStyle(int st)
        {
            this.drawingStyle = st;
        }

        /// <summary>
        /// Turns the given bits on or off according to set. Other bits are untouched.
        /// </summary>
        public void setStyle(int st, bool set)
        {
            if (set)
            {
                this.addStyle(st);
            }
            else
            {
                this.removeStyle(st);
            }
        }
        #endregion //Appearance
        #region Setter Getter

        /// <summary>
        /// Stores the same array that getLabels returns; no copy is made.
        /// </summary>
        public void setLabels(string[] list)
        {
            labelArray = list;
        }

        public object[] getLabels()
        {
            return labelArray;
        }

        #endregion //Setter Getter

        #region GetAppearance

        /// <summary>
        /// The order of this table is X, Y, Z, X2, Y2, Z2, and GetAppearance indexes it by the
        /// integer value of axisNumber.
        /// </summary>
        static private	ChartAppearanceTypes[]	mapping =
            {
                ChartAppearanceTypes.AxisX,
                ChartAppearanceTypes.AxisY,
                ChartAppearanceTypes.AxisZ,
                ChartAppearanceTypes.AxisX2,
                ChartAppearanceTypes.AxisY2,
                ChartAppearanceTypes.AxisZ2				
            };
        public override ChartAppearance GetAppearance()
        {
            // An axisNumber whose integer value falls outside 0..5 makes the array access throw
            // IndexOutOfRangeException.
            int axis				= (int)axisNumber;
            return this.component.GetChartAppearance(mapping[axis]);
        }

        #endregion //GetAppearance
    }
}
