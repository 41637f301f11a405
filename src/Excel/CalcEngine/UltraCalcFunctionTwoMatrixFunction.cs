/*
 * Base for formula functions that compare two equally shaped numeric ranges. GetArguments pops and
 * validates both ranges, and GetTotals counts and sums the positions where both hold numbers while
 * blanking the rest in both matrices. The SumElements overloads then add a callback over the
 * remaining elements. CalculatePearsonsCorrelationCoefficient and GetCompareInfo combine these
 * into a correlation and a least-squares slope and intercept. Failures are reported through an
 * error out parameter rather than by throwing.
 */
using System;

using Infragistics.Excel.FormulaUtilities.CalcEngine;

namespace Infragistics.Excel.CalcEngine
{
	internal abstract class UltraCalcFunctionTwoMatrixFunction : BuiltInFunctionBase
	{
		/// <summary>
		/// Two ranges by default; a subclass that takes more arguments, such as the forecast
		/// function with its extra x value, overrides both.
		/// </summary>
		public override int MinArgs	{ get { return 2; } }
		public override int MaxArgs	{ get { return 2; } }

		/// <summary>
		/// A callback maps one element, or one aligned pair, to the amount it adds to a sum; NaN
		/// elements never reach it.
		/// </summary>
		protected delegate double SumElementCallback1( double element1 );
		protected delegate double SumElementCallback2( double element1, double element2 );

		#region EvaluateHelper
 
		/// <summary>
		/// Pops both ranges and returns the plain sum of the callback over aligned numeric pairs.
		/// It does not call GetTotals, so a NaN on one side skips only that pair.
		/// </summary>
		protected ExcelCalcValue EvaluateHelper( ExcelCalcNumberStack numberStack, SumElementCallback2 callback )
		{
			ExcelCalcErrorValue error;
			double[,] matrix1;
			double[,] matrix2;

			GetArguments( numberStack, out error, out matrix1, out matrix2 );

			if ( error != null )
				return new ExcelCalcValue( error );

			return new ExcelCalcValue( SumElements( matrix1, matrix2, callback ) );
		} 
		#endregion //EvaluateHelper

		#region CalculatePearsonsCorrelationCoefficient
 
		/// <summary>
		/// Divides the sum of deviation products by sqrt(squares1 * squares2), with deviations
		/// taken from the averages of the counted pairs. On any error it returns 0 and sets error.
		/// </summary>
		protected static double CalculatePearsonsCorrelationCoefficient( ExcelCalcNumberStack numberStack, out ExcelCalcErrorValue error )
		{
			error = null;

			double[,] matrix1;
			double[,] matrix2;

			GetArguments( numberStack, out error, out matrix1, out matrix2 );

			if ( error != null )
				return 0;

			int elementCount;
			double total1;
			double total2;

			GetTotals( matrix1, matrix2, out elementCount, out total1, out total2 );

			// GetTotals has already blanked each unpaired element, so the single-matrix sums below
			// skip the same positions as the paired sum.
			double average1 = total1 / elementCount;
			double average2 = total2 / elementCount;

			double product = SumElements( matrix1, matrix2, delegate( double element1, double element2 )
			{
				return ( element1 - average1 ) * ( element2 - average2 );
			} );

			double squares1 = SumElements( matrix1, delegate( double element )
			{
				return Math.Pow( element - average1, 2 );
			} );

			double squares2 = SumElements( matrix2, delegate( double element )
			{
				return Math.Pow( element - average2, 2 );
			} );

			double divisor = Math.Sqrt( squares1 * squares2 );

			// A zero divisor means one range has no spread, for example every counted y equal,
			// which gives #DIV/0!.
			if ( divisor == 0 )
			{
				error = new ExcelCalcErrorValue( ExcelCalcErrorCode.Div );
				return 0;
			}

			return product / divisor;
		} 
		#endregion //CalculatePearsonsCorrelationCoefficient

		#region GetArguments

		/// <summary>
		/// The last argument is on top of the stack, so the second range is popped first. Both are
		/// popped before any check, so the stack is consumed even on error. An error in the first
		/// range is reported before one in the second, and the matrices stay null whenever an
		/// argument error or shape mismatch is set.
		/// </summary>
		protected static void GetArguments( ExcelCalcNumberStack numberStack, out ExcelCalcErrorValue error, out double[,] matrix1, out double[,] matrix2 )
		{
			error = null;

			matrix1 = null;
			matrix2 = null;


			ExcelCalcValue inputValue2 = numberStack.Pop();
			ExcelCalcValue inputValue1 = numberStack.Pop();

			if ( inputValue1.IsError )
			{
				error = inputValue1.ToErrorValue();
				return;
			}

			if ( inputValue2.IsError )
			{
				error = inputValue2.ToErrorValue();
				return;
			}

			ExcelCalcValue[,] array1 = inputValue1.ToArray();
			int rows1 = array1.GetLength( 0 );
			int columns1 = array1.GetLength( 1 );

			ExcelCalcValue[,] array2 = inputValue2.ToArray();
			int rows2 = array2.GetLength( 0 );
			int columns2 = array2.GetLength( 1 );

			// The ranges must match in both dimensions: a 3-by-1 and a 1-by-3 range fail with #N/A
			// even though both hold three values.
			if ( rows1 != rows2 || columns1 != columns2 )
			{
				error = new ExcelCalcErrorValue( ExcelCalcErrorCode.NA );
				return;
			}

			// Non-numeric elements are handled with the Ignore behavior rather than CausesError;
			// the second range is only converted when the first succeeds.
			matrix1 = MatrixUtilities.ConvertArrayToMatrix( array1, MatrixUtilities.NonNumericElementBehavior.Ignore, out error );

			if ( error != null )
				return;

			matrix2 = MatrixUtilities.ConvertArrayToMatrix( array2, MatrixUtilities.NonNumericElementBehavior.Ignore, out error ); 
		}
		#endregion //GetArguments

		#region GetCompareInfo

		/// <summary>
		/// Stack form: the first argument is taken as the known ys and the second as the known xs,
		/// and the averages computed along the way are discarded.
		/// </summary>
		protected static void GetCompareInfo( ExcelCalcNumberStack numberStack, out double regressionLineSlope, out double regressionLineYIntercept, out ExcelCalcErrorValue error )
		{
			error = null;
			regressionLineSlope = 0;
			regressionLineYIntercept = 0;


			double[,] knownYs;
			double[,] knownXs;

			GetArguments( numberStack, out error, out knownYs, out knownXs );

			if ( error != null )
				return;

			double knownYAverage;
			double knownXAverage;
			GetCompareInfo( knownYs, knownXs, out knownYAverage, out knownXAverage, out regressionLineSlope, out regressionLineYIntercept, out error );
		}

		/// <summary>
		/// Slope is the sum of (y - y average)(x - x average) divided by the sum of (x - x average)
		/// squared, and intercept is the y average minus slope times the x average. For ys 2,4,6
		/// and xs 1,2,3 that gives 4 / 2 = 2 and 4 - 2 * 2 = 0. The averages are assigned even when
		/// error is set.
		/// </summary>
		protected static void GetCompareInfo( double[,] knownYs, double[,] knownXs, out double knownYAverage, out double knownXAverage, out double regressionLineSlope, out double regressionLineYIntercept, out ExcelCalcErrorValue error )
		{
			error = null;
			regressionLineSlope = 0;
			regressionLineYIntercept = 0;

			int elementCount;
			double total1;
			double total2;
			GetTotals( knownYs, knownXs, out elementCount, out total1, out total2 );

			knownYAverage = total1 / elementCount;
			knownXAverage = total2 / elementCount;

			// Out parameters cannot be used inside an anonymous method, so the averages are copied
			// to locals the delegates can capture.
			double knownYAverageCopy = knownYAverage;
			double knownXAverageCopy = knownXAverage;
			double product = SumElements( knownYs, knownXs, delegate( double elementY, double elementX )
			{
				return ( elementY - knownYAverageCopy ) * ( elementX - knownXAverageCopy );
			} );

			double squares = SumElements( knownXs, delegate( double elementX )
			{
				return Math.Pow( elementX - knownXAverageCopy, 2 );
			} );

			// When all counted xs are equal there is no spread to divide by, so #DIV/0! is
			// returned with slope and intercept left at 0.
			if ( squares == 0 )
			{
				error = new ExcelCalcErrorValue( ExcelCalcErrorCode.Div );
				return;
			}

			regressionLineSlope = product / squares;

			regressionLineYIntercept = knownYAverage - regressionLineSlope * knownXAverage; 
		} 
		#endregion //GetCompareInfo

		#region GetTotals
 
		/// <summary>
		/// Walks matrix1's dimensions and relies on GetArguments having made matrix2 the same
		/// shape. A position where either side is NaN is dropped from the count and set to NaN in
		/// both matrices, which changes the callers' arrays and keeps later single-matrix sums
		/// aligned. For xs 1, NaN, 3 and ys 2, 4, 6 the count is 2, the totals are 4 and 8, and the
		/// 4 becomes NaN.
		/// </summary>
		protected static void GetTotals( double[,] matrix1, double[,] matrix2, out int elementCount, out double total1, out double total2 )
		{
			int rows = matrix1.GetLength( 0 );
			int columns = matrix1.GetLength( 1 );

			elementCount = rows * columns;

			total1 = 0;
			total2 = 0;

			for ( int r = 0; r < rows; r++ )
			{
				for ( int c = 0; c < columns; c++ )
				{
					double element1 = matrix1[ r, c ];
					double element2 = matrix2[ r, c ];

					if ( double.IsNaN( element1 ) || double.IsNaN( element2 ) )
					{
						elementCount--;

						matrix1[ r, c ] = double.NaN;
						matrix2[ r, c ] = double.NaN;
					}
					else
					{
						total1 += element1;
						total2 += element2;
					}
				}
			}
		} 
		#endregion //GetTotals

		#region SumElements

		/// <summary>
		/// Adds the callback over every non-NaN element; an all-NaN or empty matrix sums to 0.
		/// </summary>
		protected static double SumElements( double[,] matrix, SumElementCallback1 callback )
		{
			int rows = matrix.GetLength( 0 );
			int columns = matrix.GetLength( 1 );

			double sum = 0;

			for ( int r = 0; r < rows; r++ )
			{
				for ( int c = 0; c < columns; c++ )
				{
					double element1 = matrix[ r, c ];

					if ( !double.IsNaN( element1 ) )
						sum += callback( element1 );
				}
			}

			return sum;
		}

		/// <summary>
		/// Iterates over matrix1's shape and skips a position when either element is NaN.
		/// </summary>
		protected static double SumElements( double[,] matrix1, double[,] matrix2, SumElementCallback2 callback )
		{
			int rows = matrix1.GetLength( 0 );
			int columns = matrix1.GetLength( 1 );

			double sum = 0;

			for ( int r = 0; r < rows; r++ )
			{
				for ( int c = 0; c < columns; c++ )
				{
					double element1 = matrix1[ r, c ];
					double element2 = matrix2[ r, c ];

					if ( !double.IsNaN( element1 ) && !double.IsNaN( element2 ) )
						sum += callback( element1, element2 );
				}
			}

			return sum;
		} 
		#endregion //SumElements
	}
}
