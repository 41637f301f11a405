/*
 * Predicts a y value for a given x from the least-squares line through a known-y range and a
 * known-x range, with the slope and intercept coming from the base class's GetCompareInfo.
 */
using Infragistics.Excel.FormulaUtilities.CalcEngine;

namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFunctionForecast : UltraCalcFunctionTwoMatrixFunction
	{
		#region Evaluate

		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcErrorValue error;
			double[,] matrix1;
			double[,] matrix2;

			GetArguments( numberStack, out error, out matrix1, out matrix2 );

			// The x argument comes first in the formula, so it sits below both ranges on the stack
			// and is popped after GetArguments has taken them. An error in x is returned before
			// any range error.
			ExcelCalcValue value3 = numberStack.Pop();

			if ( value3.IsError )
				return value3;

			double xHasNoRelevance = value3.ToDouble();

			if ( error != null )
				return new ExcelCalcValue( error );

			double knownYAverage;
			double knownXAverage;
			double regressionLineSlope;
			double regressionLineYIntercept;
			GetCompareInfo( matrix1, matrix2, out knownYAverage, out knownXAverage, out regressionLineSlope, out regressionLineYIntercept, out error );

			if ( error != null )
				return new ExcelCalcValue( error );

			// With known ys 2,4,6 and known xs 1,2,3 the slope is 4 / 2 = 2 and the intercept is 4
			// - 2 * 2 = 0, so an x of 5 forecasts 10.
			double forecast = regressionLineYIntercept + regressionLineSlope * xHasNoRelevance;

			return new ExcelCalcValue( forecast ); 
		} 
		#endregion //Evaluate
	
		#region Name

		public override string Name
		{
			get { return "forecast"; }
		} 
		#endregion //Name

		#region MinArgs

		public override int MinArgs
		{
			get { return 3; }
		} 
		#endregion //MinArgs

		#region MaxArgs

		public override int MaxArgs
		{
			get { return 3; }
		} 
		#endregion //MaxArgs
	}
}
