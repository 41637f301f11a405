/*
 * Multiplies the green channel of the context Color by the val attribute, where 100000 means 100
 * percent. The result is clamped to 0..255 and stored back into ChildDataItem.Data. Red, blue and
 * alpha are kept. Without a ChildDataItem holding a Color, or without val, nothing changes. Save
 * writes nothing.
 */
using System;
using System.Drawing;
using System.Xml;
using Infragistics.Excel;
using Infragistics.Excel.Serialization.Excel2007;
using DataType		= Infragistics.Excel.Serialization.Excel2007.Excel2007WorkbookSerializationManagerBase.DataType;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements
{
	#region GreenModElement class

	internal class GreenModElement : XmlElementBase
	{
		#region Constants

		public const string LocalName = "greenMod";

		public const string QualifiedName = "http://schemas.openxmlformats.org/drawingml/2006/main/" + LocalName;

		public const string ValAttributeName = "val";

		#endregion Constants

		#region Base Class Overrides

		#region ElementName

		public override string ElementName
			{ get { return GreenModElement.QualifiedName; } }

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


			int green = (int)XmlElementBase.GetAttributeValue( element.Attributes[ GreenModElement.ValAttributeName ],
																DataType.Integer,
																-1 );

			if ( -1 == green )
				return;
	
			try
			{
				// For example, G=200 with val 75000 gives 150. G=200 with val 150000 gives 300,
				// which the clamp below lowers to 255.
				green = Convert.ToInt32( (double)green * color.G / 100000 );

				// The clamp keeps FromArgb within its valid range, so a large or negative val
				// saturates instead of throwing.
				if ( green > 255 )
					green = 255;
				else if ( green < 0 )
					green = 0;

				color = Color.FromArgb( color.A, color.R, green, color.B );
			}
			catch ( Exception )
			{
				// Any exception from the conversion leaves context.Data unchanged.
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

	#endregion GreenModElement class

}
