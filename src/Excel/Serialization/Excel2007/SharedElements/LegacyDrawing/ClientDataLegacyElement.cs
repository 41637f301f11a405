/*
 * Builds the Excel client-data part of a legacy comment shape when saving. It marks the object as
 * a Note and adds the child elements whose own Save methods fill them from the LegacyShapeData on
 * the context stack.
 */
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements.LegacyDrawing
{
	#region ClientDataLegacyElement Class

	internal class ClientDataLegacyElement : XmlElementBase
	{
		public const string LocalName = "ClientData";
		public const string QualifiedName = "urn:schemas-microsoft-com:office:excel/ClientData";
		
		private const string ObjectTypeAttributeName = "ObjectType";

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
					case ObjectTypeAttributeName:
						{
							string objectType = attribute.Value;
							break;
						}

				}
			}
		} 

		#endregion //Load

		#region Save

		protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
		{
			// Without a LegacyShapeData nothing is added, not even the ObjectType attribute.
			LegacyShapeData shapeData = manager.ContextStack[typeof(LegacyShapeData)] as LegacyShapeData;
			if (shapeData == null)
				return;

            XmlElementBase.AddAttribute(element, ObjectTypeAttributeName, "Note");
			// Anchor, Row and Column are added for every shape, in this order. Their values come
			// from the LegacyShapeData lookups in their own Save methods.
			XmlElementBase.AddElement(element, AnchorLegacyElement.QualifiedName);
			XmlElementBase.AddElement(element, RowLegacyElement.QualifiedName);
			XmlElementBase.AddElement(element, ColumnLegacyElement.QualifiedName);

            // Visible, RowHidden and ColHidden are added only when their flag is true, because
            // their Load methods set the flag to true on the mere presence of the element.
            if (shapeData.Visible)
                XmlElementBase.AddElement(element, VisibleLegacyElement.QualifiedName);

            if (shapeData.RowHidden)
                XmlElementBase.AddElement(element, RowHiddenLegacyElement.QualifiedName);

            if (shapeData.ColHidden)
                XmlElementBase.AddElement(element, ColHiddenLegacyElement.QualifiedName);
		}

		#endregion //Save

	} 

	#endregion //ClientDataLegacyElement Class
}
