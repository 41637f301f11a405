/*
 * Describes the workbook styles part by its content type, its default part name and its
 * relationship type. Its root element is styleSheet, which the base class writes as an empty
 * element on save.
 */
using Microsoft.VisualBasic;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.ContentTypes
{
	internal class WorkbookStylesPart : 
              XLSXContentTypeBase
	{
		public const string ContentTypeValue = "application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml";
		public const string DefaultPartName = "/xl/styles.xml";
		public const string RelationshipTypeValue = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles";

        #region Overrides

		#region ContentType

		public override string ContentType
		{
			get { return ContentTypeValue; }
		}

		#endregion

		#region RelationshipType

		public override string RelationshipType
		{
			get { return RelationshipTypeValue; }
		}

		#endregion

		#region RootElementType

		public override XLSXElementType RootElementType
		{
			get 
			{ 
				return XLSXElementType.styleSheet; 
			}
		}

		#endregion RootElementType
		#endregion
	}
}
