/*
 * Marks a legacy comment's row as hidden. The element carries no value, so its presence alone sets
 * RowHidden on the LegacyShapeData taken from the context stack.
 */
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements.LegacyDrawing
{
	#region RowHiddenLegacyElement Class

	internal class RowHiddenLegacyElement : XmlElementBase
	{
		public const string LocalName = "RowHidden";
		public const string QualifiedName = "urn:schemas-microsoft-com:office:excel/RowHidden";
		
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
            shapeData.RowHidden = true;
		}

		#endregion //Load

		#region Save

		/// <summary>
		/// Save writes nothing, since ClientDataLegacyElement adds this element only when RowHidden
		/// is true.
		/// </summary>
		protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
		{
		} 
		#endregion //Save

	} 

	#endregion //RowHiddenLegacyElement Class
}
