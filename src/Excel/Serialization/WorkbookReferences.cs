/*
 * Models the workbooks that formula references can point at, and the defined names each one holds.
 * The base class keeps a list of names per workbook. A name is found by its scope object and its
 * text, and can be created on request. Each subclass turns a worksheet index into a sheet name and
 * into the prefix written before a cell reference, falling back to "#REF!" when the index has no
 * sheet. External workbooks write their book part from the position the serialization manager gave
 * them. BuiltInName supplies the reserved name texts that NamedReferenceBase matches to tell
 * whether a name is built-in.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Infragistics.Excel.Serialization.BIFF8;

namespace Infragistics.Excel.Serialization
{
	#region WorkbookReferenceBase

	/// <summary>
	/// A workbook that formulas can refer to: the workbook itself, another file, or the add-in
	/// functions pseudo-workbook.
	/// </summary>
	internal abstract class WorkbookReferenceBase
	{
		/// <summary>
		/// Holds names of every scope together. Lookups scan the list in order, so only
		/// GetNamedReference guards against adding the same scope and name twice.
		/// </summary>
		private List<NamedReferenceBase> namedReferences = new List<NamedReferenceBase>();

		internal List<NamedReferenceBase> NamedReferences
		{
			get { return this.namedReferences; }
		}

		internal abstract string GetWorksheetName( int worksheetIndex );

		internal abstract string GetWorksheetReferenceString( int worksheetIndex, Dictionary<WorkbookReferenceBase, int> externalReferences );

		/// <summary>
		/// Returns the first entry matching both scope and name. When nothing matches, it returns
		/// null, or appends and returns a new NamedReference if createIfMissing is true. hidden
		/// applies only to a newly created entry; an existing one is returned unchanged.
		/// </summary>
		internal NamedReferenceBase GetNamedReference( string name, object scope, bool hidden, bool createIfMissing )
		{
			foreach ( NamedReferenceBase reference in this.namedReferences )
			{
				// "==" on object compares references, so the scope must be the very same instance.
				// The name test ignores case under the current culture, so "Sales" finds "SALES".
				if ( reference.Scope == scope && String.Equals( reference.Name, name, StringComparison.CurrentCultureIgnoreCase ) )
					return reference;
			}

			if ( createIfMissing == false )
				return null;

			NamedReference created = new NamedReference( name, scope, hidden );
			this.namedReferences.Add( created );
			return created;
		}

		/// <summary>
		/// Quotes the whole name as soon as any character is not a letter, digit, underscore or
		/// period, doubling embedded apostrophes. "Sheet1" stays as is, "Q1 Data" becomes "'Q1
		/// Data'", and "Bob's" becomes "'Bob''s'". An empty name passes through unquoted.
		/// </summary>
		internal static string QuoteWorksheetName( string name )
		{
			foreach ( char c in name )
			{
				if ( char.IsLetterOrDigit( c ) == false && c != '_' && c != '.' )
					return "'" + name.Replace( "'", "''" ) + "'";
			}
			return name;
		}
	}

	#endregion // WorkbookReferenceBase

	#region CurrentWorkbookReference

	/// <summary>
	/// The workbook being worked on, as a target of references.
	/// </summary>
	internal class CurrentWorkbookReference : WorkbookReferenceBase
	{
		private Workbook workbook;

		internal CurrentWorkbookReference( Workbook workbook )
		{
			this.workbook = workbook;
		}

		internal Workbook Workbook
		{
			get { return this.workbook; }
		}

		internal override string GetWorksheetName( int worksheetIndex )
		{
			// An index outside the worksheet collection gives null, which
			// GetWorksheetReferenceString writes as "#REF!".
			if ( worksheetIndex < 0 || this.workbook.Worksheets.Count <= worksheetIndex )
				return null;

			return this.workbook.Worksheets[ worksheetIndex ].Name;
		}

		internal override string GetWorksheetReferenceString( int worksheetIndex, Dictionary<WorkbookReferenceBase, int> externalReferences )
		{
			string name = this.GetWorksheetName( worksheetIndex );
			return name == null ? "#REF!" : WorkbookReferenceBase.QuoteWorksheetName( name );
		}
	}

	#endregion // CurrentWorkbookReference

	#region ExternalWorkbookReference

	/// <summary>
	/// Another workbook file that formulas refer to.
	/// </summary>
	internal class ExternalWorkbookReference : WorkbookReferenceBase
	{
		private string fileName;
		private Workbook targetWorkbook;
		/// <summary>
		/// The position in this list is the worksheet index that references use.
		/// </summary>
		private List<string> worksheetNames = new List<string>();

		internal ExternalWorkbookReference( string fileName, Workbook targetWorkbook )
		{
			this.fileName = fileName;
			this.targetWorkbook = targetWorkbook;
		}

		internal string FileName
		{
			get { return this.fileName; }
		}

		internal List<string> WorksheetNames
		{
			get { return this.worksheetNames; }
		}

		internal override string GetWorksheetName( int worksheetIndex )
		{
			if ( worksheetIndex < 0 || this.worksheetNames.Count <= worksheetIndex )
				return null;

			return this.worksheetNames[ worksheetIndex ];
		}

		internal override string GetWorksheetReferenceString( int worksheetIndex, Dictionary<WorkbookReferenceBase, int> externalReferences )
		{
			string name = this.GetWorksheetName( worksheetIndex );
			if ( name == null )
				return "#REF!";

			int index;
			// If the map gives this workbook a position, the book part is that position plus one,
			// so 0 writes "[1]". Otherwise it is the file name without its directory, so a path
			// ending in "Book2.xls" writes "[Book2.xls]".
			string book = externalReferences != null && externalReferences.TryGetValue( this, out index )
				? ( index + 1 ).ToString()
				: System.IO.Path.GetFileName( this.fileName );

			// Always quoted, unlike current-workbook sheets: "'[1]Sheet1'".
			return "'[" + book + "]" + name.Replace( "'", "''" ) + "'";
		}
	}

	#endregion // ExternalWorkbookReference

	#region AddInFunctionsWorkbookReference

	/// <summary>
	/// The pseudo-workbook that holds the names of add-in functions.
	/// </summary>
	internal class AddInFunctionsWorkbookReference : WorkbookReferenceBase
	{
		internal AddInFunctionsWorkbookReference( WorkbookSerializationManager manager )
		{
		}

		/// <summary>
		/// Holds no worksheets, so every index has no name.
		/// </summary>
		internal override string GetWorksheetName( int worksheetIndex )
		{
			return null;
		}

		internal override string GetWorksheetReferenceString( int worksheetIndex, Dictionary<WorkbookReferenceBase, int> externalReferences )
		{
			return "#REF!";
		}
	}

	#endregion // AddInFunctionsWorkbookReference
}

namespace Infragistics.Excel
{
	#region BuiltInName

	/// <summary>The built-in defined names, stored as one character.</summary>
	internal enum BuiltInName : byte
	{
		ConsolidateArea = 0,
		AutoOpen = 1,
		AutoClose = 2,
		Extract = 3,
		Database = 4,
		Criteria = 5,
		PrintArea = 6,
		PrintTitles = 7,
		Recorder = 8,
		DataForm = 9,
		AutoActivate = 10,
		AutoDeactivate = 11,
		SheetTitle = 12,
		/// <summary>
		/// NameFromBuiltInName handles this value in its default branch, so any number outside the
		/// enum also maps to "_FilterDatabase".
		/// </summary>
		FilterDatabase = 13,
	}

	#endregion // BuiltInName

	#region NamedReferenceBase

	/// <summary>
	/// A defined name: a name standing for a formula, scoped to the workbook or one worksheet.
	/// </summary>
	public abstract class NamedReferenceBase
	{
		private string name;
		private object scope;
		private bool hidden;
		/// <summary>
		/// Never null: the setter turns null into an empty string.
		/// </summary>
		private string comment = string.Empty;
		private Formula formula;

		internal NamedReferenceBase( string name, object scope, bool hidden )
		{
			this.name = name;
			this.scope = scope;
			this.hidden = hidden;
		}

		/// <summary>Gets or sets the comment.</summary>
		public string Comment
		{
			get { return this.comment; }
			set { this.comment = value ?? string.Empty; }
		}

		/// <summary>Gets the name.</summary>
		public string Name
		{
			get { return this.name; }
		}

		/// <summary>Gets the scope: the workbook or a worksheet.</summary>
		public object Scope
		{
			get { return this.scope; }
		}

		internal bool Hidden
		{
			get { return this.hidden; }
			set { this.hidden = value; }
		}

		internal Formula FormulaInternal
		{
			get { return this.formula; }
			set { this.formula = value; }
		}

		internal bool IsBuiltIn
		{
			get { return this.BuiltInName.HasValue; }
		}

		/// <summary>
		/// Rebuilt on each call by scanning every enum value. The comparison is exact and
		/// case-sensitive, so "print_area" is not treated as built-in, even though
		/// GetNamedReference would match it to "Print_Area".
		/// </summary>
		internal BuiltInName? BuiltInName
		{
			get
			{
				foreach ( BuiltInName value in Enum.GetValues( typeof( BuiltInName ) ) )
				{
					if ( NamedReferenceBase.NameFromBuiltInName( value ) == this.name )
						return value;
				}
				return null;
			}
		}

		internal static string NameFromBuiltInName( BuiltInName builtInName )
		{
			switch ( builtInName )
			{
				case Excel.BuiltInName.ConsolidateArea: return "Consolidate_Area";
				case Excel.BuiltInName.AutoOpen: return "Auto_Open";
				case Excel.BuiltInName.AutoClose: return "Auto_Close";
				case Excel.BuiltInName.Extract: return "Extract";
				case Excel.BuiltInName.Database: return "Database";
				case Excel.BuiltInName.Criteria: return "Criteria";
				case Excel.BuiltInName.PrintArea: return "Print_Area";
				case Excel.BuiltInName.PrintTitles: return "Print_Titles";
				case Excel.BuiltInName.Recorder: return "Recorder";
				case Excel.BuiltInName.DataForm: return "Data_Form";
				case Excel.BuiltInName.AutoActivate: return "Auto_Activate";
				case Excel.BuiltInName.AutoDeactivate: return "Auto_Deactivate";
				case Excel.BuiltInName.SheetTitle: return "Sheet_Title";
				default: return "_FilterDatabase";
			}
		}
	}

	#endregion // NamedReferenceBase

	#region NamedReference

	/// <summary>
	/// A defined name of this workbook.
	/// </summary>
	public class NamedReference : NamedReferenceBase
	{
		private bool isFunction;
		private bool isMacroName;

		internal NamedReference( string name, object scope, bool hidden )
			: base( name, scope, hidden )
		{
		}

		internal bool IsFunction
		{
			get { return this.isFunction; }
			set { this.isFunction = value; }
		}

		internal bool IsMacroName
		{
			get { return this.isMacroName; }
			set { this.isMacroName = value; }
		}
	}

	#endregion // NamedReference
}
