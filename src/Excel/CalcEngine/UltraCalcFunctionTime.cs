namespace Infragistics.Excel.CalcEngine
{
	using System;
	using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
	using Infragistics.Excel.FormulaUtilities.CalcEngine;

    /// <summary>
	/// Implements the TIME function.
	/// </summary>
	internal class UltraCalcFunctionTime : BuiltInFunctionBase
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
			// Arguments are popped in reverse order, but errors are checked from hour to second so
			// the first error in argument order is the one returned.
			ExcelCalcValue ecvSecond = numberStack.Pop();
			ExcelCalcValue ecvMinute = numberStack.Pop();
			ExcelCalcValue ecvHour = numberStack.Pop();
			if ( ecvHour.IsError )
				return ecvHour;
			if ( ecvMinute.IsError )
				return ecvMinute;
			if ( ecvSecond.IsError )
				return ecvSecond;

			int second = ecvSecond.ToInt32( System.Globalization.CultureInfo.InvariantCulture );
			int minute = ecvMinute.ToInt32( System.Globalization.CultureInfo.InvariantCulture );
			int hour = ecvHour.ToInt32( System.Globalization.CultureInfo.InvariantCulture );

			// there is no documentation 'published'/'sent with' UltraCalc to determine the expected
			// range check (if any) for the hour, minute and second
			const int MAXVAL = 32767;
			// Negative values, or values above 32767, give #NUM.
			if ( second < 0 || minute < 0 || hour < 0 || MAXVAL < second || MAXVAL < minute || MAXVAL < hour )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Num ) );

			// Overflow carries upward. Example: 0 h, 0 m, 3725 s becomes 62 m 5 s, then 1 h 2 m 5
			// s.
			minute += (second / 60);	second %= 60;
			hour += minute / 60;		minute %= 60;
			// Whole days are dropped, so 25 hours gives 1:00.
			hour %= 24;

			DateTime dt = new DateTime( 1, 1, 1, hour, minute, second );

			// The owning workbook is passed into the conversion when the formula belongs to a
			// cell; otherwise null is passed.
			ExcelRefBase reference = numberStack.FormulaOwner as ExcelRefBase;
			Workbook wb = null == reference ? null : reference.Workbook;

			object oResult = ExcelCalcValue.DateTimeToExcelDate( wb, dt, false );
			return new ExcelCalcValue( oResult );
		}

		#endregion // Evaluate

		#region Name

		/// <summary>
		/// Returns the name of the function. The name is used by the <see cref="CalcEngine"/> to find the function in the <see cref="Workbook.BuiltInFunctions"/>. Note, the name is not case sensitive.
		/// </summary>
		public override string Name { get { return "time"; } }

		#endregion // Name

		#region MinArgs

		/// <summary>
		/// Returns the minimum arguments expected to be on the stack when the function is evaluated.
		/// </summary>
		public override int MinArgs { get { return 3; } }

		#endregion // MinArgs
		
		#region MaxArgs

		/// <summary>
		/// Returns the maximum arguments expected to be on the stack when the function is evaluated.
		/// </summary>
		public override int MaxArgs { get { return 3; } }

		#endregion // MaxArgs
	}
}
