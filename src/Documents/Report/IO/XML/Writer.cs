/*
 * Serializes a report object model into an indented XML document through an XmlTextWriter. Write
 * opens a single Report root, and SaveReport emits the report-wide parts in a fixed order: info,
 * preferences, attachments, resources, shared pens, brushes, fonts, styles and patterns,
 * bookmarks, and finally sections. Each shared-part step first runs a collector over the report
 * and keeps it in a field. Later writes look objects up in those collectors to emit "#PenN"-style
 * references instead of repeating definitions, so the order of the steps matters. Sections are
 * written by handing this visitor to the report: each Process override opens an element and the
 * matching Exit override closes it, so the two must stay paired. Values equal to their defaults
 * are usually omitted, and composite values are first tried as a compact attribute string and
 * written as child elements only when that form cannot hold them.
 */
namespace Infragistics.Documents.Report.IO.XML {

    using System;
    using System.IO;
    using System.Xml;
    using System.Collections.Generic;
    using Infragistics.Documents.Report;
    using Infragistics.Documents.Report.Bookmarks;
    using Infragistics.Documents.Report.Collectors;
    using Infragistics.Documents.Report.Band;
    using Infragistics.Documents.Report.Flow;
    using Infragistics.Documents.Report.Grid;
    using Infragistics.Documents.Report.Index;
    using Infragistics.Documents.Report.List;
    using Infragistics.Documents.Report.Preferences;
    using Infragistics.Documents.Report.Preferences.PDF;
    using Infragistics.Documents.Report.Preferences.Printing;
    using Infragistics.Documents.Report.Preferences.XPS;
    using Infragistics.Documents.Report.QuickTable;
    using Infragistics.Documents.Report.QuickText;
    using Infragistics.Documents.Report.QuickList;
    using Infragistics.Documents.Report.Section;
    using Infragistics.Documents.Report.Segment;
    using Infragistics.Documents.Report.Shapes;
    using Infragistics.Documents.Report.Table;
    using Infragistics.Documents.Report.Text;
    using Infragistics.Documents.Report.Text.Atoms;
    using Infragistics.Documents.Report.Tree;
    using Infragistics.Documents.Utils;

    /// <summary>
    /// Visitor whose Process overrides write the opening tag and attributes of one report element
    /// and whose Exit overrides write its closing tag. The traversal writes the element's children
    /// between those two calls. Every Write call runs SaveReport, which rebuilds each collector
    /// field, so a second Write on the same instance starts from fresh lookups rather than stale
    /// ids.
    /// </summary>
    internal class Writer : Visitor {
        /// <summary>
        /// Report being serialized. Every collector and the section traversal run over this one
        /// object.
        /// </summary>
        private Report _report;
        /// <summary>
        /// Section whose content is currently being written, assigned when Process(Section) opens
        /// it. Process(SectionPage) compares page settings against it, so a page must be visited
        /// after its section has been opened.
        /// </summary>
        private Infragistics.Documents.Report.Section.Section _section;
        /// <summary>
        /// Output writer assigned by Write. SaveTextBody switches its Formatting to None while text
        /// content is written, and the Text and Body closing paths switch it back to Indented.
        /// </summary>
        private XmlTextWriter _writer;
        /// <summary>
        /// Resource collector filled by SaveResources. SaveFont, SaveImage and SaveMetafile ask it
        /// for the resource behind an embedded object so they can write a "#FontN", "#ImageN" or
        /// "#MetafileN" Source value.
        /// </summary>
        private ResourceCollector _rc;
        /// <summary>
        /// Pen collector filled by SavePens. Its Pens map gives the numeric id of each shared pen
        /// and is tested before any pen is written inline, so a shared pen is written as a "#PenN"
        /// reference.
        /// </summary>
        private PenCollector _lpc;
        /// <summary>
        /// Brush collector filled by SaveBrushes. A brush found in its Brushes map is written as
        /// "#BrushN" wherever a caller passes checkReference.
        /// </summary>
        private BrushCollector _lbc;
        /// <summary>
        /// Font collector filled by SaveFonts. A font found in its Fonts map is written as "#FontN"
        /// wherever a caller passes checkReference.
        /// </summary>
        private FontCollector _lfc;
        /// <summary>
        /// Style collector filled by SaveStyles. GetId gives the number used in "StyleN" ids and
        /// returns -1 for a style it did not collect, in which case no style reference is written.
        /// </summary>
        private StyleCollector _sc;
        /// <summary>
        /// Pattern collector filled by SavePatterns. It groups text, table, grid, flow, list and
        /// tree patterns and gives each one the number used in ids such as "Text2" or "Grid5".
        /// </summary>
        private PatternCollector _pc;
        /// <summary>
        /// Deflate compressor shared by attachment content and non-image resource data.
        /// </summary>
        private FlateCompressor _compressor;

        /// <summary>
        /// Only stores the report and creates the compressor. The writer and every collector field
        /// stay null until Write and the matching SaveReport step assign them.
        /// </summary>
        public Writer(Report report) {
            _report = report;
            _compressor = new FlateCompressor();
        }

        #region Write
        /// <summary>
        /// Configures the writer for tab-indented output, one tab per level, with double-quoted
        /// attributes. It then wraps everything SaveReport produces in one Report root element and
        /// flushes. The writer is flushed but not closed, so the caller still owns it and the
        /// stream beneath it.
        /// </summary>
        public void Write(XmlTextWriter writer) {
            _writer = writer;
            _writer.Formatting = Formatting.Indented;
            _writer.IndentChar = '\t';
            _writer.Indentation = 1;
            _writer.QuoteChar = '"';
            _writer.WriteStartDocument();
            _writer.WriteStartElement("Report");
            // SaveReport has to run between the root's start and end tags so every report part
            // becomes a child of Report.
            SaveReport();
            _writer.WriteEndElement();
            _writer.WriteEndDocument();
            _writer.Flush();
        }
        #endregion Write

        #region Check Default
        /// <summary>
        /// Text alignment counts as default for Left horizontally and Top vertically.
        /// SaveTextAlignmentAsAttribute then writes nothing, and Process(Text) writes the "Default"
        /// marker instead of a value when a pattern sets something else.
        /// </summary>
        private static bool CheckDefault(TextAlignment alignment) {
            if (alignment.Horizontal == Alignment.Left &&
                alignment.Vertical == Alignment.Top) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Paragraph indents count as default only when the first-line, left and right values are
        /// all zero. A nonzero first-line indent on its own is enough to make the indents
        /// non-default.
        /// </summary>
        private static bool CheckDefault(Infragistics.Documents.Report.Text.Indents indents) {
            if (indents.First == 0 &&
                indents.Left == 0 &&
                indents.Right == 0) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tabs count as default when no explicit tab stops exist and the default stop has offset
        /// 35 with a Spaces leader. SaveTextTabs and SaveTextTab use the same 35 and Spaces as
        /// their omission thresholds, so the three stay consistent.
        /// </summary>
        private static bool CheckDefault(Tabs tabs) {
            if (tabs.Content.Count == 0 &&
                tabs.Default.Offset == 35 &&
                tabs.Default.Leader == LeaderFormat.Spaces) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Bullets count as default only when all seven fields match. These include the BlackCircle
        /// type, the "{0})" template, the text default style compared with ==, an indent of 15 and
        /// zero glyph and offsets. Any other bullet type is therefore non-default whatever its
        /// template.
        /// </summary>
        private static bool CheckDefault(Bullets bullets) {
            if (bullets.Type == BulletType.BlackCircle &&
                bullets.Style == Infragistics.Documents.Report.Text.Text.DefaultStyle &&
                bullets.Template == "{0})" &&
                bullets.Glyph == 0 &&
                bullets.Indent == 15 &&
                bullets.OffsetX == 0 &&
                bullets.OffsetY == 0) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tree lines count as default when no pen is set. SaveTreeLinesAsAttribute then writes
        /// nothing.
        /// </summary>
        private static bool CheckDefault(Lines lines) {
            if (lines.Pen == null) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Content alignment counts as default for Left over Top, the combination
        /// SaveAlignmentAsAttribute leaves out.
        /// </summary>
        private static bool CheckDefault(ContentAlignment alignment) {
            if (alignment.Horizontal == Alignment.Left &&
                alignment.Vertical == Alignment.Top) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Borders count as default when the corners are default and every side either is absent or
        /// has a null pen. An absent side and a pen-less side are treated the same, and both let
        /// the Borders attribute or element be omitted.
        /// </summary>
        private static bool CheckDefault(Borders borders) {
            if (CheckDefault(borders.Corners)) {
                if (!borders.HasLeft || borders.Left.Pen == null) {
                    if (!borders.HasRight || borders.Right.Pen == null) {
                        if (!borders.HasTop || borders.Top.Pen == null) {
                            if (!borders.HasBottom || borders.Bottom.Pen == null) {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Corners count as default when each corner is either absent or has a null pen. Only the
        /// pens are examined here.
        /// </summary>
        private static bool CheckDefault(Corners corners) {
            if (!corners.HasTopLeft || corners.TopLeft.Pen == null) {
                if (!corners.HasTopRight || corners.TopRight.Pen == null) {
                    if (!corners.HasBottomLeft || corners.BottomLeft.Pen == null) {
                        if (!corners.HasBottomRight || corners.BottomRight.Pen == null) {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Four zero margins are the default. SaveMarginsAsAttribute then writes nothing, and
        /// comparisons against a section or pattern write the "Default" marker instead.
        /// </summary>
        private static bool CheckDefault(Margins margins) {
            if (margins.Left == 0 &&
                margins.Right == 0 &&
                margins.Top == 0 &&
                margins.Bottom == 0) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Horizontal margins count as default when left and right are both zero.
        /// </summary>
        private static bool CheckDefault(HorizontalMargins margins) {
            if (margins.Left == 0 &&
                margins.Right == 0) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Vertical margins count as default when top and bottom are both zero.
        /// </summary>
        private static bool CheckDefault(VerticalMargins margins) {
            if (margins.Top == 0 &&
                margins.Bottom == 0) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Four zero paddings are the default, handled the same way as margins.
        /// </summary>
        private static bool CheckDefault(Paddings paddings) {
            if (paddings.Left == 0 &&
                paddings.Right == 0 &&
                paddings.Top == 0 &&
                paddings.Bottom == 0) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Four zero box indents are the default, and SaveIndentsAsAttribute then writes nothing.
        /// </summary>
        private static bool CheckDefault(Infragistics.Documents.Report.Indents indents) {
            if (indents.Left == 0 &&
                indents.Right == 0 &&
                indents.Top == 0 &&
                indents.Bottom == 0) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A background counts as default when it has no brush, so nothing is painted behind the
        /// element.
        /// </summary>
        private static bool CheckDefault(Background background) {
            if (background.Brush == null) {
                return true;
            }
            return false;
        }
        #endregion Check Default

        #region Format
        /// <summary>
        /// Prefers the color's name and falls back to its hex form when Name is null. A null color
        /// yields null, which the string overload of SetAttribute then drops, so no attribute
        /// appears.
        /// </summary>
        private static string FormatColor(Infragistics.Documents.Graphics.Color color) {
            if (color == null) {
                return null;
            }
            string name = color.Name;
            if (name != null) {
                return name;
            }
            return color.ToHex();
        }

        /// <summary>
        /// Builds the compact pen text used inside Borders, Corners and Lines attributes. With
        /// optimize set, trailing defaults are dropped: a solid width-1 pen is just
        /// "&lt;color&gt;", a solid width-2 pen gives "&lt;color&gt;, 2", and any dashed pen gives
        /// "&lt;color&gt;, &lt;width&gt;, &lt;style&gt;", because the style sits after the width.
        /// Without optimize all three parts are always written, which callers need when they append
        /// a radius as a fourth item.
        /// </summary>
        private static string FormatPen(Infragistics.Documents.Graphics.Pen pen, bool optimize) {
            if (pen == null) {
                return null;
            }
            string result;
            if (optimize) {
                result = FormatColor(pen.Color);
                if (pen.Style != Infragistics.Documents.Graphics.DashStyle.Solid) {
                    result += ", " + pen.Width.ToString(Converter.NumberFormatInfo);
                    result += ", " + pen.Style;
                }
                else if (pen.Width != 1F) {
                    result += ", " + pen.Width.ToString(Converter.NumberFormatInfo);
                }
            }
            else {
                result = FormatColor(pen.Color) + ", " + pen.Width.ToString(Converter.NumberFormatInfo) + ", " + pen.Style;
            }
            return result;
        }

        /// <summary>
        /// Returns the "StyleN" id the style collector assigned, or null when the style was not
        /// collected.
        /// </summary>
        private string FormatStyle(Infragistics.Documents.Report.Text.Style style) {
            int id = _sc.GetId(style);
            if (id != -1) {
                return "Style" + id;
            }
            return null;
        }
        #endregion Format

        #region Save As Attribute
        /// <summary>
        /// Writes the shortest form that still identifies both axes. With Top vertical only the
        /// horizontal value is written, with Left horizontal only the vertical value, otherwise
        /// "Horizontal, Vertical". For example, Right over Top gives "Right", Left over Bottom
        /// gives "Bottom", and Right over Bottom gives "Right, Bottom". Left over Top writes
        /// nothing.
        /// </summary>
        private void SaveAlignmentAsAttribute(string name, ContentAlignment alignment) {
            if (CheckDefault(alignment)) {
                return;
            }
            string value;
            if (alignment.Vertical == Alignment.Top) {
                value = alignment.Horizontal.ToString();
            }
            else if (alignment.Horizontal == Alignment.Left) {
                value = alignment.Vertical.ToString();
            }
            else {
                value = alignment.Horizontal + ", " + alignment.Vertical;
            }
            SetAttribute(name, value);
        }

        /// <summary>
        /// Position values for elements placed in a panel are stored by the panel, keyed by the
        /// element, not on the element itself. Left, Top and Angle are read with 0 as fallback and
        /// written only when nonzero. An element with no panel writes none of them.
        /// </summary>
        private void SaveAttachedProperties(Element element) {
            if (element.Panel != null) {
                PropertyCollection pc = element.Panel.AttachedProperties[element];
                float left = pc.GetValue("Left", 0F);
                float top = pc.GetValue("Top", 0F);
                float angle = pc.GetValue("Angle", 0F);
                if (left != 0) {
                    SetAttribute("Left", left);
                }
                if (top != 0) {
                    SetAttribute("Top", top);
                }
                if (angle != 0) {
                    SetAttribute("Angle", angle);
                }
            }
        }

        /// <summary>
        /// Writes one attachment as an element whose text is the Base64 form of the deflated
        /// content. Name, MIME type and description are attributes and are dropped when null or
        /// empty.
        /// </summary>
        private void SaveAttachment(Infragistics.Documents.Report.Attachments.Attachment attachment) {
            _writer.WriteStartElement("Attachment");
            SetAttribute("Name", attachment.Name);
            SetAttribute("MimeType", attachment.MimeType);
            SetAttribute("Description", attachment.Description);
            // Rewinds the content so the whole stream is compressed even if it was read or written
            // to before.
            attachment.Content.Position = 0;
            MemoryStream stream = _compressor.Deflate(attachment.Content);
            byte[] buffer = stream.ToArray();
            _writer.WriteBase64(buffer, 0, buffer.Length);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Leaves out the Attachments container entirely when the report has none, rather than
        /// writing an empty element.
        /// </summary>
        private void SaveAttachments() {
            if (_report.Attachments.Count == 0) {
                return;
            }
            _writer.WriteStartElement("Attachments");
            foreach (Infragistics.Documents.Report.Attachments.Attachment attachment in _report.Attachments) {
                SaveAttachment(attachment);
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the background's brush as a child element named by tag, with checkReference set
        /// so a shared brush becomes a Reference attribute. A null brush writes nothing.
        /// </summary>
        private void SaveBackground(string tag, Background background) {
            SaveBrush(tag, background.Brush, true);
        }

        /// <summary>
        /// Returns true when nothing more is needed, because the background is default or its brush
        /// fit into a compact attribute. A false result tells the caller to call SaveBackground
        /// after its remaining attributes, because XmlWriter accepts attributes only before an
        /// element's child content.
        /// </summary>
        private bool SaveBackgroundAsAttribute(string name, Background background) {
            if (CheckDefault(background)) {
                return true;
            }
            return SaveBrushAsAttribute(name, background.Brush, true);
        }

        /// <summary>
        /// Writes each stop of a color blend as an Entry child with its color and offset, in the
        /// blend's own order. A reader can rebuild gradients with any number of stops from these
        /// entries.
        /// </summary>
        private void SaveBlend(Infragistics.Documents.Graphics.ColorBlend blend) {
            _writer.WriteStartElement("Blend");
            foreach (Infragistics.Documents.Graphics.ColorBlendEntry entry in blend) {
                SaveBlendEntry(entry);
            }
            _writer.WriteEndElement();
        }

        private void SaveBlendEntry(Infragistics.Documents.Graphics.ColorBlendEntry entry) {
            _writer.WriteStartElement("Entry");
            SetAttribute("Color", FormatColor(entry.Color));
            SetAttribute("Offset", entry.Position);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Writes only the Opened flag of each bookmark level, in level order. The cast to
        /// Bookmarks is needed to reach Levels. Nothing is emitted when there are no levels.
        /// </summary>
        private void SaveBookmarks() {
            BookmarkLevelCollection levels = ((Bookmarks)_report.Bookmarks).Levels;
            if (levels.Count == 0) {
                return;
            }
            _writer.WriteStartElement("Bookmarks");
            foreach (BookmarkLevel level in levels) {
                SaveLevel(level);
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Skips a side whose pen is null entirely, so a missing side element and a pen-less side
        /// mean the same thing. Otherwise the pen goes onto the side element, as a Reference when
        /// it is shared.
        /// </summary>
        private void SaveBorder(string tag, Border border) {
            if (border.Pen == null) {
                return;
            }
            _writer.WriteStartElement(tag);
            SavePen(border.Pen, true);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Element form of borders, used when SaveBordersAsAttribute could not express them.
        /// Corners are tried first as a compact Corners attribute because attributes must come
        /// before the side children. Only when that fails is a Corners child added after the four
        /// sides.
        /// </summary>
        private void SaveBorders(string tag, Borders borders) {
            _writer.WriteStartElement(tag);
            bool saved = SaveCornersAsAttribute("Corners", borders.Corners);
            if (borders.HasLeft) {
                SaveBorder("Left", borders.Left);
            }
            if (borders.HasRight) {
                SaveBorder("Right", borders.Right);
            }
            if (borders.HasTop) {
                SaveBorder("Top", borders.Top);
            }
            if (borders.HasBottom) {
                SaveBorder("Bottom", borders.Bottom);
            }
            if (!saved) {
                SaveCorners("Corners", borders.Corners);
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Succeeds only for uniform borders: all four sides present with the same non-null pen,
        /// and corners that are either default or all present with one radius and that same pen.
        /// For example, four sides and corners in one solid width-1 pen with radius 4 give
        /// "&lt;color&gt;, 1, Solid, 4". Any other combination writes nothing and returns false, so
        /// the caller falls back to SaveBorders.
        /// </summary>
        private bool SaveBordersAsAttribute(string name, Borders borders) {
            if (CheckDefault(borders)) {
                return true;
            }
            string str = null;
            if (borders.HasAll &&
                borders.Left.Pen != null &&
                borders.Left.Pen.Equals(borders.Right.Pen) &&
                borders.Left.Pen.Equals(borders.Top.Pen) &&
                borders.Left.Pen.Equals(borders.Bottom.Pen)) {
                Corners corners = borders.Corners;
                if (CheckDefault(corners)) {
                    str = FormatPen(borders.Left.Pen, true);
                }
                else if (corners.HasAll &&
                         corners.TopLeft.Radius == corners.TopRight.Radius &&
                         corners.TopLeft.Radius == corners.BottomLeft.Radius &&
                         corners.TopLeft.Radius == corners.BottomRight.Radius &&
                         borders.Left.Pen.Equals(corners.TopLeft.Pen) &&
                         borders.Left.Pen.Equals(corners.TopRight.Pen) &&
                         borders.Left.Pen.Equals(corners.BottomLeft.Pen) &&
                         borders.Left.Pen.Equals(corners.BottomRight.Pen)) {
                    // A zero radius adds nothing to the output, so the shorter optimized pen text
                    // is enough. A nonzero radius needs all three pen parts so that the radius is
                    // always the fourth item.
                    if (corners.TopLeft.Radius == 0F) {
                        str = FormatPen(borders.Left.Pen, true);
                    }
                    else {
                        str = FormatPen(borders.Left.Pen, false) + ", " + corners.TopLeft.Radius.ToString(Converter.NumberFormatInfo);
                    }
                }
            }
            if (str != null) {
                SetAttribute(name, str);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes a shared brush definition with its "BrushN" id. checkReference is false here;
        /// otherwise the brush would find itself in the collector and write a reference to its own
        /// id instead of its fields.
        /// </summary>
        private void SaveBrush(Infragistics.Documents.Graphics.Brush brush, int id) {
            _writer.WriteStartElement("Brush");
            SetAttribute("Id", "Brush" + id);
            SaveBrush(brush, false);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Wraps a brush in an element named by tag. A null brush produces no element at all, not
        /// an empty one.
        /// </summary>
        private void SaveBrush(string tag, Infragistics.Documents.Graphics.Brush brush, bool checkReference) {
            if (brush == null) {
                return;
            }
            _writer.WriteStartElement(tag);
            SaveBrush(brush, checkReference);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a brush's fields as attributes on the element already open, and adds a Blend
        /// child for gradients that need one. When checkReference is set and the brush is known to
        /// the brush collector, only a "#BrushN" Reference attribute is written and the fields are
        /// skipped.
        /// </summary>
        private void SaveBrush(Infragistics.Documents.Graphics.Brush brush, bool checkReference) {
            if (brush == null) {
                return;
            }
            if (checkReference && _lbc.Brushes.ContainsKey(brush)) {
                SetAttribute("Reference", "#Brush" + _lbc.Brushes[brush]);
                return;
            }
            // Type and Sealed come before the type-specific fields. Sealed is written for every
            // brush, whether true or false.
            SetAttribute("Type", brush.Type.ToString());
            SetAttribute("Sealed", brush.IsSealed);
            switch (brush.Type) {
                case Infragistics.Documents.Graphics.BrushType.SolidColor: {
                    Infragistics.Documents.Graphics.SolidColorBrush solidColorBrush = (Infragistics.Documents.Graphics.SolidColorBrush)brush;
                    SetAttribute("Color", FormatColor(solidColorBrush.Color));
                    break;
                }
                case Infragistics.Documents.Graphics.BrushType.Hatch: {
                    Infragistics.Documents.Graphics.HatchBrush hatchBrush = (Infragistics.Documents.Graphics.HatchBrush)brush;
                    SetAttribute("Style", hatchBrush.Style.ToString());
                    SetAttribute("ForeColor", FormatColor(hatchBrush.ForeColor));
                    SetAttribute("BackColor", FormatColor(hatchBrush.BackColor));
                    break;
                }
                // The angle is omitted at zero. A two-stop blend is written as StartColor and
                // EndColor attributes and does not record the two stops' offsets. Any other stop
                // count needs a Blend child, which records explicit offsets.
                case Infragistics.Documents.Graphics.BrushType.LinearGradient: {
                    Infragistics.Documents.Graphics.LinearGradientBrush linearGradientBrush = (Infragistics.Documents.Graphics.LinearGradientBrush)brush;
                    if (linearGradientBrush.Angle != 0) {
                        SetAttribute("Angle", linearGradientBrush.Angle);
                    }
                    if (linearGradientBrush.Blend.Count == 2) {
                        SetAttribute("StartColor", FormatColor(linearGradientBrush.Blend[0].Color));
                        SetAttribute("EndColor", FormatColor(linearGradientBrush.Blend[1].Color));
                    }
                    else {
                        SaveBlend(linearGradientBrush.Blend);
                    }
                    break;
                }
                // Direct gradients write their rectangle only when it is non-empty and their
                // transform only when it is not the identity. They always use a Blend child, even
                // for two stops.
                case Infragistics.Documents.Graphics.BrushType.LinearGradientDirect: {
                    Infragistics.Documents.Graphics.LinearGradientDirectBrush linearGradientDirectBrush = (Infragistics.Documents.Graphics.LinearGradientDirectBrush)brush;
                    SaveRectangleAsAttribute("Rectangle", linearGradientDirectBrush.Rectangle);
                    SaveMatrixAsAttribute("Transform", linearGradientDirectBrush.Transform);
                    SaveBlend(linearGradientDirectBrush.Blend);
                    break;
                }
                // Center and Focus are omitted at (0.5, 0.5), and each radius is omitted at 0.5.
                // The blend then follows the same two-stop rule as the linear gradient.
                case Infragistics.Documents.Graphics.BrushType.RadialGradient: {
                    Infragistics.Documents.Graphics.RadialGradientBrush radialGradientBrush = (Infragistics.Documents.Graphics.RadialGradientBrush)brush;
                    SetAttribute("Circular", radialGradientBrush.Circular);
                    if (radialGradientBrush.Angle != 0F) {
                        SetAttribute("Angle", radialGradientBrush.Angle);
                    }
                    SavePointAsAttribute("Center", radialGradientBrush.Center, 0.5F, 0.5F);
                    if (radialGradientBrush.RadiusX != 0.5F) {
                        SetAttribute("RadiusX", radialGradientBrush.RadiusX);
                    }
                    if (radialGradientBrush.RadiusY != 0.5F) {
                        SetAttribute("RadiusY", radialGradientBrush.RadiusY);
                    }
                    SavePointAsAttribute("Focus", radialGradientBrush.Focus, 0.5F, 0.5F);
                    if (radialGradientBrush.Blend.Count == 2) {
                        SetAttribute("StartColor", FormatColor(radialGradientBrush.Blend[0].Color));
                        SetAttribute("EndColor", FormatColor(radialGradientBrush.Blend[1].Color));
                    }
                    else {
                        SaveBlend(radialGradientBrush.Blend);
                    }
                    break;
                }
                // Like the radial case but with a transform and no angle. As with the direct
                // linear gradient, the blend is always written as a child.
                case Infragistics.Documents.Graphics.BrushType.RadialGradientDirect: {
                    Infragistics.Documents.Graphics.RadialGradientDirectBrush radialGradientDirectBrush = (Infragistics.Documents.Graphics.RadialGradientDirectBrush)brush;
                    SetAttribute("Circular", radialGradientDirectBrush.Circular);
                    SavePointAsAttribute("Center", radialGradientDirectBrush.Center, 0.5F, 0.5F);
                    if (radialGradientDirectBrush.RadiusX != 0.5F) {
                        SetAttribute("RadiusX", radialGradientDirectBrush.RadiusX);
                    }
                    if (radialGradientDirectBrush.RadiusY != 0.5F) {
                        SetAttribute("RadiusY", radialGradientDirectBrush.RadiusY);
                    }
                    SavePointAsAttribute("Focus", radialGradientDirectBrush.Focus, 0.5F, 0.5F);
                    SaveMatrixAsAttribute("Transform", radialGradientDirectBrush.Transform);
                    SaveBlend(radialGradientDirectBrush.Blend);
                    break;
                }
                // The image's Source, converter and compressor attributes come first. Transform
                // values are then written only when they differ from neutral settings: angle 0,
                // scale 1 on each axis, offset 0 on each axis.
                case Infragistics.Documents.Graphics.BrushType.Texture: {
                    Infragistics.Documents.Graphics.TextureBrush textureBrush = (Infragistics.Documents.Graphics.TextureBrush)brush;
                    SaveImage(textureBrush.Image);
                    if (textureBrush.Angle != 0) {
                        SetAttribute("Angle", textureBrush.Angle);
                    }
                    if (textureBrush.ScaleX != 1F) {
                        SetAttribute("ScaleX", textureBrush.ScaleX);
                    }
                    if (textureBrush.ScaleY != 1F) {
                        SetAttribute("ScaleY", textureBrush.ScaleY);
                    }
                    if (textureBrush.OffsetX != 0) {
                        SetAttribute("OffsetX", textureBrush.OffsetX);
                    }
                    if (textureBrush.OffsetY != 0) {
                        SetAttribute("OffsetY", textureBrush.OffsetY);
                    }
                    break;
                }
                // Direct texture brushes store their placement as a transform matrix, which is
                // written only when it is not the identity.
                case Infragistics.Documents.Graphics.BrushType.TextureDirect: {
                    Infragistics.Documents.Graphics.TextureDirectBrush textureDirectBrush = (Infragistics.Documents.Graphics.TextureDirectBrush)brush;
                    SaveImage(textureDirectBrush.Image);
                    SaveMatrixAsAttribute("Transform", textureDirectBrush.Transform);
                    break;
                }
            }
        }

        /// <summary>
        /// Tries to express a brush as one attribute value. A null brush and a shared brush,
        /// written as "#BrushN", both succeed. Only solid, hatch and two-stop linear-gradient
        /// brushes have a compact text form: "&lt;color&gt;,&lt;sealed&gt;",
        /// "&lt;style&gt;,&lt;fore&gt;,&lt;back&gt;,&lt;sealed&gt;" and "&lt;start&gt;,
        /// &lt;end&gt;[, &lt;angle&gt;],&lt;sealed&gt;". Every other brush returns false and leaves
        /// the caller to write a child element.
        /// </summary>
        private bool SaveBrushAsAttribute(string name, Infragistics.Documents.Graphics.Brush brush, bool checkReference) {
            if (brush == null) {
                return true;
            }
            if (checkReference && _lbc.Brushes.ContainsKey(brush)) {
                SetAttribute(name, "#Brush" + _lbc.Brushes[brush]);
                return true;
            }
            string str = null;
            switch (brush.Type) {
                case Infragistics.Documents.Graphics.BrushType.SolidColor: {
                    Infragistics.Documents.Graphics.SolidColorBrush solidColorBrush = (Infragistics.Documents.Graphics.SolidColorBrush)brush;
                    // The Sealed flag goes last as the bool's text, "True" or "False", after the
                    // color.
                    str = string.Format("{0},{1}", FormatColor(solidColorBrush.Color), solidColorBrush.IsSealed);
                    break;
                }
                case Infragistics.Documents.Graphics.BrushType.Hatch: {
                    Infragistics.Documents.Graphics.HatchBrush hatchBrush = (Infragistics.Documents.Graphics.HatchBrush)brush;
                    str = string.Format("{0},{1},{2},{3}", hatchBrush.Style, FormatColor(hatchBrush.ForeColor), FormatColor(hatchBrush.BackColor), hatchBrush.IsSealed);
                    break;
                }
                case Infragistics.Documents.Graphics.BrushType.LinearGradient: {
                    Infragistics.Documents.Graphics.LinearGradientBrush linearGradientBrush = (Infragistics.Documents.Graphics.LinearGradientBrush)brush;
                    // A linear gradient with any stop count other than two leaves str null and so
                    // returns false, because its offsets need a Blend child.
                    if (linearGradientBrush.Blend.Count == 2) {
                        str = FormatColor(linearGradientBrush.Blend[0].Color) + ", " + FormatColor(linearGradientBrush.Blend[1].Color);
                        if (linearGradientBrush.Angle != 0) {
                            str += ", " + linearGradientBrush.Angle.ToString(Converter.NumberFormatInfo);
                        }
                        str += "," + linearGradientBrush.IsSealed;
                    }
                    break;
                }
            }
            if (str == null) {
                return false;
            }
            SetAttribute(name, str);
            return true;
        }

        /// <summary>
        /// Collects every brush the report shares, writes their definitions under Brushes, and
        /// leaves the collector in _lbc for all later brush writes. It must run before styles,
        /// patterns and sections, which test _lbc for references.
        /// </summary>
        private void SaveBrushes() {
            _lbc = new BrushCollector();
            _report.Process(_lbc);
            if (_lbc.Brushes.Count == 0) {
                return;
            }
            _writer.WriteStartElement("Brushes");
            foreach (KeyValuePair<Infragistics.Documents.Graphics.Brush, int> pair in _lbc.Brushes) {
                SaveBrush(pair.Key, pair.Value);
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Skips a corner that has neither pen nor radius. The pen is written with checkReference,
        /// so a shared pen becomes a Reference attribute, and Radius follows only when nonzero.
        /// </summary>
        private void SaveCorner(string tag, Corner corner) {
            if (corner.Pen == null && corner.Radius == 0) {
                return;
            }
            _writer.WriteStartElement(tag);
            SavePen(corner.Pen, true);
            if (corner.Radius != 0F) {
                SetAttribute("Radius", corner.Radius);
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Writes each corner whose flag is set as a child element. Corners whose flag is false, or
        /// that SaveCorner finds empty, produce nothing.
        /// </summary>
        private void SaveCorners(string tag, Corners corners) {
            _writer.WriteStartElement(tag);
            if (corners.HasTopLeft) {
                SaveCorner("TopLeft", corners.TopLeft);
            }
            if (corners.HasTopRight) {
                SaveCorner("TopRight", corners.TopRight);
            }
            if (corners.HasBottomLeft) {
                SaveCorner("BottomLeft", corners.BottomLeft);
            }
            if (corners.HasBottomRight) {
                SaveCorner("BottomRight", corners.BottomRight);
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Succeeds for default corners, or for four present corners that share one non-null pen
        /// and one radius. Radius 0 gives the optimized pen text; otherwise the full pen text plus
        /// the radius is written. For example, a dashed width-2 pen with radius 3 gives
        /// "&lt;color&gt;, 2, &lt;style&gt;, 3".
        /// </summary>
        private bool SaveCornersAsAttribute(string name, Corners corners) {
            if (CheckDefault(corners)) {
                return true;
            }
            string str = null;
            if (corners.HasAll &&
                corners.TopLeft.Pen != null &&
                corners.TopLeft.Radius == corners.TopRight.Radius &&
                corners.TopLeft.Radius == corners.BottomLeft.Radius &&
                corners.TopLeft.Radius == corners.BottomRight.Radius &&
                corners.TopLeft.Pen.Equals(corners.TopRight.Pen) &&
                corners.TopLeft.Pen.Equals(corners.BottomLeft.Pen) &&
                corners.TopLeft.Pen.Equals(corners.BottomRight.Pen)) {
                if (corners.TopLeft.Radius == 0F) {
                    str = FormatPen(corners.TopLeft.Pen, true);
                }
                else {
                    str = FormatPen(corners.TopLeft.Pen, false) + ", " + corners.TopLeft.Radius.ToString(Converter.NumberFormatInfo);
                }
            }
            if (str != null) {
                SetAttribute(name, str);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the Encryptor element only when an owner or user password is set or the
        /// permissions are restricted. With none of these the element is left out, and the cast to
        /// Permissions is needed to call Restricted.
        /// </summary>
        private void SaveEncryptor(IEncryptor encryptor) {
            if (encryptor.Password.Owner != null ||
                encryptor.Password.User != null ||
                ((Permissions)encryptor.Permissions).Restricted()) {
                _writer.WriteStartElement("Encryptor");
                SetAttribute("Cipher", encryptor.Cipher.ToString());
                SavePassword(encryptor.Password);
                SavePermissions(encryptor.Permissions);
                _writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Column part of a flow pattern. Compact attribute forms come first, then Borders and
        /// Background children for whatever did not fit into an attribute.
        /// </summary>
        private void SaveFlowColumnPattern(ColumnPattern column) {
            _writer.WriteStartElement("Column");
            SaveAlignmentAsAttribute("Alignment", column.Alignment);
            bool bordersSaved = SaveBordersAsAttribute("Borders", column.Borders);
            SaveMarginsAsAttribute("Margins", column.Margins);
            SavePaddingsAsAttribute("Paddings", column.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", column.Background);
            if (!bordersSaved) {
                SaveBorders("Borders", column.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", column.Background);
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a shared font definition with its "FontN" id. checkReference is false so the
        /// definition is not replaced by a reference to itself, and Normal is passed so no variant
        /// flag is written on the definition.
        /// </summary>
        private void SaveFont(Infragistics.Documents.Graphics.Font font, int id) {
            _writer.WriteStartElement("Font");
            SetAttribute("Id", "Font" + id);
            SaveFont(font, FontVariant.Normal, false);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Wraps font attributes in an element named by tag. A null font writes no element.
        /// </summary>
        private void SaveFont(string tag, Infragistics.Documents.Graphics.Font font, FontVariant fontVariant, bool checkReference) {
            if (font == null) {
                return;
            }
            _writer.WriteStartElement(tag);
            SaveFont(font, fontVariant, checkReference);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the font's source, name, size, each set style flag and the variant flag on the
        /// open element. When checkReference is set and the font is known to the font collector,
        /// only a "#FontN" Reference attribute is written. False flags are omitted, and at most one
        /// variant attribute appears because fontVariant holds a single value.
        /// </summary>
        private void SaveFont(Infragistics.Documents.Graphics.Font font, FontVariant fontVariant, bool checkReference) {
            if (font == null) {
                return;
            }
            if (checkReference && _lfc.Fonts.ContainsKey(font)) {
                SetAttribute("Reference", "#Font" + _lfc.Fonts[font]);
                return;
            }
            SaveFont(font);
            SetAttribute("Name", font.Name);
            SetAttribute("Size", font.Size);
            if (font.Bold) {
                SetAttribute("Bold", true);
            }
            if (font.Italic) {
                SetAttribute("Italic", true);
            }
            if (font.Strikeout) {
                SetAttribute("Strikeout", true);
            }
            if (font.DoubleStrikeout) {
                SetAttribute("DoubleStrikeout", true);
            }
            if (font.Underline) {
                SetAttribute("Underline", true);
            }
            if (font.DoubleUnderline) {
                SetAttribute("DoubleUnderline", true);
            }
            if (fontVariant == FontVariant.Subscript) {
                SetAttribute("Subscript", true);
            }
            if (fontVariant == FontVariant.Superscript) {
                SetAttribute("Superscript", true);
            }
            if (fontVariant == FontVariant.AllCaps) {
                SetAttribute("AllCaps", true);
            }
            if (fontVariant == FontVariant.SmallCaps) {
                SetAttribute("SmallCaps", true);
            }
            if (font.Preferences.Subset) {
                SetAttribute("Subset", true);
            }
        }

        /// <summary>
        /// Writes where the font data comes from. An embedded font points at its resource as
        /// "#FontN", and nothing is written if the resource collector has no entry for it. Other
        /// fonts write their location, which is dropped when null or empty. Sealed is written in
        /// both cases.
        /// </summary>
        private void SaveFont(Infragistics.Documents.Graphics.Font font) {
            if (font == null) {
                return;
            }
            if (font.Preferences.Embed) {
                Resource resource = _rc.GetResource(font);
                if (resource != null) {
                    SetAttribute("Source", "#Font" + resource.Id);
                }
            }
            else {
                SetAttribute("Source", font.Preferences.Location);
            }
            SetAttribute("Sealed", font.IsSealed);
        }

        /// <summary>
        /// Tries the compact "Name, Size[, flags...]" form, for example "&lt;name&gt;, 12, Bold,
        /// Italic, Sealed". An embedded font, or one with a location, returns false because its
        /// Source value has no slot in that string; the caller then writes a Font element instead.
        /// </summary>
        private bool SaveFontAsAttribute(string name, Infragistics.Documents.Graphics.Font font, FontVariant fontVariant, bool checkReference) {
            if (font == null) {
                return true;
            }
            if (checkReference && _lfc.Fonts.ContainsKey(font)) {
                SetAttribute(name, "#Font" + _lfc.Fonts[font]);
                return true;
            }
            if (font.Preferences.Embed || font.Preferences.Location != null) {
                return false;
            }
            string str = font.Name + ", ";
            str += font.Size.ToString(Converter.NumberFormatInfo);
            if (font.Bold) {
                str += ", Bold";
            }
            if (font.Italic) {
                str += ", Italic";
            }
            if (font.Strikeout) {
                str += ", Strikeout";
            }
            if (font.DoubleStrikeout) {
                str += ", DoubleStrikeout";
            }
            if (font.Underline) {
                str += ", Underline";
            }
            if (font.DoubleUnderline) {
                str += ", DoubleUnderline";
            }
            if (fontVariant == FontVariant.Subscript) {
                str += ", Subscript";
            }
            if (fontVariant == FontVariant.Superscript) {
                str += ", Superscript";
            }
            if (fontVariant == FontVariant.AllCaps) {
                str += ", AllCaps";
            }
            if (fontVariant == FontVariant.SmallCaps) {
                str += ", SmallCaps";
            }
            if (font.IsSealed) {
                str += ", Sealed";
            }
            SetAttribute(name, str);
            return true;
        }

        /// <summary>
        /// Collects shared fonts into _lfc and writes their definitions. This runs after
        /// SaveResources because embedded fonts look up their resource in _rc.
        /// </summary>
        private void SaveFonts() {
            _lfc = new FontCollector();
            _report.Process(_lfc);
            if (_lfc.Fonts.Count == 0) {
                return;
            }
            _writer.WriteStartElement("Fonts");
            foreach (KeyValuePair<Infragistics.Documents.Graphics.Font, int> pair in _lfc.Fonts) {
                SaveFont(pair.Key, pair.Value);
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Cell part of grid patterns. Unlike table cell patterns it carries no margins, only
        /// alignment, borders, paddings and background.
        /// </summary>
        private void SaveGridCellPattern(GridCellPattern cell) {
            _writer.WriteStartElement("Cell");
            SaveAlignmentAsAttribute("Alignment", cell.Alignment);
            bool bordersSaved = SaveBordersAsAttribute("Borders", cell.Borders);
            SavePaddingsAsAttribute("Paddings", cell.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", cell.Background);
            if (!bordersSaved) {
                SaveBorders("Borders", cell.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", cell.Background);
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Grid column patterns carry only left and right margins.
        /// </summary>
        private void SaveGridColumnPattern(GridColumnPattern column) {
            _writer.WriteStartElement("Column");
            SaveHorizontalMarginsAsAttribute("Margins", column.Margins);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Divider part of a grid pattern. Inner is written only when true, then vertical margins,
        /// then the nested cell pattern as a child.
        /// </summary>
        private void SaveGridDividerPattern(GridDividerPattern divider) {
            _writer.WriteStartElement("Divider");
            if (divider.Inner) {
                SetAttribute("Inner", true);
            }
            SaveVerticalMarginsAsAttribute("Margins", divider.Margins);
            SaveGridCellPattern(divider.Cell);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Footer part of a grid pattern. Repeat is written only when true, then vertical margins,
        /// then the cell pattern.
        /// </summary>
        private void SaveGridFooterPattern(GridFooterPattern footer) {
            _writer.WriteStartElement("Footer");
            if (footer.Repeat) {
                SetAttribute("Repeat", true);
            }
            SaveVerticalMarginsAsAttribute("Margins", footer.Margins);
            SaveGridCellPattern(footer.Cell);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Header part of a grid pattern, laid out the same way as the footer.
        /// </summary>
        private void SaveGridHeaderPattern(GridHeaderPattern header) {
            _writer.WriteStartElement("Header");
            if (header.Repeat) {
                SetAttribute("Repeat", true);
            }
            SaveVerticalMarginsAsAttribute("Margins", header.Margins);
            SaveGridCellPattern(header.Cell);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Row part of a grid pattern: vertical margins and the cell pattern.
        /// </summary>
        private void SaveGridRowPattern(GridRowPattern row) {
            _writer.WriteStartElement("Row");
            SaveVerticalMarginsAsAttribute("Margins", row.Margins);
            SaveGridCellPattern(row.Cell);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Encodes a height as one Height attribute: a fixed number, a percentage such as "50%", or
        /// "50% [20, 200]" when a min/max constraint exists, or the words "Max" or "Auto". Callers
        /// usually skip Auto heights, which they treat as the default.
        /// </summary>
        private void SaveHeight(Height height) {
            switch (height.Type) {
                case HeightType.Fixed:
                    SetAttribute("Height", ((FixedHeight)height).Value);
                    break;
                case HeightType.Relative: {
                    RelativeHeight relativeHeight = (RelativeHeight)height;
                    if (relativeHeight.Constraint != null) {
                        SetAttribute("Height", relativeHeight.Value.ToString(Converter.NumberFormatInfo) + "% [" + relativeHeight.Constraint.Min.ToString(Converter.NumberFormatInfo) + ", " + relativeHeight.Constraint.Max.ToString(Converter.NumberFormatInfo) + "]");
                    }
                    else {
                        SetAttribute("Height", relativeHeight.Value.ToString(Converter.NumberFormatInfo) + "%");
                    }
                    break;
                }
                case HeightType.Max:
                    SetAttribute("Height", "Max");
                    break;
                case HeightType.Auto:
                    SetAttribute("Height", "Auto");
                    break;
            }
        }

        /// <summary>
        /// Writes one number when left and right match, for example "6"; otherwise it writes "left,
        /// right". Both zero writes nothing.
        /// </summary>
        private void SaveHorizontalMarginsAsAttribute(string name, HorizontalMargins margins) {
            if (CheckDefault(margins)) {
                return;
            }
            string str;
            if (margins.Left == margins.Right) {
                str = margins.Left.ToString(Converter.NumberFormatInfo);
            }
            else {
                str = margins.Left.ToString(Converter.NumberFormatInfo) + ", " + margins.Right.ToString(Converter.NumberFormatInfo);
            }
            SetAttribute(name, str);
        }

        /// <summary>
        /// Writes an image's Source, color converter and compressor onto the open element. Embedded
        /// images reference their resource as "#ImageN", and others use their location. RGB
        /// conversion is omitted as the default, and BW writes "BW, &lt;level&gt;, &lt;invert&gt;".
        /// </summary>
        private void SaveImage(Infragistics.Documents.Graphics.Image image) {
            if (image == null) {
                return;
            }
            if (image.Preferences.Embed) {
                Resource resource = _rc.GetResource(image);
                if (resource != null) {
                    SetAttribute("Source", "#Image" + resource.Id);
                }
            }
            else {
                SetAttribute("Source", image.Preferences.Location);
            }
            switch (image.Preferences.Converter.Type) {
                case Infragistics.Documents.Graphics.ConverterType.RGB:
                    break;
                case Infragistics.Documents.Graphics.ConverterType.Grey:
                    SetAttribute("Converter", "Grey");
                    break;
                case Infragistics.Documents.Graphics.ConverterType.BW: {
                    Infragistics.Documents.Graphics.BWImageConverter converter = (Infragistics.Documents.Graphics.BWImageConverter)image.Preferences.Converter;
                    SetAttribute("Converter", "BW, " + converter.Level + ", " + converter.Invert);
                    break;
                }
            }
            // JPEG is written only when its quality differs from 75, for example "JPEG, 90". Flate
            // is named whenever it is used, since it has no parameter to compare.
            switch (image.Preferences.Compressor.Type) {
                case Infragistics.Documents.Graphics.CompressorType.JPEG: {
                    Infragistics.Documents.Graphics.JPEGCompressor compressor = (Infragistics.Documents.Graphics.JPEGCompressor)image.Preferences.Compressor;
                    if (compressor.Quality != 75) {
                        SetAttribute("Compressor", "JPEG, " + compressor.Quality);
                    }
                    break;
                }
                case Infragistics.Documents.Graphics.CompressorType.Flate:
                    SetAttribute("Compressor", "Flate");
                    break;
            }
        }

        /// <summary>
        /// Packs four indents into the shortest positional form. It writes one value when all four
        /// are equal, "horizontal, vertical" when left equals right and top equals bottom, and
        /// "left, right, top, bottom" otherwise. For example, left 4, right 4, top 2, bottom 2
        /// gives "4, 2".
        /// </summary>
        private void SaveIndentsAsAttribute(string name, Infragistics.Documents.Report.Indents indents) {
            if (CheckDefault(indents)) {
                return;
            }
            string str;
            if (indents.Left == indents.Right &&
                indents.Top == indents.Bottom) {
                if (indents.Left == indents.Top) {
                    str = indents.Left.ToString(Converter.NumberFormatInfo);
                }
                else {
                    str = indents.Left.ToString(Converter.NumberFormatInfo) + ", " + indents.Top.ToString(Converter.NumberFormatInfo);
                }
            }
            else {
                str = indents.Left.ToString(Converter.NumberFormatInfo) + ", " + indents.Right.ToString(Converter.NumberFormatInfo) + ", " + indents.Top.ToString(Converter.NumberFormatInfo) + ", " + indents.Bottom.ToString(Converter.NumberFormatInfo);
            }
            SetAttribute(name, str);
        }

        /// <summary>
        /// Alphabet settings of an index: the style reference, alignment (omitted at Center) and
        /// indents.
        /// </summary>
        private void SaveIndexAlphabet(IAlphabet alphabet) {
            _writer.WriteStartElement("Alphabet");
            SetAttribute("Style", alphabet.Style);
            if (alphabet.Alignment != AlphabetAlignment.Center) {
                SetAttribute("Alignment", alphabet.Alignment.ToString());
            }
            SaveIndentsAsAttribute("Indents", alphabet.Indents);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// One index level: its style reference and indents.
        /// </summary>
        private void SaveIndexLevel(IndexLevel level) {
            _writer.WriteStartElement("Level");
            SetAttribute("Style", level.Style);
            SaveIndentsAsAttribute("Indents", level.Indents);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Writes document properties as attributes; null or empty strings disappear through
        /// SetAttribute. Created is always written and Modified only when it differs from Created.
        /// Custom properties follow as Property children, which needs the cast to the concrete Info
        /// class.
        /// </summary>
        private void SaveInfo() {
            IInfo info = _report.Info;
            _writer.WriteStartElement("Info");
            SetAttribute("Title", info.Title);
            SetAttribute("Subject", info.Subject);
            SetAttribute("Author", info.Author);
            SetAttribute("Manager", info.Manager);
            SetAttribute("Company", info.Company);
            SetAttribute("Creator", info.Creator);
            SetAttribute("Copyright", info.Copyright);
            SetAttribute("Category", info.Category);
            SetAttribute("Keywords", info.Keywords);
            SetAttribute("Comments", info.Comments);
            SetAttribute("Created", info.Created);
            if (!info.Modified.Equals(info.Created)) {
                SetAttribute("Modified", info.Modified);
            }
            foreach (KeyValuePair<string, string> property in ((Info)info).Properties) {
                SaveInfoProperty(property);
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// PDF-specific info. AuthorType and ShowCreator are written whatever their values.
        /// </summary>
        private void SaveInfo(IPdfInfo info) {
            _writer.WriteStartElement("Info");
            SetAttribute("AuthorType", info.AuthorType.ToString());
            SetAttribute("ShowCreator", info.ShowCreator);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// XPS-specific info: only the creator type.
        /// </summary>
        private void SaveInfo(IXpsInfo info) {
            _writer.WriteStartElement("Info");
            SetAttribute("CreatorType", info.CreatorType.ToString());
            _writer.WriteEndElement();
        }

        /// <summary>
        /// One custom document property as a name/value pair. An empty value drops the Value
        /// attribute but keeps the element.
        /// </summary>
        private void SaveInfoProperty(KeyValuePair<string, string> property) {
            _writer.WriteStartElement("Property");
            SetAttribute("Name", property.Key);
            SetAttribute("Value", property.Value);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Each bookmark level contributes only its Opened flag, written as True or False.
        /// </summary>
        private void SaveLevel(BookmarkLevel level) {
            _writer.WriteStartElement("Level");
            SetAttribute("Opened", level.Opened);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Section-level line numbering. First is omitted at 1 and the offsets at 0, while Continue
        /// is written whether true or false.
        /// </summary>
        private void SaveLineNumbering(SectionLineNumbering ln) {
            _writer.WriteStartElement("LineNumbering");
            SetAttribute("Style", ln.Style);
            if (ln.First != 1) {
                SetAttribute("First", ln.First);
            }
            SetAttribute("Continue", ln.Continue);
            if (ln.OffsetX != 0) {
                SetAttribute("OffsetX", ln.OffsetX);
            }
            if (ln.OffsetY != 0) {
                SetAttribute("OffsetY", ln.OffsetY);
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Element form of bullets, used when the compact attribute cannot hold them. Each field is
        /// compared with its own default, and the template default depends on the type: "{0}." for
        /// Decimal and "{0})" for every other type.
        /// </summary>
        private void SaveListBullets(string tag, Bullets bullets) {
            _writer.WriteStartElement(tag);
            if (bullets.Type != BulletType.BlackCircle) {
                SetAttribute("Type", bullets.Type.ToString());
            }
            SetAttribute("Style", bullets.Style);
            if (bullets.Type == BulletType.Decimal) {
                if (bullets.Template != "{0}.") {
                    SetAttribute("Template", bullets.Template);
                }
            }
            else {
                if (bullets.Template != "{0})") {
                    SetAttribute("Template", bullets.Template);
                }
            }
            if (bullets.Glyph != 0) {
                SetAttribute("Glyph", bullets.Glyph);
            }
            if (bullets.Indent != 15F) {
                SetAttribute("Indent", bullets.Indent);
            }
            if (bullets.OffsetX != 0) {
                SetAttribute("OffsetX", bullets.OffsetX);
            }
            if (bullets.OffsetY != 0) {
                SetAttribute("OffsetY", bullets.OffsetY);
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the compact bullets text "Type, StyleN[, indent]". For example, a Decimal list
        /// using style 2 with indent 20 gives "Decimal, Style2, 20", and with indent 15 just
        /// "Decimal, Style2". It returns false when the template is not the type's usual one or
        /// when glyph or offsets are set, since the compact form has no slot for them.
        /// </summary>
        private bool SaveListBulletsAsAttribute(string name, Bullets bullets) {
            if (CheckDefault(bullets)) {
                return true;
            }
            if (bullets.Type == BulletType.Decimal) {
                if (bullets.Template != "{0}.") {
                    return false;
                }
            }
            else {
                if (bullets.Template != "{0})") {
                    return false;
                }
            }
            string str = null;
            if (bullets.Glyph == 0 &&
                bullets.OffsetX == 0 &&
                bullets.OffsetY == 0) {
                if (bullets.Indent != 15F) {
                    str = bullets.Type + ", " + FormatStyle(bullets.Style) + ", " + bullets.Indent.ToString(Converter.NumberFormatInfo);
                }
                else {
                    str = bullets.Type + ", " + FormatStyle(bullets.Style);
                }
            }
            if (str != null) {
                SetAttribute(name, str);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes six comma-separated numbers in the order M11, M12, M21, M22, OffsetX, OffsetY. An
        /// identity matrix writes nothing, which a reader can take as no transform.
        /// </summary>
        private void SaveMatrixAsAttribute(string name, Infragistics.Documents.Graphics.Matrix matrix) {
            if (!matrix.IsIdentity) {
                string value = matrix.M11.ToString(Converter.NumberFormatInfo) + ", ";
                value += matrix.M12.ToString(Converter.NumberFormatInfo) + ", ";
                value += matrix.M21.ToString(Converter.NumberFormatInfo) + ", ";
                value += matrix.M22.ToString(Converter.NumberFormatInfo) + ", ";
                value += matrix.OffsetX.ToString(Converter.NumberFormatInfo) + ", ";
                value += matrix.OffsetY.ToString(Converter.NumberFormatInfo);
                SetAttribute(name, value);
            }
        }

        /// <summary>
        /// Same Source rule as images and fonts: an embedded metafile references its resource as
        /// "#MetafileN", otherwise its location is written.
        /// </summary>
        private void SaveMetafile(Infragistics.Documents.Graphics.Metafile metafile) {
            if (metafile == null) {
                return;
            }
            if (metafile.Preferences.Embed) {
                Resource resource = _rc.GetResource(metafile);
                if (resource != null) {
                    SetAttribute("Source", "#Metafile" + resource.Id);
                }
            }
            else {
                SetAttribute("Source", metafile.Preferences.Location);
            }
        }

        /// <summary>
        /// Uses the same positional packing as margins and indents. For example, left 2, right 2,
        /// top 8, bottom 8 gives "2, 8", and left 1, right 2, top 3, bottom 4 gives "1, 2, 3, 4".
        /// </summary>
        private void SavePaddingsAsAttribute(string name, Paddings paddings) {
            if (CheckDefault(paddings)) {
                return;
            }
            string str;
            if (paddings.Left == paddings.Right &&
                paddings.Top == paddings.Bottom) {
                if (paddings.Left == paddings.Top) {
                    str = paddings.Left.ToString(Converter.NumberFormatInfo);
                }
                else {
                    str = paddings.Left.ToString(Converter.NumberFormatInfo) + ", " + paddings.Top.ToString(Converter.NumberFormatInfo);
                }
            }
            else {
                str = paddings.Left.ToString(Converter.NumberFormatInfo) + ", " + paddings.Right.ToString(Converter.NumberFormatInfo) + ", " + paddings.Top.ToString(Converter.NumberFormatInfo) + ", " + paddings.Bottom.ToString(Converter.NumberFormatInfo);
            }
            SetAttribute(name, str);
        }

        /// <summary>
        /// Section page numbering. Style is always referenced, Template is written when set, and
        /// Decimal format, first number 1 and zero offsets are omitted. Continue and SkipFirst are
        /// written whatever their values.
        /// </summary>
        private void SavePageNumbering(PageNumbering pn) {
            _writer.WriteStartElement("PageNumbering");
            SetAttribute("Style", pn.Style);
            if (pn.Template != null) {
                SetAttribute("Template", pn.Template);
            }
            if (pn.Format != PageNumberFormat.Decimal) {
                SetAttribute("Format", pn.Format.ToString());
            }
            SavePageNumberAlignmentAsAttribute("Alignment", pn.Alignment);
            if (pn.First != 1) {
                SetAttribute("First", pn.First);
            }
            SetAttribute("Continue", pn.Continue);
            SetAttribute("SkipFirst", pn.SkipFirst);
            if (pn.OffsetX != 0) {
                SetAttribute("OffsetX", pn.OffsetX);
            }
            if (pn.OffsetY != 0) {
                SetAttribute("OffsetY", pn.OffsetY);
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// For page numbers the omitted default is Right over Bottom, not Left over Top. With
        /// Bottom vertical only the horizontal value is written, for example "Left"; otherwise both
        /// are written, for example "Right, Top".
        /// </summary>
        private void SavePageNumberAlignmentAsAttribute(string name, PageNumberAlignment alignment) {
            if (alignment.Horizontal == Alignment.Right && alignment.Vertical == Alignment.Bottom) {
                return;
            }
            string str;
            if (alignment.Vertical == Alignment.Bottom) {
                str = alignment.Horizontal.ToString();
            }
            else {
                str = alignment.Horizontal + ", " + alignment.Vertical;
            }
            SetAttribute(name, str);
        }

        /// <summary>
        /// Uses the page size's name when it has one, otherwise its ToString form, so custom sizes
        /// are still written.
        /// </summary>
        private void SavePageSizeAsAttribute(string name, PageSize pageSize) {
            string pageSizeName = pageSize.Name;
            if (pageSizeName != null) {
                SetAttribute(name, pageSizeName);
            }
            else {
                SetAttribute(name, pageSize.ToString());
            }
        }

        /// <summary>
        /// Owner and User are dropped when null or empty. An encryptor that only restricts
        /// permissions therefore writes an empty Password element.
        /// </summary>
        private void SavePassword(IPassword password) {
            _writer.WriteStartElement("Password");
            SetAttribute("Owner", password.Owner);
            SetAttribute("User", password.User);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a shared text pattern with its "TextN" id. All compact attributes are attempted
        /// first, and the Tabs, Borders and Background children are written afterwards, because no
        /// attribute may follow a child element.
        /// </summary>
        private void SavePattern(TextPattern pattern, int id) {
            _writer.WriteStartElement("Text");
            SetAttribute("Id", "Text" + id);
            SetAttribute("Style", pattern.Style);
            if (pattern.Heading != TextHeading.Normal) {
                SetAttribute("Heading", pattern.Heading.ToString());
            }
            if (pattern.Interval != 0F) {
                SetAttribute("Interval", pattern.Interval);
            }
            SaveTextAlignmentAsAttribute("Alignment", pattern.Alignment);
            SaveTextIndentsAsAttribute("Indents", pattern.Indents);
            bool tabsSaved = SaveTextTabsAsAttribute("Tabs", pattern.Tabs);
            bool bordersSaved = SaveBordersAsAttribute("Borders", pattern.Borders);
            SaveMarginsAsAttribute("Margins", pattern.Margins);
            SavePaddingsAsAttribute("Paddings", pattern.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", pattern.Background);
            if (!tabsSaved) {
                SaveTextTabs("Tabs", pattern.Tabs);
            }
            if (!bordersSaved) {
                SaveBorders("Borders", pattern.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", pattern.Background);
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Shared table pattern with its "TableN" id. After the frame attributes and children come
        /// the header, footer, divider and row patterns as children, in that fixed order.
        /// </summary>
        private void SavePattern(TablePattern pattern, int id) {
            _writer.WriteStartElement("Table");
            SetAttribute("Id", "Table" + id);
            bool bordersSaved = SaveBordersAsAttribute("Borders", pattern.Borders);
            SaveMarginsAsAttribute("Margins", pattern.Margins);
            SavePaddingsAsAttribute("Paddings", pattern.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", pattern.Background);
            if (!bordersSaved) {
                SaveBorders("Borders", pattern.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", pattern.Background);
            }
            SaveTableHeaderPattern(pattern.Header);
            SaveTableFooterPattern(pattern.Footer);
            SaveTableDividerPattern(pattern.Divider);
            SaveTableRowPattern(pattern.Row);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Shared grid pattern with its "GridN" id. The column pattern comes first, then header,
        /// footer, divider and row.
        /// </summary>
        private void SavePattern(GridPattern pattern, int id) {
            _writer.WriteStartElement("Grid");
            SetAttribute("Id", "Grid" + id);
            bool bordersSaved = SaveBordersAsAttribute("Borders", pattern.Borders);
            SaveMarginsAsAttribute("Margins", pattern.Margins);
            SavePaddingsAsAttribute("Paddings", pattern.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", pattern.Background);
            if (!bordersSaved) {
                SaveBorders("Borders", pattern.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", pattern.Background);
            }
            SaveGridColumnPattern(pattern.Column);
            SaveGridHeaderPattern(pattern.Header);
            SaveGridFooterPattern(pattern.Footer);
            SaveGridDividerPattern(pattern.Divider);
            SaveGridRowPattern(pattern.Row);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Shared flow pattern with its "FlowN" id. The frame is followed by the column pattern.
        /// </summary>
        private void SavePattern(FlowPattern pattern, int id) {
            _writer.WriteStartElement("Flow");
            SetAttribute("Id", "Flow" + id);
            SaveAlignmentAsAttribute("Alignment", pattern.Alignment);
            bool bordersSaved = SaveBordersAsAttribute("Borders", pattern.Borders);
            SaveMarginsAsAttribute("Margins", pattern.Margins);
            SavePaddingsAsAttribute("Paddings", pattern.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", pattern.Background);
            if (!bordersSaved) {
                SaveBorders("Borders", pattern.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", pattern.Background);
            }
            SaveFlowColumnPattern(pattern.Column);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Shared list pattern with its "ListN" id. StartNumber 1 and Interval 5 are omitted, the
        /// same defaults Process(List) uses when a list has no pattern.
        /// </summary>
        private void SavePattern(ListPattern pattern, int id) {
            _writer.WriteStartElement("List");
            SetAttribute("Id", "List" + id);
            if (pattern.StartNumber != 1) {
                SetAttribute("StartNumber", pattern.StartNumber);
            }
            if (pattern.Interval != 5F) {
                SetAttribute("Interval", pattern.Interval);
            }
            bool bulletsSaved = SaveListBulletsAsAttribute("Bullets", pattern.Bullets);
            bool bordersSaved = SaveBordersAsAttribute("Borders", pattern.Borders);
            SaveMarginsAsAttribute("Margins", pattern.Margins);
            SavePaddingsAsAttribute("Paddings", pattern.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", pattern.Background);
            if (!bulletsSaved) {
                SaveListBullets("Bullets", pattern.Bullets);
            }
            if (!bordersSaved) {
                SaveBorders("Borders", pattern.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", pattern.Background);
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Shared tree pattern with its "TreeN" id. The frame is followed by the node pattern,
        /// which nests the caption pattern.
        /// </summary>
        private void SavePattern(TreePattern pattern, int id) {
            _writer.WriteStartElement("Tree");
            SetAttribute("Id", "Tree" + id);
            bool bordersSaved = SaveBordersAsAttribute("Borders", pattern.Borders);
            SaveMarginsAsAttribute("Margins", pattern.Margins);
            SavePaddingsAsAttribute("Paddings", pattern.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", pattern.Background);
            if (!bordersSaved) {
                SaveBorders("Borders", pattern.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", pattern.Background);
            }
            SaveTreeNodePattern(pattern.Node);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Collects patterns of all six kinds into _pc and writes them grouped by kind under one
        /// Patterns element. The element is skipped when all six groups are empty. This runs after
        /// SaveStyles because text and bullet definitions refer to styles through _sc.
        /// </summary>
        private void SavePatterns() {
            _pc = new PatternCollector();
            _report.Process(_pc);
            if (_pc.TextPatterns.Count == 0 &&
                _pc.TablePatterns.Count == 0 &&
                _pc.GridPatterns.Count == 0 &&
                _pc.FlowPatterns.Count == 0 &&
                _pc.ListPatterns.Count == 0 &&
                _pc.TreePatterns.Count == 0) {
                return;
            }
            _writer.WriteStartElement("Patterns");
            foreach (TextPattern pattern in _pc.TextPatterns) {
                SavePattern(pattern, _pc.GetId(pattern));
            }
            foreach (TablePattern pattern in _pc.TablePatterns) {
                SavePattern(pattern, _pc.GetId(pattern));
            }
            foreach (GridPattern pattern in _pc.GridPatterns) {
                SavePattern(pattern, _pc.GetId(pattern));
            }
            foreach (FlowPattern pattern in _pc.FlowPatterns) {
                SavePattern(pattern, _pc.GetId(pattern));
            }
            foreach (ListPattern pattern in _pc.ListPatterns) {
                SavePattern(pattern, _pc.GetId(pattern));
            }
            foreach (TreePattern pattern in _pc.TreePatterns) {
                SavePattern(pattern, _pc.GetId(pattern));
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a shared pen definition with its "PenN" id. checkReference is false so the
        /// definition writes its fields rather than a reference to itself.
        /// </summary>
        private void SavePen(Infragistics.Documents.Graphics.Pen pen, int id) {
            _writer.WriteStartElement("Pen");
            SetAttribute("Id", "Pen" + id);
            SavePen(pen, false);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Wraps a pen in an element named by tag. A null pen writes no element.
        /// </summary>
        private void SavePen(string tag, Infragistics.Documents.Graphics.Pen pen, bool checkReference) {
            if (pen == null) {
                return;
            }
            _writer.WriteStartElement(tag);
            SavePen(pen, checkReference);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Writes pen fields as attributes. Width 1, Solid style, Flat cap, Miter join and miter
        /// limit 10 are omitted, while Color and Sealed are written every time. A shared pen with
        /// checkReference set is written only as a "#PenN" Reference.
        /// </summary>
        private void SavePen(Infragistics.Documents.Graphics.Pen pen, bool checkReference) {
            if (pen == null) {
                return;
            }
            if (checkReference && _lpc.Pens.ContainsKey(pen)) {
                SetAttribute("Reference", "#Pen" + _lpc.Pens[pen]);
                return;
            }
            SetAttribute("Color", FormatColor(pen.Color));
            if (pen.Width != 1F) {
                SetAttribute("Width", pen.Width.ToString(Converter.NumberFormatInfo));
            }
            if (pen.Style != Infragistics.Documents.Graphics.DashStyle.Solid) {
                SetAttribute("Style", pen.Style.ToString());
            }
            if (pen.Cap != Infragistics.Documents.Graphics.LineCap.Flat) {
                SetAttribute("Cap", pen.Cap.ToString());
            }
            if (pen.Join != Infragistics.Documents.Graphics.LineJoin.Miter) {
                SetAttribute("Join", pen.Join.ToString());
            }
            if (pen.MiterLimit != 10F) {
                SetAttribute("MiterLimit", pen.MiterLimit.ToString(Converter.NumberFormatInfo));
            }
            SetAttribute("Sealed", pen.IsSealed);
        }

        /// <summary>
        /// Writes a positional pen string whose length is set by the last field that differs from
        /// its default. mode ends as the position of the furthest non-default field (2 width, 3
        /// style, 4 cap, 5 join, 6 miter limit), and every field up to it is written, defaults
        /// included, so a reader can rely on position. For example, changing only the join gives
        /// "&lt;color&gt;, 1, Solid, Flat, &lt;join&gt;".
        /// </summary>
        private void SavePenAsAttribute(string name, Infragistics.Documents.Graphics.Pen pen, bool checkReference) {
            if (pen == null) {
                return;
            }
            if (checkReference && _lpc.Pens.ContainsKey(pen)) {
                SetAttribute(name, "#Pen" + _lpc.Pens[pen]);
                return;
            }
            string value = FormatColor(pen.Color);
            int mode = 1;
            if (pen.Width != 1F) {
                mode = 2;
            }
            if (pen.Style != Infragistics.Documents.Graphics.DashStyle.Solid) {
                mode = 3;
            }
            if (pen.Cap != Infragistics.Documents.Graphics.LineCap.Flat) {
                mode = 4;
            }
            if (pen.Join != Infragistics.Documents.Graphics.LineJoin.Miter) {
                mode = 5;
            }
            if (pen.MiterLimit != 10F) {
                mode = 6;
            }
            if (mode > 1) {
                value += ", " + pen.Width.ToString(Converter.NumberFormatInfo);
            }
            if (mode > 2) {
                value += ", " + pen.Style;
            }
            if (mode > 3) {
                value += ", " + pen.Cap;
            }
            if (mode > 4) {
                value += ", " + pen.Join;
            }
            if (mode > 5) {
                value += ", " + pen.MiterLimit.ToString(Converter.NumberFormatInfo);
            }
            SetAttribute(name, value);
        }

        /// <summary>
        /// Collects shared pens into _lpc before any border, corner, rule or shape is written,
        /// since those test _lpc for references.
        /// </summary>
        private void SavePens() {
            _lpc = new PenCollector();
            _report.Process(_lpc);
            if (_lpc.Pens.Count == 0) {
                return;
            }
            _writer.WriteStartElement("Pens");
            foreach (KeyValuePair<Infragistics.Documents.Graphics.Pen, int> pair in _lpc.Pens) {
                SavePen(pair.Key, pair.Value);
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// All four permission flags are written whatever their values.
        /// </summary>
        private void SavePermissions(IPermissions permissions) {
            _writer.WriteStartElement("Permissions");
            SetAttribute("Add", permissions.Add);
            SetAttribute("Copy", permissions.Copy);
            SetAttribute("Modify", permissions.Modify);
            SetAttribute("Print", permissions.Print);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Writes "x, y" when either coordinate differs from the given default. For example, (0.3,
        /// 0.5) against (0.5, 0.5) gives "0.3, 0.5".
        /// </summary>
        private void SavePointAsAttribute(string name, Infragistics.Documents.Graphics.Point point, float defaultX, float defaultY) {
            if (point.X != defaultX || point.Y != defaultY) {
                string value = point.X.ToString(Converter.NumberFormatInfo) + ", ";
                value += point.Y.ToString(Converter.NumberFormatInfo);
                SetAttribute(name, value);
            }
        }

        /// <summary>
        /// Writes the PDF, XPS and printing preferences in that fixed order under one Preferences
        /// element. They are always present, unlike attachments or bookmarks.
        /// </summary>
        private void SavePreferences() {
            _writer.WriteStartElement("Preferences");
            SavePreferences(_report.Preferences.PDF);
            SavePreferences(_report.Preferences.XPS);
            SavePreferences(_report.Preferences.Printing);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// PDF preferences: the info, viewer and encryptor children. The encryptor may be left out
        /// by SaveEncryptor.
        /// </summary>
        private void SavePreferences(IPdfPreferences preferences) {
            _writer.WriteStartElement("PDF");
            SaveInfo(preferences.Info);
            SaveViewer(preferences.Viewer);
            SaveEncryptor(preferences.Encryptor);
            _writer.WriteEndElement();
        }

        private void SavePreferences(IXpsPreferences preferences) {
            _writer.WriteStartElement("XPS");
            SaveInfo(preferences.Info);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Printing preferences: paper size and orientation by name, and FitToMargins as True or
        /// False.
        /// </summary>
        private void SavePreferences(IPrintPreferences preferences) {
            _writer.WriteStartElement("Printing");
            SetAttribute("PaperSize", preferences.PaperSize.ToString());
            SetAttribute("PaperOrientation", preferences.PaperOrientation.ToString());
            SetAttribute("FitToMargins", preferences.FitToMargins);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Start 1 and End -1 are the omitted defaults, so a range with both writes an empty Range
        /// element.
        /// </summary>
        private void SaveRange(Range range) {
            _writer.WriteStartElement("Range");
            if (range.Start != 1) {
                SetAttribute("Start", range.Start);
            }
            if (range.End != -1) {
                SetAttribute("End", range.End);
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Writes "x, y, width, height" unless the rectangle is empty.
        /// </summary>
        private void SaveRectangleAsAttribute(string name, Infragistics.Documents.Graphics.Rectangle rectangle) {
            if (!rectangle.IsEmpty) {
                string value = rectangle.X.ToString(Converter.NumberFormatInfo) + ", ";
                value += rectangle.Y.ToString(Converter.NumberFormatInfo) + ", ";
                value += rectangle.Width.ToString(Converter.NumberFormatInfo) + ", ";
                value += rectangle.Height.ToString(Converter.NumberFormatInfo);
                SetAttribute(name, value);
            }
        }

        /// <summary>
        /// The order of these steps is required. Resources come first because font and image Source
        /// attributes look up _rc. Pens, brushes and fonts come before styles, which test _lbc.
        /// Styles come before patterns, which name styles through _sc, and sections come last
        /// because element writes use every collector.
        /// </summary>
        private void SaveReport() {
            SaveInfo();
            SavePreferences();
            SaveAttachments();
            SaveResources();
            SavePens();
            SaveBrushes();
            SaveFonts();
            SaveStyles();
            SavePatterns();
            SaveBookmarks();
            SaveSections();
        }

        /// <summary>
        /// Writes one resource as an element named after its type, with the id
        /// "&lt;Type&gt;&lt;Id&gt;"; Source attributes use the same text after "#". Non-image data
        /// is rewound and deflated, and image data is written as held. The bytes are written as
        /// Base64 text.
        /// </summary>
        private void SaveResource(Resource resource) {
            _writer.WriteStartElement(resource.Type.ToString());
            SetAttribute("Id", resource.Type.ToString() + resource.Id);
            MemoryStream stream = resource.Stream;
            if (resource.Type != ResourceType.Image) {
                stream.Position = 0;
                stream = _compressor.Deflate(stream);
            }
            byte[] buffer = stream.ToArray();
            _writer.WriteBase64(buffer, 0, buffer.Length);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Groups resources by type, fonts then images then metafiles, by making three passes over
        /// the collected list. The collector stays in _rc for the Source lookups of later steps.
        /// </summary>
        private void SaveResources() {
            _rc = new ResourceCollector();
            _report.Process(_rc);
            if (_rc.Resources.Count == 0) {
                return;
            }
            _writer.WriteStartElement("Resources");
            foreach (Resource resource in _rc.Resources) {
                if (resource.Type == ResourceType.Font) {
                    SaveResource(resource);
                }
            }
            foreach (Resource resource in _rc.Resources) {
                if (resource.Type == ResourceType.Image) {
                    SaveResource(resource);
                }
            }
            foreach (Resource resource in _rc.Resources) {
                if (resource.Type == ResourceType.Metafile) {
                    SaveResource(resource);
                }
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Hands this writer to the report as a visitor. The traversal calls the Process and Exit
        /// overrides below, which produce every Section element inside Sections.
        /// </summary>
        private void SaveSections() {
            if (_report.Sections.Count == 0) {
                return;
            }
            _writer.WriteStartElement("Sections");
            _report.Process(this);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Uses the same positional packing as paddings. For example, left 10, right 10, top 5,
        /// bottom 5 gives "10, 5".
        /// </summary>
        private void SaveMarginsAsAttribute(string name, Margins margins) {
            if (CheckDefault(margins)) {
                return;
            }
            string str;
            if (margins.Left == margins.Right &&
                margins.Top == margins.Bottom) {
                if (margins.Left == margins.Top) {
                    str = margins.Left.ToString(Converter.NumberFormatInfo);
                }
                else {
                    str = margins.Left.ToString(Converter.NumberFormatInfo) + ", " + margins.Top.ToString(Converter.NumberFormatInfo);
                }
            }
            else {
                str = margins.Left.ToString(Converter.NumberFormatInfo) + ", " + margins.Right.ToString(Converter.NumberFormatInfo) + ", " + margins.Top.ToString(Converter.NumberFormatInfo) + ", " + margins.Bottom.ToString(Converter.NumberFormatInfo);
            }
            SetAttribute(name, str);
        }

        /// <summary>
        /// Writes a shared style with its "StyleN" id. Character and word spacing are omitted at
        /// zero. The font is written inline (checkReference false), while the brush and highlight
        /// can refer to shared brushes. Any of the three that cannot be an attribute is written as
        /// a child afterwards.
        /// </summary>
        private void SaveStyle(Infragistics.Documents.Report.Text.Style style, int id) {
            _writer.WriteStartElement("Style");
            SetAttribute("Id", "Style" + id);
            if (style.CharSpacing != 0F) {
                SetAttribute("CharSpacing", style.CharSpacing);
            }
            if (style.WordSpacing != 0F) {
                SetAttribute("WordSpacing", style.WordSpacing);
            }
            bool fontSaved = SaveFontAsAttribute("Font", style.Font, style.FontVariant, false);
            bool brushSaved = SaveBrushAsAttribute("Brush", style.Brush, true);
            bool highlightSaved = SaveBrushAsAttribute("Highlight", style.Highlight, true);
            if (!fontSaved) {
                SaveFont("Font", style.Font, style.FontVariant, false);
            }
            if (!brushSaved) {
                SaveBrush("Brush", style.Brush, true);
            }
            if (!highlightSaved) {
                SaveBrush("Highlight", style.Highlight, true);
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Collects styles into _sc and writes their definitions. This runs after SaveBrushes and
        /// SaveFonts, whose collectors SaveStyle uses.
        /// </summary>
        private void SaveStyles() {
            _sc = new StyleCollector();
            _report.Process(_sc);
            if (_sc.Styles.Count == 0) {
                return;
            }
            _writer.WriteStartElement("Styles");
            foreach (Infragistics.Documents.Report.Text.Style style in _sc.Styles) {
                SaveStyle(style, _sc.GetId(style));
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Cell part of table patterns. Unlike grid cell patterns it carries left and right
        /// margins.
        /// </summary>
        private void SaveTableCellPattern(TableCellPattern cell) {
            _writer.WriteStartElement("Cell");
            SaveAlignmentAsAttribute("Alignment", cell.Alignment);
            bool bordersSaved = SaveBordersAsAttribute("Borders", cell.Borders);
            SaveHorizontalMarginsAsAttribute("Margins", cell.Margins);
            SavePaddingsAsAttribute("Paddings", cell.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", cell.Background);
            if (!bordersSaved) {
                SaveBorders("Borders", cell.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", cell.Background);
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Divider part of a table pattern. Inner is written only when true.
        /// </summary>
        private void SaveTableDividerPattern(TableDividerPattern divider) {
            _writer.WriteStartElement("Divider");
            if (divider.Inner) {
                SetAttribute("Inner", true);
            }
            SaveVerticalMarginsAsAttribute("Margins", divider.Margins);
            SaveTableCellPattern(divider.Cell);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Footer part of a table pattern. Repeat is written only when true.
        /// </summary>
        private void SaveTableFooterPattern(TableFooterPattern footer) {
            _writer.WriteStartElement("Footer");
            if (footer.Repeat) {
                SetAttribute("Repeat", true);
            }
            SaveVerticalMarginsAsAttribute("Margins", footer.Margins);
            SaveTableCellPattern(footer.Cell);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Header part of a table pattern. This check also makes Repeat appear only when true.
        /// </summary>
        private void SaveTableHeaderPattern(TableHeaderPattern header) {
            _writer.WriteStartElement("Header");
            if (header.Repeat) {
                SetAttribute("Repeat", header.Repeat);
            }
            SaveVerticalMarginsAsAttribute("Margins", header.Margins);
            SaveTableCellPattern(header.Cell);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Row part of a table pattern: vertical margins and the cell pattern.
        /// </summary>
        private void SaveTableRowPattern(TableRowPattern row) {
            _writer.WriteStartElement("Row");
            SaveVerticalMarginsAsAttribute("Margins", row.Margins);
            SaveTableCellPattern(row.Cell);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Text alignment has no vertical-only short form. With Top only the horizontal value is
        /// written; otherwise "Horizontal, Vertical" is written, so Left over Bottom gives "Left,
        /// Bottom".
        /// </summary>
        private void SaveTextAlignmentAsAttribute(string name, TextAlignment alignment) {
            if (CheckDefault(alignment)) {
                return;
            }
            string value;
            if (alignment.Vertical == Alignment.Top) {
                value = alignment.Horizontal.ToString();
            }
            else {
                value = alignment.Horizontal + ", " + alignment.Vertical;
            }
            SetAttribute(name, value);
        }

        /// <summary>
        /// Streams a text's atoms as mixed content. Runs of characters are buffered in cbuf and
        /// written as one string whenever another kind of atom, a hyperlink change or a style
        /// change interrupts them. Hyperlinks become Link elements, and character runs whose style
        /// differs from the text's resolved style are wrapped in Block elements. style tracks the
        /// style currently in effect, and blockOpened and linkOpened track which wrappers still
        /// need closing.
        /// </summary>
        private void SaveTextBody(Infragistics.Documents.Report.Text.Text text) {
            bool blockOpened = false;
            bool linkOpened = false;
            Infragistics.Documents.Report.Text.Style style = text.StyleResolved;
            Hyperlink link = null;
            CharBuffer cbuf = new CharBuffer();
            // Indentation is switched off so the writer inserts no whitespace into the text's
            // content.
            _writer.Formatting = Formatting.None;
            foreach (Atom atom in text.Atoms) {
                bool styleSaved = false;
                // Any atom other than a character ends the current run, so the buffered characters
                // are written before the atom's own element.
                if (atom.Type != AtomType.Char && cbuf.Count > 0) {
                    _writer.WriteString(cbuf.ToString());
                    cbuf.Clear();
                }
                // A hyperlink change closes the open Block and Link, the Block first because it is
                // nested inside the Link. It then opens a new Link when the atom has a hyperlink.
                if (link != atom.Hyperlink) {
                    if (cbuf.Count > 0) {
                        _writer.WriteString(cbuf.ToString());
                        cbuf.Clear();
                    }
                    link = atom.Hyperlink;
                    if (linkOpened) {
                        if (blockOpened) {
                            _writer.WriteEndElement();
                            blockOpened = false;
                        }
                        _writer.WriteEndElement();
                        // After a Link closes, styleSaved forces the style check below, so a
                        // non-default style is reopened as a Block outside the closed link.
                        styleSaved = true;
                        linkOpened = false;
                    }
                    if (link != null) {
                        if (blockOpened) {
                            _writer.WriteEndElement();
                            blockOpened = false;
                        }
                        _writer.WriteStartElement("Link");
                        SetAttribute("Reference", link.Reference);
                        // When the linked atom's style differs from the current one, the Link
                        // carries it as a Style attribute, omitted if it equals the text's own
                        // style. styleSaved is then cleared so no extra Block is opened inside the
                        // Link for that same style.
                        if (style != atom.Style) {
                            style = atom.Style;
                            if (style != text.StyleResolved) {
                                SetAttribute("Style", style);
                            }
                            styleSaved = false;
                        }
                        linkOpened = true;
                    }
                }
                bool blockToSave = false;
                // Images and targets are left out of style tracking, so they neither close the
                // current Block nor change style.
                if (atom.Type != AtomType.Image && atom.Type != AtomType.Target) {
                    if (styleSaved || style != atom.Style) {
                        if (cbuf.Count > 0) {
                            _writer.WriteString(cbuf.ToString());
                            cbuf.Clear();
                        }
                        style = atom.Style;
                        if (blockOpened) {
                            _writer.WriteEndElement();
                            blockOpened = false;
                        }
                        // Only a style different from the text's resolved style needs marking.
                        // Switching back to the resolved style just closes the Block.
                        if (style != text.StyleResolved) {
                            blockToSave = true;
                        }
                    }
                }
                switch (atom.Type) {
                    case AtomType.Char: {
                        // Characters get a Block wrapper that stays open for the characters of the
                        // same style that follow, so one Block holds the whole run.
                        if (blockToSave) {
                            _writer.WriteStartElement("Block");
                            SetAttribute("Style", style);
                            blockOpened = true;
                        }
                        Infragistics.Documents.Report.Text.Atoms.Char ch = (Infragistics.Documents.Report.Text.Atoms.Char)atom;
                        cbuf.Add(ch.Value);
                        break;
                    }
                    case AtomType.Image: {
                        Infragistics.Documents.Report.Text.Atoms.Image image = (Infragistics.Documents.Report.Text.Atoms.Image)atom;
                        _writer.WriteStartElement("Image");
                        SaveImage(image.Value);
                        // The image's pixel size converted to points is treated as its natural
                        // size. Width and Height are written only when the atom's size differs
                        // from it, and Alignment only when it is not Bottom.
                        float w = Converter.PixelsToPoints(image.Value.Width);
                        float h = Converter.PixelsToPoints(image.Value.Height);
                        if (w != image.Size.Width) {
                            SetAttribute("Width", image.Size.Width);
                        }
                        if (h != image.Size.Height) {
                            SetAttribute("Height", image.Size.Height);
                        }
                        SaveIndentsAsAttribute("Indents", image.Indents);
                        if (image.Alignment != ImageAlignment.Bottom) {
                            SetAttribute("Alignment", image.Alignment.ToString());
                        }
                        _writer.WriteEndElement();
                        break;
                    }
                    case AtomType.MergeCode: {
                        MergeCode mergeCode = (MergeCode)atom;
                        _writer.WriteStartElement("MergeCode");
                        SetAttribute("Name", mergeCode.Name);
                        // Atoms such as merge codes carry the style as a Style attribute on their
                        // own element rather than inside a Block.
                        if (blockToSave) {
                            SetAttribute("Style", style);
                        }
                        _writer.WriteEndElement();
                        break;
                    }
                    case AtomType.DateTime: {
                        Infragistics.Documents.Report.Text.Atoms.DateTime dateTime = (Infragistics.Documents.Report.Text.Atoms.DateTime)atom;
                        _writer.WriteStartElement("DateTime");
                        SetAttribute("Format", dateTime.Format);
                        if (blockToSave) {
                            SetAttribute("Style", style);
                        }
                        _writer.WriteEndElement();
                        break;
                    }
                    case AtomType.PageNumber: {
                        Infragistics.Documents.Report.Text.Atoms.PageNumber pageNumber = (Infragistics.Documents.Report.Text.Atoms.PageNumber)atom;
                        _writer.WriteStartElement("PageNumber");
                        if (pageNumber.Format != PageNumberFormat.Decimal) {
                            SetAttribute("Format", pageNumber.Format.ToString());
                        }
                        if (blockToSave) {
                            SetAttribute("Style", style);
                        }
                        _writer.WriteEndElement();
                        break;
                    }
                    case AtomType.Leader: {
                        Infragistics.Documents.Report.Text.Atoms.Leader leader = (Infragistics.Documents.Report.Text.Atoms.Leader)atom;
                        _writer.WriteStartElement("Leader");
                        if (leader.Format != LeaderFormat.Spaces) {
                            SetAttribute("Format", leader.Format.ToString());
                        }
                        if (blockToSave) {
                            SetAttribute("Style", style);
                        }
                        _writer.WriteEndElement();
                        break;
                    }
                    case AtomType.Target: {
                        Infragistics.Documents.Report.Text.Atoms.Target target = (Infragistics.Documents.Report.Text.Atoms.Target)atom;
                        _writer.WriteStartElement("Target");
                        SetAttribute("Name", target.Value.Name);
                        SetAttribute("Caption", target.Value.Caption);
                        _writer.WriteEndElement();
                        break;
                    }
                }
            }
            // Flushes the last character run and then closes any Block and Link still open, in
            // nesting order.
            if (cbuf.Count > 0) {
                _writer.WriteString(cbuf.ToString());
            }
            if (blockOpened) {
                _writer.WriteEndElement();
            }
            if (linkOpened) {
                _writer.WriteEndElement();
            }
            // Do not restore Formatting,
            // because content is whitespace sensitive
        }

        /// <summary>
        /// Drop-cap settings: the style reference and indents.
        /// </summary>
        private void SaveTextFirstLetter(FirstLetter fl) {
            _writer.WriteStartElement("FirstLetter");
            SetAttribute("Style", fl.Style);
            SaveIndentsAsAttribute("Indents", fl.Indents);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Packs the first-line, left and right indents. It writes one value when all three match,
        /// "left, right" when the first-line indent is zero, and "first, left, right" otherwise.
        /// For example, first 0, left 10, right 5 gives "10, 5", and first 12, left 10, right 5
        /// gives "12, 10, 5".
        /// </summary>
        private void SaveTextIndentsAsAttribute(string name, Infragistics.Documents.Report.Text.Indents indents) {
            if (CheckDefault(indents)) {
                return;
            }
            string str;
            if (indents.First == indents.Left && indents.First == indents.Right) {
                str = indents.First.ToString(Converter.NumberFormatInfo);
            }
            else if (indents.First == 0) {
                str = indents.Left.ToString(Converter.NumberFormatInfo) + ", " + indents.Right.ToString(Converter.NumberFormatInfo);
            }
            else {
                str = indents.First.ToString(Converter.NumberFormatInfo) + ", " + indents.Left.ToString(Converter.NumberFormatInfo) + ", " + indents.Right.ToString(Converter.NumberFormatInfo);
            }
            SetAttribute(name, str);
        }

        /// <summary>
        /// Paragraph-level line numbering. Unlike the section form it has no Continue flag.
        /// </summary>
        private void SaveTextLineNumbering(TextLineNumbering ln) {
            _writer.WriteStartElement("LineNumbering");
            SetAttribute("Style", ln.Style);
            if (ln.First != 1) {
                SetAttribute("First", ln.First);
            }
            if (ln.OffsetX != 0) {
                SetAttribute("OffsetX", ln.OffsetX);
            }
            if (ln.OffsetY != 0) {
                SetAttribute("OffsetY", ln.OffsetY);
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// One explicit tab stop. Offset 35 and a Spaces leader are omitted, matching the default
        /// stop.
        /// </summary>
        private void SaveTextTab(Tab tab) {
            _writer.WriteStartElement("Tab");
            if (tab.Offset != 35F) {
                SetAttribute("Offset", tab.Offset);
            }
            if (tab.Leader != LeaderFormat.Spaces) {
                SetAttribute("Leader", tab.Leader.ToString());
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Element form of tabs: the default stop's non-default values as attributes, then each
        /// explicit stop as a Tab child in order.
        /// </summary>
        private void SaveTextTabs(string tag, Tabs tabs) {
            _writer.WriteStartElement(tag);
            if (tabs.Default.Offset != 35F) {
                SetAttribute("Offset", tabs.Default.Offset);
            }
            if (tabs.Default.Leader != LeaderFormat.Spaces) {
                SetAttribute("Leader", tabs.Default.Leader.ToString());
            }
            foreach (Tab tab in tabs.Content) {
                SaveTextTab(tab);
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// A compact form exists only for the default stop: the offset alone with a Spaces leader,
        /// for example "20", or "offset, leader" otherwise. Any explicit tab stop returns false so
        /// the caller writes a Tabs element.
        /// </summary>
        private bool SaveTextTabsAsAttribute(string name, Tabs tabs) {
            if (CheckDefault(tabs)) {
                return true;
            }
            if (tabs.Content.Count > 0) {
                return false;
            }
            string str;
            if (tabs.Default.Leader == LeaderFormat.Spaces) {
                str = tabs.Default.Offset.ToString(Converter.NumberFormatInfo);
            }
            else {
                str = tabs.Default.Offset.ToString(Converter.NumberFormatInfo) + ", " + tabs.Default.Leader;
            }
            SetAttribute(name, str);
            return true;
        }

        /// <summary>
        /// Table-of-contents level: the style reference, indents, and the leader unless it is
        /// Spaces.
        /// </summary>
        private void SaveTOCLevel(TOC.Level level) {
            _writer.WriteStartElement("Level");
            SetAttribute("Style", level.Style);
            SaveIndentsAsAttribute("Indents", level.Indents);
            if (level.Leader != LeaderFormat.Spaces) {
                SetAttribute("Leader", level.Leader.ToString());
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Caption part of a tree node pattern. Vertical layout is the omitted default, and the
        /// frame attributes and children follow as elsewhere.
        /// </summary>
        private void SaveTreeCaptionPattern(TreeCaptionPattern caption) {
            _writer.WriteStartElement("Caption");
            if (caption.Layout != Layout.Vertical) {
                SetAttribute("Layout", caption.Layout.ToString());
            }
            SaveAlignmentAsAttribute("Alignment", caption.Alignment);
            bool bordersSaved = SaveBordersAsAttribute("Borders", caption.Borders);
            SaveMarginsAsAttribute("Margins", caption.Margins);
            SavePaddingsAsAttribute("Paddings", caption.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", caption.Background);
            if (!bordersSaved) {
                SaveBorders("Borders", caption.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", caption.Background);
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Tree connector lines as the optimized pen text, for example "&lt;color&gt;, 2" for a
        /// solid width-2 pen.
        /// </summary>
        private void SaveTreeLinesAsAttribute(string name, Lines lines) {
            if (CheckDefault(lines)) {
                return;
            }
            SetAttribute(name, FormatPen(lines.Pen, true));
        }

        /// <summary>
        /// Node part of a tree pattern. Indent 10 and Interval 5 are omitted, the same defaults
        /// Process(Node) uses without a pattern.
        /// </summary>
        private void SaveTreeNodePattern(TreeNodePattern node) {
            _writer.WriteStartElement("Node");
            if (node.Indent != 10F) {
                SetAttribute("Indent", node.Indent);
            }
            if (node.Interval != 5F) {
                SetAttribute("Interval", node.Interval);
            }
            SaveTreeLinesAsAttribute("Lines", node.Lines);
            SaveTreeCaptionPattern(node.Caption);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one number when top and bottom match, otherwise "top, bottom". Both zero writes
        /// nothing.
        /// </summary>
        private void SaveVerticalMarginsAsAttribute(string name, VerticalMargins margins) {
            if (CheckDefault(margins)) {
                return;
            }
            string str;
            if (margins.Top == margins.Bottom) {
                str = margins.Top.ToString(Converter.NumberFormatInfo);
            }
            else {
                str = margins.Top.ToString(Converter.NumberFormatInfo) + ", " + margins.Bottom.ToString(Converter.NumberFormatInfo);
            }
            SetAttribute(name, str);
        }

        /// <summary>
        /// All five viewer flags are written as True or False whatever their values.
        /// </summary>
        private void SaveViewer(IViewer viewer) {
            _writer.WriteStartElement("Viewer");
            SetAttribute("HideToolbar", viewer.HideToolbar);
            SetAttribute("HideMenubar", viewer.HideMenubar);
            SetAttribute("HideWindowUI", viewer.HideWindowUI);
            SetAttribute("FitWindow", viewer.FitWindow);
            SetAttribute("CenterWindow", viewer.CenterWindow);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Encodes widths the same way SaveHeight encodes heights: a number, a percentage with an
        /// optional [min, max] constraint, "Max" or "Auto". Most callers skip Max, Image and
        /// Metafile skip Auto.
        /// </summary>
        private void SaveWidth(Width width) {
            switch (width.Type) {
                case WidthType.Fixed:
                    SetAttribute("Width", ((FixedWidth)width).Value);
                    break;
                case WidthType.Relative: {
                    RelativeWidth relativeWidth = (RelativeWidth)width;
                    if (relativeWidth.Constraint != null) {
                        SetAttribute("Width", relativeWidth.Value.ToString(Converter.NumberFormatInfo) + "% [" + relativeWidth.Constraint.Min.ToString(Converter.NumberFormatInfo) + ", " + relativeWidth.Constraint.Max.ToString(Converter.NumberFormatInfo) + "]");
                    }
                    else {
                        SetAttribute("Width", relativeWidth.Value.ToString(Converter.NumberFormatInfo) + "%");
                    }
                    break;
                }
                case WidthType.Max:
                    SetAttribute("Width", "Max");
                    break;
                case WidthType.Auto:
                    SetAttribute("Width", "Auto");
                    break;
            }
        }
        #endregion Save As Attribute

        #region Set Attribute
        /// <summary>
        /// Null and empty strings are dropped, which is how unset text properties and null colors
        /// disappear from the output.
        /// </summary>
        private void SetAttribute(string name, string value) {
            if (!string.IsNullOrEmpty(value)) {
                _writer.WriteAttributeString(name, value);
            }
        }

        /// <summary>
        /// Integers are written with ToString() and no format provider.
        /// </summary>
        private void SetAttribute(string name, int value) {
            _writer.WriteAttributeString(name, value.ToString());
        }

        /// <summary>
        /// Floats go through Converter.NumberFormatInfo, so their text follows that format rather
        /// than the thread's culture.
        /// </summary>
        private void SetAttribute(string name, float value) {
            _writer.WriteAttributeString(name, value.ToString(Converter.NumberFormatInfo));
        }

        /// <summary>
        /// Booleans are written as "True" or "False".
        /// </summary>
        private void SetAttribute(string name, bool value) {
            _writer.WriteAttributeString(name, value.ToString());
        }

        /// <summary>
        /// Dates are formatted with Converter.DateTimeFormatInfo.
        /// </summary>
        private void SetAttribute(string name, System.DateTime value) {
            _writer.WriteAttributeString(name, Convert.ToString(value, Converter.DateTimeFormatInfo));
        }

        /// <summary>
        /// A null color writes nothing; otherwise it uses its name or hex form as FormatColor
        /// chooses.
        /// </summary>
        private void SetAttribute(string name, Infragistics.Documents.Graphics.Color value) {
            if (value != null) {
                _writer.WriteAttributeString(name, FormatColor(value));
            }
        }

        /// <summary>
        /// Writes the style's "StyleN" id. A style the collector returns -1 for writes nothing.
        /// </summary>
        private void SetAttribute(string name, Infragistics.Documents.Report.Text.Style value) {
            int id = _sc.GetId(value);
            if (id != -1) {
                _writer.WriteAttributeString(name, "Style" + id);
            }
        }

        /// <summary>
        /// Each pattern overload writes the kind-prefixed id that SavePatterns gave the pattern,
        /// such as "Text2" or "Grid5". A pattern the collector does not know writes nothing.
        /// </summary>
        private void SetAttribute(string name, TextPattern value) {
            int id = _pc.GetId(value);
            if (id != -1) {
                _writer.WriteAttributeString(name, "Text" + id);
            }
        }

        private void SetAttribute(string name, TablePattern value) {
            int id = _pc.GetId(value);
            if (id != -1) {
                _writer.WriteAttributeString(name, "Table" + id);
            }
        }

        private void SetAttribute(string name, GridPattern value) {
            int id = _pc.GetId(value);
            if (id != -1) {
                _writer.WriteAttributeString(name, "Grid" + id);
            }
        }

        private void SetAttribute(string name, FlowPattern value) {
            int id = _pc.GetId(value);
            if (id != -1) {
                _writer.WriteAttributeString(name, "Flow" + id);
            }
        }

        private void SetAttribute(string name, ListPattern value) {
            int id = _pc.GetId(value);
            if (id != -1) {
                _writer.WriteAttributeString(name, "List" + id);
            }
        }

        private void SetAttribute(string name, TreePattern value) {
            int id = _pc.GetId(value);
            if (id != -1) {
                _writer.WriteAttributeString(name, "Tree" + id);
            }
        }
        #endregion Set Attribute

        #region Exit
        /// <summary>
        /// Each Exit closes the element its Process counterpart opened. The traversal calls Exit
        /// after the element's children, so nested content ends up inside.
        /// </summary>
        public override void Exit(Infragistics.Documents.Report.Section.Decoration decoration) {
            _writer.WriteEndElement();
        }

        public override void Exit(SectionPage page) {
            _writer.WriteEndElement();
        }

        public override void Exit(Infragistics.Documents.Report.Segment.Segment segment) {
            _writer.WriteEndElement();
        }

        public override void Exit(SegmentHeader header) {
            _writer.WriteEndElement();
        }

        public override void Exit(SegmentFooter footer) {
            _writer.WriteEndElement();
        }

        public override void Exit(Infragistics.Documents.Report.QuickText.QuickText text) {
            _writer.WriteEndElement();
        }

        public override void Exit(QuickImage image) {
            _writer.WriteEndElement();
        }

        public override void Exit(Infragistics.Documents.Report.QuickList.QuickList list) {
            _writer.WriteEndElement();
        }

        public override void Exit(Infragistics.Documents.Report.QuickList.QuickListItem item) {
            _writer.WriteEndElement();
        }

        public override void Exit(Infragistics.Documents.Report.QuickTable.QuickTable table) {
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Process(QuickTableHeader) opens no element when there are no cells, so the close is
        /// skipped under the same condition; otherwise it would end the enclosing element.
        /// </summary>
        public override void Exit(QuickTableHeader header) {
            if (header.Cells.Count > 0) {
                _writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Matches the empty-footer check in Process(QuickTableFooter).
        /// </summary>
        public override void Exit(QuickTableFooter footer) {
            if (footer.Cells.Count > 0) {
                _writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Matches the empty-divider check in Process(QuickTableDivider).
        /// </summary>
        public override void Exit(QuickTableDivider divider) {
            if (divider.Cells.Count > 0) {
                _writer.WriteEndElement();
            }
        }

        public override void Exit(QuickTableRow row) {
            _writer.WriteEndElement();
        }

        public override void Exit(TextCell cell) {
            _writer.WriteEndElement();
        }

        public override void Exit(ImageCell cell) {
            _writer.WriteEndElement();
        }

        public override void Exit(ContainerCell cell) {
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Restores the indentation that SaveTextBody switched off. This happens after the closing
        /// tag, so no whitespace is inserted before it.
        /// </summary>
        public override void Exit(Infragistics.Documents.Report.Text.Text text) {
            _writer.WriteEndElement();
            _writer.Formatting = Formatting.Indented;
        }

        public override void Exit(Infragistics.Documents.Report.Image image) {
            _writer.WriteEndElement();
        }

        public override void Exit(Metafile metafile) {
            _writer.WriteEndElement();
        }

        public override void Exit(Rule rule) {
            _writer.WriteEndElement();
        }

        public override void Exit(Gap gap) {
            _writer.WriteEndElement();
        }

        public override void Exit(Group group) {
            _writer.WriteEndElement();
        }

        public override void Exit(Chain chain) {
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Matches the empty-content check in Process(BandHeader), which opens nothing for an empty
        /// header.
        /// </summary>
        public override void Exit(BandHeader header) {
            if (header.Content.Count > 0) {
                _writer.WriteEndElement();
            }
        }

        public override void Exit(Infragistics.Documents.Report.Band.Band band) {
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Matches the empty-content check in Process(BandFooter).
        /// </summary>
        public override void Exit(BandFooter footer) {
            if (footer.Content.Count > 0) {
                _writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Matches the empty-content check in Process(BandDivider).
        /// </summary>
        public override void Exit(BandDivider divider) {
            if (divider.Content.Count > 0) {
                _writer.WriteEndElement();
            }
        }

        public override void Exit(Infragistics.Documents.Report.Table.Table table) {
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Matches the empty-cells check in Process(TableHeader).
        /// </summary>
        public override void Exit(TableHeader header) {
            if (header.Cells.Count > 0) {
                _writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Matches the empty-cells check in Process(TableFooter).
        /// </summary>
        public override void Exit(TableFooter footer) {
            if (footer.Cells.Count > 0) {
                _writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Matches the empty-cells check in Process(TableDivider).
        /// </summary>
        public override void Exit(TableDivider divider) {
            if (divider.Cells.Count > 0) {
                _writer.WriteEndElement();
            }
        }

        public override void Exit(TableRow row) {
            _writer.WriteEndElement();
        }

        public override void Exit(TableCell cell) {
            _writer.WriteEndElement();
        }

        public override void Exit(GridColumn column) {
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Matches the empty-cells check in Process(GridHeader).
        /// </summary>
        public override void Exit(GridHeader header) {
            if (header.Cells.Count > 0) {
                _writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Matches the empty-cells check in Process(GridFooter).
        /// </summary>
        public override void Exit(GridFooter footer) {
            if (footer.Cells.Count > 0) {
                _writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Matches the empty-cells check in Process(GridDivider).
        /// </summary>
        public override void Exit(GridDivider divider) {
            if (divider.Cells.Count > 0) {
                _writer.WriteEndElement();
            }
        }

        public override void Exit(GridRow row) {
            _writer.WriteEndElement();
        }

        public override void Exit(GridCell cell) {
            _writer.WriteEndElement();
        }

        public override void Exit(Infragistics.Documents.Report.Grid.Grid grid) {
            _writer.WriteEndElement();
        }

        public override void Exit(FlowColumn column) {
            _writer.WriteEndElement();
        }

        public override void Exit(FlowColumnBreak columnBreak) {
            _writer.WriteEndElement();
        }

        public override void Exit(RowBreak rowBreak) {
            _writer.WriteEndElement();
        }

        public override void Exit(Infragistics.Documents.Report.List.List list) {
            _writer.WriteEndElement();
        }

        public override void Exit(ListItem item) {
            _writer.WriteEndElement();
        }

        public override void Exit(Infragistics.Documents.Report.Flow.Flow flow) {
            _writer.WriteEndElement();
        }

        public override void Exit(Infragistics.Documents.Report.Tree.Tree tree) {
            _writer.WriteEndElement();
        }

        public override void Exit(Infragistics.Documents.Report.Tree.Node node) {
            _writer.WriteEndElement();
        }

        public override void Exit(Infragistics.Documents.Report.Tree.Caption caption) {
            _writer.WriteEndElement();
        }

        public override void Exit(Site site) {
            _writer.WriteEndElement();
        }

        public override void Exit(Shapes.Label label) {
            _writer.WriteEndElement();
        }

        public override void Exit(Shapes.Line line) {
            _writer.WriteEndElement();
        }

        public override void Exit(Shapes.Polyline polyline) {
            _writer.WriteEndElement();
        }

        public override void Exit(Shapes.Polygon polygon) {
            _writer.WriteEndElement();
        }

        public override void Exit(Shapes.Rectangle rectangle) {
            _writer.WriteEndElement();
        }

        public override void Exit(Shapes.Ellipse ellipse) {
            _writer.WriteEndElement();
        }

        public override void Exit(Shapes.Arc arc) {
            _writer.WriteEndElement();
        }

        public override void Exit(Shapes.Pie pie) {
            _writer.WriteEndElement();
        }

        public override void Exit(Shapes.Path path) {
            _writer.WriteEndElement();
        }

        public override void Exit(Canvas canvas) {
            _writer.WriteEndElement();
        }

        public override void Exit(Rotator rotator) {
            _writer.WriteEndElement();
        }

        public override void Exit(Container container) {
            _writer.WriteEndElement();
        }

        public override void Exit(Condition condition) {
            _writer.WriteEndElement();
        }

        public override void Exit(Stretcher stretcher) {
            _writer.WriteEndElement();
        }

        public override void Exit(Dummy dummy) {
            _writer.WriteEndElement();
        }

        public override void Exit(PageBreak pageBreak) {
            _writer.WriteEndElement();
        }

        public override void Exit(TOC.TOC toc) {
            _writer.WriteEndElement();
        }

        public override void Exit(Infragistics.Documents.Report.Index.Index index) {
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Closes the Section element. _section is left pointing at this section until the next
        /// Process(Section) replaces it.
        /// </summary>
        public override void Exit(Infragistics.Documents.Report.Section.Section section) {
            _writer.WriteEndElement();
        }

        public override void Exit(SectionHeader header) {
            _writer.WriteEndElement();
        }

        public override void Exit(SectionFooter footer) {
            _writer.WriteEndElement();
        }

        public override void Exit(Stationery stationery) {
            _writer.WriteEndElement();
        }
        #endregion Exit

        #region Process
        /// <summary>
        /// Writes only page settings that differ from the current section's, which is why _section
        /// must already be set. Blank is written only when true, and width or height only when they
        /// differ from the section's page size. For each differing setting the "Default" marker is
        /// written when the page's value is the default, marking a reset; otherwise the value
        /// itself is written. Borders and background that do not fit an attribute are written as
        /// children last.
        /// </summary>
        public override void Process(SectionPage page) {
            _writer.WriteStartElement("Page");
            if (page.Blank) {
                SetAttribute("Blank", true);
            }
            if (page.Width != _section.PageSize.Width) {
                SetAttribute("Width", page.Width);
            }
            if (page.Height != _section.PageSize.Height) {
                SetAttribute("Height", page.Height);
            }
            // Both flags start true so a setting equal to the section's, or written as "Default",
            // never produces a child element.
            bool bordersSaved = true;
            bool backgroundSaved = true;
            if (page.Borders != _section.PageBordersResolved) {
                if (CheckDefault(page.Borders)) {
                    SetAttribute("Borders", "Default");
                }
                else {
                    bordersSaved = SaveBordersAsAttribute("Borders", page.Borders);
                }
            }
            if (page.Margins != _section.PageMarginsResolved) {
                if (CheckDefault(page.Margins)) {
                    SetAttribute("Margins", "Default");
                }
                else {
                    SaveMarginsAsAttribute("Margins", page.Margins);
                }
            }
            if (page.Paddings != _section.PagePaddings) {
                if (CheckDefault(page.Paddings)) {
                    SetAttribute("Paddings", "Default");
                }
                else {
                    SavePaddingsAsAttribute("Paddings", page.Paddings);
                }
            }
            if (page.Background != _section.PageBackground) {
                if (CheckDefault(page.Background)) {
                    SetAttribute("Background", "Default");
                }
                else {
                    backgroundSaved = SaveBackgroundAsAttribute("Background", page.Background);
                }
            }
            if (!bordersSaved) {
                SaveBorders("Borders", page.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", page.Background);
            }
        }

        /// <summary>
        /// Segment frame. Alignment and margins come from their resolved forms, while borders,
        /// paddings and background come from the segment itself. Stretch is written only when true.
        /// </summary>
        public override void Process(Infragistics.Documents.Report.Segment.Segment segment) {
            _writer.WriteStartElement("Segment");
            if (segment.Stretch) {
                SetAttribute("Stretch", true);
            }
            SaveAlignmentAsAttribute("Alignment", segment.AlignmentResolved);
            bool bordersSaved = SaveBordersAsAttribute("Borders", segment.Borders);
            SaveMarginsAsAttribute("Margins", segment.MarginsResolved);
            SavePaddingsAsAttribute("Paddings", segment.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", segment.Background);
            if (!bordersSaved) {
                SaveBorders("Borders", segment.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", segment.Background);
            }
        }

        /// <summary>
        /// Segment header. Auto height and Vertical layout are omitted, but Repeat is written
        /// whether true or false.
        /// </summary>
        public override void Process(SegmentHeader header) {
            _writer.WriteStartElement("Header");
            if (header.Height.Type != HeightType.Auto) {
                SaveHeight(header.Height);
            }
            if (header.Layout != Layout.Vertical) {
                SetAttribute("Layout", header.Layout.ToString());
            }
            SetAttribute("Repeat", header.Repeat);
            SaveAlignmentAsAttribute("Alignment", header.AlignmentResolved);
            bool bordersSaved = SaveBordersAsAttribute("Borders", header.Borders);
            SaveMarginsAsAttribute("Margins", header.MarginsResolved);
            SavePaddingsAsAttribute("Paddings", header.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", header.Background);
            if (!bordersSaved) {
                SaveBorders("Borders", header.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", header.Background);
            }
        }

        /// <summary>
        /// Segment footer, laid out the same way as the segment header.
        /// </summary>
        public override void Process(SegmentFooter footer) {
            _writer.WriteStartElement("Footer");
            if (footer.Height.Type != HeightType.Auto) {
                SaveHeight(footer.Height);
            }
            if (footer.Layout != Layout.Vertical) {
                SetAttribute("Layout", footer.Layout.ToString());
            }
            SetAttribute("Repeat", footer.Repeat);
            SaveAlignmentAsAttribute("Alignment", footer.AlignmentResolved);
            bool bordersSaved = SaveBordersAsAttribute("Borders", footer.Borders);
            SaveMarginsAsAttribute("Margins", footer.MarginsResolved);
            SavePaddingsAsAttribute("Paddings", footer.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", footer.Background);
            if (!bordersSaved) {
                SaveBorders("Borders", footer.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", footer.Background);
            }
        }

        /// <summary>
        /// Plain single-run text. Content is dropped when empty, and zero indent and interval are
        /// omitted. Font and brush may be shared references; either one that cannot be an attribute
        /// becomes a child after the alignment and margins attributes.
        /// </summary>
        public override void Process(Infragistics.Documents.Report.QuickText.QuickText text) {
            _writer.WriteStartElement("QuickText");
            SetAttribute("Content", text.Content);
            if (text.Indent != 0F) {
                SetAttribute("Indent", text.Indent);
            }
            if (text.Interval != 0F) {
                SetAttribute("Interval", text.Interval);
            }
            if (text.KeepSolid) {
                SetAttribute("KeepSolid", true);
            }
            bool fontSaved = SaveFontAsAttribute("Font", text.Font, FontVariant.Normal, true);
            bool brushSaved = SaveBrushAsAttribute("Brush", text.Brush, true);
            SaveTextAlignmentAsAttribute("Alignment", text.Alignment);
            SaveMarginsAsAttribute("Margins", text.MarginsResolved);
            if (!fontSaved) {
                SaveFont("Font", text.Font, FontVariant.Normal, true);
            }
            if (!brushSaved) {
                SaveBrush("Brush", text.Brush, true);
            }
        }

        /// <summary>
        /// TransparentColor is dropped when null, and Alpha 1 and a false Stretch are omitted.
        /// </summary>
        public override void Process(QuickImage image) {
            _writer.WriteStartElement("QuickImage");
            SaveImage(image.Value);
            SetAttribute("TransparentColor", image.TransparentColor);
            if (image.Alpha != 1F) {
                SetAttribute("Alpha", image.Alpha);
            }
            if (image.Stretch) {
                SetAttribute("Stretch", true);
            }
            SaveMarginsAsAttribute("Margins", image.MarginsResolved);
        }

        /// <summary>
        /// Numbered is written only when true, and Interval only when it is not 5. Font and brush
        /// follow the attribute-then-child rule.
        /// </summary>
        public override void Process(Infragistics.Documents.Report.QuickList.QuickList list) {
            _writer.WriteStartElement("QuickList");
            if (list.Numbered) {
                SetAttribute("Numbered", list.Numbered);
            }
            if (list.Interval != 5F) {
                SetAttribute("Interval", list.Interval);
            }
            if (list.KeepSolid) {
                SetAttribute("KeepSolid", true);
            }
            bool fontSaved = SaveFontAsAttribute("Font", list.Font, FontVariant.Normal, true);
            bool brushSaved = SaveBrushAsAttribute("Brush", list.Brush, true);
            SaveMarginsAsAttribute("Margins", list.MarginsResolved);
            if (!fontSaved) {
                SaveFont("Font", list.Font, FontVariant.Normal, true);
            }
            if (!brushSaved) {
                SaveBrush("Brush", list.Brush, true);
            }
        }

        /// <summary>
        /// Quick list item: its content text and the keep flags, written only when true.
        /// </summary>
        public override void Process(Infragistics.Documents.Report.QuickList.QuickListItem item) {
            _writer.WriteStartElement("Item");
            SetAttribute("Content", item.Content);
            if (item.KeepSolid) {
                SetAttribute("KeepSolid", true);
            }
            if (item.KeepWithNext) {
                SetAttribute("KeepWithNext", true);
            }
        }

        /// <summary>
        /// Quick table frame. After all attributes and any Borders or Background children, each
        /// entry of Columns becomes a Column child carrying its width, in order.
        /// </summary>
        public override void Process(Infragistics.Documents.Report.QuickTable.QuickTable table) {
            _writer.WriteStartElement("QuickTable");
            if (table.KeepSolid) {
                SetAttribute("KeepSolid", true);
            }
            if (table.Stretch) {
                SetAttribute("Stretch", true);
            }
            bool bordersSaved = SaveBordersAsAttribute("Borders", table.Borders);
            SaveMarginsAsAttribute("Margins", table.MarginsResolved);
            SavePaddingsAsAttribute("Paddings", table.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", table.Background);
            if (!bordersSaved) {
                SaveBorders("Borders", table.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", table.Background);
            }
            foreach (float width in table.Columns) {
                _writer.WriteStartElement("Column");
                SetAttribute("Width", width);
                _writer.WriteEndElement();
            }
        }

        /// <summary>
        /// An empty quick table header writes nothing. Exit(QuickTableHeader) checks the same count
        /// so the nesting stays balanced.
        /// </summary>
        public override void Process(QuickTableHeader header) {
            if (header.Cells.Count == 0) {
                return;
            }
            _writer.WriteStartElement("Header");
            if (header.Height.Type != HeightType.Auto) {
                SaveHeight(header.Height);
            }
            if (header.Repeat) {
                SetAttribute("Repeat", true);
            }
        }

        /// <summary>
        /// An empty quick table footer writes nothing, matching Exit(QuickTableFooter).
        /// </summary>
        public override void Process(QuickTableFooter footer) {
            if (footer.Cells.Count == 0) {
                return;
            }
            _writer.WriteStartElement("Footer");
            if (footer.Height.Type != HeightType.Auto) {
                SaveHeight(footer.Height);
            }
            if (footer.Repeat) {
                SetAttribute("Repeat", true);
            }
        }

        /// <summary>
        /// An empty quick table divider writes nothing, matching Exit(QuickTableDivider). Inner is
        /// written only when true.
        /// </summary>
        public override void Process(QuickTableDivider divider) {
            if (divider.Cells.Count == 0) {
                return;
            }
            _writer.WriteStartElement("Divider");
            if (divider.Height.Type != HeightType.Auto) {
                SaveHeight(divider.Height);
            }
            if (divider.Inner) {
                SetAttribute("Inner", true);
            }
        }

        /// <summary>
        /// KeepSolid is written only for auto-height rows; a row with an explicit height never gets
        /// it.
        /// </summary>
        public override void Process(QuickTableRow row) {
            _writer.WriteStartElement("Row");
            if (row.Height.Type != HeightType.Auto) {
                SaveHeight(row.Height);
            }
            if (row.KeepSolid && row.Height.Type == HeightType.Auto) {
                SetAttribute("KeepSolid", true);
            }
            if (row.KeepWithNext) {
                SetAttribute("KeepWithNext", true);
            }
        }

        /// <summary>
        /// Text cell of a quick table. ColSpan 1 and zero indent and interval are omitted. Font,
        /// brush, borders and background that cannot be attributes become children, in that order.
        /// </summary>
        public override void Process(TextCell cell) {
            _writer.WriteStartElement("TextCell");
            SetAttribute("Content", cell.Content);
            if (cell.ColSpan != 1) {
                SetAttribute("ColSpan", cell.ColSpan);
            }
            if (cell.Indent != 0F) {
                SetAttribute("Indent", cell.Indent);
            }
            if (cell.Interval != 0F) {
                SetAttribute("Interval", cell.Interval);
            }
            bool fontSaved = SaveFontAsAttribute("Font", cell.Font, FontVariant.Normal, true);
            bool brushSaved = SaveBrushAsAttribute("Brush", cell.Brush, true);
            SaveAlignmentAsAttribute("Alignment", cell.AlignmentResolved);
            bool bordersSaved = SaveBordersAsAttribute("Borders", cell.BordersResolved);
            SaveMarginsAsAttribute("Margins", cell.MarginsResolved);
            SavePaddingsAsAttribute("Paddings", cell.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", cell.Background);
            if (!fontSaved) {
                SaveFont("Font", cell.Font, FontVariant.Normal, true);
            }
            if (!brushSaved) {
                SaveBrush("Brush", cell.Brush, true);
            }
            if (!bordersSaved) {
                SaveBorders("Borders", cell.BordersResolved);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", cell.Background);
            }
        }

        /// <summary>
        /// Image cell of a quick table. The image Source attributes come first; TransparentColor is
        /// dropped when null and Alpha 1 is omitted.
        /// </summary>
        public override void Process(ImageCell cell) {
            _writer.WriteStartElement("ImageCell");
            SaveImage(cell.Image);
            if (cell.ColSpan != 1) {
                SetAttribute("ColSpan", cell.ColSpan);
            }
            SetAttribute("TransparentColor", cell.TransparentColor);
            if (cell.Alpha != 1F) {
                SetAttribute("Alpha", cell.Alpha);
            }
            SaveAlignmentAsAttribute("Alignment", cell.AlignmentResolved);
            bool bordersSaved = SaveBordersAsAttribute("Borders", cell.BordersResolved);
            SaveMarginsAsAttribute("Margins", cell.MarginsResolved);
            SavePaddingsAsAttribute("Paddings", cell.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", cell.Background);
            if (!bordersSaved) {
                SaveBorders("Borders", cell.BordersResolved);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", cell.Background);
            }
        }

        /// <summary>
        /// Container cell of a quick table. It has only the frame settings and ColSpan; its content
        /// is written by the traversal.
        /// </summary>
        public override void Process(ContainerCell cell) {
            _writer.WriteStartElement("ContainerCell");
            if (cell.ColSpan != 1) {
                SetAttribute("ColSpan", cell.ColSpan);
            }
            SaveAlignmentAsAttribute("Alignment", cell.AlignmentResolved);
            bool bordersSaved = SaveBordersAsAttribute("Borders", cell.BordersResolved);
            SaveMarginsAsAttribute("Margins", cell.MarginsResolved);
            SavePaddingsAsAttribute("Paddings", cell.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", cell.Background);
            if (!bordersSaved) {
                SaveBorders("Borders", cell.BordersResolved);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", cell.Background);
            }
        }

        /// <summary>
        /// With a pattern, only properties that differ from the pattern are written, and "Default"
        /// marks properties reset to their default; without one, each property is compared with its
        /// own default. The three flags start true so properties matching the pattern never produce
        /// a child element. Any child written later makes bodyToSave true, and the atoms then go
        /// into a Body element so they stay apart from those children.
        /// </summary>
        public override void Process(Infragistics.Documents.Report.Text.Text text) {
            _writer.WriteStartElement("Text");
            bool bordersSaved = true;
            bool backgroundSaved = true;
            bool tabsSaved = true;
            SaveAttachedProperties(text);
            if (text.Width.Type != WidthType.Max) {
                SaveWidth(text.Width);
            }
            if (text.Height.Type != HeightType.Auto) {
                SaveHeight(text.Height);
            }
            TextPattern pattern = text.Pattern;
            if (pattern != null) {
                SetAttribute("Pattern", pattern);
                // The style in effect is named only when it differs from the pattern's style.
                if (text.StyleResolved != pattern.Style) {
                    SetAttribute("Style", text.StyleResolved);
                }
                if (text.Heading != pattern.Heading) {
                    SetAttribute("Heading", text.Heading.ToString());
                }
                if (text.Interval != pattern.Interval) {
                    SetAttribute("Interval", text.Interval);
                }
                if (text.AlignmentResolved != pattern.Alignment) {
                    if (CheckDefault(text.AlignmentResolved)) {
                        SetAttribute("Alignment", "Default");
                    }
                    else {
                        SaveTextAlignmentAsAttribute("Alignment", text.AlignmentResolved);
                    }
                }
                if (text.IndentsResolved != pattern.Indents) {
                    if (CheckDefault(text.IndentsResolved)) {
                        SetAttribute("Indents", "Default");
                    }
                    else {
                        SaveTextIndentsAsAttribute("Indents", text.IndentsResolved);
                    }
                }
                if (text.TabsResolved != pattern.Tabs) {
                    if (CheckDefault(text.TabsResolved)) {
                        SetAttribute("Tabs", "Default");
                    }
                    else {
                        tabsSaved = SaveTextTabsAsAttribute("Tabs", text.TabsResolved);
                    }
                }
                if (text.Borders != pattern.Borders) {
                    if (CheckDefault(text.Borders)) {
                        SetAttribute("Borders", "Default");
                    }
                    else {
                        bordersSaved = SaveBordersAsAttribute("Borders", text.Borders);
                    }
                }
                if (text.MarginsResolved != pattern.Margins) {
                    if (CheckDefault(text.MarginsResolved)) {
                        SetAttribute("Margins", "Default");
                    }
                    else {
                        SaveMarginsAsAttribute("Margins", text.MarginsResolved);
                    }
                }
                if (text.Paddings != pattern.Paddings) {
                    if (CheckDefault(text.Paddings)) {
                        SetAttribute("Paddings", "Default");
                    }
                    else {
                        SavePaddingsAsAttribute("Paddings", text.Paddings);
                    }
                }
                if (text.Background != pattern.Background) {
                    if (CheckDefault(text.Background)) {
                        SetAttribute("Background", "Default");
                    }
                    else {
                        backgroundSaved = SaveBackgroundAsAttribute("Background", text.Background);
                    }
                }
            }
            else {
                SetAttribute("Style", text.StyleResolved);
                if (text.Heading != TextHeading.Normal) {
                    SetAttribute("Heading", text.Heading.ToString());
                }
                if (text.Interval != 0F) {
                    SetAttribute("Interval", text.Interval);
                }
                SaveTextAlignmentAsAttribute("Alignment", text.AlignmentResolved);
                SaveTextIndentsAsAttribute("Indents", text.IndentsResolved);
                tabsSaved = SaveTextTabsAsAttribute("Tabs", text.TabsResolved);
                bordersSaved = SaveBordersAsAttribute("Borders", text.Borders);
                SaveMarginsAsAttribute("Margins", text.MarginsResolved);
                SavePaddingsAsAttribute("Paddings", text.Paddings);
                backgroundSaved = SaveBackgroundAsAttribute("Background", text.Background);
            }
            // Caption is written when set and is dropped by SetAttribute if it is empty.
            if (text.Caption != null) {
                SetAttribute("Caption", text.Caption);
            }
            // KeepSolid is written only for auto-height text.
            if (text.KeepSolid && text.Height.Type == HeightType.Auto) {
                SetAttribute("KeepSolid", true);
            }
            bool bodyToSave = false;
            if (!tabsSaved) {
                SaveTextTabs("Tabs", text.TabsResolved);
                bodyToSave = true;
            }
            if (!bordersSaved) {
                SaveBorders("Borders", text.Borders);
                bodyToSave = true;
            }
            if (!backgroundSaved) {
                SaveBackground("Background", text.Background);
                bodyToSave = true;
            }
            if (text.LineNumbering != null) {
                SaveTextLineNumbering(text.LineNumbering);
                bodyToSave = true;
            }
            if (text.FirstLetter != null) {
                SaveTextFirstLetter(text.FirstLetter);
                bodyToSave = true;
            }
            // Wraps the atoms so a reader can tell the text content apart from the Tabs, Borders,
            // Background, LineNumbering and FirstLetter children written above.
            if (bodyToSave) {
                _writer.WriteStartElement("Body");
            }
            SaveTextBody(text);
            if (bodyToSave) {
                _writer.WriteEndElement();
                // Indentation switched off by SaveTextBody is restored once Body closes. Without a
                // Body, Exit(Text) restores it instead.
                _writer.Formatting = Formatting.Indented;
            }
        }

        /// <summary>
        /// For images, Auto width is the omitted default rather than Max. KeepRatio is written only
        /// when the height is Auto, TransparentColor is dropped when null, and Alpha 1 is omitted.
        /// </summary>
        public override void Process(Infragistics.Documents.Report.Image image) {
            _writer.WriteStartElement("Image");
            SaveImage(image.Value);
            SaveAttachedProperties(image);
            if (image.Width.Type != WidthType.Auto) {
                SaveWidth(image.Width);
            }
            if (image.Height.Type != HeightType.Auto) {
                SaveHeight(image.Height);
            }
            if (image.Height.Type == HeightType.Auto) {
                SetAttribute("KeepRatio", image.KeepRatio);
            }
            SetAttribute("TransparentColor", image.TransparentColor);
            if (image.Alpha != 1F) {
                SetAttribute("Alpha", image.Alpha);
            }
            bool bordersSaved = SaveBordersAsAttribute("Borders", image.Borders);
            SaveMarginsAsAttribute("Margins", image.MarginsResolved);
            SavePaddingsAsAttribute("Paddings", image.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", image.Background);
            if (!bordersSaved) {
                SaveBorders("Borders", image.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", image.Background);
            }
        }

        /// <summary>
        /// Metafiles write a width unless it is Auto, and no height at all. The frame settings
        /// follow the attribute-then-child rule.
        /// </summary>
        public override void Process(Metafile metafile) {
            _writer.WriteStartElement("Metafile");
            SaveMetafile(metafile.Value);
            SaveAttachedProperties(metafile);
            if (metafile.Width.Type != WidthType.Auto) {
                SaveWidth(metafile.Width);
            }
            bool bordersSaved = SaveBordersAsAttribute("Borders", metafile.Borders);
            SaveMarginsAsAttribute("Margins", metafile.MarginsResolved);
            SavePaddingsAsAttribute("Paddings", metafile.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", metafile.Background);
            if (!bordersSaved) {
                SaveBorders("Borders", metafile.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", metafile.Background);
            }
        }

        /// <summary>
        /// The pen's attributes go directly onto the Rule element, or a Reference attribute if the
        /// pen is shared; no Pen child is created. Zero vertical margins are omitted.
        /// </summary>
        public override void Process(Rule rule) {
            _writer.WriteStartElement("Rule");
            SaveAttachedProperties(rule);
            SavePen(rule.Pen, true);
            SaveVerticalMarginsAsAttribute("Margins", rule.Margins);
        }

        /// <summary>
        /// Gap writes only a non-Auto height.
        /// </summary>
        public override void Process(Gap gap) {
            _writer.WriteStartElement("Gap");
            if (gap.Height.Type != HeightType.Auto) {
                SaveHeight(gap.Height);
            }
        }

        /// <summary>
        /// Group frame. Max width, Auto height and Vertical layout are omitted, and KeepSolid
        /// appears only for Auto height.
        /// </summary>
        public override void Process(Group group) {
            _writer.WriteStartElement("Group");
            SaveAttachedProperties(group);
            if (group.Width.Type != WidthType.Max) {
                SaveWidth(group.Width);
            }
            if (group.Height.Type != HeightType.Auto) {
                SaveHeight(group.Height);
            }
            if (group.Layout != Layout.Vertical) {
                SetAttribute("Layout", group.Layout.ToString());
            }
            if (group.KeepSolid && group.Height.Type == HeightType.Auto) {
                SetAttribute("KeepSolid", true);
            }
            SaveAlignmentAsAttribute("Alignment", group.AlignmentResolved);
            bool bordersSaved = SaveBordersAsAttribute("Borders", group.Borders);
            SaveMarginsAsAttribute("Margins", group.MarginsResolved);
            SavePaddingsAsAttribute("Paddings", group.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", group.Background);
            if (!bordersSaved) {
                SaveBorders("Borders", group.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", group.Background);
            }
        }

        /// <summary>
        /// Chain carries no attributes; its children are written between this call and Exit(Chain).
        /// </summary>
        public override void Process(Chain chain) {
            _writer.WriteStartElement("Chain");
        }

        /// <summary>
        /// Band frame. KeepSolid appears only for Auto height, and Stretch only when true.
        /// </summary>
        public override void Process(Infragistics.Documents.Report.Band.Band band) {
            _writer.WriteStartElement("Band");
            SaveAttachedProperties(band);
            if (band.Width.Type != WidthType.Max) {
                SaveWidth(band.Width);
            }
            if (band.Height.Type != HeightType.Auto) {
                SaveHeight(band.Height);
            }
            if (band.KeepSolid && band.Height.Type == HeightType.Auto) {
                SetAttribute("KeepSolid", true);
            }
            if (band.Stretch) {
                SetAttribute("Stretch", true);
            }
            SaveAlignmentAsAttribute("Alignment", band.AlignmentResolved);
            bool bordersSaved = SaveBordersAsAttribute("Borders", band.Borders);
            SaveMarginsAsAttribute("Margins", band.MarginsResolved);
            SavePaddingsAsAttribute("Paddings", band.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", band.Background);
            if (!bordersSaved) {
                SaveBorders("Borders", band.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", band.Background);
            }
        }

        /// <summary>
        /// Empty band headers write nothing, and Exit(BandHeader) checks the same count. Repeat is
        /// written only when true.
        /// </summary>
        public override void Process(BandHeader header) {
            if (header.Content.Count == 0) {
                return;
            }
            _writer.WriteStartElement("Header");
            if (header.Height.Type != HeightType.Auto) {
                SaveHeight(header.Height);
            }
            if (header.Layout != Layout.Vertical) {
                SetAttribute("Layout", header.Layout.ToString());
            }
            if (header.Repeat) {
                SetAttribute("Repeat", true);
            }
            SaveAlignmentAsAttribute("Alignment", header.AlignmentResolved);
            bool bordersSaved = SaveBordersAsAttribute("Borders", header.Borders);
            SaveMarginsAsAttribute("Margins", header.MarginsResolved);
            SavePaddingsAsAttribute("Paddings", header.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", header.Background);
            if (!bordersSaved) {
                SaveBorders("Borders", header.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", header.Background);
            }
        }

        /// <summary>
        /// Empty band footers write nothing, matching Exit(BandFooter).
        /// </summary>
        public override void Process(BandFooter footer) {
            if (footer.Content.Count == 0) {
                return;
            }
            _writer.WriteStartElement("Footer");
            if (footer.Height.Type != HeightType.Auto) {
                SaveHeight(footer.Height);
            }
            if (footer.Layout != Layout.Vertical) {
                SetAttribute("Layout", footer.Layout.ToString());
            }
            if (footer.Repeat) {
                SetAttribute("Repeat", true);
            }
            SaveAlignmentAsAttribute("Alignment", footer.AlignmentResolved);
            bool bordersSaved = SaveBordersAsAttribute("Borders", footer.Borders);
            SaveMarginsAsAttribute("Margins", footer.MarginsResolved);
            SavePaddingsAsAttribute("Paddings", footer.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", footer.Background);
            if (!bordersSaved) {
                SaveBorders("Borders", footer.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", footer.Background);
            }
        }

        /// <summary>
        /// Empty band dividers write nothing, matching Exit(BandDivider). Inner is written only
        /// when true.
        /// </summary>
        public override void Process(BandDivider divider) {
            if (divider.Content.Count == 0) {
                return;
            }
            _writer.WriteStartElement("Divider");
            if (divider.Height.Type != HeightType.Auto) {
                SaveHeight(divider.Height);
            }
            if (divider.Layout != Layout.Vertical) {
                SetAttribute("Layout", divider.Layout.ToString());
            }
            if (divider.Inner) {
                SetAttribute("Inner", true);
            }
            SaveAlignmentAsAttribute("Alignment", divider.AlignmentResolved);
            bool bordersSaved = SaveBordersAsAttribute("Borders", divider.Borders);
            SaveMarginsAsAttribute("Margins", divider.MarginsResolved);
            SavePaddingsAsAttribute("Paddings", divider.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", divider.Background);
            if (!bordersSaved) {
                SaveBorders("Borders", divider.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", divider.Background);
            }
        }

        /// <summary>
        /// Table frame, compared against the table's pattern when it has one, in the same way
        /// Process(Text) compares. KeepSolid, which appears only for Auto height, and Stretch
        /// follow, then any Borders or Background child.
        /// </summary>
        public override void Process(Infragistics.Documents.Report.Table.Table table) {
            _writer.WriteStartElement("Table");
            bool bordersSaved = true;
            bool backgroundSaved = true;
            SaveAttachedProperties(table);
            if (table.Width.Type != WidthType.Max) {
                SaveWidth(table.Width);
            }
            if (table.Height.Type != HeightType.Auto) {
                SaveHeight(table.Height);
            }
            TablePattern pattern = table.Pattern;
            if (pattern != null) {
                SetAttribute("Pattern", pattern);
                if (table.Borders != pattern.Borders) {
                    if (CheckDefault(table.Borders)) {
                        SetAttribute("Borders", "Default");
                    }
                    else {
                        bordersSaved = SaveBordersAsAttribute("Borders", table.Borders);
                    }
                }
                if (table.MarginsResolved != pattern.Margins) {
                    if (CheckDefault(table.MarginsResolved)) {
                        SetAttribute("Margins", "Default");
                    }
                    else {
                        SaveMarginsAsAttribute("Margins", table.MarginsResolved);
                    }
                }
                if (table.Paddings != pattern.Paddings) {
                    if (CheckDefault(table.Paddings)) {
                        SetAttribute("Paddings", "Default");
                    }
                    else {
                        SavePaddingsAsAttribute("Paddings", table.Paddings);
                    }
                }
                if (table.Background != pattern.Background) {
                    if (CheckDefault(table.Background)) {
                        SetAttribute("Background", "Default");
                    }
                    else {
                        backgroundSaved = SaveBackgroundAsAttribute("Background", table.Background);
                    }
                }
            }
            else {
                bordersSaved = SaveBordersAsAttribute("Borders", table.Borders);
                SaveMarginsAsAttribute("Margins", table.MarginsResolved);
                SavePaddingsAsAttribute("Paddings", table.Paddings);
                backgroundSaved = SaveBackgroundAsAttribute("Background", table.Background);
            }
            if (table.KeepSolid && table.Height.Type == HeightType.Auto) {
                SetAttribute("KeepSolid", true);
            }
            if (table.Stretch) {
                SetAttribute("Stretch", true);
            }
            if (!bordersSaved) {
                SaveBorders("Borders", table.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", table.Background);
            }
        }

        /// <summary>
        /// An empty table header writes nothing. With a pattern, Repeat and margins are written
        /// only when they differ from the pattern's header; without one, Repeat is written only
        /// when true.
        /// </summary>
        public override void Process(TableHeader header) {
            if (header.Cells.Count == 0) {
                return;
            }
            _writer.WriteStartElement("Header");
            if (header.Height.Type != HeightType.Auto) {
                SaveHeight(header.Height);
            }
            if (header.Table.Pattern != null) {
                TableHeaderPattern pattern = header.Table.Pattern.Header;
                if (header.Repeat != pattern.Repeat) {
                    SetAttribute("Repeat", header.Repeat);
                }
                if (header.MarginsResolved != pattern.Margins) {
                    if (CheckDefault(header.MarginsResolved)) {
                        SetAttribute("Margins", "Default");
                    }
                    else {
                        SaveVerticalMarginsAsAttribute("Margins", header.MarginsResolved);
                    }
                }
            }
            else {
                if (header.Repeat) {
                    SetAttribute("Repeat", true);
                }
                SaveVerticalMarginsAsAttribute("Margins", header.MarginsResolved);
            }
        }

        /// <summary>
        /// An empty table footer writes nothing; otherwise it compares against the pattern's footer
        /// just as the header does.
        /// </summary>
        public override void Process(TableFooter footer) {
            if (footer.Cells.Count == 0) {
                return;
            }
            _writer.WriteStartElement("Footer");
            if (footer.Height.Type != HeightType.Auto) {
                SaveHeight(footer.Height);
            }
            if (footer.Table.Pattern != null) {
                TableFooterPattern pattern = footer.Table.Pattern.Footer;
                if (footer.Repeat != pattern.Repeat) {
                    SetAttribute("Repeat", footer.Repeat);
                }
                if (footer.MarginsResolved != pattern.Margins) {
                    if (CheckDefault(footer.MarginsResolved)) {
                        SetAttribute("Margins", "Default");
                    }
                    else {
                        SaveVerticalMarginsAsAttribute("Margins", footer.MarginsResolved);
                    }
                }
            }
            else {
                if (footer.Repeat) {
                    SetAttribute("Repeat", true);
                }
                SaveVerticalMarginsAsAttribute("Margins", footer.MarginsResolved);
            }
        }

        /// <summary>
        /// An empty table divider writes nothing. With a pattern, Inner is written whenever it
        /// differs from the pattern's, even when false.
        /// </summary>
        public override void Process(TableDivider divider) {
            if (divider.Cells.Count == 0) {
                return;
            }
            _writer.WriteStartElement("Divider");
            if (divider.Height.Type != HeightType.Auto) {
                SaveHeight(divider.Height);
            }
            if (divider.Table.Pattern != null) {
                TableDividerPattern pattern = divider.Table.Pattern.Divider;
                if (divider.Inner != pattern.Inner) {
                    SetAttribute("Inner", divider.Inner);
                }
                if (divider.MarginsResolved != pattern.Margins) {
                    if (CheckDefault(divider.MarginsResolved)) {
                        SetAttribute("Margins", "Default");
                    }
                    else {
                        SaveVerticalMarginsAsAttribute("Margins", divider.MarginsResolved);
                    }
                }
            }
            else {
                if (divider.Inner) {
                    SetAttribute("Inner", true);
                }
                SaveVerticalMarginsAsAttribute("Margins", divider.MarginsResolved);
            }
        }

        /// <summary>
        /// Table row. KeepSolid appears only for Auto height. Margins are compared against the
        /// pattern's row when there is a pattern, otherwise against zero.
        /// </summary>
        public override void Process(TableRow row) {
            _writer.WriteStartElement("Row");
            if (row.Height.Type != HeightType.Auto) {
                SaveHeight(row.Height);
            }
            if (row.KeepSolid && row.Height.Type == HeightType.Auto) {
                SetAttribute("KeepSolid", true);
            }
            if (row.KeepWithNext) {
                SetAttribute("KeepWithNext", true);
            }
            if (row.Table.Pattern != null) {
                TableRowPattern pattern = row.Table.Pattern.Row;
                if (row.MarginsResolved != pattern.Margins) {
                    if (CheckDefault(row.MarginsResolved)) {
                        SetAttribute("Margins", "Default");
                    }
                    else {
                        SaveVerticalMarginsAsAttribute("Margins", row.MarginsResolved);
                    }
                }
            }
            else {
                SaveVerticalMarginsAsAttribute("Margins", row.MarginsResolved);
            }
        }

        /// <summary>
        /// The cell pattern used for comparison is chosen by the kind of row holding the cell:
        /// header, footer, divider or ordinary row. Table cells write horizontal margins only, and
        /// Max width and Auto height are omitted.
        /// </summary>
        public override void Process(TableCell cell) {
            _writer.WriteStartElement("Cell");
            bool bordersSaved = true;
            bool backgroundSaved = true;
            if (cell.Width.Type != WidthType.Max) {
                SaveWidth(cell.Width);
            }
            if (cell.Height.Type != HeightType.Auto) {
                SaveHeight(cell.Height);
            }
            if (cell.Row.Table.Pattern != null) {
                TableCellPattern pattern = null;
                switch (cell.Row.Type) {
                    case ElementType.TableHeader:
                        pattern = cell.Row.Table.Pattern.Header.Cell;
                        break;
                    case ElementType.TableFooter:
                        pattern = cell.Row.Table.Pattern.Footer.Cell;
                        break;
                    case ElementType.TableDivider:
                        pattern = cell.Row.Table.Pattern.Divider.Cell;
                        break;
                    case ElementType.TableRow:
                        pattern = cell.Row.Table.Pattern.Row.Cell;
                        break;
                }
                if (cell.AlignmentResolved != pattern.Alignment) {
                    if (CheckDefault(cell.AlignmentResolved)) {
                        SetAttribute("Alignment", "Default");
                    }
                    else {
                        SaveAlignmentAsAttribute("Alignment", cell.AlignmentResolved);
                    }
                }
                if (cell.BordersResolved != pattern.Borders) {
                    if (CheckDefault(cell.BordersResolved)) {
                        SetAttribute("Borders", "Default");
                    }
                    else {
                        bordersSaved = SaveBordersAsAttribute("Borders", cell.BordersResolved);
                    }
                }
                if (cell.MarginsResolved != pattern.Margins) {
                    if (CheckDefault(cell.MarginsResolved)) {
                        SetAttribute("Margins", "Default");
                    }
                    else {
                        SaveHorizontalMarginsAsAttribute("Margins", cell.MarginsResolved);
                    }
                }
                if (cell.Paddings != pattern.Paddings) {
                    if (CheckDefault(cell.Paddings)) {
                        SetAttribute("Paddings", "Default");
                    }
                    else {
                        SavePaddingsAsAttribute("Paddings", cell.Paddings);
                    }
                }
                if (cell.Background != pattern.Background) {
                    if (CheckDefault(cell.Background)) {
                        SetAttribute("Background", "Default");
                    }
                    else {
                        backgroundSaved = SaveBackgroundAsAttribute("Background", cell.Background);
                    }
                }
            }
            else {
                SaveAlignmentAsAttribute("Alignment", cell.AlignmentResolved);
                bordersSaved = SaveBordersAsAttribute("Borders", cell.BordersResolved);
                SaveHorizontalMarginsAsAttribute("Margins", cell.MarginsResolved);
                SavePaddingsAsAttribute("Paddings", cell.Paddings);
                backgroundSaved = SaveBackgroundAsAttribute("Background", cell.Background);
            }
            if (!bordersSaved) {
                SaveBorders("Borders", cell.BordersResolved);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", cell.Background);
            }
        }

        /// <summary>
        /// Grid frame, following the same pattern comparison as Process(Table).
        /// </summary>
        public override void Process(Infragistics.Documents.Report.Grid.Grid grid) {
            _writer.WriteStartElement("Grid");
            bool bordersSaved = true;
            bool backgroundSaved = true;
            SaveAttachedProperties(grid);
            if (grid.Width.Type != WidthType.Max) {
                SaveWidth(grid.Width);
            }
            if (grid.Height.Type != HeightType.Auto) {
                SaveHeight(grid.Height);
            }
            GridPattern pattern = grid.Pattern;
            if (pattern != null) {
                SetAttribute("Pattern", pattern);
                if (grid.Borders != pattern.Borders) {
                    if (CheckDefault(grid.Borders)) {
                        SetAttribute("Borders", "Default");
                    }
                    else {
                        bordersSaved = SaveBordersAsAttribute("Borders", grid.Borders);
                    }
                }
                if (grid.MarginsResolved != pattern.Margins) {
                    if (CheckDefault(grid.MarginsResolved)) {
                        SetAttribute("Margins", "Default");
                    }
                    else {
                        SaveMarginsAsAttribute("Margins", grid.MarginsResolved);
                    }
                }
                if (grid.Paddings != pattern.Paddings) {
                    if (CheckDefault(grid.Paddings)) {
                        SetAttribute("Paddings", "Default");
                    }
                    else {
                        SavePaddingsAsAttribute("Paddings", grid.Paddings);
                    }
                }
                if (grid.Background != pattern.Background) {
                    if (CheckDefault(grid.Background)) {
                        SetAttribute("Background", "Default");
                    }
                    else {
                        backgroundSaved = SaveBackgroundAsAttribute("Background", grid.Background);
                    }
                }
            }
            else {
                bordersSaved = SaveBordersAsAttribute("Borders", grid.Borders);
                SaveMarginsAsAttribute("Margins", grid.MarginsResolved);
                SavePaddingsAsAttribute("Paddings", grid.Paddings);
                backgroundSaved = SaveBackgroundAsAttribute("Background", grid.Background);
            }
            if (grid.KeepSolid && grid.Height.Type == HeightType.Auto) {
                SetAttribute("KeepSolid", true);
            }
            if (grid.Stretch) {
                SetAttribute("Stretch", true);
            }
            if (!bordersSaved) {
                SaveBorders("Borders", grid.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", grid.Background);
            }
        }

        /// <summary>
        /// Grid column: its width unless Max, and horizontal margins compared against the pattern's
        /// column when there is one.
        /// </summary>
        public override void Process(GridColumn column) {
            _writer.WriteStartElement("Column");
            if (column.Width.Type != WidthType.Max) {
                SaveWidth(column.Width);
            }
            if (column.Grid.Pattern != null) {
                GridColumnPattern pattern = column.Grid.Pattern.Column;
                if (column.MarginsResolved != pattern.Margins) {
                    if (CheckDefault(column.MarginsResolved)) {
                        SetAttribute("Margins", "Default");
                    }
                    else {
                        SaveHorizontalMarginsAsAttribute("Margins", column.MarginsResolved);
                    }
                }
            }
            else {
                SaveHorizontalMarginsAsAttribute("Margins", column.MarginsResolved);
            }
        }

        /// <summary>
        /// An empty grid header writes nothing. With a pattern, Repeat and margins are written only
        /// when they differ from the pattern's header.
        /// </summary>
        public override void Process(GridHeader header) {
            if (header.Cells.Count == 0) {
                return;
            }
            _writer.WriteStartElement("Header");
            if (header.Height.Type != HeightType.Auto) {
                SaveHeight(header.Height);
            }
            if (header.Grid.Pattern != null) {
                GridHeaderPattern pattern = header.Grid.Pattern.Header;
                if (header.Repeat != pattern.Repeat) {
                    SetAttribute("Repeat", header.Repeat);
                }
                if (header.MarginsResolved != pattern.Margins) {
                    if (CheckDefault(header.MarginsResolved)) {
                        SetAttribute("Margins", "Default");
                    }
                    else {
                        SaveVerticalMarginsAsAttribute("Margins", header.MarginsResolved);
                    }
                }
            }
            else {
                if (header.Repeat) {
                    SetAttribute("Repeat", true);
                }
                SaveVerticalMarginsAsAttribute("Margins", header.Margins);
            }
        }

        /// <summary>
        /// An empty grid footer writes nothing; otherwise it compares against the pattern's footer.
        /// </summary>
        public override void Process(GridFooter footer) {
            if (footer.Cells.Count == 0) {
                return;
            }
            _writer.WriteStartElement("Footer");
            if (footer.Height.Type != HeightType.Auto) {
                SaveHeight(footer.Height);
            }
            if (footer.Grid.Pattern != null) {
                GridFooterPattern pattern = footer.Grid.Pattern.Footer;
                if (footer.Repeat != pattern.Repeat) {
                    SetAttribute("Repeat", footer.Repeat);
                }
                if (footer.MarginsResolved != pattern.Margins) {
                    if (CheckDefault(footer.MarginsResolved)) {
                        SetAttribute("Margins", "Default");
                    }
                    else {
                        SaveVerticalMarginsAsAttribute("Margins", footer.MarginsResolved);
                    }
                }
            }
            else {
                if (footer.Repeat) {
                    SetAttribute("Repeat", true);
                }
                SaveVerticalMarginsAsAttribute("Margins", footer.MarginsResolved);
            }
        }

        /// <summary>
        /// An empty grid divider writes nothing. With a pattern, Inner is written whenever it
        /// differs from the pattern's value.
        /// </summary>
        public override void Process(GridDivider divider) {
            if (divider.Cells.Count == 0) {
                return;
            }
            _writer.WriteStartElement("Divider");
            if (divider.Height.Type != HeightType.Auto) {
                SaveHeight(divider.Height);
            }
            if (divider.Grid.Pattern != null) {
                GridDividerPattern pattern = divider.Grid.Pattern.Divider;
                if (divider.Inner != pattern.Inner) {
                    SetAttribute("Inner", divider.Inner);
                }
                if (divider.MarginsResolved != pattern.Margins) {
                    if (CheckDefault(divider.MarginsResolved)) {
                        SetAttribute("Margins", "Default");
                    }
                    else {
                        SaveVerticalMarginsAsAttribute("Margins", divider.MarginsResolved);
                    }
                }
            }
            else {
                if (divider.Inner) {
                    SetAttribute("Inner", true);
                }
                SaveVerticalMarginsAsAttribute("Margins", divider.MarginsResolved);
            }
        }

        /// <summary>
        /// Grid row. KeepSolid appears only for Auto height; margins are compared against the
        /// pattern's row or against zero.
        /// </summary>
        public override void Process(GridRow row) {
            _writer.WriteStartElement("Row");
            if (row.Height.Type != HeightType.Auto) {
                SaveHeight(row.Height);
            }
            if (row.KeepSolid && row.Height.Type == HeightType.Auto) {
                SetAttribute("KeepSolid", true);
            }
            if (row.KeepWithNext) {
                SetAttribute("KeepWithNext", true);
            }
            if (row.Grid.Pattern != null) {
                GridRowPattern pattern = row.Grid.Pattern.Row;
                if (row.MarginsResolved != pattern.Margins) {
                    if (CheckDefault(row.MarginsResolved)) {
                        SetAttribute("Margins", "Default");
                    }
                    else {
                        SaveVerticalMarginsAsAttribute("Margins", row.MarginsResolved);
                    }
                }
            }
            else {
                SaveVerticalMarginsAsAttribute("Margins", row.MarginsResolved);
            }
        }

        /// <summary>
        /// Grid cell. ColSpan and RowSpan are written when not 1. Grid cells have no margins and no
        /// width, so only alignment, borders, paddings and background are compared.
        /// </summary>
        public override void Process(GridCell cell) {
            _writer.WriteStartElement("Cell");
            bool bordersSaved = true;
            bool backgroundSaved = true;
            if (cell.Height.Type != HeightType.Auto) {
                SaveHeight(cell.Height);
            }
            if (cell.ColSpan != 1) {
                SetAttribute("ColSpan", cell.ColSpan);
            }
            if (cell.RowSpan != 1) {
                SetAttribute("RowSpan", cell.RowSpan);
            }
            if (cell.Row.Grid.Pattern != null) {
                GridCellPattern pattern = null;
                // Row types of GridRow and GridCell both map to the row cell pattern.
                switch (cell.Row.Type) {
                    case ElementType.GridHeader:
                        pattern = cell.Row.Grid.Pattern.Header.Cell;
                        break;
                    case ElementType.GridFooter:
                        pattern = cell.Row.Grid.Pattern.Footer.Cell;
                        break;
                    case ElementType.GridDivider:
                        pattern = cell.Row.Grid.Pattern.Divider.Cell;
                        break;
                    case ElementType.GridRow:
                        pattern = cell.Row.Grid.Pattern.Row.Cell;
                        break;
                    case ElementType.GridCell:
                        pattern = cell.Row.Grid.Pattern.Row.Cell;
                        break;
                }
                if (cell.AlignmentResolved != pattern.Alignment) {
                    if (CheckDefault(cell.AlignmentResolved)) {
                        SetAttribute("Alignment", "Default");
                    }
                    else {
                        SaveAlignmentAsAttribute("Alignment", cell.AlignmentResolved);
                    }
                }
                if (cell.BordersResolved != pattern.Borders) {
                    if (CheckDefault(cell.BordersResolved)) {
                        SetAttribute("Borders", "Default");
                    }
                    else {
                        bordersSaved = SaveBordersAsAttribute("Borders", cell.BordersResolved);
                    }
                }
                if (cell.Paddings != pattern.Paddings) {
                    if (CheckDefault(cell.Paddings)) {
                        SetAttribute("Paddings", "Default");
                    }
                    else {
                        SavePaddingsAsAttribute("Paddings", cell.Paddings);
                    }
                }
                if (cell.Background != pattern.Background) {
                    if (CheckDefault(cell.Background)) {
                        SetAttribute("Background", "Default");
                    }
                    else {
                        backgroundSaved = SaveBackgroundAsAttribute("Background", cell.Background);
                    }
                }
            }
            else {
                SaveAlignmentAsAttribute("Alignment", cell.AlignmentResolved);
                bordersSaved = SaveBordersAsAttribute("Borders", cell.BordersResolved);
                SavePaddingsAsAttribute("Paddings", cell.Paddings);
                backgroundSaved = SaveBackgroundAsAttribute("Background", cell.Background);
            }
            if (!bordersSaved) {
                SaveBorders("Borders", cell.BordersResolved);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", cell.Background);
            }
        }

        /// <summary>
        /// Flow frame with pattern comparison. Flow adds alignment to the compared properties, and
        /// KeepSolid appears only for Auto height.
        /// </summary>
        public override void Process(Infragistics.Documents.Report.Flow.Flow flow) {
            _writer.WriteStartElement("Flow");
            bool bordersSaved = true;
            bool backgroundSaved = true;
            SaveAttachedProperties(flow);
            if (flow.Width.Type != WidthType.Max) {
                SaveWidth(flow.Width);
            }
            if (flow.Height.Type != HeightType.Auto) {
                SaveHeight(flow.Height);
            }
            FlowPattern pattern = flow.Pattern;
            if (pattern != null) {
                SetAttribute("Pattern", pattern);
                if (flow.AlignmentResolved != pattern.Alignment) {
                    if (CheckDefault(flow.AlignmentResolved)) {
                        SetAttribute("Alignment", "Default");
                    }
                    else {
                        SaveAlignmentAsAttribute("Alignment", flow.AlignmentResolved);
                    }
                }
                if (flow.Borders != pattern.Borders) {
                    if (CheckDefault(flow.Borders)) {
                        SetAttribute("Borders", "Default");
                    }
                    else {
                        bordersSaved = SaveBordersAsAttribute("Borders", flow.Borders);
                    }
                }
                if (flow.MarginsResolved != pattern.Margins) {
                    if (CheckDefault(flow.MarginsResolved)) {
                        SetAttribute("Margins", "Default");
                    }
                    else {
                        SaveMarginsAsAttribute("Margins", flow.MarginsResolved);
                    }
                }
                if (flow.Paddings != pattern.Paddings) {
                    if (CheckDefault(flow.Paddings)) {
                        SetAttribute("Paddings", "Default");
                    }
                    else {
                        SavePaddingsAsAttribute("Paddings", flow.Paddings);
                    }
                }
                if (flow.Background != pattern.Background) {
                    if (CheckDefault(flow.Background)) {
                        SetAttribute("Background", "Default");
                    }
                    else {
                        backgroundSaved = SaveBackgroundAsAttribute("Background", flow.Background);
                    }
                }
            }
            else {
                SaveAlignmentAsAttribute("Alignment", flow.AlignmentResolved);
                bordersSaved = SaveBordersAsAttribute("Borders", flow.Borders);
                SaveMarginsAsAttribute("Margins", flow.MarginsResolved);
                SavePaddingsAsAttribute("Paddings", flow.Paddings);
                backgroundSaved = SaveBackgroundAsAttribute("Background", flow.Background);
            }
            if (flow.KeepSolid && flow.Height.Type == HeightType.Auto) {
                SetAttribute("KeepSolid", true);
            }
            if (!bordersSaved) {
                SaveBorders("Borders", flow.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", flow.Background);
            }
        }

        /// <summary>
        /// Flow column. It is compared against the flow pattern's column when there is one and uses
        /// the resolved borders.
        /// </summary>
        public override void Process(FlowColumn column) {
            _writer.WriteStartElement("Column");
            bool bordersSaved = true;
            bool backgroundSaved = true;
            if (column.Width.Type != WidthType.Max) {
                SaveWidth(column.Width);
            }
            if (column.Flow.Pattern != null) {
                ColumnPattern pattern = column.Flow.Pattern.Column;
                if (column.AlignmentResolved != pattern.Alignment) {
                    if (CheckDefault(column.AlignmentResolved)) {
                        SetAttribute("Alignment", "Default");
                    }
                    else {
                        SaveAlignmentAsAttribute("Alignment", column.AlignmentResolved);
                    }
                }
                if (column.BordersResolved != pattern.Borders) {
                    if (CheckDefault(column.BordersResolved)) {
                        SetAttribute("Borders", "Default");
                    }
                    else {
                        bordersSaved = SaveBordersAsAttribute("Borders", column.BordersResolved);
                    }
                }
                if (column.MarginsResolved != pattern.Margins) {
                    if (CheckDefault(column.MarginsResolved)) {
                        SetAttribute("Margins", "Default");
                    }
                    else {
                        SaveMarginsAsAttribute("Margins", column.MarginsResolved);
                    }
                }
                if (column.Paddings != pattern.Paddings) {
                    if (CheckDefault(column.Paddings)) {
                        SetAttribute("Paddings", "Default");
                    }
                    else {
                        SavePaddingsAsAttribute("Paddings", column.Paddings);
                    }
                }
                if (column.Background != pattern.Background) {
                    if (CheckDefault(column.Background)) {
                        SetAttribute("Background", "Default");
                    }
                    else {
                        backgroundSaved = SaveBackgroundAsAttribute("Background", column.Background);
                    }
                }
            }
            else {
                SaveAlignmentAsAttribute("Alignment", column.AlignmentResolved);
                bordersSaved = SaveBordersAsAttribute("Borders", column.BordersResolved);
                SaveMarginsAsAttribute("Margins", column.MarginsResolved);
                SavePaddingsAsAttribute("Paddings", column.Paddings);
                backgroundSaved = SaveBackgroundAsAttribute("Background", column.Background);
            }
            if (!bordersSaved) {
                SaveBorders("Borders", column.BordersResolved);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", column.Background);
            }
        }

        /// <summary>
        /// Column breaks carry no attributes.
        /// </summary>
        public override void Process(FlowColumnBreak columnBreak) {
            _writer.WriteStartElement("ColumnBreak");
        }

        /// <summary>
        /// Row breaks carry no attributes.
        /// </summary>
        public override void Process(RowBreak rowBreak) {
            _writer.WriteStartElement("RowBreak");
        }

        /// <summary>
        /// List frame. With a pattern, bullets, start number and interval are compared too. Without
        /// one, the bullets are tried as an attribute, and start number 1 and interval 5 are
        /// omitted. Bullets, Borders and Background children come last, in that order.
        /// </summary>
        public override void Process(Infragistics.Documents.Report.List.List list) {
            _writer.WriteStartElement("List");
            bool bulletsSaved = true;
            bool bordersSaved = true;
            bool backgroundSaved = true;
            SaveAttachedProperties(list);
            if (list.Width.Type != WidthType.Max) {
                SaveWidth(list.Width);
            }
            if (list.Height.Type != HeightType.Auto) {
                SaveHeight(list.Height);
            }
            ListPattern pattern = list.Pattern;
            if (pattern != null) {
                SetAttribute("Pattern", pattern);
                if (list.Bullets != pattern.Bullets) {
                    if (CheckDefault(list.Bullets)) {
                        SetAttribute("Bullets", "Default");
                    }
                    else {
                        bulletsSaved = SaveListBulletsAsAttribute("Bullets", list.Bullets);
                    }
                }
                if (list.Borders != pattern.Borders) {
                    if (CheckDefault(list.Borders)) {
                        SetAttribute("Borders", "Default");
                    }
                    else {
                        bordersSaved = SaveBordersAsAttribute("Borders", list.Borders);
                    }
                }
                if (list.MarginsResolved != pattern.Margins) {
                    if (CheckDefault(list.MarginsResolved)) {
                        SetAttribute("Margins", "Default");
                    }
                    else {
                        SaveMarginsAsAttribute("Margins", list.MarginsResolved);
                    }
                }
                if (list.Paddings != pattern.Paddings) {
                    if (CheckDefault(list.Paddings)) {
                        SetAttribute("Paddings", "Default");
                    }
                    else {
                        SavePaddingsAsAttribute("Paddings", list.Paddings);
                    }
                }
                if (list.Background != pattern.Background) {
                    if (CheckDefault(list.Background)) {
                        SetAttribute("Background", "Default");
                    }
                    else {
                        backgroundSaved = SaveBackgroundAsAttribute("Background", list.Background);
                    }
                }
                if (list.StartNumber != pattern.StartNumber) {
                    SetAttribute("StartNumber", list.StartNumber);
                }
                if (list.Interval != pattern.Interval) {
                    SetAttribute("Interval", list.Interval);
                }
            }
            else {
                bulletsSaved = SaveListBulletsAsAttribute("Bullets", list.Bullets);
                bordersSaved = SaveBordersAsAttribute("Borders", list.Borders);
                SaveMarginsAsAttribute("Margins", list.MarginsResolved);
                SavePaddingsAsAttribute("Paddings", list.Paddings);
                backgroundSaved = SaveBackgroundAsAttribute("Background", list.Background);
                if (list.StartNumber != 1) {
                    SetAttribute("StartNumber", list.StartNumber);
                }
                if (list.Interval != 5F) {
                    SetAttribute("Interval", list.Interval);
                }
            }
            if (list.KeepSolid && list.Height.Type == HeightType.Auto) {
                SetAttribute("KeepSolid", true);
            }
            if (!bulletsSaved) {
                SaveListBullets("Bullets", list.Bullets);
            }
            if (!bordersSaved) {
                SaveBorders("Borders", list.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", list.Background);
            }
        }

        /// <summary>
        /// List item: the keep flags, written only when true.
        /// </summary>
        public override void Process(Infragistics.Documents.Report.List.ListItem item) {
            _writer.WriteStartElement("Item");
            if (item.KeepSolid) {
                SetAttribute("KeepSolid", true);
            }
            if (item.KeepWithNext) {
                SetAttribute("KeepWithNext", true);
            }
        }

        /// <summary>
        /// Tree frame, following the same pattern comparison as Process(Table).
        /// </summary>
        public override void Process(Infragistics.Documents.Report.Tree.Tree tree) {
            _writer.WriteStartElement("Tree");
            bool bordersSaved = true;
            bool backgroundSaved = true;
            SaveAttachedProperties(tree);
            if (tree.Width.Type != WidthType.Max) {
                SaveWidth(tree.Width);
            }
            if (tree.Height.Type != HeightType.Auto) {
                SaveHeight(tree.Height);
            }
            TreePattern pattern = tree.Pattern;
            if (pattern != null) {
                SetAttribute("Pattern", pattern);
                if (tree.Borders != pattern.Borders) {
                    if (CheckDefault(tree.Borders)) {
                        SetAttribute("Borders", "Default");
                    }
                    else {
                        bordersSaved = SaveBordersAsAttribute("Borders", tree.Borders);
                    }
                }
                if (tree.MarginsResolved != pattern.Margins) {
                    if (CheckDefault(tree.MarginsResolved)) {
                        SetAttribute("Margins", "Default");
                    }
                    else {
                        SaveMarginsAsAttribute("Margins", tree.MarginsResolved);
                    }
                }
                if (tree.Paddings != pattern.Paddings) {
                    if (CheckDefault(tree.Paddings)) {
                        SetAttribute("Paddings", "Default");
                    }
                    else {
                        SavePaddingsAsAttribute("Paddings", tree.Paddings);
                    }
                }
                if (tree.Background != pattern.Background) {
                    if (CheckDefault(tree.Background)) {
                        SetAttribute("Background", "Default");
                    }
                    else {
                        backgroundSaved = SaveBackgroundAsAttribute("Background", tree.Background);
                    }
                }
            }
            else {
                bordersSaved = SaveBordersAsAttribute("Borders", tree.Borders);
                SaveMarginsAsAttribute("Margins", tree.MarginsResolved);
                SavePaddingsAsAttribute("Paddings", tree.Paddings);
                backgroundSaved = SaveBackgroundAsAttribute("Background", tree.Background);
            }
            if (tree.KeepSolid && tree.Height.Type == HeightType.Auto) {
                SetAttribute("KeepSolid", true);
            }
            if (!bordersSaved) {
                SaveBorders("Borders", tree.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", tree.Background);
            }
        }

        /// <summary>
        /// Tree node. With a pattern, lines, indent and interval are written only when they differ
        /// from the pattern's node; without one, indent 10 and interval 5 are omitted. KeepSolid is
        /// written when true in both cases.
        /// </summary>
        public override void Process(Infragistics.Documents.Report.Tree.Node node) {
            _writer.WriteStartElement("Node");
            if (node.Tree.Pattern != null) {
                TreeNodePattern pattern = node.Tree.Pattern.Node;
                if (node.Lines != pattern.Lines) {
                    if (CheckDefault(node.Lines)) {
                        SetAttribute("Lines", "Default");
                    }
                    else {
                        SaveTreeLinesAsAttribute("Lines", node.Lines);
                    }
                }
                if (node.Indent != pattern.Indent) {
                    SetAttribute("Indent", node.Indent);
                }
                if (node.Interval != pattern.Interval) {
                    SetAttribute("Interval", node.Interval);
                }
            }
            else {
                SaveTreeLinesAsAttribute("Lines", node.Lines);
                if (node.Indent != 10F) {
                    SetAttribute("Indent", node.Indent);
                }
                if (node.Interval != 5F) {
                    SetAttribute("Interval", node.Interval);
                }
            }
            if (node.KeepSolid) {
                SetAttribute("KeepSolid", true);
            }
        }

        /// <summary>
        /// Tree caption, compared against the pattern's node caption when there is one. Layout is
        /// compared last, and KeepSolid appears only for Auto height.
        /// </summary>
        public override void Process(Infragistics.Documents.Report.Tree.Caption caption) {
            _writer.WriteStartElement("Caption");
            bool bordersSaved = true;
            bool backgroundSaved = true;
            if (caption.Width.Type != WidthType.Max) {
                SaveWidth(caption.Width);
            }
            if (caption.Height.Type != HeightType.Auto) {
                SaveHeight(caption.Height);
            }
            if (caption.Node.Tree.Pattern != null) {
                TreeCaptionPattern pattern = caption.Node.Tree.Pattern.Node.Caption;
                if (caption.AlignmentResolved != pattern.Alignment) {
                    if (CheckDefault(caption.AlignmentResolved)) {
                        SetAttribute("Alignment", "Default");
                    }
                    else {
                        SaveAlignmentAsAttribute("Alignment", caption.AlignmentResolved);
                    }
                }
                if (caption.Borders != pattern.Borders) {
                    if (CheckDefault(caption.Borders)) {
                        SetAttribute("Borders", "Default");
                    }
                    else {
                        bordersSaved = SaveBordersAsAttribute("Borders", caption.Borders);
                    }
                }
                if (caption.MarginsResolved != pattern.Margins) {
                    if (CheckDefault(caption.MarginsResolved)) {
                        SetAttribute("Margins", "Default");
                    }
                    else {
                        SaveMarginsAsAttribute("Margins", caption.MarginsResolved);
                    }
                }
                if (caption.Paddings != pattern.Paddings) {
                    if (CheckDefault(caption.Paddings)) {
                        SetAttribute("Paddings", "Default");
                    }
                    else {
                        SavePaddingsAsAttribute("Paddings", caption.Paddings);
                    }
                }
                if (caption.Background != pattern.Background) {
                    if (CheckDefault(caption.Background)) {
                        SetAttribute("Background", "Default");
                    }
                    else {
                        backgroundSaved = SaveBackgroundAsAttribute("Background", caption.Background);
                    }
                }
                if (caption.Layout != pattern.Layout) {
                    SetAttribute("Layout", caption.Layout.ToString());
                }
            }
            else {
                SaveAlignmentAsAttribute("Alignment", caption.AlignmentResolved);
                bordersSaved = SaveBordersAsAttribute("Borders", caption.Borders);
                SaveMarginsAsAttribute("Margins", caption.MarginsResolved);
                SavePaddingsAsAttribute("Paddings", caption.Paddings);
                backgroundSaved = SaveBackgroundAsAttribute("Background", caption.Background);
                if (caption.Layout != Layout.Vertical) {
                    SetAttribute("Layout", caption.Layout.ToString());
                }
            }
            if (caption.KeepSolid && caption.Height.Type == HeightType.Auto) {
                SetAttribute("KeepSolid", true);
            }
            if (!bordersSaved) {
                SaveBorders("Borders", caption.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", caption.Background);
            }
        }

        /// <summary>
        /// Site frame, using the resolved borders.
        /// </summary>
        public override void Process(Site site) {
            _writer.WriteStartElement("Site");
            SaveAttachedProperties(site);
            if (site.Width.Type != WidthType.Max) {
                SaveWidth(site.Width);
            }
            if (site.Height.Type != HeightType.Auto) {
                SaveHeight(site.Height);
            }
            bool bordersSaved = SaveBordersAsAttribute("Borders", site.BordersResolved);
            SaveMarginsAsAttribute("Margins", site.MarginsResolved);
            SavePaddingsAsAttribute("Paddings", site.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", site.Background);
            if (!bordersSaved) {
                SaveBorders("Borders", site.BordersResolved);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", site.Background);
            }
        }

        /// <summary>
        /// Position is written every time, Text is dropped if empty, and Angle is omitted at zero.
        /// Font and brush follow the attribute-then-child rule.
        /// </summary>
        public override void Process(Shapes.Label label) {
            _writer.WriteStartElement("Label");
            SetAttribute("X", label.X);
            SetAttribute("Y", label.Y);
            SetAttribute("Text", label.Text);
            if (label.Angle != 0F) {
                SetAttribute("Angle", label.Angle);
            }
            bool fontSaved = SaveFontAsAttribute("Font", label.Font, FontVariant.Normal, true);
            bool brushSaved = SaveBrushAsAttribute("Brush", label.Brush, true);
            if (!fontSaved) {
                SaveFont("Font", label.Font, FontVariant.Normal, true);
            }
            if (!brushSaved) {
                SaveBrush("Brush", label.Brush, true);
            }
        }

        /// <summary>
        /// Line endpoints are written every time, and the pen goes into a positional Pen attribute
        /// or a "#PenN" reference.
        /// </summary>
        public override void Process(Shapes.Line line) {
            _writer.WriteStartElement("Line");
            SetAttribute("X1", line.X1);
            SetAttribute("Y1", line.Y1);
            SetAttribute("X2", line.X2);
            SetAttribute("Y2", line.Y2);
            SavePenAsAttribute("Pen", line.Pen, true);
        }

        /// <summary>
        /// Points are written as one attribute text built by Converter.ToString, followed by the
        /// pen.
        /// </summary>
        public override void Process(Shapes.Polyline polyline) {
            _writer.WriteStartElement("Polyline");
            SetAttribute("Points", Converter.ToString(polyline.Points));
            SavePenAsAttribute("Pen", polyline.Pen, true);
        }

        /// <summary>
        /// Polygon: the points text, the pen attribute, and the brush as an attribute or a Brush
        /// child.
        /// </summary>
        public override void Process(Shapes.Polygon polygon) {
            _writer.WriteStartElement("Polygon");
            SetAttribute("Points", Converter.ToString(polygon.Points));
            SavePenAsAttribute("Pen", polygon.Pen, true);
            bool brushSaved = SaveBrushAsAttribute("Brush", polygon.Brush, true);
            if (!brushSaved) {
                SaveBrush("Brush", polygon.Brush, true);
            }
        }

        /// <summary>
        /// The rectangle's Radius is written even when zero, unlike most numeric values here; only
        /// the angle is omitted at zero.
        /// </summary>
        public override void Process(Shapes.Rectangle rectangle) {
            _writer.WriteStartElement("Rectangle");
            SetAttribute("X", rectangle.X);
            SetAttribute("Y", rectangle.Y);
            SetAttribute("Width", rectangle.Width);
            SetAttribute("Height", rectangle.Height);
            SetAttribute("Radius", rectangle.Radius);
            if (rectangle.Angle != 0F) {
                SetAttribute("Angle", rectangle.Angle);
            }
            SavePenAsAttribute("Pen", rectangle.Pen, true);
            bool brushSaved = SaveBrushAsAttribute("Brush", rectangle.Brush, true);
            if (!brushSaved) {
                SaveBrush("Brush", rectangle.Brush, true);
            }
        }

        /// <summary>
        /// Ellipse: the bounds are written every time, and the angle is omitted at zero.
        /// </summary>
        public override void Process(Shapes.Ellipse ellipse) {
            _writer.WriteStartElement("Ellipse");
            SetAttribute("X", ellipse.X);
            SetAttribute("Y", ellipse.Y);
            SetAttribute("Width", ellipse.Width);
            SetAttribute("Height", ellipse.Height);
            if (ellipse.Angle != 0F) {
                SetAttribute("Angle", ellipse.Angle);
            }
            SavePenAsAttribute("Pen", ellipse.Pen, true);
            bool brushSaved = SaveBrushAsAttribute("Brush", ellipse.Brush, true);
            if (!brushSaved) {
                SaveBrush("Brush", ellipse.Brush, true);
            }
        }

        /// <summary>
        /// Arc: bounds and both angles are written every time; it has a pen but no brush.
        /// </summary>
        public override void Process(Shapes.Arc arc) {
            _writer.WriteStartElement("Arc");
            SetAttribute("X", arc.X);
            SetAttribute("Y", arc.Y);
            SetAttribute("Width", arc.Width);
            SetAttribute("Height", arc.Height);
            SetAttribute("StartAngle", arc.StartAngle);
            SetAttribute("EndAngle", arc.EndAngle);
            if (arc.Angle != 0F) {
                SetAttribute("Angle", arc.Angle);
            }
            SavePenAsAttribute("Pen", arc.Pen, true);
        }

        /// <summary>
        /// Pie: like the arc but also filled, so the brush follows the pen.
        /// </summary>
        public override void Process(Shapes.Pie pie) {
            _writer.WriteStartElement("Pie");
            SetAttribute("X", pie.X);
            SetAttribute("Y", pie.Y);
            SetAttribute("Width", pie.Width);
            SetAttribute("Height", pie.Height);
            SetAttribute("StartAngle", pie.StartAngle);
            SetAttribute("EndAngle", pie.EndAngle);
            if (pie.Angle != 0F) {
                SetAttribute("Angle", pie.Angle);
            }
            SavePenAsAttribute("Pen", pie.Pen, true);
            bool brushSaved = SaveBrushAsAttribute("Brush", pie.Brush, true);
            if (!brushSaved) {
                SaveBrush("Brush", pie.Brush, true);
            }
        }

        /// <summary>
        /// Pen and Brush become child elements here, not attributes, and come before the commands.
        /// Each path command is then written as an element named after its kind, in path order.
        /// </summary>
        public override void Process(Shapes.Path path) {
            _writer.WriteStartElement("Path");
            SavePen("Pen", path.Pen, true);
            SaveBrush("Brush", path.Brush, true);
            foreach (Infragistics.Documents.Graphics.IPathCommand command in path.Data.Commands) {
                switch (command.Type) {
                    case Infragistics.Documents.Graphics.CommandType.MoveTo: {
                        Infragistics.Documents.Graphics.MoveToCommand cmd = (Infragistics.Documents.Graphics.MoveToCommand)command;
                        _writer.WriteStartElement("MoveTo");
                        SetAttribute("X", cmd.X);
                        SetAttribute("Y", cmd.Y);
                        _writer.WriteEndElement();
                        break;
                    }
                    case Infragistics.Documents.Graphics.CommandType.LineTo: {
                        Infragistics.Documents.Graphics.LineToCommand cmd = (Infragistics.Documents.Graphics.LineToCommand)command;
                        _writer.WriteStartElement("LineTo");
                        SetAttribute("X", cmd.X);
                        SetAttribute("Y", cmd.Y);
                        _writer.WriteEndElement();
                        break;
                    }
                    case Infragistics.Documents.Graphics.CommandType.CurveTo: {
                        Infragistics.Documents.Graphics.CurveToCommand cmd = (Infragistics.Documents.Graphics.CurveToCommand)command;
                        _writer.WriteStartElement("CurveTo");
                        SetAttribute("X1", cmd.X1);
                        SetAttribute("Y1", cmd.Y1);
                        SetAttribute("X2", cmd.X2);
                        SetAttribute("Y2", cmd.Y2);
                        SetAttribute("X3", cmd.X3);
                        SetAttribute("Y3", cmd.Y3);
                        _writer.WriteEndElement();
                        break;
                    }
                    case Infragistics.Documents.Graphics.CommandType.ClosePath:
                        _writer.WriteStartElement("ClosePath");
                        _writer.WriteEndElement();
                        break;
                }
            }
        }

        /// <summary>
        /// After the usual frame attributes and children, replays the canvas's recorded drawing
        /// stream. Each command is one opcode byte followed by operands that must be read in
        /// exactly the order they were recorded, and each command becomes an element. Font, brush,
        /// pen and image operands are integer indexes into the report's lists, and they are
        /// resolved to objects so they can be written as references or inline.
        /// </summary>
        public override void Process(Canvas canvas) {
            _writer.WriteStartElement("Canvas");
            SaveAttachedProperties(canvas);
            if (canvas.Width.Type != WidthType.Max) {
                SaveWidth(canvas.Width);
            }
            if (canvas.Height.Type != HeightType.Auto) {
                SaveHeight(canvas.Height);
            }
            bool bordersSaved = SaveBordersAsAttribute("Borders", canvas.Borders);
            SaveMarginsAsAttribute("Margins", canvas.MarginsResolved);
            SavePaddingsAsAttribute("Paddings", canvas.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", canvas.Background);
            if (!bordersSaved) {
                SaveBorders("Borders", canvas.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", canvas.Background);
            }
            Canvas.Reader reader = new Canvas.Reader(canvas.Stream);
            // Rewinds the stream so the replay starts at the first command. ReadByte returning -1
            // ends the loop.
            reader.Stream.Position = 0;
            for (; ; ) {
                int cmd = reader.ReadByte();
                if (cmd == -1) {
                    break;
                }
                switch (cmd) {
                    case 0x01:
                        // The operand indexes the report's font list, and the font is written as a
                        // reference when it is shared.
                        SaveFont("Font", _report.Fonts[reader.ReadInt()], FontVariant.Normal, true);
                        break;
                    case 0x02:
                        _writer.WriteStartElement("ResetFont");
                        _writer.WriteEndElement();
                        break;
                    case 0x03:
                        SaveBrush("Brush", _report.Brushes[reader.ReadInt()], true);
                        break;
                    case 0x04:
                        _writer.WriteStartElement("ResetBrush");
                        _writer.WriteEndElement();
                        break;
                    case 0x05:
                        SavePen("Pen", _report.Pens[reader.ReadInt()], true);
                        break;
                    case 0x06:
                        _writer.WriteStartElement("ResetPen");
                        _writer.WriteEndElement();
                        break;
                    case 0x07:
                        _writer.WriteStartElement("TextPosition");
                        SetAttribute("X", reader.ReadFloat());
                        SetAttribute("Y", reader.ReadFloat());
                        _writer.WriteEndElement();
                        break;
                    case 0x08:
                        _writer.WriteStartElement("CharSpacing");
                        SetAttribute("Value", reader.ReadFloat());
                        _writer.WriteEndElement();
                        break;
                    case 0x09:
                        _writer.WriteStartElement("AlternateFill");
                        SetAttribute("Value", reader.ReadBoolean());
                        _writer.WriteEndElement();
                        break;
                    case 0x0A:
                        _writer.WriteStartElement("SaveClip");
                        SetAttribute("X", reader.ReadFloat());
                        SetAttribute("Y", reader.ReadFloat());
                        SetAttribute("Width", reader.ReadFloat());
                        SetAttribute("Height", reader.ReadFloat());
                        _writer.WriteEndElement();
                        break;
                    case 0x0B:
                        _writer.WriteStartElement("RestoreClip");
                        _writer.WriteEndElement();
                        break;
                    case 0x0C:
                        _writer.WriteStartElement("SaveState");
                        _writer.WriteEndElement();
                        break;
                    case 0x0D:
                        _writer.WriteStartElement("RestoreState");
                        _writer.WriteEndElement();
                        break;
                    case 0x0E:
                        _writer.WriteStartElement("Transform");
                        SetAttribute("M11", reader.ReadFloat());
                        SetAttribute("M12", reader.ReadFloat());
                        SetAttribute("M21", reader.ReadFloat());
                        SetAttribute("M22", reader.ReadFloat());
                        SetAttribute("OffsetX", reader.ReadFloat());
                        SetAttribute("OffsetY", reader.ReadFloat());
                        _writer.WriteEndElement();
                        break;
                    case 0x0F:
                        _writer.WriteStartElement("StartHyperlink");
                        SetAttribute("Reference", reader.ReadString());
                        _writer.WriteEndElement();
                        break;
                    case 0x10:
                        _writer.WriteStartElement("StartHyperlink");
                        SetAttribute("PageIndex", reader.ReadInt());
                        SetAttribute("X", reader.ReadFloat());
                        SetAttribute("Y", reader.ReadFloat());
                        _writer.WriteEndElement();
                        break;
                    case 0x11:
                        _writer.WriteStartElement("PauseHyperlink");
                        _writer.WriteEndElement();
                        break;
                    case 0x12:
                        _writer.WriteStartElement("ResumeHyperlink");
                        _writer.WriteEndElement();
                        break;
                    case 0x13:
                        _writer.WriteStartElement("EndHyperlink");
                        _writer.WriteEndElement();
                        break;
                    case 0x14:
                        _writer.WriteStartElement("HyperlinkArea");
                        SetAttribute("X", reader.ReadFloat());
                        SetAttribute("Y", reader.ReadFloat());
                        SetAttribute("Width", reader.ReadFloat());
                        SetAttribute("Height", reader.ReadFloat());
                        _writer.WriteEndElement();
                        break;
                    case 0x15:
                        _writer.WriteStartElement("String");
                        SetAttribute("X", reader.ReadFloat());
                        SetAttribute("Y", reader.ReadFloat());
                        SetAttribute("Text", reader.ReadString());
                        _writer.WriteEndElement();
                        break;
                    case 0x16:
                        _writer.WriteStartElement("Spacing");
                        SetAttribute("Value", reader.ReadFloat());
                        _writer.WriteEndElement();
                        break;
                    case 0x17:
                        _writer.WriteStartElement("Rectangle");
                        SetAttribute("X", reader.ReadFloat());
                        SetAttribute("Y", reader.ReadFloat());
                        SetAttribute("Width", reader.ReadFloat());
                        SetAttribute("Height", reader.ReadFloat());
                        // The paint mode operand is a single byte cast to PaintMode and written by
                        // its name.
                        SetAttribute("Mode", ((Infragistics.Documents.Graphics.PaintMode)reader.ReadByte()).ToString());
                        _writer.WriteEndElement();
                        break;
                    case 0x18:
                        _writer.WriteStartElement("RoundRect");
                        SetAttribute("X", reader.ReadFloat());
                        SetAttribute("Y", reader.ReadFloat());
                        SetAttribute("Width", reader.ReadFloat());
                        SetAttribute("Height", reader.ReadFloat());
                        SetAttribute("EW", reader.ReadFloat());
                        SetAttribute("EH", reader.ReadFloat());
                        SetAttribute("Mode", ((Infragistics.Documents.Graphics.PaintMode)reader.ReadByte()).ToString());
                        _writer.WriteEndElement();
                        break;
                    case 0x19:
                        _writer.WriteStartElement("Line");
                        SetAttribute("X1", reader.ReadFloat());
                        SetAttribute("Y1", reader.ReadFloat());
                        SetAttribute("X2", reader.ReadFloat());
                        SetAttribute("Y2", reader.ReadFloat());
                        _writer.WriteEndElement();
                        break;
                    case 0x1A:
                        _writer.WriteStartElement("Lines");
                        SetAttribute("Points", Converter.ToString(reader.ReadPoints()));
                        _writer.WriteEndElement();
                        break;
                    case 0x1B:
                        _writer.WriteStartElement("Polygon");
                        SetAttribute("Points", Converter.ToString(reader.ReadPoints()));
                        SetAttribute("Mode", ((Infragistics.Documents.Graphics.PaintMode)reader.ReadByte()).ToString());
                        _writer.WriteEndElement();
                        break;
                    case 0x1C:
                        _writer.WriteStartElement("Ellipse");
                        SetAttribute("X", reader.ReadFloat());
                        SetAttribute("Y", reader.ReadFloat());
                        SetAttribute("Width", reader.ReadFloat());
                        SetAttribute("Height", reader.ReadFloat());
                        SetAttribute("Mode", ((Infragistics.Documents.Graphics.PaintMode)reader.ReadByte()).ToString());
                        _writer.WriteEndElement();
                        break;
                    case 0x1D:
                        _writer.WriteStartElement("Arc");
                        SetAttribute("X", reader.ReadFloat());
                        SetAttribute("Y", reader.ReadFloat());
                        SetAttribute("Width", reader.ReadFloat());
                        SetAttribute("Height", reader.ReadFloat());
                        SetAttribute("StartAngle", reader.ReadFloat());
                        SetAttribute("EndAngle", reader.ReadFloat());
                        SetAttribute("Mode", ((Infragistics.Documents.Graphics.PaintMode)reader.ReadByte()).ToString());
                        _writer.WriteEndElement();
                        break;
                    case 0x1E:
                        _writer.WriteStartElement("Pie");
                        SetAttribute("X", reader.ReadFloat());
                        SetAttribute("Y", reader.ReadFloat());
                        SetAttribute("Width", reader.ReadFloat());
                        SetAttribute("Height", reader.ReadFloat());
                        SetAttribute("StartAngle", reader.ReadFloat());
                        SetAttribute("EndAngle", reader.ReadFloat());
                        SetAttribute("Mode", ((Infragistics.Documents.Graphics.PaintMode)reader.ReadByte()).ToString());
                        _writer.WriteEndElement();
                        break;
                    case 0x1F:
                        _writer.WriteStartElement("Chord");
                        SetAttribute("X", reader.ReadFloat());
                        SetAttribute("Y", reader.ReadFloat());
                        SetAttribute("Width", reader.ReadFloat());
                        SetAttribute("Height", reader.ReadFloat());
                        SetAttribute("StartAngle", reader.ReadFloat());
                        SetAttribute("EndAngle", reader.ReadFloat());
                        SetAttribute("Mode", ((Infragistics.Documents.Graphics.PaintMode)reader.ReadByte()).ToString());
                        _writer.WriteEndElement();
                        break;
                    case 0x20:
                        _writer.WriteStartElement("Curve");
                        SetAttribute("Points", Converter.ToString(reader.ReadPoints()));
                        SetAttribute("Tension", reader.ReadFloat());
                        _writer.WriteEndElement();
                        break;
                    case 0x21:
                        _writer.WriteStartElement("ClosedCurve");
                        SetAttribute("Points", Converter.ToString(reader.ReadPoints()));
                        SetAttribute("Tension", reader.ReadFloat());
                        SetAttribute("Mode", ((Infragistics.Documents.Graphics.PaintMode)reader.ReadByte()).ToString());
                        _writer.WriteEndElement();
                        break;
                    case 0x22:
                        _writer.WriteStartElement("Bezier");
                        SetAttribute("X1", reader.ReadFloat());
                        SetAttribute("Y1", reader.ReadFloat());
                        SetAttribute("X2", reader.ReadFloat());
                        SetAttribute("Y2", reader.ReadFloat());
                        SetAttribute("X3", reader.ReadFloat());
                        SetAttribute("Y3", reader.ReadFloat());
                        SetAttribute("X4", reader.ReadFloat());
                        SetAttribute("Y4", reader.ReadFloat());
                        _writer.WriteEndElement();
                        break;
                    case 0x23:
                        _writer.WriteStartElement("Beziers");
                        SetAttribute("Points", Converter.ToString(reader.ReadPoints()));
                        SetAttribute("Mode", ((Infragistics.Documents.Graphics.PaintMode)reader.ReadByte()).ToString());
                        _writer.WriteEndElement();
                        break;
                    case 0x24:
                        _writer.WriteStartElement("StartShape");
                        SetAttribute("Mode", ((Infragistics.Documents.Graphics.PaintMode)reader.ReadByte()).ToString());
                        _writer.WriteEndElement();
                        break;
                    case 0x25:
                        _writer.WriteStartElement("MoveTo");
                        SetAttribute("X", reader.ReadFloat());
                        SetAttribute("Y", reader.ReadFloat());
                        _writer.WriteEndElement();
                        break;
                    case 0x26:
                        _writer.WriteStartElement("LineTo");
                        SetAttribute("X", reader.ReadFloat());
                        SetAttribute("Y", reader.ReadFloat());
                        _writer.WriteEndElement();
                        break;
                    case 0x27:
                        _writer.WriteStartElement("CurveTo");
                        SetAttribute("X1", reader.ReadFloat());
                        SetAttribute("Y1", reader.ReadFloat());
                        SetAttribute("X2", reader.ReadFloat());
                        SetAttribute("Y2", reader.ReadFloat());
                        SetAttribute("X3", reader.ReadFloat());
                        SetAttribute("Y3", reader.ReadFloat());
                        _writer.WriteEndElement();
                        break;
                    case 0x28:
                        _writer.WriteStartElement("ClosePath");
                        _writer.WriteEndElement();
                        break;
                    case 0x29:
                        _writer.WriteStartElement("EndShape");
                        _writer.WriteEndElement();
                        break;
                    case 0x2A:
                        _writer.WriteStartElement("Image");
                        // The image index is read first, then the placement values, in recorded
                        // order.
                        SaveImage(_report.Images[reader.ReadInt()]);
                        SetAttribute("X", reader.ReadFloat());
                        SetAttribute("Y", reader.ReadFloat());
                        SetAttribute("Width", reader.ReadFloat());
                        SetAttribute("Height", reader.ReadFloat());
                        // The transparent color is present in the stream only when the preceding
                        // flag is true, so the flag must be read first to keep later reads
                        // aligned.
                        if (reader.ReadBoolean()) {
                            SetAttribute("TransparentColor", reader.ReadColor());
                        }
                        SetAttribute("Alpha", reader.ReadFloat());
                        _writer.WriteEndElement();
                        break;
                }
            }
        }

        /// <summary>
        /// Rotator frame. Backward is written only when true.
        /// </summary>
        public override void Process(Rotator rotator) {
            _writer.WriteStartElement("Rotator");
            if (rotator.Width.Type != WidthType.Max) {
                SaveWidth(rotator.Width);
            }
            if (rotator.Height.Type != HeightType.Auto) {
                SaveHeight(rotator.Height);
            }
            if (rotator.Backward) {
                SetAttribute("Backward", true);
            }
            SaveAlignmentAsAttribute("Alignment", rotator.AlignmentResolved);
            bool bordersSaved = SaveBordersAsAttribute("Borders", rotator.Borders);
            SaveMarginsAsAttribute("Margins", rotator.MarginsResolved);
            SavePaddingsAsAttribute("Paddings", rotator.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", rotator.Background);
            if (!bordersSaved) {
                SaveBorders("Borders", rotator.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", rotator.Background);
            }
        }

        /// <summary>
        /// Container frame with its name, which Process(Condition) writes to refer back to it.
        /// </summary>
        public override void Process(Container container) {
            _writer.WriteStartElement("Container");
            SetAttribute("Name", container.Name);
            if (container.Width.Type != WidthType.Max) {
                SaveWidth(container.Width);
            }
            if (container.Height.Type != HeightType.Auto) {
                SaveHeight(container.Height);
            }
            SaveAlignmentAsAttribute("Alignment", container.AlignmentResolved);
            bool bordersSaved = SaveBordersAsAttribute("Borders", container.Borders);
            SaveMarginsAsAttribute("Margins", container.MarginsResolved);
            SavePaddingsAsAttribute("Paddings", container.Paddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("Background", container.Background);
            if (!bordersSaved) {
                SaveBorders("Borders", container.Borders);
            }
            if (!backgroundSaved) {
                SaveBackground("Background", container.Background);
            }
        }

        /// <summary>
        /// Refers to its container by name, matching the Name written by Process(Container). Fit is
        /// written whether true or false.
        /// </summary>
        public override void Process(Condition condition) {
            _writer.WriteStartElement("Condition");
            SetAttribute("Container", condition.Container.Name);
            SetAttribute("Fit", condition.Fit);
        }

        /// <summary>
        /// Clearance is omitted at zero.
        /// </summary>
        public override void Process(Stretcher stretcher) {
            _writer.WriteStartElement("Stretcher");
            if (stretcher.Clearance != 0F) {
                SetAttribute("Clearance", stretcher.Clearance);
            }
        }

        /// <summary>
        /// Dummy carries no attributes.
        /// </summary>
        public override void Process(Dummy dummy) {
            _writer.WriteStartElement("Dummy");
        }

        /// <summary>
        /// Page breaks carry no attributes.
        /// </summary>
        public override void Process(PageBreak pageBreak) {
            _writer.WriteStartElement("PageBreak");
        }

        /// <summary>
        /// Writes the level children right after opening TOC, so they come before anything the
        /// traversal adds inside it.
        /// </summary>
        public override void Process(TOC.TOC toc) {
            _writer.WriteStartElement("TOC");
            foreach (TOC.Level level in toc.Levels) {
                SaveTOCLevel(level);
            }
        }

        /// <summary>
        /// Writes the alphabet and then each level as children right after opening Index.
        /// </summary>
        public override void Process(Infragistics.Documents.Report.Index.Index index) {
            _writer.WriteStartElement("Index");
            SaveIndexAlphabet(index.Alphabet);
            foreach (IndexLevel level in index.Levels) {
                SaveIndexLevel(level);
            }
        }

        /// <summary>
        /// Stores the section in _section for the pages that follow. Page settings are written
        /// under Page-prefixed names, with the margins named PageSpacings. Borders and background
        /// that do not fit an attribute are written as children, then page and line numbering when
        /// set.
        /// </summary>
        public override void Process(Infragistics.Documents.Report.Section.Section section) {
            _writer.WriteStartElement("Section");
            _section = section;
            if (section.Flip) {
                SetAttribute("Flip", true);
            }
            if (section.PageOrientation != PageOrientation.Portrait) {
                SetAttribute("PageOrientation", section.PageOrientation.ToString());
            }
            SavePageSizeAsAttribute("PageSize", section.PageSize);
            SaveAlignmentAsAttribute("PageAlignment", section.PageAlignmentResolved);
            bool bordersSaved = SaveBordersAsAttribute("PageBorders", section.PageBordersResolved);
            SaveMarginsAsAttribute("PageSpacings", section.PageMarginsResolved);
            SavePaddingsAsAttribute("PagePaddings", section.PagePaddings);
            bool backgroundSaved = SaveBackgroundAsAttribute("PageBackground", section.PageBackground);
            if (!bordersSaved) {
                SaveBorders("PageBorders", section.PageBordersResolved);
            }
            if (!backgroundSaved) {
                SaveBackground("PageBackground", section.PageBackground);
            }
            if (section.PageNumbering != null) {
                SavePageNumbering(section.PageNumbering);
            }
            if (section.LineNumbering != null) {
                SaveLineNumbering(section.LineNumbering);
            }
        }

        /// <summary>
        /// A section header height of zero is omitted, and Repeat is written whether true or false.
        /// </summary>
        public override void Process(SectionHeader header) {
            _writer.WriteStartElement("Header");
            if (header.Height != 0) {
                SetAttribute("Height", header.Height);
            }
            SetAttribute("Repeat", header.Repeat);
        }

        /// <summary>
        /// A section footer height of zero is omitted, and Repeat is written whether true or false.
        /// </summary>
        public override void Process(SectionFooter footer) {
            _writer.WriteStartElement("Footer");
            if (footer.Height != 0) {
                SetAttribute("Height", footer.Height);
            }
            SetAttribute("Repeat", footer.Repeat);
        }

        /// <summary>
        /// Stationery writes only its Repeat flag.
        /// </summary>
        public override void Process(Stationery stationery) {
            _writer.WriteStartElement("Stationery");
            SetAttribute("Repeat", stationery.Repeat);
        }

        /// <summary>
        /// Rear is written only when true, and MasterRange only when it is not All. Each range
        /// becomes a Range child.
        /// </summary>
        public override void Process(Infragistics.Documents.Report.Section.Decoration decoration) {
            _writer.WriteStartElement("Decoration");
            if (decoration.Rear) {
                SetAttribute("Rear", true);
            }
            if (decoration.MasterRange != MasterRange.All) {
                SetAttribute("MasterRange", decoration.MasterRange.ToString());
            }
            foreach (Range range in decoration.Ranges) {
                SaveRange(range);
            }
        }

        #endregion Process

    }

}
