/*
 * Turns reference text into a live reference, parsing it relative to the cell, worksheet and
 * workbook of the formula being evaluated, in A1 or R1C1 style.
 */
using Infragistics.Excel.FormulaUtilities.CalcEngine;

namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFunctionIndirect : BuiltInFunctionBase
	{
		#region Evaluate

		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcValue formulaTextOrCellReferenceValue1 = null;

			// The optional style flag is on top of the stack when given, so it is popped before
			// the text.
			if ( argumentCount == 2 )
				formulaTextOrCellReferenceValue1 = numberStack.Pop();

			ExcelCalcValue formulaTextOrCellReferenceValue = numberStack.Pop();

			// 1) errorprop
			if ( formulaTextOrCellReferenceValue.IsError )
				return formulaTextOrCellReferenceValue;

			if ( formulaTextOrCellReferenceValue1 != null && formulaTextOrCellReferenceValue1.IsError )
				return formulaTextOrCellReferenceValue1;

			string stringReferenceToIndirect = formulaTextOrCellReferenceValue.ToString();

			// Only an explicit false selects R1C1 parsing; an omitted flag or a true one means A1.
			CellReferenceMode mode = ( formulaTextOrCellReferenceValue1 != null && !formulaTextOrCellReferenceValue1.ToBoolean() ) ? CellReferenceMode.R1C1 : CellReferenceMode.A1;


			ExcelRefBase contextReference = UltraCalcEngine.GetResolvedReference( numberStack.FormulaOwner ) as ExcelRefBase;

			// Without a resolvable owner reference there is no context to parse against, so the
			// result is a reference error.
			if ( contextReference == null )
				return new ExcelCalcValue( ExcelReferenceError.Instance );

			IExcelCalcReference reference = CalcUtilities.GetReference( stringReferenceToIndirect,
																		contextReference.Cell,
																		contextReference.Worksheet,
																		contextReference.Workbook,
																		mode );

			// A parse failure comes back as UltraCalcReferenceError and is swapped for
			// ExcelReferenceError.Instance, the same value returned above for a missing context.
			if ( reference is UltraCalcReferenceError )
				reference = ExcelReferenceError.Instance;

			return new ExcelCalcValue( reference );
		} 
		#endregion //Evaluate

		#region Name

		public override string Name
		{
			get { return "indirect"; }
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
			get { return 2; }
		} 
		#endregion //MaxArgs
	}
}
