/*
 * Rebuilds report layout objects from XML by walking _reader. Sites, stationery, styles, tables,
 * table cells and table cell patterns each have a loader that reads the element's own attributes
 * and then loops over child nodes until its closing tag. Border, margin, padding, background,
 * alignment, font and brush settings are gathered in a PropertyCollection in up to three layers:
 * compact attribute lists, then dotted attributes such as Margins.Left, then child elements. Later
 * layers can overwrite keys written by earlier ones. Only after the closing tag are the keys
 * turned into objects, and only non-null results replace what the target already holds. Styles
 * read here are kept in _styles by id so later Style attributes can resolve them.
 */
namespace Infragistics.Documents.Report.IO.XML
{
#region Using directives.

    using System;
    using System.Xml;
    using Infragistics.Documents.Report.Section;
    using Infragistics.Documents.Report.Shapes;
    using Infragistics.Documents.Report.Table;
    using Infragistics.Documents.Report.Text;
    using Infragistics.Documents.Utils;
    using Graphics = Infragistics.Documents.Graphics;

#endregion

    internal partial class Reader
    {
        /// <summary>
        /// Reads one site element into site, with the reader on its start tag. It reads size first,
        /// then box settings from attributes, then nested content, and applies the collected box
        /// settings last. Nested positioned items take Left, Top and Angle attributes, each 0 when
        /// absent.
        /// </summary>
        private void LoadSite(ISite site)
        {
            site.Width = LoadWidth(site.Width);
            site.Height = LoadHeight(site.Height);

            // Keys here take forms such as Margins.Left. Nothing reaches site until the element is
            // fully read, so child elements can still override values taken from attributes.
            PropertyCollection properties = new PropertyCollection();
            // First layer is the compact Borders attribute split into a list. The next call reads
            // dotted Borders attributes, which run later and can overwrite the compact values.
            // When the attribute is absent, the null result of the split is what gets passed on;
            // the list overload of LoadMargins below shows a null or empty list leaving the
            // collection unchanged.
            LoadBorders("Borders", properties, Converter.Split(GetAttribute("Borders", (string)null)));
            LoadBorders("Borders", "Borders", properties);
            LoadMargins("Margins", properties, Converter.Split(GetAttribute("Margins", (string)null)));
            LoadMargins("Margins", "Margins", properties);
            // Paddings and Background follow the same order as Borders and Margins: compact list
            // first, dotted attributes second.
            LoadPaddings("Paddings", properties, Converter.Split(GetAttribute("Paddings", (string)null)));
            LoadPaddings("Paddings", "Paddings", properties);
            LoadBackground("Background", properties, Converter.Split(GetAttribute("Background", (string)null)));
            LoadBackground("Background", "Background", properties);

            // An empty element has no end tag, so the loop is skipped and only attributes apply.
            // Entering the loop for it would read on into the parent's following nodes.
            if (!_reader.IsEmptyElement)
            {
                // Cleared only by this site's own end tag (symbol 1), after which the collected
                // settings are applied.
                bool running = true;

                while (running)
                {
                    // If Next reports no further node, the method returns here, before the
                    // collected borders, margins, paddings and background are assigned to site.
                    if (!Next())
                        return;

                    // Nodes whose names are not in _siteSymbols are passed over without any effect
                    // on site.
                    if (_siteSymbols.ContainsKey(_reader.Name))
                    {
                        short symbol = _siteSymbols[_reader.Name];

                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:

                                switch (symbol)
                                {
                                    // A nested site recurses into LoadSite, and that call consumes
                                    // the nested closing tag. The symbol 1 end tag this loop then
                                    // sees is therefore the one belonging to this site.
                                    case 1: LoadSite(site.AddSite(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f))); break;
                                    // Child box elements pass an empty path, so their plain Left,
                                    // Top and similar attributes are read into the same
                                    // collection, overriding the attribute layers above.
                                    case 2: LoadBorders("Borders", String.Empty, properties); break;
                                    case 3: LoadMargins("Margins", String.Empty, properties); break;
                                    case 4: LoadPaddings("Paddings", String.Empty, properties); break;
                                    case 5: LoadBackground("Background", String.Empty, properties); break;
                                    case 6: LoadText(site.AddText(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f))); break;

                                    case 7:
                                        {
                                            // An image child needs three attributes before
                                            // anything is added: Source, plus compact Converter
                                            // and Compressor lists that are loaded and handed to
                                            // GetImage. The resulting image is then added at Left,
                                            // Top and Angle.
                                            string source = GetAttribute("Source", (string)null);
                                            Graphics.ImageConverter converter = LoadImageConverter(Converter.Split(GetAttribute("Converter", (string)null)));
                                            Graphics.ImageCompressor compressor = LoadImageCompressor(Converter.Split(GetAttribute("Compressor", (string)null)));
                                            Graphics.Image image = GetImage(source, converter, compressor);
                                            LoadImage(site.AddImage(image, GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
                                        }
                                        break;
                                    case 8: LoadMetafile(site.AddMetafile(GetMetafile(GetAttribute("Source", (string)null)), GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f))); break;
                                    case 9: LoadRule(site.AddRule(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f))); break;
                                    case 10: LoadGroup(site.AddGroup(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f))); break;
                                    case 11: LoadBand(site.AddBand(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f))); break;
                                    case 12: LoadTable(site.AddTable(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f))); break;
                                    case 13: LoadGrid(site.AddGrid(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f))); break;
                                    case 14: LoadFlow(site.AddFlow(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f))); break;
                                    case 15: LoadList(site.AddList(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f))); break;
                                    case 16: LoadTree(site.AddTree(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f))); break;
                                    // Shapes are created through site.Shapes with no arguments,
                                    // unlike the items above that receive Left, Top and Angle at
                                    // this point.
                                    case 17: LoadLabel(site.Shapes.AddLabel()); break;
                                    case 18: LoadLine(site.Shapes.AddLine()); break;
                                    case 19: LoadPolyline(site.Shapes.AddPolyline()); break;
                                    case 20: LoadPolygon(site.Shapes.AddPolygon()); break;
                                    case 21: LoadRectangle(site.Shapes.AddRectangle()); break;
                                    case 22: LoadEllipse(site.Shapes.AddEllipse()); break;
                                    case 23: LoadArc(site.Shapes.AddArc()); break;
                                    case 24: LoadPie(site.Shapes.AddPie()); break;
                                    case 25: LoadPath(site.Shapes.AddPath()); break;
                                    case 26: LoadCanvas(site.AddCanvas(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f))); break;
                                }
                                break;

                            case XmlNodeType.EndElement:

                                switch (symbol)
                                {
                                    // Only symbol 1 stops the loop; end tags of the other known
                                    // children fall through with no effect.
                                    case 1: running = false; break;
                                }
                                break;
                        }
                    }
                }
            }

            // Each Get call builds its object from the collected keys. A null result leaves the
            // site's existing value untouched, so unspecified settings keep what the site already
            // had.
            Borders borders = GetBorders("Borders", properties);
            Margins margins = GetMargins("Margins", properties);
            Paddings paddings = GetPaddings("Paddings", properties);
            Background background = GetBackground("Background", properties);

            if (borders != null)
                site.Borders = borders;
            if (margins != null)
                site.Margins = margins;
            if (paddings != null)
                site.Paddings = paddings;
            if (background != null)
                site.Background = background;
        }

        /// <summary>
        /// Emits the text of a SmallCaps element one character at a time. Lowercase letters become
        /// capitals in a font three quarters of the style's size; every other character keeps the
        /// given style. For a 12 point font, a lowercase a is added as A at 9 points, while an
        /// existing A stays at 12 points. Both styles use the same brush, and every character
        /// carries the given hyperlink.
        /// </summary>
        private void LoadSmallCapsText(IText text, Style style, Hyperlink hyperlink)
        {
            Graphics.Font font = style.Font;
            Graphics.Brush brush = style.Brush;
            Style capsStyle = GetStyle(GetFont(font.Name, font.Size * 0.75f, font.Style, null), brush);

            // An empty element has no text and no end tag to wait for.
            if (_reader.IsEmptyElement)
                return;

            while (true)
            {
                // Nodes are pulled directly with _reader.Read, and reaching end of input ends the
                // method.
                if (_reader.EOF)
                    return;

                _reader.Read();

                switch (_reader.NodeType)
                {
                    // Element start tags are ignored, so text inside any nested element is also
                    // added. Whitespace nodes the reader reports are added character by character,
                    // like text.
                    case XmlNodeType.Text:
                    case XmlNodeType.Whitespace:
                        {
                            string value = _reader.Value;
                            for (int i = 0; i < value.Length; i++)
                            {
                                char character = value[i];
                                if (Char.IsLower(character))
                                    text.AddContent(Char.ToUpper(character), capsStyle, hyperlink);
                                else
                                    text.AddContent(character, style, hyperlink);
                            }
                        }
                        break;

                    case XmlNodeType.EndElement:
                        // The first end tag named SmallCaps ends the run, whatever depth it sits
                        // at.
                        if (_reader.Name == "SmallCaps")
                            return;
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the four side keys under category from a compact list, each value passed through
        /// Converter.ToPoints. One value sets all sides. Two values set Left and Right from the
        /// first and Top and Bottom from the second. Four values go in the order Left, Right, Top,
        /// Bottom. With the list 10 and 20, Left and Right get the points for 10 and Top and Bottom
        /// those for 20. Lists of three or more than four values set nothing.
        /// </summary>
        private void LoadMargins(string category, PropertyCollection properties, string[] values)
        {
            // An absent or empty list leaves the collection as it was, so values from other layers
            // stay.
            if (values == null || values.Length == 0)
                return;

            // The category becomes a key prefix, so Margins produces Margins.Left and so on.
            category += ".";

            switch (values.Length)
            {
                case 1:
                    properties.SetValue(category + "Left", Converter.ToPoints(values[0]));
                    properties.SetValue(category + "Right", Converter.ToPoints(values[0]));
                    properties.SetValue(category + "Top", Converter.ToPoints(values[0]));
                    properties.SetValue(category + "Bottom", Converter.ToPoints(values[0]));
                    break;
                case 2:
                    properties.SetValue(category + "Left", Converter.ToPoints(values[0]));
                    properties.SetValue(category + "Right", Converter.ToPoints(values[0]));
                    properties.SetValue(category + "Top", Converter.ToPoints(values[1]));
                    properties.SetValue(category + "Bottom", Converter.ToPoints(values[1]));
                    break;
                case 4:
                    properties.SetValue(category + "Left", Converter.ToPoints(values[0]));
                    properties.SetValue(category + "Right", Converter.ToPoints(values[1]));
                    properties.SetValue(category + "Top", Converter.ToPoints(values[2]));
                    properties.SetValue(category + "Bottom", Converter.ToPoints(values[3]));
                    break;
            }
        }

        /// <summary>
        /// Reads margin attributes from the current element under path and writes them to keys
        /// under category. A non-empty path such as Margins reads Margins.Left, Margins.Horizontal
        /// and so on from the owning element. An empty path reads plain Left, Horizontal and so on
        /// from a child element.
        /// </summary>
        private void LoadMargins(string category, string path, PropertyCollection properties)
        {
            category += ".";

            // The dot is added only for a non-empty path, so the empty path yields bare attribute
            // names rather than a leading dot.
            if (path.Length > 0)
                path += ".";

            // Horizontal and Vertical are applied before the single sides, so a specific side
            // wins. With Horizontal 5 and Left 8, Left ends as 8 and Right as 5. Each key is set
            // only when its attribute is present, so absent attributes keep values from earlier
            // layers.
            if (ContainsAttribute(path + "Horizontal"))
            {
                float value = GetAttribute(path + "Horizontal", 0.0f);
                properties.SetValue(category + "Left", value);
                properties.SetValue(category + "Right", value);
            }

            if (ContainsAttribute(path + "Vertical"))
            {
                float value = GetAttribute(path + "Vertical", 0.0f);
                properties.SetValue(category + "Top", value);
                properties.SetValue(category + "Bottom", value);
            }

            if (ContainsAttribute(path + "Left"))
                properties.SetValue(category + "Left", GetAttribute(path + "Left", 0.0f));
            if (ContainsAttribute(path + "Right"))
                properties.SetValue(category + "Right", GetAttribute(path + "Right", 0.0f));
            if (ContainsAttribute(path + "Top"))
                properties.SetValue(category + "Top", GetAttribute(path + "Top", 0.0f));
            if (ContainsAttribute(path + "Bottom"))
                properties.SetValue(category + "Bottom", GetAttribute(path + "Bottom", 0.0f));
        }

        /// <summary>
        /// Reads stationery: the Repeat flag, then positioned content items, until the symbol 1 end
        /// tag. Unlike sites, no box settings are read or applied here, so nothing is pending after
        /// the loop when Next ends it early.
        /// </summary>
        private void LoadStationery(IStationery stationery)
        {
            // Repeat keeps its current value when the attribute is absent.
            stationery.Repeat = GetAttribute("Repeat", stationery.Repeat);

            if (_reader.IsEmptyElement)
                return;

            while (true)
            {
                if (!Next())
                    return;

                // Symbol numbers come from _stationerySymbols and differ from the site numbering:
                // here text starts at 2 and a nested site is 13.
                if (_stationerySymbols.ContainsKey(_reader.Name))
                {
                    short symbol = _stationerySymbols[_reader.Name];

                    switch (_reader.NodeType)
                    {
                        case XmlNodeType.Element:

                            switch (symbol)
                            {
                                case 2: LoadText(stationery.AddText(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f))); break;

                                case 3:
                                    {
                                        string source = GetAttribute("Source", (string)null);
                                        Graphics.ImageConverter converter = LoadImageConverter(Converter.Split(GetAttribute("Converter", (string)null)));
                                        Graphics.ImageCompressor compressor = LoadImageCompressor(Converter.Split(GetAttribute("Compressor", (string)null)));
                                        Graphics.Image image = GetImage(source, converter, compressor);
                                        LoadImage(stationery.AddImage(image, GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
                                    }
                                    break;

                                case 4: LoadMetafile(stationery.AddMetafile(GetMetafile(GetAttribute("Source", (string)null)), GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f))); break;
                                case 5: LoadRule(stationery.AddRule(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f))); break;
                                case 6: LoadGroup(stationery.AddGroup(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f))); break;
                                case 7: LoadBand(stationery.AddBand(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f))); break;
                                case 8: LoadTable(stationery.AddTable(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f))); break;
                                case 9: LoadGrid(stationery.AddGrid(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f))); break;
                                case 10: LoadFlow(stationery.AddFlow(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f))); break;
                                case 11: LoadList(stationery.AddList(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f))); break;
                                case 12: LoadTree(stationery.AddTree(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f))); break;
                                // A nested site goes through LoadSite, which reads its own box
                                // settings and content and consumes its own end tag.
                                case 13: LoadSite(stationery.AddSite(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f))); break;
                                case 14: LoadLabel(stationery.Shapes.AddLabel()); break;
                                case 15: LoadLine(stationery.Shapes.AddLine()); break;
                                case 16: LoadPolyline(stationery.Shapes.AddPolyline()); break;
                                case 17: LoadPolygon(stationery.Shapes.AddPolygon()); break;
                                case 18: LoadRectangle(stationery.Shapes.AddRectangle()); break;
                                case 19: LoadEllipse(stationery.Shapes.AddEllipse()); break;
                                case 20: LoadArc(stationery.Shapes.AddArc()); break;
                                case 21: LoadPie(stationery.Shapes.AddPie()); break;
                                case 22: LoadPath(stationery.Shapes.AddPath()); break;
                                case 23: LoadCanvas(stationery.AddCanvas(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f))); break;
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
        /// Only Clearance is read, and it keeps its current value when the attribute is missing. No
        /// child nodes are read here.
        /// </summary>
        private void LoadStretcher(IStretcher stretcher)
        {
            stretcher.Clearance = GetAttribute("Clearance", stretcher.Clearance);
        }

        /// <summary>
        /// Defines a named style from the current element and stores it in _styles. The Id must be
        /// non-empty and not already used; otherwise an ArgumentException naming Id is thrown
        /// before anything is read. Font, Brush and Highlight settings come in the same three
        /// layers as box settings, while CharSpacing and WordSpacing come only from attributes and
        /// default to 0.
        /// </summary>
        private void LoadStyle()
        {
            string id = GetAttribute("Id", (string)null);
            if (String.IsNullOrEmpty(id) || _styles.ContainsKey(id))
                throw new ArgumentException("Id");

            PropertyCollection properties = new PropertyCollection();

            properties.SetValue("CharSpacing", GetAttribute("CharSpacing", 0.0f));
            properties.SetValue("WordSpacing", GetAttribute("WordSpacing", 0.0f));

            // Below, the font variant is read from the Font.Subscript, Font.Superscript,
            // Font.AllCaps and Font.SmallCaps keys of this collection.
            LoadFont("Font", properties, Converter.Split(GetAttribute("Font", (string)null)));
            LoadFont("Font", "Font", properties);
            LoadBrush("Brush", properties, Converter.Split(GetAttribute("Brush", (string)null)));
            LoadBrush("Brush", "Brush", properties);
            LoadBrush("Highlight", properties, Converter.Split(GetAttribute("Highlight", (string)null)));
            LoadBrush("Highlight", "Highlight", properties);

            if (!_reader.IsEmptyElement)
            {
                bool running = true;

                while (running)
                {
                    // Returning here skips the _styles.Add at the end, so the style is never
                    // registered.
                    if (!Next())
                        return;

                    if (_styleSymbols.ContainsKey(_reader.Name))
                    {
                        short symbol = _styleSymbols[_reader.Name];

                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:

                                switch (symbol)
                                {
                                    // Child elements with symbols 2 to 4 load font, brush and
                                    // highlight settings from their plain attributes into the
                                    // shared collection.
                                    case 2: LoadFont("Font", String.Empty, properties); break;
                                    case 3: LoadBrush("Brush", String.Empty, properties); break;
                                    case 4: LoadBrush("Highlight", String.Empty, properties); break;
                                }
                                break;

                            case XmlNodeType.EndElement:

                                if (symbol == 1)
                                    running = false;
                                break;
                        }
                    }
                }
            }

            // A missing brush falls back to solid black. The font is used as GetFont returns it.
            Graphics.Font font = GetFont("Font", properties);
            Graphics.Brush brush = GetBrush("Brush", properties);
            if (brush == null)
                brush = Graphics.Brushes.Black;

            Style style = new Style(font, brush);
            // The variant checks run in this order and each overwrites the previous one, so when
            // several flags are set the later one wins: Subscript together with SmallCaps gives
            // SmallCaps.
            if (properties.GetValue("Font.Subscript", false))
                style.FontVariant = FontVariant.Subscript;
            if (properties.GetValue("Font.Superscript", false))
                style.FontVariant = FontVariant.Superscript;
            if (properties.GetValue("Font.AllCaps", false))
                style.FontVariant = FontVariant.AllCaps;
            if (properties.GetValue("Font.SmallCaps", false))
                style.FontVariant = FontVariant.SmallCaps;
            // Highlight has no fallback and may stay null.
            style.Highlight = GetBrush("Highlight", properties);
            style.CharSpacing = properties.GetValue("CharSpacing", 0.0f);
            style.WordSpacing = properties.GetValue("WordSpacing", 0.0f);

            // Registration happens only after the whole element is read. LoadStyle(Style) can find
            // a style only once this has run, so in the input a reference must come after the
            // style's definition.
            _styles.Add(id, style);
        }

        /// <summary>
        /// Resolves the Style attribute of the current element to a registered style. A missing
        /// attribute, or an id not yet in _styles, returns defaultValue without an exception.
        /// </summary>
        private Style LoadStyle(Style defaultValue)
        {
            string value = _reader.GetAttribute("Style");

            if (value != null && _styles.ContainsKey(value))
                return _styles[value];

            return defaultValue;
        }

        /// <summary>
        /// Reads a block of style definitions until the symbol 1 end tag, loading each symbol 2
        /// child as one style in document order. An empty block defines none.
        /// </summary>
        private void LoadStyles()
        {
            if (_reader.IsEmptyElement)
                return;

            while (true)
            {
                if (!Next())
                    return;

                if (_stylesSymbols.ContainsKey(_reader.Name))
                {
                    short symbol = _stylesSymbols[_reader.Name];

                    switch (_reader.NodeType)
                    {
                        case XmlNodeType.Element:

                            if (symbol == 2)
                                LoadStyle();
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
        /// Reads a table in this order: optional pattern, size, KeepSolid and Stretch, box
        /// settings, then header, footer, divider, box children and rows. The collected box
        /// settings are applied at the end.
        /// </summary>
        private void LoadTable(ITable table)
        {
            string pattern = GetAttribute("Pattern", (string)null);
            // The pattern is applied first, so every attribute and child read afterwards can
            // override it. A missing or unknown pattern name is ignored.
            if (pattern != null && _tablePatterns.ContainsKey(pattern))
                table.ApplyPattern(_tablePatterns[pattern]);

            table.Width = LoadWidth(table.Width);
            table.Height = LoadHeight(table.Height);

            // KeepSolid and Stretch keep their current values, possibly set by the pattern, when
            // the attributes are absent.
            table.KeepSolid = GetAttribute("KeepSolid", table.KeepSolid);
            table.Stretch = GetAttribute("Stretch", table.Stretch);

            PropertyCollection properties = new PropertyCollection();

            // When ContainsAttribute matches Borders with Default, borders are replaced by a fresh
            // Borders object and the compact list is skipped. For margins, paddings and
            // background, Default only skips the compact list and resets nothing, so their current
            // values stay unless later layers supply keys.
            if (ContainsAttribute("Borders", "Default"))
                table.Borders = new Borders();
            else
                LoadBorders("Borders", properties, Converter.Split(GetAttribute("Borders", (string)null)));
            if (!ContainsAttribute("Margins", "Default"))
                LoadMargins("Margins", properties, Converter.Split(GetAttribute("Margins", (string)null)));
            if (!ContainsAttribute("Paddings", "Default"))
                LoadPaddings("Paddings", properties, Converter.Split(GetAttribute("Paddings", (string)null)));
            if (!ContainsAttribute("Background", "Default"))
                LoadBackground("Background", properties, Converter.Split(GetAttribute("Background", (string)null)));

            // Dotted attributes are read even when Default was given, and any borders they
            // describe replace the fresh Borders object at the end.
            LoadBorders("Borders", "Borders", properties);
            LoadMargins("Margins", "Margins", properties);
            LoadPaddings("Paddings", "Paddings", properties);
            LoadBackground("Background", "Background", properties);

            if (!_reader.IsEmptyElement)
            {
                bool running = true;

                while (running)
                {
                    if (!Next())
                        return;

                    // Table children are looked up in _tableSymbols; symbol 1 is the table's own
                    // end tag.
                    if (_tableSymbols.ContainsKey(_reader.Name))
                    {
                        short symbol = _tableSymbols[_reader.Name];

                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:

                                switch (symbol)
                                {
                                    // Header, footer and divider are existing parts of the table
                                    // and are loaded in place. Rows, by contrast, are appended one
                                    // per symbol 9 child in the order they appear.
                                    case 2: LoadTableHeader(table.Header); break;
                                    case 3: LoadTableFooter(table.Footer); break;
                                    case 4: LoadTableDivider(table.Divider); break;
                                    case 5: LoadBorders("Borders", String.Empty, properties); break;
                                    case 6: LoadMargins("Margins", String.Empty, properties); break;
                                    case 7: LoadPaddings("Paddings", String.Empty, properties); break;
                                    case 8: LoadBackground("Background", String.Empty, properties); break;

                                    case 9: LoadTableRow(table.AddRow()); break;
                                }
                                break;

                            case XmlNodeType.EndElement:

                                switch (symbol)
                                {
                                    case 1: running = false; break;
                                }
                                break;
                        }
                    }
                }
            }

            // Null results leave the pattern's values or the table's defaults in place.
            Borders borders = GetBorders("Borders", properties);
            Margins margins = GetMargins("Margins", properties);
            Paddings paddings = GetPaddings("Paddings", properties);
            Background background = GetBackground("Background", properties);

            if (borders != null)
                table.Borders = borders;
            if (margins != null)
                table.Margins = margins;
            if (paddings != null)
                table.Paddings = paddings;
            if (background != null)
                table.Background = background;
        }

        /// <summary>
        /// Reads one cell: size, alignment and box settings in three layers, then any number of
        /// content items, and applies the settings at the end. Margins go through the
        /// horizontal-margin loaders and end as a HorizontalMargins value.
        /// </summary>
        private void LoadTableCell(ITableCell cell)
        {
            cell.Width = LoadWidth(cell.Width);
            cell.Height = LoadHeight(cell.Height);

            PropertyCollection properties = new PropertyCollection();

            // Alignment has no Default handling; its compact and dotted attributes are always
            // read.
            LoadAlignment("Alignment", properties, Converter.Split(GetAttribute("Alignment", (string)null)));
            LoadAlignment("Alignment", "Alignment", properties);
            // Default on Borders, Margins, Paddings or Background only skips that compact list.
            // Unlike LoadTable, borders are not reset to a fresh object here.
            if (!ContainsAttribute("Borders", "Default"))
                LoadBorders("Borders", properties, Converter.Split(GetAttribute("Borders", (string)null)));
            if (!ContainsAttribute("Margins", "Default"))
                LoadHorizontalMargins("Margins", properties, Converter.Split(GetAttribute("Margins", (string)null)));
            if (!ContainsAttribute("Paddings", "Default"))
                LoadPaddings("Paddings", properties, Converter.Split(GetAttribute("Paddings", (string)null)));
            if (!ContainsAttribute("Background", "Default"))
                LoadBackground("Background", properties, Converter.Split(GetAttribute("Background", (string)null)));

            LoadBorders("Borders", "Borders", properties);
            LoadHorizontalMargins("Margins", "Margins", properties);
            LoadPaddings("Paddings", "Paddings", properties);
            LoadBackground("Background", "Background", properties);

            // As with sites, an empty cell element skips the loop, so only its attributes take
            // effect.
            if (!_reader.IsEmptyElement)
            {
                bool running = true;

                while (running)
                {
                    if (!Next())
                        return;

                    if (_tableCellSymbols.ContainsKey(_reader.Name))
                    {
                        short symbol = _tableCellSymbols[_reader.Name];

                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:

                                switch (symbol)
                                {
                                    case 2: LoadAlignment("Alignment", String.Empty, properties); break;
                                    case 3: LoadBorders("Borders", String.Empty, properties); break;
                                    case 4: LoadHorizontalMargins("Margins", String.Empty, properties); break;
                                    case 5: LoadPaddings("Paddings", String.Empty, properties); break;
                                    case 6: LoadBackground("Background", String.Empty, properties); break;

                                    // Content items are added without positions, one per
                                    // recognised child element in document order.
                                    case 7: LoadQuickText(cell.AddQuickText(GetAttribute("Content", (string)null))); break;

                                    // Symbols 8 and 12 both build an image from Source, Converter
                                    // and Compressor. Symbol 8 adds a quick image loaded by
                                    // LoadQuickImage; symbol 12 adds a full image loaded by
                                    // LoadImage.
                                    case 8:
                                        {
                                            string source = GetAttribute("Source", (string)null);
                                            Graphics.ImageConverter converter = LoadImageConverter(Converter.Split(GetAttribute("Converter", (string)null)));
                                            Graphics.ImageCompressor compressor = LoadImageCompressor(Converter.Split(GetAttribute("Compressor", (string)null)));
                                            Graphics.Image image = GetImage(source, converter, compressor);
                                            LoadQuickImage(cell.AddQuickImage(image));
                                        }
                                        break;

                                    case 9: LoadQuickList(cell.AddQuickList()); break;
                                    case 10: LoadQuickTable(cell.AddQuickTable()); break;
                                    case 11: LoadText(cell.AddText()); break;

                                    case 12:
                                        {
                                            string source = GetAttribute("Source", (string)null);
                                            Graphics.ImageConverter converter = LoadImageConverter(Converter.Split(GetAttribute("Converter", (string)null)));
                                            Graphics.ImageCompressor compressor = LoadImageCompressor(Converter.Split(GetAttribute("Compressor", (string)null)));
                                            Graphics.Image image = GetImage(source, converter, compressor);
                                            LoadImage(cell.AddImage(image));
                                        }
                                        break;

                                    case 13: LoadMetafile(cell.AddMetafile(GetMetafile(GetAttribute("Source", (string)null)))); break;
                                    case 14: LoadRule(cell.AddRule()); break;
                                    case 15: LoadGap(cell.AddGap()); break;
                                    case 16: LoadGroup(cell.AddGroup()); break;
                                    case 17: LoadChain(cell.AddChain()); break;
                                    case 18: LoadBand(cell.AddBand()); break;
                                    case 19: LoadTable(cell.AddTable()); break;
                                    case 20: LoadGrid(cell.AddGrid()); break;
                                    case 21: LoadFlow(cell.AddFlow()); break;
                                    case 22: LoadList(cell.AddList()); break;
                                    case 23: LoadTree(cell.AddTree()); break;
                                    case 24: LoadSite(cell.AddSite()); break;
                                    case 25: LoadCanvas(cell.AddCanvas()); break;
                                    case 26: LoadRotator(cell.AddRotator()); break;
                                    case 27: LoadContainer(cell.AddContainer(GetAttribute("Name", (string)null))); break;
                                    // The Container attribute is used as a key into _containers,
                                    // so the named container must already be present there when
                                    // this element is read. Fit defaults to false.
                                    case 28: LoadCondition(cell.AddCondition(_containers[GetAttribute("Container", (string)null)], GetAttribute("Fit", false))); break;
                                    case 29: LoadStretcher(cell.AddStretcher()); break;
                                    // Dummy and page-break items read no attributes and have no
                                    // loader.
                                    case 30: cell.AddDummy(); break;
                                    case 31: cell.AddPageBreak(); break;
                                    case 32: LoadTOC(cell.AddTOC()); break;
                                    case 33: LoadIndex(cell.AddIndex()); break;
                                }
                                break;

                            case XmlNodeType.EndElement:

                                if (symbol == 1)
                                    running = false;
                                break;
                        }
                    }
                }
            }

            // Alignment, like the box settings, is assigned only when its Get call returns
            // non-null.
            ContentAlignment contentAlignment = GetContentAlignment("Alignment", properties);
            Borders borders = GetBorders("Borders", properties);
            HorizontalMargins margins = GetHorizontalMargins("Margins", properties);
            Paddings paddings = GetPaddings("Paddings", properties);
            Background background = GetBackground("Background", properties);

            if (contentAlignment != null)
                cell.Alignment = contentAlignment;
            if (borders != null)
                cell.Borders = borders;
            if (margins != null)
                cell.Margins = margins;
            if (paddings != null)
                cell.Paddings = paddings;
            if (background != null)
                cell.Background = background;
        }

        /// <summary>
        /// Reads the formatting part of a cell pattern: the same alignment and box settings as
        /// LoadTableCell, but no size, no Default handling and no content children. All compact
        /// lists are always read.
        /// </summary>
        private void LoadTableCellPattern(TableCellPattern cell)
        {
            PropertyCollection properties = new PropertyCollection();

            LoadAlignment("Alignment", properties, Converter.Split(GetAttribute("Alignment", (string)null)));
            LoadAlignment("Alignment", "Alignment", properties);
            LoadBorders("Borders", properties, Converter.Split(GetAttribute("Borders", (string)null)));
            LoadBorders("Borders", "Borders", properties);
            LoadHorizontalMargins("Margins", properties, Converter.Split(GetAttribute("Margins", (string)null)));
            LoadHorizontalMargins("Margins", "Margins", properties);
            LoadPaddings("Paddings", properties, Converter.Split(GetAttribute("Paddings", (string)null)));
            LoadPaddings("Paddings", "Paddings", properties);
            LoadBackground("Background", properties, Converter.Split(GetAttribute("Background", (string)null)));
            LoadBackground("Background", "Background", properties);

            if (!_reader.IsEmptyElement)
            {
                bool running = true;

                while (running)
                {
                    if (!Next())
                        return;

                    // Only the five setting children are handled; any other known name in
                    // _tableCellPatternSymbols other than symbol 1 is ignored.
                    if (_tableCellPatternSymbols.ContainsKey(_reader.Name))
                    {
                        short symbol = _tableCellPatternSymbols[_reader.Name];

                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:

                                switch (symbol)
                                {
                                    case 2: LoadAlignment("Alignment", String.Empty, properties); break;
                                    case 3: LoadBorders("Borders", String.Empty, properties); break;
                                    case 4: LoadHorizontalMargins("Margins", String.Empty, properties); break;
                                    case 5: LoadPaddings("Paddings", String.Empty, properties); break;
                                    case 6: LoadBackground("Background", String.Empty, properties); break;
                                }
                                break;

                            case XmlNodeType.EndElement:

                                if (symbol == 1)
                                    running = false;
                                break;
                        }
                    }
                }
            }

            // As for cells, only non-null results are assigned, so settings the element does not
            // mention keep the pattern's existing values.
            ContentAlignment contentAlignment = GetContentAlignment("Alignment", properties);
            Borders borders = GetBorders("Borders", properties);
            HorizontalMargins margins = GetHorizontalMargins("Margins", properties);
            Paddings paddings = GetPaddings("Paddings", properties);
            Background background = GetBackground("Background", properties);

            if (contentAlignment != null)
                cell.Alignment = contentAlignment;
            if (borders != null)
                cell.Borders = borders;
            if (margins != null)
                cell.Margins = margins;
            if (paddings != null)
                cell.Paddings = paddings;
            if (background != null)
                cell.Background = background;
        }
    }
}
