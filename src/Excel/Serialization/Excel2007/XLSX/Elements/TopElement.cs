/*
 * Ties the top border side to the shared border-side element logic by returning the top entry of a
 * BorderInfo and reporting its element type as top.
 */
using System;
using Infragistics.Excel.Serialization;
using Infragistics.Excel;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	internal class TopElement : BorderSideElementBase
	{
		#region Base Overrides

		#region GetBorderStyleInfo
		/// <summary>
		/// This selector and the Type value are the only things this element adds, and
		/// VerticalElement follows the same pattern with its own side.
		/// </summary>
		protected override BorderStyleInfo GetBorderStyleInfo(BorderInfo borderInfo)
		{
			return borderInfo.Top;
		} 
		#endregion //GetBorderStyleInfo

		#region Type
		public override XLSXElementType Type
		{
			get
			{
				return XLSXElementType.top;
			}
		} 
		#endregion //Type

		#endregion //Base Overrides

		#region Constants

		public const string LocalName = "top";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/top";

		#endregion //Constants
	}
}
