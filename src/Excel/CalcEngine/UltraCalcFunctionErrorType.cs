namespace Infragistics.Excel.CalcEngine
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
	/// Implements the ERROR.TYPE function.
	/// </summary>
	internal class UltraCalcFunctionErrorType : BuiltInFunctionBase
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

			// Codes: #NULL! 1, #DIV/0! 2, #VALUE! 3, #REF! 4, #NAME? 5, #NUM! 6, #N/A 7.
			if ( vle.IsError )
			{
				ExcelCalcErrorValue err = vle.ToErrorValue( );
				switch ( err.Code )
				{
					case ExcelCalcErrorCode.Reference:	return new ExcelCalcValue (4);

					case ExcelCalcErrorCode.Value:      return new ExcelCalcValue( 3 );

					case ExcelCalcErrorCode.Div:        return new ExcelCalcValue( 2 );

					case ExcelCalcErrorCode.NA:         return new ExcelCalcValue( 7 );

					case ExcelCalcErrorCode.Num:        return new ExcelCalcValue( 6 );

					// A circularity error matches no code, so it falls out of the switch to the
					// #N/A result below.
					case ExcelCalcErrorCode.Circularity:    // fall through
						break;

					case ExcelCalcErrorCode.Null:       return new ExcelCalcValue( 1 );

					case ExcelCalcErrorCode.Name:       return new ExcelCalcValue( 5 );
				}
			}

			// indicate n/a
			return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.NA ) );
		}

		#endregion // Evaluate

		#region Name

		/// <summary>
		/// Returns the name of the function. The name is used by the <see cref="CalcEngine"/> to find the function in the <see cref="Workbook.BuiltInFunctions"/>. Note, the name is not case sensitive.
		/// </summary>
		public override string Name { get { return "errortype"; } }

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
