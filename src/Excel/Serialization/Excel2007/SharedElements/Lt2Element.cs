/*
 * Identifies the lt2 theme colour slot by its qualified DrawingML name; loading and saving come
 * from ThemedColorElementBase.
 */
namespace Infragistics.Excel.Serialization.Excel2007.SharedElements
{
	internal class Lt2Element : ThemedColorElementBase
	{
		public const string LocalName = "lt2";
		public const string QualifiedName = "http://schemas.openxmlformats.org/drawingml/2006/main/lt2";

		#region ElementName

		public override string ElementName
		{
			get
			{
				return Lt2Element.QualifiedName;
			}
		}

		#endregion //ElementName

	}
}
