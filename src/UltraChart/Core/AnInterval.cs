using System;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core
{
	internal abstract class Interval
	{
		public virtual double TickInterval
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

		public object Maximum
		{
			get
			{
				return _Maximum;
			}
			set
			{
				_Maximum = value;
			}
		}

		public object Minimum
		{
			get
			{
				return _Minimum;
			}
			set
			{
				_Minimum = value;
			}
		}

		private double _TickInterval;
		private object _Maximum;
		private object _Minimum;
	}


	/// <summary>
	/// Represents a date--time interval.
	/// </summary>
	internal class DateTimeInterval : Interval
	{
		/// <summary>
		/// Takes a date 
		/// </summary>
		/// <param name="min">inclusive of window</param>
		/// <param name="max">exclusive of window</param>
		/// <param name="n">Number of proposed ticks, objective.</param>
		/// <returns>A date time interval that fits within the dates specified and with the appropriate 
		/// object interval types I.E. hours, days, weeks.</returns>
		internal static DateTimeInterval GetScale(DateTime min, DateTime max, int n)
		{
			DateTimeInterval ret = new DateTimeInterval();

			TimeSpan timeSpan = max.Subtract(min);
			// An empty span falls back to one-day ticks from midnight to the next midnight.
			if (timeSpan.Ticks == 0)
			{
				ret.IntervalType = AxisIntervalType.Days;
				ret.TickInterval = 1;
				ret.Minimum = new DateTime(min.Year, min.Month, min.Day);
				ret.Maximum = new DateTime(max.Year, max.Month, max.Day).AddDays(1);
				return ret;
			}

			// n must be positive, or this divides by zero.
			TimeSpan dataInterval = new TimeSpan(timeSpan.Ticks/n);

			//This number is important as it represents the number of ticks we would
			//like to have in the very least.
			int halfTicks = n/2;
			double value = -1;

			// The thresholds compare a single step with multiples of n, so the chosen unit depends
			// on both the span and the tick count. With n = 10 and a span of 3650 days, the step
			// is 365 days, which passes the 310-day test for Years with a value of 1.
			if (dataInterval.TotalDays >= 31 * n)
			{
				ret.IntervalType = AxisIntervalType.Years;
				// The Days, Weeks and Months lines use integer division of whole days: a 400-day
				// step gives a value of 1 in Years.
				value = dataInterval.Days/365;
			}
			else if (dataInterval.TotalDays >= 7 * n
				&& 31 * dataInterval.TotalDays >= halfTicks)
			{
				ret.IntervalType = AxisIntervalType.Months;
				value = dataInterval.Days/31;
			}
			else if (dataInterval.TotalDays >= n 
				&& 7 * dataInterval.TotalDays >= halfTicks)
			{
				ret.IntervalType = AxisIntervalType.Weeks;
				value = dataInterval.Days/7;
			}
			else if (dataInterval.TotalHours >= n 
				&& dataInterval.TotalDays >= halfTicks)
			{
				ret.IntervalType = AxisIntervalType.Days;
				value = dataInterval.TotalDays;
			}
			else if (dataInterval.TotalMinutes >= n 
				&& dataInterval.TotalHours >= halfTicks)
			{
				ret.IntervalType = AxisIntervalType.Hours;
				value = dataInterval.TotalHours;
			}
			else if (dataInterval.TotalSeconds >= n 
				&& dataInterval.TotalMinutes >= halfTicks)
			{
				ret.IntervalType = AxisIntervalType.Minutes;
				value = dataInterval.TotalMinutes;
			}
			else if (dataInterval.TotalMilliseconds >= n 
				&& dataInterval.TotalSeconds >= halfTicks)
			{
				ret.IntervalType = AxisIntervalType.Seconds;
				value = dataInterval.TotalSeconds;
			}
			else if (dataInterval.Ticks >= n 
				&& dataInterval.TotalMilliseconds >= halfTicks)
			{
				ret.IntervalType = AxisIntervalType.Milliseconds;
				value = dataInterval.TotalMilliseconds;
			}
			else
			{
				ret.IntervalType = AxisIntervalType.Ticks;
				value = dataInterval.Ticks;
			}


			//Given this interval value, calculate the tick interval by
			//selecting the particular value from a range of "Good Values":
			//This is done because these are "friendly" values this method
			//returns an interval that is completely internal but meets the requirements
			//of being n/(2 * interval) <= tickInterval <= n/interval.
			//Hence for a niterval of 1 you would get anywhere from
			//n/2 to n.
			if (value <= 2)
			{
				ret.TickInterval = 1;
			}
			else if (value <= 3)
			{
				ret.TickInterval = 2;
			}
			else if (value <= 5)
			{
				ret.TickInterval = 5;
			}
			else if (value <= 10)
			{
				if (ret.IntervalType == AxisIntervalType.Hours || ret.IntervalType == AxisIntervalType.Months)
				{	// a tick every six hours and months
					ret.TickInterval = 6;
				}
				else
				{
					ret.TickInterval = 10;
				}	
			}
			else if (value <= 25)
			{
				switch (ret.IntervalType)
				{
					case AxisIntervalType.Minutes:
						ret.TickInterval = 15;
						break;
					case AxisIntervalType.Hours:
					case AxisIntervalType.Months:
						//a tick every twelve hours and months.
						ret.TickInterval = 12;
						break;
					default:
						ret.TickInterval = 25;
						break;
				}
			}
			else if (value <= 50)
			{
                switch (ret.IntervalType)
				{
					case AxisIntervalType.Seconds:
					case AxisIntervalType.Minutes:
						ret.TickInterval = 30;
						break;
					default:
						ret.TickInterval = 50;
						break;
				}
			}
			else if (value <= 100)
			{
				ret.TickInterval = 100;
			}
			else if (value <= 250)
			{
				// With 5 to 10 ticks, steps of 101 to 250 minutes turn into 2-hour ticks, and
				// steps of 251 to 500 minutes into 4-hour ticks.
				if (ret.IntervalType == AxisIntervalType.Minutes && n >= 5 && n <= 10)
				{	//a 2 hours tick every 250 minutess.
					ret.IntervalType = AxisIntervalType.Hours;
					ret.TickInterval = 2;
				}
				else
				{
					ret.TickInterval = 250;
				}
			}
			else if (value <= 500)
			{
				if (ret.IntervalType == AxisIntervalType.Minutes && n >= 5 && n <= 10)
				{	//a 4 hours tick every 500 minutess.
					ret.IntervalType = AxisIntervalType.Hours;
					ret.TickInterval = 4;
				}
				else
				{
					ret.TickInterval = 500;
				}
			}
			else if (value <= 1000)
			{
				ret.TickInterval = 1000;
			}
			else if (value <= 5000)
			{
				ret.TickInterval = 5000;
			}
			else if (value <= 10000)
			{
				ret.TickInterval = 10000;
			}
			else
			{
				// Values above 10000 use the step itself as the tick interval.
				ret.TickInterval = value;
			}
			
			//Here we "clean up" the dates using the resulting interval
			//so for instance if it were days they would show up at midnight.
			switch (ret.IntervalType)
			{
				case AxisIntervalType.Milliseconds:
					ret.Minimum = new DateTime(min.Year, 
						min.Month, 
						min.Day,
						min.Hour,
						min.Minute,
						min.Second,
						min.Millisecond
						);
					ret.Maximum = new DateTime(max.Year, 
						max.Month, 
						max.Day,
						max.Hour,
						max.Minute,
						max.Second,
						max.Millisecond).AddMilliseconds(1);
					break;
				case AxisIntervalType.Seconds:
					ret.Minimum = new DateTime(min.Year, 
						min.Month, 
						min.Day,
						min.Hour,
						min.Minute,
						min.Second
						);
					ret.Maximum = new DateTime(max.Year, 
						max.Month, 
						max.Day,
						max.Hour,
						max.Minute,
						max.Second).AddSeconds(1);
					break;
				case AxisIntervalType.Minutes:
					ret.Minimum = new DateTime(min.Year, 
						min.Month, 
						min.Day,
						min.Hour,
						min.Minute,
						0
						);
					ret.Maximum = new DateTime(max.Year, 
						max.Month, 
						max.Day,
						max.Hour,
						max.Minute,
						0).AddMinutes(1);
					break;
				case AxisIntervalType.Hours:
					ret.Minimum = new DateTime(min.Year, 
						min.Month, 
						min.Day,
						min.Hour,
						0,
						0
						);
					DateTime endTime = new DateTime(max.Year, 
						max.Month, 
						max.Day,
						max.Hour,
						0,
						0);
					
					// One hour is added to the end only when that stays within DateTime.MaxValue,
					// because AddHours past the maximum throws.
					if (System.DateTime.Compare(endTime, System.DateTime.MaxValue.AddHours(-1.0)) <= 0)
					{
						endTime = endTime.AddHours(1.0);
					}
					ret.Maximum = endTime;

					break;
				case AxisIntervalType.Days:
					ret.Minimum = new DateTime(min.Year, 
						min.Month, 
						min.Day
						);
					// Days and Weeks both snap to midnight. The end moves to the next midnight, so
					// the whole last day is included.
					ret.Maximum = new DateTime(max.Year, 
						max.Month, 
						max.Day
						).AddDays(1);
					break;
				case AxisIntervalType.Weeks:
					ret.Minimum = new DateTime(min.Year, 
						min.Month, 
						min.Day
						);
					ret.Maximum = new DateTime(max.Year, 
						max.Month, 
						max.Day
						).AddDays(1);
					break;
				case AxisIntervalType.Months:
					ret.Minimum = new DateTime(min.Year, 
						min.Month, 
						1
						);
					// Ranges are snapped to whole calendar months or years, and the end is pushed
					// to the start of the following period.
					ret.Maximum = new DateTime(max.Year, 
						max.Month, 
						1
						).AddMonths(1);
					break;
				case AxisIntervalType.Years:
					ret.Minimum = new DateTime(min.Year, 
						1, 
						1
						);
					ret.Maximum = new DateTime(max.Year, 
						1, 
						1
						).AddYears(1);
					break;
				default:
					ret.Minimum = min;
					ret.Maximum = max;
					break;
			}

			return ret;
		}

		public DateTime DateTimeMaximum
		{
			get
			{
				return (DateTime) Maximum;
			}
			set
			{
				Maximum = value;
			}
		}

		public DateTime DateTimeMinimum
		{
			get
			{
				return (DateTime) Minimum;
			}
			set
			{
				Minimum = value;
			}
		}

		public AxisIntervalType IntervalType
		{
			get
			{
				return _IntervalType;
			}
			set
			{
				_IntervalType = value;
			}
		}

		private AxisIntervalType _IntervalType;
	}

	/// <summary>
	/// Represents a numeric interval on the axis.
	/// </summary>
	internal class AnInterval : Interval
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AnInterval"/> class.
		/// </summary>
		/// <param name="min">The minimum value.</param>
		/// <param name="max">The maximum value.</param>
		public AnInterval(double min, double max)
		{
			Minimum = min;
			Maximum = max;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AnInterval"/> class.
		/// </summary>
		/// <param name="min">The minimum value to tick.</param>
		/// <param name="max">The maximum value to tick.</param>
		/// <param name="dataInterval">The tick interval.</param>
		public AnInterval(double min, double max, double dataInterval) : this(min,max)
		{
			TickInterval = dataInterval;
		}
	
		public double NumericMaximum
		{
			get
			{
				return (double) Maximum;
			}
			set
			{
				Maximum = value;
			}
		}

		public double NumericMinimum
		{
			get
			{
				return (double) Minimum;
			}
			set
			{
				Minimum = value;
			}
		}


		#region Debug
		/// <summary>
		/// Access to the <see cref="string"/> representation of the object.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return "Interval = {range=(" + Minimum + "," + Maximum + 
				"), dist=" + this.TickInterval + "}";
		}
		#endregion Debug

		#region Static constraints used in the calculations of intervals
		/// <summary>
		/// vint holds the step mantissas. sqr holds the geometric midpoints between them: root 2,
		/// root 10 and root 50.
		/// </summary>
		public static double[] vint 
			= new double[] {1, 2, 5, 10};
		public static double[] sqr 
			= new double[] { 1.414214, 3.162278, 7.071068};
		#endregion

		#region Appropriated from syncfusion and ported to work with our AnInterval Class

		//We resolve a single-valued axis's min,max to something smart. This is called by the ActivateChart event in the AxisManager
		internal static void SmartRangeAndInterval(IRuler axis, int n)
		{
			//Smart mark won't work with DATETIME.
			if (axis.Zero is double)
			{
				//so this is all it takes!
				AnInterval interval
					= AnInterval.GetScale((double)axis.Minimum, (double)axis.Maximum, 10);
				
				axis.Minimum = interval.Minimum;
				axis.Maximum = interval.Maximum;
				axis.TickInterval = interval.TickInterval;
			}
		}
	
		internal static AnInterval GetScale(double xmin, double xmax, int n)
		{
			if (n <= 0) //Not quite correct, for Xmax=Xmin=0, could return [0,1],[0,3]
			{
				throw new Exception("Bad arguments passed to function GetScale");
			}

			double dN = n;
			double Singularity_Epsilon = 0.00002 ; // This is something like n * DBL_MIN;
			
			double range = Math.Abs(xmax - xmin);
			double lestimate = range / dN;
			double exponent = Math.Log10(lestimate);
			int i = (int) exponent;
			// Truncation goes toward zero, so for an estimate below 1 this makes it a floor. A
			// value of 0.05 gives a log of -1.3, and i becomes -2.
			if (lestimate < 1)
			{
				i = i - 1; //the way (int) conversion works for negative numbers, need this.
			}
			double lserrorf = lestimate / Math.Pow(10, i);
			int k = 0;
			// The mantissa picks the nearest friendly step. A range of 0 to 73 with n of 10 gives
			// an estimate of 7.3, which is at least 7.07, so the step is 10.
			for (; k < 3 && lserrorf >= sqr[k]; k ++) ;
														
			//Step size
			double td = vint[k] * Math.Pow(10, i);

			double rawInterval = xmin / td;
			// The bottom is floored to a multiple of the step. The epsilon check below bumps a
			// value sitting just below an integer, caused by roundoff, up to that integer.
			long lowerBound = (long) (rawInterval);
			if (rawInterval < 0)
			{
				lowerBound = lowerBound - 1; //the way (int) conversion works for negative numbers, need this.
			}

			//Safety check, this is to check for roundoffs
			if (Math.Abs(lowerBound + 1 - rawInterval) < Singularity_Epsilon)
			{
				//this comparison is to make it more thorough, check offset is more work than separate check.
				lowerBound = lowerBound + 1; 
			}
			
			//Calculate min based on the calculation of minorig
			double fds = (lowerBound) * td;

			//Hence n * td, i.e. (int) step points will take us past minorig.
			double n2 = xmax / td;
			// The top is the next multiple of the step at or above xmax. The epsilon check pulls
			// back an extra step added through roundoff. For 0 to 73 with a step of 10, the result
			// is 0 to 80.
			long maxUpperBound = (long) (n2 + 1);
			if (n2 < -1)
			{
				maxUpperBound = maxUpperBound - 1;
			}
			
			if (Math.Abs(n2 + 1 - maxUpperBound) < Singularity_Epsilon)
			{
				maxUpperBound = maxUpperBound - 1;
			}
			
			double fde = td * maxUpperBound;
			
			//Final Result Resolution, is best effort check, 
			//because at times this result may deviate from the final one.
			//Our main aim is to prevent chart values from rendering without...
			//...without having those data values actually being displayed
			//between two Max Min intervals at the beginning and end respectively 
			if (fds > xmin)
			{
				// The snapped bounds never shrink the data range.
				fds = xmin;
			}
			if (fde < xmax)
			{
				fde = xmax;
			}
				
			//When we are out of Tick marks we have to increase the 
			while (fds + td * n < fde)
			{
				td = td * 2;
			}
			return new AnInterval(fds, fde, td);
		}

	#endregion Appropriations
	}
}
