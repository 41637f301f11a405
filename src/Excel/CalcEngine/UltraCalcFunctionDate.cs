namespace Infragistics.Excel.CalcEngine
{
	using System;
    using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Implements the DATE function.
	/// </summary>
	/// <remarks>
	/// <para class="body">Note, in accordance with Excel's DATE function, the <i>year</i> can support values up to 9999 making valid dates 1/1/0001 - 12/31/9999.</para>
	/// </remarks>
	internal class UltraCalcFunctionDate : BuiltInFunctionBase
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
			// Arguments are popped in reverse order: day, then month, then year.
			int day = numberStack.Pop().ToInt32( System.Globalization.CultureInfo.InvariantCulture );
			int month = numberStack.Pop().ToInt32( System.Globalization.CultureInfo.InvariantCulture );
			int year = numberStack.Pop().ToInt32( System.Globalization.CultureInfo.InvariantCulture );

			// Start at the first day of the year and add the months and days, so that an
			// out-of-range month or day (for example month 13 or day 0) rolls over into the
			// adjacent month or year as Excel does.
			DateTime dtResult = new DateTime( year, 1, 1 ).AddMonths( month - 1 ).AddDays( day - 1 );
			return new ExcelCalcValue( dtResult );
		}

		#endregion // Evaluate

		#region Name

		/// <summary>
		/// Returns the name of the function. The name is used by the <see cref="CalcEngine"/> to find the function in the <see cref="Workbook.BuiltInFunctions"/>. Note, the name is not case sensitive.
		/// </summary>
		public override string Name { get { return "date"; } }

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
