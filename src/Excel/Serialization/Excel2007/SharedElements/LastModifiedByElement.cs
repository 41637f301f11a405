/*
 * Writes the lastModifiedBy core property from the Author value of the DocumentProperties on the
 * context stack. Load reads nothing, so a file's lastModifiedBy text is not stored anywhere.
 */
using System;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements
{
	#region LastModifiedByElement Class

	internal class LastModifiedByElement : XmlElementBase
	{
		public const string LocalName = "lastModifiedBy";
		public const string QualifiedName = "http://schemas.openxmlformats.org/package/2006/metadata/core-properties/lastModifiedBy";
		#region ElementName

		public override string ElementName
		{
			get
			{
				return QualifiedName;
			}
		}

		#endregion //ElementName

		#region Load

		protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
		{
		}

		#endregion //Load

		#region Save

		protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
		{
			DocumentProperties properties = manager.ContextStack[typeof(DocumentProperties)] as DocumentProperties;
			if (properties == null)
				return;

			// The Author string is converted with the String data type. With no
			// DocumentProperties, the early return above leaves value untouched.
			value = GetXmlString(properties.Author, DataType.String);

		} 
		#endregion //Save

	} 

	#endregion //LastModifiedByElement Class
}
