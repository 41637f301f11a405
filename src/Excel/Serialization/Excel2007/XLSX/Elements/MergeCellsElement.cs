/*
 * Writes a worksheet's merged cell regions as a SpreadsheetML "mergeCells" element and reads
 * nothing back from it. Save sets the count attribute and adds one empty mergeCell child per
 * region. It then pushes a list of the same regions onto the context stack, in the order of those
 * children.
 */
using System;
using System.Xml;
using Infragistics.Excel;
using Infragistics.Excel.Serialization;
using Infragistics.Excel.Serialization.Excel2007;
using System.Diagnostics;
using System.Collections.Generic;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
    internal class MergeCellsElement : XLSXElementBase
    {
		public const string LocalName				= "mergeCells";
		public const string QualifiedName			= "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;
        private const string CountAttributeName     = "count";

        #region Base class overrides

        #region Type

        public override XLSXElementType Type
        {
            get { return XLSXElementType.mergeCells; }
        }

        #endregion //Type

        #region Load

        /// <summary>
        /// Load only checks the element name in debug builds and reads nothing from the element.
        /// </summary>
        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
        {
            Debug.Assert(XmlElementBase.GetQualifiedName(element) == QualifiedName, "Unexpected element passed to Load");
        }

        #endregion //Load

        #region Save

        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {
            // Without a Worksheet on the context stack, Save adds no attribute or children and
            // pushes nothing.
            Worksheet mergedWorksheet = manager.ContextStack[typeof(Worksheet)] as Worksheet;
            if (mergedWorksheet == null)
                return;

            // The count is written as an unsigned integer. For example, 3 regions give count="3"
            // and three mergeCell children.
            string sCount = XmlElementBase.GetXmlString(mergedWorksheet.MergedCellsRegions.Count, DataType.UInt);
            XmlElementBase.AddAttribute(element, CountAttributeName, sCount);

            List<WorksheetMergedCellsRegion> mergedRegions = new List<WorksheetMergedCellsRegion>(mergedWorksheet.MergedCellsRegions.Count);

            for (int i = 0; i < mergedWorksheet.MergedCellsRegions.Count; i++)
            {
                // Each child is added empty. The region at index i is added to the list at the
                // same step, so the ith mergeCell matches mergedRegions[i].
                XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/mergeCell");
                mergedRegions.Add(mergedWorksheet.MergedCellsRegions[i]);
            }

            // The list is pushed after the children exist and is not popped here, so it stays on
            // the context stack after Save returns.
            ListContext<WorksheetMergedCellsRegion> context = new ListContext<WorksheetMergedCellsRegion>(mergedRegions);
            manager.ContextStack.Push(context);
        }

        #endregion //Save

        #endregion //Base class overrides
    }
}
