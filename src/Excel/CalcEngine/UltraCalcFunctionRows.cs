/*
 * Returns how many rows a single array or single-area reference spans, taken from the second
 * dimension of its only array.
 */
using Infragistics.Excel.FormulaUtilities.CalcEngine;

namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFunctionRows : BuiltInFunctionBase
	{
		#region Evaluate

		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcValue value1 = numberStack.Pop();

			// errorprop
			if ( !value1.IsReference && value1.IsError)
				return value1;

			ExcelCalcValue[][,] array = value1.ToArrayGroup();

			// A multi-area reference produces several arrays and is rejected with #REF!.
			if ( array.Length != 1 )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Reference ) );

			// The second dimension is the height, as in INDEX, so a range three rows high and two
			// wide returns 3.
			return new ExcelCalcValue( array[ 0 ].GetLength( 1 ) );
		} 
		#endregion //Evaluate

		#region Name

		public override string Name
		{
			get { return "rows"; }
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

		#region WillParameterAlwaysBeDereferenced

		internal override bool WillParameterAlwaysBeDereferenced( int parameterIndex )
		{
			if ( parameterIndex == 0 )
				return false;

			return base.WillParameterAlwaysBeDereferenced( parameterIndex );
		} 
		#endregion //WillParameterAlwaysBeDereferenced
	}
}
