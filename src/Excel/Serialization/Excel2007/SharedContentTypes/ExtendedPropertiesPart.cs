/*
 * Describes the package part for extended document properties, with its content type, default part
 * name, XML namespace and relationship type. On save, it writes only an empty Properties root
 * element in the extended-properties namespace. No child elements are added here, so the part
 * carries only its root when saved.
 */
using System.Xml;

using Infragistics.Excel.Serialization.Excel2007.XLSX;
using Infragistics.Excel.Serialization.Excel2007.XLSX.ContentTypes;
using Infragistics.IO;

namespace Infragistics.Excel.Serialization.Excel2007.SharedContentTypes
{
	internal class ExtendedPropertiesPart : XmlContentTypeBase
	{
		public const string ContentTypeValue = "application/vnd.openxmlformats-officedocument.extended-properties+xml";
		public const string DefaultPartName = "/docProps/app.xml";
		public const string DefaultNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties";
		private const string RelationshipTypeValue = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/extended-properties";
		public const string VariantTypesNamespacePrefix = "vt";

		#region Base Class Overrides

		public override string ContentType
		{
			get { return ContentTypeValue; }
		}

		public override string RelationshipType
		{
			get { return RelationshipTypeValue; }
		}

		

		public override void SaveElements(Excel2007WorkbookSerializationManager manager, XmlDocument document)
		{
			// The empty prefix puts Properties in the default namespace of the document.
			XmlElement element = document.CreateElement(string.Empty, "Properties", DefaultNamespace);

			document.AppendChild(element);
		}
		#endregion
	}
}
