namespace Infragistics.Excel.CalcEngine
{
	using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;

	/// <summary>
	/// Implements the HOUR function.
	/// </summary>
	internal class UltraCalcFunctionHour : BuiltInFunctionBase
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

			// Converted using the invariant culture; only the time-of-day part is used below.
			DateTime dt = numberStack.Pop().ToDateTime( CultureInfo.InvariantCulture );

			// Returns the hour on a 24-hour clock, 0 to 23.
			return new ExcelCalcValue( dt.Hour );
		}

		#endregion // Evaluate

		#region Name

		/// <summary>
		/// Returns the name of the function. The name is used by the <see cref="CalcEngine"/> to find the function in the <see cref="Workbook.BuiltInFunctions"/>. Note, the name is not case sensitive.
		/// </summary>
		public override string Name { get { return "hour"; } }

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
	/// Implements the MINUTE function.
	/// </summary>
	internal class UltraCalcFunctionMinute : BuiltInFunctionBase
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

			DateTime dt = numberStack.Pop().ToDateTime( CultureInfo.InvariantCulture );
			// Returns the minute, 0 to 59.
			return new ExcelCalcValue( dt.Minute );
		}

		#endregion // Evaluate

		#region Name

		/// <summary>
		/// Returns the name of the function. The name is used by the <see cref="CalcEngine"/> to find the function in the <see cref="Workbook.BuiltInFunctions"/>. Note, the name is not case sensitive.
		/// </summary>
		public override string Name { get { return "minute"; } }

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
	/// Implements the SECOND function.
	/// </summary>
	internal class UltraCalcFunctionSecond : BuiltInFunctionBase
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

			DateTime dt = numberStack.Pop().ToDateTime( CultureInfo.InvariantCulture );
			// Returns the second, 0 to 59; fractional seconds are dropped.
			return new ExcelCalcValue( dt.Second );
		}

		#endregion // Evaluate

		#region Name

		/// <summary>
		/// Returns the name of the function. The name is used by the <see cref="CalcEngine"/> to find the function in the <see cref="Workbook.BuiltInFunctions"/>. Note, the name is not case sensitive.
		/// </summary>
		public override string Name { get { return "second"; } }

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
