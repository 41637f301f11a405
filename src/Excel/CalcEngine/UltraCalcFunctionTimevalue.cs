namespace Infragistics.Excel.CalcEngine
{
	using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
	using Infragistics.Excel.FormulaUtilities.CalcEngine;

    /// <summary>
	/// Implements the TIMEVALUE function.
	/// </summary>
	internal class UltraCalcFunctionTimeValue : BuiltInFunctionBase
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
			// An error argument is returned as is, without conversion.
			ExcelCalcValue value = numberStack.Pop();
			if ( value.IsError )
				return value;

			DateTime dateValue = value.ToDateTime( CultureInfo.InvariantCulture );
			// The date part is discarded, and milliseconds are dropped by the constructor below.
			TimeSpan ts = dateValue.TimeOfDay;
			// The time is placed on the 1/1/0001 base date so that only the time fraction remains
			// after conversion.
			DateTime dt = new DateTime( 1, 1, 1, ts.Hours, ts.Minutes, ts.Seconds );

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
		public override string Name { get { return "timevalue"; } }

		#endregion // Name

		#region MinArgs

		/// <summary>
		/// Returns the minimum arguments expected to be on the stack when the function is evaluated.
		/// </summary>
		public override int MinArgs { get { return 1; } }

		#endregion // MinArgs
		
		#region MaxArgs

		/// <summary>
		/// Returns the maximum arguments expected to be on the stack when the function is evaluated.
		/// </summary>
		public override int MaxArgs { get { return 1; } }

		#endregion // MaxArgs
	}
}
