namespace Infragistics.Excel.CalcEngine
{
	using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;

	/// <summary>
	/// Implements the DAYS360 function.
	/// </summary>
	internal class UltraCalcFunctionDays360 : BuiltInFunctionBase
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
			// The optional third argument is the European-method flag; without it the US rule
			// applies.
			bool useEuro = false;
			if ( argumentCount > 2 )	
			{
				if ( numberStack.Peek().IsError )
					return new ExcelCalcValue( numberStack.Pop().ToErrorValue() );

				useEuro = numberStack.Pop().ToBoolean( CultureInfo.InvariantCulture );
			}

			DateTime reporting = numberStack.Pop().ToDateTime( CultureInfo.InvariantCulture );
			DateTime outset = numberStack.Pop().ToDateTime( CultureInfo.InvariantCulture );

			// A start date on the 31st is always moved back to the 30th.
			if ( outset.Day == 31 )
				outset = new DateTime( outset.Year, outset.Month, 30 );

			// US rule: an end date on the 31st rolls to the 1st of the next month when the start
			// day is before the 30th, otherwise it becomes the 30th. Example: Jan 15 to Mar 31
			// becomes Jan 15 to Apr 1 = 76.
			if ( reporting.Day == 31 )
			{
				if ( useEuro == false )
				{
					if ( outset.Day < 30 )
						reporting = new DateTime( reporting.Month >= 12 ? reporting.Year + 1 : reporting.Year, reporting.Month >= 12 ? 1 : reporting.Month + 1, 1 );
					else
						reporting = new DateTime( reporting.Year, reporting.Month, 30 );
				} else 
					reporting = new DateTime( reporting.Year, reporting.Month, 30 );
			}

			// Every month counts as 30 days and every year as 360, so Jan 30 to Feb 30 is always
			// 30 days.
			int days360 = ( reporting.Year * 360 + reporting.Month * 30 + reporting.Day ) - ( outset.Year * 360 + outset.Month * 30 + outset.Day );

			return new ExcelCalcValue( days360 );
		}

		#endregion // Evaluate

		#region Name

		/// <summary>
		/// Returns the name of the function. The name is used by the <see cref="CalcEngine"/> to find the function in the <see cref="Workbook.BuiltInFunctions"/>. Note, the name is not case sensitive.
		/// </summary>
		public override string Name { get { return "days360"; } }

		#endregion // Name

		#region MinArgs

		/// <summary>
		/// Returns the minimum arguments expected to be on the stack when the function is evaluated.
		/// </summary>
		public override int MinArgs { get { return 2; } }

		#endregion // MinArgs
		
		#region MaxArgs

		/// <summary>
		/// Returns the maximum arguments expected to be on the stack when the function is evaluated.
		/// </summary>
		public override int MaxArgs { get { return 3; } }

		#endregion // MaxArgs
	}
}
