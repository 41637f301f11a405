/*
 * Reads report elements from an XML reader into document objects: document info, italic text runs,
 * labels, lines, line numbering, lists with their items and patterns, metafiles, paddings and
 * matrices. Most loaders first copy attributes of the current element. Unless the element is
 * empty, they then walk its child nodes with a per-element symbol table until the closing tag
 * whose name maps to 1. Composite settings are collected in a PropertyCollection under keys such
 * as "Paddings.Left" in three passes (split shorthand attribute, dotted attributes such as
 * "Paddings.Left", then child elements), so a later pass overwrites earlier keys. Get* calls then
 * build the objects, and only non-null results are assigned; list patterns are stored by Id and
 * must be read before a list names them.
 */
using System;
using System.Xml;
using Infragistics.Documents.Utils;

namespace Infragistics.Documents.Report.IO.XML {
    internal partial class Reader {
        #region Methods

        /// <summary>
        /// Each attribute falls back to the current value of info, so an attribute that is left out
        /// keeps what the object already held. The loop then handles child elements until the
        /// element's own end tag.
        /// </summary>
        private void LoadInfo(IInfo info) {
            info.Title = GetAttribute("Title", info.Title);
            info.Subject = GetAttribute("Subject", info.Subject);
            info.Author = GetAttribute("Author", info.Author);
            info.Manager = GetAttribute("Manager", info.Manager);
            info.Company = GetAttribute("Company", info.Company);
            info.Creator = GetAttribute("Creator", info.Creator);
            info.Copyright = GetAttribute("Copyright", info.Copyright);
            info.Category = GetAttribute("Category", info.Category);
            info.Keywords = GetAttribute("Keywords", info.Keywords);
            info.Comments = GetAttribute("Comments", info.Comments);
            info.Created = GetAttribute("Created", info.Created);
            info.Modified = GetAttribute("Modified", info.Modified);

            // An empty element has no end tag, so without this return the loop would read past it
            // into the following siblings.
            if (_reader.IsEmptyElement) return;
            while (Next()) {
                // Nodes whose name is not in _infoSymbols are skipped, whatever their node type.
                if (!_infoSymbols.ContainsKey(_reader.Name)) continue;
                short symbol = _infoSymbols[_reader.Name];
                switch (_reader.NodeType) {
                    case XmlNodeType.Element:
                        switch (symbol) {
                            case 2: LoadInfoProperty(info); break;
                        }
                        break;
                    case XmlNodeType.EndElement:
                        switch (symbol) {
                            // The end tag mapped to 1 ends this element. If Next() runs out first,
                            // the loop simply stops.
                            case 1: return;
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Enum.Parse throws on a name that is not an AuthorType member. A missing attribute parses
        /// the literal "Author" instead.
        /// </summary>
        private void LoadInfo(Preferences.PDF.IPdfInfo info) {
            info.AuthorType = (Preferences.PDF.AuthorType)
                Enum.Parse(typeof(Preferences.PDF.AuthorType),
                GetAttribute("AuthorType", "Author"));

            info.ShowCreator = GetAttribute("ShowCreator", info.ShowCreator);
        }
        /// <summary>
        /// Same pattern as the PDF overload: a missing CreatorType parses "Creator", and an unknown
        /// name makes Enum.Parse throw.
        /// </summary>
        private void LoadInfo(Preferences.XPS.IXpsInfo info) {
            info.CreatorType = (Preferences.XPS.CreatorType)
                Enum.Parse(typeof(Preferences.XPS.CreatorType),
                GetAttribute("CreatorType", "Creator"));
        }
        /// <summary>
        /// A missing Name or Value reaches AddProperty as an empty string, not null.
        /// </summary>
        private void LoadInfoProperty(IInfo info) {
            string name = GetAttribute("Name", string.Empty);
            string value = GetAttribute("Value", string.Empty);
            info.AddProperty(name, value);
        }

        /// <summary>
        /// The style passed in is replaced by one that keeps its brush and adds Italic to the
        /// existing font flags. For example, a Bold font becomes Bold|Italic at the same name and
        /// size. Nested runs receive this style, so their own changes stack on top of it.
        /// </summary>
        private void LoadItalicText(Text.IText text, Text.Style style, Text.Hyperlink hyperlink) {
            Graphics.Font font = style.Font;
            Graphics.Brush brush = style.Brush;
            style = GetStyle(GetFont(font.Name, font.Size,
                font.Style | Graphics.FontStyle.Italic, null), brush);

            if (_reader.IsEmptyElement) return;
            // Unlike the other loaders, this loop reads every node with _reader.Read(), so
            // whitespace and text nodes become content in the italic style.
            while (true) {
                // Checked before each Read so that a truncated stream ends the run instead of
                // looping forever on a reader that has reached EOF.
                if (_reader.EOF) return;
                _reader.Read();
                switch (_reader.NodeType) {
                    case XmlNodeType.Element:
                        // Unknown child elements are ignored, but their text nodes are still read
                        // by later iterations and added as italic content.
                        if (!_italicTextSymbols.ContainsKey(_reader.Name)) break;
                        short symbol = _italicTextSymbols[_reader.Name];
                        switch (symbol) {
                            case 2: LoadBoldText(text, style, hyperlink); break;
                            case 3: LoadUnderlinedText(text, style, hyperlink); break;
                            case 4: LoadAllCapsText(text, style, hyperlink); break;
                            case 5: LoadSmallCapsText(text, style, hyperlink); break;
                            case 6: LoadTextInjector(text, style, hyperlink); break;
                        }
                        break;
                    // Whitespace is kept as content so that spaces between nested runs survive in
                    // the output text.
                    case XmlNodeType.Whitespace: text.AddContent(_reader.Value, style, hyperlink); break;
                    case XmlNodeType.Text: text.AddContent(_reader.Value, style, hyperlink); break;
                    case XmlNodeType.EndElement:
                        if (!_italicTextSymbols.ContainsKey(_reader.Name)) break;
                        // Only the end tag that maps to 1 closes the run; the end tags of other
                        // known elements fall through and reading continues.
                        if (_italicTextSymbols[_reader.Name] != 1) break;
                        return;
                }
            }
        }

        /// <summary>
        /// Position and angle default to 0 and the text defaults to null when the attributes are
        /// absent.
        /// </summary>
        private void LoadLabel(Shapes.ILabel label) {
            label.X = GetAttribute("X", 0f);
            label.Y = GetAttribute("Y", 0f);
            label.Text = GetAttribute("Text", (string)null);
            label.Angle = GetAttribute("Angle", 0f);

            var properties = new PropertyCollection();
            // The shorthand Font attribute is split into values first. The dotted Font.*
            // attributes on the same element are read next, so they can overwrite individual keys
            // set by the shorthand.
            LoadFont("Font", properties, Converter.Split(GetAttribute("Font", (string)null)));
            LoadFont("Font", "Font", properties);
            LoadBrush("Brush", properties, Converter.Split(GetAttribute("Brush", (string)null)));
            LoadBrush("Brush", "Brush", properties);

            // Child Font and Brush elements use an empty path, so their plain attribute names are
            // read into the same "Font." and "Brush." keys.
            if (!_reader.IsEmptyElement) {
                bool flag = true;
                while (flag) {
                    // If input ends before the closing tag, the method returns here and the
                    // collected font and brush are never assigned to the label.
                    if (!Next()) return;
                    if (!_labelSymbols.ContainsKey(_reader.Name)) continue;
                    short symbol = _labelSymbols[_reader.Name];
                    switch (_reader.NodeType) {
                        case XmlNodeType.Element:
                            switch (symbol) {
                                case 2: LoadFont("Font", "", properties); break;
                                case 3: LoadBrush("Brush", "", properties); break;
                            }
                            break;
                        case XmlNodeType.EndElement:
                            switch (symbol) {
                                case 1: flag = false; break;
                            }
                            break;
                    }
                }
            }

            // GetFont and GetBrush build the final objects from all the keys gathered by the three
            // passes above.
            label.Font = GetFont("Font", properties);
            label.Brush = GetBrush("Brush", properties);
        }

        /// <summary>
        /// Endpoint coordinates default to 0. The pen is built from the shorthand Pen attribute and
        /// from any child Pen elements.
        /// </summary>
        private void LoadLine(Shapes.ILine line) {
            line.X1 = GetAttribute("X1", 0f);
            line.Y1 = GetAttribute("Y1", 0f);
            line.X2 = GetAttribute("X2", 0f);
            line.Y2 = GetAttribute("Y2", 0f);

            var properties = new PropertyCollection();
            LoadPen("Pen", properties, Converter.Split(GetAttribute("Pen", (string)null)));

            if (!_reader.IsEmptyElement) {
                bool flag = true;
                while (flag) {
                    // If the input runs out early, the method returns without setting line.Pen.
                    if (!Next()) return;
                    if (!_lineSymbols.ContainsKey(_reader.Name)) continue;
                    short symbol = _lineSymbols[_reader.Name];
                    switch (_reader.NodeType) {
                        case XmlNodeType.Element:
                            switch (symbol) {
                                case 2: LoadPen("Pen", "", properties); break;
                            }
                            break;
                        case XmlNodeType.EndElement:
                            switch (symbol) {
                                case 1: flag = false; break;
                            }
                            break;
                    }
                }
            }

            line.Pen = GetPen("Pen", properties);
        }

        /// <summary>
        /// Builds a new numbering object from attributes of the current element only and does not
        /// move the reader. Each attribute defaults to the value the new object starts with.
        /// </summary>
        private Section.SectionLineNumbering LoadLineNumbering() {
            var lineNumbering = new Section.SectionLineNumbering();
            lineNumbering.Style = LoadStyle(lineNumbering.Style);
            lineNumbering.First = GetAttribute("First", lineNumbering.First);
            lineNumbering.Continue = GetAttribute("Continue", lineNumbering.Continue);
            lineNumbering.OffsetX = GetAttribute("OffsetX", lineNumbering.OffsetX);
            lineNumbering.OffsetY = GetAttribute("OffsetY", lineNumbering.OffsetY);
            return lineNumbering;
        }

        /// <summary>
        /// A named pattern is applied before any other attribute, so the list's own attributes and
        /// child elements that follow override pattern values. A Pattern Id not yet in
        /// _listPatterns is ignored without error.
        /// </summary>
        private void LoadList(List.IList list) {
            string patternId = GetAttribute("Pattern", (string)null);
            if (patternId != null && _listPatterns.ContainsKey(patternId))
                list.ApplyPattern(_listPatterns[patternId]);
            list.StartNumber = GetAttribute("StartNumber", list.StartNumber);
            list.Interval = GetAttribute("Interval", list.Interval);
            list.Width = LoadWidth(list.Width);
            list.Height = LoadHeight(list.Height);
            list.KeepSolid = GetAttribute("KeepSolid", list.KeepSolid);

            var properties = new PropertyCollection();
            // A Default value for Bullets or Borders replaces the list's object with a new default
            // instance and skips the shorthand parse. The dotted attributes and child elements
            // below can still set keys, which are then applied over that default.
            if (ContainsAttribute("Bullets", "Default"))
                list.Bullets = new List.Bullets();
            else LoadListBullets("Bullets", properties, Converter.Split(GetAttribute("Bullets", (string)null)));
            if (ContainsAttribute("Borders", "Default"))
                list.Borders = new Borders();
            else LoadBorders("Borders", properties, Converter.Split(GetAttribute("Borders", (string)null)));
            // For Margins, Paddings and Background, Default only skips the shorthand parse;
            // nothing on the list is reset here.
            if (!ContainsAttribute("Margins", "Default"))
                LoadMargins("Margins", properties, Converter.Split(GetAttribute("Margins", (string)null)));
            if (!ContainsAttribute("Paddings", "Default"))
                LoadPaddings("Paddings", properties, Converter.Split(GetAttribute("Paddings", (string)null)));
            if (!ContainsAttribute("Background", "Default"))
                LoadBackground("Background", properties, Converter.Split(GetAttribute("Background", (string)null)));
            // The dotted attributes are read after the shorthand ones so that, for example,
            // Paddings.Left overrides the left value taken from the Paddings list.
            LoadListBullets("Bullets", "Bullets", properties);
            LoadBorders("Borders", "Borders", properties);
            LoadMargins("Margins", "Margins", properties);
            LoadPaddings("Paddings", "Paddings", properties);
            LoadBackground("Background", "Background", properties);

            if (!_reader.IsEmptyElement) {
                bool flag = true;
                while (flag) {
                    if (!Next()) return;
                    if (!_listSymbols.ContainsKey(_reader.Name)) continue;
                    short symbol = _listSymbols[_reader.Name];
                    switch (_reader.NodeType) {
                        case XmlNodeType.Element:
                            switch (symbol) {
                                case 2: LoadListBullets("Bullets", "", properties); break;
                                case 3: LoadBorders("Borders", "", properties); break;
                                case 4: LoadMargins("Margins", "", properties); break;
                                case 5: LoadPaddings("Paddings", "", properties); break;
                                case 6: LoadBackground("Background", "", properties); break;
                                // Each item child adds a new item to the list and loads it
                                // recursively; its content is handled by LoadListItem.
                                case 7: LoadListItem(list.AddItem()); break;
                            }
                            break;
                        case XmlNodeType.EndElement:
                            switch (symbol) {
                                case 1: flag = false; break;
                            }
                            break;
                    }
                }
            }

            // Each Get* result is assigned only when non-null, so any setting not supplied keeps
            // the list's existing or pattern-applied value.
            var bullets = GetListBullets("Bullets", properties);
            var borders = GetBorders("Borders", properties);
            var margins = GetMargins("Margins", properties);
            var paddings = GetPaddings("Paddings", properties);
            var background = GetBackground("Background", properties);
            if (bullets != null) list.Bullets = bullets;
            if (borders != null) list.Borders = borders;
            if (margins != null) list.Margins = margins;
            if (paddings != null) list.Paddings = paddings;
            if (background != null) list.Background = background;
        }
        /// <summary>
        /// Maps 1 to 3 shorthand values in order to Type, Style and Indent, with the indent
        /// converted by Converter.ToPoints. An array of four or more values matches no case and
        /// sets nothing.
        /// </summary>
        private static void LoadListBullets(string category, PropertyCollection properties, string[] values) {
            if (values == null || values.Length == 0) return;
            category += ".";
            switch (values.Length) {
                case 1: properties.SetValue(category + "Type", values[0]); break;
                case 2:
                    properties.SetValue(category + "Type", values[0]);
                    properties.SetValue(category + "Style", values[1]);
                    break;
                case 3:
                    properties.SetValue(category + "Type", values[0]);
                    properties.SetValue(category + "Style", values[1]);
                    properties.SetValue(category + "Indent", Converter.ToPoints(values[2]));
                    break;
            }
        }
        /// <summary>
        /// Each key is written only when its dotted attribute is present, so keys already set by
        /// the shorthand pass survive unless overridden. With path "Bullets" the attributes read
        /// are Bullets.Type, Bullets.Style and so on; with an empty path they are Type, Style and
        /// so on.
        /// </summary>
        private void LoadListBullets(string category, string path, PropertyCollection properties) {
            category += "."; if (path.Length > 0) path += ".";
            if (ContainsAttribute(path + "Type"))
                properties.SetValue(category + "Type", GetAttribute(path + "Type", "BlackCircle"));
            if (ContainsAttribute(path + "Style"))
                properties.SetValue(category + "Style", GetAttribute(path + "Style", (string)null));
            if (ContainsAttribute(path + "Template"))
                properties.SetValue(category + "Template", GetAttribute(path + "Template", (string)null));
            if (ContainsAttribute(path + "Glyph"))
                properties.SetValue(category + "Glyph", GetAttribute(path + "Glyph", 0));
            if (ContainsAttribute(path + "Indent"))
                properties.SetValue(category + "Indent", GetAttribute(path + "Indent", 15f));
            if (ContainsAttribute(path + "OffsetX"))
                properties.SetValue(category + "OffsetX", GetAttribute(path + "OffsetX", 0f));
            if (ContainsAttribute(path + "OffsetY"))
                properties.SetValue(category + "OffsetY", GetAttribute(path + "OffsetY", 0f));
        }

        /// <summary>
        /// Keep flags default to the item's current values. Each known child element adds one
        /// content object to the item through the matching Add* call and then loads it.
        /// </summary>
        private void LoadListItem(List.IListItem item) {
            item.KeepSolid = GetAttribute("KeepSolid", item.KeepSolid);
            item.KeepWithNext = GetAttribute("KeepWithNext", item.KeepWithNext);

            if (_reader.IsEmptyElement) return;
            while (Next()) {
                if (!_listItemSymbols.ContainsKey(_reader.Name)) continue;
                short symbol = _listItemSymbols[_reader.Name];
                switch (_reader.NodeType) {
                    case XmlNodeType.Element:
                        switch (symbol) {
                            // The quick text is created from the element's Content attribute
                            // before its other attributes are read.
                            case 2: LoadQuickText(item.AddQuickText(GetAttribute("Content", (string)null))); break;
                            // The image is resolved from Source together with the converter and
                            // compressor parsed from their split attributes before it is added.
                            // Case 7 follows the same steps for a full image.
                            case 3: {
                                    string source = GetAttribute("Source", (string)null);
                                    var converter = LoadImageConverter(Converter.Split(GetAttribute("Converter", (string)null)));
                                    var compressor = LoadImageCompressor(Converter.Split(GetAttribute("Compressor", (string)null)));
                                    var image = GetImage(source, converter, compressor);
                                    LoadQuickImage(item.AddQuickImage(image));
                                    break;
                                }
                            case 4: LoadQuickList(item.AddQuickList()); break;
                            case 5: LoadQuickTable(item.AddQuickTable()); break;
                            case 6: LoadText(item.AddText()); break;
                            case 7: {
                                    string source = GetAttribute("Source", (string)null);
                                    var converter = LoadImageConverter(Converter.Split(GetAttribute("Converter", (string)null)));
                                    var compressor = LoadImageCompressor(Converter.Split(GetAttribute("Compressor", (string)null)));
                                    var image = GetImage(source, converter, compressor);
                                    LoadImage(item.AddImage(image));
                                    break;
                                }
                            case 8: LoadMetafile(item.AddMetafile(GetMetafile(GetAttribute("Source", (string)null)))); break;
                            case 9: LoadRule(item.AddRule()); break;
                            case 10: LoadGap(item.AddGap()); break;
                            case 11: LoadGroup(item.AddGroup()); break;
                            case 12: LoadChain(item.AddChain()); break;
                            case 13: LoadBand(item.AddBand()); break;
                            case 14: LoadTable(item.AddTable()); break;
                            case 15: LoadGrid(item.AddGrid()); break;
                            case 16: LoadFlow(item.AddFlow()); break;
                            case 17: LoadList(item.AddList()); break;
                            case 18: LoadTree(item.AddTree()); break;
                            case 19: LoadSite(item.AddSite()); break;
                            case 20: LoadCanvas(item.AddCanvas()); break;
                            case 21: LoadRotator(item.AddRotator()); break;
                            case 22: LoadContainer(item.AddContainer(GetAttribute("Name", (string)null))); break;
                            // The condition is bound to a container that an earlier container
                            // element registered under the name given in the Container attribute.
                            // Fit defaults to false.
                            case 23:LoadCondition(item.AddCondition(_containers[GetAttribute("Container", (string)null)], GetAttribute("Fit", false))); break;
                            case 24: LoadStretcher(item.AddStretcher()); break;
                            // Dummy and page-break entries take no attributes and are not loaded
                            // further.
                            case 25: item.AddDummy(); break;
                            case 26: item.AddPageBreak(); break;
                            case 27: LoadTOC(item.AddTOC()); break;
                            case 28: LoadIndex(item.AddIndex()); break;
                        }
                        break;
                    case XmlNodeType.EndElement:
                        switch (symbol) {
                            case 1: return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Builds a pattern with StartNumber 1 and Interval 5 unless attributes say otherwise. It
        /// stores the pattern under its Id so that later LoadList calls can apply it through their
        /// Pattern attribute.
        /// </summary>
        private void LoadListPattern() {
            string id = GetAttribute("Id", (string)null);
            var pattern = new List.ListPattern();
            pattern.StartNumber = GetAttribute("StartNumber", 1);
            pattern.Interval = GetAttribute("Interval", 5f);

            var properties = new PropertyCollection();
            // For each setting the shorthand attribute is read and then the dotted attributes, the
            // same order LoadList uses. Unlike LoadList, there is no Default handling here.
            LoadListBullets("Bullets", properties, Converter.Split(GetAttribute("Bullets", (string)null)));
            LoadListBullets("Bullets", "Bullets", properties);
            LoadBorders("Borders", properties, Converter.Split(GetAttribute("Borders", (string)null)));
            LoadBorders("Borders", "Borders", properties);
            LoadMargins("Margins", properties, Converter.Split(GetAttribute("Margins", (string)null)));
            LoadMargins("Margins", "Margins", properties);
            LoadPaddings("Paddings", properties, Converter.Split(GetAttribute("Paddings", (string)null)));
            LoadPaddings("Paddings", "Paddings", properties);
            LoadBackground("Background", properties, Converter.Split(GetAttribute("Background", (string)null)));
            LoadBackground("Background", "Background", properties);

            if (!_reader.IsEmptyElement) {
                bool flag = true;
                while (flag) {
                    // If input ends before the closing tag, the method returns here and the
                    // pattern is never registered.
                    if (!Next()) return;
                    if (!_listPatternSymbols.ContainsKey(_reader.Name)) continue;
                    short symbol = _listPatternSymbols[_reader.Name];
                    switch (_reader.NodeType) {
                        case XmlNodeType.Element:
                            switch (symbol) {
                                case 2: LoadListBullets("Bullets", "", properties); break;
                                case 3: LoadBorders("Borders", "", properties); break;
                                case 4: LoadMargins("Margins", "", properties); break;
                                case 5: LoadPaddings("Paddings", "", properties); break;
                                case 6: LoadBackground("Background", "", properties); break;
                            }
                            break;
                        case XmlNodeType.EndElement:
                            switch (symbol) {
                                case 1: flag = false; break;
                            }
                            break;
                    }
                }
            }

            var bullets = GetListBullets("Bullets", properties);
            var borders = GetBorders("Borders", properties);
            var margins = GetMargins("Margins", properties);
            var paddings = GetPaddings("Paddings", properties);
            var background = GetBackground("Background", properties);
            if (bullets != null) pattern.Bullets = bullets;
            if (borders != null) pattern.Borders = borders;
            if (margins != null) pattern.Margins = margins;
            if (paddings != null) pattern.Paddings = paddings;
            if (background != null) pattern.Background = background;

            // Registration happens only after the pattern is fully read, so a list inside this
            // element could not refer to it.
            _listPatterns.Add(id, pattern);
        }
        /// <summary>
        /// Needs at least six values: the first four are parsed as plain numbers with
        /// Converter.NumberFormatInfo, and the last two go through Converter.ToPoints as offsets.
        /// Fewer values set nothing, and values after the sixth are ignored.
        /// </summary>
        private static void LoadMatrix(string category, PropertyCollection properties, string[] values) {
            if (values == null || values.Length < 6) return;
            category += ".";
            properties.SetValue(category + "M11", Convert.ToSingle(values[0], Converter.NumberFormatInfo));
            properties.SetValue(category + "M12", Convert.ToSingle(values[1], Converter.NumberFormatInfo));
            properties.SetValue(category + "M21", Convert.ToSingle(values[2], Converter.NumberFormatInfo));
            properties.SetValue(category + "M22", Convert.ToSingle(values[3], Converter.NumberFormatInfo));
            properties.SetValue(category + "OffsetX", Converter.ToPoints(values[4]));
            properties.SetValue(category + "OffsetY", Converter.ToPoints(values[5]));
        }
        /// <summary>
        /// Each attribute falls back to the key already stored, or to the identity values when none
        /// is stored (1 and 0 for M11 and M12, 0 and 1 for M21 and M22, and zero offsets). Unlike
        /// the other dotted-attribute loaders, this one always writes all six keys.
        /// </summary>
        private void LoadMatrix(string category, string path, PropertyCollection properties) {
            category += "."; if (path.Length > 0) path += ".";
            properties.SetValue(category + "M11", GetAttribute(path + "M11", properties.GetValue(category + "M11", 1f)));
            properties.SetValue(category + "M12", GetAttribute(path + "M12", properties.GetValue(category + "M12", 0f)));
            properties.SetValue(category + "M21", GetAttribute(path + "M21", properties.GetValue(category + "M21", 0f)));
            properties.SetValue(category + "M22", GetAttribute(path + "M22", properties.GetValue(category + "M22", 1f)));
            properties.SetValue(category + "OffsetX", GetAttribute(path + "OffsetX", properties.GetValue(category + "OffsetX", 0f)));
            properties.SetValue(category + "OffsetY", GetAttribute(path + "OffsetY", properties.GetValue(category + "OffsetY", 0f)));
        }

        /// <summary>
        /// Same three-pass gathering as LoadList but without bullets or a pattern. Only the width
        /// is read directly from an attribute.
        /// </summary>
        private void LoadMetafile(IMetafile metafile) {
            metafile.Width = LoadWidth(metafile.Width);

            var properties = new PropertyCollection();
            LoadBorders("Borders", properties, Converter.Split(GetAttribute("Borders", (string)null)));
            LoadBorders("Borders", "Borders", properties);
            LoadMargins("Margins", properties, Converter.Split(GetAttribute("Margins", (string)null)));
            LoadMargins("Margins", "Margins", properties);
            LoadPaddings("Paddings", properties, Converter.Split(GetAttribute("Paddings", (string)null)));
            LoadPaddings("Paddings", "Paddings", properties);
            LoadBackground("Background", properties, Converter.Split(GetAttribute("Background", (string)null)));
            LoadBackground("Background", "Background", properties);

            if (!_reader.IsEmptyElement) {
                bool flag = true;
                while (flag) {
                    // If input runs out here, the method returns and none of the collected
                    // borders, margins, paddings or background are applied.
                    if (!Next()) return;
                    if (!_metafileSymbols.ContainsKey(_reader.Name)) continue;
                    short symbol = _metafileSymbols[_reader.Name];
                    switch (_reader.NodeType) {
                        case XmlNodeType.Element:
                            switch (symbol) {
                                case 2: LoadBorders("Borders", "", properties); break;
                                case 3: LoadMargins("Margins", "", properties); break;
                                case 4: LoadPaddings("Paddings", "", properties); break;
                                case 5: LoadBackground("Background", "", properties); break;
                            }
                            break;
                        case XmlNodeType.EndElement:
                            switch (symbol) {
                                case 1: flag = false; break;
                            }
                            break;
                    }
                }
            }

            var borders = GetBorders("Borders", properties);
            var margins = GetMargins("Margins", properties);
            var paddings = GetPaddings("Paddings", properties);
            var background = GetBackground("Background", properties);
            // Settings that produced no object leave the metafile's current value unchanged.
            if (borders != null) metafile.Borders = borders;
            if (margins != null) metafile.Margins = margins;
            if (paddings != null) metafile.Paddings = paddings;
            if (background != null) metafile.Background = background;
        }

        /// <summary>
        /// Accepts 1, 2 or 4 values, each converted by Converter.ToPoints. One value sets all four
        /// sides. Two values set left and right from the first and top and bottom from the second,
        /// so "5 10" gives Left=Right=5 and Top=Bottom=10 in converted units. Four values go in the
        /// order Left, Right, Top, Bottom. Three values, or more than four, set nothing.
        /// </summary>
        private void LoadPaddings(string category, PropertyCollection properties, string[] values) {
            if (values == null || values.Length == 0) return;
            category += ".";
            switch (values.Length) {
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
        /// Horizontal and Vertical are applied before the single sides so that a specific side
        /// wins. For example, Horizontal="4" with Left="8" gives Left 8 and Right 4. Keys for
        /// attributes that are absent keep whatever the shorthand pass stored.
        /// </summary>
        private void LoadPaddings(string category, string path, PropertyCollection properties) {
            category += "."; if (path.Length > 0) path += ".";
            if (ContainsAttribute(path + "Horizontal")) {
                float value = GetAttribute(path + "Horizontal", 0f);
                properties.SetValue(category + "Left", value);
                properties.SetValue(category + "Right", value);
            }
            if (ContainsAttribute(path + "Vertical")) {
                float value = GetAttribute(path + "Vertical", 0f);
                properties.SetValue(category + "Top", value);
                properties.SetValue(category + "Bottom", value);
            }
            // Each side is read as a float with a default of 0, but only when the attribute
            // exists, so the default never overwrites an earlier value.
            if (ContainsAttribute(path + "Left"))
                properties.SetValue(category + "Left", GetAttribute(path + "Left", 0f));
            if (ContainsAttribute(path + "Right"))
                properties.SetValue(category + "Right", GetAttribute(path + "Right", 0f));
            if (ContainsAttribute(path + "Top"))
                properties.SetValue(category + "Top", GetAttribute(path + "Top", 0f));
            if (ContainsAttribute(path + "Bottom"))
                properties.SetValue(category + "Bottom", GetAttribute(path + "Bottom", 0f));
        }
        #endregion
    }
}
