/*
 * Returns one element of an array, or of one area of a multi-area reference, picked by one-based
 * row, column and area numbers. Out-of-range picks give #REF! and string or boolean input gives
 * #VALUE!.
 */
using Infragistics.Excel.FormulaUtilities.CalcEngine;

namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFunctionIndex : BuiltInFunctionBase
	{
		#region Evaluate

		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcValue areaNumValue = null;
			
			// Optional trailing arguments sit on top of the stack, so they are popped first and
			// only when present.
			if ( argumentCount == 4 )
				areaNumValue = numberStack.Pop();

			ExcelCalcValue columnValue = null;

			if ( argumentCount >= 3 )
				columnValue = numberStack.Pop();

			ExcelCalcValue rowValue = numberStack.Pop();
			ExcelCalcValue arrayValue = numberStack.Pop();

			// errorprop
			if ( !arrayValue.IsReference && arrayValue.IsError )
				return arrayValue;

			if ( rowValue.IsError )
				return rowValue;

			if ( columnValue != null && columnValue.IsError )
				return columnValue;

			if ( areaNumValue != null && areaNumValue.IsError )
				return areaNumValue;

			// A lone string or boolean has no cells to index, so it yields #VALUE!.
			if ( arrayValue.IsString || arrayValue.IsBoolean )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Value ) );


			// Row, column and area numbers become zero-based indexes, and an omitted column or
			// area counts as 1, that is, index 0.
			int row = rowValue.ToInt32() - 1;
			int column = columnValue != null ? columnValue.ToInt32() : 1;
			column--;

			int regionIndex = areaNumValue != null ? areaNumValue.ToInt32() : 1;
			regionIndex--;

			ExcelCalcValue[][,] arrayGroup = arrayValue.ToArrayGroup();

			// An area number beyond the number of areas in the reference gives #REF!.
			if ( arrayGroup.Length <= regionIndex )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Reference ) );

			ExcelCalcValue[,] resolvedReferenceArray = arrayGroup[ regionIndex ];

			// The first array dimension is treated as the width and indexed by column, the second
			// as the height and indexed by row.
			int width = resolvedReferenceArray.GetLength( 0 );
			int height = resolvedReferenceArray.GetLength( 1 );

			// With only a row number, a range one row high and several wide takes that number as a
			// column: INDEX over a 1-by-5 row with 3 becomes column index 2, row index 0. A range
			// both wider and higher than one cell gives #REF!.
			if ( columnValue == null )
			{
				if ( width > 1 )
				{
					// look in the row
					if ( height == 1 )
					{
						// swap row and column indeces
						int tmp = column;
						column = row;
						row = tmp;
					}
					else
					{
						// error because we are specifying only 1 index when we have a 2-D array
						return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Reference ) );
					}
				}
			}

			if ( width <= column || height <= row )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Reference ) );

			return resolvedReferenceArray[ column, row ];
		} 
		#endregion //Evaluate

		#region Name

		public override string Name
		{
			get { return "index"; }
		} 
		#endregion //Name

		#region MinArgs

		public override int MinArgs
		{
			get { return 2; }
		} 
		#endregion //MinArgs

		#region MaxArgs

		public override int MaxArgs
		{
			get { return 4; }
		} 
		#endregion //MaxArgs

		#region WillParameterAlwaysBeDereferenced

		/// <summary>
		/// The array parameter at index 0 is reported as not always dereferenced, so it can arrive
		/// as a reference and be split into its areas by ToArrayGroup. Other indexes defer to the
		/// base class.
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
