/*
 * Builds report objects from XML by walking the shared _reader. Each loader fills an object its
 * caller has just created through an Add method, or in LoadSection's case creates the object
 * itself. Alignment, borders, margins, paddings, background, page size and pen settings are
 * gathered into a local PropertyCollection from three sources in turn: a shorthand attribute,
 * prefixed attributes and child elements. They are applied only after the child loop. Each loader
 * looks up node names in its own symbol table and stops at the end tag mapped to 1. Nested loaders
 * therefore consume their own subtrees, and the caller's loop carries on after them; LoadSections
 * drives LoadSection, which reaches segments and rotators.
 */
using System;
using System.Xml;

using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report;
using Infragistics.Documents.Report.Section;
using Infragistics.Documents.Report.Segment;
using Infragistics.Documents.Report.Shapes;

namespace Infragistics.Documents.Report.IO.XML
{
    using Image = Infragistics.Documents.Graphics.Image;
    using Converter = Infragistics.Documents.Utils.Converter;
    internal partial class Reader
    {

        /// <summary>
        /// Fills a rotator that the caller has already added. Width, Height and Backward are set at
        /// once from attributes. The five box properties are collected first and assigned only at
        /// the end. The switch creates content shapes, containers, conditions and stretchers
        /// through the rotator's Add methods. It has no case for groups, chains, nested rotators,
        /// headers or footers, so elements with those meanings are skipped even when their names
        /// appear in the table.
        /// </summary>
        private void LoadRotator(IRotator rotator)
        {

            // Holds every box setting met while this element is read, keyed by property name.
            // Nothing touches the rotator's Alignment, Borders, Margins, Paddings or Background
            // until the Get calls after the loop read this collection back.
            PropertyCollection withAutoArea = new PropertyCollection();

            rotator.Width = this.LoadWidth(rotator.Width);
            rotator.Height = this.LoadHeight(rotator.Height);
            // The rotator's current Backward value is passed as the fallback, so the flag stays as
            // it was when the attribute is absent.
            rotator.Backward = this.GetAttribute("Backward", rotator.Backward);
            // Each box property is read twice from the rotator element's own attributes. The first
            // call takes the whole value of the single attribute, split into parts by
            // Converter.Split. The second call names the same property as the prefix argument.
            // Both write into withAutoArea under the key given as the first argument, and the Get
            // calls after the loop later read that key.
            this.LoadAlignment("Alignment", withAutoArea, Converter.Split(this.GetAttribute("Alignment", (string)null)));
            this.LoadAlignment("Alignment", "Alignment", withAutoArea);
            this.LoadBorders("Borders", withAutoArea, Converter.Split(this.GetAttribute("Borders", (string)null)));
            this.LoadBorders("Borders", "Borders", withAutoArea);
            this.LoadMargins("Margins", withAutoArea, Converter.Split(this.GetAttribute("Margins", (string)null)));
            this.LoadMargins("Margins", "Margins", withAutoArea);
            this.LoadPaddings("Paddings", withAutoArea, Converter.Split(this.GetAttribute("Paddings", (string)null)));
            this.LoadPaddings("Paddings", "Paddings", withAutoArea);
            this.LoadBackground("Background", withAutoArea, Converter.Split(this.GetAttribute("Background", (string)null)));
            this.LoadBackground("Background", "Background", withAutoArea);
            // An empty element yields no child nodes and no EndElement node, so the loop is
            // skipped entirely and only the attribute-sourced settings reach the rotator.
            if (_reader.IsEmptyElement == false)
            {
                bool __Loop = true;
                while (__Loop)
                {
                    // When input runs out before the rotator's end tag, the method returns here,
                    // and the settings gathered in withAutoArea are not assigned to the rotator.
                    if (this.Next() == false)
                        return;
                    // Names missing from the rotator table are passed over. No depth is counted
                    // here, so the loop ends only on the end tag mapped to 1, and each child
                    // loader has to read up to its own end tag.
                    if (_rotatorSymbols.ContainsKey(_reader.Name))
                    {
                        // In this table 1 marks the rotator's own tag, 2 to 6 the box property
                        // elements and 7 to 26 content shapes. For example, a start tag mapped to
                        // 3 adds to the collected borders, while one mapped to 11 adds a text
                        // shape.
                        short __Symbol = (short)_rotatorSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            // On a start tag the number picks the action. Content cases add the
                            // shape to the rotator as soon as the element is met, then hand the
                            // new shape to its loader, which reads that element's attributes and
                            // children.
                            case System.Xml.XmlNodeType.Element:
                                switch (__Symbol)
                                {
                                    case 2:
                                        // The reader is positioned on the property element itself,
                                        // so the prefix is empty and its attributes are read
                                        // directly. The values join the same collection as the
                                        // attribute forms read before the loop.
                                        this.LoadAlignment("Alignment", "", withAutoArea);
                                        break;
                                    case 3:
                                        this.LoadBorders("Borders", "", withAutoArea);
                                        break;
                                    case 4:
                                        this.LoadMargins("Margins", "", withAutoArea);
                                        break;
                                    case 5:
                                        this.LoadPaddings("Paddings", "", withAutoArea);
                                        break;
                                    case 6:
                                        this.LoadBackground("Background", "", withAutoArea);
                                        break;
                                    case 7:
                                        // The quick text is created with the value of the Content
                                        // attribute, or null when the attribute is missing, before
                                        // LoadQuickText reads the rest of the element.
                                        this.LoadQuickText(rotator.AddQuickText(this.GetAttribute("Content", (string)null)));
                                        break;
                                    case 8:
                                        // The image has to exist before AddQuickImage can take it,
                                        // so Source, Converter and Compressor are all read from
                                        // this element first. Converter and Compressor are split
                                        // lists turned into objects, and GetImage combines the
                                        // three.
                                        string __ImageSource = this.GetAttribute("Source", (string)null);
                                        ImageConverter __ImageConverter = this.LoadImageConverter(Converter.Split(this.GetAttribute("Converter", (string)null)));
                                        ImageCompressor __ImageCompressor = this.LoadImageCompressor(Converter.Split(this.GetAttribute("Compressor", (string)null)));
                                        Image __Image = this.GetImage(__ImageSource, __ImageConverter, __ImageCompressor);
                                        this.LoadQuickImage(rotator.AddQuickImage(__Image));
                                        break;
                                    case 9:
                                        this.LoadQuickList(rotator.AddQuickList());
                                        break;
                                    case 10:
                                        this.LoadQuickTable(rotator.AddQuickTable());
                                        break;
                                    case 11:
                                        this.LoadText(rotator.AddText());
                                        break;
                                    case 12:
                                        // Same image assembly as the quick image case, but the
                                        // result becomes a full image shape that LoadImage then
                                        // configures.
                                        string __ImageSourceX = this.GetAttribute("Source", (string)null);
                                        ImageConverter __ImageConverterX = this.LoadImageConverter(Converter.Split(this.GetAttribute("Converter", (string)null)));
                                        ImageCompressor __ImageCompressorX = this.LoadImageCompressor(Converter.Split(this.GetAttribute("Compressor", (string)null)));
                                        Image __ImageX = this.GetImage(__ImageSourceX, __ImageConverterX, __ImageCompressorX);
                                        this.LoadImage(rotator.AddImage(__ImageX));
                                        break;
                                    case 13:
                                        // GetMetafile builds the metafile from the Source
                                        // attribute, and it is passed to AddMetafile before
                                        // LoadMetafile reads the element.
                                        this.LoadMetafile(rotator.AddMetafile(this.GetMetafile(this.GetAttribute("Source", (string)null))));
                                        break;
                                    case 14:
                                        this.LoadRule(rotator.AddRule());
                                        break;
                                    case 15:
                                        this.LoadGap(rotator.AddGap());
                                        break;
                                    case 16:
                                        this.LoadBand(rotator.AddBand());
                                        break;
                                    case 17:
                                        this.LoadTable(rotator.AddTable());
                                        break;
                                    case 18:
                                        this.LoadGrid(rotator.AddGrid());
                                        break;
                                    case 19:
                                        this.LoadFlow(rotator.AddFlow());
                                        break;
                                    case 20:
                                        this.LoadList(rotator.AddList());
                                        break;
                                    case 21:
                                        this.LoadTree(rotator.AddTree());
                                        break;
                                    case 22:
                                        this.LoadSite(rotator.AddSite());
                                        break;
                                    case 23:
                                        this.LoadCanvas(rotator.AddCanvas());
                                        break;
                                    case 24:
                                        // A container is created under the value of its Name
                                        // attribute, and LoadContainer then fills it.
                                        this.LoadContainer(rotator.AddContainer(this.GetAttribute("Name", (string)null)));
                                        break;
                                    case 25:
                                        // A condition refers to a container through its Container
                                        // attribute. The lookup in _containers happens at the
                                        // moment this element is reached, so an entry with that
                                        // name must already be in the map by then. Fit defaults to
                                        // false when the attribute is absent.
                                        this.LoadCondition(rotator.AddCondition(this._containers[this.GetAttribute("Container", (string)null)], this.GetAttribute("Fit", false)));
                                        break;
                                    case 26:
                                        this.LoadStretcher(rotator.AddStretcher());
                                        break;
                                    // Table names without a case here, including symbol 1 on a
                                    // start tag, are skipped. continue goes straight to reading
                                    // the next node.
                                    default:
                                        continue;
                                }
                                break;
                            // Only the end tag mapped to 1 clears the loop flag. End tags of
                            // property elements and other listed names are ignored.
                            case System.Xml.XmlNodeType.EndElement:
                                if (__Symbol == 1)
                                    __Loop = false;
                                break;
                        }
                    }
                }
            }
            // Here loads information depending on loaded shapes 
            ContentAlignment __ContentAlignment = this.GetContentAlignment("Alignment", withAutoArea);
            // Each Get builds a value from everything collected under its key. A null result means
            // nothing was supplied, and the rotator keeps its current value for that property.
            Borders __Borders = this.GetBorders("Borders", withAutoArea);
            Margins __Margins = this.GetMargins("Margins", withAutoArea);
            Paddings __Paddings = this.GetPaddings("Paddings", withAutoArea);
            Background __Background = this.GetBackground("Background", withAutoArea);
            if (__ContentAlignment != null)
                rotator.Alignment = __ContentAlignment;
            if (__Borders != null)
                rotator.Borders = __Borders;
            if (__Margins != null)
                rotator.Margins = __Margins;
            if (__Paddings != null)
                rotator.Paddings = __Paddings;
            if (__Background != null)
                rotator.Background = __Background;
        }

        /// <summary>
        /// Reads a rule's pen and vertical margins. The pen comes only from the rule element's own
        /// attributes, with no shorthand split and no child element case. The margins accept the
        /// shorthand attribute, the prefixed attributes and a child element mapped to 2, all
        /// collected in that order into one collection.
        /// </summary>
        private void LoadRule(IRule rule)
        {
            PropertyCollection withAutoArea = new PropertyCollection();

            // An empty prefix makes LoadPen read the pen parts straight from the attributes of the
            // rule element the reader is on.
            this.LoadPen("Pen", "", withAutoArea);
            // Rules take vertical margins only, so LoadVerticalMargins is used in place of
            // LoadMargins. The key stays Margins for the GetVerticalMargins call at the end.
            this.LoadVerticalMargins("Margins", withAutoArea, Converter.Split(this.GetAttribute("Margins", (string)null)));
            this.LoadVerticalMargins("Margins", "Margins", withAutoArea);
            if (_reader.IsEmptyElement == false)
            {
                bool __Loop = true;
                while (__Loop)
                {
                    // Running out of input here returns before the pen and margins are assigned to
                    // the rule.
                    if (this.Next() == false)
                        return;
                    if (_ruleSymbols.ContainsKey(_reader.Name))
                    {
                        // In the rule table 1 is the rule's own tag and 2 the margins element. Any
                        // other listed name on a start tag falls to the default case and is
                        // skipped.
                        short __Symbol = (short)_ruleSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case System.Xml.XmlNodeType.Element:
                                switch (__Symbol)
                                {
                                    case 2:
                                        this.LoadVerticalMargins("Margins", "", withAutoArea);
                                        break;
                                    default:
                                        continue;
                                }
                                break;
                            case System.Xml.XmlNodeType.EndElement:
                                if (__Symbol == 1)
                                    __Loop = false;
                                break;
                        }
                    }
                }
            }
            // Here loads information depending on loaded shapes 
            Pen __Pen = this.GetPen("Pen", withAutoArea);
            // The pen and margins replace the rule's values only when the collection produced
            // something for them. Otherwise the rule keeps what it had.
            VerticalMargins __VerticalMargins = this.GetVerticalMargins("Margins", withAutoArea);
            if (__Pen != null)
                rule.Pen = __Pen;
            if (__VerticalMargins != null)
                rule.Margins = __VerticalMargins;
        }

        /// <summary>
        /// Adds a section to the report and fills it from the current element. Flip and
        /// PageOrientation are assigned at once. Page size and the page-level box settings are
        /// collected under page-prefixed keys and handed to the section through UpdateProperties,
        /// both each time a page element is met and once after the loop. Children cover numbering,
        /// headers, footers, stationery, decorations, pages, segments, every content shape, page
        /// breaks, TOCs and indexes.
        /// </summary>
        private void LoadSection()
        {
            // The section is added before any attribute is read, and every later step in this
            // method works on this instance.
            Section.ISection __Section = this._report.AddSection();
            __Section.Flip = this.GetAttribute("Flip", false);
            // Enum.Parse is case-sensitive and throws ArgumentException when the name is not a
            // PageOrientation member. A missing attribute yields Portrait.
            __Section.PageOrientation = (PageOrientation)System.Enum.Parse(typeof(PageOrientation), this.GetAttribute("PageOrientation", "Portrait"));
            PropertyCollection withAutoArea = new PropertyCollection();
            // Page size follows the same two-step attribute reading as the box properties: the
            // split shorthand first, then the prefixed form. Both write under the PageSize key.
            this.LoadPageSize("PageSize", withAutoArea, Converter.Split(this.GetAttribute("PageSize", (string)null)));
            this.LoadPageSize("PageSize", "PageSize", withAutoArea);
            this.LoadAlignment("PageAlignment", withAutoArea, Converter.Split(this.GetAttribute("PageAlignment", (string)null)));
            this.LoadAlignment("PageAlignment", "PageAlignment", withAutoArea);
            this.LoadBorders("PageBorders", withAutoArea, Converter.Split(this.GetAttribute("PageBorders", (string)null)));
            this.LoadBorders("PageBorders", "PageBorders", withAutoArea);
            // Section margins are collected under the key PageSpacings, not Margins, in the
            // attribute forms and in the child element case mapped to 5.
            this.LoadMargins("PageSpacings", withAutoArea, Converter.Split(this.GetAttribute("PageSpacings", (string)null)));
            this.LoadMargins("PageSpacings", "PageSpacings", withAutoArea);
            this.LoadPaddings("PagePaddings", withAutoArea, Converter.Split(this.GetAttribute("PagePaddings", (string)null)));
            this.LoadPaddings("PagePaddings", "PagePaddings", withAutoArea);
            this.LoadBackground("PageBackground", withAutoArea, Converter.Split(this.GetAttribute("PageBackground", (string)null)));
            this.LoadBackground("PageBackground", "PageBackground", withAutoArea);
            // An empty section element skips the loop, and only the attribute settings are passed
            // to the section by the final UpdateProperties call.
            if (_reader.IsEmptyElement == false)
            {
                bool __Loop = true;
                while (__Loop)
                {
                    // If input ends inside the section, the method returns before the closing
                    // UpdateProperties call. Settings after the last page element then never reach
                    // the section.
                    if (this.Next() == false)
                        return;
                    if (_sectionSymbols.ContainsKey(_reader.Name))
                    {
                        // Numbers 2 to 7 are page settings, 8 and 9 numbering, 10 to 15 section
                        // parts and pages, 16 to 38 content shapes, and 39 to 41 breaks, TOCs and
                        // indexes; 1 is the section's own end tag.
                        short __Symbol = (short)_sectionSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case System.Xml.XmlNodeType.Element:
                                switch (__Symbol)
                                {
                                    case 2:
                                        this.LoadPageSize("PageSize", "", withAutoArea);
                                        break;
                                    case 3:
                                        this.LoadAlignment("PageAlignment", "", withAutoArea);
                                        break;
                                    case 4:
                                        this.LoadBorders("PageBorders", "", withAutoArea);
                                        break;
                                    case 5:
                                        this.LoadMargins("PageSpacings", "", withAutoArea);
                                        break;
                                    case 6:
                                        this.LoadPaddings("PagePaddings", "", withAutoArea);
                                        break;
                                    case 7:
                                        this.LoadBackground("PageBackground", "", withAutoArea);
                                        break;
                                    case 8:
                                        // The numbering object returned by the loader is assigned,
                                        // not added, so a second element mapped to 8 replaces the
                                        // first one.
                                        __Section.PageNumbering = this.LoadPageNumbering();
                                        break;
                                    case 9:
                                        // Line numbering works like page numbering: the last
                                        // element of this kind wins.
                                        __Section.LineNumbering = this.LoadLineNumbering();
                                        break;
                                    case 10:
                                        // Headers, footers, stationery and decorations are each
                                        // added through the section, then filled by their own
                                        // loaders.
                                        this.LoadHeader(__Section.AddHeader());
                                        break;
                                    case 11:
                                        this.LoadFooter(__Section.AddFooter());
                                        break;
                                    case 12:
                                        this.LoadStationery(__Section.AddStationery());
                                        break;
                                    case 13:
                                        this.LoadDecoration(__Section.AddDecoration());
                                        break;
                                    case 14:
                                        // Settings collected so far are pushed onto the section
                                        // before AddPage runs, so the section already carries them
                                        // when the page is created. For example, with page size,
                                        // then a page, then a background, the first call passes
                                        // only the size. The background reaches the section
                                        // through the final call after the loop.
                                        this.UpdateProperties(__Section, withAutoArea);
                                        this.LoadPage(__Section.AddPage());
                                        break;
                                    case 15:
                                        // LoadSegment may recurse into nested segments and returns
                                        // once it has read the segment's own end tag.
                                        this.LoadSegment(__Section.AddSegment());
                                        break;
                                    case 16:
                                        this.LoadQuickText(__Section.AddQuickText(this.GetAttribute("Content", (string)null)));
                                        break;
                                    case 17:
                                        string __ImageSource = this.GetAttribute("Source", (string)null);
                                        ImageConverter __ImageConverter = this.LoadImageConverter(Converter.Split(this.GetAttribute("Converter", (string)null)));
                                        ImageCompressor __ImageCompressor = this.LoadImageCompressor(Converter.Split(this.GetAttribute("Compressor", (string)null)));
                                        Image __Image = this.GetImage(__ImageSource, __ImageConverter, __ImageCompressor);
                                        this.LoadQuickImage(__Section.AddQuickImage(__Image));
                                        break;
                                    case 18:
                                        this.LoadQuickList(__Section.AddQuickList());
                                        break;
                                    case 19:
                                        this.LoadQuickTable(__Section.AddQuickTable());
                                        break;
                                    case 20:
                                        this.LoadText(__Section.AddText());
                                        break;
                                    case 21:
                                        string __ImageSourceX = this.GetAttribute("Source", (string)null);
                                        ImageConverter __ImageConverterX = this.LoadImageConverter(Converter.Split(this.GetAttribute("Converter", (string)null)));
                                        ImageCompressor __ImageCompressorX = this.LoadImageCompressor(Converter.Split(this.GetAttribute("Compressor", (string)null)));
                                        Image __ImageX = this.GetImage(__ImageSourceX, __ImageConverterX, __ImageCompressorX);
                                        this.LoadImage(__Section.AddImage(__ImageX));
                                        break;
                                    case 22:
                                        this.LoadMetafile(__Section.AddMetafile(this.GetMetafile(this.GetAttribute("Source", (string)null))));
                                        break;
                                    case 23:
                                        this.LoadRule(__Section.AddRule());
                                        break;
                                    case 24:
                                        this.LoadGap(__Section.AddGap());
                                        break;
                                    case 25:
                                        this.LoadGroup(__Section.AddGroup());
                                        break;
                                    case 26:
                                        this.LoadChain(__Section.AddChain());
                                        break;
                                    case 27:
                                        this.LoadBand(__Section.AddBand());
                                        break;
                                    case 28:
                                        this.LoadTable(__Section.AddTable());
                                        break;
                                    case 29:
                                        this.LoadGrid(__Section.AddGrid());
                                        break;
                                    case 30:
                                        this.LoadFlow(__Section.AddFlow());
                                        break;
                                    case 31:
                                        this.LoadList(__Section.AddList());
                                        break;
                                    case 32:
                                        this.LoadTree(__Section.AddTree());
                                        break;
                                    case 33:
                                        this.LoadSite(__Section.AddSite());
                                        break;
                                    case 34:
                                        this.LoadCanvas(__Section.AddCanvas());
                                        break;
                                    case 35:
                                        // A rotator in a section is added here and filled by
                                        // LoadRotator, which reads through to the rotator's end
                                        // tag.
                                        this.LoadRotator(__Section.AddRotator());
                                        break;
                                    case 36:
                                        this.LoadContainer(__Section.AddContainer(this.GetAttribute("Name", (string)null)));
                                        break;
                                    case 37:
                                        // As in the rotator and segment loaders, the named
                                        // container must already be in _containers when the
                                        // condition is met.
                                        this.LoadCondition(__Section.AddCondition(this._containers[this.GetAttribute("Container", (string)null)], this.GetAttribute("Fit", false)));
                                        break;
                                    case 38:
                                        this.LoadStretcher(__Section.AddStretcher());
                                        break;
                                    case 39:
                                        // A page break is only added. No loader runs and nothing
                                        // further is read for it.
                                        __Section.AddPageBreak();
                                        break;
                                    case 40:
                                        this.LoadTOC(__Section.AddTOC());
                                        break;
                                    case 41:
                                        this.LoadIndex(__Section.AddIndex());
                                        break;
                                    default:
                                        continue;
                                }
                                break;
                            case System.Xml.XmlNodeType.EndElement:
                                if (__Symbol == 1)
                                    __Loop = false;
                                break;
                        }
                    }
                }
            }
            // Here loads information depending on loaded shapes          

            this.UpdateProperties(__Section, withAutoArea);
        }

        /// <summary>
        /// Loads each child of the sections element mapped to 2 as a section, in document order. It
        /// returns on the end tag mapped to 1 or when input runs out. An empty sections element
        /// adds nothing.
        /// </summary>
        private void LoadSections()
        {
            if (_reader.IsEmptyElement == true)
                return;
            while (true)
            {
                // LoadSection reads each section through to its end tag, so the node read next
                // follows that section.
                if (this.Next() == false)
                    return;
                if (_sectionsSymbols.ContainsKey(_reader.Name))
                {
                    short __Symbol = (short)_sectionsSymbols[_reader.Name];
                    switch (_reader.NodeType)
                    {
                        case System.Xml.XmlNodeType.Element:
                            // Start tags with other numbers in this table are ignored. Only symbol
                            // 2 creates a section.
                            if (__Symbol == 2)
                                this.LoadSection();
                            break;
                        case System.Xml.XmlNodeType.EndElement:
                            if (__Symbol == 1)
                                return;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Fills a segment, the only object here whose loader calls itself. A start tag mapped to 1
        /// adds a child segment and recurses, and the end tag mapped to 1 ends this level. For
        /// example, in a segment holding an empty inner segment, the inner call returns at once
        /// because IsEmptyElement is true. The outer loop then reads its own end tag and stops.
        /// Headers, footers, dummies and page breaks are handled at this level.
        /// </summary>
        private void LoadSegment(Infragistics.Documents.Report.Segment.ISegment segment)
        {
            // The current Stretch value is the fallback when the attribute is absent.
            segment.Stretch = this.GetAttribute("Stretch", segment.Stretch);
            PropertyCollection withAutoArea = new PropertyCollection();

            // The same shorthand-then-prefix reading as the rotator fills withAutoArea from the
            // segment's own attributes.
            this.LoadAlignment("Alignment", withAutoArea, Converter.Split(this.GetAttribute("Alignment", (string)null)));
            this.LoadAlignment("Alignment", "Alignment", withAutoArea);
            this.LoadBorders("Borders", withAutoArea, Converter.Split(this.GetAttribute("Borders", (string)null)));
            this.LoadBorders("Borders", "Borders", withAutoArea);
            this.LoadMargins("Margins", withAutoArea, Converter.Split(this.GetAttribute("Margins", (string)null)));
            this.LoadMargins("Margins", "Margins", withAutoArea);
            this.LoadPaddings("Paddings", withAutoArea, Converter.Split(this.GetAttribute("Paddings", (string)null)));
            this.LoadPaddings("Paddings", "Paddings", withAutoArea);
            this.LoadBackground("Background", withAutoArea, Converter.Split(this.GetAttribute("Background", (string)null)));
            this.LoadBackground("Background", "Background", withAutoArea);
            if (_reader.IsEmptyElement == false)
            {
                bool __Loop = true;
                while (__Loop)
                {
                    if (this.Next() == false)
                        return;
                    // Names outside the segment table are skipped without changing any state.
                    if (_segmentSymbols.ContainsKey(_reader.Name))
                    {
                        // Here 1 serves both as a nested segment start and as this segment's end,
                        // 2 and 3 are header and footer, 4 to 8 box properties, and 9 to 35
                        // content and breaks.
                        short __Symbol = (short)_segmentSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case System.Xml.XmlNodeType.Element:
                                switch (__Symbol)
                                {
                                    case 1:
                                        // Nested segment: the recursion goes as deep as the
                                        // nesting in the XML and returns only after the child's
                                        // end tag has been consumed.
                                        this.LoadSegment(segment.AddSegment());
                                        break;
                                    case 2:
                                        // Header and footer loaders read Layout, Repeat and Height
                                        // before their own content.
                                        this.LoadSegmentHeader(segment.AddHeader());
                                        break;
                                    case 3:
                                        // The footer is added at the point the element appears,
                                        // after any content already added to this segment.
                                        this.LoadSegmentFooter(segment.AddFooter());
                                        break;
                                    case 4:
                                        this.LoadAlignment("Alignment", "", withAutoArea);
                                        break;
                                    case 5:
                                        this.LoadBorders("Borders", "", withAutoArea);
                                        break;
                                    case 6:
                                        this.LoadMargins("Margins", "", withAutoArea);
                                        break;
                                    case 7:
                                        this.LoadPaddings("Paddings", "", withAutoArea);
                                        break;
                                    case 8:
                                        this.LoadBackground("Background", "", withAutoArea);
                                        break;
                                    case 9:
                                        this.LoadQuickText(segment.AddQuickText(this.GetAttribute("Content", (string)null)));
                                        break;
                                    case 10:
                                        string __ImageSource = this.GetAttribute("Source", (string)null);
                                        ImageConverter __ImageConverter = this.LoadImageConverter(Converter.Split(this.GetAttribute("Converter", (string)null)));
                                        ImageCompressor __ImageCompressor = this.LoadImageCompressor(Converter.Split(this.GetAttribute("Compressor", (string)null)));
                                        Image __Image = this.GetImage(__ImageSource, __ImageConverter, __ImageCompressor);
                                        this.LoadQuickImage(segment.AddQuickImage(__Image));
                                        break;
                                    case 11:
                                        this.LoadQuickList(segment.AddQuickList());
                                        break;
                                    case 12:
                                        this.LoadQuickTable(segment.AddQuickTable());
                                        break;
                                    case 13:
                                        this.LoadText(segment.AddText());
                                        break;
                                    case 14:
                                        string __ImageSourceX = this.GetAttribute("Source", (string)null);
                                        ImageConverter __ImageConverterX = this.LoadImageConverter(Converter.Split(this.GetAttribute("Converter", (string)null)));
                                        ImageCompressor __ImageCompressorX = this.LoadImageCompressor(Converter.Split(this.GetAttribute("Compressor", (string)null)));
                                        Image __ImageX = this.GetImage(__ImageSourceX, __ImageConverterX, __ImageCompressorX);
                                        this.LoadImage(segment.AddImage(__ImageX));
                                        break;
                                    case 15:
                                        this.LoadMetafile(segment.AddMetafile(this.GetMetafile(this.GetAttribute("Source", (string)null))));
                                        break;
                                    case 16:
                                        this.LoadRule(segment.AddRule());
                                        break;
                                    case 17:
                                        this.LoadGap(segment.AddGap());
                                        break;
                                    case 18:
                                        this.LoadGroup(segment.AddGroup());
                                        break;
                                    case 19:
                                        this.LoadBand(segment.AddBand());
                                        break;
                                    case 20:
                                        this.LoadChain(segment.AddChain());
                                        break;
                                    case 21:
                                        this.LoadTable(segment.AddTable());
                                        break;
                                    case 22:
                                        this.LoadGrid(segment.AddGrid());
                                        break;
                                    case 23:
                                        this.LoadFlow(segment.AddFlow());
                                        break;
                                    case 24:
                                        this.LoadList(segment.AddList());
                                        break;
                                    case 25:
                                        this.LoadTree(segment.AddTree());
                                        break;
                                    case 26:
                                        this.LoadSite(segment.AddSite());
                                        break;
                                    case 27:
                                        this.LoadCanvas(segment.AddCanvas());
                                        break;
                                    case 28:
                                        this.LoadRotator(segment.AddRotator());
                                        break;
                                    case 29:
                                        this.LoadContainer(segment.AddContainer(this.GetAttribute("Name", (string)null)));
                                        break;
                                    case 30:
                                        // The container named by the Container attribute must
                                        // already be in _containers by the time this element is
                                        // read; Fit defaults to false.
                                        this.LoadCondition(segment.AddCondition(this._containers[this.GetAttribute("Container", (string)null)], this.GetAttribute("Fit", false)));
                                        break;
                                    case 31:
                                        this.LoadStretcher(segment.AddStretcher());
                                        break;
                                    case 32:
                                        // A dummy has no loader, so nothing more is read for it
                                        // beyond adding it.
                                        segment.AddDummy();
                                        break;
                                    case 33:
                                        segment.AddPageBreak();
                                        break;
                                    case 34:
                                        this.LoadTOC(segment.AddTOC());
                                        break;
                                    case 35:
                                        this.LoadIndex(segment.AddIndex());
                                        break;
                                    default:
                                        continue;
                                }
                                break;
                            case System.Xml.XmlNodeType.EndElement:
                                // Start tags mapped to 1 are consumed by the recursion above, so
                                // an end tag mapped to 1 reaching this loop closes this segment.
                                if (__Symbol == 1)
                                    __Loop = false;
                                break;
                        }
                    }
                }
            }
            // Here loads information depending on loaded shapes 
            ContentAlignment __ContentAlignment = this.GetContentAlignment("Alignment", withAutoArea);
            // Only the properties for which something was collected are overwritten. The others
            // keep the segment's existing values.
            Borders __Borders = this.GetBorders("Borders", withAutoArea);
            Margins __Margins = this.GetMargins("Margins", withAutoArea);
            Paddings __Paddings = this.GetPaddings("Paddings", withAutoArea);
            Background __Background = this.GetBackground("Background", withAutoArea);
            if (__ContentAlignment != null)
                segment.Alignment = __ContentAlignment;
            if (__Borders != null)
                segment.Borders = __Borders;
            if (__Margins != null)
                segment.Margins = __Margins;
            if (__Paddings != null)
                segment.Paddings = __Paddings;
            if (__Background != null)
                segment.Background = __Background;
        }


        /// <summary>
        /// Fills a segment footer. Layout, Repeat and Height come from attributes first, then box
        /// settings are gathered the same way as for segments. The switch covers content shapes up
        /// to rotators and containers. It has no case for chains, conditions, stretchers, dummies,
        /// page breaks, TOCs or indexes, so those elements are skipped when their names are listed.
        /// </summary>
        private void LoadSegmentFooter(Infragistics.Documents.Report.Segment.ISegmentFooter footer)
        {
            // Enum.Parse rejects a name that is not a Layout member with ArgumentException. An
            // absent attribute gives Vertical.
            footer.Layout = (Layout)System.Enum.Parse(typeof(Layout), this.GetAttribute("Layout", "Vertical"));
            // Repeat falls back to the footer's current value, and LoadHeight receives the current
            // height.
            footer.Repeat = this.GetAttribute("Repeat", footer.Repeat);
            footer.Height = this.LoadHeight(footer.Height);
            PropertyCollection withAutoArea = new PropertyCollection();

            this.LoadAlignment("Alignment", withAutoArea, Converter.Split(this.GetAttribute("Alignment", (string)null)));
            this.LoadAlignment("Alignment", "Alignment", withAutoArea);
            this.LoadBorders("Borders", withAutoArea, Converter.Split(this.GetAttribute("Borders", (string)null)));
            this.LoadBorders("Borders", "Borders", withAutoArea);
            this.LoadMargins("Margins", withAutoArea, Converter.Split(this.GetAttribute("Margins", (string)null)));
            this.LoadMargins("Margins", "Margins", withAutoArea);
            this.LoadPaddings("Paddings", withAutoArea, Converter.Split(this.GetAttribute("Paddings", (string)null)));
            this.LoadPaddings("Paddings", "Paddings", withAutoArea);
            this.LoadBackground("Background", withAutoArea, Converter.Split(this.GetAttribute("Background", (string)null)));
            this.LoadBackground("Background", "Background", withAutoArea);
            // For an empty footer element only the attribute-sourced box settings are applied
            // after this block.
            if (_reader.IsEmptyElement == false)
            {
                bool __Loop = true;
                while (__Loop)
                {
                    // If input runs out, the footer's collected box settings are left unapplied.
                    if (this.Next() == false)
                        return;
                    if (_segmentFooterSymbols.ContainsKey(_reader.Name))
                    {
                        // Numbers 2 to 6 are box property elements and 7 to 26 content shapes; 1
                        // is the footer's own end tag.
                        short __Symbol = (short)_segmentFooterSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case System.Xml.XmlNodeType.Element:
                                switch (__Symbol)
                                {
                                    case 2:
                                        this.LoadAlignment("Alignment", "", withAutoArea);
                                        break;
                                    case 3:
                                        this.LoadBorders("Borders", "", withAutoArea);
                                        break;
                                    case 4:
                                        this.LoadMargins("Margins", "", withAutoArea);
                                        break;
                                    case 5:
                                        this.LoadPaddings("Paddings", "", withAutoArea);
                                        break;
                                    case 6:
                                        this.LoadBackground("Background", "", withAutoArea);
                                        break;
                                    case 7:
                                        this.LoadQuickText(footer.AddQuickText(this.GetAttribute("Content", (string)null)));
                                        break;
                                    case 8:
                                        string __ImageSource = this.GetAttribute("Source", (string)null);
                                        ImageConverter __ImageConverter = this.LoadImageConverter(Converter.Split(this.GetAttribute("Converter", (string)null)));
                                        ImageCompressor __ImageCompressor = this.LoadImageCompressor(Converter.Split(this.GetAttribute("Compressor", (string)null)));
                                        Image __Image = this.GetImage(__ImageSource, __ImageConverter, __ImageCompressor);
                                        this.LoadQuickImage(footer.AddQuickImage(__Image));
                                        break;
                                    case 9:
                                        this.LoadQuickList(footer.AddQuickList());
                                        break;
                                    case 10:
                                        this.LoadQuickTable(footer.AddQuickTable());
                                        break;
                                    case 11:
                                        this.LoadText(footer.AddText());
                                        break;
                                    case 12:
                                        string __ImageSourceX = this.GetAttribute("Source", (string)null);
                                        ImageConverter __ImageConverterX = this.LoadImageConverter(Converter.Split(this.GetAttribute("Converter", (string)null)));
                                        ImageCompressor __ImageCompressorX = this.LoadImageCompressor(Converter.Split(this.GetAttribute("Compressor", (string)null)));
                                        Image __ImageX = this.GetImage(__ImageSourceX, __ImageConverterX, __ImageCompressorX);
                                        this.LoadImage(footer.AddImage(__ImageX));
                                        break;
                                    case 13:
                                        this.LoadMetafile(footer.AddMetafile(this.GetMetafile(this.GetAttribute("Source", (string)null))));
                                        break;
                                    case 14:
                                        this.LoadRule(footer.AddRule());
                                        break;
                                    case 15:
                                        this.LoadGap(footer.AddGap());
                                        break;
                                    case 16:
                                        this.LoadGroup(footer.AddGroup());
                                        break;
                                    case 17:
                                        this.LoadBand(footer.AddBand());
                                        break;
                                    case 18:
                                        this.LoadTable(footer.AddTable());
                                        break;
                                    case 19:
                                        this.LoadGrid(footer.AddGrid());
                                        break;
                                    case 20:
                                        this.LoadFlow(footer.AddFlow());
                                        break;
                                    case 21:
                                        this.LoadList(footer.AddList());
                                        break;
                                    case 22:
                                        this.LoadTree(footer.AddTree());
                                        break;
                                    case 23:
                                        this.LoadSite(footer.AddSite());
                                        break;
                                    case 24:
                                        this.LoadCanvas(footer.AddCanvas());
                                        break;
                                    case 25:
                                        // A rotator inside a footer is filled by the same
                                        // LoadRotator used at the section and segment levels.
                                        this.LoadRotator(footer.AddRotator());
                                        break;
                                    case 26:
                                        // A container is added under its Name attribute. Footers
                                        // have no condition case, so a condition element met here
                                        // is skipped.
                                        this.LoadContainer(footer.AddContainer(this.GetAttribute("Name", (string)null)));
                                        break;
                                    default:
                                        continue;
                                }
                                break;
                            case System.Xml.XmlNodeType.EndElement:
                                if (__Symbol == 1)
                                    __Loop = false;
                                break;
                        }
                    }
                }
            }
            // Here loads information depending on loaded shapes 
            ContentAlignment __ContentAlignment = this.GetContentAlignment("Alignment", withAutoArea);
            // Each Get result overwrites the footer property only when it is non-null, so unset
            // properties keep their defaults.
            Borders __Borders = this.GetBorders("Borders", withAutoArea);
            Margins __Margins = this.GetMargins("Margins", withAutoArea);
            Paddings __Paddings = this.GetPaddings("Paddings", withAutoArea);
            Background __Background = this.GetBackground("Background", withAutoArea);
            if (__ContentAlignment != null)
                footer.Alignment = __ContentAlignment;
            if (__Borders != null)
                footer.Borders = __Borders;
            if (__Margins != null)
                footer.Margins = __Margins;
            if (__Paddings != null)
                footer.Paddings = __Paddings;
            if (__Background != null)
                footer.Background = __Background;
        }


        /// <summary>
        /// Fills a segment header the same way LoadSegmentFooter fills a footer: the same Layout,
        /// Repeat and Height attributes and the same symbol numbers in the switch. It accepts the
        /// same child shapes and applies the same box settings after the loop. Its own table,
        /// _segmentHeaderSymbols, decides which names reach the switch.
        /// </summary>
        private void LoadSegmentHeader(Infragistics.Documents.Report.Segment.ISegmentHeader header)
        {
            // Layout defaults to Vertical. A value that is not a Layout member makes Enum.Parse
            // throw ArgumentException.
            header.Layout = (Layout)System.Enum.Parse(typeof(Layout), this.GetAttribute("Layout", "Vertical"));
            header.Repeat = this.GetAttribute("Repeat", header.Repeat);
            // LoadHeight receives the header's current height, and its result is assigned back.
            header.Height = this.LoadHeight(header.Height);
            PropertyCollection withAutoArea = new PropertyCollection();

            this.LoadAlignment("Alignment", withAutoArea, Converter.Split(this.GetAttribute("Alignment", (string)null)));
            this.LoadAlignment("Alignment", "Alignment", withAutoArea);
            this.LoadBorders("Borders", withAutoArea, Converter.Split(this.GetAttribute("Borders", (string)null)));
            this.LoadBorders("Borders", "Borders", withAutoArea);
            this.LoadMargins("Margins", withAutoArea, Converter.Split(this.GetAttribute("Margins", (string)null)));
            this.LoadMargins("Margins", "Margins", withAutoArea);
            this.LoadPaddings("Paddings", withAutoArea, Converter.Split(this.GetAttribute("Paddings", (string)null)));
            this.LoadPaddings("Paddings", "Paddings", withAutoArea);
            this.LoadBackground("Background", withAutoArea, Converter.Split(this.GetAttribute("Background", (string)null)));
            this.LoadBackground("Background", "Background", withAutoArea);
            // An empty header element skips the loop and goes straight to applying the
            // attribute-sourced settings.
            if (_reader.IsEmptyElement == false)
            {
                bool __Loop = true;
                while (__Loop)
                {
                    // When input ends before the header's end tag, the method returns here without
                    // assigning the collected settings.
                    if (this.Next() == false)
                        return;
                    if (_segmentHeaderSymbols.ContainsKey(_reader.Name))
                    {
                        // Numbers match the footer's: 2 to 6 box properties, 7 to 26 content
                        // shapes, and 1 the header's own end tag.
                        short __Symbol = (short)_segmentHeaderSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case System.Xml.XmlNodeType.Element:
                                switch (__Symbol)
                                {
                                    case 2:
                                        this.LoadAlignment("Alignment", "", withAutoArea);
                                        break;
                                    case 3:
                                        this.LoadBorders("Borders", "", withAutoArea);
                                        break;
                                    case 4:
                                        this.LoadMargins("Margins", "", withAutoArea);
                                        break;
                                    case 5:
                                        this.LoadPaddings("Paddings", "", withAutoArea);
                                        break;
                                    case 6:
                                        this.LoadBackground("Background", "", withAutoArea);
                                        break;
                                    case 7:
                                        // Quick text content comes from the Content attribute.
                                        // Without it, null is passed to AddQuickText.
                                        this.LoadQuickText(header.AddQuickText(this.GetAttribute("Content", (string)null)));
                                        break;
                                    case 8:
                                        string __ImageSource = this.GetAttribute("Source", (string)null);
                                        ImageConverter __ImageConverter = this.LoadImageConverter(Converter.Split(this.GetAttribute("Converter", (string)null)));
                                        ImageCompressor __ImageCompressor = this.LoadImageCompressor(Converter.Split(this.GetAttribute("Compressor", (string)null)));
                                        Image __Image = this.GetImage(__ImageSource, __ImageConverter, __ImageCompressor);
                                        this.LoadQuickImage(header.AddQuickImage(__Image));
                                        break;
                                    case 9:
                                        this.LoadQuickList(header.AddQuickList());
                                        break;
                                    case 10:
                                        this.LoadQuickTable(header.AddQuickTable());
                                        break;
                                    case 11:
                                        this.LoadText(header.AddText());
                                        break;
                                    case 12:
                                        string __ImageSourceX = this.GetAttribute("Source", (string)null);
                                        ImageConverter __ImageConverterX = this.LoadImageConverter(Converter.Split(this.GetAttribute("Converter", (string)null)));
                                        ImageCompressor __ImageCompressorX = this.LoadImageCompressor(Converter.Split(this.GetAttribute("Compressor", (string)null)));
                                        Image __ImageX = this.GetImage(__ImageSourceX, __ImageConverterX, __ImageCompressorX);
                                        this.LoadImage(header.AddImage(__ImageX));
                                        break;
                                    case 13:
                                        this.LoadMetafile(header.AddMetafile(this.GetMetafile(this.GetAttribute("Source", (string)null))));
                                        break;
                                    case 14:
                                        this.LoadRule(header.AddRule());
                                        break;
                                    case 15:
                                        this.LoadGap(header.AddGap());
                                        break;
                                    case 16:
                                        this.LoadGroup(header.AddGroup());
                                        break;
                                    case 17:
                                        this.LoadBand(header.AddBand());
                                        break;
                                    case 18:
                                        this.LoadTable(header.AddTable());
                                        break;
                                    case 19:
                                        this.LoadGrid(header.AddGrid());
                                        break;
                                    case 20:
                                        this.LoadFlow(header.AddFlow());
                                        break;
                                    case 21:
                                        this.LoadList(header.AddList());
                                        break;
                                    case 22:
                                        this.LoadTree(header.AddTree());
                                        break;
                                    case 23:
                                        this.LoadSite(header.AddSite());
                                        break;
                                    case 24:
                                        this.LoadCanvas(header.AddCanvas());
                                        break;
                                    case 25:
                                        this.LoadRotator(header.AddRotator());
                                        break;
                                    case 26:
                                        // The container takes its name from the Name attribute.
                                        // Like footers, headers have no condition case.
                                        this.LoadContainer(header.AddContainer(this.GetAttribute("Name", (string)null)));
                                        break;
                                    default:
                                        continue;
                                }
                                break;
                            case System.Xml.XmlNodeType.EndElement:
                                // Only the header's own end tag stops the loop. Other listed end
                                // tags are ignored.
                                if (__Symbol == 1)
                                    __Loop = false;
                                break;
                        }
                    }
                }
            }
            // Here loads information depending on loaded shapes 
            ContentAlignment __ContentAlignment = this.GetContentAlignment("Alignment", withAutoArea);
            // The header keeps its current value for any box property that produced no result.
            Borders __Borders = this.GetBorders("Borders", withAutoArea);
            Margins __Margins = this.GetMargins("Margins", withAutoArea);
            Paddings __Paddings = this.GetPaddings("Paddings", withAutoArea);
            Background __Background = this.GetBackground("Background", withAutoArea);
            if (__ContentAlignment != null)
                header.Alignment = __ContentAlignment;
            if (__Borders != null)
                header.Borders = __Borders;
            if (__Margins != null)
                header.Margins = __Margins;
            if (__Paddings != null)
                header.Paddings = __Paddings;
            if (__Background != null)
                header.Background = __Background;
        }
    }
}
