/*
 * Image part that writes pictures in JPEG format under the image/jpeg content type.
 */
using System.Drawing.Imaging;

namespace Infragistics.Excel.Serialization.Excel2007.SharedContentTypes
{
	internal class JpegImagePart : ImageBasePart
	{
		public const string ContentTypeValue = "image/jpeg";

		#region Overrides

		public override string ContentType
		{
			get { return ContentTypeValue; }
		}

		protected override ImageFormat Format
		{
			get { return ImageFormat.Jpeg; }
		}

		#endregion
	}
}
