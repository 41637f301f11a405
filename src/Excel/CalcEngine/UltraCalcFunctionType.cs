namespace Infragistics.Excel.CalcEngine
{
    using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Implements the TYPE function.
	/// </summary>
	internal class UltraCalcFunctionType : BuiltInFunctionBase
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

			int i;
			// Checked in order error, boolean, string, array, and only then number, so the first
			// type that matches determines the code.
			if ( vle.IsError )
				i = 16;
			else if ( vle.IsBoolean )
				i = 4;
			else if ( vle.IsString )
				i = 2;
			else if ( vle.IsArray )
				i = 64;
			else
			{
				// default to number, but only if value is valid
				double dblValue;
				// A value that is none of the types above and cannot be converted to a number
				// gives #VALUE.
				if ( !vle.ToDouble( out dblValue ) )
					return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Value ) );
				i = 1;
			}

			return new ExcelCalcValue( i );
		}

		#endregion // Evaluate

		#region Name

		/// <summary>
		/// Returns the name of the function. The name is used by the <see cref="CalcEngine"/> to find the function in the <see cref="Workbook.BuiltInFunctions"/>. Note, the name is not case sensitive.
		/// </summary>
		public override string Name { get { return "type"; } }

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
