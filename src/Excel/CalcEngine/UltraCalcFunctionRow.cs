/*
 * Returns the one-based row numbers covered by a reference, or by the formula's own cell when
 * called with no argument, as an array shaped like the referenced area. The reference's context is
 * tried as a single cell, then a single region, then a list of regions. An unresolvable or
 * multi-area reference comes back as a 1-by-1 array holding a sentinel that Evaluate turns into
 * #REF!.
 */
using Infragistics.Excel.FormulaUtilities;
using Infragistics.Excel.FormulaUtilities.CalcEngine;

namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFunctionRow : BuiltInFunctionBase
	{
		#region Private Members

		/// <summary>
		/// Row numbers are at least 1, so -1 in the first cell of a result cannot be a real row and
		/// marks a failed lookup.
		/// </summary>
		private const int ReferenceErrorIndex = -1;

		#endregion Private Members

		#region Evaluate

		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			// get the rows that the specified reference addresses
			int[,] rows;

			// get the reference from the stack
			if ( argumentCount == 0 )
			{
				// take the row from the formula cell itself
				rows = GetRowNumbersFromReference( numberStack.FormulaOwner );
			}
			else
			{
				// get the reference
				ExcelCalcValue calcValue = numberStack.Pop();

				// errorprop
				if ( !calcValue.IsReference )
				{
					// A non-reference argument passes its own error through and otherwise gives
					// #VALUE!, since a plain value has no row.
					if ( calcValue.IsError )
						return calcValue;

					return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Value ) ); 
				}

				rows = GetRowNumbersFromReference( calcValue.ToReference() ); 
			}

			if ( rows[ 0, 0 ] == ReferenceErrorIndex )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Reference ) ); 

			int width = rows.GetLength( 0 );
			int height = rows.GetLength( 1 );
			// The result keeps the width-by-height layout of the row numbers, so a single cell
			// still yields a 1-by-1 array.
			ExcelCalcValue[,] returnValue = new ExcelCalcValue[ width, height ];

			for ( int j = 0; j < height; j ++ )
			{
				for ( int i = 0; i < width; i ++ )
				{
					returnValue[ i, j ] = new ExcelCalcValue( rows[ i, j ] );
				}
			}

			return new ExcelCalcValue( returnValue ); 
		} 

		private static int[,] GetRowNumbersFromReference( IExcelCalcReference reference )
		{
			// treat it like a single cell first
			IWorksheetCell cell = reference.Context as IWorksheetCell;

			if ( cell != null )
			{
				// A cell's RowIndex is zero-based, so 1 is added to get the worksheet row number.
				int[,] testCellResult = new int[ 1, 1 ];
				testCellResult[ 0, 0 ] = cell.RowIndex + 1; 
				return testCellResult;
			}

			// treat it like a single region next
			WorksheetRegion region = reference.Context as WorksheetRegion;

			if ( region != null )
			{
				return GetRowNumbersFromRegion( region );
			}

			// finally treat it like a region group
			System.Collections.Generic.List<WorksheetRegion> regions = reference.Context as System.Collections.Generic.List<WorksheetRegion>;

			if ( regions != null )
			{
				// Only a group with exactly one region is accepted; any other count, including an
				// empty list, yields the sentinel.
				if ( regions.Count != 1 )
				{
					int[,] emptyResult = new int[ 1, 1 ];
					emptyResult[ 0, 0 ] = ReferenceErrorIndex; 
					return emptyResult;
				}

				return GetRowNumbersFromRegion( regions[ 0 ] ); 
			}

			// the reference could not be resolved
			int[,] failedResult = new int[ 1, 1 ];
			failedResult[ 0, 0 ] = ReferenceErrorIndex; 
			return failedResult;
		}

		private static int[,] GetRowNumbersFromRegion( WorksheetRegion region )
		{
			// Every column of the region repeats the same row numbers: a region two cells wide and
			// three high starting at zero-based row 4 gives two columns of 5, 6, 7.
			int[,] returnValue = new int[ region.Width, region.Height ];

			for ( int j = 0; j < region.Height; j++ )
			{
				for ( int i = 0; i < region.Width; i++ )
				{
					returnValue[ i, j ] = region.FirstRow + j + 1;
				}
			}

			return returnValue;
		} 
		#endregion //Evaluate

		#region Name

		public override string Name
		{
			get { return "row"; }
		} 
		#endregion //Name

		#region MinArgs

		public override int MinArgs
		{
			get { return 0; }
		} 
		#endregion //MinArgs

		#region MaxArgs

		public override int MaxArgs
		{
			get { return 1; }
		} 
		#endregion //MaxArgs

		#region WillParameterAlwaysBeDereferenced

		/// <summary>
		/// Index 0 is the argument Evaluate requires to be a reference, and it is reported as not
		/// always dereferenced; other indexes defer to the base class.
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
