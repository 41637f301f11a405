using Infragistics.UltraChart.Shared.Styles;
using System;
using System.Collections;
using System.Runtime.InteropServices;
namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// The base class for value rulers.
	/// </summary>
	[ComVisible(true)]
	public abstract class RulerBase : IRuler, IAdvanceAxis, IOperate, IComparer, IScrollScaleWindow, IMapWindow, IMapLog, IRangeType, ITickmark
	{
		/// <summary>
		/// Obtain our genre
		/// </summary>
		public abstract RulerGenre Genre { get; }
		/// <summary>
		/// Since we are an adapter, we transcribe our peers' interface.
		/// </summary>
		public abstract Type Type { get; }
		public abstract double NumericOf(object d_i);
		public abstract object InverseNumericOf(double d_i);
		public abstract object NullValue(object input);

		/// <summary>
		/// Starts as Automatic, so the window, the ticks and the log exponents follow Minimum and
		/// Maximum until RangeType is set to something else.
		/// </summary>
		private AxisRangeType mRangeType = AxisRangeType.Automatic;
		private object mRangeMin;
		private object mRangeMax;
		/// <summary>
		/// Scroll and Scale are both fractions of the internal range; the Scroll, Scale and Init
		/// setters recompute the window from them, and the window setters recompute them in turn.
		/// </summary>
		private double m_Scroll = 0;			//This window minimum x position
		private double m_Scale = 1;
		// Ruler defaults to [0..1], and is only changed on activation... 
		// but it is the RulerManagers job to worry about that.
		private double m_MapMinimum = 0;		//This window minimum y position
		private double m_MapMaximum = 1;
		private double m_LogBase = 10;		//Log base
		private object m_WindowMinimum;			//IComparables
		private object m_WindowMaximum;
		/// <summary>
		/// Before Init these defaults match a range of 0.1 to 10 in base 10. CorrectLogRanges
		/// overwrites them whenever Minimum, Maximum, RangeMin, RangeMax, LogBase or a switch to
		/// Logarithmic changes.
		/// </summary>
		private double m_Exponent_min = -1;		//log10(0.1)
		private double m_Exponent_max = +1;		//log10(10)
		private object m_Minimum;
		private object m_Maximum;
		private NumericAxisType m_RulerType = NumericAxisType.Linear; 
		/// <summary>
		/// Parameterless constructor.
		/// </summary>
		protected RulerBase()
		{}
		/// <summary>
		/// Initialization for all came overs.
		/// </summary>
		/// <param name="min">minimum</param>
		/// <param name="max">maximum</param>
		protected void Init(object min, object max)
		{
			//Initialize
			Minimum = min;
			// Setting Maximum runs CorrectLogRanges, and with a zero or negative Minimum the
			// exponents turn into NaN or negative infinity. That does no harm until RulerType
			// becomes Logarithmic.
			Maximum = max;
			//The general ruler always has to map into [0,100]
			MapMinimum = 0;
			MapMaximum = 100;
			// Scroll has to be set before Scale: each setter rebuilds the window, and only the
			// last one sees both values.
			Scroll = 0;
			Scale = 1;
		}

		/// <summary>
		/// Determines whether the range defined by axis.WindowMin and Max comes from
		/// autoscale rules or the whole range of data.
		/// </summary>
		public AxisRangeType RangeType
		{
			get
			{
				return mRangeType;
			}
			set
			{
				//set this
				mRangeType = value;
				//Recalculate the WindowMin,Max = Genre-Ruler.Min,Max
				//from the visible range.
				CorrectWindowMinMax();
				CorrectLogRanges();
			}
		}

		/// <summary>
		/// The minimum y value of the data that has to be charted
		/// relevant when axis.RangeType == User
		/// </summary>
		public object RangeMin
		{
			get
			{
				return mRangeMin;
			}
			set
			{
				mRangeMin = value;
				// Only the log exponents are refreshed here. The window keeps its old bounds until
				// Scroll, Scale or RangeType is set again.
				CorrectLogRanges();
			}
		}

		/// <summary>
		/// The maximum y value of the data that has to be charted. 
		/// </summary>
		public object RangeMax
		{
			get
			{
				return mRangeMax;
			}
			set
			{
				//Range Min range max usually associated with the autoscale ui
				mRangeMax = value;
				//Axis.Min and Axis.Max shouldn't change from these occurrances
				CorrectLogRanges();
			}
		}

		/// <summary>
		/// Return the difference between min and max
		/// </summary>
		public object RangeRange
		{
			get
			{
				return Subtract(mRangeMax, mRangeMin);
			}
		}

		/// <summary>
		/// Specifies the log base
		/// </summary>
		public double LogBase
		{
			get
			{
				return m_LogBase;
			}
			set
			{
				m_LogBase = value;
				// Choices of logbase are: 2, e, or 10.
				CorrectLogRanges();
			}
		}

		/// <summary>
		/// Obtain the exponent minimum and maximum value.
		/// </summary>
		public double Exponent_min
		{
			get
			{
				return m_Exponent_min;
			}
		}
		/// <summary>
		/// Obtain the exponent maximum value.
		/// </summary>
		public double Exponent_max
		{
			get
			{
				return m_Exponent_max;
			}
		}
		/// <summary>
		/// Exponent_Max minus Exponent_min
		/// </summary>
		public double Exponent_Range
		{
			get
			{
				return m_Exponent_max - m_Exponent_min;
			}
		}
		/// <summary>
		/// The windows exponent minimum.
		/// </summary>
		public double ExponentWindowMin
		{
			get
			{
				// Offset of the window inside the exponent span. Exponents 0 to 4 with Scale 0.5
				// and Scroll 0.5 give a window of 1 to 3.
				return m_Exponent_min + m_Scroll * Exponent_Range * (1 - m_Scale);
			}
		}
		/// <summary>
		/// the windows exponent maximum
		/// </summary>
		public double ExponentWindowMax
		{
			get
			{
				return ExponentWindowMin + m_Scale * Exponent_Range;
			}
		}
		/// <summary>
		/// the window exponent range.
		/// </summary>
		public double ExponentWindowRange
		{
			get
			{
				return ExponentWindowMax - ExponentWindowMin;
			}
		}

		//This is the "Ruler Type" attribute (e.g. Linear or Logarithmic)
		/// <summary>
		/// Specifies the type of mapping (numeric) performed on the axis.
		/// </summary>
		public NumericAxisType RulerType
		{
			get
			{
				return m_RulerType;
			}
			set
			{
				//This property is the reason why RulerType and RulerGenre
				//are different types. This S-A attribute is NOT inferred from
				//the Type attribute above. it is a converter attribute. It tells us
				//whether to call the linear map or the log map.
				m_RulerType = value;
				// The exponents are refreshed only when switching into Logarithmic. Switching back
				// to Linear leaves them as they were.
				if (value == NumericAxisType.Logarithmic)
				{
					CorrectLogRanges();
				}
			}
		}

		//Recalculates the scroll-scale relationship.
		/// <summary>
		/// Scroll is a normalized attribute of this parameter.
		/// WindowMinimum and WindowMaximum must satisfy:
		/// Mapping(WindowMinimum) = Scroll * 100 per cent (for 0 &lt; Scroll &lt; 1).
		/// </summary>
		public double Scroll
		{
			get
			{
				return m_Scroll;
			}
			set
			{
				//We want to keep the min/max values always in synch with
				//these values. i.e. Scale and Scroll.
				m_Scroll = value;
				CorrectWindowMinMax();
			}
		}

		//Setting scale = 1 is "just right" (scale = 0 makes all values the min value)
		/// <summary>
		/// Scale is a normalized attribute of this parameter.
		/// WindowMaximum - WindowMinimum 
		/// must satisfy:
		/// (WindowMaximum - WindowMinimum) / (Axis.Max - Axis.Min) = Scale * 100 per cent (for 0 &lt; Scale &lt; 1).
		/// </summary>
		public double Scale
		{
			get
			{
				return m_Scale;
			}
			set
			{
				m_Scale = value;
				CorrectWindowMinMax();
			}
		}

		//Map is x -> normalize(x); this is the range: MapMinimum-MapMaximum
		/// <summary>
		/// The range defining the mapping. MapMaximum - MapMinimum.
		/// </summary>
		public double MapRange
		{
			get { return m_MapMaximum - m_MapMinimum; }
		}

		//Maps WindowMinimum - WindowMaximum to this interval MapMinimum - MapMaximum
		/// <summary>
		/// The minimum value of the codomain of the map.
		/// </summary>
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

		/// <summary>
		/// The maximum value of the codomain of the map.
		/// </summary>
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

		/// <summary>
		/// Minimum data value being charted by this axis 
		/// </summary>
		public object Minimum
		{
			get
			{
				return m_Minimum;
			}
			set
			{
				m_Minimum = value;
				CorrectLogRanges();
			}
		}
		
		/// <summary>
		/// Maximum data value being charted by this axis
		/// </summary>
		public object Maximum
		{
			get
			{
				return m_Maximum;
			}
			set
			{
				m_Maximum = value;
				CorrectLogRanges();
			}
		}

		/// <summary>
		/// The minimum data value in the range the user wishes to query (for real-time chart, binary search).
		/// </summary>
		public object WindowMinimum
		{
			get
			{
				return m_WindowMinimum;
			}
			set
			{
				m_WindowMinimum = value;
				CorrectScrollScale();
			}
		}
		/// <summary>
		/// The maximum data value in the range the user wishes to query (for real-time chart, binary search).
		/// </summary>
		public object WindowMaximum
		{
			get
			{
				return m_WindowMaximum;
			}
			set
			{
				m_WindowMaximum = value;
				CorrectScrollScale();
			}
		}
		
		/// <summary>
		/// WindowMaximum - WindowMinimum must be consistant with Scroll and Scale.
		/// </summary>
		public object WindowRange
		{
			get
			{
				return Subtract(WindowMaximum, WindowMinimum);
			}
		}
		
		/// <summary>
		/// The "TrueY" value... this value cannot be turned into an exponent
		/// without an exception.
		/// </summary>
		public object TotalRange
		{
			get
			{
				return Subtract(m_Maximum, m_Minimum);
			}
		}
		
		/// <summary>
		/// Note: (Min_y value in logarithmic coordinates is log(Min_y + Zero).
		/// </summary>
		public object Zero
		{
			get
			{
				return Subtract(m_Minimum, m_Minimum);
			}
		}
		/// <summary>
		/// ItemVisible is the only method on this class that uses exponentiated values
		/// throughout Its calculation. The reason is that we cannot test for whether we are
		/// logarithmic or not. Exponentiation of values are the equivalent of 
		/// subtracting/adding values throughout linear coordinate calculations.
		/// </summary>
		/// <param name="d_i"></param>
		/// <returns></returns>
		public bool ItemVisible(object d_i)
		{
			// Comparisons run against the argument: a >= 0 means WindowMaximum >= d_i, and b <= 0
			// means WindowMinimum <= d_i.
			int a = Compare(WindowMaximum, d_i);
			int b = Compare(WindowMinimum, d_i);
			int c = Compare(InternalMax, d_i);
			int d = Compare(InternalMin, d_i);
			// A value sitting exactly on a window edge counts as visible without testing the
			// internal range. Any other value has to lie inside both the window and the internal
			// range.
			if (((a != 0) // not equal
				  && (b != 0)))
			{
				if (a > -1 
					&& b < 1 
					&& c > -1 
					&& d < 1)
					return true;
				return false;
			}
			return true;
		}
	

		/// <summary>
		/// Map is defined on the object type.
		/// </summary>
		/// <param name="d_i">y window position</param>
		/// <returns>the normalized window position</returns>
		public double Map(object d_i)
		{
			//Return value - table look up
			double mapped_value = this.MapMinimum;

			if (RulerType == NumericAxisType.Logarithmic)
			{
				//the logarithms
				mapped_value = logmap(d_i);
			}
			else
			{
				mapped_value = linear(d_i);
			}
			return mapped_value;
		}
	

		/// <summary>
		/// MapInverse is defined on the object type.
		/// </summary>
		/// <param name="d_i">normalized window position</param>
		/// <returns>the y window position</returns>
		public object MapInverse(double d_i)
		{
			object value;
			if (this.RulerType == NumericAxisType.Logarithmic)
			{
				//the logarithms
				value = logmapInverse(d_i);
			}
			else
			{
				value = linearInverse(d_i);
			}
			return value;
		}
		
		private object linearInverse(double m_i)
		{
			return InverseNumericOf(
				NumericOf(this.WindowMinimum) + 
				(m_i - this.MapMinimum) * NumericOf(this.WindowRange) / (this.MapMaximum - this.MapMinimum)
				);	
		}
		
		private object logmapInverse(double d_i)
		{
			// The position is turned back into an exponent inside the window, and the base is
			// raised to it, which undoes logmap.
			double log_d_i = this.ExponentWindowMin + this.ExponentWindowRange * ((d_i - this.MapMinimum) / this.MapRange);
			return InverseNumericOf(Math.Pow(LogBase, log_d_i));
		}

		private double linear(object d_i)
		{
			//Linear map of a window position
			return this.MapMinimum + this.MapRange *
				(NumericOf(d_i) - NumericOf(m_WindowMinimum)) /
				NumericOf(this.WindowRange);
		}

		private double logmap(object d_i)
		{
			//first map the logarithm.
			double dNumber = NumericOf(d_i);
			// Values below double.Epsilon, including zero and all negatives, get an exponent of 1,
			// so they all map to the same point.
			double log_d_i = !(dNumber < double.Epsilon) ? Math.Log(Math.Abs(dNumber), LogBase) : 1;
			//The relevant point is that the log mapping has a dependence on
			// dBase raised to this power.
			return this.MapMinimum + this.MapRange * ((log_d_i - this.ExponentWindowMin) / this.ExponentWindowRange);
		}
		
		/// <summary>
		/// Corrects the scroll and scale values based on the window range and the minimum and maximum values
		/// for this axis.
		/// </summary>
		protected void CorrectScrollScale()
		{
			// If the internal range is zero, this divides by zero. If Scale is 1, the window
			// covers the whole range and Scroll is set to 0.
			this.m_Scale = (this.NumericOf(this.WindowRange) / this.NumericOf(InternalRange));
			double scrollDenominator = this.NumericOf(InternalRange) * (1 - this.m_Scale);
			this.m_Scroll = (scrollDenominator != 0) ? (this.NumericOf(this.m_WindowMinimum) - this.NumericOf(InternalMin)) / 
				scrollDenominator : 0;
		}

		/// <summary>
		/// Corrects the min/max values for the axis based on the scroll and scale values.
		/// </summary>
		protected void CorrectWindowMinMax()
		{
			// The window minimum is placed first, and the maximum is then offset from it. Range 0
			// to 100 with Scroll 0.25 and Scale 0.2 gives a window of 20 to 40.
			this.m_WindowMinimum = Add(InternalMin, this.InverseNumericOf(this.m_Scroll * (1 - this.m_Scale) * this.NumericOf(this.InternalRange)));
			this.m_WindowMaximum = Add(this.m_WindowMinimum, this.InverseNumericOf(this.m_Scale * this.NumericOf(InternalRange)));
		}

		/// <summary>
		/// Corrects the Exponent_min and Exponent_max values based on the Max and Min values.
		/// </summary>
		protected void CorrectLogRanges()
		{
			// The log ranges come from InternalMin and InternalMax, so a RangeType of User takes
			// its exponents from RangeMin and RangeMax.
			m_Exponent_min = Math.Log(this.NumericOf(InternalMin), this.LogBase);
            m_Exponent_max = Math.Log(this.NumericOf(InternalMax), this.LogBase);
		}

		/// <summary>
		/// The internal max value of the ruler based on the value for RangeType.
		/// </summary>
		protected object InternalMax
		{
			get
			{
				// Any RangeType other than Automatic uses the user-supplied RangeMin and RangeMax.
				return RangeType == AxisRangeType.Automatic ? Maximum : RangeMax;
			}
		}

		/// <summary>
		/// The internal minimum value of the ruler based on the value for RangeType.
		/// </summary>
		protected object InternalMin
		{
			get
			{
				return RangeType == AxisRangeType.Automatic ? Minimum : RangeMin;
			}
		}

		/// <summary>
		/// The internal range value of the ruler based on the value for RangeType.
		/// </summary>
		protected object InternalRange
		{
			get
			{
				return RangeType == AxisRangeType.Automatic ? TotalRange : RangeRange;
			}
		}

		#region Arithmetic

		/// <summary>
		/// method to get sum of the parameters
		/// </summary>
		/// <param name="addendum">first parameter</param>
		/// <param name="addendee">second parameter</param>
		/// <returns>sum of parameters</returns>
		public virtual object Add( object addendum, object addendee)
		{
			return InverseNumericOf( NumericOf( addendum) + NumericOf( addendee));
		}

		/// <summary>
		/// method to subtract the values of two parameters passed in.
		/// </summary>
		/// <param name="subtractum">first parameter</param>
		/// <param name="subtractee">second parameter</param>
		/// <returns>the difference of the two parameters</returns>
		public virtual object Subtract(object subtractum, object subtractee)
		{
			return InverseNumericOf( NumericOf( subtractum) - NumericOf( subtractee));
		}

		/// <summary>
		/// Divides one double (dividend) by another (divisor)
		/// </summary>
		/// <param name="dividend">the dividend</param>
		/// <param name="divisor">the divisor</param>
		/// <returns>the quotient</returns>
		public virtual object Divide(object dividend, object divisor)
		{
			return InverseNumericOf( NumericOf( dividend) / NumericOf( divisor));
		}

		/// <summary>
		/// Multiply two parameters passed in.
		/// </summary>
		/// <param name="multiplicand">first value</param>
		/// <param name="multiplier">second value</param>
		/// <returns>the product of the two</returns>
		public virtual object Multiply(object multiplicand, object multiplier)
		{
			return InverseNumericOf( NumericOf( multiplicand) * NumericOf( multiplier));
		}
	
		/// <summary>
		/// Returns the larger of two values.
		/// </summary>
		/// <param name="left">the first value</param>
		/// <param name="right">the second value</param>
		/// <returns>the larger of the two values</returns>
		public object Max(object left, object right)
		{
			// If the two values are equal, right is returned.
			return NumericOf( left) > NumericOf( right) ? left : right;
		}

		/// <summary>
		/// Returns the smaller of two values.
		/// </summary>
		/// <param name="left">the first value</param>
		/// <param name="right">the second value</param>
		/// <returns>the smaller of the two values</returns>
		public object Min(object left, object right)
		{
			return NumericOf( left) < NumericOf( right) ? left : right;
		}

		
		/// <summary>
		/// Method to compare two values.
		/// </summary>
		/// <param name="obj1">first value</param>
		/// <param name="obj2">second value</param>
		/// <returns>1,0 or -1 if obj1 is greater than, equal to or less than obj2 resp.</returns>
		public virtual int Compare(object obj1, object obj2)
		{
			double dNumber1 = NumericOf( obj1);

			double dNumber2 = NumericOf( obj2);

			if ( dNumber1 < dNumber2 )
				return -1;
			else if ( dNumber1 > dNumber2 )
				return 1;
			else
				return 0;
		}
		#endregion

		#region Methods and Properties of the ITickMark interface
		private AxisTickStyle _TickStyle = AxisTickStyle.Percentage;
		/// <summary>
		/// Specified the style of ticks on this axis.
		/// </summary>
		public AxisTickStyle TickStyle
		{
			get
			{
				return _TickStyle;
			}
			set
			{
				_TickStyle = value;
			}
		}

		private object _TickInterval = 10.0;
		/// <summary>
		/// Specifies the interval ticking on this axis.
		/// </summary>
		public object TickInterval
		{
			get
			{
				return _TickInterval;
			}
			set
			{
				_TickInterval = value;
			}
		}

		private double _TickPercentage = 10;
		/// <summary>
		/// Specifies the percentage tick interval for this axis.
		/// </summary>
		public double TickPercentage
		{
			get
			{
				return _TickPercentage;
			}
			set
			{
				_TickPercentage = value;
				// The percentage is applied to TotalRange, which is Maximum minus Minimum, not to
				// the visible window. A range of 0 to 200 at 10 percent gives an interval of 20.
				_TickInterval = this.InverseNumericOf(NumericOf(this.TotalRange) * _TickPercentage/100);
			}
		}

		/// <summary>
		/// Resolves the TickMark interval based on other ruler property settings 
		/// such as the ticking style.
		/// </summary>
		public object TickIntervalResolved
		{
			get
			{
				object resolvedTickInterval = null;

				switch (_TickStyle)
				{
					case AxisTickStyle.DataInterval:
					case AxisTickStyle.Smart:
						// Zero, negative or near-zero intervals are rejected with an exception,
						// because the tick loop would otherwise never get past WindowMaximum.
						if (NumericOf(_TickInterval) < double.Epsilon)
						{	//could return the window * 0.1 if this is a problem.
							throw new Exception("Very small tick interval");
						}
						resolvedTickInterval = _TickInterval;
						break;
					case AxisTickStyle.Percentage:
						double interval = NumericOf(this.TotalRange) * _TickPercentage/100;
						resolvedTickInterval = this.InverseNumericOf(interval);
						break;
				}	
				return resolvedTickInterval;
			}
		}

		/// <summary>
		/// Resolves the tick interval in y units.
		/// </summary>
		public double LogTickIntervalResolved
		{
			get
			{
				// Styles other than DataInterval and Percentage, Smart included, get one tick per
				// exponent step.
				double logTick = 1;

				switch (_TickStyle)
				{
					//These two styles have to infer the number of exponents from the beginning.
					//THis is just a linear mapping of measured exponents.
					case AxisTickStyle.DataInterval:
						logTick = NumericOf(_TickInterval);
						break;
					case AxisTickStyle.Percentage:
						logTick = Exponent_Range*TickPercentage/100;
						break;
				}	
				return logTick;
			}
		}

		//An alignment parameter for tick intervals
		private object _TickAlign;
		private bool _EnableTickAlign;
		/// <summary>
		/// Resolution of the tick align object. When using user-defined intervals, 
		/// it is sometimes important to align ticks to the zero mark of the ruler.
		/// </summary>
		public object TickAlignResolved
		{
			get
			{
				//Return value
				object retval = null;
				object distance = TickIntervalResolved;
				if (_EnableTickAlign == true)
				{
					// Equals compares boxed values, so the types must match. For a double ruler,
					// Zero is boxed 0.0, and an int 0 would not count as equal.
					if (_TickAlign.Equals(Zero))
					{
						// Alignment to zero is applied only when the range crosses zero. Minimum
						// -25 with an interval of 10 gives an offset of 5, and the ticks fall on
						// multiples of 10. If Minimum and Maximum share a sign, the result is
						// null.
						if (NumericOf(this.Multiply(Minimum, Maximum)) < 0)
						{
							double absMin1 = Math.Abs(NumericOf(Minimum));
							double remainder = absMin1 % NumericOf(distance);
							retval = InverseNumericOf(remainder);
						}
					}
					else if (Compare(_TickAlign, distance) < 1)
					{
						retval = _TickAlign;
					}
					else
					{
						// An alignment larger than one interval is reduced modulo the interval. An
						// alignment of 23 with an interval of 10 becomes 3.
						retval = InverseNumericOf(Math.Abs(NumericOf(_TickAlign))% NumericOf(distance));
					}						
				}
				return retval;
			}
		}

		/// <summary>
		/// Returns an Enumerable object for major tick marks.
		/// </summary>
		public TickmarkIEnumerable MajorTicks
		{
			get
			{
				// Each call builds a new enumerator, and every enumeration reads the tick settings
				// at that moment.
				return new TickmarkIEnumerable(this,TickType.Major);
			}	
		}

		/// <summary>
		/// Returns an Enumerable object for minor tick marks.
		/// </summary>
		public TickmarkIEnumerable MinorTicks
		{
			get
			{
				return new TickmarkIEnumerable(this,TickType.Minor);
			}
		}

		/// <summary>
		/// Specifies an alignment object for tick marks. Could
		/// typically be used to align tick marks to a non-zero value. All that
		/// is necessary is to set EnableTickAlign = true and specifiy an
		/// alignment object.
		/// </summary>
		public object TickAlign
		{
			get
			{
				return _TickAlign;
			}
			set
			{
				_TickAlign = value;
			}
		}


		/// <summary>
		/// Specifies whether to enable the tick align property.
		/// </summary>
		/// <seealso cref="TickAlign"/>
		public bool EnableTickAlign
		{
			get
			{
				return _EnableTickAlign;
			}
			set
			{
				_EnableTickAlign = value;
			}
		}
		#endregion
	}
}
