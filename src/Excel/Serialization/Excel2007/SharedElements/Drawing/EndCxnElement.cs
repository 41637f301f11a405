/*
 * Reads and writes the spreadsheetDrawing endCxn element, which has an id and an idx attribute.
 * Load loops over the element's attributes and sends each one it recognises through the typed
 * attribute reader. Save adds both attributes to the outgoing element. Neither method reads from
 * or writes to the Workbook that Load fetches.
 */
using System.Xml;
using Infragistics.Excel;
using Infragistics.Excel.Serialization.Excel2007;
using DataType = Infragistics.Excel.Serialization.Excel2007.Excel2007WorkbookSerializationManagerBase.DataType;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements.Drawing
{
	#region EndCxnElement class

	internal class EndCxnElement : XmlElementBase
	{
		#region Constants

		public const string LocalName = "endCxn";

		/// <summary>
		/// Joins the namespace URI and the local name with a slash. ElementName returns this value.
		/// </summary>
		public const string QualifiedName = "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing/" + LocalName;

		private const string IdAttributeName = "id";
		private const string IdxAttributeName = "idx";

		#endregion Constants

		#region ElementName

		public override string ElementName
			{ get { return EndCxnElement.QualifiedName; } }

		#endregion ElementName

		#region Load

		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			Workbook workbook = manager.Workbook;

			foreach ( XmlAttribute attribute in element.Attributes )
			{
				string qualifiedAttrName = XmlElementBase.GetQualifiedAttributeName( attribute );
				// The switch has no default case, so any attribute other than id or idx is passed
				// over.
				switch ( qualifiedAttrName )
				{
					case EndCxnElement.IdAttributeName:
					{
						// id is read as ST_DrawingElementId with the string "null" as its default.
						// idx is read as an unsigned int with a null default.
						XmlElementBase.GetAttributeValue( attribute, DataType.ST_DrawingElementId, "null" );
						break;
					}
					case EndCxnElement.IdxAttributeName:
					{
						XmlElementBase.GetAttributeValue( attribute, DataType.UInt, null );
						break;
					}
				}
			}
		}

		#endregion Load

		#region Save

		protected override void Save(Excel2007WorkbookSerializationManager manager, 
									XmlElement element, 
									ref string value)
		{
			object context = manager.ContextStack[ typeof( Workbook ) ];
			string attrValue = string.Empty;
			// Both attributes get the same value, string.Empty.
			XmlElementBase.AddAttribute( element, EndCxnElement.IdAttributeName, attrValue );
			XmlElementBase.AddAttribute( element, EndCxnElement.IdxAttributeName, attrValue );
		}

		#endregion Save

	}

	#endregion EndCxnElement class

}
