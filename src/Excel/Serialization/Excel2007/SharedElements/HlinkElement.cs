/*
 * Names the DrawingML main-namespace hlink element. All loading and saving is inherited from
 * ThemedColorElementBase, and this class only gives the qualified name.
 */
using Infragistics.Excel;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements
{
	#region HlinkElement class

	internal class HlinkElement : ThemedColorElementBase
	{
		#region Constants

		public const string LocalName = "hlink";

		public const string QualifiedName = "http://schemas.openxmlformats.org/drawingml/2006/main/" + LocalName;

		#endregion Constants

		#region Base Class Overrides

		#region ElementName

		public override string ElementName
			{ get { return HlinkElement.QualifiedName; } }

		#endregion ElementName

		#endregion Base Class Overrides
	}

	#endregion HlinkElement class

}
