/*
 * Computes the correlation coefficient of two equally shaped numeric ranges in sum-of-squares
 * form. Each range's corrected sum of squares and the corrected sum of cross products are built
 * from raw sums and from totals supplied by the shared two-matrix base class. The corrected cross
 * product is then divided by the square root of both corrected sums of squares.
 */
using System;

using Infragistics.Excel.FormulaUtilities.CalcEngine;

namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFunctionCorrel : UltraCalcFunctionTwoMatrixFunction
	{
		#region Evaluate

		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcErrorValue error;
			double[,] matrix1;
			double[,] matrix2;

			GetArguments( numberStack, out error, out matrix1, out matrix2 );

			if ( error != null )
				return new ExcelCalcValue( error );

			int elementCount;
			double total1;
			double total2;
			// GetTotals runs before the single-matrix sums so that a position missing in either
			// range is blanked in both and skipped by every sum below.
			GetTotals( matrix1, matrix2, out elementCount, out total1, out total2 );

			SumElementCallback1 sumElement1 = delegate( double element )
			{
				return element * element;
			};

			double squares1 = SumElements( matrix1, sumElement1 );		// SUMSQ
			double squares2 = SumElements( matrix2, sumElement1 );		// SUMSQ

			double sommess1 = squares1 - total1 * total1 / elementCount;
			double sommess2 = squares2 - total2 * total2 / elementCount;

			double product = SumElements( matrix1, matrix2, delegate( double element1, double element2 )
			{
				return element1 * element2;
			} ); 

			double sumMultiplication = product - total1 * total2 / elementCount;

			// A range with no spread, such as every counted value equal, has a corrected sum of
			// squares of 0 and gives #DIV/0!.
			if ( sommess1 == 0 || sommess2 == 0 )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Div ) );

			// For x = 1,2,3 and y = 2,4,6 the corrected squares are 14 - 36/3 = 2 and 56 - 144/3 =
			// 8, and the corrected cross product is 28 - 72/3 = 4, giving 4 / (sqrt 2 * sqrt 8) =
			// 1.
			double quot = sumMultiplication / ( Math.Sqrt( sommess1 ) * Math.Sqrt( sommess2 ) );

			return new ExcelCalcValue( quot ); 
		} 
		#endregion //Evaluate
	
		#region Name

		public override string Name
		{
			get { return "correl"; }
		} 
		#endregion //Name
	}
}
