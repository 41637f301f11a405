/*
 * Describes the shared string table part by its content type, default part name and relationship
 * type. The base class writes its root element, sst, on save. The workbook part creates this part
 * only when the table holds at least one string.
 */
using Infragistics.IO;
using Infragistics.Excel.Serialization.Excel2007.XLSB;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.ContentTypes
{
   internal class SharedStringTablePart : XLSXContentTypeBase
	{

		public const string ContentTypeValue = "application/vnd.openxmlformats-officedocument.spreadsheetml.sharedStrings+xml";
		public const string DefaultPartName = "/xl/sharedStrings.xml";
		public const string RelationshipTypeValue = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/sharedStrings";
		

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
				return XLSXElementType.sst; 
			}
		}

		#endregion RootElementType

		#endregion Overrides
	}
}
