/*
 * Makes the spreadsheetDrawing nvCxnSp element known to the serializer by its qualified name. Load
 * and Save have empty bodies. Loading the element changes no workbook or context state, and saving
 * it adds nothing to the element.
 */
using System.Xml;
using Infragistics.Excel;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements.Drawing
{
	#region NvCxnSpElement class

	internal class NvCxnSpElement : XmlElementBase
	{
		#region Constants

		public const string LocalName = "nvCxnSp";

		public const string QualifiedName = "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing/" + LocalName;

		#endregion Constants

		#region ElementName

		public override string ElementName
			{ get { return NvCxnSpElement.QualifiedName; } }

		#endregion ElementName

		#region Load
		
		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
		}

		#endregion Load

		#region Save
		
		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
		}

		#endregion Save
	}

	#endregion NvCxnSpElement class
}
