/*
 * Implements a function that returns the 1-based column numbers of a reference, or of the
 * formula's owning location when called with no argument. GetColumnNumbersFromReference handles a
 * single cell, a region, or a list holding exactly one region. Any other context gives a 1x1 array
 * holding -1, which Evaluate turns into #REF!. Result arrays are indexed [column, row], with a
 * region's width by height.
 */
using System.Collections.Generic;

namespace Infragistics.Excel.CalcEngine
{
	class UltraCalcFunctionColumn : BuiltInFunctionBase
	{
		/// <summary>
		/// The marker goes in [0,0], and real column numbers start at 1, so it cannot be mistaken
		/// for a result.
		/// </summary>
		private const int ReferenceErrorIndex = -1;

		public override string Name
		{
			get { return "column"; }
		}

		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			int[,] columnNumbers;
			// With no argument, the formula owner supplies the reference whose columns are
			// reported.
			if ( argumentCount == 0 )
			{
				columnNumbers = GetColumnNumbersFromReference( numberStack.FormulaOwner );
			}
			else
			{
				ExcelCalcValue argValue = numberStack.Pop();

				if ( !argValue.IsReference )
				{
					if ( argValue.IsError )
						return argValue;
					else
						return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Value ) );
				}

				columnNumbers = GetColumnNumbersFromReference( argValue.ToReference() );
			}

			// Only the first element is checked because the error marker is only ever returned as
			// a 1x1 array.
			if ( columnNumbers[0, 0] == ReferenceErrorIndex )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Reference ) );

			int width = columnNumbers.GetLength( 0 );
			int height = columnNumbers.GetLength( 1 );

			ExcelCalcValue[,] resultsArray = new ExcelCalcValue[width, height];
			for ( int row = 0; row < height; row++ )
			{
				for ( int column = 0; column < width; column++ )
				{
					resultsArray[column, row] = new ExcelCalcValue( columnNumbers[column, row] );
				}
			}
			
			return new ExcelCalcValue( resultsArray );
		}

		public override int MinArgs
		{
			get { return 0; }
		}

		public override int MaxArgs
		{
			get { return 1; }
		}

		/// <summary>
		/// Leaving the first parameter undereferenced lets Evaluate see a reference and read its
		/// cell or region context.
		/// </summary>
		internal override bool WillParameterAlwaysBeDereferenced( int parameterIndex )
		{
			if ( parameterIndex == 0 )
				return false;

			return base.WillParameterAlwaysBeDereferenced( parameterIndex );
		}

		// PRIVATE METHODS
		private static int[,] GetColumnNumbersFromReference( IExcelCalcReference reference )
		{
			IWorksheetCell cell = reference.Context as IWorksheetCell;
			if ( cell != null )
			{
				int[,] value = new int[1, 1];
				value[0, 0] = cell.ColumnIndex + 1;
				return value;
			}

			WorksheetRegion region = reference.Context as WorksheetRegion;
			if ( region != null )
			{
				return GetColumnNumbersFromRegion( region );
			}

			// A region list of any count other than one gives the error marker and so #REF!.
			List<WorksheetRegion> regions = reference.Context as List<WorksheetRegion>;
			if ( regions != null )
				return regions.Count == 1 ? GetColumnNumbersFromRegion( regions[0] ) : new int[,] { { ReferenceErrorIndex } };

			return new int[,] { { ReferenceErrorIndex } };
		}

		/// <summary>
		/// Every row repeats the same numbers: a region whose first column index is 2, with width
		/// 3, gives 3, 4, 5 in each row.
		/// </summary>
		private static int[,] GetColumnNumbersFromRegion( WorksheetRegion region )
		{
			int[,] rowNumbersArray = new int[region.Width, region.Height];

			for ( int row = 0; row < region.Height; row++ )
			{
				for ( int column = 0; column < region.Width; column++ )
				{
					rowNumbersArray[column, row] = region.FirstColumn + 1 + column;
				}
			}
			return rowNumbersArray;
		}
	}
}
