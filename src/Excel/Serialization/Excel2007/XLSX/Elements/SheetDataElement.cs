/*
 * Writes the sheetData element of a worksheet by adding one row child for each row that has data.
 * It then pushes the matching list of rows onto the manager's context stack, so the row children
 * added here line up one-to-one with the list entries. Loading does nothing here.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
    internal class SheetDataElement : XLSXElementBase
    {
        #region Constants

        public const string LocalName = "sheetData";
        public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/sheetData";

        #endregion Constants


        #region Properties

        #region Private/Internal

        #region Type

        public override XLSXElementType Type
        {
            get { return XLSXElementType.sheetData; }

        }

        #endregion
        #endregion
        #endregion

        #region Base Overrides

        #region Load

        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
        {
        }

        #endregion Load

        #region Save

        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {
            // If no Worksheet is on the context stack, nothing is added and no list context is
            // pushed.
            Worksheet worksheet = manager.ContextStack[typeof(Worksheet)] as Worksheet;
            if (worksheet == null)
                return;

            List<WorksheetRow> rows = new List<WorksheetRow>();

            // add the row elements which we will serialize. these will help determine 
            // the row indexes serialized for the rows
            // 
            foreach (WorksheetRow row in worksheet.Rows)
            {
                // Rows without data get no element. For example, if only rows 0, 3 and 7 have
                // data, three row elements are added and the list holds those three rows in that
                // order.
                if (row.HasData)
                {
                    AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/row");
                    rows.Add(row);
                }
            }

            // The list is pushed even when it is empty, so a worksheet with no data rows still
            // gets a context.
            ListContext<WorksheetRow> context = new ListContext<WorksheetRow>(rows);
            // The push comes after all row elements are added, and the list order matches the
            // element order.
            manager.ContextStack.Push(context);
        }

        #endregion Save
        #endregion Base Overrides
    }
}
