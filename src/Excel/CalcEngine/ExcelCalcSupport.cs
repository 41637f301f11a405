/*
 * Supporting types for formula calculation. ExcelRefBase derives the workbook from a reference's
 * worksheet. ExcelCalcFormula pairs a parsed formula with its workbook and lists the cell and area
 * references its tokens resolve to. RegionGroupCalcReference turns a reference's context into a
 * list of worksheet regions. MatrixUtilities turns value arrays into double matrices and computes
 * determinants and inverses. The round and fv functions pop their arguments off the number stack,
 * where the last argument lies on top, and return their result as a new value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Infragistics.Excel.FormulaUtilities;
using Infragistics.Excel.FormulaUtilities.Tokens;

namespace Infragistics.Excel.CalcEngine
{
	#region ExcelRefBase

	/// <summary>
	/// A reference to cells of a worksheet.
	/// </summary>
	internal abstract class ExcelRefBase : RefBase
	{
		internal abstract WorksheetCell Cell { get; }

		internal abstract Worksheet Worksheet { get; }

		internal Workbook Workbook
		{
			// A reference without a worksheet has no workbook either.
			get { return this.Worksheet == null ? null : this.Worksheet.Workbook; }
		}
	}

	#endregion // ExcelRefBase

	#region ExcelReferenceError

	/// <summary>
	/// The reference standing for a reference that cannot be resolved (#REF!).
	/// </summary>
	internal static class ExcelReferenceError
	{
		/// <summary>
		/// One shared instance stands for every unresolvable reference.
		/// </summary>
		internal static readonly IExcelCalcReference Instance = new UltraCalcReferenceError( ExcelCalcErrorCode.Reference );
	}

	#endregion // ExcelReferenceError

	#region ExcelCalcFormula

	/// <summary>
	/// A cell formula as the calculation sees it.
	/// </summary>
	internal class ExcelCalcFormula : UltraCalcFormulaBase
	{
		private Formula formula;
		private Workbook workbook;

		internal ExcelCalcFormula( IExcelCalcReference baseReference, Formula formula, Workbook workbook )
			: base( baseReference )
		{
			this.formula = formula;
			this.workbook = workbook;
		}

		internal Formula Formula
		{
			get { return this.formula; }
		}

		internal Workbook Workbook
		{
			get { return this.workbook; }
		}

		public override string FormulaString
		{
			get { return this.formula.ToString(); }
		}

		internal override IEnumerable<IExcelCalcReference> AllReferences
		{
			get
			{
				// Lazy: tokens are resolved again on each enumeration, and a formula whose owner
				// is not a cell yields nothing.
				IWorksheetCell owner = this.BaseReference.Context as IWorksheetCell;
				if ( owner == null )
					yield break;

				foreach ( FormulaToken token in this.formula.PostfixTokenList )
				{
					// Only reference and area tokens are resolved; any whose calc value is not a
					// reference, such as an error, is skipped.
					if ( token is RefToken || token is AreaToken )
					{
						IExcelCalcReference reference = token.GetCalcValue( this.workbook, owner ) as IExcelCalcReference;
						if ( reference != null )
							yield return reference;
					}
				}
			}
		}
	}

	#endregion // ExcelCalcFormula

	#region RegionGroupCalcReference

	/// <summary>
	/// The regions a reference stands for.
	/// </summary>
	internal class RegionGroupCalcReference
	{
		private List<WorksheetRegion> regions = new List<WorksheetRegion>();

		internal List<WorksheetRegion> Regions
		{
			get { return this.regions; }
		}

		internal static RegionGroupCalcReference FromReference( IExcelCalcReference reference, IExcelCalcFormula formula )
		{
			RegionGroupCalcReference group = new RegionGroupCalcReference();
			// A null reference, or a context that is none of the three forms below, gives an empty
			// group.
			object context = reference == null ? null : reference.Context;

			WorksheetRegion region = context as WorksheetRegion;
			if ( region != null )
			{
				group.regions.Add( region );
				return group;
			}

			WorksheetCell cell = context as WorksheetCell;
			if ( cell != null )
			{
				// A single cell becomes a 1x1 region taken from the worksheet's cache, with the
				// same row and column as start and end.
				group.regions.Add( cell.Worksheet.GetCachedRegion( cell.RowIndex, cell.ColumnIndex, cell.RowIndex, cell.ColumnIndex ) );
				return group;
			}

			List<WorksheetRegion> list = context as List<WorksheetRegion>;
			// The regions are copied, so later changes to the group leave the source list alone.
			if ( list != null )
				group.regions.AddRange( list );

			return group;
		}
	}

	#endregion // RegionGroupCalcReference

	#region MatrixUtilities

	/// <summary>
	/// Matrix arithmetic for the matrix worksheet functions.
	/// </summary>
	internal static class MatrixUtilities
	{
		internal enum NonNumericElementBehavior
		{
			CausesError,
			Ignore,
		}

		/// <summary>
		/// Turns an array of values into numbers. Non-numeric elements give a #VALUE! error, or are
		/// left as NaN when ignored.
		/// </summary>
		internal static double[ , ] ConvertArrayToMatrix( ExcelCalcValue[ , ] array, NonNumericElementBehavior behavior, out ExcelCalcErrorValue error )
		{
			error = null;
			int rows = array.GetLength( 0 );
			int columns = array.GetLength( 1 );
			double[ , ] matrix = new double[ rows, columns ];

			for ( int r = 0; r < rows; r++ )
			{
				for ( int c = 0; c < columns; c++ )
				{
					ExcelCalcValue value = array[ r, c ];
					// GetResolvedValue replaces a single-cell reference by that cell's value.
					object resolved = value == null ? null : value.GetResolvedValue( true );

					// An error in any element ends the conversion at once with that error, even
					// when non-numeric elements are ignored.
					if ( resolved is ExcelCalcErrorValue )
					{
						error = (ExcelCalcErrorValue)resolved;
						return null;
					}

					double number;
					// Only CLR number types count, so text such as "5", booleans, dates and empty
					// cells are non-numeric here.
					bool isNumber = resolved is double || resolved is int || resolved is long || resolved is float || resolved is decimal;
					if ( isNumber && value.ToDouble( out number ) )
					{
						matrix[ r, c ] = number;
						continue;
					}

					if ( behavior == NonNumericElementBehavior.CausesError )
					{
						error = new ExcelCalcErrorValue( ExcelCalcErrorCode.Value );
						return null;
					}

					// Ignored elements become NaN, and any later arithmetic on them also gives
					// NaN.
					matrix[ r, c ] = double.NaN;
				}
			}
			return matrix;
		}

		/// <summary>Gets the determinant of a square matrix by Gaussian elimination.</summary>
		internal static double CalculateDeterminant( double[ , ] matrix, int count )
		{
			// Works on a copy, so the caller's matrix is left unchanged.
			double[ , ] m = (double[ , ])matrix.Clone();
			double determinant = 1;

			for ( int column = 0; column < count; column++ )
			{
				// Partial pivoting: the row with the largest absolute value in this column becomes
				// the pivot row, which limits rounding error.
				int pivot = column;
				for ( int r = column + 1; r < count; r++ )
				{
					if ( Math.Abs( m[ r, column ] ) > Math.Abs( m[ pivot, column ] ) )
						pivot = r;
				}

				// An all-zero column from the diagonal down means the matrix is singular.
				if ( m[ pivot, column ] == 0 )
					return 0;

				if ( pivot != column )
				{
					for ( int c = 0; c < count; c++ )
					{
						double swap = m[ pivot, c ];
						m[ pivot, c ] = m[ column, c ];
						m[ column, c ] = swap;
					}
					// Each row swap flips the sign of the determinant.
					determinant = -determinant;
				}

				// The determinant is the signed product of the pivots. For [[1,2],[3,4]], the rows
				// swap (sign -1) and the pivot 3 gives -3; the second row reduces to [0, 2/3], and
				// -3 × 2/3 = -2.
				determinant *= m[ column, column ];
				for ( int r = column + 1; r < count; r++ )
				{
					double factor = m[ r, column ] / m[ column, column ];
					for ( int c = column; c < count; c++ )
						m[ r, c ] -= factor * m[ column, c ];
				}
			}
			return determinant;
		}

		/// <summary>Gets the inverse of a square matrix by Gauss-Jordan elimination; a singular matrix gives #NUM!.</summary>
		internal static double[ , ] CalculateInverse( double[ , ] matrix, int count, out ExcelCalcErrorValue error )
		{
			error = null;
			double[ , ] m = (double[ , ])matrix.Clone();
			// Starts from the identity. Every row operation is applied to both matrices, so when m
			// becomes the identity, inverse holds the result.
			double[ , ] inverse = new double[ count, count ];
			for ( int i = 0; i < count; i++ )
				inverse[ i, i ] = 1;

			for ( int column = 0; column < count; column++ )
			{
				int pivot = column;
				for ( int r = column + 1; r < count; r++ )
				{
					if ( Math.Abs( m[ r, column ] ) > Math.Abs( m[ pivot, column ] ) )
						pivot = r;
				}

				// Pivots smaller than 1e-15 in magnitude count as zero, which gives #NUM! rather
				// than a huge or infinite result.
				if ( Math.Abs( m[ pivot, column ] ) < 1e-15 )
				{
					error = new ExcelCalcErrorValue( ExcelCalcErrorCode.Num );
					return null;
				}

				for ( int c = 0; c < count; c++ )
				{
					double swap = m[ pivot, c ]; m[ pivot, c ] = m[ column, c ]; m[ column, c ] = swap;
					swap = inverse[ pivot, c ]; inverse[ pivot, c ] = inverse[ column, c ]; inverse[ column, c ] = swap;
				}

				// Scales the pivot row so the pivot becomes 1; e.g. [[2,0],[0,4]] ends as
				// [[0.5,0],[0,0.25]].
				double divisor = m[ column, column ];
				for ( int c = 0; c < count; c++ )
				{
					m[ column, c ] /= divisor;
					inverse[ column, c ] /= divisor;
				}

				// Clears the column in every other row, both above and below the pivot
				// (Gauss-Jordan), so no back substitution is needed.
				for ( int r = 0; r < count; r++ )
				{
					if ( r == column )
						continue;

					double factor = m[ r, column ];
					for ( int c = 0; c < count; c++ )
					{
						m[ r, c ] -= factor * m[ column, c ];
						inverse[ r, c ] -= factor * inverse[ column, c ];
					}
				}
			}
			return inverse;
		}
	}

	#endregion // MatrixUtilities

	#region UltraCalcFunctionRound

	/// <summary>
	/// round(number, digits): rounds half away from zero to the given number of digits.
	/// </summary>
	internal class UltraCalcFunctionRound : BuiltInFunctionBase
	{
		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			// The digits argument was pushed last, so it is popped first.
			ExcelCalcValue digitsValue = numberStack.Pop();
			ExcelCalcValue numberValue = numberStack.Pop();

			// If both arguments are errors, the number's error is returned.
			if ( numberValue.IsError )
				return new ExcelCalcValue( numberValue.ToErrorValue() );
			if ( digitsValue.IsError )
				return new ExcelCalcValue( digitsValue.ToErrorValue() );

			return new ExcelCalcValue( Round( numberValue.ToDouble(), digitsValue.ToInt() ) );
		}

		internal static double Round( double number, int digits )
		{
			if ( digits >= 0 )
				return Math.Round( number, Math.Min( digits, 15 ), MidpointRounding.AwayFromZero );

			// Negative digits round to tens, hundreds and so on: for 1250 with -2, the factor is
			// 100, 12.5 rounds to 13, and the result is 1300.
			double factor = Math.Pow( 10, -digits );
			return Math.Round( number / factor, MidpointRounding.AwayFromZero ) * factor;
		}

		public override string Name { get { return "round"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
	}

	#endregion // UltraCalcFunctionRound

	#region UltraCalcFunctionFV

	/// <summary>
	/// fv(rate, nper, pmt, [pv], [type]): the future value of an annuity.
	/// </summary>
	internal class UltraCalcFunctionFV : BuiltInFunctionBase
	{
		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcValue[] arguments = new ExcelCalcValue[ argumentCount ];
			// Popping from the last index down puts the arguments back in call order.
			for ( int i = argumentCount - 1; i >= 0; i-- )
				arguments[ i ] = numberStack.Pop();

			// The first error in argument order is returned.
			foreach ( ExcelCalcValue argument in arguments )
			{
				if ( argument.IsError )
					return new ExcelCalcValue( argument.ToErrorValue() );
			}

			double rate = arguments[ 0 ].ToDouble();
			double term = arguments[ 1 ].ToDouble();
			double payment = arguments[ 2 ].ToDouble();
			// Omitted pv and type default to 0, so payments fall due at period end.
			double pv = argumentCount > 3 ? arguments[ 3 ].ToDouble() : 0;
			int type = argumentCount > 4 ? arguments[ 4 ].ToInt() : 0;

			return new ExcelCalcValue( CalculateFV( rate, term, payment, pv, type ) );
		}

		internal static double CalculateFV( double rate, double term, double payment, double pv, int type )
		{
			// A zero rate would divide by zero below; the plain sum is used instead, e.g. fv(0,
			// 12, -100) = 1200.
			if ( rate == 0 )
				return -( pv + payment * term );

			double growth = Math.Pow( 1 + rate, term );
			// A nonzero type treats payments as falling due at period start, one extra period of
			// growth. Example: rate 0.1, term 2, payment -100, pv 0 gives growth 1.21 and a result
			// of 210, or 231 with type 1.
			return -( pv * growth + payment * ( 1 + rate * ( type != 0 ? 1 : 0 ) ) * ( growth - 1 ) / rate );
		}

		public override string Name { get { return "fv"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 5; } }
	}

	#endregion // UltraCalcFunctionFV
}
