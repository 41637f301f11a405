/*
 * Implements the "^" operator by popping base and exponent and passing on the left operand's error
 * before the right one's. It then converts both to doubles and hands them to
 * UltraCalcFunctionPower.Pow, which maps NaN or infinity to #NUM!.
 */
using System;
using Infragistics.Excel.FormulaUtilities.Tokens;

namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFunctionExpon :BuiltInFunctionBase
	{
		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcValue arg2 = numberStack.Pop();
			ExcelCalcValue arg1 = numberStack.Pop();

			if ( arg1.IsError )
				return new ExcelCalcValue( arg1.ToErrorValue() );

			if ( arg2.IsError )
				return new ExcelCalcValue( arg2.ToErrorValue() );

			double val1, val2;
			// An operand that will not convert gives #VALUE! here, whereas the POWER function
			// returns #NUM! for the same failure.
			if ( false == arg1.ToDouble( out val1 ) || false == arg2.ToDouble( out val2 ) )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Value ) );

			// NaN or infinity, for example for a negative base with a fractional exponent, gives
			// #NUM!, as in POWER.
			return UltraCalcFunctionPower.Pow(val1, val2);
		}

		public override string Name
		{
			get { return "^"; }
		}

		public override int MinArgs
		{
			get { return 2; }
		}

		public override int MaxArgs
		{
			get { return 2; }
		}

		internal override TokenClass GetExpectedParameterClass( int index )
		{
			if ( index == 0 || index == 1 )
				return TokenClass.Value;

			return base.GetExpectedParameterClass( index );
        }
        internal override TokenClass ReturnTokenClass
        {
            get { return TokenClass.Value; }
        }
    }
}
