/*
 * Begins loading a oneCellAnchor by creating a new CellAnchor and pushing it onto the manager's
 * context stack. FromElement, ToElement and RowOffElement later find the anchor there by looking
 * it up with typeof(CellAnchor). Save adds nothing of its own and hands off to
 * CellAnchorElementBase.
 */
using System.Xml;
using Infragistics.Excel;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements.Drawing
{
	#region OneCellAnchorElement class
	
	internal class OneCellAnchorElement : CellAnchorElementBase
	{
		#region Constants

		public const string LocalName = "oneCellAnchor";

		public const string QualifiedName = "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing/" + LocalName;

		#endregion Constants

		#region Base Class Overrides

		#region ElementName

		public override string ElementName
			{ get { return OneCellAnchorElement.QualifiedName; } }

		#endregion ElementName

		#region Load

		protected override void Load(Excel2007WorkbookSerializationManager manager, 
									XmlElement element, 
									string value)
		{
			// Each oneCellAnchor gets its own CellAnchor, so the from and to positions read under
			// one anchor go into a separate object from those of any other anchor.
			CellAnchor cellAnchor = new CellAnchor(  );

			manager.ContextStack.Push( cellAnchor );
		}

		#endregion Load

		#region Save

		protected override void Save(Excel2007WorkbookSerializationManager manager,
									XmlElement element,
									ref string value)
		{

			base.Save(manager, element, ref value);
		}

		#endregion Save

		#endregion Base Class Overrides
	}

	#endregion OneCellAnchorElement class

}
