/*
 * Describes one image part of an XPS package. GetData renders the wrapped image into a 32-bit ARGB
 * bitmap and saves it as PNG. RelationId and ResourceName give the names that a page and the
 * package use for the part. HashKey lets a dictionary treat the same image with the same
 * transparent colour as one part.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using GraphicsImage = Infragistics.Documents.Graphics.Image;
using GraphicsColor = Infragistics.Documents.Graphics.Color;

namespace Infragistics.Documents.XPS
{
	/// <summary>
	/// An image part of the package, stored as PNG; pixels of the transparent colour become
	/// transparent.
	/// </summary>
	internal class Image
	{
		private int _index;
		private int _relationId;
		private GraphicsImage _image;
		private GraphicsColor _transparentColor;

		public Image(int index, int relationId, GraphicsImage image, GraphicsColor transparentColor)
		{
			if (image == null)
				throw new ArgumentNullException("image");
			_index = index;
			_relationId = relationId;
			_image = image;
			_transparentColor = transparentColor;
		}

		public int Width
		{
			get { return _image.Width; }
		}

		public int Height
		{
			get { return _image.Height; }
		}

		public MemoryStream GetData()
		{
			MemoryStream stream = new MemoryStream();
			using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(_image.Width, _image.Height, PixelFormat.Format32bppArgb))
			{
				for (int y = 0; y < _image.Height; y++)
				{
					for (int x = 0; x < _image.Width; x++)
					{
						GraphicsColor color = _image.GetPixel(x, y);
						// Alpha is 0 only when R, G and B all match the transparent colour; with
						// no transparent colour every pixel is opaque. For example, with a
						// transparent colour of (255,0,255), a (255,0,255) pixel becomes clear and
						// a (255,0,254) pixel stays opaque.
						int alpha = _transparentColor != null && color.R == _transparentColor.R && color.G == _transparentColor.G && color.B == _transparentColor.B ? 0 : 255;
						bitmap.SetPixel(x, y, System.Drawing.Color.FromArgb(alpha, color.R, color.G, color.B));
					}
				}
				bitmap.Save(stream, ImageFormat.Png);
			}
			// Rewinds so callers can read the PNG from its start.
			stream.Position = 0;
			return stream;
		}

		public string GetExtension()
		{
			return ".png";
		}

		public string RelationId()
		{
			// With relation id 3 this gives "rId3".
			return "rId" + _relationId.ToString();
		}

		/// <summary>
		/// The relative form is used from a page, the absolute form is the package part name.
		/// </summary>
		public string ResourceName(bool relative)
		{
			// With index 2 this is ../Resources/Images/image2.png in relative form, or
			// Documents/1/Resources/Images/image2.png in absolute form.
			if (relative)
				return "../Resources/Images/image" + _index.ToString() + GetExtension();
			return "Documents/1/Resources/Images/image" + _index.ToString() + GetExtension();
		}

		internal class HashKey
		{
			private GraphicsImage _image;
			private GraphicsColor _transparentColor;

			public HashKey(GraphicsImage image, GraphicsColor transparentColor)
			{
				_image = image;
				_transparentColor = transparentColor;
			}

			public override bool Equals(object obj)
			{
				HashKey key = obj as HashKey;
				// Keys for different images, as judged by !=, never match, whatever their colours.
				if (key == null || key._image != _image)
					return false;
				// Two null colours match; a null and a non-null colour never do.
				if (_transparentColor == null || key._transparentColor == null)
					return _transparentColor == null && key._transparentColor == null;
				return _transparentColor.Equals(key._transparentColor);
			}

			public override int GetHashCode()
			{
				// A null colour contributes 0, in line with Equals treating two nulls as equal.
				return _image.GetHashCode() ^ (_transparentColor == null ? 0 : _transparentColor.GetHashCode());
			}
		}
	}
}
