/*
 * Reads parts of a report document from XML into the report object model: pages and their content,
 * page numbering and page sizes, named pens, paths and other shapes, PDF, XPS and print
 * preferences, quick images and quick lists. Each element loader first reads the current node's
 * attributes. Unless the element is empty, it then steps through the following nodes with Next,
 * maps their names to short codes through a symbol table for that element, and dispatches element
 * starts. It stops at the closing tag that maps to code 1. Pens, brushes, fonts, margins and
 * similar settings are collected in a PropertyCollection in three passes: a shorthand attribute
 * split by Converter.Split, then category-prefixed dotted attributes, then child elements. A Get
 * call builds the object from the collected settings at the end. Named pens are stored in
 * _linkedPens by LoadPens, so they must be read before any shape that refers to them by id.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;

using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.Preferences;
using Infragistics.Documents.Report.Preferences.PDF;
using Infragistics.Documents.Report.Preferences.XPS;
using Infragistics.Documents.Report.Preferences.Printing;
using Infragistics.Documents.Report.QuickList;
using Infragistics.Documents.Report.Section;
using Infragistics.Documents.Report.Shapes;
using Infragistics.Documents.Report.Text;
using Infragistics.Documents.Utils;

namespace Infragistics.Documents.Report.IO.XML
{
    #region Reader

    internal partial class Reader
    {
        /// <summary>
        /// Fills a page from the current element. Width and Height fall back to the page's current
        /// values, so an absent attribute leaves them unchanged, while Blank falls back to false.
        /// Frame settings go through the three property passes, and each recognised child element
        /// becomes a new item or shape on the page.
        /// </summary>
        private void LoadPage(ISectionPage page)
        {
            page.Blank = GetAttribute("Blank", false);
            page.Width = GetAttribute("Width", page.Width);
            page.Height = GetAttribute("Height", page.Height);

            // Collects Borders, Margins, Paddings and Background settings under category-prefixed
            // keys until the closing tag, so each frame object is built once from all three
            // passes.
            PropertyCollection properties = new PropertyCollection();
            // The literal value Default resets the borders to a new Borders object instead of
            // parsing a shorthand. A later Borders.* attribute or Borders child element can still
            // replace it, because a non-null GetBorders result is applied at the end.
            if (ContainsAttribute("Borders", "Default"))
            {
                page.Borders = new Borders();
            }
            else
            {
                LoadBorders("Borders", properties, Converter.Split(GetAttribute("Borders", (string)null)));
            }

            // For the other three frames, Default only skips the shorthand pass; dotted attributes
            // and child elements are still read below.
            if (!ContainsAttribute("Margins", "Default"))
                LoadMargins("Margins", properties, Converter.Split(GetAttribute("Margins", (string)null)));
            if (!ContainsAttribute("Paddings", "Default"))
                LoadPaddings("Paddings", properties, Converter.Split(GetAttribute("Paddings", (string)null)));
            if (!ContainsAttribute("Background", "Default"))
                LoadBackground("Background", properties, Converter.Split(GetAttribute("Background", (string)null)));

            // Second pass: attributes whose names start with the category and a dot. They run
            // after the shorthand, so they overwrite any key it set.
            LoadBorders("Borders", "Borders", properties);
            LoadMargins("Margins", "Margins", properties);
            LoadPaddings("Paddings", "Paddings", properties);
            LoadBackground("Background", "Background", properties);

            // An empty element has no end tag, so the loop must not run; otherwise it would go on
            // consuming nodes that come after the page.
            if (!_reader.IsEmptyElement)
            {
                bool looping = true;
                while (looping)
                {
                    // A false result from Next ends the method at once.
                    if (!Next())
                        return;

                    // Names missing from the page symbol table are passed over, and so are node
                    // types other than element start and end. Unknown markup is therefore ignored
                    // rather than rejected.
                    if (_pageSymbols.ContainsKey(_reader.Name))
                    {
                        short element = _pageSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                switch (element)
                                {
                                    // Child frame elements carry unprefixed attribute names, so
                                    // they are read with an empty path into the same keys the
                                    // earlier passes used. Because they run last, they win.
                                    case 2: //Borders
                                        LoadBorders("Borders", "", properties);
                                        break;
                                    case 3: //Margins
                                        LoadMargins("Margins", "", properties);
                                        break;
                                    case 4: //Paddings
                                        LoadPaddings("Paddings", "", properties);
                                        break;
                                    case 5: //Background
                                        LoadBackground("Background", "", properties);
                                        break;
                                    // Positioned items are created at the Left, Top and Angle
                                    // attributes of the child element itself, each defaulting to
                                    // 0. The matching loader then reads the rest of that element.
                                    case 6: //Label
                                        Text.IText text = page.AddText(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f));
                                        LoadText(text);
                                        break;
                                    case 7: //Image
                                        // The image is built from Source together with the
                                        // optional Converter and Compressor shorthands before it
                                        // is placed. A missing Source reaches GetImage as null.
                                        String source = GetAttribute("Source", (String)null);
                                        ImageConverter converter = LoadImageConverter(Converter.Split(GetAttribute("Converter", (string)null)));
                                        ImageCompressor compressor = LoadImageCompressor(Converter.Split(GetAttribute("Compressor", (string)null)));
                                        Graphics.Image image = GetImage(source, converter, compressor);
                                        LoadImage(page.AddImage(image, GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
                                        break;
                                    case 8: //Metafile
                                        // A metafile takes only Source and the position; no
                                        // converter or compressor is read for it.
                                        LoadMetafile(page.AddMetafile(GetMetafile(GetAttribute("Source", (string)null)), GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
                                        break;
                                    case 9: //Rule
                                        LoadRule(page.AddRule(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
                                        break;
                                    case 10: //Group
                                        LoadGroup(page.AddGroup(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
                                        break;
                                    case 11: //Band
                                        LoadBand(page.AddBand(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
                                        break;
                                    case 12: //Table
                                        LoadTable(page.AddTable(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
                                        break;
                                    case 13: //Grid
                                        LoadGrid(page.AddGrid(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
                                        break;
                                    case 14: //Flow
                                        LoadFlow(page.AddFlow(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
                                        break;
                                    case 15: //List
                                        LoadList(page.AddList(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
                                        break;
                                    case 16: //Tree
                                        LoadTree(page.AddTree(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
                                        break;
                                    case 17: //Site
                                        LoadSite(page.AddSite(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
                                        break;
                                    // Shapes are added without a position. Their loaders read
                                    // coordinates from the element's own attributes, as LoadPie,
                                    // LoadPolygon and LoadPolyline below do.
                                    case 18: //Text
                                        LoadLabel(page.Shapes.AddLabel());
                                        break;
                                    case 19: //Line
                                        LoadLine(page.Shapes.AddLine());
                                        break;
                                    case 20: //Polyline
                                        LoadPolyline(page.Shapes.AddPolyline());
                                        break;
                                    case 21: //Polygon
                                        LoadPolygon(page.Shapes.AddPolygon());
                                        break;
                                    case 22: //Rectangle
                                        LoadRectangle(page.Shapes.AddRectangle());
                                        break;
                                    case 23: //Ellipse
                                        LoadEllipse(page.Shapes.AddEllipse());
                                        break;
                                    case 24: //Arc
                                        LoadArc(page.Shapes.AddArc());
                                        break;
                                    case 25: //Pie
                                        LoadPie(page.Shapes.AddPie());
                                        break;
                                    case 26: //Path
                                        LoadPath(page.Shapes.AddPath());
                                        break;
                                    case 27: //Canvas
                                        LoadCanvas(page.AddCanvas(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
                                        break;
                                }
                                break;
                            // Only the closing tag that maps to code 1 stops the loop; closing
                            // tags of other recognised names do nothing here.
                            case XmlNodeType.EndElement:
                                if (element == 1)
                                {
                                    looping = false;
                                }
                                break;
                        }
                    }
                }
            }

            // Each Get call builds an object from the collected keys. A null result leaves the
            // page's existing value in place, and only non-null results replace it.
            Borders border = GetBorders("Borders", properties);
            Margins margin = GetMargins("Margins", properties);
            Paddings padding = GetPaddings("Paddings", properties);
            Background background = GetBackground("Background", properties);

            if (border != null)
                page.Borders = border;

            if (margin != null)
                page.Margins = margin;

            if (padding != null)
                page.Paddings = padding;

            if (background != null)
                page.Background = background;
        }

        /// <summary>
        /// Creates a new page numbering from the current element. Each attribute falls back to the
        /// default already held by the fresh object, and the alignment is collected through the
        /// three passes before it is applied.
        /// </summary>
        private PageNumbering LoadPageNumbering()
        {
            PageNumbering pageNumbering = new PageNumbering();
            pageNumbering.Style = LoadStyle(pageNumbering.Style);
            pageNumbering.Template = GetAttribute("Template", pageNumbering.Template);
            // Enum.Parse is case-sensitive here and throws ArgumentException for a name that
            // PageNumberFormat does not define. An absent attribute yields Decimal.
            pageNumbering.Format = (PageNumberFormat)Enum.Parse(typeof(PageNumberFormat), GetAttribute("Format", "Decimal"));
            pageNumbering.First = GetAttribute("First", pageNumbering.First);
            pageNumbering.Continue = GetAttribute("Continue", pageNumbering.Continue);
            pageNumbering.SkipFirst = GetAttribute("SkipFirst", pageNumbering.SkipFirst);
            pageNumbering.OffsetX = GetAttribute("OffsetX", pageNumbering.OffsetX);
            pageNumbering.OffsetY = GetAttribute("OffsetY", pageNumbering.OffsetY);

            PropertyCollection properties = new PropertyCollection();
            // Alignment shorthand first, then Alignment.* attributes, then Alignment children;
            // each later pass overwrites keys set by the earlier one.
            LoadAlignment("Alignment", properties, Converter.Split(GetAttribute("Alignment", (string)null)));
            LoadAlignment("Alignment", "Alignment", properties);

            //reading children
            if (!_reader.IsEmptyElement)
            {
                bool looping = true;
                while (looping)
                {
                    // If Next reports no more nodes, the numbering is returned as loaded so far.
                    if (!Next())
                        return pageNumbering;

                    if (_pageNumberingSymbols.ContainsKey(_reader.Name))
                    {
                        short element = _pageNumberingSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                switch (element)
                                {
                                    case 2: //Alignment
                                        LoadAlignment("Alignment", "", properties);
                                        break;
                                }
                                break;
                            case XmlNodeType.EndElement:
                                if (element == 1)
                                {
                                    looping = false;
                                }
                                break;
                        }
                    }
                }
            }

            // The alignment replaces the default only when GetPageNumberAlignment returns one.
            PageNumberAlignment alignment = GetPageNumberAlignment("Alignment", properties);
            if (alignment != null)
                pageNumbering.Alignment = alignment;

            return pageNumbering;
        }

        /// <summary>
        /// Reads a page size shorthand that has already been split into parts. One part is a name
        /// looked up through PageSizes; two parts are width then height, each converted with
        /// Converter.ToPoints. Null or empty input, or three or more parts, sets nothing.
        /// </summary>
        private void LoadPageSize(string category, PropertyCollection properties, string[] values)
        {
            if (values == null || values.Length == 0)
                return;

            category = category + ".";
            // Switches on Length - 1: a single part gives 0 and takes the named-size branch, and
            // two parts give 1 and take the width-and-height branch.
            switch (values.Length - 1)
            {
                case 0: //PageSize
                    PageSize pageSize = PageSizes.GetPageSize(values[0]);
                    // If GetPageSize does not return a size for the name, both keys stay unset.
                    if (pageSize != null)
                    {
                        properties.SetValue(category + "Width", pageSize.Width);
                        properties.SetValue(category + "Height", pageSize.Height);
                    }
                    break;
                case 1: //Size
                    properties.SetValue(category + "Width", Converter.ToPoints(values[0]));
                    properties.SetValue(category + "Height", Converter.ToPoints(values[1]));
                    break;
            }
        }

        /// <summary>
        /// Dotted-attribute pass for a page size. With category P and path P, the attribute P.Width
        /// is stored under key P.Width. Each key is written only when its attribute exists, so
        /// values from the shorthand survive, and the Letter sizes serve only as GetAttribute
        /// fallbacks.
        /// </summary>
        private void LoadPageSize(string category, string path, PropertyCollection properties)
        {
            category = category + ".";
            // An empty path means the attributes sit unprefixed on a child element, so no dot is
            // added.
            if (path.Length > 0)
                path = path + ".";

            if (ContainsAttribute(path + "Width"))
                properties.SetValue(category + "Width", GetAttribute(path + "Width", PageSizes.Letter.Width));

            if (ContainsAttribute(path + "Height"))
                properties.SetValue(category + "Height", GetAttribute(path + "Height", PageSizes.Letter.Height));
        }

        /// <summary>
        /// Owner and User fall back to their current values, so absent attributes leave the
        /// passwords unchanged.
        /// </summary>
        private void LoadPassword(IPassword password)
        {
            password.Owner = GetAttribute("Owner", password.Owner);
            password.User = GetAttribute("User", password.User);
        }

        /// <summary>
        /// Builds path geometry from child commands in document order, so MoveTo, LineTo, CurveTo
        /// and ClosePath must appear in the order they are meant to be drawn. Pen and brush go
        /// through the three property passes.
        /// </summary>
        private void LoadPath(IPath path)
        {
            PropertyCollection properties = new PropertyCollection();
            LoadPen("Pen", properties, Converter.Split(GetAttribute("Pen", (string)null)));
            LoadPen("Pen", "Pen", properties);
            LoadBrush("Brush", properties, Converter.Split(GetAttribute("Brush", (string)null)));
            LoadBrush("Brush", "Brush", properties);

            if (!_reader.IsEmptyElement)
            {
                bool looping = true;
                while (looping)
                {
                    if (!Next())
                        return;

                    if (_pathSymbols.ContainsKey(_reader.Name))
                    {
                        short element = _pathSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                switch (element)
                                {
                                    case 2: //Pen
                                        LoadPen("Pen", "", properties);
                                        break;
                                    case 3: //Brush
                                        LoadBrush("Brush", "", properties);
                                        break;
                                    // Missing X or Y default to 0, so a bare MoveTo element moves
                                    // to the origin (0, 0).
                                    case 4: //MoveTo
                                        float moveToX = GetAttribute("X", 0f);
                                        float moveToY = GetAttribute("Y", 0f);
                                        path.MoveTo(moveToX, moveToY);
                                        break;
                                    case 5: //LineTo
                                        float lineToX = GetAttribute("X", 0f);
                                        float lineToY = GetAttribute("Y", 0f);
                                        path.LineTo(lineToX, lineToY);
                                        break;
                                    // CurveTo takes three points, X1/Y1 through X3/Y3, and each
                                    // coordinate defaults to 0 when absent.
                                    case 6: //CurveTo
                                        float curveToX1 = GetAttribute("X1", 0f);
                                        float curveToY1 = GetAttribute("Y1", 0f);
                                        float curveToX2 = GetAttribute("X2", 0f);
                                        float curveToY2 = GetAttribute("Y2", 0f);
                                        float curveToX3 = GetAttribute("X3", 0f);
                                        float curveToY3 = GetAttribute("Y3", 0f);
                                        path.CurveTo(curveToX1, curveToY1, curveToX2, curveToY2, curveToX3, curveToY3);
                                        break;
                                    case 7: //ClosePath
                                        path.ClosePath();
                                        break;
                                }
                                break;
                            case XmlNodeType.EndElement:
                                if (element == 1)
                                {
                                    looping = false;
                                }
                                break;
                        }
                    }
                }
            }

            // Pen and brush are assigned whatever GetPen and GetBrush return, with no null check,
            // unlike the frames in LoadPage.
            path.Pen = GetPen("Pen", properties);
            path.Brush = GetBrush("Brush", properties);
        }

        /// <summary>
        /// Reads a container of pattern definitions and hands each recognised child to its pattern
        /// loader. It returns on the closing tag that maps to code 1, or when Next reports no more
        /// nodes.
        /// </summary>
        private void LoadPatterns()
        {
            if (_reader.IsEmptyElement)
                return;

            while (true)
            {
                if (!Next())
                    return;

                if (_patternsSymbols.ContainsKey(_reader.Name))
                {
                    short element = _patternsSymbols[_reader.Name];
                    switch (_reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (element)
                            {
                                case 2: //TextPattern
                                    LoadTextPattern();
                                    break;
                                case 3: //TablePattern
                                    LoadTablePattern();
                                    break;
                                case 4: //GridPattern
                                    LoadGridPattern();
                                    break;
                                case 5: //FlowPattern
                                    LoadFlowPattern();
                                    break;
                                case 6: //ListPattern
                                    LoadListPattern();
                                    break;
                                case 7: //TreePattern
                                    LoadTreePattern();
                                    break;
                            }
                            break;
                        case XmlNodeType.EndElement:
                            if (element == 1)
                            {
                                return;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads one named pen definition and registers it in _linkedPens under its Id. Shorthand
        /// values of the form #Id and Reference attributes read later can then resolve to it.
        /// </summary>
        private void LoadPen()
        {
            string linkId = GetAttribute("Id", (string)null);
            // A missing, empty or already registered Id throws ArgumentException naming Id, so
            // each id maps to at most one pen.
            if (String.IsNullOrEmpty(linkId) || _linkedPens.ContainsKey(linkId))
                throw new ArgumentException("Id");

            PropertyCollection properties = new PropertyCollection();
            // The definition's attributes are unprefixed, so an empty path is used. This overload
            // reads only attributes and does not move the reader.
            LoadPen("Pen", "", properties);

            Pen pen = GetPen("Pen", properties);
            // The id is registered only when GetPen returns a pen. Otherwise a later Reference
            // naming it sets nothing, and a shorthand #Id value falls through to Color.Parse.
            if (pen != null)
                _linkedPens.Add(linkId, pen);
        }

        /// <summary>
        /// Reads the positional pen shorthand in the order colour, width, style, cap, join, miter
        /// limit, sealed, stopping after the last part given. For example, with category Pen and
        /// three parts, it sets Pen.Color, Pen.Width and Pen.Style.
        /// </summary>
        private void LoadPen(string category, PropertyCollection properties, string[] values)
        {
            if (values == null)
                return;

            int length = values.Length;
            if (length == 0)
                return;

            category = category + ".";
            string val = values[0];
            // A first part that starts with # and names a registered pen stores only the Id key,
            // and any further parts are ignored. A # value with no registered pen falls through
            // and is parsed as a colour.
            if (val[0] == '#')
            {
                string linkId = val.Substring(1);
                if (_linkedPens.ContainsKey(linkId))
                {
                    properties.SetValue(category + "Id", linkId);
                    return;
                }
            }

            properties.SetValue(category + "Color", Color.Parse(val));
            if (length == 1)
                return;

            // Width goes through Converter.ToPoints, while MiterLimit below is parsed as a plain
            // number with Converter.NumberFormatInfo and no unit conversion.
            properties.SetValue(category + "Width", Converter.ToPoints(values[1]));
            if (length == 2)
                return;

            // Style, Cap, Join and Sealed are stored as the raw strings.
            properties.SetValue(category + "Style", values[2]);
            // Enum.IsDefined is case-sensitive. A fourth part that is not an exact LineCap name
            // stops parsing before Cap, so Join, MiterLimit and Sealed in the same value are
            // dropped as well. For example, with four parts whose fourth is not a cap name, only
            // Color, Width and Style are set.
            if (length == 3 || !Enum.IsDefined(typeof(LineCap), values[3]))
                return;

            properties.SetValue(category + "Cap", values[3]);
            if (length == 4)
                return;

            properties.SetValue(category + "Join", values[4]);
            if (length == 5)
                return;

            properties.SetValue(category + "MiterLimit", Convert.ToSingle(values[5], Converter.NumberFormatInfo));
            if (length == 6)
                return;

            // Parts after the seventh are ignored.
            properties.SetValue(category + "Sealed", values[6]);
        }

        /// <summary>
        /// Dotted-attribute and child-element pass for a pen. Path Pen reads Pen.Color, Pen.Width
        /// and so on from the shape element, while an empty path reads Color, Width and so on from
        /// a Pen child. Both land under the same category keys.
        /// </summary>
        private void LoadPen(string category, string path, PropertyCollection properties)
        {
            category = category + ".";
            // Once an Id key is stored, all detail attributes and later Pen children are ignored,
            // so a pen reference from the shorthand or an earlier Reference takes precedence.
            if (!properties.ContainsKey(category + "Id"))
            {
                if (path.Length > 0)
                    path = path + ".";

                string val = GetAttribute(path + "Reference", (string)null);
                if (val != null)
                {
                    // The first character of Reference is dropped without checking what it is. A
                    // Reference naming an unregistered pen still returns here, so the remaining
                    // attributes of this element are not read.
                    string linkId = val.Substring(1);

                    if (_linkedPens.ContainsKey(linkId))
                    {
                        properties.SetValue(category + "Id", linkId);
                    }
                    return;
                }

                // Each GetAttribute call runs only after ContainsAttribute found the attribute, so
                // keys not named in the markup keep the values from the shorthand pass.
                if (ContainsAttribute(path + "Color"))
                    properties.SetValue(category + "Color", GetAttribute(path + "Color", Colors.Black));

                if (ContainsAttribute(path + "Width"))
                    properties.SetValue(category + "Width", GetAttribute(path + "Width", 1f));

                if (ContainsAttribute(path + "Style"))
                    properties.SetValue(category + "Style", GetAttribute(path + "Style", "Solid"));

                if (ContainsAttribute(path + "Cap"))
                    properties.SetValue(category + "Cap", GetAttribute(path + "Cap", "Flat"));

                if (ContainsAttribute(path + "Join"))
                    properties.SetValue(category + "Join", GetAttribute(path + "Join", "Miter"));

                if (ContainsAttribute(path + "MiterLimit"))
                    properties.SetValue(category + "MiterLimit", GetAttribute(path + "MiterLimit", 10f));

                if (ContainsAttribute(path + "Sealed"))
                    properties.SetValue(category + "Sealed", GetAttribute(path + "Sealed", false));
            }
        }

        /// <summary>
        /// Reads a container of named pen definitions, passing each Pen child to LoadPen. It
        /// returns on the closing tag that maps to code 1, or when Next reports no more nodes.
        /// </summary>
        private void LoadPens()
        {
            if (_reader.IsEmptyElement)
                return;

            while (true)
            {
                if (!Next())
                    return;

                if (_pensSymbols.ContainsKey(_reader.Name))
                {
                    short element = _pensSymbols[_reader.Name];
                    switch (_reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (element)
                            {
                                case 2: //Pen
                                    LoadPen();
                                    break;
                            }
                            break;
                        case XmlNodeType.EndElement:
                            if (element == 1)
                            {
                                return;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Each permission flag keeps its current value when its attribute is absent.
        /// </summary>
        private void LoadPermissions(IPermissions permissions)
        {
            permissions.Add = GetAttribute("Add", permissions.Add);
            permissions.Copy = GetAttribute("Copy", permissions.Copy);
            permissions.Modify = GetAttribute("Modify", permissions.Modify);
            permissions.Print = GetAttribute("Print", permissions.Print);
        }

        /// <summary>
        /// Geometry attributes default to 0 rather than to the pie's current values, so a pie
        /// element that omits one sets it to 0. Pen and brush follow the three passes and, as in
        /// LoadPath, are assigned without a null check.
        /// </summary>
        private void LoadPie(IPie pie)
        {
            pie.X = GetAttribute("X", 0f);
            pie.Y = GetAttribute("Y", 0f);
            pie.Width = GetAttribute("Width", 0f);
            pie.Height = GetAttribute("Height", 0f);
            pie.StartAngle = GetAttribute("StartAngle", 0f);
            pie.EndAngle = GetAttribute("EndAngle", 0f);
            pie.Angle = GetAttribute("Angle", 0f);

            PropertyCollection properties = new PropertyCollection();
            LoadPen("Pen", properties, Converter.Split(GetAttribute("Pen", (string)null)));
            LoadPen("Pen", "Pen", properties);
            LoadBrush("Brush", properties, Converter.Split(GetAttribute("Brush", (string)null)));
            LoadBrush("Brush", "Brush", properties);

            if (!_reader.IsEmptyElement)
            {
                bool looping = true;
                while (looping)
                {
                    if (!Next())
                        return;

                    if (_pieSymbols.ContainsKey(_reader.Name))
                    {
                        short element = _pieSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                switch (element)
                                {
                                    case 2: //Pen
                                        LoadPen("Pen", "", properties);
                                        break;
                                    case 3: //Brush
                                        LoadBrush("Brush", "", properties);
                                        break;
                                }
                                break;
                            case XmlNodeType.EndElement:
                                if (element == 1)
                                {
                                    looping = false;
                                }
                                break;
                        }
                    }
                }
            }

            pie.Pen = GetPen("Pen", properties);
            pie.Brush = GetBrush("Brush", properties);
        }

        /// <summary>
        /// Needs at least two parts, X then Y, each converted with Converter.ToPoints. A single
        /// part sets nothing, and parts after the second are ignored.
        /// </summary>
        private static void LoadPoint(string category, PropertyCollection properties, string[] values)
        {
            if (values == null || values.Length < 2)
                return;

            category = category + ".";
            properties.SetValue(category + "X", Converter.ToPoints(values[0]));
            properties.SetValue(category + "Y", Converter.ToPoints(values[1]));
        }

        /// <summary>
        /// Unlike the pen pass, both keys are always written. An absent attribute falls back to the
        /// value already stored, or to 0, so afterwards category.X and category.Y exist even if the
        /// markup never named them.
        /// </summary>
        private void LoadPoint(string category, string path, PropertyCollection properties)
        {
            category = category + ".";
            if (path.Length > 0)
                path = path + ".";

            properties.SetValue(category + "X", GetAttribute(path + "X", properties.GetValue(category + "X", 0f)));
            properties.SetValue(category + "Y", GetAttribute(path + "Y", properties.GetValue(category + "Y", 0f)));
        }

        /// <summary>
        /// Points come from a single attribute parsed by PointCollection.Parse and are set only
        /// when it returns a collection. Pen and brush then go through the three passes.
        /// </summary>
        private void LoadPolygon(IPolygon polygon)
        {
            PointCollection points = PointCollection.Parse(GetAttribute("Points", (string)null));
            if (points != null)
                polygon.Points = points.ToArray();

            PropertyCollection properties = new PropertyCollection();

            LoadPen("Pen", properties, Converter.Split(GetAttribute("Pen", (string)null)));
            LoadPen("Pen", "Pen", properties);
            LoadBrush("Brush", properties, Converter.Split(GetAttribute("Brush", (string)null)));
            LoadBrush("Brush", "Brush", properties);

            if (!_reader.IsEmptyElement)
            {
                bool looping = true;
                while (looping)
                {
                    if (!Next())
                        return;

                    if (_polygonSymbols.ContainsKey(_reader.Name))
                    {
                        short element = _polygonSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                switch (element)
                                {
                                    case 2: //Pen
                                        LoadPen("Pen", "", properties);
                                        break;
                                    case 3: //Brush
                                        LoadBrush("Brush", "", properties);
                                        break;
                                }
                                break;
                            case XmlNodeType.EndElement:
                                if (element == 1)
                                {
                                    looping = false;
                                }
                                break;
                        }
                    }
                }
            }

            polygon.Pen = GetPen("Pen", properties);
            polygon.Brush = GetBrush("Brush", properties);
        }

        /// <summary>
        /// Reads points the same way as LoadPolygon but no brush. The pen comes from the Pen
        /// shorthand attribute and from Pen child elements; no dotted Pen.* attributes are read on
        /// this element.
        /// </summary>
        private void LoadPolyline(IPolyline polyline)
        {
            PointCollection points = PointCollection.Parse(GetAttribute("Points", (string)null));
            if (points != null)
                polyline.Points = points.ToArray();

            PropertyCollection properties = new PropertyCollection();
            LoadPen("Pen", properties, Converter.Split(GetAttribute("Pen", (string)null)));

            if (!_reader.IsEmptyElement)
            {
                bool looping = true;
                while (looping)
                {
                    if (!Next())
                        return;

                    if (_polylineSymbols.ContainsKey(_reader.Name))
                    {
                        short element = _polylineSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                switch (element)
                                {
                                    case 2: //Pen
                                        LoadPen("Pen", "", properties);
                                        break;
                                }
                                break;
                            case XmlNodeType.EndElement:
                                if (element == 1)
                                {
                                    looping = false;
                                }
                                break;
                        }
                    }
                }
            }

            polyline.Pen = GetPen("Pen", properties);
        }

        /// <summary>
        /// Dispatches PDF, XPS and Printing children to the overload that matches the declared type
        /// of each property, so preferences.PDF, XPS and Printing each reach their own loader.
        /// </summary>
        private void LoadPreferences(IPreferences preferences)
        {
            if (_reader.IsEmptyElement)
                return;

            while (true)
            {
                if (!Next())
                    return;

                if (_preferencesSymbols.ContainsKey(_reader.Name))
                {
                    short element = _preferencesSymbols[_reader.Name];
                    switch (_reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (element)
                            {
                                case 2: //PDF
                                    LoadPreferences(preferences.PDF);
                                    break;
                                case 3: //XPS
                                    LoadPreferences(preferences.XPS);
                                    break;
                                case 4: //Printing
                                    LoadPreferences(preferences.Printing);
                                    break;
                            }
                            break;
                        case XmlNodeType.EndElement:
                            if (element == 1)
                            {
                                return;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Each recognised child loads into the object returned by the matching property of
        /// preferences, rather than into a new object.
        /// </summary>
        private void LoadPreferences(IPdfPreferences preferences)
        {
            if (_reader.IsEmptyElement)
                return;

            while (true)
            {
                if (!Next())
                    return;

                if (_pdfSymbols.ContainsKey(_reader.Name))
                {
                    short element = _pdfSymbols[_reader.Name];
                    switch (_reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (element)
                            {
                                case 2: //Info
                                    LoadInfo(preferences.Info);
                                    break;
                                case 3: //Viewer
                                    LoadViewer(preferences.Viewer);
                                    break;
                                case 4: //Encryptor
                                    LoadEncryptor(preferences.Encryptor);
                                    break;
                            }
                            break;
                        case XmlNodeType.EndElement:
                            if (element == 1)
                            {
                                return;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Only an Info child is dispatched here; other names are passed over.
        /// </summary>
        private void LoadPreferences(IXpsPreferences preferences)
        {
            if (_reader.IsEmptyElement)
                return;

            while (true)
            {
                if (!Next())
                    return;

                if (_xpsSymbols.ContainsKey(_reader.Name))
                {
                    short element = _xpsSymbols[_reader.Name];
                    switch (_reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (element)
                            {
                                case 2: //Info
                                    LoadInfo(preferences.Info);
                                    break;
                            }
                            break;
                        case XmlNodeType.EndElement:
                            if (element == 1)
                            {
                                return;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Printing preferences come from attributes only, and this overload does not step through
        /// children. An absent PaperSize or PaperOrientation yields the name Default, and any name
        /// Enum.Parse does not find throws ArgumentException.
        /// </summary>
        private void LoadPreferences(IPrintPreferences preferences)
        {
            preferences.PaperSize = (PaperSize)Enum.Parse(typeof(PaperSize), GetAttribute("PaperSize", "Default"));
            preferences.PaperOrientation = (PaperOrientation)Enum.Parse(typeof(PaperOrientation), GetAttribute("PaperOrientation", "Default"));
            preferences.FitToMargins = GetAttribute("FitToMargins", preferences.FitToMargins);
        }

        /// <summary>
        /// Needs four parts in the order X, Y, Width, Height, each run through Converter.ToPoints.
        /// Fewer than four set nothing, and extra parts are ignored.
        /// </summary>
        private static void LoadRectangle(string category, PropertyCollection properties, string[] values)
        {
            if (values == null || values.Length < 4)
                return;

            category = category + ".";
            properties.SetValue(category + "X", Converter.ToPoints(values[0]));
            properties.SetValue(category + "Y", Converter.ToPoints(values[1]));
            properties.SetValue(category + "Width", Converter.ToPoints(values[2]));
            properties.SetValue(category + "Height", Converter.ToPoints(values[3]));
        }

        /// <summary>
        /// Writes all four keys every time, keeping the stored value, or 0, for any attribute that
        /// is absent, in the same way as LoadPoint.
        /// </summary>
        private void LoadRectangle(string category, string path, PropertyCollection properties)
        {
            category = category + ".";
            if (path.Length > 0)
                path = path + ".";

            properties.SetValue(category + "X", GetAttribute(path + "X", properties.GetValue(category + "X", 0f)));
            properties.SetValue(category + "Y", GetAttribute(path + "Y", properties.GetValue(category + "Y", 0f)));
            properties.SetValue(category + "Width", GetAttribute(path + "Width", properties.GetValue(category + "Width", 0f)));
            properties.SetValue(category + "Height", GetAttribute(path + "Height", properties.GetValue(category + "Height", 0f)));
        }

        /// <summary>
        /// TransparentColor is applied only when present, as the raw string, and Alpha and Stretch
        /// keep their current values when absent. Margins use the three passes and replace the
        /// image's margins only when GetMargins returns one.
        /// </summary>
        private void LoadQuickImage(IQuickImage image)
        {
            string transparentColor = GetAttribute("TransparentColor", (string)null);
            if (transparentColor != null)
                image.SetTransparentColor(transparentColor);

            image.Alpha = GetAttribute("Alpha", image.Alpha);
            image.Stretch = GetAttribute("Stretch", image.Stretch);

            PropertyCollection properties = new PropertyCollection();

            LoadMargins("Margins", properties, Converter.Split(GetAttribute("Margins", (string)null)));
            LoadMargins("Margins", "Margins", properties);

            //reading children
            if (!_reader.IsEmptyElement)
            {
                bool looping = true;
                while (looping)
                {
                    if (!Next())
                        return;

                    if (_quickImageSymbols.ContainsKey(_reader.Name))
                    {
                        short element = _quickImageSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                switch (element)
                                {
                                    case 2: //Margins
                                        LoadMargins("Margins", "", properties);
                                        break;
                                }
                                break;
                            case XmlNodeType.EndElement:
                                if (element == 1)
                                {
                                    looping = false;
                                }
                                break;
                        }
                    }
                }
            }

            Margins margin = GetMargins("Margins", properties);
            if (margin != null)
                image.Margins = margin;
        }

        /// <summary>
        /// Reads the list flags, then font, brush and margins through the three passes. One item is
        /// added per Item child, in document order, so the order in the markup becomes the list
        /// order.
        /// </summary>
        private void LoadQuickList(IQuickList list)
        {
            PropertyCollection properties = new PropertyCollection();

            list.Numbered = GetAttribute("Numbered", list.Numbered);
            list.Interval = GetAttribute("Interval", list.Interval);
            list.KeepSolid = GetAttribute("KeepSolid", list.KeepSolid);

            LoadFont("Font", properties, Converter.Split(GetAttribute("Font", (string)null)));
            LoadFont("Font", "Font", properties);
            LoadBrush("Brush", properties, Converter.Split(GetAttribute("Brush", (string)null)));
            LoadBrush("Brush", "Brush", properties);
            LoadMargins("Margins", properties, Converter.Split(GetAttribute("Margins", (string)null)));
            LoadMargins("Margins", "Margins", properties);


            if (!_reader.IsEmptyElement)
            {
                bool looping = true;
                while (looping)
                {
                    if (!Next())
                        return;

                    if (_quickListSymbols.ContainsKey(_reader.Name))
                    {
                        short element = _quickListSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                switch (element)
                                {
                                    case 2: //Font
                                        LoadFont("Font", "", properties);
                                        break;
                                    case 3: //Brush
                                        LoadBrush("Brush", "", properties);
                                        break;
                                    case 4: //Margins
                                        LoadMargins("Margins", "", properties);
                                        break;
                                    case 5: //Item
                                        // AddItem receives the Content attribute, or null when it
                                        // is absent. LoadQuickListItem then reads the other
                                        // attributes of the same Item element without moving the
                                        // reader.
                                        LoadQuickListItem(list.AddItem(GetAttribute("Content", (string)null)));
                                        break;
                                }
                                break;
                            case XmlNodeType.EndElement:
                                if (element == 1)
                                {
                                    looping = false;
                                }
                                break;
                        }
                    }
                }
            }

            // Font, brush and margins replace the list's values only when their Get call returns
            // one.
            Infragistics.Documents.Graphics.Font font = GetFont("Font", properties);
            Brush brush = GetBrush("Brush", properties);
            Margins margin = GetMargins("Margins", properties);

            if (font != null)
                list.Font = font;

            if (brush != null)
                list.Brush = brush;

            if (margin != null)
                list.Margins = margin;
        }

        /// <summary>
        /// Both flags keep the item's current value when absent. Only attributes are read, so
        /// nothing below the Item element is consumed here.
        /// </summary>
        private void LoadQuickListItem(IQuickListItem item)
        {
            item.KeepSolid = GetAttribute("KeepSolid", item.KeepSolid);
            item.KeepWithNext = GetAttribute("KeepWithNext", item.KeepWithNext);
        }
    }

    #endregion Reader
}
