/*
 * Represents the bottom side of a border. It fits into BorderSideElementBase by giving the
 * element's name and type, and by choosing the Bottom BorderStyleInfo of the BorderInfo the base
 * class passes in.
 */
using System;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	#region BottomElement Class
	
	internal class BottomElement : BorderSideElementBase
    {
        #region Constants

        public const string LocalName = "bottom";
        public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/bottom";

        #endregion //Constants

		#region Base class overrides

		#region GetBorderStyleInfo

		protected override BorderStyleInfo GetBorderStyleInfo( BorderInfo borderInfo )
		{
			// Returns the Bottom member as it is, with no check or copy, so the base class works
			// on whatever value the BorderInfo holds.
			return borderInfo.Bottom;
		}
		#endregion //GetBorderStyleInfo	
    
		#region Type

		public override XLSXElementType Type { get { return XLSXElementType.bottom; } } 
		#endregion //Type	

		#endregion //Base class overrides
	}

	#endregion //BottomElement Class
}
