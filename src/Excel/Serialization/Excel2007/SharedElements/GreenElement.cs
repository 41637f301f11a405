/*
 * Replaces the green channel of the Color in the context's ChildDataItem with the element's val
 * attribute. The val is in thousandths of a percent, where 100000 means full intensity. Loading
 * changes only context.Data, and Save writes nothing.
 */
using System;
using System.Drawing;
using System.Xml;
using Infragistics.Excel;
using Infragistics.Excel.Serialization.Excel2007;
using DataType		= Infragistics.Excel.Serialization.Excel2007.Excel2007WorkbookSerializationManagerBase.DataType;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements
{
	#region GreenElement class

	internal class GreenElement : XmlElementBase
	{
		#region Constants

		public const string LocalName = "green";

		public const string QualifiedName = "http://schemas.openxmlformats.org/drawingml/2006/main/" + LocalName;

		public const string ValAttributeName = "val";

		#endregion Constants

		#region Base Class Overrides

		#region ElementName

		public override string ElementName
			{ get { return GreenElement.QualifiedName; } }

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

			int green = (int)XmlElementBase.GetAttributeValue( element.Attributes[ GreenElement.ValAttributeName ],
																DataType.Integer,
																-1 );

			// -1 is the default for a missing val, so a missing attribute leaves the color
			// unchanged. A literal val of -1 has the same effect.
			if ( -1 == green )
				return;
	
			try
			{
				// Scales 0..100000 to 0..255. Convert.ToInt32 rounds halves to the even number, so
				// val 50000 gives 127.5, which becomes 128.
				green = Convert.ToInt32( (double)green * 255 / 100000 );

				// If val is above 100000 or below zero, the channel falls outside 0..255 and
				// FromArgb throws. The catch then returns and leaves context.Data as it was.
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

	#endregion GreenElement class

}
