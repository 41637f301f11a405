/*
 * Moves the keywords core property in both directions between the element text and the
 * DocumentProperties object found on the manager's context stack.
 */
using System;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements
{
	#region KeywordsElement Class

	internal class KeywordsElement : XmlElementBase
	{
		public const string LocalName = "keywords";
		public const string QualifiedName = "http://schemas.openxmlformats.org/package/2006/metadata/core-properties/keywords";
		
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
			// Without DocumentProperties on the context stack the element is skipped and nothing
			// is stored.
			DocumentProperties properties = manager.ContextStack[typeof(DocumentProperties)] as DocumentProperties;
			if (properties == null)
				return;

			
			// string.Empty is passed to GetValue as the default for the String data type.
			properties.Keywords = (string)GetValue(value, DataType.String, string.Empty);

		}

		#endregion //Load

		#region Save

		protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
		{
			// Likewise, with no DocumentProperties the early return leaves value as it came in, so
			// no keywords text is produced.
			DocumentProperties properties = manager.ContextStack[typeof(DocumentProperties)] as DocumentProperties;
			if (properties == null)
				return;

			value = GetXmlString(properties.Keywords, DataType.String);

		} 
		#endregion //Save

	} 

	#endregion //KeywordsElement Class
}
