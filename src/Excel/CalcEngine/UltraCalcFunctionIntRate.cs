namespace Infragistics.Excel.CalcEngine
{
	using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;

	/// <summary>
	/// Implements the INTRATE function.
	/// </summary>
	internal class UltraCalcFunctionIntRate : BuiltInFunctionBase
	{
		#region Evaluate

		/// <summary>
		/// Evaluates the function using the specified number stack and argument count.
		/// </summary>
		/// <param name="numberStack">The number stack to use for evaluation.</param>
		/// <param name="argumentCount">The number of arguments on the stack.</param>
		/// <returns>A value representing the function result.</returns>
		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			// Mode (basis) defaults to 0 when only four arguments are given; it is the last
			// argument, so it is popped first.
			double dblMode = 0;
			if ( argumentCount > 4 )	
			{
				if ( !numberStack.Pop().ToDouble( out dblMode ) )
					return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Num ) );
			}

			// Only modes 0 to 4 are accepted; anything else gives #NUM before any other argument
			// is read.
			if ( dblMode < 0 || dblMode > 4 )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Num ) );

			double dblPercent;
			double dblOriIssuance;
			// Arguments come off the stack in reverse order: redemption amount (dblPercent) is
			// popped before the investment (dblOriIssuance).
			if ( !numberStack.Pop().ToDouble( out dblPercent ) ||
				 !numberStack.Pop().ToDouble( out dblOriIssuance ) )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Num ) );

			// Both amounts must be positive; a zero investment would otherwise divide by zero
			// below.
			if ( dblOriIssuance <= 0 ||
				 dblPercent <= 0 )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Num ) );

			ExcelCalcValue vleMaturity = numberStack.Pop();
			DateTime dtMaturity = vleMaturity.ToDateTime( CultureInfo.InvariantCulture );
			ExcelCalcValue vleSettlement = numberStack.Pop();
			DateTime dtSettlement = vleSettlement.ToDateTime( CultureInfo.InvariantCulture );

			// sanity check - [maturity] > [settlement]
			if ( dtSettlement >= dtMaturity )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Num ) );

			double dblP360;
			double dblDaysPerYear;
			if ( dblMode == 0 || dblMode == 4 )
			{
				// Modes 0 and 4 reuse DAYS360 by pushing settlement, maturity and the European
				// flag in the order that function pops them (flag first, then reporting, then
				// outset).
				numberStack.Push( vleSettlement );
				numberStack.Push( vleMaturity );
				// Mode 4 selects the European rule in DAYS360, mode 0 the US rule.
				numberStack.Push( new ExcelCalcValue( dblMode == 4 ? true : false ) );
				
				UltraCalcFunctionDays360 days360 = new UltraCalcFunctionDays360( );
				days360.PerformEvaluation( numberStack, 3 );

				// The day count left on the stack by DAYS360 is popped here; anything that is not
				// a number gives #NUM.
				if ( !numberStack.Pop().ToDouble( out dblP360 ) )
					return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Num ) );
				dblDaysPerYear = 360;
			}
			else
			{
				// Modes 1 to 3 count actual calendar days and differ only in the year length used.
				if (dblMode == 1)
					dblDaysPerYear = 365.2422;
				else if (dblMode == 2)
					dblDaysPerYear = 360;
				else
					dblDaysPerYear = 365;

				TimeSpan ts = dtMaturity.Subtract( dtSettlement );
				// Days drops any time-of-day fraction, so a span shorter than a whole day counts
				// as 0 and the result below becomes infinite.
				dblP360 = ts.Days;
			}

			
			// Example: investment 1000, redemption 1050, 180 days at 360 per year gives 0.05 * 2 =
			// 0.1.
			double dblResult = ( dblPercent - dblOriIssuance ) / dblOriIssuance * ( dblDaysPerYear / dblP360 );
 
			return new ExcelCalcValue( dblResult );
		}

		#endregion // Evaluate

		#region Name

		/// <summary>
		/// Returns the name of the function. The name is used by the <see cref="CalcEngine"/> to find the function in the <see cref="Workbook.BuiltInFunctions"/>. Note, the name is not case sensitive.
		/// </summary>
		public override string Name { get { return "intrate"; } }

		#endregion // Name

		#region MinArgs

		/// <summary>
		/// Returns the minimum arguments expected to be on the stack when the function is evaluated.
		/// </summary>
		public override int MinArgs { get { return 4; } }

		#endregion // MinArgs
		
		#region MaxArgs

		/// <summary>
		/// Returns the maximum arguments expected to be on the stack when the function is evaluated.
		/// </summary>
		public override int MaxArgs { get { return 5; } }

		#endregion // MaxArgs

	}
}
