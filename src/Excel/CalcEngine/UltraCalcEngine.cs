/*
 * Supports the calculation engine. A function table is built once by reflection over the assembly.
 * Cells and rectangular regions are wrapped as calc references that compare by their upper-cased
 * absolute names. Address text such as "Sheet2!A1:B3" is resolved to a cell or region reference.
 * Values are converted both ways between cell form and calc form: CellCalcReference.Value reads
 * through ToCalcValue and writes its result through FromCalcValue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Infragistics.Excel.FormulaUtilities.CalcEngine;

namespace Infragistics.Excel.CalcEngine
{
	#region UltraCalcEngine

	/// <summary>
	/// The calculation engine's shared services: the table of built-in functions and reference comparison.
	/// </summary>
	internal class UltraCalcEngine
	{
		/// <summary>
		/// Creates one instance of every built-in function class, keyed by lower-case name.
		/// </summary>
		internal static Dictionary<string, ExcelCalcFunction> CreateBuiltInFunctions()
		{
			// Keys ignore case ordinally, so a lookup for "sum" finds a function named "SUM".
			Dictionary<string, ExcelCalcFunction> functions = new Dictionary<string, ExcelCalcFunction>( StringComparer.OrdinalIgnoreCase );
			// Only types in the assembly that declares UltraCalcEngine are scanned; function
			// classes in any other assembly never enter the table.
			foreach ( Type type in typeof( UltraCalcEngine ).Assembly.GetTypes() )
			{
				if ( type.IsAbstract || typeof( BuiltInFunctionBase ).IsAssignableFrom( type ) == false )
					continue;

				// GetConstructor(Type.EmptyTypes) finds only public parameterless constructors;
				// without this check Activator.CreateInstance would throw for such types and abort
				// the whole scan.
				if ( type.GetConstructor( Type.EmptyTypes ) == null )
					continue;

				ExcelCalcFunction function = (ExcelCalcFunction)Activator.CreateInstance( type );
				// When two classes report the same name, ignoring case, the first one met is kept
				// and the later one is dropped instead of making Add throw. GetTypes returns types
				// in no specified order, so which one is kept is not fixed.
				if ( functions.ContainsKey( function.Name ) == false )
					functions.Add( function.Name, function );
			}
			return functions;
		}

		/// <summary>
		/// Two nulls are equal and one null is not; the same instance is equal; otherwise the
		/// references are equal when their NormalizedAbsoluteName texts match ignoring case. For
		/// example, 'Sheet1'!a1 matches 'SHEET1'!A1.
		/// </summary>
		internal static bool CompareReferences( IExcelCalcReference x, IExcelCalcReference y )
		{
			if ( x == null || y == null )
				return x == y;

			if ( object.ReferenceEquals( x, y ) )
				return true;

			return String.Equals( x.NormalizedAbsoluteName, y.NormalizedAbsoluteName, StringComparison.OrdinalIgnoreCase );
		}

		internal static IExcelCalcReference GetResolvedReference( IExcelCalcReference reference )
		{
			return GetResolvedReference( reference, true );
		}

		/// <summary>
		/// Only one level is unwrapped: if UnderlyingReference is itself a FormulaReference, it is
		/// returned as is. Any other reference, or a false flag, returns the input unchanged.
		/// </summary>
		internal static IExcelCalcReference GetResolvedReference( IExcelCalcReference reference, bool resolveFormulaReferences )
		{
			FormulaReference formulaReference = reference as FormulaReference;
			if ( formulaReference != null && resolveFormulaReferences )
				return formulaReference.UnderlyingReference;

			return reference;
		}
	}

	#endregion // UltraCalcEngine

	#region UltraCalcFormulaBase

	/// <summary>
	/// A formula known to the calculation: its owner and the references it uses.
	/// </summary>
	internal abstract class UltraCalcFormulaBase : IExcelCalcFormula
	{
		private IExcelCalcReference baseReference;
		/// <summary>
		/// Starts at -1 and changes only through the DependancySortNumber setter.
		/// </summary>
		private int dependancySortNumber = -1;

		protected UltraCalcFormulaBase( IExcelCalcReference baseReference )
		{
			this.baseReference = baseReference;
		}

		public IExcelCalcReference BaseReference
		{
			get { return this.baseReference; }
		}

		internal ReferenceHolder BaseReferenceHolder
		{
			// Each access builds a new ReferenceHolder that pairs the base reference with this
			// formula, so two reads give two distinct holder objects.
			get { return new ReferenceHolder( this.baseReference, this ); }
		}

		internal int DependancySortNumber
		{
			get { return this.dependancySortNumber; }
			set { this.dependancySortNumber = value; }
		}

		public abstract string FormulaString { get; }

		internal abstract IEnumerable<IExcelCalcReference> AllReferences { get; }

		/// <summary>
		/// Defaults for derived formulas: not an array formula, and no token list (null).
		/// </summary>
		internal virtual bool IsArrayFormula
		{
			get { return false; }
		}

		internal virtual IEnumerable<UltraCalcFormulaToken> Tokens
		{
			get { return null; }
		}
	}

	#endregion // UltraCalcFormulaBase

	#region HashSet

	/// <summary>
	/// A set of objects compared by Equals.
	/// </summary>
	internal class HashSet : IEnumerable
	{
		/// <summary>
		/// Each item is both key and value, so membership follows the items' Equals and
		/// GetHashCode. Adding an item already present overwrites it and leaves Count unchanged. A
		/// null item makes Hashtable throw.
		/// </summary>
		private Hashtable table = new Hashtable();

		internal void Add( object item )
		{
			this.table[ item ] = item;
		}

		internal void Remove( object item )
		{
			this.table.Remove( item );
		}

		internal bool Exists( object item )
		{
			return this.table.ContainsKey( item );
		}

		internal int Count
		{
			get { return this.table.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			// Items come back in hash-table order, not in the order they were added.
			return this.table.Keys.GetEnumerator();
		}
	}

	#endregion // HashSet

	#region Formula token interfaces

	internal enum UltraCalcFormulaTokenType
	{
		Value,
		Function,
	}

	internal enum UltraCalcOperatorFunction
	{
		Add,
		Subtract,
		Multiply,
		Divide,
		Exponent,
		Concatenate,
		Equal,
		NotEqual,
		LessThan,
		LessThanOrEqual,
		GreaterThan,
		GreaterThanOrEqual,
		UnaryMinus,
		UnaryPlus,
		Percent,
	}

	internal interface IUltraCalcFormulaToken
	{
		UltraCalcFormulaTokenType Type { get; }
	}

	internal interface IUltraCalcValueToken : IUltraCalcFormulaToken
	{
		ExcelCalcValue Value { get; }
	}

	internal interface IUltraCalcFunctionToken : IUltraCalcFormulaToken
	{
		string FunctionName { get; }
		int ArgumentCount { get; }
		UltraCalcOperatorFunction? FunctionOperator { get; }
	}

	#endregion // Formula token interfaces

	#region CellCalcReference

	/// <summary>
	/// A reference to one cell.
	/// </summary>
	internal class CellCalcReference : ExcelRefBase
	{
		private WorksheetCell cell;

		internal CellCalcReference( WorksheetCell cell )
		{
			this.cell = cell;
		}

		internal override WorksheetCell Cell
		{
			get { return this.cell; }
		}

		internal override Worksheet Worksheet
		{
			get { return this.cell.Worksheet; }
		}

		public override object Context
		{
			get { return this.cell; }
		}

		public override IExcelCalcFormula Formula
		{
			get
			{
				Formula formula = this.cell.Formula;
				// A new ExcelCalcFormula wrapper is built on every read; a cell without a formula
				// gives null.
				return formula == null ? null : new ExcelCalcFormula( this, formula, this.cell.Worksheet.Workbook );
			}
		}

		public override string AbsoluteName
		{
			// The sheet name is wrapped in single quotes, so for sheet Sheet1 and cell text B2 the
			// result is 'Sheet1'!B2.
			get { return WorkbookReferenceName( this.cell.Worksheet ) + "!" + this.cell.ToString(); }
		}

		public override string ElementName
		{
			get { return this.cell.ToString(); }
		}

		public override string NormalizedAbsoluteName
		{
			// Upper-casing with the invariant culture gives CompareReferences one spelling per
			// cell, whatever the casing of the sheet name.
			get { return this.AbsoluteName.ToUpperInvariant(); }
		}

		public override ExcelCalcValue Value
		{
			get { return new ExcelCalcValue( CalcUtilities.ToCalcValue( this.cell.Value ) ); }
			// A result is stored into LastCalculatedValue, not Value, after FromCalcValue reduces
			// arrays to their first element and widens numbers to double.
			set { this.cell.LastCalculatedValue = CalcUtilities.FromCalcValue( value ); }
		}

		public override IExcelCalcReference CreateReference( string inReference )
		{
			return null;
		}

		public override bool ContainsReference( IExcelCalcReference inReference )
		{
			return UltraCalcEngine.CompareReferences( this, inReference );
		}

		/// <summary>
		/// For a single cell, a subset can only be the same cell, which is what ContainsReference
		/// tests.
		/// </summary>
		public override bool IsSubsetReference( IExcelCalcReference inReference )
		{
			return this.ContainsReference( inReference );
		}

		internal static string WorkbookReferenceName( Worksheet worksheet )
		{
			return "'" + worksheet.Name + "'";
		}
	}

	#endregion // CellCalcReference

	#region RegionCalcReference

	/// <summary>
	/// A reference to a block of cells; enumerates the cells that exist in it.
	/// </summary>
	internal class RegionCalcReference : ExcelRefBase, IExcelCalcReferenceCollection
	{
		private WorksheetRegion region;

		internal RegionCalcReference( WorksheetRegion region )
		{
			this.region = region;
		}

		internal WorksheetRegion Region
		{
			get { return this.region; }
		}

		internal override WorksheetCell Cell
		{
			get { return this.region.TopLeftCell; }
		}

		internal override Worksheet Worksheet
		{
			get { return this.region.Worksheet; }
		}

		public override object Context
		{
			get { return this.region; }
		}

		public override string AbsoluteName
		{
			get { return CellCalcReference.WorkbookReferenceName( this.region.Worksheet ) + "!" + this.region.ToString(); }
		}

		public override string ElementName
		{
			get { return this.region.ToString(); }
		}

		public override string NormalizedAbsoluteName
		{
			get { return this.AbsoluteName.ToUpperInvariant(); }
		}

		public override bool IsEnumerable
		{
			get { return true; }
		}

		public override IExcelCalcReferenceCollection References
		{
			get { return this; }
		}

		public override ExcelCalcValue Value
		{
			// A region used as a single value takes the value of its top-left cell.
			get { return new ExcelCalcValue( this.region.TopLeftCell.CalcReference.Value ); }
		}

		public override IExcelCalcReference CreateReference( string inReference )
		{
			return null;
		}

		public override bool ContainsReference( IExcelCalcReference inReference )
		{
			CellCalcReference cellReference = inReference as CellCalcReference;
			// A cell is inside when it is on the same worksheet and its row and column lie within
			// the inclusive bounds. For a region with rows 1 to 3 and columns 1 to 3, a cell at
			// row 2, column 3 is contained. Any other reference, including a smaller region, falls
			// back to name equality, so a region is never reported as containing a different
			// region.
			if ( cellReference != null )
			{
				WorksheetCell cell = cellReference.Cell;
				return cell.Worksheet == this.region.Worksheet &&
					this.region.FirstRow <= cell.RowIndex && cell.RowIndex <= this.region.LastRow &&
					this.region.FirstColumn <= cell.ColumnIndex && cell.ColumnIndex <= this.region.LastColumn;
			}
			return UltraCalcEngine.CompareReferences( this, inReference );
		}

		public override bool IsSubsetReference( IExcelCalcReference inReference )
		{
			return this.ContainsReference( inReference );
		}

		internal ExcelCalcValue[ , ] ToArray()
		{
			// The bounds are inclusive, hence the +1: rows 2 to 4 give 3 rows.
			int rows = this.region.LastRow - this.region.FirstRow + 1;
			int columns = this.region.LastColumn - this.region.FirstColumn + 1;
			ExcelCalcValue[ , ] result = new ExcelCalcValue[ rows, columns ];
			for ( int r = 0; r < rows; r++ )
			{
				WorksheetRow row = this.region.Worksheet.Rows.GetIfCreated( this.region.FirstRow + r );
				for ( int c = 0; c < columns; c++ )
				{
					WorksheetCell cell = row == null ? null : row.Cells.GetIfCreated( this.region.FirstColumn + c );
					// Missing rows and cells become null values, so the array always has the full
					// size of the region.
					result[ r, c ] = cell == null ? new ExcelCalcValue( null ) : cell.CalcReference.Value;
				}
			}
			return result;
		}

		/// <summary>Enumerates references to the cells of the region that exist, row by row.</summary>
		public IEnumerator GetEnumerator()
		{
			// Unlike ToArray, missing rows, rows without cells and missing cells yield nothing, so
			// the enumeration can hold fewer items than the region has cells.
			for ( int r = this.region.FirstRow; r <= this.region.LastRow; r++ )
			{
				WorksheetRow row = this.region.Worksheet.Rows.GetIfCreated( r );
				if ( row == null || row.HasCells == false )
					continue;

				for ( int c = this.region.FirstColumn; c <= this.region.LastColumn; c++ )
				{
					WorksheetCell cell = row.Cells.GetIfCreated( c );
					if ( cell != null )
						yield return cell.CalcReference;
				}
			}
		}
	}

	#endregion // RegionCalcReference
}

namespace Infragistics.Excel.FormulaUtilities.CalcEngine
{
	using Infragistics.Excel.CalcEngine;

	#region CalcUtilities

	/// <summary>
	/// Conversions between cell values and calculation values.
	/// </summary>
	internal static class CalcUtilities
	{
		internal static Infragistics.Excel.FormulaUtilities.Tokens.TokenClass GetExpectedFormulaResultTokenClass( IExcelCalcReference reference )
		{
			// Every reference gets the Value token class; the argument is not used.
			return Infragistics.Excel.FormulaUtilities.Tokens.TokenClass.Value;
		}

		/// <summary>
		/// Gets the reference a text such as "B2", "$A$1:$C$3" or "Sheet2!A1" stands for, or a
		/// reference error when the text is not a reference.
		/// </summary>
		internal static IExcelCalcReference GetReference( string text, WorksheetCell cell, Worksheet worksheet, Workbook workbook, CellReferenceMode mode )
		{
			// Null or empty text, or no worksheet to resolve against, gives a reference error
			// rather than null.
			if ( String.IsNullOrEmpty( text ) || worksheet == null )
				return new UltraCalcReferenceError( text, null );

			string address = text.Trim();
			// The last '!' splits the text, so a sheet name containing '!' stays whole. Quotes are
			// trimmed from both ends: "'My Sheet'!A1" gives the sheet My Sheet and the address A1.
			int bang = address.LastIndexOf( '!' );
			if ( bang >= 0 )
			{
				string sheetName = address.Substring( 0, bang ).Trim( '\'' );
				address = address.Substring( bang + 1 );
				worksheet = null;
				// The loop does not stop at the first match, so when several names match under
				// current-culture case folding, the last one wins.
				foreach ( Worksheet candidate in workbook.Worksheets )
				{
					if ( String.Equals( candidate.Name, sheetName, StringComparison.CurrentCultureIgnoreCase ) )
						worksheet = candidate;
				}
				if ( worksheet == null )
					return new UltraCalcReferenceError( text, null );
			}

			// One part gives a cell and two parts give a region; three or more parts, or a part
			// that does not parse, give a reference error.
			string[] parts = address.Split( ':' );
			Infragistics.Excel.FormulaUtilities.CellAddress first;
			if ( Infragistics.Excel.FormulaUtilities.FormulaParser.TryParseCellAddress( parts[ 0 ], out first ) == false )
				return new UltraCalcReferenceError( text, null );

			if ( parts.Length == 1 )
				return GetCellReference( worksheet, first.Row, first.Column );

			Infragistics.Excel.FormulaUtilities.CellAddress last;
			if ( parts.Length != 2 || Infragistics.Excel.FormulaUtilities.FormulaParser.TryParseCellAddress( parts[ 1 ], out last ) == false )
				return new UltraCalcReferenceError( text, null );

			// Min and Max put the corners in order, so "C3:A1" resolves to the same region as
			// "A1:C3".
			return new RegionCalcReference( worksheet.GetCachedRegion(
				Math.Min( first.Row, last.Row ), Math.Min( first.Column, last.Column ),
				Math.Max( first.Row, last.Row ), Math.Max( first.Column, last.Column ) ) );
		}

		/// <summary>
		/// Gets the reference of a cell without creating the cell or its row: an absent cell stands
		/// as an empty cell of the worksheet.
		/// </summary>
		internal static IExcelCalcReference GetCellReference( Worksheet worksheet, int rowIndex, int columnIndex )
		{
			WorksheetRow row = worksheet.Rows.GetIfCreated( rowIndex );
			WorksheetCell cell = row == null ? null : row.Cells.GetIfCreated( columnIndex );
			// The column index is cast to short for the WorksheetCell constructor.
			return ( cell ?? new WorksheetCell( worksheet, rowIndex, (short)columnIndex ) ).CalcReference;
		}

		internal static ExcelCalcValue CreateExcelCalcValue( object value )
		{
			return new ExcelCalcValue( CalcUtilities.ToCalcValue( value ) );
		}

		/// <summary>
		/// Gets the value a cell value stands for in a calculation: text for formatted text, the
		/// error value for an error.
		/// </summary>
		internal static object ToCalcValue( object value )
		{
			// FormattedString becomes its plain text and ErrorValue becomes its calc error value;
			// every other value passes through unchanged.
			if ( value is FormattedString )
				return value.ToString();

			ErrorValue error = value as ErrorValue;
			if ( error != null )
				return error.ToCalcErrorValue();

			return value;
		}

		/// <summary>
		/// Gets the cell value a calculation result stands for.
		/// </summary>
		internal static object FromCalcValue( ExcelCalcValue value )
		{
			if ( value == null )
				return null;

			object resolved = value.GetResolvedValue( true );

			// An array result keeps only its top-left element; an empty array gives null.
			if ( value.IsArray )
			{
				ExcelCalcValue[ , ] array = value.ToArray();
				resolved = array.Length > 0 ? array[ 0, 0 ].GetResolvedValue( true ) : null;
			}

			ExcelCalcErrorValue error = resolved as ExcelCalcErrorValue;
			if ( error != null )
				return ErrorValue.FromCalcErrorValue( error );

			// Integral types, float and decimal are converted to double with the invariant
			// culture, so an int 3 is stored as 3.0. Double, string and bool values pass through
			// unchanged.
			if ( resolved is int || resolved is long || resolved is short || resolved is float || resolved is decimal || resolved is byte )
				return Convert.ToDouble( resolved, CultureInfo.InvariantCulture );

			return resolved;
		}
	}

	#endregion // CalcUtilities
}
