using System;
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.WMF
{
	/// <summary>
	/// A device-independent bitmap carried by a StretchDIB or DIBStretchBlt record: an info header,
	/// the colour table and uncompressed rows (1, 4, 8, 24 or 32 bits per pixel, bottom-up unless
	/// the height is negative).
	/// </summary>
	internal class Image
	{
		private Infragistics.Documents.Graphics.Image _image;

		public void Load(Reader reader)
		{
			long start = reader.Stream.Position;
			int headerSize = reader.ReadInt();
			int width = reader.ReadInt();
			int height = reader.ReadInt();
			reader.ReadShort(); // planes
			int bitCount = reader.ReadShort();
			int compression = reader.ReadInt();
			reader.ReadInt(); // image size
			reader.ReadInt(); // x pixels per meter
			reader.ReadInt(); // y pixels per meter
			int colorsUsed = reader.ReadInt();
			reader.Stream.Position = start + headerSize;

			bool topDown = height < 0;
			height = Math.Abs(height);
			if (width <= 0 || height <= 0 || compression != 0 || (bitCount != 1 && bitCount != 4 && bitCount != 8 && bitCount != 24 && bitCount != 32))
				return;

			Color[] palette = new Color[0];
			if (bitCount <= 8)
			{
				int count = colorsUsed > 0 ? colorsUsed : 1 << bitCount;
				palette = new Color[count];
				for (int i = 0; i < count; i++)
					palette[i] = reader.ReadBGRColor();
			}

			byte[] data = new byte[width * height * 3];
			int stride = ((width * bitCount + 31) / 32) * 4;
			byte[] row = new byte[stride];
			for (int line = 0; line < height; line++)
			{
				reader.Stream.Read(row, 0, stride);
				int y = topDown ? line : height - 1 - line;
				for (int x = 0; x < width; x++)
				{
					byte r, g, b;
					if (bitCount == 24 || bitCount == 32)
					{
						int offset = x * (bitCount / 8);
						b = row[offset];
						g = row[offset + 1];
						r = row[offset + 2];
					}
					else
					{
						int bit = x * bitCount;
						int index = (row[bit / 8] >> (8 - bitCount - bit % 8)) & ((1 << bitCount) - 1);
						Color color = index < palette.Length ? palette[index] : Colors.Black;
						r = color.R;
						g = color.G;
						b = color.B;
					}
					int target = (y * width + x) * 3;
					data[target] = r;
					data[target + 1] = g;
					data[target + 2] = b;
				}
			}
			_image = new Infragistics.Documents.Graphics.Image(width, height, data);
		}

		/// <summary>
		/// The decoded bitmap, or null when its format is not supported.
		/// </summary>
		public Infragistics.Documents.Graphics.Image GetImage()
		{
			return _image;
		}
	}
}
