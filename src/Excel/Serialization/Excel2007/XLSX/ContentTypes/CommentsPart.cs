/*
 * Describes the worksheet comments part by its content type, its base part name, its relationship
 * type and the comments root element that is written on save.
 */
using Microsoft.VisualBasic;



namespace Infragistics.Excel.Serialization.Excel2007.XLSX.ContentTypes
{
	internal class CommentsPart : XLSXContentTypeBase
	{
		public const string ContentTypeValue = "application/vnd.openxmlformats-officedocument.spreadsheetml.comments+xml";
        public const string BasePartName = "/xl/comments.xml";
		public const string RelationshipTypeValue = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/comments";

		#region Overrides

		public override string ContentType
		{
			get { return ContentTypeValue; }
		}

		public override string RelationshipType
		{
			get { return RelationshipTypeValue; }
		}

		public override XLSXElementType RootElementType
		{
			get { return XLSXElementType.comments; }
		}

		#endregion
	}
}
