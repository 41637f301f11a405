using System;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Shared.Styles;
namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// A ruler used to resolve a continuous (i.e. linear) model.
	/// </summary>
	[ComVisible(true)]
	public class NumericRuler : RulerBase
	{

		/// <summary>
		/// Constructor that takes a double minimum and maximum value.
		/// </summary>
		/// <param name="min">The minimum double value.</param>
		/// <param name="max">The maximum double value.</param>
		public NumericRuler(double min, double max)
		{
			Init(min,max);
		}

		/// <summary>
		/// Constructs a numeric ruler with default minimum and maximum value. (0-100).
		/// </summary>
		public NumericRuler() : this(0.0,100.0)
		{
		}

		/// <summary>
		/// Retrieves that null value.
		/// </summary>
		/// <param name="input">The input value.</param>
		/// <returns>A double 0 if the input value is null, otherwise the input value.</returns>
		public override object NullValue(object input)
		{
			if (input == null)
			{
				// Null reads as zero, so a missing value is charted at 0.
				return 0.0;
			}
			return input;
		}

		/// <summary>
		/// Retrieves the double value of the object being passed in.
		/// </summary>
		/// <param name="d_i"></param>
		/// <returns></returns>
		public override double NumericOf(object d_i)
		{
			if (d_i is IConvertible)
			{
				return Convert.ToDouble(d_i);
			}
			// Anything that is not IConvertible goes through its string form and double.Parse,
			// which throws a FormatException on text that cannot be parsed.
			return double.Parse(NullValue(d_i).ToString());
		}

		/// <summary>
		/// Converts a double to an object.
		/// </summary>
		/// <param name="d_i"></param>
		/// <returns></returns>
		public override object InverseNumericOf(double d_i)
		{
			return d_i;
		}

		/// <summary>
		/// Identifies the genre of the axis as continuous.
		/// </summary>
		public override RulerGenre Genre
		{
			get
			{
				return RulerGenre.Continuous;
			}
		}

		/// <summary>
		/// Retrieves the type.
		/// </summary>
		public override Type Type
		{
			get
			{
				return typeof(double);
			}
		}
	}
}
