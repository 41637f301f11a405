/*
 * Scales the luminosity of the colour being loaded by the val attribute. It works on the Color
 * held by the ChildDataItem on the context stack and stores the adjusted colour back. Saving emits
 * nothing.
 */
using System;
using System.Xml;
using System.Drawing;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements
{
	internal class LumModElement : XmlElementBase
	{
		public const string LocalName = "lumMod";
		public const string QualifiedName = "http://schemas.openxmlformats.org/drawingml/2006/main/lumMod";

		public const string ValAttributeName = "val";

		#region ElementName

		public override string ElementName
		{
			get
			{
				return LumModElement.QualifiedName;
			}
		}

		#endregion //ElementName

		#region Load

		protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
		{
			ChildDataItem item = manager.ContextStack[typeof(ChildDataItem)] as ChildDataItem;

			if (item == null)
				return;

			if (!(item.Data is System.Drawing.Color)) 
				return;

			Color fillColor = (Color)item.Data;

			// Without a val attribute, the -1 default stops the load with the colour unchanged.
			int val = (int)GetAttributeValue(element.Attributes[ValAttributeName], DataType.Integer, -1);

			if (val == -1)
				return;

			try
			{
				int hue, luminosity, saturation;
				Utilities.ConvertRGBToHLS(fillColor, out hue, out luminosity, out saturation);
				
				// Multiplying before dividing keeps integer precision: luminosity 200 with val
				// 75000 gives 15000000/100000 = 150, which is 75 percent.
				int lum = (luminosity * val / 100000);

				fillColor = Utilities.ConvertHLSToRGB(hue, lum, saturation );
			}
			catch(Exception) 
			{ 
				// Any exception during conversion leaves item.Data untouched.
				return; 
			}

			item.Data = fillColor;
		}

		#endregion //Load

		#region Save

		protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
		{
		}

		#endregion //Save
	}
}
