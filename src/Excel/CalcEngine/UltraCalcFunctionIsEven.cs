namespace Infragistics.Excel.CalcEngine
{
	using System;
    using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Implements the ISEVEN function.
	/// </summary>
	internal class UltraCalcFunctionIsEven : BuiltInFunctionBase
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
			ExcelCalcValue vle = numberStack.Pop( );
			// An error argument is passed through as the result.
			if ( vle.IsError )
				return new ExcelCalcValue( vle.ToErrorValue( ) );

			double dbl;
			// A value that cannot be converted to a number gives #NUM.
			if ( !vle.ToDouble( out dbl ) )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Num ) );

			// The value is floored before the test, so 2.9 counts as even and -1.5 floors to -2,
			// which is also even.
			dbl = Math.Floor( dbl );

			return new ExcelCalcValue( dbl % 2 == 0 );
		}

		#endregion // Evaluate

		#region Name

		/// <summary>
		/// Returns the name of the function. The name is used by the <see cref="CalcEngine"/> to find the function in the <see cref="Workbook.BuiltInFunctions"/>. Note, the name is not case sensitive.
		/// </summary>
		public override string Name { get { return "iseven"; } }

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
