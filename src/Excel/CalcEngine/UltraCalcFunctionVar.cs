namespace Infragistics.Excel.CalcEngine
{
	using System;
	using System.Collections;
    using System.Diagnostics.CodeAnalysis;

    #region Base Class
	/// <summary>
	/// Implements the VAR function.
	/// </summary>
	internal class UltraCalcFunctionVar : BuiltInFunctionBase
	{
		/// <summary>
		/// Evaluates the function using the specified number stack and argument count.
		/// </summary>
		/// <param name="numberStack">The number stack to use for evaluation.</param>
		/// <param name="argumentCount">The number of arguments on the stack.</param>
		/// <returns>A value representing the function result.</returns>
		protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
		{
			return this.CalculateVariance( numberStack, argumentCount );
		}

		
		#region CalculateVariance

		/// <summary>
		/// Sample variance (divides by n - 1); shared with STDEV.
		/// </summary>
		protected ExcelCalcValue CalculateVariance( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			System.Collections.ArrayList values = new System.Collections.ArrayList( );
			
			// When collection fails, the value left on the stack is returned as the result.
			if ( !ExcelCalcFunction.PopArrayList( numberStack, argumentCount, values, true, true ) )
				return numberStack.Pop( );

			// No values give #NUM; a single value gives #DIV/0 because n - 1 would be zero.
			if ( 0 == values.Count )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Num ) );
			else if ( 1 == values.Count )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Div ) );

			double dblAverage = 0;
			foreach ( double dbl in values )
				dblAverage += dbl;
			dblAverage /= values.Count;

			// Two passes, mean first and then squared deviations. Example: 2, 4, 6 gives mean 4
			// and squared deviations summing to 8; divided by 2 this is 4.
			double dblVariance = 0;
			foreach ( double dbl in values )
			{
				double dblDelta = dbl - dblAverage;
				dblVariance += dblDelta * dblDelta;
			}
			dblVariance /= values.Count - 1;

			return new ExcelCalcValue( dblVariance );
		}

		#endregion  // CalculateVariance

		#region Name

		/// <summary>
		/// Returns the name of the function. The name is used by the <see cref="CalcEngine"/> to find the function in the <see cref="Workbook.BuiltInFunctions"/>. Note, the name is not case sensitive.
		/// </summary>
		public override string Name { get { return "var"; } }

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
		public override int MaxArgs { get { return int.MaxValue; } }

		#endregion // MaxArgs
	}


	#endregion // Base Class

	#region STDEV Class

	/// <summary>
	/// Implements the STDEV function.
	/// </summary>
	internal class UltraCalcFunctionStdev : UltraCalcFunctionVar
	{
		/// <summary>
		/// Evaluates the function using the specified number stack and argument count.
		/// </summary>
		/// <param name="numberStack">The number stack to use for evaluation.</param>
		/// <param name="argumentCount">The number of arguments on the stack.</param>
		/// <returns>A value representing the function result.</returns>
		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			// Errors from the variance, including fewer than two values, are passed through
			// unchanged.
			ExcelCalcValue variance = this.CalculateVariance( numberStack, argumentCount );
			if ( variance.IsError )
				return variance;

			double dblVariance;
			if (!variance.ToDouble(out dblVariance))
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Num ) );

			// Example: variance 4 gives 2.
			return new ExcelCalcValue( Math.Sqrt( dblVariance ) );
		}

		#region Name

		/// <summary>
		/// Returns the name of the function. The name is used by the <see cref="CalcEngine"/> to find the function in the <see cref="Workbook.BuiltInFunctions"/>. Note, the name is not case sensitive.
		/// </summary>
		public override string Name { get { return "stdev"; } }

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
		public override int MaxArgs { get { return int.MaxValue; } }

		#endregion // MaxArgs

	}
	#endregion // STDEV Class

}
