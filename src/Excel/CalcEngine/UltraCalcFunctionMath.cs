/*
 * Implements ABS, MOD, QUOTIENT, PRODUCT and POWER as built-in functions that pop their arguments
 * from the number stack. Each passes on the first error value it meets and converts the rest to
 * doubles. MOD and QUOTIENT reject a zero divisor with #DIV/0!. POWER's static Pow is also used by
 * the "^" operator to map NaN and infinite results to #NUM!.
 */
using System;

namespace Infragistics.Excel.CalcEngine
{	
	internal class UltraCalcFunctionAbs : BuiltInFunctionBase
	{
		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcValue arg = numberStack.Pop();
			if ( arg.IsError )
				return new ExcelCalcValue( arg.ToErrorValue() );

			double operand;
			if ( false == arg.ToDouble( out operand ) )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Value ) );

			return new ExcelCalcValue( Math.Abs( operand ) );
		}

		public override string Name
		{
			get { return "abs"; }
		}

		public override int MinArgs
		{
			get { return 1; }
		}

		public override int MaxArgs
		{
			get { return 1; }
		}
	}

	internal class UltraCalcFunctionMod : BuiltInFunctionBase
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
			// Unlike the arithmetic operators, a failed conversion here gives #NUM! rather than
			// #VALUE!.
			if ( false == arg1.ToDouble( out val1 ) || false == arg2.ToDouble( out val2 ) )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Num ) );

			// Checked before the % operator, which would otherwise yield NaN for a zero divisor.
			if ( 0.0 == val2 )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Div ) );

			double retVal = val1 % val2;

			// Excel's MOD function when compared to C#'s or VB's is different.
			// Excel's MOD result differs in sign - it uses the sign of the denominator 
			// if the result is not 0.
			int resultSign = System.Math.Sign( retVal );
			// Adding the divisor to -1 gives 2. This step gives the result the sign of the
			// divisor.
			if (resultSign != 0 && resultSign != System.Math.Sign( val2 ))
				retVal = retVal + val2;

			// For example MOD(7, -3): 7 % -3 is 1, whose sign differs from the divisor, so the
			// result becomes 1 + -3 = -2; a zero remainder is left as 0.
			return new ExcelCalcValue( retVal );
		}

		public override string Name
		{
			get { return "mod"; }
		}

		public override int MinArgs
		{
			get { return 2; }
		}

		public override int MaxArgs
		{
			get { return 2; }
		}
	}

	internal class UltraCalcFunctionQuotient : BuiltInFunctionBase
	{
		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcValue arg2 = numberStack.Pop();
			ExcelCalcValue arg1 = numberStack.Pop();

			if ( arg1.IsError )
				return new ExcelCalcValue( arg1.ToErrorValue() );

			if ( arg2.IsError )
				return new ExcelCalcValue( arg2.ToErrorValue() );

			double arg1Val, arg2Val;
			if ( false == arg1.ToDouble( out arg1Val ) || false == arg2.ToDouble( out arg2Val ) )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Num ) );

			if ( 0.0 == arg2Val )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Div ) );

			// Subtracting the remainder leaves an exact multiple, so the quotient is truncated
			// toward zero: QUOTIENT(7, 2) is (7 - 1) / 2 = 3 and QUOTIENT(-7, 2) is (-7 - -1) / 2
			// = -3.
			double retVal = (arg1Val - (arg1Val % arg2Val)) / arg2Val;
			
			return new ExcelCalcValue( retVal );
		}

		public override string Name
		{
			get { return "quotient"; }
		}

		public override int MinArgs
		{
			get { return 2; }
		}

		public override int MaxArgs
		{
			get { return 2; }
		}
	}

	internal class UltraCalcFunctionProduct : BuiltInFunctionBase
	{
		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			// Starts at 1, the multiplicative identity, so values that do not convert leave the
			// product unchanged.
			const double productInitial = 1.0;
			double product = productInitial;
			// Arguments come off the stack in reverse order, which does not change a product.
			for ( int i = 0; i < argumentCount; i++ )
			{
				ExcelCalcValue operand = numberStack.Pop();

				double operandVal;
				// A reference covering several cells is walked cell by cell. The first error in it
				// ends the evaluation with that error, and cells whose value will not convert to a
				// number are skipped.
				if ( operand.IsReference && operand.ToReference().IsEnumerable )
				{
					IExcelCalcReferenceCollection coll = operand.ToReference().References;
					foreach ( IExcelCalcReference tmpRef in coll )
					{
						if ( tmpRef.Value.IsError )
							return new ExcelCalcValue( tmpRef.Value.ToErrorValue() );

						if ( tmpRef.Value.ToDouble( out operandVal ) )
							product *= operandVal;
					}
				}
				else
				{
					if ( operand.IsError )
						return new ExcelCalcValue( operand.ToErrorValue() );

					// A single operand that fails to convert is skipped as well, rather than
					// producing #VALUE!.
					if ( operand.ToDouble( out operandVal ) )
						product *= operandVal;
				}
			}
			return new ExcelCalcValue( product );
		}

		public override string Name
		{
			get { return "product"; }
		}

		public override int MinArgs
		{
			get { return 1; }
		}

		public override int MaxArgs
		{
			get { return int.MaxValue; }
		}
	}

	internal class UltraCalcFunctionPower : BuiltInFunctionBase
	{
		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcValue arg2 = numberStack.Pop();
			ExcelCalcValue arg1 = numberStack.Pop();

			if ( arg1.IsError )
				return new ExcelCalcValue( arg1.ToErrorValue() );

			if ( arg2.IsError )
				return new ExcelCalcValue( arg2.ToErrorValue() );

			double arg1Val, arg2Val;
			if ( false == arg1.ToDouble( out arg1Val ) || false == arg2.ToDouble( out arg2Val ) )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Num ) );

			return Pow( arg1Val, arg2Val );
		}

		/// <summary>
		/// The power for POWER and the "^" operator. A negative base with a fractional exponent gives
		/// NaN, and an overflow infinity; both are #NUM!.
		/// </summary>
		internal static ExcelCalcValue Pow( double x, double y )
		{
			// For example Math.Pow(0, -1) is infinity and so also becomes #NUM!.
			double result = Math.Pow( x, y );
			if ( double.IsNaN( result ) || double.IsInfinity( result ) )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Num ) );

			return new ExcelCalcValue( result );
		}

		public override string Name
		{
			get { return "power"; }
		}

		public override int MinArgs
		{
			get { return 2; }
		}

		public override int MaxArgs
		{
			get { return 2; }
		}
	}
}
