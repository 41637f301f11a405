/*
 * Multiplies two numeric arrays and returns the product as an array. A mismatched shared dimension
 * or a non-numeric element gives #VALUE! or the conversion's error.
 */
using Infragistics.Excel.FormulaUtilities;
using Infragistics.Excel.FormulaUtilities.CalcEngine;

namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFunctionMmult : BuiltInFunctionBase
	{
		#region Evaluate

		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			// The second argument is on top of the stack, so it is popped first; an error in the
			// first argument is still reported ahead of one in the second.
			ExcelCalcValue inputValue2 = numberStack.Pop();
			ExcelCalcValue inputValue1 = numberStack.Pop();

			if ( inputValue1.IsError )
				return inputValue1;

			if ( inputValue2.IsError )
			{
				return inputValue2;
			}

			ExcelCalcValue[,] array1 = inputValue1.ToArray();
			int rows1 = array1.GetLength( 0 );
			int columns1 = array1.GetLength( 1 );

			ExcelCalcValue[,] array2 = inputValue2.ToArray();
			int rows2 = array2.GetLength( 0 );
			int columns2 = array2.GetLength( 1 );

			// The first dimension of the first array must equal the second dimension of the
			// second, since that is the length k runs over below.
			if ( rows1 != columns2 )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Value ) );

			ExcelCalcErrorValue error;
			double[,] matrix1 = MatrixUtilities.ConvertArrayToMatrix( array1, MatrixUtilities.NonNumericElementBehavior.CausesError, out error );

			if ( error != null )
				return new ExcelCalcValue( error );

			double[,] matrix2 = MatrixUtilities.ConvertArrayToMatrix( array2, MatrixUtilities.NonNumericElementBehavior.CausesError, out error );

			if ( error != null )
				return new ExcelCalcValue( error );

			// The result takes its first dimension from the second array and its second from the
			// first.
			ExcelCalcValue[,] returnArray = new ExcelCalcValue[ rows2, columns1 ];

			// do matrix multiplication
			for ( int j = 0; j < rows2; j++ )
			{
				for ( int i = 0; i < columns1; i++ )
				{
					double total = 0;

					// For a shared length of 2, entry [j, i] is matrix1[0, i] * matrix2[j, 0] +
					// matrix1[1, i] * matrix2[j, 1].
					for ( int k = 0; k < rows1; k++ )
						total += matrix1[ k, i ] * matrix2[ j, k ];

					returnArray[ j, i ] = new ExcelCalcValue( total );
				}
			}

			return new ExcelCalcValue( returnArray );
		} 
		#endregion //Evaluate

		#region Name

		public override string Name
		{
			get { return "mmult"; }
		} 
		#endregion //Name

		#region MinArgs

		public override int MinArgs
		{
			get { return 2; }
		} 
		#endregion //MinArgs

		#region MaxArgs

		public override int MaxArgs
		{
			get { return 2; }
		} 
		#endregion //MaxArgs
	}
}
