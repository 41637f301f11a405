/*
 * Base for spreadsheet XML parts. Each subclass names its root element type, and saving writes
 * that element as the single, empty root of the document.
 */
using System;
using Infragistics.IO;
using System.Xml;
using Infragistics.Excel.Serialization.Excel2007.XLSB;
using Infragistics.Excel.Serialization.Excel2007.XLSB.ContentTypes;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.ContentTypes
{
	internal abstract class XLSXContentTypeBase : XmlContentTypeBase
	{
		#region Abstract Properties

		public abstract XLSXElementType RootElementType { get; }

		#endregion Abstract Properties

		#region Methods

		#region SaveElements

		public override void SaveElements(Excel2007WorkbookSerializationManager manager, XmlDocument document)
		{
			// The element name is the enum member's name. It goes in the spreadsheetml main
			// namespace with no prefix, so sst, for example, becomes an sst root element.
			XmlElement element = document.CreateElement(String.Empty, this.RootElementType.ToString(), "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
			document.AppendChild(element);
		}

		#endregion // SaveElements

		#endregion Methods
	}
}
