/*
 * Reads and writes a worksheet's drawing element, which links the worksheet to its drawing part
 * through a relationship id. On load, the id is resolved to a part path relative to the manager's
 * active part. Shapes already deserialized for that path are then handed to the worksheet and
 * dropped from the manager's pending set. On save, the worksheet's stored drawing relationship id
 * is written back as the attribute.
 */
using System;
using System.Xml;
using System.Security;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Excel;
using Infragistics.Shared;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	internal class DrawingElement : XLSXElementBase
	{
		public const string LocalName = @"drawing";
		public const string QualifiedName = @"http://schemas.openxmlformats.org/spreadsheetml/2006/main/drawing";
		private const string RelationshipIdAttributeName = @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/id";

		#region Overrides

		#region Type

		public override XLSXElementType Type
		{
			get { return XLSXElementType.drawing; }
		}

		#endregion Type

		#region Load

		protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element,
			string value)
		{
			// With no worksheet in context there is nothing to attach shapes to, so the element is
			// skipped.
			Worksheet worksheet = Utilities.GetWorksheet(manager.ContextStack);
			if (worksheet == null)
				return;

			foreach (XmlAttribute attribute in element.Attributes)
			{
				string qualifiedName = XmlElementBase.GetQualifiedAttributeName(attribute);
				switch (qualifiedName)
				{
					case RelationshipIdAttributeName:
						{
							string referenceName = (string)XmlElementBase.GetValue(attribute.Value, DataType.String, String.Empty);
							string relativeFilePath = manager.GetRelationshipPathFromActivePart(referenceName);
							if (manager.HasSerializedShapes)
							{
								WorksheetShapesHolder shapesHolder = null;
								if (manager.SerializedShapes.TryGetValue(relativeFilePath, out shapesHolder))
								{
									worksheet.InitShapesCollection(shapesHolder);
									// Removing the entry means a shapes holder is attached to one
									// worksheet at most, and anything left in SerializedShapes has
									// not been claimed by any drawing element.
									manager.SerializedShapes.Remove(relativeFilePath);
								}
							}
							break;
						}
				}
			}
		}

		#endregion Load

		#region Save

		protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
		{
			// Unlike Load, this looks up the worksheet on the context stack directly by type.
			Worksheet worksheet = manager.ContextStack[typeof(Worksheet)] as Worksheet;
			if (worksheet == null)
				return;

			string id = XmlElementBase.GetXmlString(worksheet.drawingRelationshipId, DataType.String);
			XmlElementBase.AddAttribute(element, DrawingElement.RelationshipIdAttributeName, id);
		}

		#endregion Save

		#endregion Overrides

		#region Construction/Destruction

		public DrawingElement()
		{ }

		#endregion Construction/Destruction

	}
}
