/*
 * Implements a formula function that builds a cell address string from a 1-based row and column,
 * an optional absolute/relative mode (default 1), an optional A1 flag (default true) and an
 * optional sheet name. Arguments are popped in reverse order, so the last argument passed comes
 * off the stack first. Errors are then checked in argument order. Row and column limits come from
 * the workbook format of the formula owner, and Excel97To2003 is used when no owning formula is
 * available.
 */
using Infragistics.Excel.FormulaUtilities.CalcEngine;
using Infragistics.Excel.FormulaUtilities;

namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFunctionAddress : BuiltInFunctionBase
	{
		public override string Name
		{
			get { return "address"; }
		}

		public override int MinArgs
		{
			get { return 2; }
		}

		public override int MaxArgs
		{
			get { return 5; }
		}

		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			// Optional arguments sit on top of the stack, so the fifth is popped only when all
			// five were passed. Each later optional pop depends on argumentCount in the same way.
			ExcelCalcValue rawValue_sheetName = null;
			if ( argumentCount == 5 )
				rawValue_sheetName = numberStack.Pop();

			ExcelCalcValue rawValue_a1 = null;
			if ( argumentCount >= 4 )
				rawValue_a1 = numberStack.Pop();

			ExcelCalcValue rawValue_absNum = null;
			if ( argumentCount >= 3 )
				rawValue_absNum = numberStack.Pop();

			ExcelCalcValue rawValue_column = numberStack.Pop();
			ExcelCalcValue rawValue_row = numberStack.Pop();

			// Return error if errors are on the stack.
			if ( rawValue_row.IsError )
				return rawValue_row;
			if ( rawValue_column.IsError )
				return rawValue_column;
			if ( rawValue_absNum != null && rawValue_absNum.IsError )
				return rawValue_absNum;
			if ( rawValue_a1 != null && rawValue_a1.IsError )
				return rawValue_a1;
			if ( rawValue_sheetName != null && rawValue_sheetName.IsError )
				return rawValue_sheetName;

			int row = rawValue_row.ToInt32();
			int column = rawValue_column.ToInt32();
			// An omitted absNum defaults to 1 (both parts absolute) and an omitted a1 defaults to
			// true. sheetName stays null when omitted, so no sheet prefix is added.
			int absNum = rawValue_absNum != null ? rawValue_absNum.ToInt32( ) : 1;
			bool a1 = rawValue_a1 != null ? rawValue_a1.ToBoolean() : true;
			string sheetName = rawValue_sheetName != null ? rawValue_sheetName.ToString() : null;

			WorkbookFormat workbookFormat = GetWorkbookFormat( numberStack );
			int maxRowCount = Workbook.GetMaxRowCount( workbookFormat );
			int maxColumnCount = Workbook.GetMaxColumnCount( workbookFormat );

			// Row and column are 1-based, so 0, a negative value or a value past the format's
			// limit yields #VALUE!.
			if ( row < 1 || maxRowCount < row )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Value ) );

			if ( column < 1 || maxColumnCount < column ) 
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Value ) );

			bool isRelativeRow, isRelativeColumn;
			// Mode 1 makes both parts absolute, 2 keeps the row absolute and the column relative,
			// 3 makes the row relative and the column absolute, and 4 makes both relative. Any
			// other value returns #VALUE!.
			switch ( absNum ) 
			{
				case 1:
					isRelativeRow = false; isRelativeColumn = false; break;
				case 2:
					isRelativeRow = false; isRelativeColumn = true; break;
				case 3:
					isRelativeRow = true; isRelativeColumn = false; break;
				case 4:
					isRelativeRow = true; isRelativeColumn = true; break;
				default:
					return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Value ) );
			}

			CellReferenceMode cellReferenceMode = a1 ? CellReferenceMode.A1 : CellReferenceMode.R1C1;
			string result = string.Empty;

			if ( sheetName != null )
				result += Utilities.CreateReferenceString( null, sheetName );

			// Relative parts are raised by one here so that after the -1 below the index passed
			// equals the original 1-based value. For example, relative row 5 passes index 5
			// instead of 4.
			if ( cellReferenceMode == CellReferenceMode.R1C1)
			{
				if ( isRelativeRow )
					row++;
				if ( isRelativeColumn )
					column++;
			}

			// The minus one turns the 1-based inputs into zero-based indices.
			result += CellAddress.GetCellReferenceString( row - 1,	column - 1,	isRelativeRow,	isRelativeColumn, 
														  workbookFormat, null, false,	cellReferenceMode );

			return new ExcelCalcValue( result );
		}

		/// <summary>
		/// Falls back to Excel97To2003 when the stack has no formula owner or its formula is not an
		/// ExcelCalcFormula.
		/// </summary>
		private WorkbookFormat GetWorkbookFormat(ExcelCalcNumberStack numberStack)
		{
			IExcelCalcReference contextReference = numberStack.FormulaOwner;
			if ( contextReference == null )
				return WorkbookFormat.Excel97To2003;
			
			ExcelCalcFormula path = contextReference.Formula as ExcelCalcFormula;
			if ( path == null )
				return WorkbookFormat.Excel97To2003;

			return path.Workbook.CurrentFormat;
		}

	}
}
