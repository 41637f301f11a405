/*
 * Computes covariance as the mean of the products of each aligned pair's deviations from the two
 * averages, dividing by the number of counted pairs rather than that number minus one.
 */
using Infragistics.Excel.FormulaUtilities.CalcEngine;

namespace Infragistics.Excel.CalcEngine
{
	/// <summary>
	/// Formula function that performs a covariance calculation.
	/// </summary>
	internal class UltraCalcFunctionCovar : UltraCalcFunctionTwoMatrixFunction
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
			GetTotals( matrix1, matrix2, out elementCount, out total1, out total2 );

			// The averages use only the pairs counted by GetTotals, so a position blank in either
			// range affects neither average.
			double average1 = total1 / elementCount;
			double average2 = total2 / elementCount;

			double product = UltraCalcFunctionTwoMatrixFunction.SumElements( matrix1, matrix2, delegate( double element1, double element2 )
			{
				return ( element1 - average1 ) * ( element2 - average2 );
			} );

			// For x = 1,2,3 and y = 2,4,6 the averages are 2 and 4, the deviation products sum to
			// 2 + 0 + 2 = 4, and the result is 4 / 3.
			return new ExcelCalcValue( product / elementCount ); 
		} 
		#endregion //Evaluate
	
		#region Name

		public override string Name
		{
			get { return "covar"; }
		} 
		#endregion //Name
	}
}
