/*
 * Implements the arithmetic operators of the formula engine: unary minus, binary plus and minus,
 * percent, multiply and divide. Each Evaluate pops its operands right one first and passes on the
 * first error, checking the left operand before the right. It then converts to doubles and reports
 * #VALUE! when conversion fails. Plus and minus first ask ExcelCalcFunction.IsDateTime about each
 * operand and, when a date is involved, work on DateTime values instead of plain numbers. Every
 * operator requests its operands in value class and reports a value-class result.
 */
using System;
using System.Globalization;

using Infragistics.Excel.FormulaUtilities.Tokens;

namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFunctionUnaryMinus :BuiltInFunctionBase
	{
		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcValue arg1 = numberStack.Pop();
			if ( arg1.IsError )
				return new ExcelCalcValue( arg1.ToErrorValue() );

			double operand;
			if ( false == arg1.ToDouble( out operand ) )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Value ) );

			// Multiplying by -1 flips the sign, so -(5) gives -5 and -(-2.5) gives 2.5.
			return new ExcelCalcValue( operand * -1 );
		}


		public override string Name
		{
			get { return "-()"; }
		}

		public override int MinArgs
		{
			get { return 1; }
		}

		public override int MaxArgs
		{
			get { return 1; }
		}

		/// <summary>
		/// Only one operand exists, so index 0 alone is requested in value class.
		/// </summary>
		internal override TokenClass GetExpectedParameterClass( int index )
		{
			if (index == 0)
				return TokenClass.Value;

			return base.GetExpectedParameterClass( index );
		}

        internal override TokenClass ReturnTokenClass
        {
            get { return TokenClass.Value; }
        }
	}

	internal class UltraCalcFunctionPlus : BuiltInFunctionBase
	{
		/// <summary>
		/// Popping the right operand first keeps the left operand in arg1, which decides which
		/// error wins and which date branch below runs.
		/// </summary>
		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcValue arg2 = numberStack.Pop();
			ExcelCalcValue arg1 = numberStack.Pop();

			if ( arg1.IsError )
				return new ExcelCalcValue( arg1.ToErrorValue() );

			if ( arg2.IsError )
				return new ExcelCalcValue( arg2.ToErrorValue() );

			bool isArg1DateTime = ExcelCalcFunction.IsDateTime( arg1 );
			bool isArg2DateTime = ExcelCalcFunction.IsDateTime( arg2 );

			
			// The date branch returns a DateTime value; only when neither operand is a date does
			// the plain numeric sum below run.
			if ( isArg1DateTime || isArg2DateTime )
			{
				DateTime datetimeValue;
				// With two dates, their numeric values are added and read back with
				// DateTime.FromOADate, so the result is again a date.
				if ( isArg1DateTime && isArg2DateTime )
					datetimeValue = DateTime.FromOADate( arg1.ToDouble( CultureInfo.InvariantCulture ) + arg2.ToDouble( CultureInfo.InvariantCulture ) );
				else if ( isArg1DateTime )
				{
					double arg2Val;
					// A date plus a number adds the number as days, fractions included, so a date
					// plus 1.5 moves it a day and twelve hours later; a number that will not
					// convert gives #NUM!.
					if ( false == arg2.ToDouble( out arg2Val ) )
						return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Num ) );
					datetimeValue = arg1.ToDateTime( CultureInfo.InvariantCulture ).AddDays( arg2Val );
				}
				else
				{
					// The same in mirror image for a number on the left, so the date may sit on
					// either side of "+".
					double arg1Val;
					if ( false == arg1.ToDouble( out arg1Val ) )
						return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Num ) );
					datetimeValue = arg2.ToDateTime( CultureInfo.InvariantCulture ).AddDays( arg1Val );
				}
				
				return new ExcelCalcValue( datetimeValue );
			}

			double val1, val2;
			if ( false == arg1.ToDouble( out val1 ) || false == arg2.ToDouble( out val2 ))
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Value ) );

			return new ExcelCalcValue( val1 + val2 );
		}

		public override string Name
		{
			get { return "+"; }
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

	internal class UltraCalcFunctionMinus :BuiltInFunctionBase
	{
		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcValue arg2 = numberStack.Pop();
			ExcelCalcValue arg1 = numberStack.Pop();

			if ( arg1.IsError )
				return new ExcelCalcValue( arg1.ToErrorValue() );

			if ( arg2.IsError )
				return new ExcelCalcValue( arg2.ToErrorValue() );

			// Each operand is asked whether it is a date before any conversion, since the date
			// cases follow different rules from plain subtraction.
			bool isArg1DateTime = ExcelCalcFunction.IsDateTime( arg1 );
			bool isArg2DateTime = ExcelCalcFunction.IsDateTime( arg2 );

			if ( isArg1DateTime || isArg2DateTime )
			{
				// ticksDiff is set only in the date-minus-number branch; the other two branches
				// return before it is read.
				long ticksDiff;
				// Date minus date gives the elapsed days as a number, for example 2, or -2 when
				// arg2 is the later date.
				if ( isArg1DateTime && isArg2DateTime )
				{
					DateTime arg1DatetimeValue = arg1.ToDateTime( CultureInfo.InvariantCulture );
					TimeSpan span = arg1DatetimeValue.Subtract(arg2.ToDateTime( CultureInfo.InvariantCulture ) );
					return new ExcelCalcValue( span.TotalDays );
				}
				else if ( isArg1DateTime )
				{
					// The minus operator can only deal with Datetime if the first operand is a date, not the second per Excel
					double arg2Val;
					// The number is subtracted as days, so a date minus 0.25 moves it six hours
					// earlier; a value that will not convert gives #NUM!.
					if ( false == arg2.ToDouble( out arg2Val ) )
						return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Num ) );
					DateTime arg1DatetimeValue = arg1.ToDateTime( CultureInfo.InvariantCulture );
					DateTime newDatetime = arg1DatetimeValue.AddDays( -arg2Val );
					ticksDiff = newDatetime.Ticks;
					
				}
				else 
					return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Value ) );

				// A DateTime built from ticks alone has DateTimeKind.Unspecified, whatever Kind
				// the result of AddDays had.
				return new ExcelCalcValue( new DateTime( ticksDiff ) );
			}

			double val1, val2;
			if ( false == arg1.ToDouble( out val1 ) || false == arg2.ToDouble( out val2 ))
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Value ) );

			return new ExcelCalcValue( val1 - val2 );
		}

		public override string Name
		{
			get { return "-"; }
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

	internal class UltraCalcFunctionPercent :BuiltInFunctionBase
	{
		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcValue arg = numberStack.Pop();
			if ( arg.IsError )
				return new ExcelCalcValue( arg.ToErrorValue() );

			double operand;
			if ( false == arg.ToDouble( out operand ) )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Value ) );

			// Divides by 100, so 50% gives 0.5 and 5% gives 0.05.
			return new ExcelCalcValue( operand / 100 );
		}

		public override string Name
		{
			get { return "%"; }
		}

		public override int MinArgs
		{
			get { return 1; }
		}

		public override int MaxArgs
		{
			get { return 1; }
		}

		internal override TokenClass GetExpectedParameterClass( int index )
		{
			if ( index == 0 )
				return TokenClass.Value;

			return base.GetExpectedParameterClass( index );
		}

        internal override TokenClass ReturnTokenClass
        {
            get { return TokenClass.Value; }
        }
	}

	internal class UltraCalcFunctionMultiply : BuiltInFunctionBase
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
			if ( false == arg1.ToDouble( out val1 ) || false == arg2.ToDouble( out val2 ) )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Value ) );

			// Operand order does not affect the product; both must convert to numbers or the
			// result is #VALUE!.
			return new ExcelCalcValue( val2 * val1 );
		}

		public override string Name
		{
			get { return "*"; }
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

	internal class UltraCalcFunctionDivide : BuiltInFunctionBase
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
			// Conversion is checked before the zero test, so a non-numeric value divided by zero
			// gives #VALUE! rather than #DIV/0!.
			if ( false == arg1.ToDouble( out val1 ) || false == arg2.ToDouble( out val2 ) )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Value ) );

			// Any divisor equal to zero, including negative zero, gives #DIV/0!; every other
			// divisor reaches the division.
			if ( Math.Abs( val2 ) == 0 )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Div ) );
			
			return new ExcelCalcValue( val1 / val2 );
		}

		public override string Name
		{
			get { return "/"; }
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
