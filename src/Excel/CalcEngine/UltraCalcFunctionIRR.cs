namespace Infragistics.Excel.CalcEngine
{
	using System;
    using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Implements the IRR function.
	/// </summary>
	internal class UltraCalcFunctionIRR : BuiltInFunctionBase
	{
		#region Evaluate

		/// <summary>
		/// Evaluates the function using the specified number stack and argument count.
		/// </summary>
		/// <param name="numberStack">The number stack to use for evaluation.</param>
		/// <param name="argumentCount">The number of arguments on the stack.</param>
		/// <returns>A value representing the function result.</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity" )]
		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			// Convergence tolerance. It is also used to reset a near-zero guess and to stop when 1
			// + rate reaches zero.
			double dblAccuracy = .0000001;
			double dblPercent = .1;
			if ( argumentCount == 2 )
			{
				ExcelCalcValue vle = numberStack.Pop();
				if ( !vle.ToDouble( out dblPercent ) )
					return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Num ) );

				// If the percent is close to 0, default to 10%.
				if ( Math.Abs( dblPercent ) < dblAccuracy )
					dblPercent = .1;
			}
			// The loop works on 1 + rate rather than on the rate itself.
			dblPercent += 1;
			
			ExcelCalcValue vleRef = numberStack.Pop();
			// The cash flows must be an enumerable reference; a single value or an array gives
			// #REF.
			if ( !vleRef.IsReference || !vleRef.ToReference().IsEnumerable )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Reference ) );

			double dblN = 0;
			double dblD = 0;
			double dblValue = 0;

			// first start out w/ .10 (10%) as our guess adding 1
			// Other variations of IRR exist that use Newton's method or the Bisection method but both of those 
			// methods require the evaluation of the polynomial equation to obtain a value of the derivative.
			for ( int i = 0; i < 20; i++ )
			{
				bool bFirst = true;
				int nCount = 0;
				foreach ( IExcelCalcReference rng in vleRef.ToReference().References )
				{
					// Cells that are not numeric are skipped and do not count as periods.
					if ( rng.Value.ToDouble( out dblValue ) )
					{
						nCount++;
						if ( bFirst )
						{
							dblN = dblValue;
							dblD = 0;
							bFirst = false;
						}
						else
						{
							// One Horner pass computes the polynomial N and its derivative D at
							// the same time, using x = 1 + rate.
							dblD = dblN + dblD * dblPercent;
							dblN = dblValue + dblN * dblPercent;
						}
					}
				}

				// At least two numeric cash flows are needed; fewer give #NUM.
				if ( nCount < 2 )
					return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Num ) );

				// A Newton step. D is zero when the numeric values after the first are all zero,
				// and the division then gives infinity or NaN instead of throwing.
				double dblDelta = dblN / dblD;
				dblPercent -= dblDelta;
				if ( Math.Abs( dblDelta ) < dblAccuracy ) 
					return new ExcelCalcValue( dblPercent - 1.0 );

				if ( Math.Abs( dblPercent ) < dblAccuracy ) 
					return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Num ) );
			}

			return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Num ) );
		}

		#endregion // Evaluate

		#region Name

		/// <summary>
		/// Returns the name of the function. The name is used by the <see cref="CalcEngine"/> to find the function in the <see cref="Workbook.BuiltInFunctions"/>. Note, the name is not case sensitive.
		/// </summary>
		public override string Name { get { return "irr"; } }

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
		public override int MaxArgs { get { return 2; } }

		#endregion // MaxArgs

	}
}
