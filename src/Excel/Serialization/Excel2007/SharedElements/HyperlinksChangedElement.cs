/*
 * Writes the HyperlinksChanged extended property as a fixed false Boolean string when saving.
 * Loading reads nothing, so the value in an opened file is not kept.
 */
using System;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements
{
	internal class HyperlinksChangedElement : XmlElementBase
	{
		/// <summary>
		/// This is the only value Save ever writes; no workbook state feeds it.
		/// </summary>
		private const bool DefaultValue = false;

		public const string LocalName = "HyperlinksChanged";
		public const string QualifiedName = "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties/HyperlinksChanged";

		#region ElementName

		public override string ElementName
		{
			get
			{
				return HyperlinksChangedElement.QualifiedName;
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
			value = XmlElementBase.GetXmlString(HyperlinksChangedElement.DefaultValue, DataType.Boolean);
		}

		#endregion //Save
	}
}
