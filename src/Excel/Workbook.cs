using System;
using Infragistics.Shared;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using Infragistics.Excel.CalcEngine;
using Infragistics.Excel.Serialization;
using Infragistics.Excel.Serialization.BIFF8;
using Infragistics.Excel.Serialization.Excel2007;
using Infragistics.Excel.Serialization.Excel2007.XLSX;
using Infragistics.IO;

namespace Infragistics.Excel
{
	#region Workbook

	/// <summary>
	/// The top-level object of a spreadsheet: holds the worksheets, the shared cell formats and fonts,
	/// and saves or loads the whole in the .xls (BIFF8) or .xlsx format.
	/// </summary>
	[ComVisible( true )]
	public class Workbook
	{
		#region Member Variables

		private WorkbookFormat currentFormat;
		private WorksheetCollection worksheets;
		private GenericCachedCollection<WorksheetCellFormatData> cellFormats;
		private GenericCachedCollection<WorkbookFontData> fonts;
		private WorkbookStyleCollection styles;
		private WorkbookColorCollection palette;
		private WorkbookWindowOptions windowOptions;
		private CustomViewCollection customViews;
		private CellReferenceMode cellReferenceMode = CellReferenceMode.A1;
		private bool iterativeCalculationsEnabled;
		private Precision precision = Precision.UseRealCellValues;
		private bool protectedWorkbook;
		private bool recalculateBeforeSave = true;
		private bool refreshAll;
		private object vbaData2007;
		private int calcVersion;
		private CurrentWorkbookReference currentWorkbookReference;
		private Dictionary<string, ExcelCalcFunction> builtInFunctions;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Creates a workbook in the Excel 97-2003 (.xls) format.
		/// </summary>
		public Workbook()
			: this( WorkbookFormat.Excel97To2003 )
		{
		}

		/// <summary>
		/// Creates a workbook in the given format.
		/// </summary>
		public Workbook( WorkbookFormat format )
		{
			this.currentFormat = format;
			this.fonts = new GenericCachedCollection<WorkbookFontData>( new WorkbookFontData( this ), this, 510 );
			this.cellFormats = new GenericCachedCollection<WorksheetCellFormatData>( new WorksheetCellFormatData( this ), this, 4000 );
			this.worksheets = new WorksheetCollection( this );
			this.styles = new WorkbookStyleCollection( this );
			this.palette = new WorkbookColorCollection( this );
			this.windowOptions = new WorkbookWindowOptions( this );
			this.customViews = new CustomViewCollection( this );
		}

		#endregion // Constructors

		#region Public Properties

		/// <summary>Gets the format used by Save.</summary>
		public WorkbookFormat CurrentFormat
		{
			get { return this.currentFormat; }
		}

		/// <summary>Gets or sets the cell reference mode of formulas in the workbook.</summary>
		public CellReferenceMode CellReferenceMode
		{
			get { return this.cellReferenceMode; }
			set { this.cellReferenceMode = value; }
		}

		/// <summary>Gets the custom views of the workbook.</summary>
		public CustomViewCollection CustomViews
		{
			get { return this.customViews; }
		}

		/// <summary>Gets or sets whether iterative calculations are enabled.</summary>
		public bool IterativeCalculationsEnabled
		{
			get { return this.iterativeCalculationsEnabled; }
			set { this.iterativeCalculationsEnabled = value; }
		}

		/// <summary>Gets the largest column count of the current format.</summary>
		public int MaxColumnCount
		{
			get { return Workbook.GetMaxColumnCount( this.currentFormat ); }
		}

		/// <summary>Gets the largest row count of the current format.</summary>
		public int MaxRowCount
		{
			get { return Workbook.GetMaxRowCount( this.currentFormat ); }
		}

		/// <summary>Gets the color palette of the workbook.</summary>
		public WorkbookColorCollection Palette
		{
			get { return this.palette; }
		}

		/// <summary>Gets or sets whether values are calculated with the precision shown.</summary>
		public Precision Precision
		{
			get { return this.precision; }
			set { this.precision = value; }
		}

		/// <summary>Gets or sets whether the workbook structure is protected.</summary>
		public bool Protected
		{
			get { return this.protectedWorkbook; }
			set { this.protectedWorkbook = value; }
		}

		/// <summary>Gets or sets whether the workbook is recalculated before it is saved.</summary>
		public bool RecalculateBeforeSave
		{
			get { return this.recalculateBeforeSave; }
			set { this.recalculateBeforeSave = value; }
		}

		/// <summary>Gets or sets whether external data is refreshed when the workbook is opened.</summary>
		public bool RefreshAll
		{
			get { return this.refreshAll; }
			set { this.refreshAll = value; }
		}

		/// <summary>Gets the styles of the workbook.</summary>
		public WorkbookStyleCollection Styles
		{
			get { return this.styles; }
		}

		/// <summary>Gets the window options of the workbook.</summary>
		public WorkbookWindowOptions WindowOptions
		{
			get { return this.windowOptions; }
		}

		/// <summary>Gets the worksheets of the workbook.</summary>
		public WorksheetCollection Worksheets
		{
			get { return this.worksheets; }
		}

		#endregion // Public Properties

		#region Internal Properties

		internal Dictionary<string, ExcelCalcFunction> BuiltInFunctions
		{
			get
			{
				if ( this.builtInFunctions == null )
					this.builtInFunctions = UltraCalcEngine.CreateBuiltInFunctions();

				return this.builtInFunctions;
			}
		}

		internal GenericCachedCollection<WorksheetCellFormatData> CellFormats
		{
			get { return this.cellFormats; }
		}

		internal CurrentWorkbookReference CurrentWorkbookReference
		{
			get
			{
				if ( this.currentWorkbookReference == null )
					this.currentWorkbookReference = new CurrentWorkbookReference( this );

				return this.currentWorkbookReference;
			}
		}

		internal GenericCachedCollection<WorkbookFontData> Fonts
		{
			get { return this.fonts; }
		}

		internal bool HasCustomViews
		{
			get { return this.customViews.Count > 0; }
		}

		internal static IFormatProvider InvariantFormatProvider
		{
			get { return CultureInfo.InvariantCulture; }
		}

		internal object VBAData2007
		{
			get { return this.vbaData2007; }
			set { this.vbaData2007 = value; }
		}

		/// <summary>Changes whenever a cell value changes, so calculated formula results are renewed.</summary>
		internal int CalcVersion
		{
			get { return this.calcVersion; }
		}

		internal void OnCellValueChanged()
		{
			this.calcVersion++;
		}

		#endregion // Internal Properties

		#region Methods

		/// <summary>
		/// Gets the number of columns a worksheet may have in the given format.
		/// </summary>
		public static int GetMaxColumnCount( WorkbookFormat format )
		{
			return format == WorkbookFormat.Excel97To2003 ? 256 : 16384;
		}

		/// <summary>
		/// Gets the number of rows a worksheet may have in the given format.
		/// </summary>
		public static int GetMaxRowCount( WorkbookFormat format )
		{
			return format == WorkbookFormat.Excel97To2003 ? 65536 : 1048576;
		}

		/// <summary>
		/// Changes the format the workbook is saved in.
		/// </summary>
		public void SetCurrentFormat( WorkbookFormat format )
		{
			if ( this.currentFormat == format )
				return;

			FormatLimitErrors errors = new FormatLimitErrors();
			foreach ( Worksheet worksheet in this.worksheets )
				worksheet.VerifyFormatLimits( errors, format );

			if ( errors.HasErrors )
				throw new InvalidOperationException( errors.ToString() );

			this.currentFormat = format;

			foreach ( Worksheet worksheet in this.worksheets )
				worksheet.OnCurrentFormatChanged();
		}

		internal string GetWorksheetName( int worksheetIndex )
		{
			return this.CurrentWorkbookReference.GetWorksheetName( worksheetIndex );
		}

		internal string GetWorksheetReferenceString( int worksheetIndex, Dictionary<WorkbookReferenceBase, int> externalReferences )
		{
			return this.CurrentWorkbookReference.GetWorksheetReferenceString( worksheetIndex, externalReferences );
		}

		#region Save

		/// <summary>
		/// Saves the workbook to a file in its current format.
		/// </summary>
		public void Save( string fileName )
		{
			if ( fileName == null )
				throw new ArgumentNullException( "fileName" );

			using ( FileStream stream = new FileStream( fileName, FileMode.Create, FileAccess.ReadWrite ) )
				this.Save( stream );
		}

		/// <summary>
		/// Saves the workbook to a stream in its current format.
		/// </summary>
		public void Save( Stream stream )
		{
			if ( stream == null )
				throw new ArgumentNullException( "stream" );

			if ( this.worksheets.Count == 0 )
				throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_NoWorksheets" ) );

			if ( this.currentFormat == WorkbookFormat.Excel97To2003 )
			{
				using ( BIFF8WorkbookSerializationManager manager = new BIFF8WorkbookSerializationManager( this, null ) )
				{
					manager.Save( stream );
				}
			}
			else
			{
				using ( ZipPackage package = ZipPackage.Create( stream ) )
				using ( XLSXWorkbookSerializationManager manager = new XLSXWorkbookSerializationManager( package, this, null ) )
				{
					manager.Save( stream );
				}
			}
		}

		#endregion // Save

		#region Load

		/// <summary>
		/// Loads a workbook from a .xls or .xlsx file.
		/// </summary>
		public static Workbook Load( string fileName )
		{
			if ( fileName == null )
				throw new ArgumentNullException( "fileName" );

			using ( FileStream stream = new FileStream( fileName, FileMode.Open, FileAccess.Read, FileShare.Read ) )
				return Workbook.Load( stream, fileName );
		}

		/// <summary>
		/// Loads a workbook from a stream holding a .xls or .xlsx file.
		/// </summary>
		public static Workbook Load( Stream stream )
		{
			return Workbook.Load( stream, null );
		}

		private static Workbook Load( Stream stream, string path )
		{
			if ( stream == null )
				throw new ArgumentNullException( "stream" );

			byte[] signature = new byte[ 8 ];
			long start = stream.Position;
			int read = stream.Read( signature, 0, 8 );
			stream.Position = start;

			if ( read >= 4 && signature[ 0 ] == 0x50 && signature[ 1 ] == 0x4B )
			{
				Workbook workbook = new Workbook( WorkbookFormat.Excel2007 );
				using ( ZipPackage package = ZipPackage.Open( stream ) )
				using ( XLSXWorkbookSerializationManager manager = new XLSXWorkbookSerializationManager( package, workbook, path ) )
				{
					manager.Load( stream );
				}
				return workbook;
			}

			if ( read == 8 && BitConverter.ToUInt64( signature, 0 ) == CompoundFile.Signature )
			{
				Workbook workbook = new Workbook( WorkbookFormat.Excel97To2003 );
				using ( BIFF8WorkbookSerializationManager manager = new BIFF8WorkbookSerializationManager( workbook, path ) )
				{
					manager.Load( stream );
				}
				return workbook;
			}

			throw new ArgumentException( SR.GetString( "LE_ArgumentException_InvalidExcelFile" ), "stream" );
		}

		#endregion // Load

		#endregion // Methods
	}

	#endregion // Workbook

	#region WorkbookFormat

	/// <summary>
	/// The file formats a workbook can be saved in.
	/// </summary>
	public enum WorkbookFormat
	{
		/// <summary>Excel 97-2003 binary format (.xls).</summary>
		Excel97To2003,

		/// <summary>Excel 2007 XML format (.xlsx).</summary>
		Excel2007,

		/// <summary>Excel 2007 macro-enabled XML format (.xlsm).</summary>
		Excel2007Macro,
	}

	#endregion // WorkbookFormat

	#region WorkbookPaletteMode

	/// <summary>
	/// Specifies how colors are mapped to the workbook palette.
	/// </summary>
	public enum WorkbookPaletteMode
	{
		/// <summary>Custom colors replace palette entries.</summary>
		CustomPalette,

		/// <summary>Colors are matched to the closest color of the standard palette.</summary>
		StandardPalette,
	}

	#endregion // WorkbookPaletteMode

	#region CellReferenceMode

	/// <summary>
	/// The ways a cell reference is written in a formula.
	/// </summary>
	public enum CellReferenceMode
	{
		/// <summary>Row and column numbers (R1C1).</summary>
		R1C1 = 0,

		/// <summary>Column letter and row number (A1).</summary>
		A1 = 1,
	}

	/// <summary>
	/// Which values formulas calculate with.
	/// </summary>
	public enum Precision
	{
		/// <summary>Values as displayed.</summary>
		UseDisplayValues = 0,

		/// <summary>Values as stored.</summary>
		UseRealCellValues = 1,
	}

	#endregion // CellReferenceMode

	#region FormatLimitErrors

	/// <summary>
	/// Collects the problems found when a workbook is checked against the limits of a format.
	/// </summary>
	internal class FormatLimitErrors
	{
		private List<string> errors = new List<string>();

		internal void AddError( string error )
		{
			this.errors.Add( error );
		}

		internal bool HasErrors
		{
			get { return this.errors.Count > 0; }
		}

		public override string ToString()
		{
			return string.Join( Environment.NewLine, this.errors.ToArray() );
		}
	}

	#endregion // FormatLimitErrors
}
