/*
 * Links the DrawingML main-namespace off element to the offset handling in OffsetElementBase. It
 * overrides only ElementName and Save. Load comes from the base class. Save has an empty body, so
 * saving this element writes nothing.
 */
using System.Xml;
using Infragistics.Excel;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements.Drawing
{
	#region OffElement class

	internal class OffElement : OffsetElementBase
	{
		#region Constants

		public const string LocalName = "off";

		public const string QualifiedName = "http://schemas.openxmlformats.org/drawingml/2006/main/" + LocalName;

		#endregion Constants

		#region Base Class Overrides

		#region ElementName

		public override string ElementName
			{ get { return OffElement.QualifiedName; } }

		#endregion ElementName

		#region Save

		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
		}

		#endregion Save

		#endregion Base Class Overrides
	}

	#endregion OffElement class

}
