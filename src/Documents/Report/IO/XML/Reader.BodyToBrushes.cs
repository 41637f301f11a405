#region Using directives

using System;
using System.Xml;

#if !INFRAGISTICS_OSS
using Infragistics.Shared;
#endif
using Infragistics.Documents.Report;
using Infragistics.Documents.Report.Section;
using Infragistics.Documents.Report.Table;
using Infragistics.Documents.Report.Text;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Utils;

#endregion // Using directives

namespace Infragistics.Documents.Report.IO.XML
{
    using Image = Infragistics.Documents.Graphics.Image;
    #region Reader

	internal partial class Reader
	{
        #region Methods

        private void LoadBody()
        {
            if (_container == null)
                return;

            if (_reader.IsEmptyElement)
                return;

            while (Next())
            {
                if (_bodySymbols.ContainsKey(_reader.Name))
                {
                    short symbol = _bodySymbols[_reader.Name];
                    switch (_reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (symbol)
                            {
                                case 2:
                                    LoadText(_container.AddText());
                                    break;
                                case 3:
                                    {
                                        string source = GetAttribute("Source", (string)null);
                                        ImageConverter converter = LoadImageConverter(Converter.Split(GetAttribute("Converter", (string)null)));
                                        ImageCompressor compressor = LoadImageCompressor(Converter.Split(GetAttribute("Compressor", (string)null)));
                                        Image image = GetImage(source, converter, compressor);
                                        LoadImage(_container.AddImage(image));
                                        break;
                                    }
                                case 4:
                                    LoadMetafile(_container.AddMetafile(GetMetafile(GetAttribute("Source", (string)null))));
                                    break;
                                case 5:
                                    LoadRule(_container.AddRule());
                                    break;
                                case 6:
                                    LoadGap(_container.AddGap());
                                    break;
                                case 7:
                                    LoadGroup(_container.AddGroup());
                                    break;
                                case 8:
                                    LoadChain(_container.AddChain());
                                    break;
                                case 9:
                                    LoadBand(_container.AddBand());
                                    break;
                                case 10:
                                    LoadTable(_container.AddTable());
                                    break;
                                case 11:
                                    LoadGrid(_container.AddGrid());
                                    break;
                                case 12:
                                    LoadFlow(_container.AddFlow());
                                    break;
                                case 13:
                                    LoadList(_container.AddList());
                                    break;
                                case 14:
                                    LoadTree(_container.AddTree());
                                    break;
                                case 15:
                                    LoadSite(_container.AddSite());
                                    break;
                                case 16:
                                    LoadCanvas(_container.AddCanvas());
                                    break;
                                case 17:
                                    LoadRotator(_container.AddRotator());
                                    break;
                                case 18:
                                    LoadContainer(_container.AddContainer(GetAttribute("Name", (string)null)));
                                    break;
                                case 19:
                                    LoadCondition(_container.AddCondition(_containers[GetAttribute("Container", (string)null)], GetAttribute("Fit", false)));
                                    break;
                                case 20:
                                    LoadStretcher(_container.AddStretcher());
                                    break;
                                case 21:
                                    _container.AddPageBreak();
                                    break;
                                case 22:
                                    LoadTOC(_container.AddTOC());
                                    break;
                                case 23:
                                    LoadIndex(_container.AddIndex());
                                    break;
                            }
                            break;
                        case XmlNodeType.EndElement:
                            switch (symbol)
                            {
                                case 1:
                                    return;
                            }
                            break;
                    }
                }
            }
        }

        private void LoadBoldText(IText text, Style style, Hyperlink hyperlink)
        {
            Font font = style.Font;
            Brush brush = style.Brush;
            style = GetStyle(GetFont(font.Name, font.Size, font.Style | FontStyle.Bold, null), brush);
            if (_reader.IsEmptyElement)
                return;

            while (_reader.EOF == false)
            {
                _reader.Read();
                switch (_reader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (_boldTextSymbols.ContainsKey(_reader.Name))
                        {
                            short symbol = _boldTextSymbols[_reader.Name];
                            switch (symbol)
                            {
                                case 2:
                                    LoadItalicText(text, style, hyperlink);
                                    break;
                                case 3:
                                    LoadUnderlinedText(text, style, hyperlink);
                                    break;
                                case 4:
                                    LoadAllCapsText(text, style, hyperlink);
                                    break;
                                case 5:
                                    LoadSmallCapsText(text, style, hyperlink);
                                    break;
                                case 6:
                                    LoadTextInjector(text, style, hyperlink);
                                    break;
                            }
                        }
                        break;
                    case XmlNodeType.Text:
                    case XmlNodeType.Whitespace:
                        text.AddContent(_reader.Value, style, hyperlink);
                        break;
                    case XmlNodeType.EndElement:
                        if (_boldTextSymbols.ContainsKey(_reader.Name) && _boldTextSymbols[_reader.Name] == 1)
                            return;
                        break;
                }
            }
        }

        private void LoadBookmarks()
        {
            if (_reader.IsEmptyElement)
                return;

            while (Next())
            {
                if (_bookmarksSymbols.ContainsKey(_reader.Name))
                {
                    short symbol = _bookmarksSymbols[_reader.Name];
                    switch (_reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            if (symbol == 2)
                                _report.Bookmarks.AddLevel(GetAttribute("Opened", false));
                            break;
                        case XmlNodeType.EndElement:
                            if (symbol == 1)
                                return;
                            break;
                    }
                }
            }
        }

        private void LoadBorder(string category, PropertyCollection properties, string[] values)
        {
            LoadPen(category, properties, values);
        }

        private void LoadBorder(string category, string path, PropertyCollection properties)
        {
            LoadPen(category, path, properties);
        }

        private void LoadBorders(string category, PropertyCollection properties, string[] values)
        {
            if (values == null || values.Length == 0)
                return;

            category += ".";
            LoadBorder(category + "Left", properties, values);
            LoadBorder(category + "Right", properties, values);
            LoadBorder(category + "Top", properties, values);
            LoadBorder(category + "Bottom", properties, values);

            if (values.Length == 4)
                LoadCorners(category + "Corners", properties, values);
        }

        private void LoadBorders(string category, string path, PropertyCollection properties)
        {
            category += ".";
            LoadBorder(category + "Left", path, properties);
            LoadBorder(category + "Right", path, properties);
            LoadBorder(category + "Top", path, properties);
            LoadBorder(category + "Bottom", path, properties);
            if (path.Length > 0)
                path += ".";
            LoadHorizontalBorders(category, properties, Converter.Split(GetAttribute(path + "Horizontal", (string)null)));
            LoadHorizontalBorders(category, path + "Horizontal", properties);
            LoadVerticalBorders(category, properties, Converter.Split(GetAttribute(path + "Vertical", (string)null)));
            LoadVerticalBorders(category, path + "Vertical", properties);
            LoadBorder(category + "Left", properties, Converter.Split(GetAttribute(path + "Left", (string)null)));
            LoadBorder(category + "Left", path + "Left", properties);
            LoadBorder(category + "Right", properties, Converter.Split(GetAttribute(path + "Right", (string)null)));
            LoadBorder(category + "Right", path + "Right", properties);
            LoadBorder(category + "Top", properties, Converter.Split(GetAttribute(path + "Top", (string)null)));
            LoadBorder(category + "Top", path + "Top", properties);
            LoadBorder(category + "Bottom", properties, Converter.Split(GetAttribute(path + "Bottom", (string)null)));
            LoadBorder(category + "Bottom", path + "Bottom", properties);
            LoadCorners(category + "Corners", properties, Converter.Split(GetAttribute(path + "Corners", (string)null)));
            LoadCorners(category + "Corners", path + "Corners", properties);
            if (_reader.IsEmptyElement == false && path.Length == 0)
                while (Next())
                {
                    if (_bordersSymbols.ContainsKey(_reader.Name))
                    {
                        short symbol = _bordersSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                switch (symbol)
                                {
                                    case 2:
                                        LoadHorizontalBorders(category, path, properties);
                                        break;
                                    case 3:
                                        LoadVerticalBorders(category, path, properties);
                                        break;
                                    case 4:
                                        LoadBorder(category + "Left", path, properties);
                                        break;
                                    case 5:
                                        LoadBorder(category + "Right", path, properties);
                                        break;
                                    case 6:
                                        LoadBorder(category + "Top", path, properties);
                                        break;
                                    case 7:
                                        LoadBorder(category + "Bottom", path, properties);
                                        break;
                                    case 8:
                                        LoadCorners(category + "Corners", path, properties);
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

        private void LoadBrush()
        {
            string id = GetAttribute("Id", (string)null);
            if (id == null || id.Length == 0 || _linkedBrushes.ContainsKey(id))
                throw new ArgumentException("Id");
            PropertyCollection properties = new PropertyCollection();
            LoadBrush("Brush", "", properties);
            Brush brush = GetBrush("Brush", properties);
            if (brush != null)
                _linkedBrushes.Add(id, brush);
        }

        private void LoadBrush(string category, PropertyCollection properties, string[] values)
        {
            if (values == null)
                return;
            category += ".";
            switch (values.Length)
            {
                case 2:
                    {
                        string value = values[0];
                        if (value[0] == '#')
                        {
                            string id = value.Substring(1);
                            if (_linkedBrushes.ContainsKey(id))
                            {
                                properties.SetValue(category + "Id", id);
                                return;
                            }
                        }
                        properties.SetValue(category + "Type", BrushType.SolidColor.ToString());
                        properties.SetValue(category + "Color", Color.Parse(value));
                        properties.SetValue(category + "Sealed", values[1]);
                        break;
                    }
                case 3:
                    properties.SetValue(category + "Type", BrushType.LinearGradient.ToString());
                    properties.SetValue(category + "StartColor", Color.Parse(values[0]));
                    properties.SetValue(category + "EndColor", Color.Parse(values[1]));
                    properties.SetValue(category + "Sealed", values[2]);
                    break;
                case 4:
                    if (Enum.IsDefined(typeof(HatchStyle), values[0]))
                    {
                        properties.SetValue(category + "Type", BrushType.Hatch.ToString());
                        properties.SetValue(category + "Style", values[0]);
                        properties.SetValue(category + "ForeColor", Color.Parse(values[1]));
                        properties.SetValue(category + "BackColor", Color.Parse(values[2]));
                        properties.SetValue(category + "Sealed", values[3]);
                    }
                    else
                    {
                        properties.SetValue(category + "Type", BrushType.LinearGradient.ToString());
                        properties.SetValue(category + "StartColor", Color.Parse(values[0]));
                        properties.SetValue(category + "EndColor", Color.Parse(values[1]));
                        properties.SetValue(category + "Angle", Convert.ToSingle(values[2], Converter.NumberFormatInfo));
                        properties.SetValue(category + "Sealed", values[3]);
                    }
                    break;
            }
        }

        private void LoadBrush(string category, string path, PropertyCollection properties)
        {
            category += ".";
            if (path.Length > 0)
                path += ".";
            if (properties.ContainsKey(category + "Id") == false)
            {
                string id = GetAttribute(path + "Reference", (string)null);
                if (id != null)
                {
                    id = id.Substring(1);
                    if (_linkedBrushes.ContainsKey(id))
                        properties.SetValue(category + "Id", id);
                }
                else
                {
                    string type = GetAttribute(path + "Type", properties.GetValue(category + "Type", BrushType.SolidColor.ToString()));
                    if (type == BrushType.SolidColor.ToString() && ContainsAttribute(path + "Color") == false)
                        return;
                    properties.SetValue(category + "Type", type);
                    BrushType brushType = (BrushType)Enum.Parse(typeof(BrushType), type);
                    switch (brushType)
                    {
                        case BrushType.SolidColor:
                            properties.SetValue(category + "Color", GetAttribute(path + "Color", properties.GetValue(category + "Color", Colors.Black)));
                            properties.SetValue(category + "Sealed", GetAttribute(path + "Sealed", properties.GetValue(category + "Sealed", false)));
                            break;
                        case BrushType.Hatch:
                            properties.SetValue(category + "Style", GetAttribute(path + "Style", properties.GetValue(category + "Style", HatchStyle.Cross.ToString())));
                            properties.SetValue(category + "ForeColor", GetAttribute(path + "ForeColor", properties.GetValue(category + "ForeColor", Colors.Black)));
                            properties.SetValue(category + "BackColor", GetAttribute(path + "BackColor", properties.GetValue(category + "BackColor", Colors.Black)));
                            properties.SetValue(category + "Sealed", GetAttribute(path + "Sealed", properties.GetValue(category + "Sealed", false)));
                            break;
                        case BrushType.LinearGradient:
                            properties.SetValue(category + "StartColor", GetAttribute(path + "StartColor", properties.GetValue(category + "StartColor", Colors.Black)));
                            properties.SetValue(category + "EndColor", GetAttribute(path + "EndColor", properties.GetValue(category + "EndColor", Colors.Black)));
                            properties.SetValue(category + "Angle", GetAttribute(path + "Angle", properties.GetValue(category + "Angle", 0.0f)));
                            properties.SetValue(category + "Sealed", GetAttribute(path + "Sealed", properties.GetValue(category + "Sealed", false)));
                            break;
                        case BrushType.LinearGradientDirect:
                            LoadRectangle(category + "Rectangle", properties, Converter.Split(GetAttribute(path + "Rectangle", (string)null)));
                            LoadRectangle(category + "Rectangle", path + "Rectangle", properties);
                            LoadMatrix(category + "Transform", properties, Converter.Split(GetAttribute(path + "Transform", (string)null)));
                            LoadMatrix(category + "Transform", path + "Transform", properties);
                            properties.SetValue(category + "Sealed", GetAttribute(path + "Sealed", properties.GetValue(category + "Sealed", false)));
                            break;
                        case BrushType.RadialGradient:
                            properties.SetValue(category + "StartColor", GetAttribute(path + "StartColor", properties.GetValue(category + "StartColor", Colors.Black)));
                            properties.SetValue(category + "EndColor", GetAttribute(path + "EndColor", properties.GetValue(category + "EndColor", Colors.Black)));
                            properties.SetValue(category + "Angle", GetAttribute(path + "Angle", properties.GetValue(category + "Angle", 0.0f)));
                            SetPoint(category + "Center", properties, 0.5f, 0.5f);
                            LoadPoint(category + "Center", properties, Converter.Split(GetAttribute(path + "Center", (string)null)));
                            LoadPoint(category + "Center", path + "Center", properties);
                            properties.SetValue(category + "RadiusX", GetAttribute(path + "RadiusX", properties.GetValue(category + "RadiusX", 0.5f)));
                            properties.SetValue(category + "RadiusY", GetAttribute(path + "RadiusY", properties.GetValue(category + "RadiusY", 0.5f)));
                            SetPoint(category + "Focus", properties, 0.5f, 0.5f);
                            LoadPoint(category + "Focus", properties, Converter.Split(GetAttribute(path + "Focus", (string)null)));
                            LoadPoint(category + "Focus", path + "Focus", properties);
                            properties.SetValue(category + "Sealed", GetAttribute(path + "Sealed", properties.GetValue(category + "Sealed", false)));
                            properties.SetValue(category + "Circular", GetAttribute(path + "Circular", properties.GetValue(category + "Circular", false)));
                            break;
                        case BrushType.RadialGradientDirect:
                            SetPoint(category + "Center", properties, 0.5f, 0.5f);
                            LoadPoint(category + "Center", properties, Converter.Split(GetAttribute(path + "Center", (string)null)));
                            LoadPoint(category + "Center", path + "Center", properties);
                            properties.SetValue(category + "RadiusX", GetAttribute(path + "RadiusX", properties.GetValue(category + "RadiusX", 0.5f)));
                            properties.SetValue(category + "RadiusY", GetAttribute(path + "RadiusY", properties.GetValue(category + "RadiusY", 0.5f)));
                            SetPoint(category + "Focus", properties, 0.5f, 0.5f);
                            LoadPoint(category + "Focus", properties, Converter.Split(GetAttribute(path + "Focus", (string)null)));
                            LoadPoint(category + "Focus", path + "Focus", properties);
                            LoadMatrix(category + "Transform", properties, Converter.Split(GetAttribute(path + "Transform", (string)null)));
                            LoadMatrix(category + "Transform", path + "Transform", properties);
                            properties.SetValue(category + "Sealed", GetAttribute(path + "Sealed", properties.GetValue(category + "Sealed", false)));
                            properties.SetValue(category + "Circular", GetAttribute(path + "Circular", properties.GetValue(category + "Circular", false)));
                            break;
                        case BrushType.Texture:
                            properties.SetValue(category + "Source", GetAttribute(path + "Source", properties.GetValue(category + "Source", (string)null)));
                            properties.SetValue(category + "Converter", GetAttribute(path + "Converter", properties.GetValue(category + "Converter", (string)null)));
                            properties.SetValue(category + "Compressor", GetAttribute(path + "Compressor", properties.GetValue(category + "Compressor", (string)null)));
                            properties.SetValue(category + "Angle", GetAttribute(path + "Angle", properties.GetValue(category + "Angle", 0.0f)));
                            properties.SetValue(category + "ScaleX", GetAttribute(path + "ScaleX", properties.GetValue(category + "ScaleX", 1.0f)));
                            properties.SetValue(category + "ScaleY", GetAttribute(path + "ScaleY", properties.GetValue(category + "ScaleY", 1.0f)));
                            properties.SetValue(category + "OffsetX", GetAttribute(path + "OffsetX", properties.GetValue(category + "OffsetX", 0.0f)));
                            properties.SetValue(category + "OffsetY", GetAttribute(path + "OffsetY", properties.GetValue(category + "OffsetY", 0.0f)));
                            properties.SetValue(category + "Sealed", GetAttribute(path + "Sealed", properties.GetValue(category + "Sealed", false)));
                            break;
                        case BrushType.TextureDirect:
                            properties.SetValue(category + "Source", GetAttribute(path + "Source", properties.GetValue(category + "Source", (string)null)));
                            properties.SetValue(category + "Converter", GetAttribute(path + "Converter", properties.GetValue(category + "Converter", (string)null)));
                            properties.SetValue(category + "Compressor", GetAttribute(path + "Compressor", properties.GetValue(category + "Compressor", (string)null)));
                            LoadMatrix(category + "Transform", properties, Converter.Split(GetAttribute(path + "Transform", (string)null)));
                            LoadMatrix(category + "Transform", path + "Transform", properties);
                            properties.SetValue(category + "Sealed", GetAttribute(path + "Sealed", properties.GetValue(category + "Sealed", false)));
                            break;
                    }
                }
            }
            if (_reader.IsEmptyElement == false && path.Length == 0)
                while (Next())
                {
                    if (_brushSymbols.ContainsKey(_reader.Name))
                    {
                        short symbol = _brushSymbols[_reader.Name];
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                switch (symbol)
                                {
                                    case 2:
                                        properties.SetValue(category + "Blend", LoadBlend());
                                        break;
                                    case 3:
                                        LoadPoint(category + "Center", "", properties);
                                        break;
                                    case 4:
                                        LoadPoint(category + "Focus", "", properties);
                                        break;
                                    case 5:
                                        LoadRectangle(category + "Rectangle", "", properties);
                                        break;
                                    case 6:
                                        LoadMatrix(category + "Transform", "", properties);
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

        private void LoadBrushes()
        {
            if (_reader.IsEmptyElement)
                return;

            while (Next())
            {
                if (_brushesSymbols.ContainsKey(_reader.Name))
                {
                    short symbol = _brushesSymbols[_reader.Name];
                    switch (_reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            if (symbol == 2)
                                LoadBrush();
                            break;
                        case XmlNodeType.EndElement:
                            if (symbol == 1)
                                return;
                            break;
                    }
                }
            }
        }

        #endregion // Methods
	}

    #endregion // Reader
}
