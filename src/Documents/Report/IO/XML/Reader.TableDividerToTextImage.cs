/*
 * Reads an XML report layout through one forward-only XmlTextReader and fills table dividers,
 * headers, footers, rows, their pattern versions, table patterns and text content from it. Each
 * loader reads its own element's attributes first, collecting composite values such as margins,
 * borders or paddings into a PropertyCollection. Unless the element is empty, it then walks the
 * child nodes, maps each name to a short code through a static table and switches on that code,
 * stopping at an end element whose code is 1. Only after the walk are the collected properties
 * turned into objects and assigned, and only when they are not null. Loaders call one another on
 * the shared reader, so the caller's loop resumes on whatever node the callee read last.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Xml;
using System.Resources;
using Infragistics.Documents.Report.Table;
using Infragistics.Documents.Report.Text;
using Infragistics.Documents.Utils;
using Infragistics.Documents.Report.Section;
using Infragistics.Documents.Report;
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.IO.XML
{	
	using Image = Infragistics.Documents.Graphics.Image;
	internal partial class Reader
	{
		#region Construction/Destruction

        /// <summary>
        /// The one reader every loader here advances. Its current node is shared state: a nested
        /// loader starts on the node where its caller stopped, and the caller carries on from the
        /// last node the nested loader read.
        /// </summary>
        private XmlTextReader _reader = null;

        /// <summary>
        /// Text patterns keyed by name. LoadText looks up the one named by its Pattern attribute
        /// and applies it before reading anything else, so values read afterwards are assigned on
        /// top of it.
        /// </summary>
        private Dictionary<string, TextPattern> _textPatterns = null;
		/// <summary>
		/// Table patterns keyed by their Id attribute. LoadTablePattern stores each one with
		/// Dictionary.Add, so a repeated Id throws ArgumentException and a missing Id, which is a
		/// null key, throws ArgumentNullException.
		/// </summary>
		private Dictionary<string, TablePattern> _tablePatterns = null;
		#endregion //Construction/Destruction

		#region Private Methods

        #region LoadTableDivider

        /// <summary>
        /// Static name-to-code tables shared by every Reader instance, one for each element kind. A
        /// loader looks up the current node name in its own table and switches on the code, and in
        /// each loop here code 1 on an end element ends the loop. The tables must be filled before
        /// any loader runs, because ContainsKey on a null table throws.
        /// </summary>
        private static Dictionary<string, short> _tablePatternSymbols = null;
        private static Dictionary<string, short> _tableHeaderPatternSymbols = null;
        private static Dictionary<string, short> _tableFooterPatternSymbols = null;
        private static Dictionary<string, short> _tableDividerPatternSymbols = null;
        private static Dictionary<string, short> _tableRowPatternSymbols = null;

        /// <summary>
        /// Tables for the text element, its body, its inline blocks and its first-letter child.
        /// LoadText, LoadTextBody, LoadTextBlock and LoadTextFirstLetter each use their own table,
        /// so the same element name can map to a different code, or to none, depending on where it
        /// appears.
        /// </summary>
        private static Dictionary<string, short> _textSymbols = null;
        private static Dictionary<string, short> _textBodySymbols = null;        
        private static Dictionary<string, short> _textBlockSymbols = null;
        private static Dictionary<string, short> _textFirstLetterSymbols = null;

        /// <summary>
        /// Tables for table sections and rows. In each of them code 2 marks a margins child and
        /// code 3 marks a cell child.
        /// </summary>
        private static Dictionary<string, short> _tableHeaderSymbols = null;
        private static Dictionary<string, short> _tableFooterSymbols = null;
        private static Dictionary<string, short> _tableDividerSymbols = null;
        private static Dictionary<string, short> _tableRowSymbols = null;

		/// <summary>
		/// Reads a divider's attributes and its margins, then walks its children. Each cell child
		/// gets a new cell from AddCell and is loaded by LoadTableCell.
		/// </summary>
		private void LoadTableDivider( ITableDivider divider )
		{            
            // The current Inner value is passed as the fallback, so a missing attribute leaves it
            // unchanged.
            divider.Inner = GetAttribute( "Inner", divider.Inner );

            divider.Height = LoadHeight( divider.Height );

            PropertyCollection properties = new PropertyCollection();

            // A Margins value of Default resets the divider to a fresh VerticalMargins at once and
            // skips parsing. Any other value is split and parsed into properties. Prefixed
            // attributes and child elements read later can still produce margins that replace the
            // reset at the end.
            if ( ContainsAttribute( "Margins", "Default" ) )
            {
                divider.Margins = new VerticalMargins();
            }
            else
            {
                LoadVerticalMargins( "Margins", properties, Converter.Split( GetAttribute( "Margins", (string)null ) ) );
            }

            // The prefixed overload is called with "Margins" while the reader is on the divider's
            // own element, and with an empty prefix when it is on a Margins child. Both the
            // attribute form and the child form therefore land in the same properties entry.
            this.LoadVerticalMargins( "Margins", "Margins", properties );

			// A self-closing element has no child nodes and no end-element node. Skipping the walk
			// stops the loop from reading on into the parent's nodes, where no code 1 end element
			// of this kind would come.
			if ( _reader.IsEmptyElement == false )
			{
				bool loop = true;

				while ( loop == true )
				{
					// When Next reports false the method returns at once, so the margins collected
					// so far are never assigned.
					if ( this.Next() == false )
						return;

					// Nodes whose names are not in the table, text nodes included, pass through
					// the loop without any action.
					if ( _tableDividerSymbols.ContainsKey( _reader.Name ) )
					{
						Int16 symbol = _tableDividerSymbols[ _reader.Name ];
                        XmlNodeType nodeType = _reader.NodeType;

                        switch ( nodeType )
                        {
                            case XmlNodeType.Element:

                                // Code 2 merges a Margins child into the same properties. Code 3
                                // creates a cell for each occurrence, so two cell elements produce
                                // two cells in document order.
                                switch ( symbol )
                                {
                                    case 2:
                                        this.LoadVerticalMargins( "Margins", "", properties );
                                        break;
                                    case 3:
                                        this.LoadTableCell( divider.AddCell() );
                                        break;
                                }
                                break;
                            // Only an end element mapped to 1 ends the loop. End tags with other
                            // codes fall through, so closing a nested margins or cell element does
                            // not stop the walk.
                            case XmlNodeType.EndElement:
                                if ( symbol == 1 )
                                    loop = false;
                                break;
                        }
					}
				}
			}

            // The margins are built once, after all children, from the attribute and child values
            // together. A null result leaves the divider's current margins in place, including a
            // fresh VerticalMargins set by a Default value.
            VerticalMargins margins = GetVerticalMargins( "Margins", properties );

            if ( margins != null )
                divider.Margins = margins;
		}

		#endregion //LoadTableDivider

        #region LoadTableDividerPattern

		/// <summary>
		/// The pattern version of LoadTableDivider. It reads no Height and has no Default shortcut,
		/// and it loads every cell child into the pattern's single Cell instead of adding cells.
		/// </summary>
		private void LoadTableDividerPattern( TableDividerPattern divider )
		{            
            // Inner falls back to false rather than to the pattern's current value, so a missing
            // attribute always sets false.
            divider.Inner = GetAttribute( "Inner", false );
            
            PropertyCollection properties = new PropertyCollection();

            // The attribute is split and parsed even when it is missing; the split result of a
            // null string is passed through as it is.
            LoadVerticalMargins( "Margins", properties, Converter.Split( GetAttribute( "Margins", (string)null ) ) );
            this.LoadVerticalMargins( "Margins", "Margins", properties );

			if ( _reader.IsEmptyElement == false )
			{
				bool loop = true;

				while ( loop == true )
				{
					if ( this.Next() == false )
						return;

					if ( _tableDividerPatternSymbols.ContainsKey( _reader.Name ) )
					{
						Int16 symbol = _tableDividerPatternSymbols[ _reader.Name ];
                        XmlNodeType nodeType = _reader.NodeType;

                        switch ( nodeType )
                        {
                            case XmlNodeType.Element:

                                switch ( symbol )
                                {
                                    case 2:
                                        this.LoadVerticalMargins( "Margins", "", properties );
                                        break;
                                    case 3:
                                        // Each cell element is loaded into the same divider.Cell
                                        // object, so a later one is applied over values an earlier
                                        // one set.
                                        this.LoadTableCellPattern( divider.Cell );
                                        break;
                                }
                                break;

                            case XmlNodeType.EndElement:
                                if ( symbol == 1 )
                                    loop = false;
                                break;
                        }
					}
				}
			}

            // A null result keeps the pattern's current margins.
            VerticalMargins margins = GetVerticalMargins( "Margins", properties );

            if ( margins != null )
                divider.Margins = margins;
		}

		#endregion //LoadTableDividerPattern

        #region LoadTableFooter

		/// <summary>
		/// Same flow as LoadTableDivider, with Repeat read in place of Inner. Each cell child
		/// appends a cell through AddCell.
		/// </summary>
		private void LoadTableFooter( ITableFooter footer )
		{
            // Repeat falls back to the footer's current value, so a missing attribute keeps it.
            footer.Repeat = GetAttribute( "Repeat", footer.Repeat );

            footer.Height = LoadHeight( footer.Height );

            PropertyCollection properties = new PropertyCollection();

            // Default resets the footer to fresh VerticalMargins and skips parsing. Later prefixed
            // attributes or a Margins child can still replace this when the walk ends.
            if ( ContainsAttribute( "Margins", "Default" ) )
            {
                footer.Margins = new VerticalMargins();
            }
            else
            {
                LoadVerticalMargins( "Margins", properties, Converter.Split( GetAttribute( "Margins", (string)null ) ) );
            }

            this.LoadVerticalMargins( "Margins", "Margins", properties );

			if ( _reader.IsEmptyElement == false )
			{
				bool loop = true;

				while ( loop == true )
				{
					if ( this.Next() == false )
						return;

					if ( _tableFooterSymbols.ContainsKey( _reader.Name ) )
					{
						Int16 symbol = _tableFooterSymbols[ _reader.Name ];
                        XmlNodeType nodeType = _reader.NodeType;

                        switch ( nodeType )
                        {
                            case XmlNodeType.Element:

                                switch ( symbol )
                                {
                                    case 2:
                                        this.LoadVerticalMargins( "Margins", "", properties );
                                        break;
                                    case 3:
                                        // Every cell element adds a new footer cell, in document
                                        // order.
                                        this.LoadTableCell( footer.AddCell() );
                                        break;
                                }
                                break;

                            case XmlNodeType.EndElement:
                                if ( symbol == 1 )
                                    loop = false;
                                break;
                        }
					}
				}
			}

            // Assigned only when margins were collected; otherwise the footer keeps what it had,
            // such as the Default reset.
            VerticalMargins margins = GetVerticalMargins( "Margins", properties );

            if ( margins != null )
                footer.Margins = margins;
		}

		#endregion //LoadTableFooter

        #region LoadTableFooterPattern

		/// <summary>
		/// Pattern version of LoadTableFooter. It has no Height and no Default shortcut, and its
		/// cell children all load into the one footer.Cell.
		/// </summary>
		private void LoadTableFooterPattern( TableFooterPattern footer )
		{            
            // Repeat falls back to false, not to the pattern's current value.
            footer.Repeat = GetAttribute( "Repeat", false );

            PropertyCollection properties = new PropertyCollection();

            LoadVerticalMargins( "Margins", properties, Converter.Split( GetAttribute( "Margins", (string)null ) ) );
            this.LoadVerticalMargins( "Margins", "Margins", properties );

			if ( _reader.IsEmptyElement == false )
			{
				bool loop = true;

				while ( loop == true )
				{
					if ( this.Next() == false )
						return;

					if ( _tableFooterPatternSymbols.ContainsKey( _reader.Name ) )
					{
						Int16 symbol = _tableFooterPatternSymbols[ _reader.Name ];
                        XmlNodeType nodeType = _reader.NodeType;

                        switch ( nodeType )
                        {
                            case XmlNodeType.Element:

                                switch ( symbol )
                                {
                                    case 2:
                                        this.LoadVerticalMargins( "Margins", "", properties );
                                        break;
                                    case 3:
                                        // Repeated cell elements all load into the same Cell
                                        // object.
                                        this.LoadTableCellPattern( footer.Cell );
                                        break;
                                }
                                break;

                            case XmlNodeType.EndElement:
                                if ( symbol == 1 )
                                    loop = false;
                                break;
                        }
					}
				}
			}

            VerticalMargins margins = GetVerticalMargins( "Margins", properties );

            if ( margins != null )
                footer.Margins = margins;
		}

		#endregion //LoadTableFooterPattern

        #region LoadTableHeader

		/// <summary>
		/// Same flow as LoadTableFooter for a header. Repeat and Height fall back to the header's
		/// current values.
		/// </summary>
		private void LoadTableHeader( ITableHeader header )
		{
            header.Repeat = GetAttribute( "Repeat", header.Repeat );

            header.Height = LoadHeight( header.Height );

            PropertyCollection properties = new PropertyCollection();

            // Default resets the header's margins at once; any other value is parsed into
            // properties and applied after the walk.
            if ( ContainsAttribute( "Margins", "Default" ) )
            {
                header.Margins = new VerticalMargins();
            }
            else
            {
                LoadVerticalMargins( "Margins", properties, Converter.Split( GetAttribute( "Margins", (string)null ) ) );
            }

            this.LoadVerticalMargins( "Margins", "Margins", properties );

			if ( _reader.IsEmptyElement == false )
			{
				bool loop = true;

				while ( loop == true )
				{
					if ( this.Next() == false )
						return;

					if ( _tableHeaderSymbols.ContainsKey( _reader.Name ) )
					{
						Int16 symbol = _tableHeaderSymbols[ _reader.Name ];
                        XmlNodeType nodeType = _reader.NodeType;

                        switch ( nodeType )
                        {
                            case XmlNodeType.Element:

                                switch ( symbol )
                                {
                                    case 2:
                                        this.LoadVerticalMargins( "Margins", "", properties );
                                        break;
                                    case 3:
                                        // Every cell element appends a new header cell.
                                        this.LoadTableCell( header.AddCell() );
                                        break;
                                }
                                break;

                            case XmlNodeType.EndElement:
                                if ( symbol == 1 )
                                    loop = false;
                                break;
                        }
					}
				}
			}

            VerticalMargins margins = GetVerticalMargins( "Margins", properties );

            if ( margins != null )
                header.Margins = margins;
		}

		#endregion //LoadTableHeader

        #region LoadTableHeaderPattern

		/// <summary>
		/// Pattern version of LoadTableHeader. It has no Height or Default handling, and every cell
		/// child loads into the one header.Cell.
		/// </summary>
		private void LoadTableHeaderPattern( TableHeaderPattern header )
		{            
            // Repeat falls back to false whenever the attribute is missing.
            header.Repeat = GetAttribute( "Repeat", false );

            PropertyCollection properties = new PropertyCollection();

            LoadVerticalMargins( "Margins", properties, Converter.Split( GetAttribute( "Margins", (string)null ) ) );
            this.LoadVerticalMargins( "Margins", "Margins", properties );

			if ( _reader.IsEmptyElement == false )
			{
				bool loop = true;

				while ( loop == true )
				{
					if ( this.Next() == false )
						return;

					if ( _tableHeaderPatternSymbols.ContainsKey( _reader.Name ) )
					{
						Int16 symbol = _tableHeaderPatternSymbols[ _reader.Name ];
                        XmlNodeType nodeType = _reader.NodeType;

                        switch ( nodeType )
                        {
                            case XmlNodeType.Element:

                                switch ( symbol )
                                {
                                    case 2:
                                        this.LoadVerticalMargins( "Margins", "", properties );
                                        break;
                                    case 3:
                                        this.LoadTableCellPattern( header.Cell );
                                        break;
                                }
                                break;

                            case XmlNodeType.EndElement:
                                if ( symbol == 1 )
                                    loop = false;
                                break;
                        }
					}
				}
			}

            VerticalMargins margins = GetVerticalMargins( "Margins", properties );

            if ( margins != null )
                header.Margins = margins;
		}

		#endregion //LoadTableHeaderPattern        

        #region LoadTablePattern

		/// <summary>
		/// Reads one table pattern element and stores it under its Id. Borders, Margins, Paddings
		/// and Background are collected from attributes and from children coded 5 to 8. Codes 2, 3,
		/// 4 and 9 load header, footer, divider and row patterns into the objects the new pattern
		/// exposes.
		/// </summary>
		private void LoadTablePattern()
		{
            // A missing Id gives null, and the Add at the end then throws.
            string id = GetAttribute( "Id", (string)null );
			
            TablePattern tablePattern = new TablePattern();

            PropertyCollection properties = new PropertyCollection();
            
            // Each composite is read twice into the same properties collection: first from its
            // split attribute value, then through the prefixed overload. Their distinct names keep
            // the four composites apart.
            LoadBorders( "Borders", properties, Converter.Split( GetAttribute( "Borders", (string)null ) ) );
            LoadBorders( "Borders", "Borders", properties );

            LoadMargins( "Margins", properties, Converter.Split( GetAttribute( "Margins", (string)null ) ) );
            this.LoadMargins( "Margins", "Margins", properties );

            LoadPaddings( "Paddings", properties, Converter.Split( GetAttribute( "Paddings", (string)null ) ) );
            this.LoadPaddings( "Paddings", "Paddings", properties );

            LoadBackground( "Background", properties, Converter.Split( GetAttribute( "Background", (string)null ) ) );
            LoadBackground( "Background", "Background", properties );

			if ( _reader.IsEmptyElement == false )
			{
				bool loop = true;

				while ( loop == true )
				{
					if ( this.Next() == false )
						return;

					if ( _tablePatternSymbols.ContainsKey( _reader.Name ) )
					{
						Int16 symbol = _tablePatternSymbols[ _reader.Name ];
                        XmlNodeType nodeType = _reader.NodeType;

                        switch ( nodeType )
                        {
                            case XmlNodeType.Element:

                                switch ( symbol )
                                {
                                    case 2:
                                        // Sub-patterns load into the objects already exposed by
                                        // tablePattern, so repeating a header child applies its
                                        // values to the same Header again.
                                        this.LoadTableHeaderPattern( tablePattern.Header );
                                        break;
                                    case 3:
                                        this.LoadTableFooterPattern( tablePattern.Footer );
                                        break;
                                    case 4:
                                        this.LoadTableDividerPattern( tablePattern.Divider );
                                        break;
                                    case 5:
                                        this.LoadBorders( "Borders", "", properties );
                                        break;
                                    case 6:
                                        this.LoadMargins( "Margins", "", properties );
                                        break;
                                    case 7:
                                        this.LoadPaddings( "Paddings", "", properties );
                                        break;
                                    case 8:
                                        this.LoadBackground( "Background", "", properties );
                                        break;
                                    case 9:
                                        this.LoadTableRowPattern( tablePattern.Row );
                                        break;
                                }
                                break;

                            case XmlNodeType.EndElement:
                                if ( symbol == 1 )
                                    loop = false;
                                break;
                        }
					}
				}
			}

            // Built only after the walk, so the attribute forms and the child forms of each
            // composite are combined in a single call. A null result leaves that part of the new
            // pattern untouched.
            Borders borders = GetBorders( "Borders", properties );
            Margins margins = GetMargins( "Margins", properties );
            Paddings paddings = GetPaddings( "Paddings", properties );
            Background background = GetBackground( "Background", properties );
            
            if ( borders != null )
                tablePattern.Borders = borders;

            if ( margins != null )
                tablePattern.Margins = margins;
            
            if ( paddings != null )
                tablePattern.Paddings = paddings;
            
            if ( background != null )
                tablePattern.Background = background;

            // The pattern is stored only when the walk finishes normally; an early return from
            // Next leaves it unregistered.
            _tablePatterns.Add( id, tablePattern );
		}

		#endregion //LoadTablePattern

        #region LoadTableRow

		/// <summary>
		/// Reads a row's Height, KeepSolid and KeepWithNext, falling back to the row's current
		/// values. It then reads margins and a cell for each cell child.
		/// </summary>
		private void LoadTableRow( ITableRow row )
		{
            row.Height = LoadHeight( row.Height );

            row.KeepSolid = GetAttribute( "KeepSolid", row.KeepSolid );
            row.KeepWithNext = GetAttribute( "KeepWithNext", row.KeepWithNext );

            PropertyCollection properties = new PropertyCollection();

            // Unlike the section loaders, Default here does not reset the row's margins. It only
            // skips parsing, so the row keeps its margins unless prefixed attributes or a Margins
            // child supply new ones.
            if ( !ContainsAttribute( "Margins", "Default" ) )
            {
                LoadVerticalMargins( "Margins", properties, Converter.Split( GetAttribute( "Margins", (string)null ) ) );
            }

            this.LoadVerticalMargins( "Margins", "Margins", properties );

			if ( _reader.IsEmptyElement == false )
			{
				bool loop = true;

				while ( loop == true )
				{
					if ( this.Next() == false )
						return;

					if ( _tableRowSymbols.ContainsKey( _reader.Name ) )
					{
						Int16 symbol = _tableRowSymbols[ _reader.Name ];
                        XmlNodeType nodeType = _reader.NodeType;

                        switch ( nodeType )
                        {
                            case XmlNodeType.Element:

                                switch ( symbol )
                                {
                                    case 2:
                                        this.LoadVerticalMargins( "Margins", "", properties );
                                        break;
                                    case 3:
                                        // Each cell element appends a new cell to the row, in
                                        // document order.
                                        this.LoadTableCell( row.AddCell() );
                                        break;
                                }
                                break;

                            case XmlNodeType.EndElement:
                                if ( symbol == 1 )
                                    loop = false;
                                break;
                        }
					}
				}
			}

            // A null result leaves the row's margins unchanged.
            VerticalMargins margins = GetVerticalMargins( "Margins", properties );

            if ( margins != null )
                row.Margins = margins;
		}

		#endregion //LoadTableRow

        #region LoadTableRowPattern

		/// <summary>
		/// Reads a row pattern's margins and its one cell pattern. Unlike LoadTableRow, it reads no
		/// height or keep flags.
		/// </summary>
		private void LoadTableRowPattern( TableRowPattern row )
		{            
            PropertyCollection properties = new PropertyCollection();

            LoadVerticalMargins( "Margins", properties, Converter.Split( GetAttribute( "Margins", (string)null ) ) );
            this.LoadVerticalMargins( "Margins", "Margins", properties );

			if ( _reader.IsEmptyElement == false )
			{
				bool loop = true;

				while ( loop == true )
				{
					if ( this.Next() == false )
						return;

					if ( _tableRowPatternSymbols.ContainsKey( _reader.Name ) )
					{
						Int16 symbol = _tableRowPatternSymbols[ _reader.Name ];
                        XmlNodeType nodeType = _reader.NodeType;

                        switch ( nodeType )
                        {
                            case XmlNodeType.Element:

                                switch ( symbol )
                                {
                                    case 2:
                                        this.LoadVerticalMargins( "Margins", "", properties );
                                        break;
                                    case 3:
                                        // Every cell element is loaded into the same row.Cell.
                                        this.LoadTableCellPattern( row.Cell );
                                        break;
                                }
                                break;

                            case XmlNodeType.EndElement:
                                if ( symbol == 1 )
                                    loop = false;
                                break;
                        }
					}
				}
			}

            VerticalMargins margins = GetVerticalMargins( "Margins", properties );

            if ( margins != null )
                row.Margins = margins;
		}

		#endregion //LoadTableRowPattern

        #region LoadText

		/// <summary>
		/// Loads a text element in a fixed order: optional pattern, style, Font and Brush
		/// overrides, scalar attributes, composite attributes, then the content walk, and finally
		/// assigns the collected composites. Inline children use the style worked out here.
		/// </summary>
		private void LoadText( IText text )
		{
            string pattern = GetAttribute( "Pattern", (string)null );

            // The is-string test is false for null, so a missing Pattern attribute skips the
            // lookup, and a name not in _textPatterns is ignored.
            if ( pattern is string && 
                _textPatterns.ContainsKey( pattern ) )
            {
                text.ApplyPattern( _textPatterns[ pattern ] );
            }

            // Starts from the text's resolved style, which already reflects any applied pattern,
            // and lets LoadStyle apply the element's style attributes to it.
            Style style = LoadStyle( text.StyleResolved );

            PropertyCollection properties = new PropertyCollection();

            // Font and Brush can each be given alone. For example, with only Brush present, font
            // stays style.Font, brush is parsed, and GetStyle(style.Font, parsedBrush) gives the
            // new style.
            if ( ContainsAttribute( "Font" ) || ContainsAttribute( "Brush" ) )
            {
                Font font = style.Font;
                Brush brush = style.Brush;

                if ( ContainsAttribute( "Font" ) )
                {
                    LoadFont( "Font", properties, Converter.Split( GetAttribute( "Font", (string)null ) ) );
                    font = GetFont( "Font", properties );
                }

                if ( ContainsAttribute( "Brush" ) )
                {
                    LoadBrush( "Brush", properties, Converter.Split( GetAttribute( "Brush", (string)null ) ) );
                    brush = GetBrush( "Brush", properties );
                }

                style = GetStyle( font, brush );
            }

            // The collection is cleared so the Font and Brush entries do not mix with the
            // composites collected into it below.
            properties.Clear();

            text.Style = style;
			
			// The heading's current name is the fallback, so a missing attribute parses back to
			// the same value. Enum.Parse here is case-sensitive and throws ArgumentException for a
			// name that is no TextHeading member.
			text.Heading = ( TextHeading )Enum.Parse( typeof( TextHeading ), GetAttribute( "Heading", text.Heading.ToString() ) );
            text.Caption = GetAttribute( "Caption", text.Caption );
			text.Interval = GetAttribute( "Interval", text.Interval );

            text.Width = LoadWidth( text.Width );
            text.Height = LoadHeight( text.Height );

            text.KeepSolid = GetAttribute( "KeepSolid", text.KeepSolid );
            
            // For Alignment, Indents, Tabs, Margins, Paddings and Background, a Default value only
            // skips parsing, so the existing value stays unless another source supplies one.
            // Borders is the exception: Default resets it to a new Borders at once.
            if ( !ContainsAttribute( "Alignment", "Default" ) )
            {
                LoadAlignment( "Alignment", properties, Converter.Split( GetAttribute( "Alignment", (string)null ) ) );
            }
            if ( !ContainsAttribute( "Indents", "Default" ) )
            {
                LoadTextIndents( "Indents", properties, Converter.Split( GetAttribute( "Indents", (string)null ) ) );
            }
            if ( !ContainsAttribute( "Tabs", "Default" ) )
            {
                LoadTextTabs( "Tabs", properties, Converter.Split( GetAttribute( "Tabs", (string)null ) ) );
            }
            if ( ContainsAttribute( "Borders", "Default" ) )
            {
                text.Borders = new Borders();
            }
            else
            {
                LoadBorders( "Borders", properties, Converter.Split( GetAttribute( "Borders", (string)null ) ) );
            }
            if ( !ContainsAttribute( "Margins", "Default" ) )
            {
                LoadMargins( "Margins", properties, Converter.Split( GetAttribute( "Margins", (string)null ) ) );
            }
            if ( !ContainsAttribute( "Paddings", "Default" ) )
            {
                LoadPaddings( "Paddings", properties, Converter.Split( GetAttribute( "Paddings", (string)null ) ) );
            }
            if ( !ContainsAttribute( "Background", "Default" ) )
            {
                LoadBackground( "Background", properties, Converter.Split( GetAttribute( "Background", (string)null ) ) );
            }

            // Prefixed attributes are read after every split attribute, into the same entries, so
            // both forms reach the single Get call after the walk.
            this.LoadAlignment( "Alignment", "Alignment", properties );
            this.LoadTextIndents( "Indents", "Indents", properties );
            this.LoadTextTabs( "Tabs", "Tabs", properties );
            LoadBorders( "Borders", "Borders", properties );
            this.LoadMargins( "Margins", "Margins", properties );
            this.LoadPaddings( "Paddings", "Paddings", properties );
            LoadBackground( "Background", "Background", properties );

			if ( _reader.IsEmptyElement == false )
			{
				// Whitespace handling is set to All so that spaces between inline elements come in
				// as Whitespace nodes and reach AddContent. It is set back to None once the walk
				// ends.
				_reader.WhitespaceHandling = WhitespaceHandling.All;

				// first records that a body element (code 11) has been read. After that, elements
				// coded 11 to 25 and all text and whitespace nodes are ignored, while codes 2 to
				// 10 still apply.
				bool first = false, loop = true;

				while ( loop == true )
				{
					// Reaching the end of input ends the walk without an end element, and the
					// collected composites are still assigned below.
					if ( _reader.EOF == true )
						break;

					// Read is called directly rather than Next, so text and whitespace nodes reach
					// the switch as well as elements.
					_reader.Read();

					switch ( _reader.NodeType )
					{
                        case XmlNodeType.Element:
                            if ( _textSymbols.ContainsKey( _reader.Name ) == false )
                                continue; // if wrong symbol is in the body then ignore it as a whole

                            Int16 symbol = _textSymbols[ _reader.Name ];

                            switch ( symbol )
                            {
                                case 2:
                                    this.LoadAlignment( "Alignment", "", properties );
                                    break;
                                case 3:
                                    this.LoadTextIndents( "Indents", "", properties );
                                    break;
                                case 4:
                                    this.LoadTextTabs( "Tabs", "", properties );
                                    break;
                                case 5:
                                    LoadBorders( "Borders", "", properties );
                                    break;
                                case 6:
                                    this.LoadMargins( "Margins", "", properties );
                                    break;
                                case 7:
                                    this.LoadPaddings( "Paddings", "", properties );
                                    break;
                                case 8:
                                    LoadBackground( "Background", "", properties );
                                    break;
                                case 9:
                                    text.LineNumbering = LoadTextLineNumbering();
                                    break;
                                case 10:
                                    text.FirstLetter = LoadTextFirstLetter();
                                    break;
                                // Clear is called on the text and the body is loaded, at most
                                // once; a second body element is ignored.
                                case 11:
                                    if ( first == true )
                                        break;
                                    first = true;                                    
                                    text.Clear();                                    
                                    LoadTextBody( text );
                                    break;                                                                            
                                    
                                // Codes 12 to 25 add inline content with the style worked out
                                // above and no hyperlink, and only while no body has been read.
                                case 12:
                                    if ( first == true )
                                        break;
                                    LoadTextLink( text, style );
                                    break;
                                case 13:
                                    if ( first == true )
                                        break;
                                    LoadTextBlock( text, style, null );
                                    break;
                                case 14:
                                    if ( first == true )
                                        break;
                                    LoadTextMergeCode( text, style, null );
                                    break;
                                case 15:
                                    if ( first == true )
                                        break;
                                    LoadTextDateTime( text, style, null );
                                    break;
                                case 16:
                                    if ( first == true )
                                        break;
                                    LoadTextPageNumber( text, style, null );
                                    break;
                                case 17:
                                    if ( first == true )
                                        break;
                                    LoadTextLeader( text, style, null );
                                    break;
                                case 18:
                                    if ( first == true )
                                        break;
                                    LoadTextTarget( text );
                                    break;
                                case 19:
                                    if ( first == true )
                                        break;
                                    LoadTextImage( text, null );
                                    break;                                
                                case 20:
                                    if ( first == true )
                                        break;
                                    LoadBoldText( text, style, null );
                                    break;
                                case 21:
                                    if ( first == true )
                                        break;
                                    LoadItalicText( text, style, null );
                                    break;
                                case 22:
                                    if ( first == true )
                                        break;
                                    LoadUnderlinedText( text, style, null );
                                    break;
                                case 23:
                                    if ( first == true )
                                         break;
                                    LoadAllCapsText( text, style, null );
                                    break;
                                case 24:
                                    if ( first == true )
                                        break;
                                    LoadSmallCapsText( text, style, null );
                                    break;
                                case 25:
                                    if ( first == true )
                                        break;
                                    LoadTextInjector( text, style, null );
                                    break;
                            }
							break;

						// Only the end element mapped to code 1 stops the walk. Other end tags,
						// such as those of ignored inline elements, are passed over.
						case XmlNodeType.EndElement:

							if ( _textSymbols.ContainsKey( _reader.Name ) &&
                                 _textSymbols[ _reader.Name ] == 1 )
							{
								loop = false;
							}
							break;

						case XmlNodeType.Whitespace:
						case XmlNodeType.Text:

                            // Once a body has been read, loose text and whitespace are dropped, so
                            // the body alone supplies the content.
                            if ( first == true )
                                continue;

							// Loose text takes the element's own style and no hyperlink.
							text.AddContent( _reader.Value, style, null );
							break;
					}
				}

				// Restoring None means the loaders that read on from here no longer see whitespace
				// nodes.
				_reader.WhitespaceHandling = WhitespaceHandling.None;
			}

            // Assigned after the content walk, so child elements coded 2 to 8 are included. A null
            // result means no source supplied that part, and the text keeps its current value.
            TextAlignment textAlignment = GetTextAlignment( "Alignment", properties );
            Infragistics.Documents.Report.Text.Indents textIndents = GetTextIndents( "Indents", properties );
            Infragistics.Documents.Report.Text.Tabs textTabs = GetTextTabs( "Tabs", properties );
            Borders borders = GetBorders( "Borders", properties );
            Margins margins = GetMargins( "Margins", properties );
            Paddings paddings = GetPaddings( "Paddings", properties );
            Background background = GetBackground( "Background", properties );
            
            if ( textAlignment != null )
                text.Alignment = textAlignment;

            if ( textIndents != null )
                text.Indents = textIndents;

            if ( textTabs != null )
                text.Tabs = textTabs;

            if ( borders != null )
                text.Borders = borders;

            if ( margins != null )
                text.Margins = margins;

            if ( paddings != null )
                text.Paddings = paddings;

            if ( background != null )
                text.Background = background;
		}

		#endregion //LoadText

        #region LoadTextBlock

		/// <summary>
		/// Reads an inline block. It derives its style from the caller's, so nested blocks inherit
		/// and narrow it, and passes the caller's hyperlink to every child except links and
		/// targets.
		/// </summary>
		private void LoadTextBlock( IText text, Style style, Hyperlink hyperlink )
		{            
            // LoadStyle applies the block's style attributes on top of the inherited style.
            style = LoadStyle( style );

            // Font and Brush override the inherited values one at a time, exactly as in LoadText;
            // a local collection is used only for them.
            if ( ContainsAttribute( "Font" ) || ContainsAttribute( "Brush" ) )
            {
                Font font = style.Font;
                Brush brush = style.Brush;

                PropertyCollection properties = new PropertyCollection();

                if ( ContainsAttribute( "Font" ) )
                {
                    LoadFont( "Font", properties, Converter.Split( GetAttribute( "Font", (string)null ) ) );
                    font = GetFont( "Font", properties );
                }

                if ( ContainsAttribute( "Brush" ) )
                {
                    LoadBrush( "Brush", properties, Converter.Split( GetAttribute( "Brush", (string)null ) ) );
                    brush = GetBrush( "Brush", properties );
                }

                style = GetStyle( font, brush );
            }

			// An empty block adds no content, even though its style was computed above.
			if ( _reader.IsEmptyElement == true )
				return;

			// Returns as soon as the end element mapped to 1 arrives; reaching the end of input
			// just leaves the loop.
			while ( true )
			{
				if ( _reader.EOF == true )
					break;

				_reader.Read();

				switch ( _reader.NodeType )
				{
                    case XmlNodeType.Element:

                        if ( _textBlockSymbols.ContainsKey( _reader.Name ) == false )
							continue;

						Int16 symbol = _textBlockSymbols[ _reader.Name ];

						switch ( symbol )
						{
							case 2:
								LoadTextMergeCode( text, style, hyperlink );
								break;
							case 3:
								LoadTextDateTime( text, style, hyperlink );
								break;
							case 4:
								LoadTextPageNumber( text, style, hyperlink );
								break;
							case 5:
								LoadTextLeader( text, style, hyperlink );
								break;
							case 6:
								LoadTextTarget( text );
								break;
							case 7:
								LoadTextImage( text, hyperlink );
								break;
							case 8:
								LoadTextLink( text, style );
								break;							
							case 9:
								LoadBoldText( text, style, hyperlink );
								break;
							case 10:
								LoadItalicText( text, style, hyperlink );
								break;
							case 11:
								LoadUnderlinedText( text, style, hyperlink );
								break;
							case 12:
								LoadAllCapsText( text, style, hyperlink );
								break;
							case 13:
								LoadSmallCapsText( text, style, hyperlink );
								break;
                            case 14:
                                LoadTextInjector( text, style, hyperlink );
                                break;
						}
						break;

					case XmlNodeType.EndElement:

                        if ( _textBlockSymbols.ContainsKey( _reader.Name ) &&
							 _textBlockSymbols[ _reader.Name ] == 1 )
						{
							return;
						}
						break;

					case XmlNodeType.Whitespace:
					case XmlNodeType.Text:

						// Text inside the block takes the block's style and the caller's
						// hyperlink, so a block inside a link stays linked.
						text.AddContent( _reader.Value, style, hyperlink );
						break;
				}
			}
		}

		#endregion //LoadTextBlock

        #region LoadTextBody

		/// <summary>
		/// Reads the body of a text element. Every child and every text node uses
		/// text.StyleResolved and no hyperlink, because a body has no style attributes of its own.
		/// </summary>
		private void LoadTextBody( IText text )
		{
			if ( _reader.IsEmptyElement == true )
				return;

			while ( true )
			{
				if ( _reader.EOF == true )
					break;

				_reader.Read();

				switch ( _reader.NodeType )
				{
                    case XmlNodeType.Element:

                        // Names not in the body table are passed over node by node.
                        if ( _textBodySymbols.ContainsKey( _reader.Name ) == false )
                            continue;

						Int16 symbol = _textBodySymbols[ _reader.Name ];

						switch ( symbol )
						{
							case 2:	
								LoadTextLink( text, text.StyleResolved );
								break;
                            case 3:
								LoadTextBlock( text, text.StyleResolved, null );
								break;
							case 4:
								LoadTextMergeCode( text, text.StyleResolved, null );
								break;
							case 5:
								LoadTextDateTime( text, text.StyleResolved, null );
								break;							
							case 6:
								LoadTextPageNumber( text, text.StyleResolved, null );
								break;
							case 7:
								LoadTextLeader( text, text.StyleResolved, null );
								break;
							case 8:
								LoadTextTarget( text );
                                break;
                            case 9:
								LoadTextImage( text, null );
								break;                            
                            case 10:
								LoadBoldText( text, text.StyleResolved, null );
								break;
							case 11:
								LoadItalicText( text, text.StyleResolved, null );
								break;
							case 12:
								LoadUnderlinedText( text, text.StyleResolved, null );
								break;
							case 13:
								LoadAllCapsText( text, text.StyleResolved, null );
								break;
							case 14:
								LoadSmallCapsText( text, text.StyleResolved, null );
								break;
                            case 15:
                                LoadTextInjector( text, text.StyleResolved, null );
                                break;
						}
						break;

					case XmlNodeType.EndElement:

						// Returning on the end element mapped to 1 leaves the reader on that end
						// tag, where LoadText's loop carries on.
						if ( _textBodySymbols.ContainsKey( _reader.Name ) && 
                             _textBodySymbols[ _reader.Name ] == 1 )
						{
							return;
						}
						break;

					case XmlNodeType.Whitespace:
					case XmlNodeType.Text:

						// Body text is added with the resolved style and no hyperlink.
						text.AddContent( _reader.Value, text.StyleResolved, null );
						break;
				}
			}
		}

		#endregion //LoadTextBody        

        #region LoadTextDateTime

		/// <summary>
		/// Adds a date-time field. Format is null when the attribute is missing and is passed
		/// through as it is.
		/// </summary>
		private void LoadTextDateTime( IText text, Style style, Hyperlink hyperlink )
		{
			string format = GetAttribute( "Format", (string)null );

			// The field's own style attributes are applied on top of the style it inherits.
			style = this.LoadStyle( style );

            text.AddDateTime( format, style, hyperlink );
		}

		#endregion //LoadTextDateTime

        #region LoadTextFirstLetter

		/// <summary>
		/// Builds a new FirstLetter on each call. Its style comes only from this element's
		/// attributes applied to the fresh object's style, and its indents from the attribute forms
		/// and Indents children.
		/// </summary>
		private FirstLetter LoadTextFirstLetter()
		{
			FirstLetter firstLetter = new FirstLetter();
            
            firstLetter.Style = LoadStyle( firstLetter.Style );

            PropertyCollection properties = new PropertyCollection();

            // The split attribute form is read first, then the prefixed form, into the same
            // Indents entry.
            LoadIndents( "Indents", properties, Converter.Split( GetAttribute( "Indents", (string)null ) ) );
            this.LoadIndents( "Indents", "Indents", properties );

			if ( _reader.IsEmptyElement == false )
			{
				bool loop = true;

				while ( loop == true )
				{
					// If Next reports false, the object is returned without its indents.
					if ( this.Next() == false )
						return firstLetter;

					if ( _textFirstLetterSymbols.ContainsKey( _reader.Name ) )
					{
						Int16 symbol = _textFirstLetterSymbols[ _reader.Name ];
                        XmlNodeType nodeType = _reader.NodeType;

                        switch ( nodeType )
                        {
                            case XmlNodeType.Element:

                                switch ( symbol )
                                {
                                    case 2:
                                        this.LoadIndents( "Indents", "", properties );
                                        break;
                                }
                                break;

                            case XmlNodeType.EndElement:
                                if ( symbol == 1 )
                                    loop = false;
                                break;
                        }
					}
				}
			}

            // A null result keeps the indents the fresh FirstLetter started with.
            Indents indents = GetIndents( "Indents", properties );

            if ( indents != null )
                firstLetter.Indents = indents;

			return firstLetter;
		}

		#endregion //LoadTextFirstLetter

        #region LoadTextImage

		/// <summary>
		/// Adds an inline image. The source is resolved through GetImage with a converter and
		/// compressor parsed from their attributes, and the size defaults to the image's own pixel
		/// size converted to points.
		/// </summary>
		private void LoadTextImage( IText text, Hyperlink hyperlink )
		{
			string source		= this.GetAttribute( "Source", (string)null );
			ImageConverter imageConverter	= LoadImageConverter( Converter.Split( GetAttribute( "Converter", (string)null ) ) );
			ImageCompressor imageCompressor	= LoadImageCompressor( Converter.Split( GetAttribute( "Compressor", (string)null ) ) );
			
            // The image is loaded first so its pixel size can serve as the fallback: with no Width
            // attribute, width becomes PixelsToPoints(image.Width), and the same holds for Height.
            Image image			= this.GetImage( source, imageConverter, imageCompressor );
			float width			= this.GetAttribute( "Width", Infragistics.Documents.Utils.Converter.PixelsToPoints( image.Width ) );
			float height		= this.GetAttribute( "Height", Infragistics.Documents.Utils.Converter.PixelsToPoints( image.Height ) );

            PropertyCollection properties = new PropertyCollection();

            LoadIndents( "Indents", properties, Converter.Split( GetAttribute( "Indents", (string)null ) ) );
            this.LoadIndents( "Indents", "Indents", properties );

            // The indents may be null when no Indents attribute was given; the value is passed on
            // to AddContent as it is.
            Indents indents = GetIndents( "Indents", properties );

            // Bottom is the fallback. Enum.Parse is case-sensitive and throws ArgumentException
            // for a value that is no ImageAlignment member.
            ImageAlignment alignment = ( ImageAlignment )Enum.Parse( typeof( ImageAlignment ), GetAttribute( "Alignment", "Bottom" ) );
			
            // Images take no style; only the caller's hyperlink goes with them.
            text.AddContent( image, new Size( width, height ), indents, alignment, hyperlink );
		}

		#endregion //LoadTextImage
		#endregion //Private Methods

	}
}
