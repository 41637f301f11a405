/*
 * Handles the spreadsheetml diagonal border element by plugging into BorderSideElementBase; this
 * class only picks which side of a BorderInfo it works on and which element type it reports.
 */
using System;
using System.Security;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	internal class DiagonalElement : BorderSideElementBase
	{
		public const string LocalName = "diagonal";
		public const string QualifiedName = @"http://schemas.openxmlformats.org/spreadsheetml/2006/main/diagonal";

		#region Base Class Overrides

		/// <summary>
		/// Returns the Diagonal side, so the base class reads or writes the diagonal style for this
		/// element.
		/// </summary>
		protected override BorderStyleInfo GetBorderStyleInfo(BorderInfo borderInfo)
		{
			return borderInfo.Diagonal;
		}

		#endregion Base Class Overrides

		#region Overrides

		#region Type

		public override XLSXElementType Type
		{
			get { return XLSXElementType.diagonal; }
		}

		#endregion Type

		#endregion Overrides

		#region Construction/Destruction

		public DiagonalElement()
		{
		}

		#endregion Construction/Destruction


	}
}
