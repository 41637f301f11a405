namespace Infragistics.Excel.CalcEngine
{
    using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Implements the ISERR function.
	/// </summary>
	internal class UltraCalcFunctionIsErr : BuiltInFunctionBase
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

			// True for every error except #N/A; a value that is not an error gives false.
			if ( vle.IsError )
				return new ExcelCalcValue( vle.ToErrorValue( ).Code != ExcelCalcErrorCode.NA );
			else
				return new ExcelCalcValue( false );
		}

		#endregion // Evaluate

		#region Name

		/// <summary>
		/// Returns the name of the function. The name is used by the <see cref="CalcEngine"/> to find the function in the <see cref="Workbook.BuiltInFunctions"/>. Note, the name is not case sensitive.
		/// </summary>
		public override string Name { get { return "iserr"; } }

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
