/*
 * Binds the SpreadsheetML "horizontal" border element to the horizontal side of a BorderInfo. The
 * class only chooses that side and reports its element type, and all other behavior comes from
 * BorderSideElementBase.
 */
using System;
using Infragistics.Excel.Serialization;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
    internal class HorizontalElement : BorderSideElementBase
    {
		public const string LocalName			= "horizontal";
		public const string QualifiedName		= "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;

        #region Base class overrides

        #region GetBorderStyleInfo

        /// <summary>
        /// Returns the Horizontal member of the given BorderInfo. This choice is the only thing
        /// that sets this element apart from the other border-side elements.
        /// </summary>
        protected override BorderStyleInfo GetBorderStyleInfo(BorderInfo borderInfo)
        {
            return borderInfo.Horizontal;
        }

        #endregion //GetBorderStyleInfo

        #region Type

        public override XLSXElementType Type
        {
            get { return XLSXElementType.horizontal; }
        }

        #endregion //Type

        #endregion //Base class overrides
    }
}
