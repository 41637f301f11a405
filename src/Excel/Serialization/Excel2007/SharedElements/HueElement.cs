/*
 * Sets the hue of the context Color from the val attribute. The code converts the color to HLS,
 * replaces the hue, converts back to RGB and stores the result in ChildDataItem.Data. Without a
 * ChildDataItem holding a Color, or without val, nothing changes. Save writes nothing.
 */
using System;
using System.Drawing;
using System.Xml;
using Infragistics.Excel;
using Infragistics.Excel.Serialization.Excel2007;
using DataType		= Infragistics.Excel.Serialization.Excel2007.Excel2007WorkbookSerializationManagerBase.DataType;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements
{
	#region HueElement class

	internal class HueElement : XmlElementBase
	{
		#region Constants

		public const string LocalName = "hue";

		public const string QualifiedName = "http://schemas.openxmlformats.org/drawingml/2006/main/" + LocalName;

		public const string ValAttributeName = "val";

		#endregion Constants

		#region Base Class Overrides

		#region ElementName

		public override string ElementName
			{ get { return HueElement.QualifiedName; } }

		#endregion ElementName

		#region Load

		protected override void Load(Excel2007WorkbookSerializationManager manager, 
			XmlElement element, 
			string value)
		{
			ChildDataItem context = (ChildDataItem)manager.ContextStack[ typeof( ChildDataItem ) ];
			if ( null == context )
				return;

			if ( !(context.Data is Color ) )
				return;

			Color color = (Color)context.Data;	


			int hue = (int)XmlElementBase.GetAttributeValue( element.Attributes[ HueElement.ValAttributeName ],
				DataType.Integer,
				-1 );

			if ( -1 == hue )
				return;
	
			try
			{
				int h, l, s;

				// Only l and s from this conversion are used afterwards. The source hue h is
				// replaced.
				Utilities.ConvertRGBToHLS ( color, out h, out l, out s );
				// Hue values are in 60000ths of a degree, so integer division gives whole degrees
				// and drops the remainder. For example, 7200000 gives 120, and 7230000 also gives
				// 120.
				int hh = hue / 60000;

				color = Utilities.ConvertHLSToRGB ( hh, l, s );
			}
			catch ( Exception )
			{
				// Any exception from either conversion leaves context.Data unchanged.
				return;
			}

			context.Data = color;
		}

		#endregion Load

		#region Save

		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element,
			ref string value )
		{
		}

		#endregion Save 

		#endregion Base Class Overrides

	}

	#endregion HueElement class

}
