/*
 * Builds a new worksheet range by shifting a single-area reference by a number of rows and columns
 * and optionally resizing it. It returns the cached region's calc reference, so the result stays a
 * reference. Any step that would leave the sheet or produce an empty size ends in #REF!, and
 * non-reference or multi-area input ends in #VALUE!.
 */
using Infragistics.Excel.FormulaUtilities.CalcEngine;

namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFunctionOffset : BuiltInFunctionBase
	{
		#region Evaluate

		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			// Width and height are the optional trailing arguments and sit on top of the stack, so
			// they are popped first and only when supplied.
			ExcelCalcValue widthValue = null;

			if ( argumentCount == 5 )
				widthValue = numberStack.Pop();

			ExcelCalcValue heightValue = null;

			if ( argumentCount >= 4 )
				heightValue = numberStack.Pop();

			ExcelCalcValue columnsValue = numberStack.Pop();
			ExcelCalcValue rowsValue = numberStack.Pop();
			// The reference is popped through the Pop(false) overload and must still be a
			// reference to pass the IsReference test below.
			ExcelCalcValue referenceValue = numberStack.Pop( false );


			// errorprop
			if ( !referenceValue.IsReference && referenceValue.IsError)
				return referenceValue;

			if ( rowsValue.IsError )
				return rowsValue;

			if ( columnsValue.IsError )
				return columnsValue;

			if ( heightValue != null && heightValue.IsError )
				return heightValue;

			if ( widthValue != null && widthValue.IsError )
				return widthValue;

			if ( !referenceValue.IsReference )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Value ) );

			IExcelCalcFormula resolvedFormula = numberStack.FormulaOwner.Formula;

			RegionGroupCalcReference contextReference = RegionGroupCalcReference.FromReference( referenceValue.ToReference(), resolvedFormula );

			// A reference made of several areas has no single origin to offset from, so it yields
			// #VALUE!.
			if ( contextReference.Regions.Count != 1 )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Value ) );

			WorksheetRegion reference = contextReference.Regions[ 0 ];

			int deltaRows = rowsValue.ToInt32();
			int deltaColumns = columnsValue.ToInt32();

			// An omitted height or width defaults to the source region's own size. OFFSET(B2:C3,
			// 2, 1), with zero-based first row 1 and first column 1, yields first row 3, first
			// column 2, last row 4 and last column 3, which is the range C4:D5.
			int height = heightValue != null ? heightValue.ToInt32() : reference.Height;
			int width = widthValue != null ? widthValue.ToInt32() : reference.Width;

			// Zero or negative sizes cannot describe a range.
			if ( height <= 0 || width <= 0 )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Reference ) );

			int firstRow = reference.FirstRow + deltaRows;
			int firstColumn = reference.FirstColumn + deltaColumns;

			// if either of the first references is negative then we return a ref error
			if ( firstColumn < 0 || firstRow < 0 )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Reference ) );

			int lastRow = firstRow + height - 1;
			int lastColumn = firstColumn + width - 1;

			Workbook workbook = reference.Worksheet.Workbook;
			
			if (workbook != null)
			{
				// MaxRowCount and MaxColumnCount are counts, so the last valid zero-based index is
				// one less. This bound is only checked when the region's worksheet has a workbook.
				int maxRows = workbook.MaxRowCount - 1;
				int maxColumns = workbook.MaxColumnCount - 1;

				if (maxRows < lastRow || maxColumns < lastColumn)
					return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Reference));
			}

			WorksheetRegion resolvedReference = reference.Worksheet.GetCachedRegion( firstRow, firstColumn, lastRow, lastColumn );

			return new ExcelCalcValue( resolvedReference.CalcReference );
		} 
		#endregion //Evaluate

		#region Name

		public override string Name
		{
			get { return "offset"; }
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
			get { return 5; }
		} 
		#endregion //MaxArgs

		#region WillParameterAlwaysBeDereferenced

		/// <summary>
		/// Parameter 0, the reference, is reported as not always dereferenced; every other index
		/// defers to the base class.
		/// </summary>
		internal override bool WillParameterAlwaysBeDereferenced( int parameterIndex )
		{
			if ( parameterIndex == 0 )
				return false;

			return base.WillParameterAlwaysBeDereferenced( parameterIndex );
		} 
		#endregion //WillParameterAlwaysBeDereferenced
	}
}
