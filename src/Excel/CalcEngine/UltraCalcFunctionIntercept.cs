/*
 * Returns the y-intercept of the least-squares line through the known-y range (first argument) and
 * the known-x range (second). The value comes from the base class's GetCompareInfo, and so does
 * any error.
 */
using Infragistics.Excel.FormulaUtilities.CalcEngine;

namespace Infragistics.Excel.CalcEngine
{
	/// <summary>
	/// Formula caluclation for the Intercept function
	/// </summary>
	internal class UltraCalcFunctionIntercept : UltraCalcFunctionTwoMatrixFunction
	{
		#region Evaluate

		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			double regressionLineSlope;
			double regressionLineYIntercept;
			ExcelCalcErrorValue error;

			GetCompareInfo( numberStack, out regressionLineSlope, out regressionLineYIntercept, out error );

			// A #DIV/0! arises there when all counted x values are equal, and #N/A arises when the
			// two ranges differ in shape.
			if ( error != null )
				return new ExcelCalcValue( error );

			return new ExcelCalcValue( regressionLineYIntercept ); 
		} 
		#endregion //Evaluate
	
		#region Name

		public override string Name
		{
			get { return "intercept"; }
		} 
		#endregion //Name
	}
}
