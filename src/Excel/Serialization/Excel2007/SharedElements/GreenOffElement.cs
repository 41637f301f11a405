/*
 * Shifts the green channel of the context Color by the val attribute. The val is scaled from
 * 0..100000 to 0..255, added to the current green, and clamped to 0..255. Red, blue and alpha are
 * kept. Without a ChildDataItem holding a Color, or without val, nothing changes. Save writes
 * nothing.
 */
using System;
using System.Drawing;
using System.Xml;
using Infragistics.Excel;
using Infragistics.Excel.Serialization.Excel2007;
using DataType		= Infragistics.Excel.Serialization.Excel2007.Excel2007WorkbookSerializationManagerBase.DataType;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements
{
	#region GreenOffElement class

	internal class GreenOffElement : XmlElementBase
	{
		#region Constants

		public const string LocalName = "greenOff";

		public const string QualifiedName = "http://schemas.openxmlformats.org/drawingml/2006/main/" + LocalName;

		public const string ValAttributeName = "val";

		#endregion Constants

		#region Base Class Overrides

		#region ElementName

		public override string ElementName
			{ get { return GreenOffElement.QualifiedName; } }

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


			int green = (int)XmlElementBase.GetAttributeValue( element.Attributes[ GreenOffElement.ValAttributeName ],
				DataType.Integer,
				-1 );

			if ( -1 == green )
				return;
	
			try
			{
				// The offset is scaled first and then added. For example, G=100 with val 20000
				// gives 51, so the new green is 151. With val -50000, -127.5 rounds to the even
				// number -128, so 100 - 128 = -28, which clamps to 0.
				green = Convert.ToInt32( (double)green * 255 / 100000 );
				green = color.G + green;

				// Clamping here means an offset that overshoots saturates at 0 or 255 rather than
				// making FromArgb throw.
				if ( green > 255 )
					green = 255;
				else if ( green < 0 )
					green = 0;

				color = Color.FromArgb( color.A, color.R, green, color.B );
			}
			catch ( Exception )
			{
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

	#endregion GreenOffElement class

}
