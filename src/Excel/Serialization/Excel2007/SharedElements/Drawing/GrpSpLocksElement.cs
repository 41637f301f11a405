/*
 * Makes the spreadsheetDrawing grpSpLocks element known to the serializer by its qualified name.
 * Load and Save have empty bodies. Loading the element leaves the workbook and the context stack
 * unchanged. Saving it adds no attributes and no value.
 */
using System.Xml;
using Infragistics.Excel;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements.Drawing
{
	#region GrpSpLocksElement class

	internal class GrpSpLocksElement : XmlElementBase
	{
		#region Constants

		public const string LocalName = "grpSpLocks";

		public const string QualifiedName = "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing/" + LocalName;

		private const string NoGrpAttributeName = "noGrp";
		private const string NoUngrpAttributeName = "noUngrp";
		private const string NoSelectAttributeName = "noSelect";
		private const string NoRotAttributeName = "noRot";
		private const string NoChangeAspectAttributeName = "noChangeAspect";
		private const string NoMoveAttributeName = "noMove";
		private const string NoResizeAttributeName = "noResize";

		#endregion Constants

		#region ElementName

		/// <summary>
		/// Returns the namespace URI and local name joined by a slash, in the same form as every
		/// element class in this document.
		/// </summary>
		public override string ElementName
			{ get { return GrpSpLocksElement.QualifiedName; } }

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

	#endregion GrpSpLocksElement class

}
