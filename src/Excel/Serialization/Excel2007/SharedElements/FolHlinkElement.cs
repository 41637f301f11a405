/*
 * Names the DrawingML main-namespace folHlink element. All loading and saving comes from
 * ThemedColorElementBase. This class only supplies the qualified name the element is matched by.
 */
using Infragistics.Excel;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements
{
	#region FolHlinkElement class

	internal class FolHlinkElement : ThemedColorElementBase
	{
		#region Constants

		public const string LocalName = "folHlink";

		public const string QualifiedName = "http://schemas.openxmlformats.org/drawingml/2006/main/" + LocalName;

		#endregion Constants

		#region Base Class Overrides

		#region ElementName

		public override string ElementName
			{ get { return FolHlinkElement.QualifiedName; } }

		#endregion ElementName

		#endregion Base Class Overrides
	}

	#endregion FolHlinkElement class

}
