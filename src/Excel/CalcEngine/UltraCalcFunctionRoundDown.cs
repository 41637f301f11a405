/*
 * Rounds toward zero to a given number of digits by scaling with a power of ten, truncating, and
 * scaling back. The digit count is popped first because it is the last argument.
 */
using System;

namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFunctionRoundDown : BuiltInFunctionBase
	{
		public override string Name
		{
			get { return "rounddown"; }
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

			// Negative digit counts round left of the decimal point: 1234.5 with -2 scales by 0.01
			// to 12.345, truncates to 12, and returns 1200.
			int decimalLocation = numDigits;
			double powerFactor = Math.Pow( 10, decimalLocation );
			number = number * powerFactor;
			number = (double)( Math.Truncate( number ) );
			number = number / powerFactor;

			// Negative zero compares equal here, so a result such as -0.4 with 0 digits, which
			// truncates to -0, becomes positive 0.
			if ( number == -0 )
				number = 0;
			return new ExcelCalcValue( number );
		}
	}
}
