/*
 * Builds the lookup tables that turn an XML element name into a small number for the Reader's Load
 * methods to switch on, and supplies the step that moves the reader from tag to tag. The static
 * constructor fills each map once through the Symbols overloads. Positional lists give the
 * element's own tag 1 and each child the next number. Enum-based maps take their numbers from the
 * enum instead. The maps are static, so every Reader instance shares them, and nothing here
 * changes them after construction. Next moves the instance's reader past everything but start and
 * end tags, so the name it lands on can be looked up in the map of the enclosing element.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Infragistics.Documents.Report.IO.XML
{
	/// <summary>
	/// The element names the Load methods look up, one map per element kind. Every name is the one
	/// Writer (Report.Save) writes for that element or child; in each map the element's own name
	/// (or names, where the writer uses one loader for several tags) is symbol 1 and the children
	/// take 2, 3, ... in the order the Load method's switch numbers them. The maps of Canvas, Chain,
	/// Colors, Condition and Container follow the symbol enums of Reader.CanvasToCorner.cs.
	/// </summary>
	internal partial class Reader
	{
		#region Symbols

		/// <summary>
		/// Each field holds one element kind's map and starts out null. The static constructor
		/// assigns it before any Reader member can run, so code in the class never sees that null.
		/// Lookups use the Dictionary's default string comparer, which is ordinal and
		/// case-sensitive: "pen" does not find the "Pen" entry of _arcSymbols.
		/// </summary>
		private static Dictionary<string, short> _arcSymbols = null;
		private static Dictionary<string, short> _attachmentsSymbols = null;
		private static Dictionary<string, short> _bandDividerSymbols = null;
		private static Dictionary<string, short> _bandFooterSymbols = null;
		private static Dictionary<string, short> _bandHeaderSymbols = null;
		private static Dictionary<string, short> _bandSymbols = null;
		private static Dictionary<string, short> _blendSymbols = null;
		private static Dictionary<string, short> _bodySymbols = null;
		private static Dictionary<string, short> _boldTextSymbols = null;
		private static Dictionary<string, short> _bookmarksSymbols = null;
		private static Dictionary<string, short> _bordersSymbols = null;
		private static Dictionary<string, short> _brushSymbols = null;
		private static Dictionary<string, short> _brushesSymbols = null;
		private static Dictionary<string, short> _canvasSymbols = null;
		private static Dictionary<string, short> _chainSymbols = null;
		private static Dictionary<string, short> _colorsSymbols = null;
		private static Dictionary<string, short> _conditionSymbols = null;
		private static Dictionary<string, short> _containerSymbols = null;
		private static Dictionary<string, short> _cornersSymbols = null;
		private static Dictionary<string, short> _decorationSymbols = null;
		private static Dictionary<string, short> _ellipseSymbols = null;
		private static Dictionary<string, short> _encryptorSymbols = null;
		private static Dictionary<string, short> _flowColumnPatternSymbols = null;
		private static Dictionary<string, short> _flowColumnSymbols = null;
		private static Dictionary<string, short> _flowPatternSymbols = null;
		private static Dictionary<string, short> _flowSymbols = null;
		private static Dictionary<string, short> _fontsSymbols = null;
		private static Dictionary<string, short> _footerSymbols = null;
		private static Dictionary<string, short> _fragmentSymbols = null;
		private static Dictionary<string, short> _gridCellPatternSymbols = null;
		private static Dictionary<string, short> _gridCellSymbols = null;
		private static Dictionary<string, short> _gridColumnPatternSymbols = null;
		private static Dictionary<string, short> _gridColumnSymbols = null;
		private static Dictionary<string, short> _gridDividerPatternSymbols = null;
		private static Dictionary<string, short> _gridDividerSymbols = null;
		private static Dictionary<string, short> _gridFooterPatternSymbols = null;
		private static Dictionary<string, short> _gridFooterSymbols = null;
		private static Dictionary<string, short> _gridHeaderPatternSymbols = null;
		private static Dictionary<string, short> _gridHeaderSymbols = null;
		private static Dictionary<string, short> _gridPatternSymbols = null;
		private static Dictionary<string, short> _gridRowPatternSymbols = null;
		private static Dictionary<string, short> _gridRowSymbols = null;
		private static Dictionary<string, short> _gridSymbols = null;
		private static Dictionary<string, short> _groupSymbols = null;
		private static Dictionary<string, short> _headerSymbols = null;
		private static Dictionary<string, short> _imageSymbols = null;
		private static Dictionary<string, short> _indexAlphabetSymbols = null;
		private static Dictionary<string, short> _indexLevelSymbols = null;
		private static Dictionary<string, short> _indexSymbols = null;
		private static Dictionary<string, short> _infoSymbols = null;
		private static Dictionary<string, short> _italicTextSymbols = null;
		private static Dictionary<string, short> _labelSymbols = null;
		private static Dictionary<string, short> _lineSymbols = null;
		private static Dictionary<string, short> _listItemSymbols = null;
		private static Dictionary<string, short> _listPatternSymbols = null;
		private static Dictionary<string, short> _listSymbols = null;
		private static Dictionary<string, short> _metafileSymbols = null;
		private static Dictionary<string, short> _pageNumberingSymbols = null;
		private static Dictionary<string, short> _pageSymbols = null;
		private static Dictionary<string, short> _pathSymbols = null;
		private static Dictionary<string, short> _patternsSymbols = null;
		private static Dictionary<string, short> _pdfSymbols = null;
		private static Dictionary<string, short> _pensSymbols = null;
		private static Dictionary<string, short> _pieSymbols = null;
		private static Dictionary<string, short> _polygonSymbols = null;
		private static Dictionary<string, short> _polylineSymbols = null;
		private static Dictionary<string, short> _preferencesSymbols = null;
		private static Dictionary<string, short> _quickImageSymbols = null;
		private static Dictionary<string, short> _quickListSymbols = null;
		private static Dictionary<string, short> _quickTableContainerCellSymbols = null;
		private static Dictionary<string, short> _quickTableDividerSymbols = null;
		private static Dictionary<string, short> _quickTableFooterSymbols = null;
		private static Dictionary<string, short> _quickTableHeaderSymbols = null;
		private static Dictionary<string, short> _quickTableImageCellSymbols = null;
		private static Dictionary<string, short> _quickTableRowSymbols = null;
		private static Dictionary<string, short> _quickTableSymbols = null;
		private static Dictionary<string, short> _quickTableTextCellSymbols = null;
		private static Dictionary<string, short> _quickTextSymbols = null;
		private static Dictionary<string, short> _rectangleSymbols = null;
		private static Dictionary<string, short> _reportSymbols = null;
		private static Dictionary<string, short> _resourcesSymbols = null;
		private static Dictionary<string, short> _rotatorSymbols = null;
		private static Dictionary<string, short> _ruleSymbols = null;
		private static Dictionary<string, short> _sectionSymbols = null;
		private static Dictionary<string, short> _sectionsSymbols = null;
		private static Dictionary<string, short> _segmentFooterSymbols = null;
		private static Dictionary<string, short> _segmentHeaderSymbols = null;
		private static Dictionary<string, short> _segmentSymbols = null;
		private static Dictionary<string, short> _siteSymbols = null;
		private static Dictionary<string, short> _stationerySymbols = null;
		private static Dictionary<string, short> _styleSymbols = null;
		private static Dictionary<string, short> _stylesSymbols = null;
		private static Dictionary<string, short> _tableCellPatternSymbols = null;
		private static Dictionary<string, short> _tableCellSymbols = null;
		private static Dictionary<string, short> _tableSymbols = null;
		private static Dictionary<string, short> _textLinkSymbols = null;
		private static Dictionary<string, short> _textPatternSymbols = null;
		private static Dictionary<string, short> _textTabsSymbols = null;
		private static Dictionary<string, short> _tocLevelSymbols = null;
		private static Dictionary<string, short> _tocSymbols = null;
		private static Dictionary<string, short> _treeCaptionPatternSymbols = null;
		private static Dictionary<string, short> _treeCaptionSymbols = null;
		private static Dictionary<string, short> _treeNodePatternSymbols = null;
		private static Dictionary<string, short> _treeNodeSymbols = null;
		private static Dictionary<string, short> _treeSymbols = null;
		private static Dictionary<string, short> _xpsSymbols = null;
		private static Dictionary<string, short> _treePatternSymbols = null;
		private static Dictionary<string, short> _underlinedTextSymbols = null;

		/// <summary>
		/// Runs once, before the first Reader is created or a static member is touched, and after
		/// the null field initializers above. If any Symbols call throws, for example on a repeated
		/// name, the runtime wraps the exception in TypeInitializationException, and every later
		/// use of Reader fails the same way.
		/// </summary>
		static Reader()
		{
			// Gives {"Arc": 1, "Pen": 2}, so a Pen child read inside Arc maps to 2. Line and
			// Polyline below also number Pen 2, while Ellipse, Pie, Polygon and Rectangle add
			// Brush as 3.
			_arcSymbols = Symbols( "Arc", "Pen" );
			_attachmentsSymbols = Symbols( "Attachments", "Attachment" );
			// The band's Divider, Footer and Header maps differ only in symbol 1, so each child
			// gets the same number in all three: Alignment 2, Borders 3 and so on through
			// Container 26. The segment header and footer maps further down use the same list.
			_bandDividerSymbols = Symbols( "Divider", "Alignment", "Borders", "Margins", "Paddings", "Background", "QuickText", "QuickImage", "QuickList", "QuickTable", "Text", "Image", "Metafile", "Rule", "Gap", "Group", "Band", "Table", "Grid", "Flow", "List", "Tree", "Site", "Canvas", "Rotator", "Container" );
			_bandFooterSymbols = Symbols( "Footer", "Alignment", "Borders", "Margins", "Paddings", "Background", "QuickText", "QuickImage", "QuickList", "QuickTable", "Text", "Image", "Metafile", "Rule", "Gap", "Group", "Band", "Table", "Grid", "Flow", "List", "Tree", "Site", "Canvas", "Rotator", "Container" );
			_bandHeaderSymbols = Symbols( "Header", "Alignment", "Borders", "Margins", "Paddings", "Background", "QuickText", "QuickImage", "QuickList", "QuickTable", "Text", "Image", "Metafile", "Rule", "Gap", "Group", "Band", "Table", "Grid", "Flow", "List", "Tree", "Site", "Canvas", "Rotator", "Container" );
			// Numbers come from position, so inserting a name shifts every later one. Here Chain
			// is 20 and Index 35, and a name added before Chain would move both, together with the
			// switch cases that match them.
			_bandSymbols = Symbols( "Band", "Header", "Footer", "Divider", "Alignment", "Borders", "Margins", "Paddings", "Background", "QuickText", "QuickImage", "QuickList", "QuickTable", "Text", "Image", "Metafile", "Rule", "Gap", "Group", "Chain", "Table", "Grid", "Flow", "List", "Tree", "Site", "Canvas", "Rotator", "Container", "Condition", "Stretcher", "Dummy", "PageBreak", "TOC", "Index" );
			_blendSymbols = Symbols( "Blend", "Entry" );
			_bodySymbols = Symbols( "Body", "Text", "Image", "Metafile", "Rule", "Gap", "Group", "Chain", "Band", "Table", "Grid", "Flow", "List", "Tree", "Site", "Canvas", "Rotator", "Container", "Condition", "Stretcher", "PageBreak", "TOC", "Index" );
			// Bold, Italic and Underline each put their own tag at 1 and the other two at 2 and 3.
			// As a result AllCaps 4, SmallCaps 5 and Injector 6 are the same in all three maps.
			_boldTextSymbols = Symbols( "Bold", "Italic", "Underline", "AllCaps", "SmallCaps", "Injector" );
			_bookmarksSymbols = Symbols( "Bookmarks", "Level" );
			// Both Borders and PageBorders are symbol 1, so one loader accepts either tag. The
			// children follow as Horizontal 2, Vertical 3, Left 4, Right 5, Top 6, Bottom 7 and
			// Corners 8.
			_bordersSymbols = Symbols( new string[] { "Borders", "PageBorders" }, "Horizontal", "Vertical", "Left", "Right", "Top", "Bottom", "Corners" );
			// Four tag names share symbol 1, and the children are Blend 2, Center 3, Focus 4,
			// Rectangle 5 and Transform 6.
			_brushSymbols = Symbols( new string[] { "Brush", "Background", "PageBackground", "Highlight" }, "Blend", "Center", "Focus", "Rectangle", "Transform" );
			_brushesSymbols = Symbols( "Brushes", "Brush" );
			_canvasSymbols = Symbols( "Canvas", "Borders", "Margins", "Paddings", "Background", "Font", "ResetFont", "Brush", "ResetBrush", "Pen", "ResetPen", "TextPosition", "CharSpacing", "AlternateFill", "SaveClip", "RestoreClip", "SaveState", "RestoreState", "Transform", "StartHyperlink", "PauseHyperlink", "ResumeHyperlink", "EndHyperlink", "HyperlinkArea", "String", "Spacing", "Rectangle", "RoundRect", "Line", "Lines", "Polygon", "Ellipse", "Arc", "Pie", "Chord", "Curve", "ClosedCurve", "Bezier", "Beziers", "StartShape", "MoveTo", "LineTo", "CurveTo", "ClosePath", "EndShape", "Image" );
			// These four maps take names and numbers from enums, so their numbering follows the
			// enum values rather than any list order. Each key is an enum member name exactly as
			// declared, which must match the tag text including case.
			_chainSymbols = Symbols( typeof( ChainSymbols ) );
			_colorsSymbols = Symbols( typeof( ColorsSymbols ) );
			_conditionSymbols = Symbols( typeof( ConditionSymbols ) );
			_containerSymbols = Symbols( typeof( ContainerSymbols ) );
			_cornersSymbols = Symbols( "Corners", "TopLeft", "TopRight", "BottomLeft", "BottomRight" );
			_decorationSymbols = Symbols( "Decoration", "Range", "Text", "Image", "Metafile", "Rule", "Group", "Band", "Table", "Grid", "Flow", "List", "Tree", "Site", "Label", "Line", "Polyline", "Polygon", "Rectangle", "Ellipse", "Arc", "Pie", "Path", "Canvas" );
			_ellipseSymbols = Symbols( "Ellipse", "Pen", "Brush" );
			_encryptorSymbols = Symbols( "Encryptor", "Password", "Permissions" );
			// Pattern and non-pattern maps of the same element start with the same run of names,
			// so the shared children carry the same numbers. Column is 7 in both flow maps below,
			// and only the non-pattern Flow map goes on with ColumnBreak 8 and beyond.
			_flowColumnPatternSymbols = Symbols( "Column", "Alignment", "Borders", "Margins", "Paddings", "Background" );
			_flowColumnSymbols = Symbols( "Column", "Alignment", "Borders", "Margins", "Paddings", "Background" );
			_flowPatternSymbols = Symbols( "Flow", "Alignment", "Borders", "Margins", "Paddings", "Background", "Column" );
			_flowSymbols = Symbols( "Flow", "Alignment", "Borders", "Margins", "Paddings", "Background", "Column", "ColumnBreak", "RowBreak", "QuickText", "QuickImage", "QuickList", "QuickTable", "Text", "Image", "Metafile", "Rule", "Gap", "Group", "Chain", "Band", "Table", "Grid", "List", "Tree", "Site", "Canvas", "Rotator", "Container", "Condition", "Stretcher", "Dummy", "PageBreak", "TOC", "Index" );
			_fontsSymbols = Symbols( "Fonts", "Font" );
			_footerSymbols = Symbols( "Footer", "Text", "Image", "Metafile", "Rule", "Group", "Band", "Table", "Grid", "Flow", "List", "Tree", "Site", "Label", "Line", "Polyline", "Polygon", "Rectangle", "Ellipse", "Arc", "Pie", "Path", "Canvas" );
			_fragmentSymbols = Symbols( "Fragment", "Resources", "Colors", "Pens", "Brushes", "Fonts", "Styles", "Patterns", "Body" );
			// Grid cells list no Margins, so Paddings is 4 and Background 5 here. The table cell
			// maps further down put Margins at 4, Paddings at 5 and Background at 6.
			_gridCellPatternSymbols = Symbols( "Cell", "Alignment", "Borders", "Paddings", "Background" );
			_gridCellSymbols = Symbols( "Cell", "Alignment", "Borders", "Paddings", "Background", "QuickText", "QuickImage", "QuickList", "QuickTable", "Text", "Image", "Metafile", "Rule", "Gap", "Group", "Chain", "Band", "Table", "Grid", "Flow", "List", "Tree", "Site", "Canvas", "Rotator", "Container", "Condition", "Stretcher", "Dummy", "PageBreak", "TOC", "Index" );
			_gridColumnPatternSymbols = Symbols( "Column", "Margins" );
			_gridColumnSymbols = Symbols( "Column", "Margins" );
			_gridDividerPatternSymbols = Symbols( "Divider", "Margins", "Cell" );
			_gridDividerSymbols = Symbols( "Divider", "Margins", "Cell" );
			_gridFooterPatternSymbols = Symbols( "Footer", "Margins", "Cell" );
			_gridFooterSymbols = Symbols( "Footer", "Margins", "Cell" );
			_gridHeaderPatternSymbols = Symbols( "Header", "Margins", "Cell" );
			_gridHeaderSymbols = Symbols( "Header", "Margins", "Cell" );
			// In both grid maps: Header 2, Footer 3, Divider 4, Borders 5, Margins 6, Paddings 7,
			// Background 8, Column 9, Row 10. QuickTable below uses the same order, while Table
			// has no Column and so puts Row at 9.
			_gridPatternSymbols = Symbols( "Grid", "Header", "Footer", "Divider", "Borders", "Margins", "Paddings", "Background", "Column", "Row" );
			_gridRowPatternSymbols = Symbols( "Row", "Margins", "Cell" );
			_gridRowSymbols = Symbols( "Row", "Margins", "Cell" );
			_gridSymbols = Symbols( "Grid", "Header", "Footer", "Divider", "Borders", "Margins", "Paddings", "Background", "Column", "Row" );
			_groupSymbols = Symbols( "Group", "Alignment", "Borders", "Margins", "Paddings", "Background", "QuickText", "QuickImage", "QuickList", "QuickTable", "Text", "Image", "Metafile", "Rule", "Gap", "Chain", "Band", "Table", "Grid", "Flow", "List", "Tree", "Site", "Canvas", "Rotator", "Container", "Condition", "Stretcher", "Dummy", "PageBreak", "TOC", "Index" );
			_headerSymbols = Symbols( "Header", "Text", "Image", "Metafile", "Rule", "Group", "Band", "Table", "Grid", "Flow", "List", "Tree", "Site", "Label", "Line", "Polyline", "Polygon", "Rectangle", "Ellipse", "Arc", "Pie", "Path", "Canvas" );
			_imageSymbols = Symbols( "Image", "Borders", "Margins", "Paddings", "Background" );
			_indexAlphabetSymbols = Symbols( "Alphabet", "Indents" );
			_indexLevelSymbols = Symbols( "Level", "Indents" );
			_indexSymbols = Symbols( "Index", "Alphabet", "Level" );
			_infoSymbols = Symbols( "Info", "Property" );
			_italicTextSymbols = Symbols( "Italic", "Bold", "Underline", "AllCaps", "SmallCaps", "Injector" );
			_labelSymbols = Symbols( "Label", "Font", "Brush" );
			_lineSymbols = Symbols( "Line", "Pen" );
			// Item has no layout children of its own, so QuickText comes right after the tag as 2.
			_listItemSymbols = Symbols( "Item", "QuickText", "QuickImage", "QuickList", "QuickTable", "Text", "Image", "Metafile", "Rule", "Gap", "Group", "Chain", "Band", "Table", "Grid", "Flow", "List", "Tree", "Site", "Canvas", "Rotator", "Container", "Condition", "Stretcher", "Dummy", "PageBreak", "TOC", "Index" );
			_listPatternSymbols = Symbols( "List", "Bullets", "Borders", "Margins", "Paddings", "Background" );
			// The list pattern map stops at Background 6, and only this map adds Item as 7.
			_listSymbols = Symbols( "List", "Bullets", "Borders", "Margins", "Paddings", "Background", "Item" );
			_metafileSymbols = Symbols( "Metafile", "Borders", "Margins", "Paddings", "Background" );
			_pageNumberingSymbols = Symbols( "PageNumbering", "Alignment" );
			_pageSymbols = Symbols( "Page", "Borders", "Margins", "Paddings", "Background", "Text", "Image", "Metafile", "Rule", "Group", "Band", "Table", "Grid", "Flow", "List", "Tree", "Site", "Label", "Line", "Polyline", "Polygon", "Rectangle", "Ellipse", "Arc", "Pie", "Path", "Canvas" );
			// Pen 2 and Brush 3 come first, then the path steps: MoveTo 4, LineTo 5, CurveTo 6 and
			// ClosePath 7.
			_pathSymbols = Symbols( "Path", "Pen", "Brush", "MoveTo", "LineTo", "CurveTo", "ClosePath" );
			_patternsSymbols = Symbols( "Patterns", "Text", "Table", "Grid", "Flow", "List", "Tree" );
			// Info is 2 in both the PDF and XPS maps; PDF adds Viewer 3 and Encryptor 4.
			_pdfSymbols = Symbols( "PDF", "Info", "Viewer", "Encryptor" );
			_pensSymbols = Symbols( "Pens", "Pen" );
			_pieSymbols = Symbols( "Pie", "Pen", "Brush" );
			_polygonSymbols = Symbols( "Polygon", "Pen", "Brush" );
			_polylineSymbols = Symbols( "Polyline", "Pen" );
			_preferencesSymbols = Symbols( "Preferences", "PDF", "XPS", "Printing" );
			_quickImageSymbols = Symbols( "QuickImage", "Margins" );
			_quickListSymbols = Symbols( "QuickList", "Font", "Brush", "Margins", "Item" );
			_quickTableContainerCellSymbols = Symbols( "ContainerCell", "Alignment", "Borders", "Margins", "Paddings", "Background", "QuickText", "QuickImage", "QuickList", "QuickTable", "Text", "Image", "Metafile", "Rule", "Gap", "Group", "Chain", "Band", "Table", "Grid", "Flow", "List", "Tree", "Site", "Canvas", "Rotator", "Container", "Condition", "Stretcher", "Dummy", "PageBreak", "TOC", "Index" );
			_quickTableDividerSymbols = Symbols( "Divider", "TextCell", "ImageCell", "ContainerCell" );
			_quickTableFooterSymbols = Symbols( "Footer", "TextCell", "ImageCell", "ContainerCell" );
			_quickTableHeaderSymbols = Symbols( "Header", "TextCell", "ImageCell", "ContainerCell" );
			_quickTableImageCellSymbols = Symbols( "ImageCell", "Alignment", "Borders", "Margins", "Paddings", "Background" );
			_quickTableRowSymbols = Symbols( "Row", "TextCell", "ImageCell", "ContainerCell" );
			_quickTableSymbols = Symbols( "QuickTable", "Header", "Footer", "Divider", "Borders", "Margins", "Paddings", "Background", "Column", "Row" );
			_quickTableTextCellSymbols = Symbols( "TextCell", "Font", "Brush", "Alignment", "Borders", "Margins", "Paddings", "Background" );
			_quickTextSymbols = Symbols( "QuickText", "Font", "Brush", "Alignment", "Margins" );
			_rectangleSymbols = Symbols( "Rectangle", "Pen", "Brush" );
			// Report numbers Info 2 through Sections 13. Fragment above lists Resources through
			// Body as 2 to 9, so the same child carries different numbers in the two maps:
			// Resources is 5 here but 2 in Fragment.
			_reportSymbols = Symbols( "Report", "Info", "Preferences", "Attachments", "Resources", "Colors", "Pens", "Brushes", "Fonts", "Styles", "Patterns", "Bookmarks", "Sections" );
			_resourcesSymbols = Symbols( "Resources", "Font", "Image", "Metafile" );
			_rotatorSymbols = Symbols( "Rotator", "Alignment", "Borders", "Margins", "Paddings", "Background", "QuickText", "QuickImage", "QuickList", "QuickTable", "Text", "Image", "Metafile", "Rule", "Gap", "Band", "Table", "Grid", "Flow", "List", "Tree", "Site", "Canvas", "Container", "Condition", "Stretcher" );
			_ruleSymbols = Symbols( "Rule", "Margins" );
			// Page settings take 2 to 9, then Header 10, Footer 11, Stationery 12, Decoration 13,
			// Page 14 and Segment 15, with content elements starting at QuickText 16.
			_sectionSymbols = Symbols( "Section", "PageSize", "PageAlignment", "PageBorders", "PageSpacings", "PagePaddings", "PageBackground", "PageNumbering", "LineNumbering", "Header", "Footer", "Stationery", "Decoration", "Page", "Segment", "QuickText", "QuickImage", "QuickList", "QuickTable", "Text", "Image", "Metafile", "Rule", "Gap", "Group", "Chain", "Band", "Table", "Grid", "Flow", "List", "Tree", "Site", "Canvas", "Rotator", "Container", "Condition", "Stretcher", "PageBreak", "TOC", "Index" );
			_sectionsSymbols = Symbols( "Sections", "Section" );
			_segmentFooterSymbols = Symbols( "Footer", "Alignment", "Borders", "Margins", "Paddings", "Background", "QuickText", "QuickImage", "QuickList", "QuickTable", "Text", "Image", "Metafile", "Rule", "Gap", "Group", "Band", "Table", "Grid", "Flow", "List", "Tree", "Site", "Canvas", "Rotator", "Container" );
			_segmentHeaderSymbols = Symbols( "Header", "Alignment", "Borders", "Margins", "Paddings", "Background", "QuickText", "QuickImage", "QuickList", "QuickTable", "Text", "Image", "Metafile", "Rule", "Gap", "Group", "Band", "Table", "Grid", "Flow", "List", "Tree", "Site", "Canvas", "Rotator", "Container" );
			_segmentSymbols = Symbols( "Segment", "Header", "Footer", "Alignment", "Borders", "Margins", "Paddings", "Background", "QuickText", "QuickImage", "QuickList", "QuickTable", "Text", "Image", "Metafile", "Rule", "Gap", "Group", "Band", "Chain", "Table", "Grid", "Flow", "List", "Tree", "Site", "Canvas", "Rotator", "Container", "Condition", "Stretcher", "Dummy", "PageBreak", "TOC", "Index" );
			_siteSymbols = Symbols( "Site", "Borders", "Margins", "Paddings", "Background", "Text", "Image", "Metafile", "Rule", "Group", "Band", "Table", "Grid", "Flow", "List", "Tree", "Label", "Line", "Polyline", "Polygon", "Rectangle", "Ellipse", "Arc", "Pie", "Path", "Canvas" );
			_stationerySymbols = Symbols( "Stationery", "Text", "Image", "Metafile", "Rule", "Group", "Band", "Table", "Grid", "Flow", "List", "Tree", "Site", "Label", "Line", "Polyline", "Polygon", "Rectangle", "Ellipse", "Arc", "Pie", "Path", "Canvas" );
			_styleSymbols = Symbols( "Style", "Font", "Brush", "Highlight" );
			_stylesSymbols = Symbols( "Styles", "Style" );
			_tableCellPatternSymbols = Symbols( "Cell", "Alignment", "Borders", "Margins", "Paddings", "Background" );
			_tableCellSymbols = Symbols( "Cell", "Alignment", "Borders", "Margins", "Paddings", "Background", "QuickText", "QuickImage", "QuickList", "QuickTable", "Text", "Image", "Metafile", "Rule", "Gap", "Group", "Chain", "Band", "Table", "Grid", "Flow", "List", "Tree", "Site", "Canvas", "Rotator", "Container", "Condition", "Stretcher", "Dummy", "PageBreak", "TOC", "Index" );
			_tableDividerPatternSymbols = Symbols( "Divider", "Margins", "Cell" );
			_tableDividerSymbols = Symbols( "Divider", "Margins", "Cell" );
			_tableFooterPatternSymbols = Symbols( "Footer", "Margins", "Cell" );
			_tableFooterSymbols = Symbols( "Footer", "Margins", "Cell" );
			_tableHeaderPatternSymbols = Symbols( "Header", "Margins", "Cell" );
			_tableHeaderSymbols = Symbols( "Header", "Margins", "Cell" );
			// Both table maps number Header 2, Footer 3, Divider 4, Borders 5, Margins 6, Paddings
			// 7, Background 8 and Row 9.
			_tablePatternSymbols = Symbols( "Table", "Header", "Footer", "Divider", "Borders", "Margins", "Paddings", "Background", "Row" );
			_tableRowPatternSymbols = Symbols( "Row", "Margins", "Cell" );
			_tableRowSymbols = Symbols( "Row", "Margins", "Cell" );
			_tableSymbols = Symbols( "Table", "Header", "Footer", "Divider", "Borders", "Margins", "Paddings", "Background", "Row" );
			// The inline maps order their children differently, so one tag can carry different
			// numbers. MergeCode is 2 inside Block, 3 inside Link and 4 inside Body.
			_textBlockSymbols = Symbols( "Block", "MergeCode", "DateTime", "PageNumber", "Leader", "Target", "Image", "Link", "Bold", "Italic", "Underline", "AllCaps", "SmallCaps", "Injector" );
			_textBodySymbols = Symbols( "Body", "Link", "Block", "MergeCode", "DateTime", "PageNumber", "Leader", "Target", "Image", "Bold", "Italic", "Underline", "AllCaps", "SmallCaps", "Injector" );
			_textFirstLetterSymbols = Symbols( "FirstLetter", "Indents" );
			_textLinkSymbols = Symbols( "Link", "Block", "MergeCode", "DateTime", "PageNumber", "Leader", "Target", "Image", "Bold", "Italic", "Underline", "AllCaps", "SmallCaps", "Injector" );
			_textPatternSymbols = Symbols( "Text", "Alignment", "Indents", "Tabs", "Borders", "Margins", "Paddings", "Background" );
			// The first eight entries match _textPatternSymbols. Text then goes on with
			// LineNumbering 9, FirstLetter 10, Body 11, Link 12 and the inline tags.
			_textSymbols = Symbols( "Text", "Alignment", "Indents", "Tabs", "Borders", "Margins", "Paddings", "Background", "LineNumbering", "FirstLetter", "Body", "Link", "Block", "MergeCode", "DateTime", "PageNumber", "Leader", "Target", "Image", "Bold", "Italic", "Underline", "AllCaps", "SmallCaps", "Injector" );
			_textTabsSymbols = Symbols( "Tabs", "Tab" );
			_tocLevelSymbols = Symbols( "Level", "Indents" );
			_tocSymbols = Symbols( "TOC", "Level" );
			_treeCaptionPatternSymbols = Symbols( "Caption", "Alignment", "Borders", "Margins", "Paddings", "Background" );
			_treeCaptionSymbols = Symbols( "Caption", "Alignment", "Borders", "Margins", "Paddings", "Background", "QuickText", "QuickImage", "QuickList", "QuickTable", "Text", "Image", "Metafile", "Rule", "Gap", "Group", "Chain", "Band", "Table", "Grid", "Flow", "List", "Tree", "Site", "Canvas", "Rotator", "Container", "Condition", "Stretcher", "Dummy", "PageBreak", "TOC", "Index" );
			_treeNodePatternSymbols = Symbols( "Node", "Caption", "Lines" );
			_treeNodeSymbols = Symbols( "Node", "Caption", "Lines" );
			// Node is 2, ahead of Borders 3, and the tree pattern map below numbers them the same
			// way.
			_treeSymbols = Symbols( "Tree", "Node", "Borders", "Margins", "Paddings", "Background" );
			_xpsSymbols = Symbols( "XPS", "Info" );
			_treePatternSymbols = Symbols( "Tree", "Node", "Borders", "Margins", "Paddings", "Background" );
			_underlinedTextSymbols = Symbols( "Underline", "Bold", "Italic", "AllCaps", "SmallCaps", "Injector" );
		}

		/// <summary>
		/// The element's own name is symbol 1 and each child name the next number; a null child
		/// keeps its number unused.
		/// </summary>
		private static Dictionary<string, short> Symbols( string name, params string[] children )
		{
			// Wraps the single tag in an array so that single-name and multi-name maps are built
			// by the same code.
			return Symbols( new string[] { name }, children );
		}

		/// <summary>
		/// Every entry of names becomes an alias numbered 1, and children are numbered by position
		/// from 2.
		/// </summary>
		private static Dictionary<string, short> Symbols( string[] names, params string[] children )
		{
			// The capacity counts every name and child, including null children that get no entry;
			// Arc with one child gets 2.
			Dictionary<string, short> symbols = new Dictionary<string, short>( names.Length + children.Length );

			// Dictionary.Add throws ArgumentException on a repeated key. That happens if an alias
			// repeats, or later if a child repeats an alias or another child.
			foreach ( string name in names )
				symbols.Add( name, 1 );

			// The child at index 0 follows symbol 1, hence i + 2: children ("Pen", "Brush") become
			// 2 and 3.
			for ( int i = 0; i < children.Length; i++ )
			{
				// The index still advances past a null entry. Children ("A", null, "C") therefore
				// give A 2 and C 4, with nothing at 3.
				if ( children[ i ] != null )
					symbols.Add( children[ i ], (short)( i + 2 ) );
			}

			return symbols;
		}

		/// <summary>
		/// A map built from a symbol enum: each member's name gives its value.
		/// </summary>
		private static Dictionary<string, short> Symbols( Type symbols )
		{
			// No capacity is given here because the member count is only known once the enum is
			// read.
			Dictionary<string, short> result = new Dictionary<string, short>();

			// Enum.GetValues throws ArgumentException if the type is not an enum. Convert.ToInt16
			// turns each boxed member into its numeric value and throws OverflowException if that
			// value does not fit in a short.
			foreach ( object value in Enum.GetValues( symbols ) )
				result.Add( Enum.GetName( symbols, value ), Convert.ToInt16( value ) );

			return result;
		}

		#endregion Symbols

		#region Next

		/// <summary>
		/// Moves to the next start or end tag, passing over text, whitespace, comments and
		/// declarations; false at the end of input. Loaders that need text content (the text runs)
		/// read with XmlTextReader.Read themselves.
		/// </summary>
		private bool Next()
		{
			// Read returns false once the input is used up. Malformed XML makes Read throw
			// XmlException rather than return false.
			while ( _reader.Read() )
			{
				// An empty tag such as <Pen/> arrives once, as Element, with no matching
				// EndElement, so a loader waiting for an end tag has to check IsEmptyElement.
				// Attributes are not visited as nodes, so they can still be read while the reader
				// sits on the element.
				if ( _reader.NodeType == XmlNodeType.Element || _reader.NodeType == XmlNodeType.EndElement )
					return true;
			}

			// Reached only when the input ends with no further start or end tag, including any
			// text or comments skipped on the way.
			return false;
		}

		#endregion Next
	}
}
