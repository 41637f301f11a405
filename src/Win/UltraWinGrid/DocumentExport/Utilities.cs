using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Infragistics.Documents.Report;
using Infragistics.Documents.Report.Section;
using Infragistics.Documents.Report.Text;
using System.Xml;
using System.Text.RegularExpressions;
using Infragistics.Win.FormattedLinkLabel;

namespace Infragistics.Win.UltraWinGrid.DocumentExport
{
    /// <summary>
    /// Static helpers that turn FormattedLinkLabel markup into document rich content, map grid
    /// settings onto Infragistics.Documents values and convert between pixels, points and inches.
    /// </summary>
    [ComVisibleAttribute(true)]
    public static class Utilities
    {
        /// <summary>
        /// Walks the children of a parsed node and rebuilds them as rich-content markup. Child node
        /// types not listed here produce no output. The alignment is passed by ref so a paragraph
        /// anywhere in the tree can set it for the caller.
        /// </summary>
        private static string BuildFormattedTextHelper(NodeBase node, ref ResolveAppearanceContext context, Size size, ref Infragistics.Documents.Report.TextAlignment alignment)
        {
            StringBuilder sb = new StringBuilder();

            IEnumerator ienum = node.ChildNodes.GetEnumerator();

            while (ienum.MoveNext() == true)
            {
                if (ienum.Current is NodeAnchor)
                {
                    // <a> tag
                    NodeAnchor hyperlinkNode = (NodeAnchor)ienum.Current;
                    string formattedContent = GetFormattedHyperlink(ref hyperlinkNode, ref context, size);
                    sb.Append(formattedContent);

                    continue;
                }
                else if (ienum.Current is NodeText)
                {
                    // text
                    NodeText textNode = (NodeText)ienum.Current;
                    string formattedContent = GetFormattedText(ref textNode, ref context);
                    sb.Append(formattedContent);

                    continue;
                }
                else if (ienum.Current is NodeImage)
                {
                    // image
                    NodeImage imageNode = (NodeImage)ienum.Current;
                    string formattedContent = GetFormattedImage(ref imageNode, ref context, size);
                    sb.Append(formattedContent);

                    continue;
                }
                else if (ienum.Current is NodeSpan)
                {
                    // bold, italic, or underline
                    NodeBase childNode = (NodeBase)ienum.Current;
                    // Spans hold no markup of their own here, so only their children are emitted.
                    sb.Append(BuildFormattedTextHelper(childNode, ref context, size, ref alignment));

                    continue;
                }
                else if (ienum.Current is NodeParagraph)
                {
                    NodeParagraph paragraphNode = (NodeParagraph)ienum.Current;
                    // The paragraph's children are built before its alignment is read. A paragraph
                    // that encloses another therefore overrides the inner one's alignment, and the
                    // last paragraph visited decides the value the caller gets.
                    sb.AppendFormat("{0}{1}{2}", "<p>", BuildFormattedTextHelper(paragraphNode, ref context, size, ref alignment), "</p>");
                    // A resolved alignment not listed below leaves the current value unchanged.
                    switch (paragraphNode.LineAlignmentResolved)
                    {
                        case Infragistics.Win.FormattedLinkLabel.LineAlignment.Left:
                            alignment = Infragistics.Documents.Report.TextAlignment.Left;
                            break;
                        case Infragistics.Win.FormattedLinkLabel.LineAlignment.Center:
                            alignment = Infragistics.Documents.Report.TextAlignment.Center;
                            break;
                        case Infragistics.Win.FormattedLinkLabel.LineAlignment.Right:
                            alignment = Infragistics.Documents.Report.TextAlignment.Right;
                            break;
                        case Infragistics.Win.FormattedLinkLabel.LineAlignment.Justify:
                            alignment = Infragistics.Documents.Report.TextAlignment.Justify;
                            break;
                    }
                    continue;
                }
                else if (ienum.Current is NodeBreakLine)
                {
                    sb.Append("<br />");
                    continue;
                }
                else if (ienum.Current is NodeInline)
                {
                    NodeInline inlineNode = (NodeInline)ienum.Current;

                    // inline node is like a container node. So, no formatting is required
                    sb.Append(BuildFormattedTextHelper(inlineNode, ref context, size, ref alignment));

                    continue;
                }
            }
            
            return sb.ToString();
        }

        /// <summary>
        /// Appends an opening tag with the node's attributes to the accumulated opening tags and
        /// puts its closing tag in front of the closing tags. Content wrapped in both then stays
        /// well formed; for example, parents b then i give "&lt;b &gt;&lt;i &gt;" and
        /// "&lt;/i&gt;&lt;/b&gt;".
        /// </summary>
        private static void BuildParentTags(XmlNode parentNode, ref string openParentTags, ref string closeParentTags)
        {
            StringBuilder sb = new StringBuilder();

            int i;
            // Each attribute's OuterXml is in name="value" form, so it can be copied into the tag
            // as it is.
            for (i = 0; i < parentNode.Attributes.Count; ++i)
                sb.Append(parentNode.Attributes[i].OuterXml);
        
            openParentTags = openParentTags + 
                string.Format("<{0} {1}>", parentNode.Name, sb.ToString());
            closeParentTags = 
                string.Format("</{0}>", 
                parentNode.Name) + closeParentTags;
        }

        /// <summary>
        /// Adds the run built so far to the content list, closed with the parents' closing tags.
        /// </summary>
        private static void FlushCurrentContent(ref List<string> content, ref StringBuilder sbCurrentContent, string baseSBContent, string closeTags, bool resetCurrentContent)
        {
            // The builder starts out holding only the opening parent tags, so a length equal to
            // baseSBContent means nothing was appended. Empty runs are skipped and never become
            // pieces of content.
            if (sbCurrentContent.Length > baseSBContent.Length)
            {
                string currentContent = 
                    string.Format("{0}{1}", 
                    sbCurrentContent.ToString(), closeTags);
                content.Add(currentContent);
                if (resetCurrentContent == true)
                {
                    // The builder restarts with the parent opening tags so the next run is wrapped
                    // in the same parents.
                    sbCurrentContent = new StringBuilder(baseSBContent);
                }
            }
        }

        /// <summary>
        /// Only the size is taken from the style. A percentage is relative to the cell size passed
        /// in; for example, 50% of a 100 px wide cell gives width 50. The percentage is cast to int
        /// before multiplying, so 33.5% counts as 33%. With Size.Empty, any percentage gives 0.
        /// </summary>
        private static string GetFormattedImage(ref NodeImage imageNode, ref ResolveAppearanceContext context, Size size)
        {
            // All formatting properties (such as strong, em, and u) ignored, since IG's image does not support these properties.
            // So, only the formatting block's appearence can be used for this image
            StyleInfo style = imageNode.Style;
            int width;
            if (style.Width.IsPercentage)
            {
                width = (size.Width * (int)style.Width.Value / 100);
            }
            else
            {
                width = (int)style.Width.Value;
            }
            int height;
            if (style.Height.IsPercentage)
            {
                height = (size.Height * (int)style.Height.Value / 100);
            }
            else
            {
                height = (int)style.Height.Value;
            }
            string formattedImage = string.Format("<img src=\"{0}\" width=\"{1}\" height=\"{2}\" />", imageNode.ImageURI, width, height);
            return formattedImage;
        }

        /// <summary>
        /// Resolved font properties apply to the whole link, and the link text is always wrapped in
        /// &lt;u&gt;.
        /// </summary>
        private static string GetFormattedHyperlink(ref NodeAnchor anchorNode, ref ResolveAppearanceContext context, Size size)
        {
            // These flags tell ResolveAppearance which properties to resolve for this node.
            context.flags |= (AppearancePropFlags.ForeColor | AppearancePropFlags.FontName | AppearancePropFlags.FontBold | AppearancePropFlags.FontItalic | AppearancePropFlags.FontUnderline | AppearancePropFlags.FontStrikeout | AppearancePropFlags.FontSize);
            AppearanceData resolvedAppearance = new AppearanceData();
            anchorNode.ResolveAppearance(ref resolvedAppearance, ref context);

            bool bold = resolvedAppearance.FontData.Bold == DefaultableBoolean.True;
            bool italic = resolvedAppearance.FontData.Italic == DefaultableBoolean.True;
            // A null font name or a size of zero or less in the resolved appearance falls back to
            // the base font.
            string fontName = resolvedAppearance.FontData.Name ?? context.BaseFont.Name;
            float fontSize = resolvedAppearance.FontData.SizeInPoints > 0 ? resolvedAppearance.FontData.SizeInPoints : context.BaseFont.SizeInPoints;
            // With no color from the node chain, the owner is asked for one. The owner was built
            // from the default appearance.
            if (resolvedAppearance.ForeColor == Color.Empty)
            {
                context.flags |= AppearancePropFlags.ForeColor;
                context.Owner.ResolveAppearance(ref resolvedAppearance, ref context);
            }
            string htmlRGB = ColorTranslator.ToHtml(resolvedAppearance.ForeColor);

            string formattedLink = GetFormattedHyperlinkText(anchorNode, ref context, size);
            string formattedLink2 =
                string.Format(
                    "<a href=\"{0}\"><u>{1}{2}<font color=\"{3}\" size=\"{4}\" name=\"{5}\">{6}</font>{7}{8}</u></a>",
                    anchorNode.HRef,
                    (bold == false) ? "" : "<b>",
                    (italic == false) ? "" : "<i>",
                    ColorTranslator.ToHtml(resolvedAppearance.ForeColor),
                    fontSize,
                    fontName, formattedLink,
                    (italic == false) ? "" : "</i>",
                    (bold == false) ? "" : "</b>");
            return formattedLink2;
        }

        /// <summary>
        /// Only text, images and spans are rendered inside a link. Other node types inside an
        /// anchor produce no output.
        /// </summary>
        private static string GetFormattedHyperlinkText(NodeBase anchorNode, ref ResolveAppearanceContext context, Size size)
        {
            StringBuilder sb = new StringBuilder();
            IEnumerator ienum = anchorNode.ChildNodes.GetEnumerator();

            while (ienum.MoveNext() == true)
            {
                if (ienum.Current is NodeText)
                {
                    // text
                    NodeText textNode = (NodeText)ienum.Current;
                    string formattedContent = GetFormattedText(ref textNode, ref context);
                    sb.Append(formattedContent);

                    continue;
                }
                else if (ienum.Current is NodeImage)
                {
                    // image
                    NodeImage imageNode = (NodeImage)ienum.Current;
                    string formattedContent = GetFormattedImage(ref imageNode, ref context, size);
                    sb.Append(formattedContent);

                    continue;
                }
                else if (ienum.Current is NodeSpan)
                {
                    // bold, italic, or underline
                    string formattedContent = GetFormattedHyperlinkText((NodeSpan)ienum.Current, ref context, size);
                    sb.Append(formattedContent);

                    continue;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Emits one text node as a font element, with b, i and u nested inside it in a fixed order
        /// and closed in reverse, so the markup stays well formed.
        /// </summary>
        private static string GetFormattedText(ref NodeText textNode, ref ResolveAppearanceContext context)
        {
            // for record: ResolveAppearanceContext has context.baseFont which we can
            // use for FormattedLinkLabel
            context.flags |= (AppearancePropFlags.ForeColor | AppearancePropFlags.FontName | AppearancePropFlags.FontBold | AppearancePropFlags.FontItalic | AppearancePropFlags.FontUnderline | AppearancePropFlags.FontStrikeout | AppearancePropFlags.FontSize);
            AppearanceData resolvedAppearance = new AppearanceData();
            textNode.ResolveAppearance(ref resolvedAppearance, ref context);

            bool bold = resolvedAppearance.FontData.Bold == DefaultableBoolean.True;
            bool italic = resolvedAppearance.FontData.Italic == DefaultableBoolean.True;
            bool underline = resolvedAppearance.FontData.Underline == DefaultableBoolean.True;
            string fontName = resolvedAppearance.FontData.Name ?? context.BaseFont.Name;
            float fontSize = resolvedAppearance.FontData.SizeInPoints > 0 ? resolvedAppearance.FontData.SizeInPoints : context.BaseFont.SizeInPoints;
            if (resolvedAppearance.ForeColor == Color.Empty)
            {
                context.flags |= AppearancePropFlags.ForeColor;
                context.Owner.ResolveAppearance(ref resolvedAppearance, ref context);
            }


            // handling system colors
            string htmlRGB;
            // For a system color, ColorTranslator.ToHtml returns its name rather than an RGB
            // value. Rebuilding it through ToArgb gives a plain "#RRGGBB" string that holds the
            // color's current value.
            if (resolvedAppearance.ForeColor.IsSystemColor == true)
            {
                // IG cannot recognize system colors. It only recognize the color by the 32-bit format. So, convert SystemColors to Colors
                System.Drawing.Color dummy;
                dummy = System.Drawing.Color.FromArgb(resolvedAppearance.ForeColor.ToArgb());
                htmlRGB = ColorTranslator.ToHtml(dummy);
            }
            else
            {
                htmlRGB = ColorTranslator.ToHtml(resolvedAppearance.ForeColor);
            }

            // Only "<" is escaped in the text, so literal text can't be read as a tag.
            string formattedText = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}",
                string.Format("<font color=\"{0}\" size=\"{1}\" name=\"{2}\">", htmlRGB, fontSize, fontName),
                (bold == false) ? "" : "<b>",
                (italic == false) ? "" : "<i>",
                (underline == false) ? "" : "<u>",
                textNode.Text.Replace("<", "&lt;"),
                (underline == false) ? "" : "</u>",
                (italic == false) ? "" : "</i>",
                (bold == false) ? "" : "</b>",
                "</font>");
            return formattedText;
        }

        /// <summary>
        /// Splits markup into pieces that become separate document objects: paragraphs, rules and
        /// runs of other content.
        /// </summary>
        private static List<string> SplitContent(string formattedText)
        {
            // The root element and xml:space="preserve" keep the leading and trailing whitespace
            // of text runs through XmlDocument.Load.
            string modified = string.Format("<root xml:space=\"preserve\">{0}</root>", formattedText);
            modified = modified.Replace("&edsp;", " ");
            // XmlTextReader will preserve space, in XmlDoc.Load()
            XmlTextReader txtReader = new XmlTextReader(modified, XmlNodeType.Document, null);

            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(txtReader);
            }
            catch (XmlException)
            {
                // Text that isn't well-formed XML (a bare "&" or "<", an entity such as &nbsp;)
                // stays one piece, which the formatted text parser reads on its own.
                return new List<string> { formattedText };
            }

            return SplitContentHelper(doc.ChildNodes[0], string.Empty, string.Empty);
        }

        /// <summary>
        /// Returns the pieces in document order. Every piece except a rule is wrapped in the tags
        /// of its ancestors, so each one parses on its own.
        /// </summary>
        private static List<string> SplitContentHelper(XmlNode node, string openParentTags, string closeParentTags)
        {
            List<string> content = new List<string>();
            StringBuilder contentString = new StringBuilder(openParentTags);

            // we saw that <p> can be found only in the root's child node
            Regex regEx = new Regex("<\\s*p|<\\s*hr");
            foreach (XmlNode child in node.ChildNodes)
            {
                if (regEx.IsMatch(child.InnerXml))
                {
                    // any content built in string can be bunlded as one single content
                    FlushCurrentContent(ref content, ref contentString, openParentTags, closeParentTags, true);
                    // Copies are used so the tags added for this child don't leak into the sibling
                    // runs of this level.
                    string childOpenParentTags = openParentTags;
                    string childCloseParentTags = closeParentTags;
                    BuildParentTags(child, ref childOpenParentTags, ref childCloseParentTags);
                    content.AddRange(SplitContentHelper(child, childOpenParentTags, childCloseParentTags));
                }
                else
                {
                    switch (child.Name.ToLower())
                    {
                        case "hr":
                            FlushCurrentContent(ref content, ref contentString, openParentTags, closeParentTags, true);
                            // A rule is emitted bare, as the exact string "<hr/>". The callers
                            // recognise rules by comparing against that string.
                            content.Add("<hr/>");
                            break;
                        case "p":
                            // We need to flush old content, since we want to add this new <p> as
                            // a mutually exclusive content
                            FlushCurrentContent(ref content, ref contentString, openParentTags, closeParentTags, true);
                            // A paragraph always becomes its own piece, even when it sits between
                            // ordinary runs.
                            content.Add(string.Format("{0}{1}{2}", openParentTags, child.OuterXml, closeParentTags));
                            break;
                        default:
                            // appending the current child xml
                            // with any of the preceding siblings
                            contentString.Append(child.OuterXml);
                            break;
                    }
                }
            }
            // This is the last flush at this level. The builder is not used again, so it is not
            // reset.
            FlushCurrentContent(ref content, ref contentString, openParentTags, closeParentTags, false);
            return content;
        }

        /// <summary>
        /// Converts the specified <see cref="Infragistics.Documents.Report.Alignment"/> to an equivalent <see cref="System.Drawing.StringAlignment"/>.
        /// </summary>
        internal static StringAlignment AlignmentToStringAlignment(Infragistics.Documents.Report.Alignment alignment)
        {
            // Justify maps to Near, the same as Left.
            switch (alignment)
            {
                case Infragistics.Documents.Report.Alignment.Left:
                case Infragistics.Documents.Report.Alignment.Justify:
                case Infragistics.Documents.Report.Alignment.Top:
                    return StringAlignment.Near;

                case Infragistics.Documents.Report.Alignment.Center:
                case Infragistics.Documents.Report.Alignment.Middle:
                    return StringAlignment.Center;

                case Infragistics.Documents.Report.Alignment.Right:
                case Infragistics.Documents.Report.Alignment.Bottom:
                    return StringAlignment.Far;
            }

            // Values not listed map to Near.
            return StringAlignment.Near;
        }

        internal static Infragistics.Documents.Report.Alignment GetAlignment(HAlign hAlign)
		{
			switch (hAlign)
			{
				// Default is treated as Left.
				case HAlign.Default:
				case HAlign.Left:
					return Infragistics.Documents.Report.Alignment.Left;
				case HAlign.Center:
					return Infragistics.Documents.Report.Alignment.Center;
				case HAlign.Right:
					return Infragistics.Documents.Report.Alignment.Right;
			}

			// Values not listed map to Left.
			return Infragistics.Documents.Report.Alignment.Left;
		}

		internal static Infragistics.Documents.Report.Alignment GetAlignment(VAlign vAlign)
		{
			switch (vAlign)
			{
				// Default is treated as Top.
				case VAlign.Default:
				case VAlign.Top:
					return Infragistics.Documents.Report.Alignment.Top;
				case VAlign.Middle:
					return Infragistics.Documents.Report.Alignment.Middle;
				case VAlign.Bottom:
					return Infragistics.Documents.Report.Alignment.Bottom;
			}

			// Values not listed map to Middle, while Default maps to Top.
			return Infragistics.Documents.Report.Alignment.Middle;
		}

		internal static void GetAlignment(System.Drawing.ContentAlignment contentAlignment, out Infragistics.Documents.Report.Alignment hAlign, out Infragistics.Documents.Report.Alignment vAlign)
		{
			switch (contentAlignment)
			{
				case System.Drawing.ContentAlignment.BottomCenter:
					vAlign = Infragistics.Documents.Report.Alignment.Bottom;
					hAlign = Infragistics.Documents.Report.Alignment.Center;
					break;
				case System.Drawing.ContentAlignment.BottomLeft:
					vAlign = Infragistics.Documents.Report.Alignment.Bottom;
					hAlign = Infragistics.Documents.Report.Alignment.Left;
					break;
				case System.Drawing.ContentAlignment.BottomRight:
					vAlign = Infragistics.Documents.Report.Alignment.Bottom;
					hAlign = Infragistics.Documents.Report.Alignment.Right;
					break;
				case System.Drawing.ContentAlignment.MiddleCenter:
					vAlign = Infragistics.Documents.Report.Alignment.Middle;
					hAlign = Infragistics.Documents.Report.Alignment.Center;
					break;
				case System.Drawing.ContentAlignment.MiddleLeft:
					vAlign = Infragistics.Documents.Report.Alignment.Middle;
					hAlign = Infragistics.Documents.Report.Alignment.Left;
					break;
				case System.Drawing.ContentAlignment.MiddleRight:
					vAlign = Infragistics.Documents.Report.Alignment.Middle;
					hAlign = Infragistics.Documents.Report.Alignment.Right;
					break;
				case System.Drawing.ContentAlignment.TopCenter:
					vAlign = Infragistics.Documents.Report.Alignment.Top;
					hAlign = Infragistics.Documents.Report.Alignment.Center;
					break;
				case System.Drawing.ContentAlignment.TopLeft:
					vAlign = Infragistics.Documents.Report.Alignment.Top;
					hAlign = Infragistics.Documents.Report.Alignment.Left;
					break;
				case System.Drawing.ContentAlignment.TopRight:
					vAlign = Infragistics.Documents.Report.Alignment.Top;
					hAlign = Infragistics.Documents.Report.Alignment.Right;
					break;
				// Values not listed map to MiddleCenter.
				default:
					vAlign = Infragistics.Documents.Report.Alignment.Middle;
					hAlign = Infragistics.Documents.Report.Alignment.Center;
					break;
			}
		}

		internal static Infragistics.Documents.Report.FileFormat GetFileFormat(GridExportFileFormat fileFormat)
		{
			switch (fileFormat)
			{
				case GridExportFileFormat.PDF:
					return Infragistics.Documents.Report.FileFormat.PDF;
				case GridExportFileFormat.XPS:
					return Infragistics.Documents.Report.FileFormat.XPS;
			}

			// Formats not listed fall back to PDF.
			return Infragistics.Documents.Report.FileFormat.PDF;
		}

        /// <summary>
        /// Returns a <see cref="System.Drawing.SolidBrush"/> for the font color of the <paramref name="style"/>. If the font color is not set
        /// for the style, then the logic goes through to determine the font color given the
        /// state of the cell in the <paramref name="appData"/>
        /// </summary>
        internal static System.Drawing.SolidBrush GetFontColorBrush(ref AppearanceData appData, bool drawEnabled, Infragistics.Documents.Report.Text.Style style)
        {
            // see if the brush is a solid color one
            Infragistics.Documents.Graphics.SolidColorBrush scb = style.Brush as Infragistics.Documents.Graphics.SolidColorBrush;
            System.Drawing.Color color;

            if (scb != null)
            {
                // Alpha is dropped, so the brush always uses the style's color fully opaque.
                color = System.Drawing.Color.FromArgb(scb.Color.R, scb.Color.G, scb.Color.B);
            }
            else
            {
                // This fallback is used only when the style's brush is not a solid-color brush.
                color = appData.GetForeColor(drawEnabled);
            }

            return new System.Drawing.SolidBrush(color);
        }

		internal static Infragistics.Documents.Graphics.ImageCompressor GetImageCompressor(ImageCompressorType imageCompressorType)
		{
			switch (imageCompressorType)
			{
				case ImageCompressorType.Flate:
                    return Infragistics.Documents.Graphics.ImageCompressors.Flate;
				case ImageCompressorType.JPEG:
                    return Infragistics.Documents.Graphics.ImageCompressors.JPEG;
			}

            // Compressor types not listed fall back to Flate.
            return Infragistics.Documents.Graphics.ImageCompressors.Flate;
		}

        /// <summary>
        /// Drops partial transparency. For example, ARGB(128, 255, 0, 0) becomes ARGB(255, 255, 0,
        /// 0). Fully transparent and empty colors are returned unchanged.
        /// </summary>
        internal static Color GetOpaqueColor(Color color)
        {
            // If we're an "opaque" or empty color, return the color unmodified
            if (color.A == 0 || color.A == 255 || color.IsEmpty)
                return color;
            else
                return Color.FromArgb(color.R, color.G, color.B);
        }
 
        internal static Size GetScaledImageSize(Size originalSize, Size maxSize)
        {
            // Keeps the aspect ratio and only ever shrinks.
            return GetScaledImageSize(originalSize, maxSize, true, false);
        }

        internal static Size GetScaledImageSize(Size originalSize, Size maxSize, bool maintainAspectRatio, bool scaleUp)
        {
            // If we don't have to resize the image just return it
            if (!scaleUp && originalSize.Width <= maxSize.Width && originalSize.Height <= maxSize.Height)
                return originalSize;

            // Otherwise let's scale it so that it'll fit into the size passed in
            Size newSize;
            if (maintainAspectRatio)
            {
                // Determine the relative percent of scaling on both the X and Y axes
                double scaleFactor = Math.Min(((double)maxSize.Height) / ((double)originalSize.Height), ((double)maxSize.Width) / ((double)originalSize.Width));

                newSize = new Size((int)(((double)originalSize.Width) * scaleFactor), (int)(((double)originalSize.Height) * scaleFactor));
            }
            else
                newSize = new Size(maxSize.Width, maxSize.Height);

            return newSize;
        }

        internal static System.Drawing.Image GetScaledImage(System.Drawing.Image originalImage, Size maxSize)
        {
            return GetScaledImage(originalImage, maxSize, true, false);
        }

        internal static System.Drawing.Image GetScaledImage(System.Drawing.Image originalImage, Size maxSize, bool maintainAspectRatio, bool scaleUp)
        {
            Size newSize = GetScaledImageSize(originalImage.Size, maxSize, maintainAspectRatio, scaleUp);

            // If the size did not change, there is no need to copy the image
            if (originalImage.Size == newSize)
                return originalImage;

            System.Drawing.Image scaledImage = DrawUtility.CopyImage(originalImage, (System.Drawing.Imaging.ImageAttributes)null, newSize);
            return scaledImage;
        }

        /// <summary>
        /// Determines if the specified <param name="row">row</param> should 
        /// have its summaries wrapped to a new line. It determines this 
        /// by looking at the combination of GroupBySummaryDisplayStyle and 
        /// whether there is space on the right side of the description for the 
        /// summaries in the row. In addtion it checks to see if the band uses
        /// a row layout and has RowLayoutLabelStyle set to WithCellData and
        /// if so, the summaries should be wrapped.
        /// </summary>
        /// <param name="row">The row which is being analyzed to see if it has to have its summaries wrapped.</param>
        /// <param name="summariesInsideGroupByRow">A Summary row is either a summaryrow which has the GroupByRow as its parent or a row which has the Band with GroupByRows as its parent.</param>
        /// <returns> Returns true if the specified row should have its summaries wrapped i.e. was one or more summaries that do not fit on the description portion of the row.</returns>
        internal static bool ShouldSummariesBeWrapped(UltraGridGroupByRow row, UltraGridSummaryRow summariesInsideGroupByRow)
        {
            // Wrapping is the default. Only the summary-cells style with a summary row can clear
            // it.
            bool shouldSummariesBeWrapped = true;

            UltraGridBand band = row.Band;

            if (summariesInsideGroupByRow != null &&
                 GroupBySummaryDisplayStyle.SummaryCells == band.GroupBySummaryDisplayStyleResolved)
            {
                // If the description of the current GroupByRow has enough space to fit all the 
                // summaries to the right of it, then there is no need to wrap.
                int leftMostSummaryOffset = band.Summaries.GetLeftOfLeftMostSummary(summariesInsideGroupByRow);
                Size descriptionSize = row.GetDescriptionSize(true);
                // Wraps when the leftmost summary starts left of the description's right edge. For
                // example, an offset of 120 with a description 150 wide means the two overlap, so
                // the summaries wrap.
                shouldSummariesBeWrapped = leftMostSummaryOffset < descriptionSize.Width;
            }

            // If a row layout is being used and RowLayoutLabelStyle is specified
            // with the Cell Values then the Summaries should be wrapped
            if (!shouldSummariesBeWrapped &&
                 RowLayoutStyle.None != band.RowLayoutStyle &&
                 (RowLayoutLabelStyle.WithCellData == band.RowLayoutLabelStyle)
                )
                shouldSummariesBeWrapped = true;

            return shouldSummariesBeWrapped;
        }

        /// <summary>
        /// Determines whether the a given type has the FlagsAttribute.
        /// </summary>
        /// <param name="enumType">Type of enum.</param>
        /// <returns><i>true</i> if the specified enum type has the FlagsAttribute; otherwise, <i>false</i>.</returns>
        private static bool IsEnumFlags(Type enumType)
        {
            // Passing true also finds FlagsAttribute declared on base types.
            object[] attributes = enumType.GetCustomAttributes(typeof(FlagsAttribute), true);
            return attributes != null && attributes.Length > 0;
        }

        /// <summary>
        /// Validates an enum and throws an exception if its value is out of range, unless the enum has the Flags attribute.
        /// </summary>
        /// <param name="enumType">Type of enum.</param>
        /// <param name="enumVal">Value that must be within the range of the enum specified.</param>
        internal static void ValidateEnum(Type enumType, object enumVal)
        {
            // Flags enums skip the check, because valid combinations are not defined values. The
            // cast to int unboxes enumVal, so an enum whose underlying type is not int throws
            // InvalidCastException here instead.
            if (!(Enum.IsDefined(enumType, enumVal) || IsEnumFlags(enumType)))
            {
                throw new InvalidEnumArgumentException(enumType.Name, (int)enumVal, enumType);
            }
        }

        /// <summary>
        /// Validates an enum and throws an exception if its value is out of range, unless the enum has the Flags attribute.
        /// </summary>
        /// <param name="argumentName">Name of the enum argument to be validated.</param>
        /// <param name="enumType">Type of enum.</param>
        /// <param name="enumVal">Value that must be within the range of the enum specified.</param>
        internal static void ValidateEnum(string argumentName, Type enumType, object enumVal)
        {
            if (!(Enum.IsDefined(enumType, enumVal) || IsEnumFlags(enumType)))
            {
                throw new InvalidEnumArgumentException(argumentName, (int)enumVal, enumType);
            }
        }

		#region BuildFormattedText

		/// <summary>
		/// Converts the specified FormattedLinkLabel formatted text into a string representation of that text which is compatible with the document's rich content.
		/// </summary>
		/// <param name="formattedText">The formatted text to convert.</param>
		/// <param name="sizeInPixels">The size, in pixels, of the cell in which the formatted text will appear.</param>
		/// <param name="baseFont">The font to use for unformatted text and unspecified formatted text properties.</param>
		/// <param name="defaultAppearance">The default appearance to use for unformatted text and unspecified formatted text properties.</param>
		/// <example>
		/// <para>Converting formatted text to an IG cell.</para>
		/// <code>
		/// string insFormattedText = "&lt;b&gt;Image:&lt;/b&gt; &lt;img src=&quot;//infragistics/image3&quot; width=&quot;100%&quot;;height=&quot;100%&quot; /&gt;";
		/// insFormattedText += "&lt;p STYLE=&quot;width:200;height:50;font-size:10pt;font-name:Verdana;color:Red;text-align:center&quot;&gt;";
		/// insFormattedText += "&lt;b&gt;Bold&lt;/b&gt; Text";
		/// insFormattedText += "&lt;/p&gt;";
		/// insFormattedText += "&lt;hr /&gt;";
		/// Size sizeInPixels = new Size(100, 200);
		/// Font baseFont = new Font("Tahoma", 8.0f);
		/// AppearanceData defaultAppearance = new AppearanceData();
		/// defaultAppearance.BackColor = Color.White;
		/// defaultAppearance.BackColor2 = Color.White;
		/// 
		/// string formattedText = Utilities.BuildFormattedText(insFormattedText, sizeInPixels, baseFont, ref defaultAppearance);
		/// </code>
		/// </example>
		public static string BuildFormattedText(string formattedText, System.Drawing.Size sizeInPixels, Font baseFont, ref AppearanceData defaultAppearance)
		{
			// This overload returns the whole text as one string. It does no splitting into
			// paragraphs and rules.
			ParsedFormattedTextValue value = new ParsedFormattedTextValue(formattedText);

			// The owner supplies the default appearance that colors fall back to when a node
			// resolves none.
			ParsedFormattedTextValue.CalcSizeOwner owner = new ParsedFormattedTextValue.CalcSizeOwner(baseFont, ref defaultAppearance, GdiDrawStringFlags.None, DefaultableBoolean.False);
			ResolveAppearanceContext context = new ResolveAppearanceContext(owner, baseFont);
			NodeRoot rootNode = value.RootNode;
            Infragistics.Documents.Report.TextAlignment alignment = Infragistics.Documents.Report.TextAlignment.Left;
            // The alignment collected here is discarded, because this overload returns only the
            // markup.
            return BuildFormattedTextHelper(rootNode, ref context, sizeInPixels, ref alignment);
        }

        /// <summary>
        /// Adds the specified FormattedLinkLabel formatted text to the specified grid cell as rich content.
        /// </summary>
        /// <param name="formattedText">The formatted text to convert.</param>
        /// <param name="sizeInPixels">The size, in pixels, of the cell in which the formatted text will appear.</param>
        /// <param name="baseFont">The font to use for unformatted text and unspecified formatted text properties.</param>
        /// <param name="defaultAppearance">The default appearance to use for unformatted text and unspecified formatted text properties.</param>
        /// <param name="cell">The grid cell to which the content is added.</param>
        /// <example>
        /// <para>Converting formatted text to an IG cell.</para>
        /// <code>
        /// string insFormattedText = "&lt;b&gt;Image:&lt;/b&gt; &lt;img src=&quot;//infragistics/image3&quot; width=&quot;100%&quot;;height=&quot;100%&quot; /&gt;";
        /// insFormattedText += "&lt;p STYLE=&quot;width:200;height:50;font-size:10pt;font-name:Verdana;color:Red;text-align:center&quot;&gt;";
        /// insFormattedText += "&lt;b&gt;Bold&lt;/b&gt; Text";
        /// insFormattedText += "&lt;/p&gt;";
        /// insFormattedText += "&lt;hr /&gt;";
        /// Size sizeInPixels = new Size(100, 200);
        /// Font baseFont = new Font("Tahoma", 8.0f);
        /// AppearanceData defaultAppearance = new AppearanceData();
        /// defaultAppearance.BackColor = Color.White;
        /// defaultAppearance.BackColor2 = Color.White;
        /// 
        /// Utilities.BuildFormattedText(insFormattedText, sizeInPixels, baseFont, ref defaultAppearance, ref cell);
        /// </code>
        /// </example>
        public static void BuildFormattedText(string formattedText, System.Drawing.Size sizeInPixels, Font baseFont, ref AppearanceData defaultAppearance, ref Infragistics.Documents.Report.Grid.IGridCell cell)
        {
            ParsedFormattedTextValue.CalcSizeOwner owner = new ParsedFormattedTextValue.CalcSizeOwner(baseFont, ref defaultAppearance, GdiDrawStringFlags.None, DefaultableBoolean.False);
            ResolveAppearanceContext context = new ResolveAppearanceContext(owner, baseFont);

            // for each content, we have to either use a rule or a text based on the content
            List<string> contents = SplitContent(formattedText);

            IText text = null;
            for (int i = 0; i < contents.Count; ++i)
            {
                // Each piece is parsed on its own. That is why SplitContent wraps every piece in
                // its ancestors' tags.
                ParsedFormattedTextValue value = new ParsedFormattedTextValue(contents[i]);
                NodeRoot rootNode = value.RootNode;

                // This must match the exact string SplitContentHelper emits for a rule.
                if (contents[i] == "<hr/>")
                {
                    cell.AddRule();
                }
                else
                {
                    IText content;
                    // A paragraph gets its own text object. Clearing text means the runs after it
                    // start a fresh one instead of being appended to the paragraph.
                    if (contents[i].Contains("<p")) // create a new text for <p> tags
                    {
                        content = cell.AddText();

                        text = null;
                    }
                    else
                    {
                        // Consecutive runs that are not paragraphs share one text object until a
                        // paragraph ends the sequence.
                        if (text == null)
                        {
                            text = cell.AddText();
                        }
                        content = text;
                    }

                    // Each piece starts from Left. Any paragraph in the piece replaces it, and the
                    // result is assigned to the text object, so a shared object takes the
                    // alignment of the last piece added to it.
                    Infragistics.Documents.Report.TextAlignment alignment = Infragistics.Documents.Report.TextAlignment.Left;
                    string formattedActual = BuildFormattedTextHelper(rootNode, ref context, sizeInPixels, ref alignment);
                    // resetting the text alignment for subsequent content
                    content.Alignment = alignment;
                    content.AddRichContent(formattedActual);
                }
            }
        }
        #endregion	// BuildFormattedText

        #region DrawCheckBox
        /// <summary>
        /// Draws a checkbox.
        /// </summary>
        /// <param name="canvas">Canvas upon which to draw.</param>
        /// <param name="checkState">Specifies the state (checked, unchecked, or indeterminate) of the checkbox.</param>
        public static void DrawCheckbox(ICanvas canvas, CheckState checkState)
        {
            // A 13 px checkbox is converted at the horizontal resolution, and that one value is
            // used for both sides so the box stays square.
            float size = Utilities.PixelsToPoints(13, true);
            Infragistics.Documents.Graphics.Rectangle boundsInPoints = new Infragistics.Documents.Graphics.Rectangle(0, 0, size, size);

            // Draw the checkbox.
            if (checkState == CheckState.Indeterminate)
            {
                // Indeterminate is drawn as a light gray box with a black border, and its mark
                // uses a gray pen.
                canvas.Pen = Infragistics.Documents.Graphics.Pens.Black;
                canvas.Brush = Infragistics.Documents.Graphics.Brushes.LightGray;
                canvas.StartShape(Infragistics.Documents.Graphics.PaintMode.FillStroke);
                canvas.DrawRectangle(boundsInPoints.X, boundsInPoints.Y, boundsInPoints.Width, boundsInPoints.Height);
                canvas.EndShape();
                canvas.Pen = Infragistics.Documents.Graphics.Pens.Gray;
            }
            else
            {
                // Otherwise the box is a gray outline with no fill, and the mark is drawn in
                // black.
                canvas.Pen = Infragistics.Documents.Graphics.Pens.Gray;
                canvas.StartShape(Infragistics.Documents.Graphics.PaintMode.Stroke);
                canvas.DrawRectangle(boundsInPoints.X, boundsInPoints.Y, boundsInPoints.Width, boundsInPoints.Height);
                canvas.EndShape();
                canvas.Pen = Infragistics.Documents.Graphics.Pens.Black;
            }

            // Draw the check mark.
            if (checkState == CheckState.Checked ||
                checkState == CheckState.Indeterminate)
            {
                // The mark's offsets are pixel positions within the 13 px box, converted to points
                // on each axis.
                Infragistics.Documents.Graphics.Point[] points = new Infragistics.Documents.Graphics.Point[] {
                    new Infragistics.Documents.Graphics.Point(PixelsToPoints((int)boundsInPoints.X + 2, true), PixelsToPoints((int)boundsInPoints.Y + 6, false)),
                    new Infragistics.Documents.Graphics.Point(PixelsToPoints((int)boundsInPoints.X + 6, true), PixelsToPoints((int)boundsInPoints.Y + 11, false)),
                    new Infragistics.Documents.Graphics.Point(PixelsToPoints((int)boundsInPoints.X + 6, true), PixelsToPoints((int)boundsInPoints.Y + 11, false)),
                    new Infragistics.Documents.Graphics.Point(PixelsToPoints((int)boundsInPoints.X + 11, true), PixelsToPoints((int)boundsInPoints.Y + 2, false))
                };
                canvas.StartShape(Infragistics.Documents.Graphics.PaintMode.Stroke);
                canvas.DrawCurve(points, 0);
                canvas.EndShape();
            }
        }
        #endregion // DrawCheckbox

        #region PixelsToPoints
        /// <summary>
        /// Converts a measurement expressed in pixels, into a measurement expressed in points.
        /// </summary>
        /// <param name="pixels">A value expressed in pixels.</param>
        /// <param name="horizontal">Determines whether to use the horizontal or vertical resolution to perform the conversion of the pixel value.</param>
        /// <returns>A value expressed in points.</returns>
        public static float PixelsToPoints(int pixels, bool horizontal)
        {
            return DrawUtility.PixelsToPoints(pixels, horizontal);
        }
        #endregion // PixelsToPoints

		#region PointsToPixels

		internal static float PointsToPixels(float points, bool horizontal)
		{
			return DrawUtility.PointsToPixels(points, horizontal);
		}

		#endregion //PointsToPixels

        /// <summary>
        /// Builds the same objects as BuildFormattedText into the section and sums their heights,
        /// with each text wrapped at the given width.
        /// </summary>
        internal static void MeasureFormattedText(string formattedText, float width, Font baseFont, ref AppearanceData defaultAppearance,
            ISection section, out Infragistics.Documents.Graphics.Size textSize)
        {

            ParsedFormattedTextValue.CalcSizeOwner owner = new ParsedFormattedTextValue.CalcSizeOwner(baseFont, ref defaultAppearance, GdiDrawStringFlags.None, DefaultableBoolean.False);
            ResolveAppearanceContext context = new ResolveAppearanceContext(owner, baseFont);
            FixedWidth fixedWidth = new FixedWidth(width);
            textSize = new Infragistics.Documents.Graphics.Size();
            IText text = null;
            List<string> contents = SplitContent(formattedText);
            for (int i = 0; i < contents.Count; ++i)
            {
                ParsedFormattedTextValue value = new ParsedFormattedTextValue(contents[i]);

                NodeRoot rootNode = value.RootNode;
                // A rule adds only its pen width to the height.
                if (contents[i] == "<hr/>")
                {
                    IRule rule = section.AddRule();
                    textSize.Height += rule.Pen.Width;
                }
                else
                {
                    IText currentText;
                    if (contents[i].Contains("<p")) // create a new text for <p> tags
                    {
                        // The previous text object is finished at this point, so its height is
                        // added before it is replaced.
                        currentText = section.AddText();

                        // add the height of the prior text before starting a new one
                        if (text != null)
                        {
                            textSize.Height += text.Measure().Height;
                        }

                        // reset the text object
                        text = null;
                    }
                    else
                    {
                        if (text == null)
                        {
                            text = section.AddText();
                        }
                        currentText = text;
                    }
                    Infragistics.Documents.Report.TextAlignment alignment = Infragistics.Documents.Report.TextAlignment.Left;
                    // Size.Empty gives every percentage-sized image a size of 0 while measuring.
                    string formattedContent = BuildFormattedTextHelper(rootNode, ref context, System.Drawing.Size.Empty, ref alignment);
                    // resetting the text alignment for subsequent content
                    currentText.Alignment = alignment;
                    currentText.Width = fixedWidth;
                    currentText.AddRichContent(formattedContent);
                    if (currentText != text)
                    {
                        textSize.Height += currentText.Measure().Height;
                    }
                }
            }
            // The last shared text object is never closed by a paragraph, so its height is added
            // here.
            if (text != null)
            {
                textSize.Height += text.Measure().Height;
            }
        }

		#region PixelsToPoints (SizeF)

		internal static System.Drawing.SizeF PixelsToPoints(System.Drawing.SizeF sizeInPixels)
		{
            // Width uses the horizontal resolution and height the vertical one. Scaling therefore
            // stays correct on displays where the two differ.
            return new System.Drawing.SizeF(DrawUtility.PixelsToPoints(sizeInPixels.Width, true), 
                DrawUtility.PixelsToPoints(sizeInPixels.Height, false));
		}
		#endregion	// PixelsToPoints (SizeF)

		#region PointsToInches
		/// <summary>
		/// Converts a measurement expressed in inches, into a measurement expressed in points.
		/// </summary>
		/// <param name="inches">A value expressed in inches.</param>
		/// <returns>A value expressed in points.</returns>
		public static float InchesToPoints(float inches)
		{
            // there are 72 points in each inch
            return inches * 72f;
        }

        /// <summary>
        /// Converts a measurement expressed in points, into a measurement expressed in inches.
        /// </summary>
        /// <param name="points">A value expressed in points.</param>
        /// <returns>A value expressed in inches.</returns>
        public static float PointsToInches(float points)
        {
            // there are 72 points in each inch
            return points / 72f;
        }
		#endregion	// PointsToInches
    }
}
