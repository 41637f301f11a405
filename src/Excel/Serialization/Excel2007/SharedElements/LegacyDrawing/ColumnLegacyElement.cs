/*
 * Carries the column index of a legacy comment's cell as element text. It parses that text into,
 * or formats it from, ColumnIndex of the LegacyShapeData on the context stack.
 */
using System;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements.LegacyDrawing
{
	#region ColumnLegacyElement Class

	internal class ColumnLegacyElement : XmlElementBase
	{
		public const string LocalName = "Column";
		public const string QualifiedName = "urn:schemas-microsoft-com:office:excel/Column";
		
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

            value = value.Trim();
            int index;
            // Text is trimmed first so surrounding whitespace still parses: " 3 " sets 3. Text
            // that is not an integer leaves ColumnIndex unchanged.
            if (!int.TryParse(value, out index))
                return;

            shapeData.ColumnIndex = index;
		}

		#endregion //Load

		#region Save

		protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
		{
			LegacyShapeData shapeData = manager.ContextStack[typeof(LegacyShapeData)] as LegacyShapeData;
			if (shapeData == null)
				return;

            // Written as the plain ToString of the integer, which Load reads back with
            // int.TryParse.
            value = shapeData.ColumnIndex.ToString();
		} 
		#endregion //Save

	} 

	#endregion //ColumnLegacyElement Class
}
