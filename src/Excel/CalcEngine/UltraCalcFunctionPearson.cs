/*
 * Returns Pearson's correlation coefficient of two equally shaped ranges. It is computed entirely
 * by the base class's CalculatePearsonsCorrelationCoefficient, which also supplies any error, such
 * as #N/A for mismatched shapes or #DIV/0! for a constant range.
 */
using Infragistics.Excel.FormulaUtilities.CalcEngine;

namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFunctionPearson : UltraCalcFunctionTwoMatrixFunction
	{
		#region Evaluate

		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcErrorValue error;
			double correlation = CalculatePearsonsCorrelationCoefficient( numberStack, out error );

			if ( error != null )
				return new ExcelCalcValue( error );

			return new ExcelCalcValue( correlation ); 
		} 
		#endregion //Evaluate

		#region Name

		public override string Name
		{
			get { return "pearson"; }
		} 
		#endregion //Name
	}
}
