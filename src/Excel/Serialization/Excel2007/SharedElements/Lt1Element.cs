/*
 * Identifies the lt1 theme colour slot by its qualified DrawingML name; loading and saving come
 * from ThemedColorElementBase.
 */
namespace Infragistics.Excel.Serialization.Excel2007.SharedElements
{
	internal class Lt1Element : ThemedColorElementBase
	{
		public const string LocalName = "lt1";
		public const string QualifiedName = "http://schemas.openxmlformats.org/drawingml/2006/main/lt1";

		#region ElementName

		public override string ElementName
		{
			get
			{
				return Lt1Element.QualifiedName;
			}
		}

		#endregion //ElementName

	}
}
