/*
 * Serializes the right side of a cell border by handing the Right entry of a BorderInfo to the
 * shared BorderSideElementBase logic.
 */
using System;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
    internal class RightElement : BorderSideElementBase
    {
        #region Constants

        public const string LocalName = "right";
        public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/right";
        #endregion Constants

        #region Methods

        /// <summary>
        /// Selects which side of the border this element represents.
        /// </summary>
        protected override BorderStyleInfo GetBorderStyleInfo(BorderInfo borderInfo)
        {
            return borderInfo.Right;
        }
        #endregion Methods

        #region Base Overrides

        #region Type

        public override XLSXElementType Type
        {
            get { return XLSXElementType.right; }
        }

        #endregion Type

        #endregion Base Overrides
    }
}
