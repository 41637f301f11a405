/*
 * Saves a workbook as BIFF8 records in the "Workbook" stream of a compound file, and loads one
 * back. On save, InitializeTables fills the font and format tables with their fixed leading
 * entries, and SaveWorkbookContents numbers the custom number formats. It then writes the globals
 * records and each worksheet's substream, patching every BOUNDSHEET record with the offset of its
 * substream. Records are written through WriteRecord, which pushes the record's context onto the
 * context stack and makes a fresh record buffer the CurrentRecordStream while the record object
 * saves. On load, records are read one by one with CurrentRecordStream set during each Load;
 * afterwards, numbers with date formats become dates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Infragistics.Excel.Serialization.BIFF8.BiffRecords;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.BIFF8
{
	/// <summary>
	/// Writes and reads a workbook as an .xls file: the BIFF8 record sequence of the "Workbook"
	/// stream, inside an OLE2 compound file.
	/// </summary>
	internal class BIFF8WorkbookSerializationManager : WorkbookSerializationManager
	{
		#region Member Variables

		/// <summary>Index of the first cell format; 0 to 14 are the style formats every file has.</summary>
		internal const int FirstCellFormatIndex = 15;

		/// <summary>Index of the first number format that is not built in.</summary>
		internal const int FirstCustomNumberFormatIndex = 164;

		/// <summary>
		/// Non-null only while a record object saves or loads; record objects reach it through
		/// CurrentRecordStream.
		/// </summary>
		private BiffRecordStream currentRecordStream;
		/// <summary>
		/// The in-memory workbook stream during SaveWorkbookContents or LoadWorkbookContents, and
		/// null outside them.
		/// </summary>
		private Stream workbookStream;
		private Dictionary<int, int> worksheetIndices = new Dictionary<int, int>();
		private Dictionary<int, string> numberFormats = new Dictionary<int, string>();
		/// <summary>
		/// The reverse of numberFormats for custom formats; it is filled only on save, where it
		/// lets GetNumberFormatIndex find a string without a scan.
		/// </summary>
		private Dictionary<string, int> numberFormatIndices = new Dictionary<string, int>();
		private List<Worksheet> loadedWorksheets = new List<Worksheet>();
		/// <summary>
		/// Index into loadedWorksheets of the worksheet the next worksheet BOF belongs to; only
		/// GetNextWorksheetToLoad advances it.
		/// </summary>
		private int nextWorksheetToLoad;
		private int selectedWorksheetIndex;
		/// <summary>
		/// Set by ExpectFormulaString and kept for exactly one following record, after which the
		/// load loop clears it.
		/// </summary>
		private ChildDataItem pendingFormulaString;
		private WorksheetCell lastLoadedCell;

		#endregion // Member Variables

		#region Constructor

		public BIFF8WorkbookSerializationManager( Workbook workbook, string filePath )
			: base( workbook, filePath )
		{
		}

		#endregion // Constructor

		#region Properties

		internal BiffRecordStream CurrentRecordStream
		{
			get { return this.currentRecordStream; }
		}

		/// <summary>The number formats of the file by index: the built-in ones and those of FORMAT records.</summary>
		internal Dictionary<int, string> NumberFormats
		{
			get { return this.numberFormats; }
		}

		internal Stream WorkbookStream
		{
			get { return this.workbookStream; }
		}

		internal Dictionary<int, int> WorksheetIndices
		{
			get { return this.worksheetIndices; }
		}

		internal List<Worksheet> LoadedWorksheets
		{
			get { return this.loadedWorksheets; }
		}

		/// <summary>The cell the last cell record read went into.</summary>
		internal WorksheetCell LastLoadedCell
		{
			get { return this.lastLoadedCell; }
			set { this.lastLoadedCell = value; }
		}

		internal int SelectedWorksheetIndex
		{
			get { return this.selectedWorksheetIndex; }
			set { this.selectedWorksheetIndex = value; }
		}

		#endregion // Properties

		#region Save

		protected override void InitializeTables()
		{
			base.InitializeTables();

			WorkbookFontData defaultFont = this.Workbook.Fonts.DefaultElement;

			// Fonts 0-3 are the default font; index 4 is never used in the format.
			for ( int i = 0; i < 5; i++ )
				this.Fonts.Add( defaultFont );
			// The five entries are the same object, and it is given index 0, the first slot.
			defaultFont.IndexInFormatCollection = 0;

			// Formats 0-14 are style formats, 15 the default cell format.
			WorksheetCellFormatData styleFormat = (WorksheetCellFormatData)this.Workbook.CellFormats.DefaultElement.CloneInternal();
			styleFormat.Style = true;
			// One shared style format object fills all fifteen slots, 0 to 14.
			for ( int i = 0; i < FirstCellFormatIndex; i++ )
				this.Formats.Add( styleFormat );

			this.AddFormat( this.Workbook.CellFormats.DefaultElement );

			// Clearing here drops the numbering from an earlier save, so SaveWorkbookContents
			// numbers custom formats from 164 again.
			this.numberFormats.Clear();
			this.numberFormatIndices.Clear();
		}

		protected override void SaveWorkbookContents( Stream stream, bool hasShapes )
		{
			foreach ( WorksheetCellFormatData format in this.Formats )
			{
				string formatString = format.FormatString;
				// Strings that are built in or already numbered are skipped, so each custom string
				// gets one index; for example, custom strings "0.000" then "0.0000" get 164 and
				// 165.
				if ( String.IsNullOrEmpty( formatString ) == false && this.GetNumberFormatIndex( formatString ) < 0 )
				{
					int index = FirstCustomNumberFormatIndex + this.numberFormats.Count;
					this.numberFormats.Add( index, formatString );
					this.numberFormatIndices.Add( formatString, index );
				}
			}

			using ( MemoryStream workbookData = new MemoryStream() )
			{
				// WriteRecord writes to workbookStream, so it must point at this buffer before the
				// first record.
				this.workbookStream = workbookData;

				// Workbook globals
				this.WriteRecord( BIFF8RecordType.BOF, BOFRecord.WorkbookGlobals );
				this.WriteRecord( BIFF8RecordType.CODEPAGE );
				this.WriteRecord( BIFF8RecordType.WINDOW1 );
				this.WriteRecord( BIFF8RecordType.DATEMODE );
				this.WriteRecord( BIFF8RecordType.PRECISION );

				for ( int i = 0; i < this.Fonts.Count; i++ )
				{
					// The placeholder at index 4 is left out, so the fourth FONT record written is
					// font 3 and the fifth is font 5.
					if ( i != 4 )
						this.WriteRecord( BIFF8RecordType.FONT, this.Fonts[ i ] );
				}

				// Number formats come before the XF records, which refer to them by index.
				foreach ( KeyValuePair<int, string> numberFormat in this.numberFormats )
					this.WriteRecord( BIFF8RecordType.FORMAT, numberFormat );

				foreach ( WorksheetCellFormatData format in this.Formats )
					this.WriteRecord( BIFF8RecordType.XF, format );

				// At least the built-in Normal style, on the first style format.
				if ( this.Workbook.Styles.Count == 0 )
					this.WriteRecord( BIFF8RecordType.STYLE, new WorkbookBuiltInStyle( this.Workbook, this.Formats[ 0 ], BuiltInStyleType.Normal, 0xFF, false ) );

				foreach ( WorkbookStyle style in this.Workbook.Styles )
					this.WriteRecord( BIFF8RecordType.STYLE, style );

				List<long> boundSheetPositions = new List<long>();
				foreach ( Worksheet worksheet in this.Workbook.Worksheets )
				{
					// The record's start is kept so its offset field can be filled in once the
					// worksheet's position is known.
					boundSheetPositions.Add( workbookData.Position );
					this.WriteRecord( BIFF8RecordType.BOUNDSHEET, worksheet );
				}

				// The SST record is written only when some shared string exists.
				if ( this.SharedStringTable.Count > 0 )
					this.WriteRecord( BIFF8RecordType.SST );

				this.WriteRecord( BIFF8RecordType.EOF );

				// Worksheets
				for ( int i = 0; i < this.Workbook.Worksheets.Count; i++ )
				{
					Worksheet worksheet = this.Workbook.Worksheets[ i ];

					// The BOUNDSHEET data begins after its 4-byte header and opens with the 4-byte
					// offset of the sheet's BOF; for a BOUNDSHEET at 1000 and a sheet at 5000,
					// bytes 1004 to 1007 get 5000. The position is restored before the sheet is
					// written.
					long sheetPosition = workbookData.Position;
					workbookData.Position = boundSheetPositions[ i ] + 4;
					workbookData.Write( BitConverter.GetBytes( (uint)sheetPosition ), 0, 4 );
					workbookData.Position = sheetPosition;

					// Records written in WriteWorksheet without their own context see the
					// worksheet at the top of the context stack; the pop keeps the stack balanced
					// for the next sheet.
					this.ContextStack.Push( worksheet );
					this.WriteWorksheet( worksheet );
					this.ContextStack.Pop();
				}

				CompoundFile.Write( stream, "Workbook", workbookData.ToArray() );
				// The buffer is disposed when the using block ends, so the field is cleared before
				// then.
				this.workbookStream = null;
			}
		}

		private void WriteWorksheet( Worksheet worksheet )
		{
			this.WriteRecord( BIFF8RecordType.BOF, BOFRecord.Worksheet );
			this.WriteRecord( BIFF8RecordType.REFMODE );
			this.WriteRecord( BIFF8RecordType.DEFAULTROWHEIGHT );

			// COLINFO records precede DIMENSIONS, and all ROW records precede the cell records.
			foreach ( WorksheetColumn column in worksheet.Columns )
			{
				if ( column.HasData )
					this.WriteRecord( BIFF8RecordType.COLINFO, column );
			}

			this.WriteRecord( BIFF8RecordType.DIMENSIONS );

			foreach ( WorksheetRow row in worksheet.Rows )
			{
				if ( row.HasData )
					this.WriteRecord( BIFF8RecordType.ROW, row );
			}

			// A second pass over the rows, so every cell record comes after all the ROW records.
			foreach ( WorksheetRow row in worksheet.Rows )
			{
				if ( row.HasCells == false )
					continue;

				foreach ( WorksheetCell cell in row.Cells )
				{
					if ( cell.HasData == false )
						continue;

					this.WriteCell( cell );
				}
			}

			this.WriteRecord( BIFF8RecordType.WINDOW2 );

			// Frozen panes, or a split window, follow the window record.
			DisplayOptions options = worksheet.DisplayOptions;
			// Whether the panes are frozen decides which settings object determines if a PANE
			// record is written.
			PaneSettingsBase panes = options.PanesAreFrozen ? (PaneSettingsBase)options.FrozenPaneSettings : options.UnfrozenPaneSettings;
			if ( panes.HasHorizontalSplit || panes.HasVerticalSplit )
				this.WriteRecord( BIFF8RecordType.PANE );

			if ( worksheet.MergedCellsRegions.Count > 0 )
				this.WriteRecord( BIFF8RecordType.MERGEDCELLS );

			this.WriteRecord( BIFF8RecordType.EOF );
		}

		private void WriteCell( WorksheetCell cell )
		{
			object value = cell.ValueInternal;

			if ( value is Formula )
			{
				this.WriteRecord( BIFF8RecordType.FORMULA, cell );

				// A text result needs a STRING record right after the FORMULA record; a null text
				// means no STRING record.
				string text = FORMULARecord.GetResultString( cell );
				if ( text != null )
					this.WriteRecord( BIFF8RecordType.STRING, new ChildDataItem( text ) );

				return;
			}

			BIFF8RecordType type;
			// Null gives BLANK, text gives LABELSST, a bool or error gives BOOLERR, a number gives
			// NUMBER, and any other value also falls back to LABELSST.
			if ( value == null )
				type = BIFF8RecordType.BLANK;
			else if ( value is string || value is FormattedString )
				type = BIFF8RecordType.LABELSST;
			else if ( value is bool || value is ErrorValue )
				type = BIFF8RecordType.BOOLERR;
			else if ( CellValueRecordBase.IsNumeric( value ) )
				type = BIFF8RecordType.NUMBER;
			else
				type = BIFF8RecordType.LABELSST;

			this.WriteRecord( type, cell );
		}

		/// <summary>
		/// Writes one record: the record object of the type writes its data, with the context pushed
		/// for it to read, and the data goes to the workbook stream.
		/// </summary>
		internal void WriteRecord( BIFF8RecordType type )
		{
			this.WriteRecord( type, null );
		}

		internal void WriteRecord( BIFF8RecordType type, object context )
		{
			Biff8RecordBase record = Biff8RecordBase.GetBiffRecord( type );
			// GetBiffRecord returns null for a type no record class handles, which is fatal on
			// save.
			if ( record == null )
				throw new InvalidOperationException( "No record writes " + type );

			// With no context nothing is pushed, so the record sees whatever context is already on
			// top, such as the worksheet pushed in SaveWorkbookContents.
			if ( context != null )
				this.ContextStack.Push( context );

			// The previous stream is restored in the finally block, so a WriteRecord made while
			// another record saves leaves the outer buffer current afterwards.
			BiffRecordStream previous = this.currentRecordStream;
			using ( BiffRecordStream recordStream = new BiffRecordStream( this, type ) )
			{
				this.currentRecordStream = recordStream;
				try
				{
					record.Save( this );
					// The record reaches the workbook stream only if Save completes; on an
					// exception nothing is written, but the stream and context stack are still
					// restored.
					recordStream.WriteTo( this.workbookStream );
				}
				finally
				{
					this.currentRecordStream = previous;
					if ( context != null )
						this.ContextStack.Pop();
				}
			}
		}

		internal int GetNumberFormatIndex( string formatString )
		{
			// Null, empty and "General" all map to index 0.
			if ( String.IsNullOrEmpty( formatString ) || formatString == "General" )
				return 0;

			int index;
			if ( this.numberFormatIndices.TryGetValue( formatString, out index ) )
				return index;

			// Built-in formats are searched after the custom map; -1 tells SaveWorkbookContents
			// that the string still needs a custom index.
			foreach ( KeyValuePair<int, string> builtIn in BuiltInNumberFormats )
			{
				if ( builtIn.Value == formatString )
					return builtIn.Key;
			}

			return -1;
		}

		#endregion // Save

		#region Load

		protected override void LoadWorkbookContents( Stream stream )
		{
			byte[] data = CompoundFile.ReadStream( stream, "Workbook", "Book" );
			if ( data == null )
				throw new InvalidDataException( "The file holds no workbook stream." );

			// The built-in formats are seeded first, so a lookup by index finds them even though
			// no FORMAT record holds them.
			foreach ( KeyValuePair<int, string> builtIn in BuiltInNumberFormats )
				this.numberFormats[ builtIn.Key ] = builtIn.Value;

			using ( MemoryStream workbookData = new MemoryStream( data, false ) )
			{
				this.workbookStream = workbookData;

				// A record needs at least its 4-byte header; fewer trailing bytes end the loop.
				while ( workbookData.Position + 4 <= workbookData.Length )
				{
					using ( BiffRecordStream recordStream = new BiffRecordStream( this, workbookData ) )
					{
						// Zero padding after the last record ends the records.
						if ( recordStream.RecordType == BIFF8RecordType.Default && recordStream.Length == 0 )
							break;

						Biff8RecordBase record = Biff8RecordBase.GetBiffRecord( recordStream.RecordType );

						// A formula with a text result is followed by the STRING record holding the text.
						ChildDataItem pendingString = this.pendingFormulaString;
						// The pending string and the cell are taken before Load, because the
						// record's Load may set new ones; the field is cleared so it lasts for
						// exactly one record.
						WorksheetCell formulaCell = this.lastLoadedCell;
						this.pendingFormulaString = null;

						if ( record != null )
						{
							this.currentRecordStream = recordStream;
							try
							{
								// Only NotSupportedException is swallowed; any other exception
								// ends the load.
								record.Load( this );
							}
							catch ( NotSupportedException )
							{
								// Records holding parts this library does not read (such as formula
								// tokens it has no class for) are skipped.
							}
							finally
							{
								this.currentRecordStream = null;
							}
						}

						if ( pendingString != null )
						{
							// This pops the item pushed in ExpectFormulaString whatever the next
							// record is, after that record has loaded with it on the stack. Only a
							// STRING record's text becomes the cell's last calculated value.
							this.ContextStack.Pop();
							if ( recordStream.RecordType == BIFF8RecordType.STRING && formulaCell != null )
								formulaCell.LastCalculatedValue = pendingString.Data;
						}
					}
				}

				this.workbookStream = null;
			}

			// Numbers shown with a date format are dates, whichever cell record held them.
			foreach ( Worksheet worksheet in this.Workbook.Worksheets )
			{
				foreach ( WorksheetRow row in worksheet.Rows )
				{
					if ( row.HasCells == false )
						continue;

					foreach ( WorksheetCell cell in row.Cells )
					{
						object value = cell.ValueInternal;
						// The whole part of the double counts days and the fraction the time of
						// day, so a fraction of .5 becomes noon.
						if ( value is double && cell.HasCellFormat && CellValueRecordBase.IsDateFormat( cell.CellFormatInternal.Element.FormatString ) )
							cell.InternalSetValue( DateTime.FromOADate( (double)value ), false );
					}
				}
			}

			// An index of 0 or one out of range leaves the workbook's selected worksheet as it
			// was.
			if ( this.selectedWorksheetIndex > 0 && this.selectedWorksheetIndex < this.Workbook.Worksheets.Count )
				this.Workbook.WindowOptions.SelectedWorksheet = this.Workbook.Worksheets[ this.selectedWorksheetIndex ];
		}

		/// <summary>
		/// Called by a FORMULA record whose result is text: the STRING record that follows gets a
		/// place to put the text.
		/// </summary>
		internal void ExpectFormulaString()
		{
			this.pendingFormulaString = new ChildDataItem();
			// This push is popped by the load loop after the next record.
			this.ContextStack.Push( this.pendingFormulaString );
		}

		/// <summary>
		/// Gets the worksheet whose substream starts at the next worksheet BOF record.
		/// </summary>
		internal Worksheet GetNextWorksheetToLoad()
		{
			// Returns null once every worksheet in loadedWorksheets has been handed out.
			if ( this.nextWorksheetToLoad >= this.loadedWorksheets.Count )
				return null;

			return this.loadedWorksheets[ this.nextWorksheetToLoad++ ];
		}

		/// <summary>
		/// The keys are not contiguous; a format string at a missing index is not built in, and
		/// GetNumberFormatIndex finds it only through the custom map.
		/// </summary>
		internal static readonly Dictionary<int, string> BuiltInNumberFormats = new Dictionary<int, string>
		{
			{ 0, "General" }, { 1, "0" }, { 2, "0.00" }, { 3, "#,##0" }, { 4, "#,##0.00" },
			{ 9, "0%" }, { 10, "0.00%" }, { 11, "0.00E+00" }, { 12, "# ?/?" }, { 13, "# ??/??" },
			{ 14, "m/d/yyyy" }, { 15, "d-mmm-yy" }, { 16, "d-mmm" }, { 17, "mmm-yy" }, { 18, "h:mm AM/PM" },
			{ 19, "h:mm:ss AM/PM" }, { 20, "h:mm" }, { 21, "h:mm:ss" }, { 22, "m/d/yyyy h:mm" },
			{ 37, "#,##0 ;(#,##0)" }, { 38, "#,##0 ;[Red](#,##0)" }, { 39, "#,##0.00;(#,##0.00)" },
			{ 40, "#,##0.00;[Red](#,##0.00)" }, { 45, "mm:ss" }, { 46, "[h]:mm:ss" }, { 47, "mmss.0" },
			{ 48, "##0.0E+0" }, { 49, "@" },
		};

		#endregion // Load
	}
}
