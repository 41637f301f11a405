/*
 * Returns the square root of pi times its argument, so 1 gives about 1.7725, and passes errors
 * through.
 */
using System;

namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFunctionSqrtPi : BuiltInFunctionBase
	{
		public override string Name
		{
			get { return "sqrtpi"; }
		}

		public override int MinArgs
		{
			get { return 1; }
		}

		public override int MaxArgs
		{
			get { return 1; }
		}

		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcValue rawValue = numberStack.Pop();
			if ( rawValue.IsError )
				return new ExcelCalcValue( rawValue.ToErrorValue() );
			double value = rawValue.ToDouble();

			// A negative input returns #NUM! before Math.Sqrt would yield NaN, while zero is
			// allowed and gives 0.
			if ( value < 0 )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Num ) );

			double result = Math.Sqrt( Math.PI * value );

			return new ExcelCalcValue( result );
		}
	}
}
