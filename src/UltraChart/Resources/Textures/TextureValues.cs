using System;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Textures
{
	/// <summary>
	/// Grayscale textures as intensity grids, indexed [y, x], that texture fills add to their
	/// fill color.
	/// </summary>
	internal static class TextureValues
	{
		private const int PresetSize = 64;

		/// <summary>
		/// The intensities of a preset texture. CustomImage needs an image and gives an empty
		/// texture here.
		/// </summary>
		internal static byte[,] FromPreset(TexturePresets preset)
		{
			return FromPreset(preset, null);
		}

		/// <summary>
		/// The intensities of a preset texture, or of the image for CustomImage.
		/// </summary>
		internal static byte[,] FromPreset(TexturePresets preset, Bitmap image)
		{
			switch (preset)
			{
				case TexturePresets.CustomImage:
					return image != null ? FromImage(image) : new byte[1, 1];
				default:
					return LightGrain();
			}
		}

		/// <summary>
		/// A fine, faint grain: fixed pseudo-random intensities from 0 to 47, the same on every
		/// call.
		/// </summary>
		private static byte[,] LightGrain()
		{
			byte[,] values = new byte[PresetSize, PresetSize];
			Random random = new Random(PresetSize);
			for (int y = 0; y < PresetSize; y++)
				for (int x = 0; x < PresetSize; x++)
					values[y, x] = (byte)random.Next(0, 48);
			return values;
		}

		/// <summary>
		/// The brightness of each pixel of the image, from 0 to 255; an empty texture when there
		/// is no image.
		/// </summary>
		internal static byte[,] FromImage(Bitmap image)
		{
			if (image == null)
				return new byte[1, 1];
			byte[,] values = new byte[image.Height, image.Width];
			for (int y = 0; y < image.Height; y++)
				for (int x = 0; x < image.Width; x++)
				{
					Color c = image.GetPixel(x, y);
					values[y, x] = (byte)((c.R * 30 + c.G * 59 + c.B * 11) / 100);
				}
			return values;
		}

		/// <summary>
		/// The texture with every intensity turned around (255 minus the value).
		/// </summary>
		internal static byte[,] Invert(byte[,] values)
		{
			int h = values.GetLength(0), w = values.GetLength(1);
			byte[,] result = new byte[h, w];
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
					result[y, x] = (byte)(255 - values[y, x]);
			return result;
		}
	}
}
