/*
 * Turns the Color held in the context's ChildDataItem into a shade of gray when a gray element is
 * loaded. Save writes nothing.
 */
using System.Drawing;
using System.Xml;
using Infragistics.Excel;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements
{
	#region GrayElement class

	internal class GrayElement : XmlElementBase
	{
		#region Constants

		public const string LocalName = "gray";

		public const string QualifiedName = "http://schemas.openxmlformats.org/drawingml/2006/main/" + LocalName;

		#endregion Constants

		#region Base Class Overrides

		#region ElementName

		public override string ElementName
			{ get { return GrayElement.QualifiedName; } }

		#endregion ElementName

		#region Load

		protected override void Load(Excel2007WorkbookSerializationManager manager, 
			XmlElement element, 
			string value)
		{
			ChildDataItem context = (ChildDataItem)manager.ContextStack[ typeof( ChildDataItem ) ];
			// Nothing happens unless a ChildDataItem is on the stack and its Data is already a
			// Color. The base color must therefore be set before this element is loaded.
			if ( null == context )
				return;

			if ( !(context.Data is Color ) )
				return;

			Color color = (Color)context.Data;	


			// Uses the weighted sum 0.3 R + 0.59 G + 0.11 B, truncated to an int. The weights add
			// up to 1, so the result stays within 0..255. For example, R=200, G=100, B=50 gives 60
			// + 59 + 5.5 = 124.5, which becomes 124.
			int gray = (int)( color.R * 0.3 + color.G * 0.59 + color.B * 0.11);
			// The three-argument FromArgb sets alpha to 255.
			color = Color.FromArgb( gray, gray, gray );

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

	#endregion GrayElement class

}
