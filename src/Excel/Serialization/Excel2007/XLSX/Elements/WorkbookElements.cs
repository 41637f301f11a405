/*
 * Maps SpreadsheetML elements to the in-memory workbook model in both directions. Workbook, sheet,
 * sheet view, column, row, cell, formula, merged-region and shared-string-table elements each get
 * a handler. On load, each handler reads its attributes and fills in the model. Parents push state
 * such as the current worksheet, row or cell onto the manager's ContextStack, and nested handlers
 * find that state there. On save, a parent pushes a ListContext of items and then adds one child
 * element per item. Each child's Save then takes its own item through ConsumeCurrentItem, so the
 * number of children added must match the list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Infragistics.Excel.Serialization.BIFF8;
using Infragistics.Excel.Serialization.BIFF8.BiffRecords;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	#region WorkbookElement

	/// <summary>The workbook element: root of the workbook part.</summary>
	internal class WorkbookElement : XLSXElementBase
	{
		/// <summary>
		/// Local name joined to the main SpreadsheetML namespace with '/', the qualified-name form
		/// that AddElement and the handler lookup split and match.
		/// </summary>
		public const string LocalName = "workbook";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;

		public override XLSXElementType Type { get { return XLSXElementType.workbook; } }

		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
		}

		/// <summary>
		/// Declares the "r" prefix on the root first, so relationship-id attributes written on
		/// nested sheet elements resolve to "r" instead of a generated prefix.
		/// </summary>
		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			XmlElementBase.AddNamespaceDeclaration( element, "r", WorksheetElement.RelationshipsNamespace );
			XmlElementBase.AddElement( element, SheetsElement.QualifiedName );
		}
	}

	#endregion // WorkbookElement

	#region SheetElement

	/// <summary>The sheet element: name, id and relationship of a worksheet part.</summary>
	internal class SheetElement : XLSXElementBase
	{
		public const string LocalName = "sheet";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;
		/// <summary>
		/// Namespace plus "/id"; AddAttribute splits it at the last '/' into the relationships
		/// namespace and the local name "id".
		/// </summary>
		private const string RelationshipIdAttributeName = WorksheetElement.RelationshipsNamespace + "/id";

		public override XLSXElementType Type { get { return XLSXElementType.sheet; } }

		/// <summary>
		/// Resolves the relationship id to a part path and loads that part. It then names the
		/// worksheet and sets its visibility from "state" before adding it to the workbook. A
		/// missing path or a part that is not a worksheet adds nothing.
		/// </summary>
		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			string name = element.GetAttribute( "name" );
			string relationshipId = element.GetAttribute( "id", WorksheetElement.RelationshipsNamespace );
			string path = manager.GetRelationshipPathFromActivePart( relationshipId );
			if ( path == null )
				return;

			ChildDataItem item = new ChildDataItem();
			manager.LoadPart( new Uri( path, UriKind.Relative ), item );

			Worksheet worksheet = item.Data as Worksheet;
			if ( worksheet == null )
				return;

			worksheet.Name = name;
			if ( element.GetAttribute( "state" ) == "hidden" )
				worksheet.DisplayOptions.Visibility = WorksheetVisibility.Hidden;
			else if ( element.GetAttribute( "state" ) == "veryHidden" )
				worksheet.DisplayOptions.Visibility = WorksheetVisibility.StrongHidden;

			// The worksheet is added to the workbook only after its name and visibility are set.
			manager.Workbook.Worksheets.Add( worksheet );
		}

		/// <summary>
		/// Takes the next worksheet from the ListContext pushed by the parent. A "state" attribute
		/// is written only for the two hidden visibilities, so visible sheets omit it.
		/// </summary>
		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			ListContext<Worksheet> context = manager.ContextStack[ typeof( ListContext<Worksheet> ) ] as ListContext<Worksheet>;
			Worksheet worksheet = context == null ? null : context.ConsumeCurrentItem() as Worksheet;
			if ( worksheet == null )
				return;

			XmlElementBase.AddAttribute( element, "name", worksheet.Name );
			XmlElementBase.AddAttribute( element, "sheetId", XmlElementBase.GetXmlString( worksheet.SheetId, DataType.Integer ) );
			if ( worksheet.DisplayOptions.Visibility == WorksheetVisibility.Hidden )
				XmlElementBase.AddAttribute( element, "state", "hidden" );
			else if ( worksheet.DisplayOptions.Visibility == WorksheetVisibility.StrongHidden )
				XmlElementBase.AddAttribute( element, "state", "veryHidden" );

			XmlElementBase.AddAttribute( element, RelationshipIdAttributeName, manager.GetRelationshipId( worksheet ) );
		}
	}

	#endregion // SheetElement

	#region SheetViewElement

	/// <summary>The sheetView element: the window of a worksheet.</summary>
	internal class SheetViewElement : XLSXElementBase
	{
		public const string LocalName = "sheetView";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;

		public override XLSXElementType Type { get { return XLSXElementType.sheetView; } }

		/// <summary>
		/// An absent attribute counts as true, so grid lines and headers stay shown unless the file
		/// turns them off.
		/// </summary>
		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			Worksheet worksheet = manager.ContextStack[ typeof( Worksheet ) ] as Worksheet;
			if ( worksheet == null )
				return;

			worksheet.DisplayOptions.ShowGridlines = (bool)XmlElementBase.GetAttributeValue( element.Attributes[ "showGridLines" ], DataType.Boolean, true );
			worksheet.DisplayOptions.ShowRowAndColumnHeaders = (bool)XmlElementBase.GetAttributeValue( element.Attributes[ "showRowColHeaders" ], DataType.Boolean, true );
		}

		/// <summary>
		/// Writes only the settings that differ from the load defaults: "0" for hidden grid lines
		/// or headers, and tabSelected for the workbook's selected sheet. The view always points at
		/// workbook view 0.
		/// </summary>
		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			Worksheet worksheet = manager.ContextStack[ typeof( Worksheet ) ] as Worksheet;
			if ( worksheet == null )
				return;

			if ( worksheet.DisplayOptions.ShowGridlines == false )
				XmlElementBase.AddAttribute( element, "showGridLines", "0" );
			if ( worksheet.DisplayOptions.ShowRowAndColumnHeaders == false )
				XmlElementBase.AddAttribute( element, "showRowColHeaders", "0" );
			if ( manager.Workbook.WindowOptions.SelectedWorksheet == worksheet )
				XmlElementBase.AddAttribute( element, "tabSelected", "1" );

			XmlElementBase.AddAttribute( element, "workbookViewId", "0" );
		}
	}

	#endregion // SheetViewElement

	#region ColumnElement

	/// <summary>The col element: width, format and state of a run of columns.</summary>
	internal class ColumnElement : XLSXElementBase
	{
		public const string LocalName = "col";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;

		public override XLSXElementType Type { get { return XLSXElementType.col; } }

		/// <summary>
		/// Applies one col element to every column in its 1-based min..max range. For example,
		/// min=2, max=4 updates zero-based columns 1 to 3. A missing max covers only the min
		/// column, and max is clamped to the workbook's column limit.
		/// </summary>
		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			Worksheet worksheet = manager.ContextStack[ typeof( Worksheet ) ] as Worksheet;
			if ( worksheet == null )
				return;

			int min = (int)XmlElementBase.GetAttributeValue( element.Attributes[ "min" ], DataType.Integer, 1 );
			int max = Math.Min( (int)XmlElementBase.GetAttributeValue( element.Attributes[ "max" ], DataType.Integer, min ), worksheet.Workbook.MaxColumnCount );
			// -1 marks a missing width, so the column keeps its current width.
			double width = (double)XmlElementBase.GetAttributeValue( element.Attributes[ "width" ], DataType.Double, -1.0 );
			bool hidden = (bool)XmlElementBase.GetAttributeValue( element.Attributes[ "hidden" ], DataType.Boolean, false );
			int outlineLevel = (int)XmlElementBase.GetAttributeValue( element.Attributes[ "outlineLevel" ], DataType.Integer, 0 );
			int style = (int)XmlElementBase.GetAttributeValue( element.Attributes[ "style" ], DataType.Integer, 0 );

			for ( int i = min - 1; i < max; i++ )
			{
				WorksheetColumn column = worksheet.Columns[ i ];
				if ( width >= 0 )
					column.Width = (int)Math.Round( width * 256 );
				column.Hidden = hidden;
				// Outline levels above 7 are stored as 7.
				column.OutlineLevel = Math.Min( 7, outlineLevel );

				WorksheetCellFormatData format = CellElement.GetCellFormat( manager, style );
				// Style 0 is the default format, so it is never applied even when it resolves.
				if ( style > 0 && format != null )
					column.CellFormat.SetFormatting( format );
			}
		}

		/// <summary>
		/// Writes the next column block from the parent's ListContext. Indexes become 1-based and
		/// the width goes back to characters: 2158 / 256 = 8.4297. customWidth is always written,
		/// while style, hidden and outlineLevel appear only when non-default.
		/// </summary>
		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			ListContext<WorkbookSerializationManager.ColumnBlockInfo> context = manager.ContextStack[ typeof( ListContext<WorkbookSerializationManager.ColumnBlockInfo> ) ] as ListContext<WorkbookSerializationManager.ColumnBlockInfo>;
			WorkbookSerializationManager.ColumnBlockInfo block = context == null ? null : context.ConsumeCurrentItem() as WorkbookSerializationManager.ColumnBlockInfo;
			if ( block == null )
				return;

			XmlElementBase.AddAttribute( element, "min", XmlElementBase.GetXmlString( block.FirstColumnIndex + 1, DataType.Integer ) );
			XmlElementBase.AddAttribute( element, "max", XmlElementBase.GetXmlString( block.LastColumnIndex + 1, DataType.Integer ) );
			XmlElementBase.AddAttribute( element, "width", XmlElementBase.GetXmlString( block.Width / 256.0, DataType.Double ) );
			if ( block.Format != null && block.Format.IndexInFormatCollection > 0 )
				XmlElementBase.AddAttribute( element, "style", XmlElementBase.GetXmlString( block.Format.IndexInFormatCollection, DataType.Integer ) );
			if ( block.Hidden )
				XmlElementBase.AddAttribute( element, "hidden", "1" );
			XmlElementBase.AddAttribute( element, "customWidth", "1" );
			if ( block.OutlineLevel > 0 )
				XmlElementBase.AddAttribute( element, "outlineLevel", XmlElementBase.GetXmlString( block.OutlineLevel, DataType.Integer ) );
		}
	}

	#endregion // ColumnElement

	#region RowElement

	/// <summary>The row element: a row's index, height, state, format and cells.</summary>
	internal class RowElement : XLSXElementBase
	{
		public const string LocalName = "row";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;

		public override XLSXElementType Type { get { return XLSXElementType.row; } }

		/// <summary>
		/// Finds or creates the row and applies height, hidden state, outline level and optional
		/// format. It then pushes the row so the nested cell handlers can find it.
		/// </summary>
		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			Worksheet worksheet = manager.ContextStack[ typeof( Worksheet ) ] as Worksheet;
			if ( worksheet == null )
				return;

			// A missing "r" gives 0 - 1 = -1, and the row then goes right after the last row
			// pushed on the context stack, or to row 0 if there is none.
			int index = (int)XmlElementBase.GetAttributeValue( element.Attributes[ "r" ], DataType.Integer, 0 ) - 1;
			if ( index < 0 )
			{
				WorksheetRow previous = manager.ContextStack[ typeof( WorksheetRow ) ] as WorksheetRow;
				index = previous == null ? 0 : previous.Index + 1;
			}

			WorksheetRow row = worksheet.Rows[ index ];
			double height = (double)XmlElementBase.GetAttributeValue( element.Attributes[ "ht" ], DataType.Double, -1.0 );
			// The height is used only when customHeight is set. Points become twentieths: ht 15
			// gives 300.
			if ( height >= 0 && (bool)XmlElementBase.GetAttributeValue( element.Attributes[ "customHeight" ], DataType.Boolean, false ) )
				row.Height = (int)Math.Round( height * 20 );

			row.Hidden = (bool)XmlElementBase.GetAttributeValue( element.Attributes[ "hidden" ], DataType.Boolean, false );
			row.OutlineLevel = Math.Min( 7, (int)XmlElementBase.GetAttributeValue( element.Attributes[ "outlineLevel" ], DataType.Integer, 0 ) );

			// The "s" index is read only when customFormat is set, so a style index without that
			// flag is ignored.
			if ( (bool)XmlElementBase.GetAttributeValue( element.Attributes[ "customFormat" ], DataType.Boolean, false ) )
			{
				WorksheetCellFormatData format = CellElement.GetCellFormat( manager, (int)XmlElementBase.GetAttributeValue( element.Attributes[ "s" ], DataType.Integer, 0 ) );
				if ( format != null )
					row.CellFormat.SetFormatting( format );
			}

			manager.ContextStack.Push( row );
		}

		/// <summary>
		/// Writes the row's attributes and collects the cells that hold data. It then pushes them
		/// as a ListContext and adds exactly that many c elements, so each c element consumes one
		/// cell in order. Height in twentieths goes back to points: 300 / 20 = 15.
		/// </summary>
		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			ListContext<WorksheetRow> context = manager.ContextStack[ typeof( ListContext<WorksheetRow> ) ] as ListContext<WorksheetRow>;
			WorksheetRow row = context == null ? null : context.ConsumeCurrentItem() as WorksheetRow;
			if ( row == null )
				return;

			XmlElementBase.AddAttribute( element, "r", XmlElementBase.GetXmlString( row.Index + 1, DataType.Integer ) );

			// A row format is written only when the row has one that differs from the default;
			// customFormat is set with it so the load path reads "s" back.
			if ( row.HasCellFormat && row.CellFormatInternal.HasDefaultValue == false )
			{
				XmlElementBase.AddAttribute( element, "s", XmlElementBase.GetXmlString( row.CellFormatInternal.Element.IndexInFormatCollection, DataType.Integer ) );
				XmlElementBase.AddAttribute( element, "customFormat", "1" );
			}
			if ( row.Height >= 0 )
			{
				XmlElementBase.AddAttribute( element, "ht", XmlElementBase.GetXmlString( row.Height / 20.0, DataType.Double ) );
				XmlElementBase.AddAttribute( element, "customHeight", "1" );
			}
			if ( row.Hidden )
				XmlElementBase.AddAttribute( element, "hidden", "1" );
			if ( row.OutlineLevel > 0 )
				XmlElementBase.AddAttribute( element, "outlineLevel", XmlElementBase.GetXmlString( row.OutlineLevel, DataType.Integer ) );

			List<WorksheetCell> cells = new List<WorksheetCell>();
			if ( row.HasCells )
			{
				foreach ( WorksheetCell cell in row.Cells )
				{
					if ( cell.HasData )
						cells.Add( cell );
				}
			}

			manager.ContextStack.Push( new ListContext<WorksheetCell>( cells ) );
			XmlElementBase.AddElements( element, CellElement.QualifiedName, cells.Count );
		}
	}

	#endregion // RowElement

	#region CellElement

	/// <summary>The c element: a cell's address, format index, value type, formula and value.</summary>
	internal class CellElement : XLSXElementBase
	{
		public const string LocalName = "c";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;

		public override XLSXElementType Type { get { return XLSXElementType.c; } }

		/// <summary>
		/// Picks the column from the "r" address, or, if it is missing or does not parse, from the
		/// column after the cell last pushed on the context stack (0 when none). It applies any
		/// non-default format and pushes the cell and then its value type for the nested value and
		/// formula handlers.
		/// </summary>
		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			WorksheetRow row = manager.ContextStack[ typeof( WorksheetRow ) ] as WorksheetRow;
			if ( row == null )
				return;

			int columnIndex;
			string reference = element.GetAttribute( "r" );
			Infragistics.Excel.FormulaUtilities.CellAddress address;
			if ( reference.Length > 0 && Infragistics.Excel.FormulaUtilities.FormulaParser.TryParseCellAddress( reference, out address ) )
				columnIndex = address.Column;
			else
			{
				WorksheetCell previous = manager.ContextStack[ typeof( WorksheetCell ) ] as WorksheetCell;
				columnIndex = previous == null ? 0 : previous.ColumnIndex + 1;
			}

			WorksheetCell cell = row.Cells[ columnIndex ];

			int style = (int)XmlElementBase.GetAttributeValue( element.Attributes[ "s" ], DataType.Integer, 0 );
			WorksheetCellFormatData format = CellElement.GetCellFormat( manager, style );
			if ( style > 0 && format != null )
				cell.CellFormat.SetFormatting( format );

			ST_CellType cellType = ST_CellType.n;
			string type = element.GetAttribute( "t" );
			if ( type.Length > 0 )
			{
				try
				{
					// Enum.Parse is case-sensitive and matches ST_CellType member names. An
					// unknown "t" value throws ArgumentException, which is caught, so the cell
					// stays numeric (n).
					cellType = (ST_CellType)Enum.Parse( typeof( ST_CellType ), type );
				}
				catch ( ArgumentException )
				{
				}
			}

			manager.ContextStack.Push( cell );
			manager.ContextStack.Push( cellType );
		}

		/// <summary>
		/// Runs after the child elements have stored the cell's value. Formula cells are skipped.
		/// </summary>
		protected override void OnAfterLoadChildElements( Excel2007WorkbookSerializationManager manager, ElementDataCache elementCache )
		{
			WorksheetCell cell = manager.ContextStack[ typeof( WorksheetCell ) ] as WorksheetCell;
			if ( cell == null || cell.Formula != null )
				return;

			// Text without runs is kept as a string, as the .xls reader keeps it.
			object value = cell.ValueInternal;
			FormattedString formattedString = value as FormattedString;
			if ( formattedString != null && formattedString.HasFormatting == false )
				cell.InternalSetValue( formattedString.UnformattedString, false );

			// Numbers shown with a date format are dates.
			if ( value is double && cell.HasCellFormat && CellValueRecordBase.IsDateFormat( cell.CellFormat.FormatString ) )
				cell.InternalSetValue( DateTime.FromOADate( (double)value ), false );
		}

		/// <summary>
		/// Writes the cell address and a non-zero format index, then pushes the cell for the nested
		/// formula handler. For formula cells the type and value come from the calculated result in
		/// cell.Value, not from the Formula object.
		/// </summary>
		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			ListContext<WorksheetCell> context = manager.ContextStack[ typeof( ListContext<WorksheetCell> ) ] as ListContext<WorksheetCell>;
			WorksheetCell cell = context == null ? null : context.ConsumeCurrentItem() as WorksheetCell;
			if ( cell == null )
				return;

			XmlElementBase.AddAttribute( element, "r", cell.ToString() );

			int formatIndex = cell.ResolvedFormat.IndexInFormatCollection;
			if ( formatIndex > 0 )
				XmlElementBase.AddAttribute( element, "s", XmlElementBase.GetXmlString( formatIndex, DataType.Integer ) );

			manager.ContextStack.Push( cell );

			object cellValue = cell.ValueInternal;
			Formula formula = cellValue as Formula;
			if ( formula != null )
			{
				XmlElementBase.AddElement( element, FormulaElement.QualifiedName );
				cellValue = cell.Value;
			}

			if ( cellValue == null )
				return;

			string text;
			// Literal text, whether formatted or plain, is written as a shared string ("t"="s"),
			// and its FormattedString is pushed for the value element. Text produced by a formula
			// instead falls through to the inline "str" branch below.
			if ( cellValue is FormattedString || ( cellValue is string && formula == null ) )
			{
				FormattedString formattedString = cellValue as FormattedString ?? new FormattedString( (string)cellValue );
				XmlElementBase.AddAttribute( element, "t", "s" );
				manager.ContextStack.Push( formattedString );
				XmlElementBase.AddElement( element, CellValueElement.QualifiedName );
				return;
			}

			if ( cellValue is string )
			{
				XmlElementBase.AddAttribute( element, "t", "str" );
				text = (string)cellValue;
			}
			else if ( cellValue is bool )
			{
				XmlElementBase.AddAttribute( element, "t", "b" );
				text = (bool)cellValue ? "1" : "0";
			}
			else if ( cellValue is ErrorValue )
			{
				XmlElementBase.AddAttribute( element, "t", "e" );
				text = cellValue.ToString();
			}
			else if ( cellValue is DateTime )
				text = XmlElementBase.GetXmlString( ( (DateTime)cellValue ).ToOADate(), DataType.Double );
			else if ( cellValue is TimeSpan )
				text = XmlElementBase.GetXmlString( ( (TimeSpan)cellValue ).TotalDays, DataType.Double );
			else if ( CellValueRecordBase.IsNumeric( cellValue ) )
				text = XmlElementBase.GetXmlString( Convert.ToDouble( cellValue, CultureInfo.InvariantCulture ), DataType.Double );
			else
			{
				// Any other value type is written as inline text from its ToString().
				XmlElementBase.AddAttribute( element, "t", "str" );
				text = cellValue.ToString();
			}

			// The pushed text is what the added value element has to write.
			manager.ContextStack.Push( text );
			XmlElementBase.AddElement( element, CellValueElement.QualifiedName );
		}

		/// <summary>Gets the cell format of an index of the cellXfs table, built from the style tables once.</summary>
		internal static WorksheetCellFormatData GetCellFormat( Excel2007WorkbookSerializationManager manager, int index )
		{
			// Out-of-range indexes give null, which callers treat as "no format to apply".
			if ( index < 0 || index >= manager.CellXfs.Count )
				return null;

			FormatInfo info = manager.CellXfs[ index ];
			// Each cellXfs entry caches its resolved format, so the style tables are combined only
			// once per index.
			if ( info.Format != null )
				return info.Format;

			WorksheetCellFormatData format = new WorksheetCellFormatData( manager.Workbook );

			// Font index 0 is skipped, so the new format keeps its default font.
			if ( info.FontId >= 0 && info.FontId < manager.Fonts.Count && info.FontId > 0 )
				format.FontInternal = manager.Fonts[ info.FontId ];

			// Number format 0 is skipped. Otherwise a custom numFmt with the id is used, with the
			// last match winning. If none matches, the built-in table is tried, and an id in
			// neither table sets a null format string.
			if ( info.NumFmtId != 0 )
			{
				string formatCode = null;
				foreach ( NumberFormatInfo numberFormat in manager.NumberFormats )
				{
					if ( numberFormat.NumberFormatId == info.NumFmtId )
						formatCode = numberFormat.FormatCode;
				}
				if ( formatCode == null )
					BIFF8WorkbookSerializationManager.BuiltInNumberFormats.TryGetValue( info.NumFmtId, out formatCode );

				format.FormatString = formatCode;
			}

			// Fill ids 0 and 1 are skipped, so only fills from index 2 onward set a pattern and
			// colors.
			if ( info.FillId > 1 && info.FillId < manager.Fills.Count )
			{
				PatternFillInfo pattern = manager.Fills[ info.FillId ].PatternFill;
				if ( pattern != null )
				{
					format.FillPattern = pattern.PatternStyle;
					if ( pattern.ForegroundColor != null )
						format.FillPatternForegroundColor = pattern.ForegroundColor.ResolveColor( manager );
					if ( pattern.BackgroundColor != null )
						format.FillPatternBackgroundColor = pattern.BackgroundColor.ResolveColor( manager );
				}
			}

			if ( info.BorderId > 0 && info.BorderId < manager.Borders.Count )
			{
				BorderInfo border = manager.Borders[ info.BorderId ];
				format.LeftBorderStyle = border.Left.BorderStyle;
				format.RightBorderStyle = border.Right.BorderStyle;
				format.TopBorderStyle = border.Top.BorderStyle;
				format.BottomBorderStyle = border.Bottom.BorderStyle;
			}

			if ( info.Alignment != null )
			{
				format.Alignment = info.Alignment.Horizontal;
				format.VerticalAlignment = info.Alignment.Vertical;
				format.WrapText = info.Alignment.WrapText;
				format.ShrinkToFit = info.Alignment.ShrinkToFit;
				format.Indent = info.Alignment.Indent;
				format.Rotation = info.Alignment.TextRotation;
			}

			// The built format goes through the workbook's CellFormats.Resolve, and the result is
			// cached on the entry and returned.
			info.Format = manager.Workbook.CellFormats.Resolve( format );
			return info.Format;
		}
	}

	#endregion // CellElement

	#region FormulaElement

	/// <summary>The f element: the formula of a cell, without the leading '='.</summary>
	internal class FormulaElement : XLSXElementBase
	{
		public const string LocalName = "f";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;

		public override XLSXElementType Type { get { return XLSXElementType.f; } }

		/// <summary>
		/// The stored formula has no leading '=', so one is added before parsing with A1
		/// references. An empty value, or no cell on the context stack, leaves the cell unchanged.
		/// </summary>
		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			WorksheetCell cell = manager.ContextStack[ typeof( WorksheetCell ) ] as WorksheetCell;
			if ( cell == null || String.IsNullOrEmpty( value ) )
				return;

			try
			{
				Formula.Parse( "=" + value, CellReferenceMode.A1 ).ApplyTo( cell );
			}
			catch ( FormatException )
			{
				// Formulas this library cannot parse leave the cell with its last calculated value.
			}
			catch ( NotSupportedException )
			{
			}
		}

		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			WorksheetCell cell = manager.ContextStack[ typeof( WorksheetCell ) ] as WorksheetCell;
			if ( cell == null || cell.Formula == null )
				return;

			// Formula.ToString includes the leading '=', and Substring(1) strips it to match the
			// form that Load expects.
			value = cell.Formula.ToString( CellReferenceMode.A1 ).Substring( 1 );
		}
	}

	#endregion // FormulaElement

	#region MergeCellElement

	/// <summary>The mergeCell element: the address of a merged region.</summary>
	internal class MergeCellElement : XLSXElementBase
	{
		public const string LocalName = "mergeCell";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;

		public override XLSXElementType Type { get { return XLSXElementType.mergeCell; } }

		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			Worksheet worksheet = manager.ContextStack[ typeof( Worksheet ) ] as Worksheet;
			if ( worksheet == null )
				return;

			// The "ref" value must be two addresses joined by ':', such as "A1:C3", which gives
			// rows 0 to 2 and columns 0 to 2. A single address or a part that does not parse adds
			// no region.
			string[] parts = element.GetAttribute( "ref" ).Split( ':' );
			Infragistics.Excel.FormulaUtilities.CellAddress first;
			Infragistics.Excel.FormulaUtilities.CellAddress last;
			if ( parts.Length != 2 ||
				Infragistics.Excel.FormulaUtilities.FormulaParser.TryParseCellAddress( parts[ 0 ], out first ) == false ||
				Infragistics.Excel.FormulaUtilities.FormulaParser.TryParseCellAddress( parts[ 1 ], out last ) == false )
				return;

			worksheet.MergedCellsRegions.Add( first.Row, first.Column, last.Row, last.Column );
		}

		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			ListContext<WorksheetMergedCellsRegion> context = manager.ContextStack[ typeof( ListContext<WorksheetMergedCellsRegion> ) ] as ListContext<WorksheetMergedCellsRegion>;
			WorksheetMergedCellsRegion region = context == null ? null : context.ConsumeCurrentItem() as WorksheetMergedCellsRegion;
			if ( region == null )
				return;

			XmlElementBase.AddAttribute( element, "ref", region.ToString() );
		}
	}

	#endregion // MergeCellElement

	#region SharedStringTableElement

	/// <summary>The sst element: root of the shared strings part.</summary>
	internal class SharedStringTableElement : XLSXElementBase
	{
		public const string LocalName = "sst";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;

		public override XLSXElementType Type { get { return XLSXElementType.sst; } }

		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
		}

		/// <summary>
		/// count is the total number of string uses in the document and uniqueCount is the table
		/// size. It then pushes the table as a ListContext and adds that many si elements, each of
		/// which consumes one entry.
		/// </summary>
		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			XmlElementBase.AddAttribute( element, "count", XmlElementBase.GetXmlString( manager.TotalStringsUsedInDocument, DataType.UInt ) );
			XmlElementBase.AddAttribute( element, "uniqueCount", XmlElementBase.GetXmlString( manager.SharedStringTable.Count, DataType.Integer ) );
			manager.ContextStack.Push( new ListContext<WorkbookSerializationManager.FormattedStringHolder>( manager.SharedStringTable ) );
			XmlElementBase.AddElements( element, StringItemElement.QualifiedName, manager.SharedStringTable.Count );
		}
	}

	#endregion // SharedStringTableElement
}
