/*
 * Holds what the .xls and .xlsx writers and readers share. Save first resets the font, format and
 * shared string tables. Each worksheet then registers what it uses through the Add methods and
 * reports whether any shapes exist. The string table is sorted, and finally the subclass writes
 * the stream. Load passes the stream straight to the subclass. A font or format stores its own
 * table index, and that index counts only while it points back at the same object in the current
 * table. ContextStack lets code find the nearest enclosing object of a given type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Infragistics.Excel.Serialization
{
	#region WorkbookSerializationManager

	/// <summary>
	/// What the .xls and .xlsx managers share: the workbook being written or read, the stack of
	/// objects records and elements take their context from, and the tables of formats, fonts and
	/// shared strings that cells refer to by index.
	/// </summary>
	internal abstract class WorkbookSerializationManager : IDisposable
	{
		#region Member Variables

		private Workbook workbook;
		private string filePath;
		private ContextStack contextStack = new ContextStack();
		private List<FormattedStringHolder> sharedStringTable = new List<FormattedStringHolder>();
		/// <summary>
		/// Maps each distinct string to its one holder, so repeated strings share a single table
		/// entry; equality is FormattedString's own.
		/// </summary>
		private Dictionary<FormattedString, FormattedStringHolder> sharedStringLookup = new Dictionary<FormattedString, FormattedStringHolder>();
		private List<WorksheetCellFormatData> formats = new List<WorksheetCellFormatData>();
		private List<WorkbookFontData> fonts = new List<WorkbookFontData>();
		/// <summary>
		/// Counts every string use, repeats included. Three cells holding "A" give 3 here but one
		/// table entry.
		/// </summary>
		private uint totalStringsUsedInDocument;
		/// <summary>
		/// The value is the order of creation, starting at 0; ExternalWorkbookReference writes it
		/// plus one.
		/// </summary>
		private Dictionary<WorkbookReferenceBase, int> externalReferences = new Dictionary<WorkbookReferenceBase, int>();
		private List<NamedReference> namedReferences = new List<NamedReference>();
		private AddInFunctionsWorkbookReference addInFunctionsWorkbookReference;

		#endregion // Member Variables

		#region Constructor

		protected WorkbookSerializationManager( Workbook workbook, string filePath )
		{
			this.workbook = workbook;
			this.filePath = filePath;
		}

		#endregion // Constructor

		#region Properties

		internal AddInFunctionsWorkbookReference AddInFunctionsWorkbookReference
		{
			get { return this.addInFunctionsWorkbookReference; }
			set { this.addInFunctionsWorkbookReference = value; }
		}

		internal ContextStack ContextStack
		{
			get { return this.contextStack; }
		}

		internal CurrentWorkbookReference CurrentWorkbookReference
		{
			get { return this.workbook.CurrentWorkbookReference; }
		}

		internal Dictionary<WorkbookReferenceBase, int> ExternalReferences
		{
			get { return this.externalReferences; }
		}

		internal string FilePath
		{
			get { return this.filePath; }
		}

		internal List<WorkbookFontData> Fonts
		{
			get { return this.fonts; }
		}

		internal List<WorksheetCellFormatData> Formats
		{
			get { return this.formats; }
		}

		internal List<NamedReference> NamedReferences
		{
			get { return this.namedReferences; }
		}

		internal List<FormattedStringHolder> SharedStringTable
		{
			get { return this.sharedStringTable; }
		}

		internal uint TotalStringsUsedInDocument
		{
			get { return this.totalStringsUsedInDocument; }
		}

		internal Workbook Workbook
		{
			get { return this.workbook; }
		}

		#endregion // Properties

		#region Methods

		public virtual void Dispose()
		{
		}

		protected abstract void LoadWorkbookContents( Stream stream );

		protected abstract void SaveWorkbookContents( Stream stream, bool hasShapes );

		/// <summary>
		/// Reads the whole workbook from the stream.
		/// </summary>
		internal void Load( Stream stream )
		{
			this.LoadWorkbookContents( stream );
		}

		/// <summary>
		/// Fills the format, font and string tables from the workbook, then writes it.
		/// </summary>
		internal void Save( Stream stream )
		{
			// Must run before the worksheets register entries; otherwise tables from an earlier
			// save would still hold their entries.
			this.InitializeTables();

			bool hasShapes = false;
			// Passed by reference so any worksheet can set it, and the result reaches
			// SaveWorkbookContents.
			foreach ( Worksheet worksheet in this.workbook.Worksheets )
				worksheet.InitSerializationCache( this, ref hasShapes );

			// Sorted only after all strings are in, so table order follows FormattedString
			// comparison rather than first use. The lookup still maps to the same holder objects.
			this.sharedStringTable.Sort();

			this.SaveWorkbookContents( stream, hasShapes );
		}

		/// <summary>
		/// Puts the entries every file starts with into the tables.
		/// </summary>
		protected virtual void InitializeTables()
		{
			// Setting every index to -1 makes AddFont and AddFormat treat each object as not yet
			// added.
			foreach ( WorksheetCellFormatData format in this.workbook.CellFormats.Elements )
			{
				format.IndexInFormatCollection = -1;
				format.FontInternal.IndexInFormatCollection = -1;
			}
			foreach ( WorkbookFontData font in this.workbook.Fonts.Elements )
				font.IndexInFormatCollection = -1;

			this.formats.Clear();
			this.fonts.Clear();
			this.sharedStringTable.Clear();
			this.sharedStringLookup.Clear();
			this.totalStringsUsedInDocument = 0;
		}

		internal void AddFont( WorkbookFontData font )
		{
			// A stored index counts only if it is in range and its slot holds this very object.
			// For example, a font left with index 3 while the table has 2 entries is appended at
			// 2.
			if ( font.IndexInFormatCollection >= 0 && font.IndexInFormatCollection < this.fonts.Count && this.fonts[ font.IndexInFormatCollection ] == font )
				return;

			font.IndexInFormatCollection = this.fonts.Count;
			this.fonts.Add( font );
		}

		internal void AddFormat( WorksheetCellFormatData format )
		{
			// Registers the format's font first, so the font has an index whenever the format
			// does.
			this.AddFont( format.FontInternal );

			if ( format.IndexInFormatCollection >= 0 && format.IndexInFormatCollection < this.formats.Count && this.formats[ format.IndexInFormatCollection ] == format )
				return;

			format.IndexInFormatCollection = this.formats.Count;
			this.formats.Add( format );
		}

		internal void AddStringToSharedStringTable( FormattedString value )
		{
			// Counted before the duplicate check, so repeats raise the total.
			this.totalStringsUsedInDocument++;

			if ( this.sharedStringLookup.ContainsKey( value ) )
				return;

			FormattedStringHolder holder = new FormattedStringHolder( value );
			this.sharedStringLookup.Add( value, holder );
			this.sharedStringTable.Add( holder );

			// Fonts of formatting runs are registered only the first time a string is seen.
			if ( value.HasFormatting )
			{
				foreach ( FormattingRun run in value.FormattingRuns )
					this.AddFont( run.Font.Element );
			}
		}

		internal void AddNonExternalNamedReferenceDuringLoad( NamedReference reference, bool hidden )
		{
			this.namedReferences.Add( reference );
		}

		/// <summary>
		/// Scans the keys comparing file paths ordinally, ignoring case. Returns null when nothing
		/// matches and createIfMissing is false.
		/// </summary>
		internal WorkbookReferenceBase GetExternalReference( string workbookFilePath, bool createIfMissing )
		{
			foreach ( WorkbookReferenceBase reference in this.externalReferences.Keys )
			{
				ExternalWorkbookReference external = reference as ExternalWorkbookReference;
				if ( external != null && String.Equals( external.FileName, workbookFilePath, StringComparison.OrdinalIgnoreCase ) )
					return external;
			}

			if ( createIfMissing == false )
				return null;

			ExternalWorkbookReference created = new ExternalWorkbookReference( workbookFilePath, this.workbook );
			// The value is the count before adding: with two entries already present, the new one
			// gets 2 and is written as "[3]".
			this.externalReferences.Add( created, this.externalReferences.Count );
			return created;
		}

		#endregion // Methods

		#region ColumnBlockInfo

		/// <summary>
		/// A run of adjacent columns with the same width, format, hidden state and outline level.
		/// </summary>
		internal class ColumnBlockInfo
		{
			internal int FirstColumnIndex;
			internal int LastColumnIndex;
			internal int Width;
			internal bool Hidden;
			internal int OutlineLevel;
			internal WorksheetCellFormatData Format;
		}

		/// <summary>Gets the column blocks of a worksheet, from the columns that have data.</summary>
		internal static List<ColumnBlockInfo> GetColumnBlocks( Worksheet worksheet )
		{
			List<ColumnBlockInfo> blocks = new List<ColumnBlockInfo>();
			ColumnBlockInfo current = null;
			foreach ( WorksheetColumn column in worksheet.Columns )
			{
				// A skipped column also breaks adjacency, so the next kept column starts a new
				// block.
				if ( column.HasDataIgnoreHidden == false && column.Hidden == false )
					continue;

				// A negative width means the worksheet default.
				int width = column.Width < 0 ? worksheet.DefaultColumnWidth : column.Width;
				WorksheetCellFormatData format = column.HasCellFormat ? column.CellFormatInternal.Element : null;

				// Formats are compared by reference. All five properties must match and the column
				// must follow directly, or a new block starts.
				if ( current != null && current.LastColumnIndex + 1 == column.Index && current.Width == width &&
					current.Hidden == column.Hidden && current.OutlineLevel == column.OutlineLevel && current.Format == format )
				{
					current.LastColumnIndex = column.Index;
					continue;
				}

				current = new ColumnBlockInfo();
				current.FirstColumnIndex = column.Index;
				current.LastColumnIndex = column.Index;
				current.Width = width;
				current.Hidden = column.Hidden;
				current.OutlineLevel = column.OutlineLevel;
				current.Format = format;
				blocks.Add( current );
			}
			return blocks;
		}

		#endregion // ColumnBlockInfo

		#region FormattedStringHolder

		/// <summary>
		/// An entry of the shared string table, with where it was written (for the EXTSST index).
		/// </summary>
		internal class FormattedStringHolder : IComparable<FormattedStringHolder>
		{
			private FormattedString value;
			/// <summary>
			/// Set when the string is written, for the index described above; 0 until then.
			/// </summary>
			private int offsetInRecordBlock;
			private long absolutePosition;

			public FormattedStringHolder( FormattedString value )
			{
				this.value = value;
			}

			public FormattedStringHolder( FormattedString value, int offsetInRecordBlock, long absolutePosition )
			{
				this.value = value;
				this.offsetInRecordBlock = offsetInRecordBlock;
				this.absolutePosition = absolutePosition;
			}

			public long AbsolutePosition
			{
				get { return this.absolutePosition; }
				set { this.absolutePosition = value; }
			}

			public int OffsetInRecordBlock
			{
				get { return this.offsetInRecordBlock; }
				set { this.offsetInRecordBlock = value; }
			}

			public FormattedString Value
			{
				get { return this.value; }
			}

			public int CompareTo( FormattedStringHolder other )
			{
				// Defines the order that Save's Sort gives the shared string table.
				return this.value.CompareTo( other.value );
			}
		}

		#endregion // FormattedStringHolder
	}

	#endregion // WorkbookSerializationManager

	#region ContextStack

	/// <summary>
	/// The objects that records and elements being read or written take their context from; looked
	/// up by type, newest first.
	/// </summary>
	internal class ContextStack
	{
		private List<object> items = new List<object>();

		public object this[ Type type ]
		{
			get
			{
				// Searches from the top, so the most recently pushed match wins. IsInstanceOfType
				// also matches derived types and interface implementers. Null entries are skipped.
				for ( int i = this.items.Count - 1; i >= 0; i-- )
				{
					object item = this.items[ i ];
					if ( item != null && type.IsInstanceOfType( item ) )
						return item;
				}
				return null;
			}
		}

		public object Current
		{
			// Null both when empty and when null was pushed last.
			get { return this.items.Count == 0 ? null : this.items[ this.items.Count - 1 ]; }
		}

		public int Count
		{
			get { return this.items.Count; }
		}

		public void Push( object value )
		{
			this.items.Add( value );
		}

		public object Pop()
		{
			// Popping an empty stack returns null rather than throwing.
			if ( this.items.Count == 0 )
				return null;

			object value = this.items[ this.items.Count - 1 ];
			this.items.RemoveAt( this.items.Count - 1 );
			return value;
		}

		public void Clear()
		{
			this.items.Clear();
		}
	}

	#endregion // ContextStack
}
