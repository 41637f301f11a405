/*
 * Marks a legacy comment shape as shown. The element carries no value, so its presence alone sets
 * Visible on the LegacyShapeData taken from the context stack.
 */
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements.LegacyDrawing
{
	#region VisibleLegacyElement Class

	internal class VisibleLegacyElement : XmlElementBase
	{
		public const string LocalName = "Visible";
		public const string QualifiedName = "urn:schemas-microsoft-com:office:excel/Visible";
		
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
			LegacyShapeData shapeData = manager.ContextStack[typeof(LegacyShapeData)] as LegacyShapeData;
			if (shapeData == null)
				return;

            // Text inside the element is not read; true is the only value ever assigned here.
            shapeData.Visible = true;
		}

		#endregion //Load

		#region Save

		/// <summary>
		/// Save writes nothing, since ClientDataLegacyElement adds this element only when Visible
		/// is true.
		/// </summary>
		protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
		{
		} 
		#endregion //Save

	} 

	#endregion //VisibleLegacyElement Class
}
