namespace Infragistics.Excel.CalcEngine
{
	using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;

    /// <summary>
	/// Implements the DAY function.
	/// </summary>
	internal class UltraCalcFunctionDay : BuiltInFunctionBase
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
			// An error argument is passed through unchanged instead of being converted to a date.
			if ( numberStack.Peek().IsError )
				return new ExcelCalcValue( numberStack.Pop().ToErrorValue() );

			// The value is converted as a date using the invariant culture, so parsing does not
			// depend on the user's locale.
			DateTime dt = numberStack.Pop().ToDateTime( CultureInfo.InvariantCulture );

			// Returns the day of the month, 1 to 31.
			return new ExcelCalcValue( dt.Day );
		}

		#endregion // Evaluate

		#region Name

		/// <summary>
		/// Returns the name of the function. The name is used by the <see cref="CalcEngine"/> to find the function in the <see cref="Workbook.BuiltInFunctions"/>. Note, the name is not case sensitive.
		/// </summary>
		public override string Name { get { return "day"; } }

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

	/// <summary>
	/// Implements the MONTH function.
	/// </summary>
	internal class UltraCalcFunctionMonth : BuiltInFunctionBase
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
			// An error argument is passed through unchanged instead of being converted to a date.
			if ( numberStack.Peek().IsError )
				return new ExcelCalcValue( numberStack.Pop().ToErrorValue() );

			// Converted using the invariant culture, independent of the user's locale.
			DateTime dt = numberStack.Pop().ToDateTime( CultureInfo.InvariantCulture );

			// Returns the month number, 1 to 12.
			return new ExcelCalcValue( dt.Month );
		}

		#endregion // Evaluate

		#region Name

		/// <summary>
		/// Returns the name of the function. The name is used by the <see cref="CalcEngine"/> to find the function in the <see cref="Workbook.BuiltInFunctions"/>. Note, the name is not case sensitive.
		/// </summary>
		public override string Name { get { return "month"; } }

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

	/// <summary>
	/// Implements the YEAR function.
	/// </summary>
	internal class UltraCalcFunctionYear : BuiltInFunctionBase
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
			// An error argument is passed through unchanged instead of being converted to a date.
			if ( numberStack.Peek().IsError )
				return new ExcelCalcValue( numberStack.Pop().ToErrorValue() );

			// Converted using the invariant culture, independent of the user's locale.
			DateTime dt = numberStack.Pop().ToDateTime( CultureInfo.InvariantCulture );

			// Returns the four-digit year.
			return new ExcelCalcValue( dt.Year );
		}

		#endregion // Evaluate

		#region Name

		/// <summary>
		/// Returns the name of the function. The name is used by the <see cref="CalcEngine"/> to find the function in the <see cref="Workbook.BuiltInFunctions"/>. Note, the name is not case sensitive.
		/// </summary>
		public override string Name { get { return "year"; } }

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
