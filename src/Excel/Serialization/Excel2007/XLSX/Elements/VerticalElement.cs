/*
 * Ties the vertical inner border side to the shared border-side element logic by returning the
 * Vertical entry of a BorderInfo and reporting its element type as vertical.
 */
using System;
using Infragistics.Excel.Serialization;
using Infragistics.Excel;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	internal class VerticalElement : BorderSideElementBase
	{
		#region Base Overrides

		#region GetBorderStyleInfo
		protected override BorderStyleInfo GetBorderStyleInfo(BorderInfo borderInfo)
		{
			return borderInfo.Vertical;
		} 
		#endregion //GetBorderStyleInfo

		#region Type
		public override XLSXElementType Type
		{
			get
			{
				return XLSXElementType.vertical;
			}
		} 
		#endregion //Type

		#endregion //Base Overrides

		#region Constants

		/// <summary>
		/// new hides same-named constants on the base type, so code naming
		/// VerticalElement.LocalName or VerticalElement.QualifiedName gets these values.
		/// </summary>
		public new const string LocalName = "vertical";
		public new const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/vertical";

		#endregion //Constants
	}
}
