/*
 * Reads report parts from an XML stream into report objects: bands with their headers, footers and
 * dividers, arcs, attachments, all-caps text runs and colour blends. Most loaders first read the
 * current element's attributes. Unless the element is empty, they then walk the child nodes with
 * Next, look each node name up in a per-element symbol table and send element starts to further
 * loaders. They stop when that table's end symbol arrives as an end tag. Box styling is collected
 * into a PropertyCollection under dotted keys such as "Alignment.Vertical" and becomes objects
 * only after the loop. All loaders share the position of _reader, so a nested loader consumes its
 * own end tag before its caller's loop resumes.
 */
using System.IO;
using System.Xml;

namespace Infragistics.Documents.Report.IO.XML
{
    internal partial class Reader
    {
        /// <summary>
        /// Builds a VerticalMargins from the keys "&lt;category&gt;.Top" and
        /// "&lt;category&gt;.Bottom". It returns null when neither key exists, so callers can tell
        /// "not specified" apart from zero margins. If only one key is present, the other falls
        /// back to 0; for example, with category "Margins" and only "Margins.Top" = 5, the result
        /// is (5, 0).
        /// </summary>
        private VerticalMargins GetVerticalMargins(string category, PropertyCollection properties)
        {
            // The dot is appended once here so every key below reads "<category>.<side>".
            category = category + ".";
            if (!properties.ContainsKey(category + "Top") && !properties.ContainsKey(category + "Bottom"))
            {
                return null;
            }

            float top = properties.GetValue(category + "Top", 0f);
            float bottom = properties.GetValue(category + "Bottom", 0f);
            return new VerticalMargins(top, bottom);
        }

        /// <summary>
        /// Applies the compact form of an alignment attribute, already split into words. The first
        /// word's axis is inferred: Top, Middle or Bottom go to the vertical key, and any other
        /// word goes to the horizontal key. A second word is always written as vertical. For
        /// example, ["Center", "Bottom"] gives Horizontal=Center and Vertical=Bottom, while
        /// ["Bottom"] gives only Vertical=Bottom.
        /// </summary>
        private void LoadAlignment(string category, PropertyCollection properties, string[] values)
        {
            // A missing attribute reaches here as null or an empty array, and it leaves the
            // collection untouched.
            if (values == null || values.Length == 0)
            {
                return;
            }

            category = category + ".";
            string first = values[0];
            bool isVertical = first == "Top" || first == "Middle" || first == "Bottom";
            properties.SetValue(category + (isVertical ? "Vertical" : "Horizontal"), first);

            // With a vertical first word such as ["Top", "Middle"], the vertical key is written
            // twice and ends as Middle. Any words after the second are ignored.
            if (values.Length > 1)
            {
                properties.SetValue(category + "Vertical", values[1]);
            }
        }

        /// <summary>
        /// Applies the expanded form of an alignment, read from separate attributes. An empty path
        /// reads the attributes "Horizontal" and "Vertical" of the current element, which is how a
        /// child alignment element is loaded. A path such as "Alignment" reads the dotted
        /// attributes "Alignment.Horizontal" and "Alignment.Vertical" on the parent element.
        /// </summary>
        private void LoadAlignment(string category, string path, PropertyCollection properties)
        {
            category = category + ".";
            // Only a non-empty path gets a dot, so an empty path does not produce names like
            // ".Horizontal".
            if (path.Length > 0)
            {
                path = path + ".";
            }

            // Each key is written only when its attribute is present. A value set earlier by the
            // compact form therefore stays in place for any axis that this element does not
            // mention.
            if (ContainsAttribute(path + "Horizontal"))
            {
                properties.SetValue(category + "Horizontal", GetAttribute(path + "Horizontal", "Left"));
            }
            if (ContainsAttribute(path + "Vertical"))
            {
                properties.SetValue(category + "Vertical", GetAttribute(path + "Vertical", "Top"));
            }
        }

        /// <summary>
        /// Adds the text inside an AllCaps element to the given text in upper case, using the style
        /// and hyperlink passed in. For example, the content "total due" is added as "TOTAL DUE".
        /// </summary>
        private void LoadAllCapsText(Infragistics.Documents.Report.Text.IText text,
                                     Infragistics.Documents.Report.Text.Style style,
                                     Infragistics.Documents.Report.Text.Hyperlink hyperlink)
        {
            // An empty element has no content and no separate end tag, so reading on from here
            // would consume the siblings that follow it.
            if (_reader.IsEmptyElement)
            {
                return;
            }

            // Reads raw nodes until the matching end tag. Node kinds other than text and
            // whitespace are skipped.
            while (!_reader.EOF)
            {
                _reader.Read();
                switch (_reader.NodeType)
                {
                    case XmlNodeType.Text:
                    // Whitespace is kept as content so that the spaces between words survive.
                    case XmlNodeType.Whitespace:
                        text.AddContent(_reader.Value.ToUpper(), style, hyperlink);
                        break;

                    case XmlNodeType.EndElement:
                        // The end tag's name is checked, so closing tags of other elements inside
                        // the run do not stop the loop.
                        if (_reader.Name == "AllCaps")
                        {
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Loads an arc's geometry from attributes; any attribute that is absent defaults to 0. The
        /// pen is built from three sources, all written into one PropertyCollection: a compact
        /// "Pen" attribute, dotted "Pen.*" attributes and a child Pen element. The pen is assigned
        /// only after the element is fully read.
        /// </summary>
        private void LoadArc(Infragistics.Documents.Report.Shapes.IArc arc)
        {
            arc.X = GetAttribute("X", 0f);
            arc.Y = GetAttribute("Y", 0f);
            arc.Width = GetAttribute("Width", 0f);
            arc.Height = GetAttribute("Height", 0f);
            arc.StartAngle = GetAttribute("StartAngle", 0f);
            arc.EndAngle = GetAttribute("EndAngle", 0f);
            arc.Angle = GetAttribute("Angle", 0f);

            PropertyCollection properties = new PropertyCollection();
            // The compact attribute is read first and the dotted attributes second, so for the
            // same key the dotted value is the later write.
            LoadPen("Pen", properties, SplitAttribute("Pen"));
            LoadPen("Pen", "Pen", properties);

            if (!_reader.IsEmptyElement)
            {
                bool reading = true;
                while (reading)
                {
                    // If the stream ends before the arc's closing tag, the method returns here and
                    // the arc's pen is never assigned.
                    if (!Next())
                    {
                        return;
                    }
                    // Node names missing from _arcSymbols, including their end tags, are skipped.
                    if (!_arcSymbols.ContainsKey(_reader.Name))
                    {
                        continue;
                    }

                    short symbol = _arcSymbols[_reader.Name];
                    switch (_reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            if (symbol == 2)
                            {
                                // An empty path means the Pen child element's own attributes are
                                // read, under the same "Pen" category.
                                LoadPen("Pen", "", properties);
                            }
                            break;

                        case XmlNodeType.EndElement:
                            if (symbol == 1)
                            {
                                reading = false;
                            }
                            break;
                    }
                }
            }

            arc.Pen = GetPen("Pen", properties);
        }

        /// <summary>
        /// Reads one attachment: name, MIME type and description from attributes, then the
        /// element's base64 content. The decoded bytes are inflated and attached to _report. An
        /// empty element attaches nothing.
        /// </summary>
        private void LoadAttachment()
        {
            if (_reader.IsEmptyElement)
            {
                return;
            }

            string name = GetAttribute("Name", (string)null);
            string mimeType = GetAttribute("MimeType", (string)null);
            string description = GetAttribute("Description", (string)null);

            // The decoded data is collected in chunks of up to 100000 bytes into a growing memory
            // stream, so content larger than the buffer is read in several passes.
            MemoryStream data = new MemoryStream();
            byte[] buffer = new byte[100000];
            // The loop runs while the reader is still on the Attachment element. Chunks that
            // return 0 bytes are not written.
            while (!_reader.EOF && _reader.Name == "Attachment")
            {
                int count = _reader.ReadBase64(buffer, 0, buffer.Length);
                if (count > 0)
                {
                    data.Write(buffer, 0, count);
                }
            }

            // The stream is rewound so that Inflate starts reading at the first collected byte,
            // not at the end where writing stopped.
            data.Position = 0L;
            // The stored bytes are flate-compressed; only the inflated stream is handed to the
            // report.
            data = Infragistics.Documents.Utils.FlateCompressor.Inflate(data);
            _report.AttachFile(data, name, mimeType, description);
        }

        /// <summary>
        /// Walks an Attachments element and loads each child that maps to symbol 2 as one
        /// attachment. It returns on the end tag that maps to symbol 1, or when Next reports no
        /// more nodes.
        /// </summary>
        private void LoadAttachments()
        {
            if (_reader.IsEmptyElement)
            {
                return;
            }

            while (Next())
            {
                if (!_attachmentsSymbols.ContainsKey(_reader.Name))
                {
                    continue;
                }

                short symbol = _attachmentsSymbols[_reader.Name];
                if (_reader.NodeType == XmlNodeType.Element && symbol == 2)
                {
                    LoadAttachment();
                }
                else if (_reader.NodeType == XmlNodeType.EndElement && symbol == 1)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// The background is loaded as a brush under the given category. The overload that takes a
        /// path does the same for the dotted and child-element forms.
        /// </summary>
        private void LoadBackground(string category, PropertyCollection properties, string[] values)
        {
            LoadBrush(category, properties, values);
        }

        private void LoadBackground(string category, string path, PropertyCollection properties)
        {
            LoadBrush(category, path, properties);
        }

        /// <summary>
        /// Reads an attribute, which may be absent and so null, and splits it into the word array
        /// used by the compact-form loaders.
        /// </summary>
        private string[] SplitAttribute(string name)
        {
            return Infragistics.Documents.Utils.Converter.Split(GetAttribute(name, (string)null));
        }

        /// <summary>
        /// Collects all five box properties into one collection. Each property is read first from
        /// its compact attribute and then from its dotted attributes, so the dotted form is written
        /// after the compact one. Child elements, read later by the caller's loop, are written last
        /// of all.
        /// </summary>
        private void LoadBoxProperties(PropertyCollection properties)
        {
            LoadAlignment("Alignment", properties, SplitAttribute("Alignment"));
            LoadAlignment("Alignment", "Alignment", properties);
            LoadBorders("Borders", properties, SplitAttribute("Borders"));
            LoadBorders("Borders", "Borders", properties);
            LoadMargins("Margins", properties, SplitAttribute("Margins"));
            LoadMargins("Margins", "Margins", properties);
            LoadPaddings("Paddings", properties, SplitAttribute("Paddings"));
            LoadPaddings("Paddings", "Paddings", properties);
            LoadBackground("Background", properties, SplitAttribute("Background"));
            LoadBackground("Background", "Background", properties);
        }

        /// <summary>
        /// Builds an image from the Source, Converter and Compressor attributes of the current
        /// element. Absent converter or compressor attributes reach their loaders as null.
        /// </summary>
        private Infragistics.Documents.Graphics.Image LoadImageSource()
        {
            string source = GetAttribute("Source", (string)null);
            Infragistics.Documents.Graphics.ImageConverter converter = LoadImageConverter(SplitAttribute("Converter"));
            Infragistics.Documents.Graphics.ImageCompressor compressor = LoadImageCompressor(SplitAttribute("Compressor"));
            return GetImage(source, converter, compressor);
        }

        /// <summary>
        /// Loads a band and everything nested in it. Current size and flags serve as defaults for
        /// absent attributes, so a missing attribute keeps the band's existing value. Box
        /// properties come from attributes first, then from child elements. Content children are
        /// created on the band through its Add methods and loaded recursively.
        /// </summary>
        private void LoadBand(Infragistics.Documents.Report.Band.IBand band)
        {
            band.Width = LoadWidth(band.Width);
            band.Height = LoadHeight(band.Height);
            band.KeepSolid = GetAttribute("KeepSolid", band.KeepSolid);
            band.Stretch = GetAttribute("Stretch", band.Stretch);

            // A fresh collection per band keeps one band's styling keys from leaking into nested
            // or sibling bands.
            PropertyCollection properties = new PropertyCollection();
            LoadBoxProperties(properties);

            if (!_reader.IsEmptyElement)
            {
                bool reading = true;
                while (reading)
                {
                    // On end of stream the method returns before the box properties are applied,
                    // so styling collected for this band is discarded.
                    if (!Next())
                    {
                        return;
                    }
                    if (!_bandSymbols.ContainsKey(_reader.Name))
                    {
                        continue;
                    }

                    short symbol = _bandSymbols[_reader.Name];
                    switch (_reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (symbol)
                            {
                                // Symbol 1 is both a nested band's start and this band's end. The
                                // recursive call consumes the nested band's end tag, so the outer
                                // loop only sees its own.
                                case 1: LoadBand(band.AddBand()); break;
                                case 2: LoadBandHeader(band.Header); break;
                                case 3: LoadBandFooter(band.Footer); break;
                                case 4: LoadBandDivider(band.Divider); break;
                                // A child styling element is read with an empty path, so its own
                                // attributes are written over keys set from the band's attributes.
                                case 5: LoadAlignment("Alignment", "", properties); break;
                                case 6: LoadBorders("Borders", "", properties); break;
                                case 7: LoadMargins("Margins", "", properties); break;
                                case 8: LoadPaddings("Paddings", "", properties); break;
                                case 9: LoadBackground("Background", "", properties); break;
                                // The text content comes from the child element's Content
                                // attribute and is passed to AddQuickText before the element's
                                // other attributes are loaded.
                                case 10: LoadQuickText(band.AddQuickText(GetAttribute("Content", (string)null))); break;
                                case 11: LoadQuickImage(band.AddQuickImage(LoadImageSource())); break;
                                case 12: LoadQuickList(band.AddQuickList()); break;
                                case 13: LoadQuickTable(band.AddQuickTable()); break;
                                case 14: LoadText(band.AddText()); break;
                                case 15: LoadImage(band.AddImage(LoadImageSource())); break;
                                case 16: LoadMetafile(band.AddMetafile(GetMetafile(GetAttribute("Source", (string)null)))); break;
                                case 17: LoadRule(band.AddRule()); break;
                                case 18: LoadGap(band.AddGap()); break;
                                case 19: LoadGroup(band.AddGroup()); break;
                                case 20: LoadChain(band.AddChain()); break;
                                case 21: LoadTable(band.AddTable()); break;
                                case 22: LoadGrid(band.AddGrid()); break;
                                case 23: LoadFlow(band.AddFlow()); break;
                                case 24: LoadList(band.AddList()); break;
                                case 25: LoadTree(band.AddTree()); break;
                                case 26: LoadSite(band.AddSite()); break;
                                case 27: LoadCanvas(band.AddCanvas()); break;
                                case 28: LoadRotator(band.AddRotator()); break;
                                case 29: LoadContainer(band.AddContainer(GetAttribute("Name", (string)null))); break;
                                // The Container attribute must name a container already in
                                // _containers, so a condition can only refer to a container loaded
                                // before it in the stream. Fit defaults to false.
                                case 30: LoadCondition(band.AddCondition(_containers[GetAttribute("Container", (string)null)], GetAttribute("Fit", false))); break;
                                case 31: LoadStretcher(band.AddStretcher()); break;
                                // Dummies and page breaks take no attributes or children, so
                                // nothing is loaded for them.
                                case 32: band.AddDummy(); break;
                                case 33: band.AddPageBreak(); break;
                                case 34: LoadTOC(band.AddTOC()); break;
                                case 35: LoadIndex(band.AddIndex()); break;
                            }
                            break;

                        case XmlNodeType.EndElement:
                            if (symbol == 1)
                            {
                                reading = false;
                            }
                            break;
                    }
                }
            }

            // Each Get call turns the collected keys into an object. Only non-null results are
            // assigned, so unspecified properties keep the band's current values.
            ContentAlignment alignment = GetContentAlignment("Alignment", properties);
            Borders borders = GetBorders("Borders", properties);
            Margins margins = GetMargins("Margins", properties);
            Paddings paddings = GetPaddings("Paddings", properties);
            Background background = GetBackground("Background", properties);

            if (alignment != null) band.Alignment = alignment;
            if (borders != null) band.Borders = borders;
            if (margins != null) band.Margins = margins;
            if (paddings != null) band.Paddings = paddings;
            if (background != null) band.Background = background;
        }

        /// <summary>
        /// Loads a band divider in the same way as a band, with three differences. It has a Layout
        /// and an Inner flag. It has no width. Its symbol table starts styling at 2 and has no
        /// header, footer, divider, condition, stretcher, page break, TOC or index entries.
        /// </summary>
        private void LoadBandDivider(Infragistics.Documents.Report.Band.IBandDivider divider)
        {
            // Layout is parsed by enum member name, with "Vertical" as the default. A value that
            // is not a Layout member name makes Enum.Parse throw.
            divider.Layout = (Layout)System.Enum.Parse(typeof(Layout), GetAttribute("Layout", "Vertical"));
            divider.Inner = GetAttribute("Inner", divider.Inner);
            divider.Height = LoadHeight(divider.Height);

            PropertyCollection properties = new PropertyCollection();
            LoadBoxProperties(properties);

            if (!_reader.IsEmptyElement)
            {
                bool reading = true;
                while (reading)
                {
                    if (!Next())
                    {
                        return;
                    }
                    if (!_bandDividerSymbols.ContainsKey(_reader.Name))
                    {
                        continue;
                    }

                    short symbol = _bandDividerSymbols[_reader.Name];
                    switch (_reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (symbol)
                            {
                                case 2: LoadAlignment("Alignment", "", properties); break;
                                case 3: LoadBorders("Borders", "", properties); break;
                                case 4: LoadMargins("Margins", "", properties); break;
                                case 5: LoadPaddings("Paddings", "", properties); break;
                                case 6: LoadBackground("Background", "", properties); break;
                                case 7: LoadQuickText(divider.AddQuickText(GetAttribute("Content", (string)null))); break;
                                case 8: LoadQuickImage(divider.AddQuickImage(LoadImageSource())); break;
                                case 9: LoadQuickList(divider.AddQuickList()); break;
                                case 10: LoadQuickTable(divider.AddQuickTable()); break;
                                case 11: LoadText(divider.AddText()); break;
                                case 12: LoadImage(divider.AddImage(LoadImageSource())); break;
                                case 13: LoadMetafile(divider.AddMetafile(GetMetafile(GetAttribute("Source", (string)null)))); break;
                                case 14: LoadRule(divider.AddRule()); break;
                                case 15: LoadGap(divider.AddGap()); break;
                                case 16: LoadGroup(divider.AddGroup()); break;
                                // A band nested in a divider is read by LoadBand, which consumes
                                // its own end tag using _bandSymbols.
                                case 17: LoadBand(divider.AddBand()); break;
                                case 18: LoadTable(divider.AddTable()); break;
                                case 19: LoadGrid(divider.AddGrid()); break;
                                case 20: LoadFlow(divider.AddFlow()); break;
                                case 21: LoadList(divider.AddList()); break;
                                case 22: LoadTree(divider.AddTree()); break;
                                case 23: LoadSite(divider.AddSite()); break;
                                case 24: LoadCanvas(divider.AddCanvas()); break;
                                case 25: LoadRotator(divider.AddRotator()); break;
                                case 26: LoadContainer(divider.AddContainer(GetAttribute("Name", (string)null))); break;
                            }
                            break;

                        // Only the end tag mapped to 1 in _bandDividerSymbols ends the divider.
                        // End tags of children that are listed in the table but mapped to other
                        // symbols are passed over.
                        case XmlNodeType.EndElement:
                            if (symbol == 1)
                            {
                                reading = false;
                            }
                            break;
                    }
                }
            }

            ContentAlignment alignment = GetContentAlignment("Alignment", properties);
            Borders borders = GetBorders("Borders", properties);
            Margins margins = GetMargins("Margins", properties);
            Paddings paddings = GetPaddings("Paddings", properties);
            Background background = GetBackground("Background", properties);

            if (alignment != null) divider.Alignment = alignment;
            if (borders != null) divider.Borders = borders;
            if (margins != null) divider.Margins = margins;
            if (paddings != null) divider.Paddings = paddings;
            if (background != null) divider.Background = background;
        }

        /// <summary>
        /// Loads a band footer with the same child set and symbol numbering as the divider. It
        /// reads a Repeat flag in place of Inner, with the footer's current value as the default.
        /// </summary>
        private void LoadBandFooter(Infragistics.Documents.Report.Band.IBandFooter footer)
        {
            footer.Layout = (Layout)System.Enum.Parse(typeof(Layout), GetAttribute("Layout", "Vertical"));
            footer.Repeat = GetAttribute("Repeat", footer.Repeat);
            footer.Height = LoadHeight(footer.Height);

            PropertyCollection properties = new PropertyCollection();
            LoadBoxProperties(properties);

            // An empty footer element skips the loop, but any styling from its attributes is still
            // applied below.
            if (!_reader.IsEmptyElement)
            {
                bool reading = true;
                while (reading)
                {
                    if (!Next())
                    {
                        return;
                    }
                    if (!_bandFooterSymbols.ContainsKey(_reader.Name))
                    {
                        continue;
                    }

                    short symbol = _bandFooterSymbols[_reader.Name];
                    switch (_reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (symbol)
                            {
                                case 2: LoadAlignment("Alignment", "", properties); break;
                                case 3: LoadBorders("Borders", "", properties); break;
                                case 4: LoadMargins("Margins", "", properties); break;
                                case 5: LoadPaddings("Paddings", "", properties); break;
                                case 6: LoadBackground("Background", "", properties); break;
                                case 7: LoadQuickText(footer.AddQuickText(GetAttribute("Content", (string)null))); break;
                                case 8: LoadQuickImage(footer.AddQuickImage(LoadImageSource())); break;
                                case 9: LoadQuickList(footer.AddQuickList()); break;
                                case 10: LoadQuickTable(footer.AddQuickTable()); break;
                                case 11: LoadText(footer.AddText()); break;
                                case 12: LoadImage(footer.AddImage(LoadImageSource())); break;
                                case 13: LoadMetafile(footer.AddMetafile(GetMetafile(GetAttribute("Source", (string)null)))); break;
                                case 14: LoadRule(footer.AddRule()); break;
                                case 15: LoadGap(footer.AddGap()); break;
                                case 16: LoadGroup(footer.AddGroup()); break;
                                case 17: LoadBand(footer.AddBand()); break;
                                case 18: LoadTable(footer.AddTable()); break;
                                case 19: LoadGrid(footer.AddGrid()); break;
                                case 20: LoadFlow(footer.AddFlow()); break;
                                case 21: LoadList(footer.AddList()); break;
                                case 22: LoadTree(footer.AddTree()); break;
                                case 23: LoadSite(footer.AddSite()); break;
                                case 24: LoadCanvas(footer.AddCanvas()); break;
                                case 25: LoadRotator(footer.AddRotator()); break;
                                case 26: LoadContainer(footer.AddContainer(GetAttribute("Name", (string)null))); break;
                            }
                            break;

                        case XmlNodeType.EndElement:
                            if (symbol == 1)
                            {
                                reading = false;
                            }
                            break;
                    }
                }
            }

            // As in LoadBand, only non-null results replace the footer's existing properties.
            ContentAlignment alignment = GetContentAlignment("Alignment", properties);
            Borders borders = GetBorders("Borders", properties);
            Margins margins = GetMargins("Margins", properties);
            Paddings paddings = GetPaddings("Paddings", properties);
            Background background = GetBackground("Background", properties);

            if (alignment != null) footer.Alignment = alignment;
            if (borders != null) footer.Borders = borders;
            if (margins != null) footer.Margins = margins;
            if (paddings != null) footer.Paddings = paddings;
            if (background != null) footer.Background = background;
        }

        /// <summary>
        /// Loads a band header with the same attributes, children and symbol numbering as the
        /// footer, using _bandHeaderSymbols.
        /// </summary>
        private void LoadBandHeader(Infragistics.Documents.Report.Band.IBandHeader header)
        {
            header.Layout = (Layout)System.Enum.Parse(typeof(Layout), GetAttribute("Layout", "Vertical"));
            header.Repeat = GetAttribute("Repeat", header.Repeat);
            // The header's current height is the fallback when the element gives no height.
            header.Height = LoadHeight(header.Height);

            PropertyCollection properties = new PropertyCollection();
            LoadBoxProperties(properties);

            if (!_reader.IsEmptyElement)
            {
                bool reading = true;
                while (reading)
                {
                    if (!Next())
                    {
                        return;
                    }
                    if (!_bandHeaderSymbols.ContainsKey(_reader.Name))
                    {
                        continue;
                    }

                    short symbol = _bandHeaderSymbols[_reader.Name];
                    switch (_reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (symbol)
                            {
                                case 2: LoadAlignment("Alignment", "", properties); break;
                                case 3: LoadBorders("Borders", "", properties); break;
                                case 4: LoadMargins("Margins", "", properties); break;
                                case 5: LoadPaddings("Paddings", "", properties); break;
                                case 6: LoadBackground("Background", "", properties); break;
                                case 7: LoadQuickText(header.AddQuickText(GetAttribute("Content", (string)null))); break;
                                case 8: LoadQuickImage(header.AddQuickImage(LoadImageSource())); break;
                                case 9: LoadQuickList(header.AddQuickList()); break;
                                case 10: LoadQuickTable(header.AddQuickTable()); break;
                                case 11: LoadText(header.AddText()); break;
                                case 12: LoadImage(header.AddImage(LoadImageSource())); break;
                                case 13: LoadMetafile(header.AddMetafile(GetMetafile(GetAttribute("Source", (string)null)))); break;
                                case 14: LoadRule(header.AddRule()); break;
                                case 15: LoadGap(header.AddGap()); break;
                                case 16: LoadGroup(header.AddGroup()); break;
                                case 17: LoadBand(header.AddBand()); break;
                                case 18: LoadTable(header.AddTable()); break;
                                case 19: LoadGrid(header.AddGrid()); break;
                                case 20: LoadFlow(header.AddFlow()); break;
                                case 21: LoadList(header.AddList()); break;
                                case 22: LoadTree(header.AddTree()); break;
                                case 23: LoadSite(header.AddSite()); break;
                                case 24: LoadCanvas(header.AddCanvas()); break;
                                case 25: LoadRotator(header.AddRotator()); break;
                                case 26: LoadContainer(header.AddContainer(GetAttribute("Name", (string)null))); break;
                            }
                            break;

                        case XmlNodeType.EndElement:
                            if (symbol == 1)
                            {
                                reading = false;
                            }
                            break;
                    }
                }
            }

            // Styling is applied only after all children are read, so a child styling element
            // counts even when it appears after content children.
            ContentAlignment alignment = GetContentAlignment("Alignment", properties);
            Borders borders = GetBorders("Borders", properties);
            Margins margins = GetMargins("Margins", properties);
            Paddings paddings = GetPaddings("Paddings", properties);
            Background background = GetBackground("Background", properties);

            if (alignment != null) header.Alignment = alignment;
            if (borders != null) header.Borders = borders;
            if (margins != null) header.Margins = margins;
            if (paddings != null) header.Paddings = paddings;
            if (background != null) header.Background = background;
        }

        /// <summary>
        /// Reads a colour blend from an element's entry children. It returns null for an empty
        /// element, so callers can tell "no blend" apart from a blend with no entries. It returns a
        /// blend, possibly with no entries, when the element has content.
        /// </summary>
        private Infragistics.Documents.Graphics.ColorBlend LoadBlend()
        {
            if (_reader.IsEmptyElement)
            {
                return null;
            }

            Infragistics.Documents.Graphics.ColorBlend blend = new Infragistics.Documents.Graphics.ColorBlend();
            while (Next())
            {
                if (!_blendSymbols.ContainsKey(_reader.Name))
                {
                    continue;
                }

                short symbol = _blendSymbols[_reader.Name];
                // Each child that maps to symbol 2 adds one entry, in document order. The blend
                // therefore keeps the order of the entries as written, whatever their offsets.
                if (_reader.NodeType == XmlNodeType.Element && symbol == 2)
                {
                    LoadBlendEntry(blend);
                }
                else if (_reader.NodeType == XmlNodeType.EndElement && symbol == 1)
                {
                    // Reaching the end of the stream before this end tag also ends the loop, and
                    // the entries read so far are returned.
                    break;
                }
            }
            return blend;
        }

        /// <summary>
        /// Adds one blend stop from the current element's attributes. A missing Color defaults to
        /// black and a missing Offset to 0, so an entry with no attributes is a black stop at
        /// offset 0.
        /// </summary>
        private void LoadBlendEntry(Infragistics.Documents.Graphics.ColorBlend blend)
        {
            Infragistics.Documents.Graphics.Color color = GetAttribute("Color", Infragistics.Documents.Graphics.Colors.Black);
            float offset = GetAttribute("Offset", 0f);
            blend.Add(color, offset);
        }
    }
}
