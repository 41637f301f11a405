/*
 * Reads text formatting, inline text items, text patterns, tables of contents and trees from XML
 * into the report model. The instance loaders share _reader and first read the attributes of the
 * element it is on. Then, unless that element is empty, they walk its children with Next until
 * they reach a closing tag whose symbol is 1 in that element's lookup table. Grouped settings such
 * as indents, tab stops, borders or lines are gathered into a PropertyCollection from a split
 * shorthand attribute, dotted attributes and child elements, written in that order. Objects are
 * built from those keys only after the closing tag, and only non-null results replace what the
 * target already holds.
 */
using System;
using System.Xml;
using Infragistics.Documents.Report;
using Infragistics.Documents.Report.Section;
using Infragistics.Documents.Report.TOC;
using Infragistics.Documents.Report.Text;
using Infragistics.Documents.Report.Tree;
using ImageCompressor = Infragistics.Documents.Graphics.ImageCompressor;
using ImageConverter = Infragistics.Documents.Graphics.ImageConverter;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Utils;
using System.Drawing.Imaging;


namespace Infragistics.Documents.Report.IO.XML
{
    using Image = Infragistics.Documents.Graphics.Image;
    internal partial class Reader
    {
        /// <summary>
        /// Fills indent keys from a shorthand attribute that has already been split into parts,
        /// with the part count choosing which keys are set. One part "5" sets First, Left and Right
        /// to ToPoints("5"). Two parts "5","8" set Left from the first and Right from the second,
        /// leaving First untouched. Three parts set First, Left and Right in order.
        /// </summary>
        private static void LoadTextIndents(string category, PropertyCollection properties, string[] values)
        {
            // Guards null and empty arrays so that values[0] below is never read out of range.
            if ((values == null) || (values.Length == 0))
            {
                return;
            }
            // Keys take the form category plus a dot plus the side, e.g. "Indents.Left", the same
            // keys the instance overload writes.
            category = category + ".";
            // Switching on Length - 1 makes the labels 0, 1 and 2 stand for one, two and three
            // parts; a longer array matches no case and sets nothing.
            switch ((values.Length - 1))
            {
                case 0:
                    properties.SetValue((category + "First"), Infragistics.Documents.Utils.Converter.ToPoints(values[0]));
                    properties.SetValue((category + "Left"), Infragistics.Documents.Utils.Converter.ToPoints(values[0]));
                    properties.SetValue((category + "Right"), Infragistics.Documents.Utils.Converter.ToPoints(values[0]));
                    return;

                case 1:
                    properties.SetValue((category + "Left"), Infragistics.Documents.Utils.Converter.ToPoints(values[0]));
                    properties.SetValue((category + "Right"), Infragistics.Documents.Utils.Converter.ToPoints(values[1]));
                    return;

                case 2:
                    properties.SetValue((category + "First"), Infragistics.Documents.Utils.Converter.ToPoints(values[0]));
                    properties.SetValue((category + "Left"), Infragistics.Documents.Utils.Converter.ToPoints(values[1]));
                    properties.SetValue((category + "Right"), Infragistics.Documents.Utils.Converter.ToPoints(values[2]));
                    return;
            }
        }

        /// <summary>
        /// Reads First, Left and Right as separate float attributes into the same category keys the
        /// shorthand overload uses. With path "Indents" it reads Indents.First and so on from the
        /// owning element. With an empty path it reads plain First, Left and Right from the current
        /// element, which is how a child indents element is handled. Sides whose attribute is
        /// absent are left as they were, so values set earlier by the shorthand remain.
        /// </summary>
        private void LoadTextIndents(string category, string path, PropertyCollection properties)
        {
            category = category + ".";
            // An empty path must not gain a dot, or the attribute names would become ".First" and
            // so on.
            if (path.Length > 0)
            {
                path = path + ".";
            }
            // Each read is guarded by ContainsAttribute, so an absent side does not overwrite an
            // earlier value with the 0f fallback.
            if (ContainsAttribute(path + "First"))
            {
                properties.SetValue((category + "First"), GetAttribute(path + "First", 0f));
            }
            if (ContainsAttribute(path + "Left"))
            {
                properties.SetValue((category + "Left"), GetAttribute(path + "Left", 0f));
            }
            if (ContainsAttribute(path + "Right"))
            {
                properties.SetValue((category + "Right"), GetAttribute(path + "Right", 0f));
            }
        }

        /// <summary>
        /// Passes the current text, style and hyperlink to the report callback together with the
        /// Name attribute, read with a null fallback. When no callback is set, the element adds
        /// nothing. No style attributes are read from this element, unlike the leader or merge code
        /// loaders.
        /// </summary>
        private void LoadTextInjector(IText text, Infragistics.Documents.Report.Text.Style style, Hyperlink hyperlink)
        {
            string name = GetAttribute("Name", (string)null);
            if(_report.Callback != null)
                _report.Callback.OnInjector(name, text, style, hyperlink);
        }

        /// <summary>
        /// Adds a leader run to the text. Format is parsed by name into LeaderFormat with Dots as
        /// the fallback. Enum.Parse is case-sensitive here and throws for a name that is not a
        /// member, so a misspelled format stops the load. The inherited style goes through
        /// LoadStyle, and the style it returns is used for the run.
        /// </summary>
        private void LoadTextLeader(IText text, Infragistics.Documents.Report.Text.Style style, Hyperlink hyperlink)
        {
            LeaderFormat format = (LeaderFormat)Enum.Parse(typeof(LeaderFormat), GetAttribute("Format", LeaderFormat.Dots.ToString()));
            style = LoadStyle(style);
            text.AddLeader(format, style, hyperlink);
        }

        /// <summary>
        /// Builds a TextLineNumbering from the current element's attributes, passing each freshly
        /// constructed value as the GetAttribute fallback. The style goes through LoadStyle before
        /// First, OffsetX and OffsetY are read.
        /// </summary>
        private TextLineNumbering LoadTextLineNumbering()
        {
            TextLineNumbering numbering = new TextLineNumbering();
            numbering.Style = LoadStyle(numbering.Style);
            numbering.First = GetAttribute("First", numbering.First);
            numbering.OffsetX = GetAttribute("OffsetX", numbering.OffsetX);
            numbering.OffsetY = GetAttribute("OffsetY", numbering.OffsetY);
            return numbering;
        }

        /// <summary>
        /// Reads a hyperlink element and adds everything inside it to the text with the link
        /// attached. Reference becomes the link's argument, and the element's style comes from
        /// LoadStyle applied to the inherited style. Unlike most loaders here, it calls
        /// _reader.Read directly and tests EOF instead of using Next. It also handles text nodes
        /// itself, so character data between nested runs becomes content carrying the same link.
        /// </summary>
        private void LoadTextLink(IText text, Infragistics.Documents.Report.Text.Style style)
        {
            Hyperlink link = new Hyperlink(GetAttribute("Reference", (string)null));
            style = LoadStyle(style);
            // An empty link element has no content and no closing tag; without this return, the
            // loop would run on into the following siblings.
            if (_reader.IsEmptyElement)
            {
                return;
            }
            // EOF is checked before each Read, so input that ends early leaves the loop.
            while (!_reader.EOF)
            {
                _reader.Read();
                switch (_reader.NodeType)
                {
                    case XmlNodeType.Element:
                        // Child element names are looked up in _textLinkSymbols and names without
                        // an entry are skipped. Ids 2 to 14 each dispatch to one inline loader
                        // that receives this link, so nested runs share the hyperlink.
                        if (_textLinkSymbols.ContainsKey(_reader.Name))
                        {
                            short id = _textLinkSymbols[_reader.Name];
                            switch (id)
                            {
                                case 2:
                                    LoadTextBlock(text, style, link);
                                    break;

                                case 3:
                                    LoadTextMergeCode(text, style, link);
                                    break;

                                case 4:
                                    LoadTextDateTime(text, style, link);
                                    break;

                                case 5:
                                    LoadTextPageNumber(text, style, link);
                                    break;

                                case 6:
                                    LoadTextLeader(text, style, link);
                                    break;

                                case 7:
                                    // A target receives only the text; neither style nor link is
                                    // passed.
                                    LoadTextTarget(text);
                                    break;

                                case 8:
                                    // Images receive the link but not the run style.
                                    LoadTextImage(text, link);
                                    break;

                                case 9:
                                    LoadBoldText(text, style, link);
                                    break;

                                case 10:
                                    LoadItalicText(text, style, link);
                                    break;

                                case 11:
                                    LoadUnderlinedText(text, style, link);
                                    break;

                                case 12:
                                    LoadAllCapsText(text, style, link);
                                    break;

                                case 13:
                                    LoadSmallCapsText(text, style, link);
                                    break;
                                case 14:
                                    // The link is also handed to the injector callback.
                                    LoadTextInjector(text, style, link);
                                    break;
                            }
                        }
                        break;

                    // Character data and whitespace are both added with the link's style, so
                    // spaces between nested runs are kept; other node types such as CDATA match no
                    // case and add nothing.
                    case XmlNodeType.Text:
                    case XmlNodeType.Whitespace:
                        text.AddContent(_reader.Value, style, link);
                        break;

                    case XmlNodeType.EndElement:
                        // Only an end tag whose symbol is 1 ends the link; end tags mapping to any
                        // other id are passed over.
                        if (_textLinkSymbols.ContainsKey(_reader.Name) && (_textLinkSymbols[_reader.Name] == 1))
                        {
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Adds a merge code run named by the Name attribute (null fallback), using the style
        /// returned by LoadStyle for the inherited style.
        /// </summary>
        private void LoadTextMergeCode(IText text, Infragistics.Documents.Report.Text.Style style, Hyperlink hyperlink)
        {
            string code = GetAttribute("Name", (string)null);
            style = LoadStyle(style);
            text.AddMergeCode(code, style, hyperlink);
        }

        /// <summary>
        /// Adds a page number run. Format is parsed by name into PageNumberFormat with Decimal as
        /// the fallback; as with the other Enum.Parse calls in this class, an unknown name throws.
        /// </summary>
        private void LoadTextPageNumber(IText text, Infragistics.Documents.Report.Text.Style style, Hyperlink hyperlink)
        {
            PageNumberFormat format = (PageNumberFormat)Enum.Parse(typeof(PageNumberFormat), GetAttribute("Format", PageNumberFormat.Decimal.ToString()));
            style = LoadStyle(style);
            text.AddPageNumber(format, style, hyperlink);
        }

        /// <summary>
        /// Reads a reusable paragraph pattern and stores it in _textPatterns under its Id
        /// attribute. Each attribute group is gathered into one PropertyCollection in three passes
        /// that write the same keys in order: the split shorthand, dotted attributes on this
        /// element, then child elements. Child elements are written last, so for a key set by
        /// several sources their value is the last one stored. The keys are turned into objects
        /// only after the closing tag, and only non-null ones replace the defaults of the new
        /// TextPattern.
        /// </summary>
        private void LoadTextPattern()
        {
            string id = GetAttribute("Id", (string)null);
            TextPattern pattern = new TextPattern();
            pattern.Style = LoadStyle(pattern.Style);
            // Heading and Interval are plain attributes with fixed fallbacks of Normal and 0.
            pattern.Heading = (TextHeading)Enum.Parse(typeof(TextHeading), GetAttribute("Heading", TextHeading.Normal.ToString()));
            pattern.Interval = GetAttribute("Interval", 0f);
            PropertyCollection attributes = new PropertyCollection();
            // Each group reads the shorthand first and the dotted form second. For example,
            // Indents="5" followed by Indents.Left="8" leaves First and Right at ToPoints("5") and
            // sets Left from the dotted attribute.
            LoadAlignment("Alignment", attributes, Converter.Split(GetAttribute("Alignment", (string)null)));
            LoadAlignment("Alignment", "Alignment", attributes);
            LoadTextIndents("Indents", attributes, Converter.Split(GetAttribute("Indents", (string)null)));
            LoadTextIndents("Indents", "Indents", attributes);
            LoadTextTabs("Tabs", attributes, Converter.Split(GetAttribute("Tabs", (string)null)));
            LoadTextTabs("Tabs", "Tabs", attributes);
            LoadBorders("Borders", attributes, Converter.Split(GetAttribute("Borders", (string)null)));
            LoadBorders("Borders", "Borders", attributes);
            LoadMargins("Margins", attributes, Converter.Split(GetAttribute("Margins", (string)null)));
            LoadMargins("Margins", "Margins", attributes);
            LoadPaddings("Paddings", attributes, Converter.Split(GetAttribute("Paddings", (string)null)));
            LoadPaddings("Paddings", "Paddings", attributes);
            LoadBackground("Background", attributes, Converter.Split(GetAttribute("Background", (string)null)));
            LoadBackground("Background", "Background", attributes);
            // An empty pattern element has no children or closing tag, so the child loop is
            // skipped and only the attribute values are used.
            if (!_reader.IsEmptyElement)
            {
                bool reading = true;
                while (reading)
                {
                    // If Next reports no further node before the closing tag, the method returns
                    // at once: the gathered values are discarded and the pattern is never added to
                    // _textPatterns.
                    if (!Next())
                    {
                        return;
                    }
                    // Nodes whose names are missing from _textPatternSymbols are skipped. For
                    // known names, the node type decides whether the symbol opens a child group
                    // or, when it is 1, ends the pattern.
                    if (_textPatternSymbols.ContainsKey(_reader.Name))
                    {
                        short symbol = _textPatternSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                switch (symbol)
                                {
                                    case 2:
                                        // An empty path makes the group loader read plain
                                        // attribute names from the child element itself, e.g. Left
                                        // rather than Indents.Left.
                                        LoadAlignment("Alignment", "", attributes);
                                        break;

                                    case 3:
                                        LoadTextIndents("Indents", "", attributes);
                                        break;

                                    case 4:
                                        // With an empty path, the tabs loader also reads the
                                        // child's own tab stop elements and its closing tag before
                                        // control returns here.
                                        LoadTextTabs("Tabs", "", attributes);
                                        break;

                                    case 5:
                                        LoadBorders("Borders", "", attributes);
                                        break;

                                    case 6:
                                        LoadMargins("Margins", "", attributes);
                                        break;

                                    case 7:
                                        LoadPaddings("Paddings", "", attributes);
                                        break;

                                    case 8:
                                        LoadBackground("Background", "", attributes);
                                        break;
                                }
                                break;

                            case XmlNodeType.EndElement:
                                if (symbol == 1)
                                {
                                    // A flag is used here instead of a return, so the gathered
                                    // properties are still applied below.
                                    reading = false;
                                }
                                break;
                        }
                    }
                }
            }
            // Each Get call builds an object from the keys under its category. A null result
            // leaves the pattern's default in place, which is why every assignment below is
            // guarded.
            TextAlignment alignment = GetTextAlignment("Alignment", attributes);
            Infragistics.Documents.Report.Text.Indents indents = GetTextIndents("Indents", attributes);
            Infragistics.Documents.Report.Text.Tabs tabs = GetTextTabs("Tabs", attributes);
            Borders borders = GetBorders("Borders", attributes);
            Margins margins = GetMargins("Margins", attributes);
            Paddings paddings = GetPaddings("Paddings", attributes);
            Background background = GetBackground("Background", attributes);
            if (alignment != null)
            {
                pattern.Alignment = alignment;
            }
            if (indents != null)
            {
                pattern.Indents = indents;
            }
            if (tabs != null)
            {
                pattern.Tabs = tabs;
            }
            if (borders != null)
            {
                pattern.Borders = borders;
            }
            if (margins != null)
            {
                pattern.Margins = margins;
            }
            if (paddings != null)
            {
                pattern.Paddings = paddings;
            }
            if (background != null)
            {
                pattern.Background = background;
            }
            // The pattern is added only once the whole element has been read, with every non-null
            // group already applied.
            _textPatterns.Add(id, pattern);
        }

        /// <summary>
        /// Adds one explicit tab stop from the current element. Offset falls back to 35 and Leader,
        /// parsed by name, to Spaces. Stops are added in document order, and this method does no
        /// sorting or duplicate checking.
        /// </summary>
        private void LoadTextTab(Infragistics.Documents.Report.Text.Tabs tabs)
        {
            float offset = GetAttribute("Offset", 35f);
            LeaderFormat leader = (LeaderFormat)Enum.Parse(typeof(LeaderFormat), GetAttribute("Leader", LeaderFormat.Spaces.ToString()));
            tabs.AddTab(offset, leader);
        }

        /// <summary>
        /// Applies a tabs shorthand of up to two parts to the Tabs object stored under the bare
        /// category key (no dot), creating it when absent. For parts "20","Dots", the default stop
        /// gets offset ToPoints("20") and leader Dots. With one part only the offset changes, and
        /// parts after the second are ignored.
        /// </summary>
        private static void LoadTextTabs(string category, PropertyCollection properties, string[] values)
        {
            if (values == null)
            {
                return;
            }
            int length = values.Length;
            if (length != 0)
            {
                // Reuses any Tabs object already stored, so earlier settings under this category
                // are extended rather than replaced.
                Infragistics.Documents.Report.Text.Tabs tabs = (Infragistics.Documents.Report.Text.Tabs)properties.GetValue(category, (object)null);
                if (tabs == null)
                {
                    tabs = new Infragistics.Documents.Report.Text.Tabs();
                }
                // The object is stored before its fields are set; later calls fetch it back with
                // GetValue and change it further.
                properties.SetValue(category, tabs);
                tabs.Default.Offset = Converter.ToPoints(values[0]);
                if (length != 1)
                {
                    // The second part must be a LeaderFormat member name or number, or Enum.Parse
                    // throws.
                    tabs.Default.Leader = (LeaderFormat)Enum.Parse(typeof(LeaderFormat), values[1]);
                }
            }
        }

        /// <summary>
        /// Reads the default stop's Offset and Leader and, for a child tabs element, its explicit
        /// stops. With path "Tabs" it reads Tabs.Offset and Tabs.Leader from the owning element and
        /// stores the object only when one of them is present. With an empty path it reads Offset
        /// and Leader from the child element, always stores the object, and then adds one stop per
        /// tab element until the closing symbol.
        /// </summary>
        private void LoadTextTabs(string category, string path, PropertyCollection properties)
        {
            if (path.Length > 0)
            {
                path = path + ".";
            }
            // Continues from the Tabs object left by the shorthand overload when there is one.
            Infragistics.Documents.Report.Text.Tabs tabs = (Infragistics.Documents.Report.Text.Tabs)properties.GetValue(category, (object)null);
            if (tabs == null)
            {
                tabs = new Infragistics.Documents.Report.Text.Tabs();
            }
            if (ContainsAttribute(path + "Offset"))
            {
                tabs.Default.Offset = GetAttribute(path + "Offset", tabs.Default.Offset);
                properties.SetValue(category, tabs);
            }
            if (ContainsAttribute(path + "Leader"))
            {
                // Leader is parsed by name, with the current leader as the fallback; an unknown
                // name throws.
                tabs.Default.Leader = (LeaderFormat)Enum.Parse(typeof(LeaderFormat), GetAttribute(path + "Leader", tabs.Default.Leader.ToString()));
                properties.SetValue(category, tabs);
            }
            // Only the child-element form (empty path) can hold nested tab stops; the dotted form
            // stops after its attributes.
            if (path.Length == 0)
            {
                // This store is unconditional, so a child element that carries only tab stops
                // still yields a Tabs object.
                properties.SetValue(category, tabs);
                // An empty child element has no tab stops and no closing tag to wait for.
                if (_reader.IsEmptyElement)
                {
                    return;
                }
                while (true)
                {
                    if (!Next())
                    {
                        return;
                    }
                    // Nodes whose names have no entry in _textTabsSymbols are skipped before their
                    // type is checked.
                    if (!_textTabsSymbols.ContainsKey(_reader.Name))
                    {
                        continue;
                    }
                    short symbol = _textTabsSymbols[_reader.Name];
                    XmlNodeType nodeType = _reader.NodeType;
                    switch (nodeType)
                    {
                        case XmlNodeType.Element:
                            if (symbol == 2)
                            {
                                // Symbol 2 marks a tab stop element, which LoadTextTab appends to
                                // this Tabs.
                                LoadTextTab(tabs);
                            }
                            break;

                        case XmlNodeType.EndElement:
                            if (symbol == 1)
                            {
                                return;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a target to the text from the Name and Caption attributes, both with null
        /// fallbacks; no style or link is involved.
        /// </summary>
        private void LoadTextTarget(IText text)
        {
            string name = GetAttribute("Name", (string)null);
            string caption = GetAttribute("Caption", (string)null);
            text.AddTarget(name, caption);
        }

        /// <summary>
        /// Reads the children of a table of contents element. Each child with symbol 2 adds a new
        /// level to the TOC, which LoadTOCLevel then fills, so levels are created in document
        /// order. The method returns on the closing symbol 1 or when Next reports no further node.
        /// </summary>
        private void LoadTOC(ITOC toc)
        {
            // An empty element has no levels and no closing tag.
            if (_reader.IsEmptyElement)
            {
                return;
            }
            while (true)
            {
                if (!Next())
                {
                    return;
                }
                if (!_tocSymbols.ContainsKey(_reader.Name))
                {
                    continue;
                }
                short symbol = _tocSymbols[_reader.Name];
                XmlNodeType nodeType = _reader.NodeType;
                switch (nodeType)
                {
                    case XmlNodeType.Element:
                        if (symbol == 2)
                        {
                            // The level is created before its element is read, so LoadTOCLevel
                            // fills an object that is already part of the TOC.
                            LoadTOCLevel(toc.AddLevel());
                        }
                        break;

                    case XmlNodeType.EndElement:
                        if (symbol == 1)
                        {
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Fills one TOC level: its style through LoadStyle, its Leader, and its indents. Indents
        /// here use the general LoadIndents and GetIndents helpers rather than the text indent
        /// overloads above, gathered from shorthand, dotted and child forms. They are applied only
        /// after the closing tag and only when GetIndents returns an object.
        /// </summary>
        private void LoadTOCLevel(ILevel level)
        {
            level.Style = LoadStyle(level.Style);
            // The leader falls back to Dots rather than to the level's current leader, so a
            // missing attribute sets Dots.
            level.Leader = (LeaderFormat)Enum.Parse(typeof(LeaderFormat), GetAttribute("Leader", LeaderFormat.Dots.ToString()));
            PropertyCollection properties = new PropertyCollection();
            LoadIndents("Indents", properties, Converter.Split(GetAttribute("Indents", (string)null)));
            LoadIndents("Indents", "Indents", properties);
            if (!_reader.IsEmptyElement)
            {
                bool reading = true;
                while (reading)
                {
                    // If input ends before the closing tag, the method returns without applying
                    // the indents gathered so far.
                    if (!Next())
                    {
                        return;
                    }
                    if (!_tocLevelSymbols.ContainsKey(_reader.Name))
                    {
                        continue;
                    }
                    short symbol = _tocLevelSymbols[_reader.Name];
                    XmlNodeType nodeType = _reader.NodeType;
                    switch (nodeType)
                    {
                        case XmlNodeType.Element:
                            if (symbol == 2)
                            {
                                // Symbol 2 is an indents child element; its plain attributes are
                                // written under the same category keys.
                                LoadIndents("Indents", "", properties);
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
            Indents attribute = GetIndents("Indents", properties);
            if (attribute != null)
            {
                level.Indents = attribute;
            }
        }

        /// <summary>
        /// Loads a tree element in this order: optional named pattern, the tree's own attributes,
        /// child elements, then the gathered borders, margins, paddings and background. The pattern
        /// is applied first, so everything read afterwards can override it. For example, if Pattern
        /// names a pattern that sets borders and the Borders attribute is Default, the pattern
        /// applies first and tree.Borders is then replaced by a new Borders. It changes again only
        /// if later border settings produce a non-null result.
        /// </summary>
        private void LoadTree(ITree tree)
        {
            string attribute = GetAttribute("Pattern", (string)null);
            // A missing or unknown pattern name is passed over, not treated as an error.
            if ((attribute != null) && _treePatterns.ContainsKey(attribute))
            {
                tree.ApplyPattern(_treePatterns[attribute]);
            }
            // LoadWidth and LoadHeight receive the current values, which may already come from the
            // pattern.
            tree.Width = LoadWidth(tree.Width);
            tree.Height = LoadHeight(tree.Height);
            tree.KeepSolid = GetAttribute("KeepSolid", tree.KeepSolid);
            PropertyCollection attributes = new PropertyCollection();
            // When ContainsAttribute("Borders", "Default") holds, the borders are replaced at once
            // with a new Borders and the shorthand is skipped. For Margins, Paddings and
            // Background, the Default check only skips the shorthand and resets nothing.
            if (ContainsAttribute("Borders", "Default"))
            {
                tree.Borders = new Borders();
            }
            else
            {
                LoadBorders("Borders", attributes, Converter.Split(GetAttribute("Borders", (string)null)));
            }
            if (!ContainsAttribute("Margins", "Default"))
            {
                LoadMargins("Margins", attributes, Converter.Split(GetAttribute("Margins", (string)null)));
            }
            if (!ContainsAttribute("Paddings", "Default"))
            {
                LoadPaddings("Paddings", attributes, Converter.Split(GetAttribute("Paddings", (string)null)));
            }
            if (!ContainsAttribute("Background", "Default"))
            {
                LoadBackground("Background", attributes, Converter.Split(GetAttribute("Background", (string)null)));
            }
            // The dotted forms are read whether or not Default was given, so dotted border
            // attributes can still produce borders after a Default reset.
            LoadBorders("Borders", "Borders", attributes);
            LoadMargins("Margins", "Margins", attributes);
            LoadPaddings("Paddings", "Paddings", attributes);
            LoadBackground("Background", "Background", attributes);
            if (!_reader.IsEmptyElement)
            {
                bool reading = true;
                while (reading)
                {
                    if (!Next())
                    {
                        return;
                    }
                    if (_treeSymbols.ContainsKey(_reader.Name))
                    {
                        short symbol = _treeSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                switch (symbol)
                                {
                                    case 2:
                                        // Symbol 2 is loaded into tree.Root; if it appears more
                                        // than once, each occurrence reads into that same root
                                        // node.
                                        LoadTreeNode(tree.Root);
                                        break;

                                    case 3:
                                        LoadBorders("Borders", "", attributes);
                                        break;

                                    case 4:
                                        LoadMargins("Margins", "", attributes);
                                        break;

                                    case 5:
                                        LoadPaddings("Paddings", "", attributes);
                                        break;

                                    case 6:
                                        LoadBackground("Background", "", attributes);
                                        break;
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
            }
            // Applied last, after the pattern and the Default reset; null results leave those
            // earlier values in place.
            Borders borders = GetBorders("Borders", attributes);
            Margins margins = GetMargins("Margins", attributes);
            Paddings paddings = GetPaddings("Paddings", attributes);
            Background background = GetBackground("Background", attributes);
            if (borders != null)
            {
                tree.Borders = borders;
            }
            if (margins != null)
            {
                tree.Margins = margins;
            }
            if (paddings != null)
            {
                tree.Paddings = paddings;
            }
            if (background != null)
            {
                tree.Background = background;
            }
        }

        /// <summary>
        /// Loads a tree node's caption: layout, size, KeepSolid, the framing groups and any number
        /// of content items. Layout, size and KeepSolid fall back to their current values. Content
        /// children are created on the caption in document order through its Add methods and then
        /// filled by the matching loader. Nested trees go back through LoadTree, so trees can sit
        /// inside captions to any depth.
        /// </summary>
        private void LoadTreeCaption(ICaption caption)
        {
            // Layout is parsed by name with the caption's current layout as the fallback; an
            // unknown name throws.
            caption.Layout = (Layout)Enum.Parse(typeof(Layout), GetAttribute("Layout", caption.Layout.ToString()));
            caption.Width = LoadWidth(caption.Width);
            caption.Height = LoadHeight(caption.Height);
            caption.KeepSolid = GetAttribute("KeepSolid", caption.KeepSolid);
            PropertyCollection attributes = new PropertyCollection();
            LoadAlignment("Alignment", attributes, Converter.Split(GetAttribute("Alignment", (string)null)));
            LoadAlignment("Alignment", "Alignment", attributes);
            // Same Default handling as LoadTree: only Borders is reset, and the other groups just
            // skip their shorthand.
            if (ContainsAttribute("Borders", "Default"))
            {
                caption.Borders = new Borders();
            }
            else
            {
                LoadBorders("Borders", attributes, Converter.Split(GetAttribute("Borders", (string)null)));
            }
            if (!ContainsAttribute("Margins", "Default"))
            {
                LoadMargins("Margins", attributes, Converter.Split(GetAttribute("Margins", (string)null)));
            }
            if (!ContainsAttribute("Paddings", "Default"))
            {
                LoadPaddings("Paddings", attributes, Converter.Split(GetAttribute("Paddings", (string)null)));
            }
            if (!ContainsAttribute("Background", "Default"))
            {
                LoadBackground("Background", attributes, Converter.Split(GetAttribute("Background", (string)null)));
            }
            LoadBorders("Borders", "Borders", attributes);
            LoadMargins("Margins", "Margins", attributes);
            LoadPaddings("Paddings", "Paddings", attributes);
            LoadBackground("Background", "Background", attributes);
            if (!_reader.IsEmptyElement)
            {
                bool reading = true;
                while (reading)
                {
                    if (!Next())
                    {
                        return;
                    }
                    if (_treeCaptionSymbols.ContainsKey(_reader.Name))
                    {
                        short symbol = _treeCaptionSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                {
                                    switch (symbol)
                                    {
                                        case 2:
                                            LoadAlignment("Alignment", "", attributes);
                                            // continue restarts the outer while loop; nothing
                                            // follows the switch in the loop body, so it acts like
                                            // break.
                                            continue;
                                        case 3:
                                            LoadBorders("Borders", "", attributes);
                                            continue;
                                        case 4:
                                            LoadMargins("Margins", "", attributes);
                                            continue;
                                        case 5:
                                            LoadPaddings("Paddings", "", attributes);
                                            continue;
                                        case 6:
                                            LoadBackground("Background", "", attributes);
                                            continue;
                                        case 7:
                                            {
                                                // Quick text is created from its Content attribute
                                                // before LoadQuickText reads the rest of the
                                                // element.
                                                LoadQuickText(caption.AddQuickText(GetAttribute("Content", (string)null)));
                                                continue;
                                            }
                                        case 8:
                                            {
                                                // The image is built from its Source path plus an
                                                // optional converter and compressor, each read from
                                                // a split attribute, before it is added. Case 12
                                                // does the same for a full image item instead of a
                                                // quick image.
                                                string path = GetAttribute("Source", (string)null);
                                                ImageConverter converter = LoadImageConverter(Converter.Split(GetAttribute("Converter", (string)null)));
                                                ImageCompressor compressor = LoadImageCompressor(Converter.Split(GetAttribute("Compressor", (string)null)));
                                                Image image = GetImage(path, converter, compressor);
                                                LoadQuickImage(caption.AddQuickImage(image));
                                                continue;
                                            }
                                        case 9:
                                            {
                                                LoadQuickList(caption.AddQuickList());
                                                continue;
                                            }
                                        case 10:
                                            {
                                                LoadQuickTable(caption.AddQuickTable());
                                                continue;
                                            }
                                        case 11:
                                            {
                                                LoadText(caption.AddText());
                                                continue;
                                            }
                                        case 12:
                                            {
                                                string path = GetAttribute("Source", (string)null);
                                                ImageConverter converter = LoadImageConverter(Converter.Split(GetAttribute("Converter", (string)null)));
                                                ImageCompressor compressor = LoadImageCompressor(Converter.Split(GetAttribute("Compressor", (string)null)));
                                                Image image = GetImage(path, converter, compressor);
                                                LoadImage(caption.AddImage(image));
                                                continue;
                                            }
                                        case 13:
                                            {
                                                // The metafile is resolved from the Source attribute
                                                // before it is added and loaded.
                                                LoadMetafile(caption.AddMetafile(GetMetafile(GetAttribute("Source", (string)null))));
                                                continue;
                                            }
                                        case 14:
                                            {
                                                LoadRule(caption.AddRule());
                                                continue;
                                            }
                                        case 15:
                                            {
                                                LoadGap(caption.AddGap());
                                                continue;
                                            }
                                        case 16:
                                            {
                                                LoadGroup(caption.AddGroup());

                                                continue;
                                            }
                                        case 17:
                                            {
                                                LoadChain(caption.AddChain());

                                                continue;
                                            }
                                        case 18:
                                            {
                                                LoadBand(caption.AddBand());

                                                continue;
                                            }
                                        case 19:
                                            {
                                                LoadTable(caption.AddTable());

                                                continue;
                                            }
                                        case 20:
                                            {
                                                LoadGrid(caption.AddGrid());

                                                continue;
                                            }
                                        case 21:
                                            {
                                                LoadFlow(caption.AddFlow());
                                                continue;
                                            }
                                        case 22:
                                            {
                                                LoadList(caption.AddList());
                                                continue;
                                            }
                                        case 23:
                                            {
                                                LoadTree(caption.AddTree());
                                                continue;
                                            }
                                        case 24:
                                            {
                                                LoadSite(caption.AddSite());
                                                continue;
                                            }
                                        case 25:
                                            {
                                                LoadCanvas(caption.AddCanvas());


                                                continue;
                                            }
                                        case 26:
                                            {
                                                LoadRotator(caption.AddRotator());

                                                continue;
                                            }
                                        case 27:
                                            {
                                                // The container is created with its Name attribute
                                                // before LoadContainer reads the element.
                                                LoadContainer(caption.AddContainer(GetAttribute("Name", (string)null)));

                                                continue;
                                            }
                                        case 28:
                                            {
                                                // The Container attribute is resolved through
                                                // _containers when this element is read, so only
                                                // containers already present there at that point can
                                                // be found; Fit falls back to false.
                                                LoadCondition(caption.AddCondition(_containers[GetAttribute("Container", (string)null)], GetAttribute("Fit", false)));

                                                continue;
                                            }
                                        case 29:
                                            {
                                                LoadStretcher(caption.AddStretcher());

                                                continue;
                                            }
                                        case 30:
                                            {
                                                // No loader is called for dummies or page breaks, so
                                                // attributes on these elements are not read.
                                                caption.AddDummy();

                                                continue;
                                            }
                                        case 31:
                                            {
                                                caption.AddPageBreak();

                                                continue;
                                            }
                                        case 32:
                                            {
                                                LoadTOC(caption.AddTOC());

                                                continue;
                                            }
                                        case 33:
                                            {
                                                LoadIndex(caption.AddIndex());

                                                continue;
                                            }
                                    }
                                    // Element ids without a case end up here and are ignored.
                                    continue;
                                }

                            case XmlNodeType.EndElement:
                                if (symbol == 1)
                                {
                                    reading = false;
                                }
                                break;
                        }
                    }
                }
            }
            // Captions take a ContentAlignment built from the Alignment keys, whereas text
            // patterns take a TextAlignment.
            ContentAlignment alignment = GetContentAlignment("Alignment", attributes);
            Borders borders = GetBorders("Borders", attributes);
            Margins margins = GetMargins("Margins", attributes);
            Paddings paddings = GetPaddings("Paddings", attributes);
            Background background = GetBackground("Background", attributes);
            if (alignment != null)
            {
                caption.Alignment = alignment;
            }
            if (borders != null)
            {
                caption.Borders = borders;
            }
            if (margins != null)
            {
                caption.Margins = margins;
            }
            if (paddings != null)
            {
                caption.Paddings = paddings;
            }
            if (background != null)
            {
                caption.Background = background;
            }
        }

        /// <summary>
        /// Reads the caption part of a tree node pattern. It follows LoadTreeCaption's framing
        /// logic without size, KeepSolid, content items or Default handling: every group is read as
        /// shorthand, then dotted attributes, then child elements. Layout falls back to Vertical
        /// rather than to the current value, so a missing Layout attribute sets Vertical.
        /// </summary>
        private void LoadTreeCaptionPattern(Infragistics.Documents.Report.Tree.TreeCaptionPattern caption)
        {
            caption.Layout = (Layout)Enum.Parse(typeof(Layout), GetAttribute("Layout", Layout.Vertical.ToString()));
            PropertyCollection attributes = new PropertyCollection();
            LoadAlignment("Alignment", attributes, Converter.Split(GetAttribute("Alignment", (string)null)));
            LoadAlignment("Alignment", "Alignment", attributes);
            LoadBorders("Borders", attributes, Converter.Split(GetAttribute("Borders", (string)null)));
            LoadBorders("Borders", "Borders", attributes);
            LoadMargins("Margins", attributes, Converter.Split(GetAttribute("Margins", (string)null)));
            LoadMargins("Margins", "Margins", attributes);
            LoadPaddings("Paddings", attributes, Converter.Split(GetAttribute("Paddings", (string)null)));
            LoadPaddings("Paddings", "Paddings", attributes);
            LoadBackground("Background", attributes, Converter.Split(GetAttribute("Background", (string)null)));
            LoadBackground("Background", "Background", attributes);
            if (!_reader.IsEmptyElement)
            {
                bool reading = true;
                while (reading)
                {
                    if (!Next())
                    {
                        return;
                    }
                    if (_treeCaptionPatternSymbols.ContainsKey(_reader.Name))
                    {
                        short symbol = _treeCaptionPatternSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                switch (symbol)
                                {
                                    case 2:
                                        LoadAlignment("Alignment", "", attributes);
                                        break;

                                    case 3:
                                        LoadBorders("Borders", "", attributes);
                                        break;

                                    case 4:
                                        LoadMargins("Margins", "", attributes);
                                        break;

                                    case 5:
                                        LoadPaddings("Paddings", "", attributes);
                                        break;

                                    case 6:
                                        LoadBackground("Background", "", attributes);
                                        break;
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
            }
            ContentAlignment alignment = GetContentAlignment("Alignment", attributes);
            Borders borders = GetBorders("Borders", attributes);
            Margins margins = GetMargins("Margins", attributes);
            Paddings paddings = GetPaddings("Paddings", attributes);
            Background background = GetBackground("Background", attributes);
            if (alignment != null)
            {
                caption.Alignment = alignment;
            }
            if (borders != null)
            {
                caption.Borders = borders;
            }
            if (margins != null)
            {
                caption.Margins = margins;
            }
            if (paddings != null)
            {
                caption.Paddings = paddings;
            }
            if (background != null)
            {
                caption.Background = background;
            }
        }

        /// <summary>
        /// Tree connector lines are gathered as a pen: LoadPen parses the shorthand under the given
        /// category, and GetTreeLines later reads those keys.
        /// </summary>
        private void LoadTreeLines(string category, PropertyCollection properties, string[] values)
        {
            LoadPen(category, properties, values);
        }

        /// <summary>
        /// Reads the dotted (path "Lines") or child-element (empty path) form of the lines pen
        /// through LoadPen.
        /// </summary>
        private void LoadTreeLines(string category, string path, PropertyCollection properties)
        {
            LoadPen(category, path, properties);
        }

        /// <summary>
        /// Loads one tree node and, recursively, its children. Indent, Interval and KeepSolid fall
        /// back to the node's current values, and a caption child fills node.Caption. Each nested
        /// node child is appended with AddNode and loaded by a recursive call. Symbol 1 is both the
        /// nested node's start tag and this node's end tag. This holds because a recursive call
        /// reads a non-empty child's end tag before returning and an empty child has none, so any
        /// symbol 1 end tag seen here is this node's own.
        /// </summary>
        private void LoadTreeNode(INode node)
        {
            node.Indent = GetAttribute("Indent", node.Indent);
            node.Interval = GetAttribute("Interval", node.Interval);
            node.KeepSolid = GetAttribute("KeepSolid", node.KeepSolid);
            PropertyCollection properties = new PropertyCollection();
            // When ContainsAttribute("Lines", "Default") holds, the lines are replaced with a new
            // Lines and the shorthand is skipped; dotted and child line settings are still read
            // below.
            if (ContainsAttribute("Lines", "Default"))
            {
                node.Lines = new Infragistics.Documents.Report.Tree.Lines();
            }
            else
            {
                LoadTreeLines("Lines", properties, Converter.Split(GetAttribute("Lines", (string)null)));
            }
            LoadTreeLines("Lines", "Lines", properties);
            if (!_reader.IsEmptyElement)
            {
                bool reading = true;
                while (reading)
                {
                    if (!Next())
                    {
                        // If input ends inside the node, the method returns without applying the
                        // gathered lines.
                        return;
                    }
                    if (_treeNodeSymbols.ContainsKey(_reader.Name))
                    {
                        short symbol = _treeNodeSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                switch (symbol)
                                {
                                    case 1:
                                        LoadTreeNode(node.AddNode());
                                        break;

                                    case 2:
                                        // The caption already exists on the node, and
                                        // LoadTreeCaption fills it in place.
                                        LoadTreeCaption(node.Caption);
                                        break;

                                    case 3:
                                        LoadTreeLines("Lines", "", properties);
                                        break;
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
            }
            // Null leaves the current lines, including a Default reset, unchanged.
            Infragistics.Documents.Report.Tree.Lines attribute = GetTreeLines("Lines", properties);
            if (attribute != null)
            {
                node.Lines = attribute;
            }
        }

        /// <summary>
        /// Reads the node part of a tree pattern. Indent and Interval fall back to fixed values of
        /// 10 and 5 rather than to the node's current values. Lines are gathered from shorthand,
        /// dotted and child forms with no Default handling, and a caption pattern child is read by
        /// LoadTreeCaptionPattern. Unlike LoadTreeNode, nested node children are not read, and
        /// symbol 1 only ends the pattern.
        /// </summary>
        private void LoadTreeNodePattern(Infragistics.Documents.Report.Tree.TreeNodePattern node)
        {
            node.Indent = GetAttribute("Indent", 10f);
            node.Interval = GetAttribute("Interval", 5f);
            PropertyCollection properties = new PropertyCollection();
            LoadTreeLines("Lines", properties, Converter.Split(GetAttribute("Lines", (string)null)));
            LoadTreeLines("Lines", "Lines", properties);
            if (!_reader.IsEmptyElement)
            {
                bool reading = true;
                while (reading)
                {
                    if (!Next())
                    {
                        return;
                    }
                    if (_treeNodePatternSymbols.ContainsKey(_reader.Name))
                    {
                        short symbol = _treeNodePatternSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                switch (symbol)
                                {
                                    case 2:
                                        LoadTreeCaptionPattern(node.Caption);
                                        break;

                                    case 3:
                                        LoadTreeLines("Lines", "", properties);
                                        break;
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
            }
            Infragistics.Documents.Report.Tree.Lines attribute = GetTreeLines("Lines", properties);
            if (attribute != null)
            {
                node.Lines = attribute;
            }
        }
    }
}
