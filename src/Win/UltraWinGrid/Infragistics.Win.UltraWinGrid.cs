/*
 * Declares the public value types shared by the grid and its Excel and document exporters: flag
 * and choice enums, event-handler delegate signatures, and one native text-metrics struct. None of
 * them holds behavior. Their numeric values are what matters, because flag enums are combined with
 * bitwise operators and every public type here is COM-visible, so callers outside .NET see the raw
 * integers.
 */
namespace Infragistics.Win.UltraWinGrid {
	using System;
	
	
	/// <summary>
	/// Each member is a distinct power of two from 1 up to 2^29 (536870912), so states combine with
	/// | and are tested with &amp;. For example, a checkbox cell in edit is Cell|InEdit|IsCheckbox
	/// = 1+16+32 = 49. Bits 30 and 31 hold no member, so a new state needs one of them to stay
	/// disjoint.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[System.FlagsAttribute()]
	public enum UltraGridState : int {
		
		Cell = 1,
		
		CellFirst = 2,
		
		CellLast = 4,
		
		HasDropdown = 8,
		
		InEdit = 16,
		
		IsCheckbox = 32,
		
		IsDroppedDown = 64,
		
		Row = 128,
		
		RowChild = 256,
		
		RowExpandable = 512,
		
		RowExpanded = 1024,
		
		RowFirst = 2048,
		
		RowFirstChild = 4096,
		
		RowLast = 8192,
		
		RowLastChild = 16384,
		
		GroupByRow = 32768,
		
		RowDirty = 65536,
		
		SwapDroppedDown = 131072,
		
		FilterDroppedDown = 262144,
		
		FirstRowInGrid = 524288,
		
		LastRowInGrid = 1048576,
		
		FilterRow = 2097152,
		
		AddRow = 4194304,
		
		CanCopy = 8388608,
		
		CanCut = 16777216,
		
		CanDeleteCells = 33554432,
		
		CanPaste = 67108864,
		
		CanUndo = 134217728,
		
		CanRedo = 268435456,
		
		CellMultiline = 536870912,
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum UpdateMode : int {
		
		OnRowChangeOrLostFocus = 0,
		
		OnRowChange = 1,
		
		OnCellChangeOrLostFocus = 2,
		
		OnCellChange = 3,
		
		OnUpdate = 4,
	}
	
	/// <summary>
	/// This enum is not marked as flags, yet Both (3) equals HorizontalOnly (1) | VerticalOnly (2).
	/// An &amp; test against either single value therefore also matches Both.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum UseScrollWindow : int {
		
		None = 0,
		
		HorizontalOnly = 1,
		
		VerticalOnly = 2,
		
		Both = 3,
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum ViewStyle : int {
		
		SingleBand = 0,
		
		MultiBand = 1,
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum ViewStyleBand : int {
		
		Vertical = 0,
		
		Horizontal = 1,
		
		OutlookGroupBy = 2,
	}
	
	/// <summary>
	/// Internal flag set in which Last is 255, the low eight bits set. It already contains every
	/// other member (1|2|4|8 = 15), so ANDing any combination with Last keeps all of its bits.
	/// </summary>
	[System.Flags()]
	internal enum ViewStyleSpecialFlags : int {
		
		SkipTopBorder = 1,
		
		SkipTopLevelHierarchyLines = 2,
		
		DrawLongParentConnector = 4,
		
		DrawFocus = 8,
		
		Last = 255,
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum VisibleRelation : int {
		
		First = 0,
		
		Last = 1,
		
		Next = 2,
		
		Previous = 3,
	}
	
	internal enum VisibleRowDimensions : int {
		
		HeaderArea = 0,
		
		OutsideRow = 1,
		
		InsideRowSelectors = 2,
		
		InsideRowBorders = 3,
	}
	
	/// <summary>
	/// All is int.MaxValue, 2147483647, with bits 0 through 30 set. It therefore contains each
	/// named constraint from 1 to 8192 and any bit added later below the sign bit, so (flags &amp;
	/// All) == flags holds for every non-negative value.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[System.FlagsAttribute()]
	public enum XsdConstraintFlags : int {
		
		All = 2147483647,
		
		DefaultValue = 1,
		
		Enumeration = 2,
		
		FixedValue = 4,
		
		ImplicitXsdBaseTypeConstraints = 8,
		
		MaxExclusive = 16,
		
		MaxInclusive = 32,
		
		MaxLength = 64,
		
		MaxRows = 128,
		
		MinExclusive = 256,
		
		MinInclusive = 512,
		
		MinLength = 1024,
		
		MinRows = 2048,
		
		Nullable = 4096,
		
		RegexPattern = 8192,
	}
}

namespace Infragistics.Win.UltraWinGrid.ExcelExport {
	using System;
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum BandSpacing : int {
		
		None = 0,
		
		SingleRow = 1,
	}
	
	/// <summary>
	/// This and the delegates below each fix the (object sender, args) signature of one exporter
	/// event. They come in ...Exporting and ...Exported pairs for cells, header cells, header rows,
	/// rows, summary cells and summary rows.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void BeginExportEventHandler(object sender, BeginExportEventArgs e);
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void CellExportedEventHandler(object sender, CellExportedEventArgs e);
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void CellExportingEventHandler(object sender, CellExportingEventArgs e);
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void EndExportEventHandler(object sender, EndExportEventArgs e);
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum FileLimitBehaviour : int {
		
		ThrowException = 0,
		
		TruncateData = 1,
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum FormulaExportAction : int {
		
		ExportFormula = 0,
		
		CancelOne = 1,
		
		CancelAll = 2,
	}
	
	/// <summary>
	/// CancelOne and CancelAll have the same values, 1 and 2, as in FormulaExportAction, but the
	/// two enums are distinct types, so moving a value between them needs an explicit cast.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum FormulaExportErrorAction : int {
		
		WriteErrorMessageToWorksheetCell = 0,
		
		CancelOne = 1,
		
		CancelAll = 2,
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum FormulaExportErrorType : int {
		
		UnrecognizedFunction = 0,
		
		UnsupportedFunction = 1,
		
		InvalidFormula = 2,
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void HeaderCellExportedEventHandler(object sender, HeaderCellExportedEventArgs e);
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void HeaderCellExportingEventHandler(object sender, HeaderCellExportingEventArgs e);
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void HeaderRowExportedEventHandler(object sender, HeaderRowExportedEventArgs e);
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void HeaderRowExportingEventHandler(object sender, HeaderRowExportingEventArgs e);
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum HeaderTypes : int {
		
		BandHeader = 0,
		
		GroupHeader = 1,
		
		ColumnHeader = 2,
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void InitializeColumnEventHandler(object sender, InitializeColumnEventArgs e);
	
	/// <summary>
	/// Unlike its neighbours, this delegate's args type is not named after it: it takes
	/// ExcelExportInitializeRowEventArgs.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void InitializeRowEventHandler(object sender, ExcelExportInitializeRowEventArgs e);
	
	/// <summary>
	/// The values are plain time-unit counts: 1440 = 24 × 60 and 86400 = 1440 × 60. For example,
	/// half a day times MinutesPerDay is 720 minutes.
	/// </summary>
	internal enum NamedReferenceConstant : int {
		
		DaysPerWeek = 7,
		
		HoursPerDay = 24,
		
		MinutesPerDay = 1440,
		
		SecondsPerDay = 86400,
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void RowExportedEventHandler(object sender, RowExportedEventArgs e);
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void RowExportingEventHandler(object sender, RowExportingEventArgs e);
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void SummaryCellExportedEventHandler(object sender, SummaryCellExportedEventArgs e);
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void SummaryCellExportingEventHandler(object sender, SummaryCellExportingEventArgs e);
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void SummaryRowExportedEventHandler(object sender, SummaryRowExportedEventArgs e);
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public delegate void SummaryRowExportingEventHandler(object sender, SummaryRowExportingEventArgs e);
	
	/// <summary>
	/// Mirrors the Win32 TEXTMETRIC structure for platform invoke. Sequential layout keeps the
	/// fields in declaration order, so reordering or retyping any field misaligns everything after
	/// it. CharSet.Auto marshals the four char fields as 2-byte Unicode on Unicode Windows,
	/// matching TEXTMETRICW, while the byte fields stay one byte each.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
	internal struct TEXTMETRIC {
		
		public int tmHeight;
		
		public int tmAscent;
		
		public int tmDescent;
		
		public int tmInternalLeading;
		
		public int tmExternalLeading;
		
		public int tmAveCharWidth;
		
		public int tmMaxCharWidth;
		
		public int tmWeight;
		
		public int tmOverhang;
		
		public int tmDigitizedAspectX;
		
		public int tmDigitizedAspectY;
		
		public char tmFirstChar;
		
		public char tmLastChar;
		
		public char tmDefaultChar;
		
		public char tmBreakChar;
		
		public byte tmItalic;
		
		public byte tmUnderlined;
		
		public byte tmStruckOut;
		
		public byte tmPitchAndFamily;
		
		public byte tmCharSet;
	}
}

namespace Infragistics.Win.UltraWinGrid.DocumentExport {
	using System;
	
	/// <summary>
	/// This enum is not marked as flags, but SizeColumnsAndRowsToContent (3) equals
	/// SizeColumnsToContent (1) | SizeRowsToContent (2).
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum AutoSize : int {
		
		None = 0,
		
		SizeColumnsToContent = 1,
		
		SizeRowsToContent = 2,
		
		SizeColumnsAndRowsToContent = 3,
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum GridExportFileFormat : int {
		
		PDF = 0,
		
		XPS = 1,
	}
	
	/// <summary>
	/// Same names and values as ExcelExport.HeaderTypes, but a separate type. Code importing both
	/// namespaces must qualify the name and cast between the two.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum HeaderTypes : int {
		
		BandHeader = 0,
		
		GroupHeader = 1,
		
		ColumnHeader = 2,
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum ImageCompressorType : int {
		
		Flate = 0,
		
		JPEG = 1,
	}
	
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum PropertyIds : int {
		
		AutoSize = 1,
		
		FileBuffer = 2,
		
		ImageCompressorType = 3,
		
		ImageTransparentMapColor = 4,
		
		Margins = 5,
		
		TargetPaperOrientation = 6,
		
		TargetPaperSize = 7,
		
		UseFileBuffer = 8,
	}
}
