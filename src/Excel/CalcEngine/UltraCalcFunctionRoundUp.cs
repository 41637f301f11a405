/*
 * Rounds away from zero to a given number of digits. It takes the absolute value, scales by ten to
 * the power of the digit count, applies a ceiling, scales back and restores the sign.
 */
using System;

namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFunctionRoundUp : BuiltInFunctionBase
	{
		public override string Name
		{
			get { return "roundup"; }
		}

		public override int MinArgs
		{
			get { return 2; }
		}

		public override int MaxArgs
		{
			get { return 2; }
		}

		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcValue rawValue_numDigits = numberStack.Pop();
			if ( rawValue_numDigits.IsError )
				return new ExcelCalcValue( rawValue_numDigits.ToErrorValue() );
			int numDigits = rawValue_numDigits.ToInt();

			ExcelCalcValue rawValue_number = numberStack.Pop();
			if ( rawValue_number.IsError )
				return new ExcelCalcValue( rawValue_number.ToErrorValue() );
			double number = rawValue_number.ToDouble();

			// Working on the magnitude makes the ceiling move away from zero for negatives too:
			// -2.31 with 1 digit becomes 23.1, then 24, then -2.4.
			int sign = number >= 0 ? 1 : -1;
			number = Math.Abs( number );

			int decimalLocation = numDigits;
			double powerFactor = Math.Pow( 10, decimalLocation );
			number = number * powerFactor;
			number = (double)( Math.Ceiling( number ) );
			number = number / powerFactor;

			number = number * sign;

			// Negative zero compares equal here, so a zero result is always returned as positive
			// 0.
			if ( number == -0 )
				number = 0;

			return new ExcelCalcValue( number );
		}
	}
}
