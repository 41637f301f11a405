/*
 * Writes the run-properties (rPr) element of a rich-text run when saving an XLSX workbook. Save
 * reads the current FormattedString, IWorkbookFont and ColorInfo from the manager's context stack
 * and adds an empty child element for each font attribute that should appear, leaving loading as a
 * no-op.
 */
using System;
using System.Xml;


namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
    internal class RichTextRunPropertiesElement : XLSXElementBase
    {
        #region Constants

        public const string LocalName = "rPr";
        /// <summary>
        /// The qualified name is the SpreadsheetML main namespace followed by "/" and the local
        /// name; other element classes here follow the same pattern.
        /// </summary>
        public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/rPr";
        #endregion Constants

        #region Base Overrides

        #region Type

        public override XLSXElementType Type
        {
            get { return XLSXElementType.rPr; }
        }

        #endregion Type

        #region Load

        /// <summary>
        /// Empty, so loading an rPr element does nothing in this class.
        /// </summary>
        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
        {
        }

        #endregion Load

        #region Save

        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {
            // The FormattedString on the context stack serves only as a guard: without a rich-text
            // run being saved, no children are written.
            FormattedString runData = manager.ContextStack[typeof(FormattedString)] as FormattedString;

            if (null == runData)
                return;

            // If no font is on the context stack, the rPr element is left with no children.
            IWorkbookFont font = (IWorkbookFont)manager.ContextStack[typeof(IWorkbookFont)];

            if (null == font)
                return;

            // A null or empty name such as "" writes no rFont element.
            if (font.Name != null && font.Name.Length > 0)
                AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/rFont");

            //  always add the family element
            AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/family");

            // Only an explicit True writes the element; Default and False both leave it out, and
            // the same holds for italic and strikeout.
            if (font.Bold == ExcelDefaultableBoolean.True)
                AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/b");

            if (font.Italic == ExcelDefaultableBoolean.True)
                AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/i");

            if (font.Strikeout == ExcelDefaultableBoolean.True)
                AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/strike");

            // Color is written only when a ColorInfo is present and not the default one.
            ColorInfo colorInfo = (ColorInfo)manager.ContextStack[typeof(ColorInfo)];

            if (colorInfo != null && !colorInfo.IsDefault)
                AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/color");

            // The size element is added unconditionally, like family.
            AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/sz");

            // Both None and Default count as "no underline," so u is written only for an actual
            // underline style.
            if (font.UnderlineStyle != FontUnderlineStyle.None &&
                font.UnderlineStyle != FontUnderlineStyle.Default)
            {
                AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/u");
            }

            if (font.SuperscriptSubscriptStyle != FontSuperscriptSubscriptStyle.None &&
              font.SuperscriptSubscriptStyle != FontSuperscriptSubscriptStyle.Default)
            {
                // vertAlign is added only for a real superscript or subscript style, not for None
                // or Default.
                AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/vertAlign");
            }
        }

        #endregion Save

        #endregion Base Overrides
    }
}
