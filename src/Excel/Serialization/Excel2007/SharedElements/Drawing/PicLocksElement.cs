/*
 * Makes the DrawingML main-namespace picLocks element known to the serializer. Note that it uses
 * the main namespace, not spreadsheetDrawing. Load and Save have empty bodies. Loading the element
 * changes no workbook or context state, and saving it adds nothing.
 */
using System.Xml;
using Infragistics.Excel;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements.Drawing
{
	#region PicLocksElement class

	internal class PicLocksElement : XmlElementBase
	{
		#region Constants

		public const string LocalName = "picLocks";

		public const string QualifiedName = "http://schemas.openxmlformats.org/drawingml/2006/main/" + LocalName;

		#endregion Constants

		#region Base Class Overrides

		#region ElementName

		public override string ElementName
			{ get { return PicLocksElement.QualifiedName; } }
				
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

		#endregion Base Class Overrides
	}

	#endregion PicLocksElement class

}
