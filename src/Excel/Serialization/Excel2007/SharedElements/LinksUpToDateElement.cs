/*
 * Writes the LinksUpToDate extended property as a constant false Boolean string on save. Load
 * reads nothing, so the value in an opened file is dropped.
 */
using System;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements
{
	#region LinksUpToDateElement Class

	internal class LinksUpToDateElement : XmlElementBase
	{
		/// <summary>
		/// This is the only value this element ever writes; no workbook setting feeds it.
		/// </summary>
		private const bool DefaultValue = false;

		public const string LocalName = "LinksUpToDate";
		public const string QualifiedName = "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties/LinksUpToDate";

		#region ElementName

		public override string ElementName
		{
			get
			{
				return LinksUpToDateElement.QualifiedName;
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
			// The constant is converted through GetXmlString with the Boolean data type.
			value = XmlElementBase.GetXmlString(LinksUpToDateElement.DefaultValue, DataType.Boolean);
		}

		#endregion //Save
	}

	#endregion //LinksUpToDateElement Class
}
