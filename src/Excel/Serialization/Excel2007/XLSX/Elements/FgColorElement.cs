/*
 * Reads and writes the foreground color of a pattern fill, using ColorElement for the color's own
 * content. Loading is split in two: Load pushes an empty color on the context stack and hands the
 * element to the base class. Once the children are read, OnAfterLoadChildElements sets that color
 * as the pattern fill's foreground. Outside a pattern fill, both loading steps and saving do
 * nothing.
 */
namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
    using System;
    using System.Xml;

    internal class FgColorElement : ColorElement
    {
        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
        {
            PatternFillInfo patternFill = (PatternFillInfo)manager.ContextStack[typeof(PatternFillInfo)];
            if (patternFill != null)
            {
                ColorInfo info = new ColorInfo();
                manager.ContextStack.Push(info);
                base.Load(manager, element, value);
            }
        }

        public const string LocalName = "fgColor";
        protected override void OnAfterLoadChildElements(Excel2007WorkbookSerializationManager manager, ElementDataCache elementCache)
        {
            PatternFillInfo patternFill = (PatternFillInfo)manager.ContextStack[typeof(PatternFillInfo)];
            if (patternFill != null)
            {
                ColorInfo info = (ColorInfo)manager.ContextStack[typeof(ColorInfo)];
                if (info != null)
                {
                    // Only a color found on the stack replaces the fill's foreground; otherwise
                    // its earlier value stays.
                    patternFill.ForegroundColor = info;
                }
            }
        }

        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {
            PatternFillInfo patternFill = (PatternFillInfo)manager.ContextStack[typeof(PatternFillInfo)];
            if (patternFill != null)
            {
                // When the fill has no foreground color, no color content is written.
                if (patternFill.ForegroundColor != null)
                {
                    SaveColorElement(patternFill.ForegroundColor, manager, element, ref value);
                }
            }
        }

        public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/fgColor";
        public override XLSXElementType Type
        {
            get
            {
                return XLSXElementType.fgColor;
            }
        }
    }
}
