using System;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;
namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// A ruler used to resolve a continuous DateTime model.
	/// </summary>
	/// <seealso cref="RulerBase"/>
	[ComVisible(true)]
	public class TimeRuler : RulerBase
	{
		#region Public Stuff

		/// <summary>
		/// Constructor that takes a DateTime min/max.
		/// </summary>
		/// <param name="min">The minimum value.</param>
		/// <param name="max">The maximum value.</param>
		public TimeRuler(DateTime min, DateTime max)
		{
			Init(min, max);
		}

		/// <summary>
		/// Construct with default values.
		/// </summary>
		public TimeRuler() : this(new DateTime(1974, 5, 17,5,30,0), DateTime.Now)
		{
		}
		#endregion Public Stuff

		#region Private & Internal Stuff

		#region Numeric Emulation

		/// <summary>
		/// Retrieve the null value.
		/// </summary>
		/// <param name="input">The input value.</param>
		/// <returns>The input value or min if null is passed in.</returns>
		public override object NullValue(object input)
		{
			if (input == null)
			{
				// Null falls back to the internal minimum, so a missing date converts to the zero
				// point of the ruler.
				return InternalMin;
			}
			return input;
		}

		/// <summary>
		/// The functions subtract(X,Y), add(X,Y) are the ruler's manner
		/// of manipulating objects that could be NULL or IConvertible.
		/// </summary>
		/// <param name="subtractum">The object to be subtracted from.</param>
		/// <param name="subtractee">The object to subtract from subtractum.</param>
		public override object Subtract(object subtractum, object subtractee)
		{
			DateTime lhs = (DateTime)NullValue(subtractum);
			// The result is a TimeSpan, not a DateTime, so RangeRange, TotalRange, WindowRange and
			// Zero all hold TimeSpans on this ruler.
			return lhs.Subtract((DateTime)NullValue(subtractee));
		}

		//Converts objects of any type to an object of NumericRuler.Type.
		/// <summary>
		/// Converts object to its numeric value.
		/// </summary>
		/// <param name="d_i">Converts an object to its numeric value.</param>
		/// <returns>A double containing the numeric value.</returns>
		public override double NumericOf(object d_i)
		{
			DateTime internalMin =(DateTime)InternalMin;
			// A value of a type not listed below, or text that fails to parse as a date, ends up
			// at the internal minimum's tick count plus 1.
			long value = internalMin.Ticks + 1;
			object obj = NullValue(d_i);

			if (obj is DateTime)
			{
				DateTime dTime = (DateTime)obj;
				DateTime time = (DateTime)InternalMin;
				if (dTime.Ticks == time.Ticks)
				{
					// The internal minimum itself becomes 0, or 1 on a log axis, so that its
					// logarithm is defined.
					long elevated =  this.RulerType == NumericAxisType.Logarithmic ? 1 : 0;
					value = elevated;
				}
				else
				{
					DateTime dTime1 = (DateTime)obj;
					DateTime time1 = (DateTime)InternalMin;
					value = ((dTime1.Ticks - time1.Ticks));
				}
			}
			else if (obj is TimeSpan)
			{
				TimeSpan ts = (TimeSpan)obj;
				value = ts.Ticks;
			}
			else if (obj is long)
			{
				// The long, int and double branches cast d_i, not obj, and take the number as a
				// tick count directly.
				value = (long)d_i;
			
			}
			else if (obj is int)
			{
				value = (int)d_i;
			}
			else if (obj is double)
			{
				value = (long)(double)d_i;
			}
			else
			{
				try
				{
					DateTime newTime = DateTime.Parse(obj.ToString());
					DateTime time2 = (DateTime)InternalMin;
					// Dates parsed from strings are one tick further along than the same DateTime
					// passed directly.
					value = ((newTime.Ticks - time2.Ticks) + 1);
				}
				catch	(FormatException)
				{
					//Values that cannot be parsed as a DateTime keep the default value.
				}
			}
			return value;
		}

		/// <summary>
		/// Converts doubles to objects.
		/// </summary>
		/// <param name="d_i">The double value to convert.</param>
		/// <returns>The object.</returns>
		public override object InverseNumericOf(double d_i)
		{
			DateTime internalMin =(DateTime)InternalMin;
			// Numbers are tick offsets from the internal minimum, so 0 maps back to InternalMin.
			// Util.ValidDateTime handles the sum.
			return Infragistics.UltraChart.Data.Util.ValidDateTime(internalMin.Ticks + (long)d_i);
		}

		#endregion
		
		/// <summary>
		/// Retrieves the genre.
		/// </summary>
		public override RulerGenre Genre
		{
			get
			{
				return RulerGenre.Continuous;
			}
		}

		/// <summary>
		/// Retrieves the type
		/// </summary>
		public override Type Type
		{
			get
			{
				return typeof(DateTime);
			}
		}
		#endregion Private & Internal Stuff
	}
}
