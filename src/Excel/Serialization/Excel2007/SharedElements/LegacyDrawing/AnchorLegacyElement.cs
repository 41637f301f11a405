/*
 * Converts a legacy drawing anchor between its comma-separated text form and the eight integers in
 * the AnchorData of the LegacyShapeData on the manager's context stack.
 */
using System;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements.LegacyDrawing
{
	#region AnchorLegacyElement Class

	internal class AnchorLegacyElement : XmlElementBase
	{
		public const string LocalName = "Anchor";
		public const string QualifiedName = "urn:schemas-microsoft-com:office:excel/Anchor";
		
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
            string[] anchorDataStrings = value.Split(',');
            // Text that does not split into exactly eight parts is ignored, leaving AnchorData
            // unchanged.
            if (anchorDataStrings.Length != 8)
                return;

            for (int i = 0; i < 8; i++)
            {
                string valueString = anchorDataStrings[i];
                valueString = valueString.Trim();

                int val;
                // A non-numeric part stops the load at that point, and the entries parsed before
                // it stay written.
                if (!int.TryParse(valueString, out val))
                    return;

                shapeData.AnchorData[i] = val;
            }
		}

		#endregion //Load

		#region Save

		protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
		{
			LegacyShapeData shapeData = manager.ContextStack[typeof(LegacyShapeData)] as LegacyShapeData;
			if (shapeData == null)
				return;

            for (int i = 0; i < 8; i++)
            {
                // Each number is followed by a comma and a space, appended after whatever value
                // held on entry.
                value += shapeData.AnchorData[i] + ", ";
            }

            // Dropping the last two characters removes the trailing separator, so the values 1 to
            // 8 become "1, 2, 3, 4, 5, 6, 7, 8".
            value = value.Substring(0, value.Length - 2);
		} 
		#endregion //Save

	} 

	#endregion //AnchorLegacyElement Class
}
