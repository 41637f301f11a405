/*
 * Applies a DrawingML hue offset to the colour being loaded. It takes the Color in the
 * ChildDataItem on the manager's context stack and converts it to hue, saturation and luminosity.
 * It then shifts the hue by the val attribute, converts back, and stores the new colour in the
 * item. Saving emits nothing.
 */
using System;
using System.Xml;
using System.Drawing;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements
{
	internal class HueOffElement : XmlElementBase
	{
		public const string LocalName = "hueOff";
		public const string QualifiedName = "http://schemas.openxmlformats.org/drawingml/2006/main/hueOff";

		public const string ValAttributeName = "val";

		#region ElementName

		public override string ElementName
		{
			get
			{
				return HueOffElement.QualifiedName;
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

			// A missing val attribute reads as -1, which ends the load with the colour unchanged.
			int val = (int)GetAttributeValue(element.Attributes[ValAttributeName], DataType.Integer, -1);

			if (val == -1)
				return;

			try
			{
				int hue, saturation, luminosity;
				Utilities.ConvertRGBToHLS(fillColor, out hue, out saturation, out luminosity);

				// Hue is scaled by 60000 before the offset is added, and clamping to 0..21599999
				// keeps the quotient below 360. For example, hue 100 with val 600000 gives
				// 6600000, and 6600000/60000 is 110.
				int huePos = val + (60000 * hue);
				if (huePos >= 21600000)
					huePos = 21599999;
				else 
					if (huePos < 0) 
					huePos = 0;

				fillColor = Utilities.ConvertHLSToRGB(huePos/60000, saturation , luminosity );
			}
			catch(Exception) 
			{				
				// A conversion exception leaves item.Data as it was.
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
