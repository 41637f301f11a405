/*
 * Returns the inverse of a square numeric array as an array of the same size. Non-square input
 * gives #VALUE!, and a conversion or inversion failure returns that error.
 */
using Infragistics.Excel.FormulaUtilities;
using Infragistics.Excel.FormulaUtilities.CalcEngine;

namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFunctionMinverse : BuiltInFunctionBase
	{
		#region Evaluate

		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcValue inputValue = numberStack.Pop();

			// errorprop
			if ( inputValue.IsError )
				return inputValue;

			ExcelCalcValue[,] array = inputValue.ToArray();
			int count = array.GetLength( 0 );

			// A non-square array, such as 2 by 3, has no inverse and is rejected before any
			// element is converted.
			if ( count != array.GetLength( 1 ) )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Value ) );

			ExcelCalcErrorValue error;
			double[,] matrix = MatrixUtilities.ConvertArrayToMatrix( array, MatrixUtilities.NonNumericElementBehavior.CausesError, out error );

			if ( error != null )
				return new ExcelCalcValue( error );

			// CalculateInverse can itself report an error through its out parameter, which is
			// passed on unchanged.
			double[,] inverse = MatrixUtilities.CalculateInverse( matrix, count, out error );

			if ( error != null )
				return new ExcelCalcValue( error );

			// The inverse is copied element by element into calc values so it can be returned as
			// an array result of count by count cells.
			ExcelCalcValue[,] returnArray = new ExcelCalcValue[ count, count ];

			for ( int i = 0; i < count; i++ )
			{
				for ( int j = 0; j < count; j++ )
					returnArray[ i, j ] = new ExcelCalcValue( inverse[ i, j ] );
			}

			return new ExcelCalcValue( returnArray );
		} 
		#endregion //Evaluate

		#region Name

		public override string Name
		{
			get { return "minverse"; }
		} 
		#endregion //Name

		#region MinArgs

		public override int MinArgs
		{
			get { return 1; }
		} 
		#endregion //MinArgs

		#region MaxArgs

		public override int MaxArgs
		{
			get { return 1; }
		} 
		#endregion //MaxArgs
	}
}
