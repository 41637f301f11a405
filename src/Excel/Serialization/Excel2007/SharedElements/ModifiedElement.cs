/*
 * Stamps the modified core property with the time of saving, tagged with the W3CDTF xsi:type. The
 * stored document properties play no part in the value written.
 */
using System;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements
{
	#region ModifiedElement Class

	internal class ModifiedElement : XmlElementBase
	{
		public const string LocalName = "modified";
		public const string QualifiedName = "http://purl.org/dc/terms/modified";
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
			foreach (XmlAttribute attribute in element.Attributes)
			{
				string qualifiedAttributeName = XmlElementBase.GetQualifiedAttributeName(attribute);

				switch (qualifiedAttributeName)
				{
					case "http://www.w3.org/2001/XMLSchema-instance/type":
						{
							string type = attribute.Value;
							break;
						}

				}
			}
		} 

		#endregion //Load

		#region Save

		protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
		{
			// The attribute name is the schema-instance namespace plus the local name, the same
			// qualified form the load loop compares against.
			XmlElementBase.AddAttribute(element, "http://www.w3.org/2001/XMLSchema-instance/type", "dcterms:W3CDTF");
			// DateTime.Now is local time, so every save writes a fresh timestamp rather than one
			// read from an earlier file.
			value = PackageUtilities.DateTimeToW3CDTFValue(DateTime.Now);

		}

		#endregion //Save

	} 

	#endregion //ModifiedElement Class
}
