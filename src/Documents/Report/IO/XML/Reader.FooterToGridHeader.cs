/*
 * Rebuilds report objects from XML: section footers, fragments, and grids with their columns,
 * cells, headers, footers and dividers, plus the pattern forms of these grid parts. Each loader
 * first reads the attributes of the element the shared _reader is on. Unless that element is
 * self-closing, it then advances with Next and maps each node name through its own symbol table to
 * a child loader, stopping at the end tag whose name maps to 1. Loaders nest, and a cell can call
 * back into LoadGrid, so the reader's position is the state they all share. Borders, margins,
 * paddings, background and alignment are gathered into a local PropertyCollection and applied only
 * after the element has been read.
 */
using Infragistics.Documents.Report.Section;
using Infragistics.Documents.Report.Grid;
using Infragistics.Documents.Utils;
using Grph = Infragistics.Documents.Graphics;
using System;
using System.Xml;

namespace Infragistics.Documents.Report.IO.XML
{
    internal partial class Reader
    {
        /// <summary>
        /// Fills a section footer from the current element by reading Height and Repeat and then
        /// adding one object for each recognized child element. Positioned items are created
        /// through the footer's Add methods, while shapes go through footer.Shapes. The method
        /// returns on the end tag that _footerSymbols maps to 1, or earlier when Next reports no
        /// more nodes.
        /// </summary>
        private void LoadFooter(ISectionFooter footer)
        {
            // Height falls back to 0 when the attribute is absent, but Repeat falls back to the
            // footer's current value. For example, a footer that is already 50 high, loaded from
            // an element with neither attribute, ends with height 0 while its Repeat flag is left
            // as it was.
            footer.Height = this.GetAttribute("Height", 0F);
            footer.Repeat = this.GetAttribute("Repeat", footer.Repeat);
            // Attributes are read before this check because GetAttribute works on the node the
            // reader is on. A self-closing footer has no children and no end tag, so reading on
            // would move into nodes that belong to the parent.
            if (_reader.IsEmptyElement) return;
            while (this.Next())
            {
                // Names missing from _footerSymbols are passed over without error.
                if (_footerSymbols.ContainsKey(_reader.Name))
                {
                    short symbol = _footerSymbols[_reader.Name];
                    switch (_reader.NodeType)
                    {
                        // Only start tags create objects. Each case first adds the object to the
                        // footer and then hands it to its loader, which reads the rest of that
                        // child element.
                        case XmlNodeType.Element:
                            switch (symbol)
                            {
                                case 2:
                                    // Positioned items take Left, Top and Angle from the child
                                    // element, each defaulting to 0. For example, a child with
                                    // Left set to 10 and no Top or Angle is added at (10, 0) with
                                    // angle 0.
                                    this.LoadText(footer.AddText(this.GetAttribute("Left", 0F), this.GetAttribute("Top", 0F), this.GetAttribute("Angle", 0F)));
                                    break;
                                case 3:
                                    // An image is resolved in three steps. The Source attribute is
                                    // read, a converter and a compressor are built from their
                                    // attributes split by Converter.Split, and GetImage combines
                                    // them. An absent Source reaches GetImage as null.
                                    string source1 = this.GetAttribute("Source", (string)null);
                                    Grph.ImageConverter converterV3 = this.LoadImageConverter(Converter.Split(this.GetAttribute("Converter", (string)null)));
                                    Grph.ImageCompressor compressorV3 = this.LoadImageCompressor(Converter.Split(this.GetAttribute("Compressor", (string)null)));
                                    Grph.Image image1 = this.GetImage(source1, converterV3, compressorV3);
                                    this.LoadImage(footer.AddImage(image1, this.GetAttribute("Left", 0F), this.GetAttribute("Top", 0F), this.GetAttribute("Angle", 0F)));
                                    break;
                                case 4:
                                    // A metafile needs only Source. Unlike an image, no converter
                                    // or compressor is read.
                                    this.LoadMetafile(footer.AddMetafile(this.GetMetafile(this.GetAttribute("Source", (string)null)), this.GetAttribute("Left", 0F), this.GetAttribute("Top", 0F), this.GetAttribute("Angle", 0F)));
                                    break;
                                case 5:
                                    this.LoadRule(footer.AddRule(this.GetAttribute("Left", 0F), this.GetAttribute("Top", 0F), this.GetAttribute("Angle", 0F)));
                                    break;
                                case 6:
                                    this.LoadGroup(footer.AddGroup(this.GetAttribute("Left", 0F), this.GetAttribute("Top", 0F), this.GetAttribute("Angle", 0F)));
                                    break;
                                case 7:
                                    this.LoadBand(footer.AddBand(this.GetAttribute("Left", 0F), this.GetAttribute("Top", 0F), this.GetAttribute("Angle", 0F)));
                                    break;
                                case 8:
                                    this.LoadTable(footer.AddTable(this.GetAttribute("Left", 0F), this.GetAttribute("Top", 0F), this.GetAttribute("Angle", 0F)));
                                    break;
                                case 9:
                                    this.LoadGrid(footer.AddGrid(this.GetAttribute("Left", 0F), this.GetAttribute("Top", 0F), this.GetAttribute("Angle", 0F)));
                                    break;
                                case 10:
                                    this.LoadFlow(footer.AddFlow(this.GetAttribute("Left", 0F), this.GetAttribute("Top", 0F), this.GetAttribute("Angle", 0F)));
                                    break;
                                case 11:
                                    this.LoadList(footer.AddList(this.GetAttribute("Left", 0F), this.GetAttribute("Top", 0F), this.GetAttribute("Angle", 0F)));
                                    break;
                                case 12:
                                    this.LoadTree(footer.AddTree(this.GetAttribute("Left", 0F), this.GetAttribute("Top", 0F), this.GetAttribute("Angle", 0F)));
                                    break;
                                case 13:
                                    this.LoadSite(footer.AddSite(this.GetAttribute("Left", 0F), this.GetAttribute("Top", 0F), this.GetAttribute("Angle", 0F)));
                                    break;
                                case 14:
                                    // The shapes in cases 14 to 22 are added through footer.Shapes
                                    // with no arguments, so no Left, Top or Angle is read for them
                                    // here.
                                    this.LoadLabel(footer.Shapes.AddLabel());
                                    break;
                                case 15:
                                    this.LoadLine(footer.Shapes.AddLine());
                                    break;
                                case 16:
                                    this.LoadPolyline(footer.Shapes.AddPolyline());
                                    break;
                                case 17:
                                    this.LoadPolygon(footer.Shapes.AddPolygon());
                                    break;
                                case 18:
                                    this.LoadRectangle(footer.Shapes.AddRectangle());
                                    break;
                                case 19:
                                    this.LoadEllipse(footer.Shapes.AddEllipse());
                                    break;
                                case 20:
                                    this.LoadArc(footer.Shapes.AddArc());
                                    break;
                                case 21:
                                    this.LoadPie(footer.Shapes.AddPie());
                                    break;
                                case 22:
                                    this.LoadPath(footer.Shapes.AddPath());
                                    break;
                                case 23:
                                    // Canvas goes back to the positioned form with Left, Top and
                                    // Angle, unlike the shapes just above.
                                    this.LoadCanvas(footer.AddCanvas(this.GetAttribute("Left", 0F), this.GetAttribute("Top", 0F), this.GetAttribute("Angle", 0F)));
                                    break;
                            }
                            break;
                        // End tags of other known children are ignored. Only the name mapped to 1
                        // ends the footer.
                        case XmlNodeType.EndElement:
                            if (symbol == 1)
                                return;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads a fragment element whose known children are each handed to a loader that takes no
        /// argument: resources, colors, pens, brushes, fonts, styles, patterns and body. These
        /// loaders run in the order the child elements appear in the document, not in symbol order.
        /// A self-closing fragment returns at once. Otherwise the walk ends on the end tag
        /// _fragmentSymbols maps to 1, or when Next finds no more nodes.
        /// </summary>
        private void LoadFragment()
        {
            if (_reader.IsEmptyElement) return;
            while (this.Next())
            {
                if (_fragmentSymbols.ContainsKey(_reader.Name))
                {
                    short symbol = _fragmentSymbols[_reader.Name];
                    switch (_reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (symbol)
                            {
                                case 2:
                                    this.LoadResources();
                                    break;
                                case 3:
                                    this.LoadColors();
                                    break;
                                case 4:
                                    this.LoadPens();
                                    break;
                                case 5:
                                    this.LoadBrushes();
                                    break;
                                case 6:
                                    this.LoadFonts();
                                    break;
                                case 7:
                                    this.LoadStyles();
                                    break;
                                case 8:
                                    this.LoadPatterns();
                                    break;
                                case 9:
                                    this.LoadBody();
                                    break;
                            }
                            break;
                        case XmlNodeType.EndElement:
                            if (symbol == 1)
                                return;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets only the gap's height, passing the current height into LoadHeight and storing what
        /// it returns. No children are read, so the reader stays on the gap element.
        /// </summary>
        private void LoadGap(IGap gap)
        {
            gap.Height = this.LoadHeight(gap.Height);
        }

        /// <summary>
        /// Fills a grid in three stages: the attributes of the grid element, then its children,
        /// then the gathered borders, margins, paddings and background. These four properties are
        /// collected in containerControl and assigned only at the end, so values from attributes
        /// and child elements are combined before the grid sees them. Header, footer and divider
        /// load into parts the grid already owns, while each column or row element adds a new one
        /// in document order.
        /// </summary>
        private void LoadGrid(IGrid grid)
        {
            // A named pattern is applied first, so the attributes read below are laid over it.
            // KeepSolid and Stretch fall back to the grid's current values, so whatever the
            // pattern gave them survives unless the element sets them. A Pattern name not found in
            // _gridPatterns is ignored.
            string pattern = this.GetAttribute("Pattern", (string)null);
            if (pattern != null && _gridPatterns.ContainsKey(pattern))
                grid.ApplyPattern(_gridPatterns[pattern]);
            grid.Width = this.LoadWidth(grid.Width);
            grid.Height = this.LoadHeight(grid.Height);
            grid.KeepSolid = this.GetAttribute("KeepSolid", grid.KeepSolid);
            grid.Stretch = this.GetAttribute("Stretch", grid.Stretch);
            PropertyCollection containerControl = new PropertyCollection();
            // When Borders is Default, the grid's borders are replaced at once with a new Borders
            // object and the shorthand is skipped. Any other value is split and parsed into
            // containerControl. For Margins, Paddings and Background, Default only skips the
            // shorthand and does not reset the grid's value.
            if (this.ContainsAttribute("Borders", "Default")) grid.Borders = new Borders();
            else this.LoadBorders("Borders", containerControl, Converter.Split(this.GetAttribute("Borders", (string)null)));
            if (!this.ContainsAttribute("Margins", "Default")) this.LoadMargins("Margins", containerControl, Converter.Split(this.GetAttribute("Margins", (string)null)));
            if (!this.ContainsAttribute("Paddings", "Default")) this.LoadPaddings("Paddings", containerControl, Converter.Split(this.GetAttribute("Paddings", (string)null)));
            if (!this.ContainsAttribute("Background", "Default")) this.LoadBackground("Background", containerControl, Converter.Split(this.GetAttribute("Background", (string)null)));
            // The two-string overloads are called here with the property name as the second
            // argument. Child elements below pass an empty string instead, and both forms write to
            // the same containerControl.
            this.LoadBorders("Borders", "Borders", containerControl);
            this.LoadMargins("Margins", "Margins", containerControl);
            this.LoadPaddings("Paddings", "Paddings", containerControl);
            this.LoadBackground("Background", "Background", containerControl);
            // A self-closing grid skips the child walk but still reaches the assignments at the
            // end.
            if (!_reader.IsEmptyElement)
            {
                // The loop runs while exit is true. It becomes false on the grid's own end tag,
                // the name mapped to 1.
                bool exit = true;
                while (exit)
                {
                    // If the input ends before that end tag, the method returns here, and nothing
                    // gathered in containerControl is assigned to the grid.
                    if (!this.Next()) return;
                    if (_gridSymbols.ContainsKey(_reader.Name))
                    {
                        short symbol = _gridSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                switch (symbol)
                                {
                                    // Header, footer and divider fill the grid's existing parts,
                                    // so a repeated element of one of these kinds loads into the
                                    // same object again.
                                    case 2:
                                        this.LoadGridHeader(grid.Header);
                                        break;
                                    case 3:
                                        this.LoadGridFooter(grid.Footer);
                                        break;
                                    case 4:
                                        this.LoadGridDivider(grid.Divider);
                                        break;
                                    case 5:
                                        // Child box-property elements add to the same
                                        // containerControl entries as the attribute forms read
                                        // earlier.
                                        this.LoadBorders("Borders", "", containerControl);
                                        break;
                                    case 6:
                                        this.LoadMargins("Margins", "", containerControl);
                                        break;
                                    case 7:
                                        this.LoadPaddings("Paddings", "", containerControl);
                                        break;
                                    case 8:
                                        this.LoadBackground("Background", "", containerControl);
                                        break;
                                    case 9:
                                        // Columns and rows are created by AddColumn and AddRow
                                        // just before their loaders run, so they are appended in
                                        // document order.
                                        this.LoadGridColumn(grid.AddColumn());
                                        break;
                                    case 10:
                                        this.LoadGridRow(grid.AddRow());
                                        break;
                                }
                                break;
                            case XmlNodeType.EndElement:
                                if (symbol == 1)
                                    exit = false;
                                break;
                        }
                    }
                }
            }
            // Each getter builds its value from everything gathered, and a null result leaves the
            // grid's current value untouched. For example, if the Borders attribute was Default
            // and GetBorders returns null, the new Borders set earlier stays on the grid.
            Borders borders = this.GetBorders("Borders", containerControl);
            Margins margins = this.GetMargins("Margins", containerControl);
            Paddings paddings = this.GetPaddings("Paddings", containerControl);
            Background background = this.GetBackground("Background", containerControl);
            if (borders != null) grid.Borders = borders;
            if (margins != null) grid.Margins = margins;
            if (paddings != null) grid.Paddings = paddings;
            if (background != null) grid.Background = background;
        }

        /// <summary>
        /// Fills one grid cell. Spans and height come from attributes, alignment, borders, paddings
        /// and background are gathered into containerControl, and content is added from child
        /// elements in document order. A cell can hold nested grids through LoadGrid, so this
        /// method and LoadGrid call each other to whatever depth the XML nests. The gathered
        /// properties are applied only after the cell's end tag.
        /// </summary>
        private void LoadGridCell(IGridCell cell)
        {
            // ColSpan and RowSpan keep the cell's current values when their attributes are absent.
            cell.ColSpan = this.GetAttribute("ColSpan", cell.ColSpan);
            cell.RowSpan = this.GetAttribute("RowSpan", cell.RowSpan);
            cell.Height = this.LoadHeight(cell.Height);
            PropertyCollection containerControl = new PropertyCollection();
            // Alignment has no Default keyword. Its shorthand is always split and parsed, even
            // when GetAttribute returns null because the attribute is absent.
            this.LoadAlignment("Alignment", containerControl, Converter.Split(this.GetAttribute("Alignment", (string)null)));
            this.LoadAlignment("Alignment", "Alignment", containerControl);
            // Here Default only skips the shorthand. Unlike Borders in LoadGrid, it never resets
            // the cell's current value.
            if (!this.ContainsAttribute("Borders", "Default")) this.LoadBorders("Borders", containerControl, Converter.Split(this.GetAttribute("Borders", (string)null)));
            if (!this.ContainsAttribute("Paddings", "Default")) this.LoadPaddings("Paddings", containerControl, Converter.Split(this.GetAttribute("Paddings", (string)null)));
            if (!this.ContainsAttribute("Background", "Default")) this.LoadBackground("Background", containerControl, Converter.Split(this.GetAttribute("Background", (string)null)));
            this.LoadBorders("Borders", "Borders", containerControl);
            this.LoadPaddings("Paddings", "Paddings", containerControl);
            this.LoadBackground("Background", "Background", containerControl);
            // A self-closing cell has no content, but its attribute-level properties are still
            // assigned at the end.
            if (!_reader.IsEmptyElement)
            {
                bool exit = true;
                while (exit)
                {
                    // Running out of input here also skips the final property assignments.
                    if (!this.Next()) return;
                    if (_gridCellSymbols.ContainsKey(_reader.Name))
                    {
                        short symbol = _gridCellSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                switch (symbol)
                                {
                                    case 2:
                                        this.LoadAlignment("Alignment", "", containerControl);
                                        break;
                                    case 3:
                                        this.LoadBorders("Borders", "", containerControl);
                                        break;
                                    case 4:
                                        this.LoadPaddings("Paddings", "", containerControl);
                                        break;
                                    case 5:
                                        this.LoadBackground("Background", "", containerControl);
                                        break;
                                    case 6:
                                        // Quick text takes its content from the Content attribute
                                        // of the child element itself.
                                        this.LoadQuickText(cell.AddQuickText(this.GetAttribute("Content", (string)null)));
                                        break;
                                    case 7:
                                        // Uses the same three-step image resolution as the section
                                        // footer, here for a quick image.
                                        string source2 = this.GetAttribute("Source", (string)null);
                                        Grph.ImageConverter converterV3 = this.LoadImageConverter(Converter.Split(this.GetAttribute("Converter", (string)null)));
                                        Grph.ImageCompressor compressorV3 = this.LoadImageCompressor(Converter.Split(this.GetAttribute("Compressor", (string)null)));
                                        Grph.Image image2 = this.GetImage(source2, converterV3, compressorV3);
                                        this.LoadQuickImage(cell.AddQuickImage(image2));
                                        break;
                                    case 8:
                                        this.LoadQuickList(cell.AddQuickList());
                                        break;
                                    case 9:
                                        this.LoadQuickTable(cell.AddQuickTable());
                                        break;
                                    case 10:
                                        this.LoadText(cell.AddText());
                                        break;
                                    case 11:
                                        // Full images repeat that sequence with their own local
                                        // variables, then load the image added to the cell.
                                        string source3 = this.GetAttribute("Source", (string)null);
                                        Grph.ImageConverter converterV4 = this.LoadImageConverter(Converter.Split(this.GetAttribute("Converter", (string)null)));
                                        Grph.ImageCompressor compressorV4 = this.LoadImageCompressor(Converter.Split(this.GetAttribute("Compressor", (string)null)));
                                        Grph.Image image3 = this.GetImage(source3, converterV4, compressorV4);
                                        this.LoadImage(cell.AddImage(image3));
                                        break;
                                    case 12:
                                        this.LoadMetafile(cell.AddMetafile(this.GetMetafile(this.GetAttribute("Source", (string)null))));
                                        break;
                                    case 13:
                                        this.LoadRule(cell.AddRule());
                                        break;
                                    case 14:
                                        // Gaps go through LoadGap, which reads only a height.
                                        this.LoadGap(cell.AddGap());
                                        break;
                                    case 15:
                                        this.LoadGroup(cell.AddGroup());
                                        break;
                                    case 16:
                                        this.LoadChain(cell.AddChain());
                                        break;
                                    case 17:
                                        this.LoadBand(cell.AddBand());
                                        break;
                                    case 18:
                                        this.LoadTable(cell.AddTable());
                                        break;
                                    case 19:
                                        this.LoadGrid(cell.AddGrid());
                                        break;
                                    case 20:
                                        this.LoadFlow(cell.AddFlow());
                                        break;
                                    case 21:
                                        this.LoadList(cell.AddList());
                                        break;
                                    case 22:
                                        this.LoadTree(cell.AddTree());
                                        break;
                                    case 23:
                                        this.LoadSite(cell.AddSite());
                                        break;
                                    case 24:
                                        this.LoadCanvas(cell.AddCanvas());
                                        break;
                                    case 25:
                                        this.LoadRotator(cell.AddRotator());
                                        break;
                                    case 26:
                                        // A container is added under the child element's Name
                                        // attribute.
                                        this.LoadContainer(cell.AddContainer(this.GetAttribute("Name", (string)null)));
                                        break;
                                    case 27:
                                        // A condition is bound to the entry of _containers named
                                        // by this element's Container attribute. Fit defaults to
                                        // false when it is absent.
                                        this.LoadCondition(cell.AddCondition(_containers[this.GetAttribute("Container", (string)null)], this.GetAttribute("Fit", false)));
                                        break;
                                    case 28:
                                        this.LoadStretcher(cell.AddStretcher());
                                        break;
                                    case 29:
                                        // Dummies and page breaks are added without reading any
                                        // attributes.
                                        cell.AddDummy();
                                        break;
                                    case 30:
                                        cell.AddPageBreak();
                                        break;
                                    case 31:
                                        this.LoadTOC(cell.AddTOC());
                                        break;
                                    case 32:
                                        this.LoadIndex(cell.AddIndex());
                                        break;
                                }
                                break;
                            case XmlNodeType.EndElement:
                                // Only the name mapped to 1 ends the cell. End tags of nested
                                // content with other names fall through.
                                if (symbol == 1)
                                    exit = false;
                                break;
                        }
                    }
                }
            }
            // Alignment, like the other three properties, is assigned only when its getter returns
            // non-null.
            ContentAlignment alignment = this.GetContentAlignment("Alignment", containerControl);
            Borders borders = this.GetBorders("Borders", containerControl);
            Paddings paddings = this.GetPaddings("Paddings", containerControl);
            Background background = this.GetBackground("Background", containerControl);
            if (alignment != null) cell.Alignment = alignment;
            if (borders != null) cell.Borders = borders;
            if (paddings != null) cell.Paddings = paddings;
            if (background != null) cell.Background = background;
        }

        /// <summary>
        /// Reads the box properties of the cell part used by the header, footer and divider
        /// patterns. Unlike LoadGridCell, it reads no spans, height or content. It does not test
        /// for Default, so each shorthand attribute is always split and parsed. Child elements for
        /// alignment, borders, paddings and background add to the same containerControl, and
        /// non-null results are assigned once the end tag mapped to 1 is reached.
        /// </summary>
        private void LoadGridCellPattern(GridCellPattern cell)
        {
            PropertyCollection containerControl = new PropertyCollection();
            this.LoadAlignment("Alignment", containerControl, Converter.Split(this.GetAttribute("Alignment", (string)null)));
            this.LoadAlignment("Alignment", "Alignment", containerControl);
            this.LoadBorders("Borders", containerControl, Converter.Split(this.GetAttribute("Borders", (string)null)));
            this.LoadBorders("Borders", "Borders", containerControl);
            this.LoadPaddings("Paddings", containerControl, Converter.Split(this.GetAttribute("Paddings", (string)null)));
            this.LoadPaddings("Paddings", "Paddings", containerControl);
            this.LoadBackground("Background", containerControl, Converter.Split(this.GetAttribute("Background", (string)null)));
            this.LoadBackground("Background", "Background", containerControl);
            if (!_reader.IsEmptyElement)
            {
                bool exit = true;
                while (exit)
                {
                    if (!this.Next()) return;
                    if (_gridCellPatternSymbols.ContainsKey(_reader.Name))
                    {
                        short symbol = _gridCellPatternSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                switch (symbol)
                                {
                                    case 2:
                                        this.LoadAlignment("Alignment", "", containerControl);
                                        break;
                                    case 3:
                                        this.LoadBorders("Borders", "", containerControl);
                                        break;
                                    case 4:
                                        this.LoadPaddings("Paddings", "", containerControl);
                                        break;
                                    case 5:
                                        this.LoadBackground("Background", "", containerControl);
                                        break;
                                }
                                break;
                            case XmlNodeType.EndElement:
                                if (symbol == 1)
                                    exit = false;
                                break;
                        }
                    }
                }
            }
            // A null result leaves the pattern's earlier value in place, so repeated loads into
            // the same pattern only replace the properties they supply.
            ContentAlignment alignment = this.GetContentAlignment("Alignment", containerControl);
            Borders borders = this.GetBorders("Borders", containerControl);
            Paddings paddings = this.GetPaddings("Paddings", containerControl);
            Background background = this.GetBackground("Background", containerControl);
            if (alignment != null) cell.Alignment = alignment;
            if (borders != null) cell.Borders = borders;
            if (paddings != null) cell.Paddings = paddings;
            if (background != null) cell.Background = background;
        }

        /// <summary>
        /// Reads a column's width and its horizontal margins. Margins may come from three sources
        /// in containerControl: the shorthand attribute unless it is Default, the prefixed
        /// attribute form, and child elements mapped to 2. Default skips the shorthand without
        /// resetting the column's margins.
        /// </summary>
        private void LoadGridColumn(IGridColumn column)
        {
            column.Width = this.LoadWidth(column.Width);
            PropertyCollection containerControl = new PropertyCollection();
            if (!this.ContainsAttribute("Margins", "Default")) 
                this.LoadHorizontalMargins("Margins", containerControl, Converter.Split(this.GetAttribute("Margins", (string)null)));
            this.LoadHorizontalMargins("Margins", "Margins", containerControl);
            if (!_reader.IsEmptyElement)
            {
                bool exit = true;
                while (exit)
                {
                    if (!this.Next()) return;
                    if (_gridColumnSymbols.ContainsKey(_reader.Name))
                    {
                        short symbol = _gridColumnSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                // Only symbol 2 is acted on. Any other known start tag is passed
                                // over.
                                if (symbol == 2)
                                    this.LoadHorizontalMargins("Margins", "", containerControl);
                                break;
                            case XmlNodeType.EndElement:
                                if (symbol == 1)
                                    exit = false;
                                break;
                        }
                    }
                }
            }
            // Margins are assigned only if GetHorizontalMargins returns non-null.
            HorizontalMargins margins = this.GetHorizontalMargins("Margins", containerControl);
            if (margins != null) column.Margins = margins;
        }

        /// <summary>
        /// Pattern form of LoadGridColumn. No width is read, and the Margins shorthand is parsed
        /// without the Default test. Child elements mapped to 2 add to the same margins, which are
        /// assigned after the end tag only when the getter returns non-null.
        /// </summary>
        private void LoadGridColumnPattern(GridColumnPattern column)
        {
            PropertyCollection containerControl = new PropertyCollection();
            this.LoadHorizontalMargins("Margins", containerControl, Converter.Split(this.GetAttribute("Margins", (string)null)));
            this.LoadHorizontalMargins("Margins", "Margins", containerControl);
            if (!_reader.IsEmptyElement)
            {
                bool exit = true;
                while (exit)
                {
                    if (!this.Next()) return;
                    if (_gridColumnPatternSymbols.ContainsKey(_reader.Name))
                    {
                        short symbol = _gridColumnPatternSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                if (symbol == 2)
                                    this.LoadHorizontalMargins("Margins", "", containerControl);
                                break;
                            case XmlNodeType.EndElement:
                                if (symbol == 1)
                                    exit = false;
                                break;
                        }
                    }
                }
            }
            HorizontalMargins margins = this.GetHorizontalMargins("Margins", containerControl);
            if (margins != null) column.Margins = margins;
        }

        /// <summary>
        /// Reads a divider: its Inner flag and height, its vertical margins, and one cell for each
        /// child element mapped to 3. Inner keeps the divider's current value when absent.
        /// </summary>
        private void LoadGridDivider(IGridDivider divider)
        {
            divider.Inner = this.GetAttribute("Inner", divider.Inner);
            divider.Height = this.LoadHeight(divider.Height);
            PropertyCollection containerControl = new PropertyCollection();
            // Default replaces the margins at once with a new VerticalMargins. The prefixed
            // attribute and child elements can still supply margins that replace it at the end.
            if (this.ContainsAttribute("Margins", "Default")) divider.Margins = new VerticalMargins();
            else this.LoadVerticalMargins("Margins", containerControl, Converter.Split(this.GetAttribute("Margins", (string)null)));
            this.LoadVerticalMargins("Margins", "Margins", containerControl);
            if (!_reader.IsEmptyElement)
            {
                bool exit = true;
                while (exit)
                {
                    if (!this.Next()) return;
                    if (_gridDividerSymbols.ContainsKey(_reader.Name))
                    {
                        short symbol = _gridDividerSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                switch (symbol)
                                {
                                    case 2:
                                        this.LoadVerticalMargins("Margins", "", containerControl);
                                        break;
                                    case 3:
                                        // Each cell element appends a new cell, filled by
                                        // LoadGridCell, which may itself contain further grids.
                                        this.LoadGridCell(divider.AddCell());
                                        break;
                                }
                                break;
                            case XmlNodeType.EndElement:
                                if (symbol == 1)
                                    exit = false;
                                break;
                        }
                    }
                }
            }
            // With a Default Margins attribute and a null result here, the divider keeps the new
            // VerticalMargins set above.
            VerticalMargins margins = this.GetVerticalMargins("Margins", containerControl);
            if (margins != null) divider.Margins = margins;
        }

        /// <summary>
        /// Pattern form of LoadGridDivider, with no height. Inner falls back to false rather than
        /// to the current value, so an element without Inner clears a flag set earlier.
        /// </summary>
        private void LoadGridDividerPattern(GridDividerPattern divider)
        {
            divider.Inner = this.GetAttribute("Inner", false);
            PropertyCollection containerControl = new PropertyCollection();
            this.LoadVerticalMargins("Margins", containerControl, Converter.Split(this.GetAttribute("Margins", (string)null)));
            this.LoadVerticalMargins("Margins", "Margins", containerControl);
            if (!_reader.IsEmptyElement)
            {
                bool exit = true;
                while (exit)
                {
                    if (!this.Next()) return;
                    if (_gridDividerPatternSymbols.ContainsKey(_reader.Name))
                    {
                        short symbol = _gridDividerPatternSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                switch (symbol)
                                {
                                    case 2:
                                        this.LoadVerticalMargins("Margins", "", containerControl);
                                        break;
                                    case 3:
                                        // Every cell element loads into the same divider.Cell
                                        // rather than adding a cell. With several such elements, a
                                        // later one overwrites any property it supplies.
                                        this.LoadGridCellPattern(divider.Cell);
                                        break;
                                }
                                break;
                            case XmlNodeType.EndElement:
                                if (symbol == 1)
                                    exit = false;
                                break;
                        }
                    }
                }
            }
            VerticalMargins margins = this.GetVerticalMargins("Margins", containerControl);
            if (margins != null) divider.Margins = margins;
        }

        /// <summary>
        /// Reads a grid footer with the same steps LoadGridDivider uses, with Repeat in place of
        /// Inner. Repeat and height keep their current values as fallbacks, Default margins reset
        /// to a new VerticalMargins at once, and each child mapped to 3 adds a cell filled by
        /// LoadGridCell.
        /// </summary>
        private void LoadGridFooter(IGridFooter footer)
        {
            footer.Repeat = this.GetAttribute("Repeat", footer.Repeat);
            footer.Height = this.LoadHeight(footer.Height);
            PropertyCollection containerControl = new PropertyCollection();
            if (this.ContainsAttribute("Margins", "Default")) footer.Margins = new VerticalMargins();
            else this.LoadVerticalMargins("Margins", containerControl, Converter.Split(this.GetAttribute("Margins", (string)null)));
            this.LoadVerticalMargins("Margins", "Margins", containerControl);
            if (!_reader.IsEmptyElement)
            {
                bool exit = true;
                while (exit)
                {
                    // If input ends here, the margins gathered so far are not assigned.
                    if (!this.Next()) return;
                    if (_gridFooterSymbols.ContainsKey(_reader.Name))
                    {
                        short symbol = _gridFooterSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                switch (symbol)
                                {
                                    case 2:
                                        this.LoadVerticalMargins("Margins", "", containerControl);
                                        break;
                                    case 3:
                                        this.LoadGridCell(footer.AddCell());
                                        break;
                                }
                                break;
                            case XmlNodeType.EndElement:
                                if (symbol == 1)
                                    exit = false;
                                break;
                        }
                    }
                }
            }
            // Attribute and child-element margins are combined and assigned only when the result
            // is non-null.
            VerticalMargins margins = this.GetVerticalMargins("Margins", containerControl);
            if (margins != null) footer.Margins = margins;
        }

        /// <summary>
        /// Pattern form of LoadGridFooter. Repeat falls back to false, the Margins shorthand is
        /// always parsed, and the pattern's single Cell receives every cell element.
        /// </summary>
        private void LoadGridFooterPattern(GridFooterPattern footer)
        {
            footer.Repeat = this.GetAttribute("Repeat", false);
            PropertyCollection containerControl = new PropertyCollection();
            this.LoadVerticalMargins("Margins", containerControl, Converter.Split(this.GetAttribute("Margins", (string)null)));
            this.LoadVerticalMargins("Margins", "Margins", containerControl);
            if (!_reader.IsEmptyElement)
            {
                bool exit = true;
                while (exit)
                {
                    if (!this.Next()) return;
                    if (_gridFooterPatternSymbols.ContainsKey(_reader.Name))
                    {
                        short symbol = _gridFooterPatternSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                switch (symbol)
                                {
                                    case 2:
                                        this.LoadVerticalMargins("Margins", "", containerControl);
                                        break;
                                    case 3:
                                        // All cell elements load into this one footer.Cell, so a
                                        // later one overwrites the properties it supplies.
                                        this.LoadGridCellPattern(footer.Cell);
                                        break;
                                }
                                break;
                            case XmlNodeType.EndElement:
                                if (symbol == 1)
                                    exit = false;
                                break;
                        }
                    }
                }
            }
            VerticalMargins margins = this.GetVerticalMargins("Margins", containerControl);
            if (margins != null) footer.Margins = margins;
        }

        /// <summary>
        /// Reads the header part of a grid. Repeat keeps its current value when absent, and height
        /// is passed through LoadHeight. Vertical margins are gathered from attributes and child
        /// elements, and each child mapped to 3 adds a cell filled by LoadGridCell.
        /// </summary>
        private void LoadGridHeader(IGridHeader header)
        {
            header.Repeat = this.GetAttribute("Repeat", header.Repeat);
            header.Height = this.LoadHeight(header.Height);
            PropertyCollection containerControl = new PropertyCollection();
            // Default resets the header's margins immediately. A non-null result at the end still
            // replaces that reset value.
            if (this.ContainsAttribute("Margins", "Default")) header.Margins = new VerticalMargins();
            else this.LoadVerticalMargins("Margins", containerControl, Converter.Split(this.GetAttribute("Margins", (string)null)));
            this.LoadVerticalMargins("Margins", "Margins", containerControl);
            if (!_reader.IsEmptyElement)
            {
                bool exit = true;
                while (exit)
                {
                    if (!this.Next()) return;
                    if (_gridHeaderSymbols.ContainsKey(_reader.Name))
                    {
                        short symbol = _gridHeaderSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                switch (symbol)
                                {
                                    case 2:
                                        this.LoadVerticalMargins("Margins", "", containerControl);
                                        break;
                                    case 3:
                                        // Cells are appended to the header in the order their
                                        // elements appear.
                                        this.LoadGridCell(header.AddCell());
                                        break;
                                }
                                break;
                            case XmlNodeType.EndElement:
                                if (symbol == 1)
                                    exit = false;
                                break;
                        }
                    }
                }
            }
            // A null result from GetVerticalMargins leaves the header's current margins in place.
            VerticalMargins margins = this.GetVerticalMargins("Margins", containerControl);
            if (margins != null) header.Margins = margins;
        }

        /// <summary>
        /// Pattern form of LoadGridHeader. Repeat falls back to false rather than to the current
        /// value, no height is read, and the Margins shorthand is parsed without the Default test.
        /// </summary>
        private void LoadGridHeaderPattern(GridHeaderPattern header)
        {
            header.Repeat = this.GetAttribute("Repeat", false);
            PropertyCollection containerControl = new PropertyCollection();
            this.LoadVerticalMargins("Margins", containerControl, Converter.Split(this.GetAttribute("Margins", (string)null)));
            this.LoadVerticalMargins("Margins", "Margins", containerControl);
            if (!_reader.IsEmptyElement)
            {
                bool exit = true;
                while (exit)
                {
                    if (!this.Next()) return;
                    if (_gridHeaderPatternSymbols.ContainsKey(_reader.Name))
                    {
                        short symbol = _gridHeaderPatternSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                switch (symbol)
                                {
                                    case 2:
                                        this.LoadVerticalMargins("Margins", "", containerControl);
                                        break;
                                    case 3:
                                        // All cell elements load into the single header.Cell.
                                        this.LoadGridCellPattern(header.Cell);
                                        break;
                                }
                                break;
                            case XmlNodeType.EndElement:
                                if (symbol == 1)
                                    exit = false;
                                break;
                        }
                    }
                }
            }
            // Margins gathered from every source are assigned once, after the end tag mapped to 1,
            // and only when the result is non-null.
            VerticalMargins margins = this.GetVerticalMargins("Margins", containerControl);
            if (margins != null) header.Margins = margins;
        }
    }
}
