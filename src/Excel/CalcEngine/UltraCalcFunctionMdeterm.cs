/*
 * Returns the determinant of a square numeric array. Non-square input is rejected with #VALUE!,
 * and non-numeric elements are rejected with the error the conversion reports.
 */
using Infragistics.Excel.FormulaUtilities;
using Infragistics.Excel.FormulaUtilities.CalcEngine;

namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFunctionMdeterm : BuiltInFunctionBase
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

			// The two dimension lengths must match; a 2-by-3 array fails here before any
			// conversion.
			if ( count != array.GetLength( 1 ) )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Value ) );

			ExcelCalcErrorValue error;
			// CausesError makes any non-numeric element fail the call, unlike the two-matrix
			// statistics, which use Ignore.
			double[,] matrix = MatrixUtilities.ConvertArrayToMatrix( array, MatrixUtilities.NonNumericElementBehavior.CausesError, out error );

			if ( error != null )
				return new ExcelCalcValue( error );

			// The side length is passed along with the converted matrix for MatrixUtilities to
			// work over.
			return new ExcelCalcValue( MatrixUtilities.CalculateDeterminant( matrix, count ) );
		} 
		#endregion //Evaluate

		#region Name

		public override string Name
		{
			get { return "mdeterm"; }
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
