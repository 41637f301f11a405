using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Util
{
	/// <summary>
	/// Util: Provides a platform for getting certain properties of objects rendered on a display.
	/// </summary>
	[ComVisible(true)]
	public class Platform
	{
		/// <summary>
		/// Gets the size of the specified string with the specified font.
		/// </summary>
		/// <param name="str"></param>
		/// <param name="font"></param>
		/// <returns>the exact size the graphics device needs to show the text.</returns>
		public static SizeF GetStringSizePixels(string str, Font font)
		{
			// A null or empty string or a null font gives SizeF.Empty rather than throwing.
			if (str == null || str.Length == 0 || font == null)
				return SizeF.Empty;

			// Measuring needs a Graphics but no real surface, so a 1x1 bitmap is created for each
			// call.
			using (Bitmap bitmap = new Bitmap(1, 1))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					return graphics.MeasureString(str, font);
				}
			}
		}

		/// <summary>
		/// Gets the size of the specified string with the specified font and format.
		/// </summary>
		/// <param name="str"></param>
		/// <param name="font"></param>
		/// <param name="width"></param>
		/// <param name="format"></param>
		/// <returns>the exact size the graphics device needs to show the text.</returns>
		public static SizeF GetStringSizePixels(string str, Font font, int width, StringFormat format)
		{
			if (str == null || str.Length == 0 || font == null)
				return SizeF.Empty;

			using (Bitmap bitmap = new Bitmap(1, 1))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					return graphics.MeasureString(str, font, width, format);
				}
			}
        }

		/// <summary>
		/// Gets the actual size of a label using the specified style.
		/// </summary>
		/// <param name="str"></param>
		/// <param name="style"></param>
		public static SizeF GetLabelSizePixels(string str, LabelStyle style)
		{
			return GetLabelSizePixels(str, style, style.Font);
		}


		// The LabelStyle only stores the font name and some family info
		// so we need to know the font being used in order to determine
		// the text size within a given area.
		//
		/// <summary>
		/// Gets the actual size of a label using the specified style.
		/// </summary>
		/// <param name="str"></param>
		/// <param name="style"></param>
		/// <param name="font">Optionally provides the font to be used instead of
		/// from the style</param>
		public static SizeF GetLabelSizePixels(string str, LabelStyle style, Font font)
		{
			return Platform.GetLabelSizePixels(str, style, font, Rectangle.Empty);
		}


		/// <summary>
		/// Gets the actual size of a label using the specified style.
		/// </summary>
		/// <param name="str"></param>
		/// <param name="style"></param>
		/// <param name="font">Optionally provides the font to be used instead of from the style</param>
		/// <param name="bounds">An optional set of bounds in which the text must fit</param>
		public static SizeF GetLabelSizePixels(string str, LabelStyle style, Font font, Rectangle bounds)
		{
			if (str == null || str.Length == 0)
				return SizeF.Empty;

			SizeF size = Platform.GetStringSizePixels(str, font);

			// For wrapped text, we need to account for the fact that the wrapped text will take more lines that the
			// non-wrapped text. We therefore need to measure the size that the wrapped text will take use to determine
			// the resulting size.
			if (bounds != Rectangle.Empty && style.WrapText && style.ClipText)
			{
				int availableSpace;
				switch (style.Orientation)
				{
					case TextOrientation.VerticalLeftFacing:
					case TextOrientation.VerticalRightFacing:
						availableSpace = bounds.Width;
						break;
					default:
						availableSpace = bounds.Height;
						break;
				}

				// Lines are counted as how many text heights fit in the available space, at least
				// 1, e.g. 50 / 12 gives 4 lines, a quarter of the width each.
				int wrappedLineCount = (int)Math.Max(1, Math.Floor(availableSpace / size.Height));
				size.Height *= wrappedLineCount;
				size.Width /= wrappedLineCount;
			}

			switch (style.Orientation)
			{
				case TextOrientation.VerticalLeftFacing:
				case TextOrientation.VerticalRightFacing:
					// Vertical text swaps width and height.
					return new SizeF(size.Height, size.Width);

				case TextOrientation.Horizontal:
					return size;

				case TextOrientation.Custom:
					PointF[] textBoundsCoords = new PointF[]{new PointF(0f, 0f), new PointF(size.Width, 0), new PointF(0, size.Height)};
					// Builds a matrix that maps the text box onto its own corners, i.e. the
					// identity, so only the following rotation takes effect.
					var matrix = new Matrix(new RectangleF(0f, 0f, size.Width, size.Height), textBoundsCoords);
					PointF rotateCenter;
					PointF[] corners = new PointF[]{textBoundsCoords[0], textBoundsCoords[1], new PointF(size.Width, size.Height), textBoundsCoords[2]};
					using (matrix)
					{
						rotateCenter = new PointF(size.Width / 2, size.Height / 2);
						matrix.RotateAt((float)style.RotationAngle, rotateCenter);
						matrix.TransformPoints(corners);
					}
					// The extent of all four rotated corners gives the bounding box.
					float left = float.MaxValue;
					float right = float.MinValue;
					float top = float.MaxValue;
					float bottom = float.MinValue;

					foreach (var corner in corners)
					{
						left = Math.Min(corner.X, left);
						top = Math.Min(corner.Y, top);
						right = Math.Max(corner.X, right);
						bottom = Math.Max(corner.Y, bottom);
					}

					float width = right - left;
					float height = bottom - top;

					return new SizeF(width, height);
			}

			// Orientations without a case here are returned unrotated.
			return size;
		}

		/// <summary>
		/// Calculates the approximate string size in pixels.
		/// </summary>
		/// <param name="strings">The strings to calculate by</param>
		/// <param name="font">The font to use to calculate the label size for.</param>
		/// <param name="percentile">The maximum percentile that label can take up (0-100)</param>
		/// <returns>The size of the string value.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Infragistics.Perf.UseProperMethodsOnEnumerableObjectsRule", "Notifications::GetStringArrayAverageSizePixelsNotification", MessageId = "0")]
		public static int GetStringArrayAverageSizePixels(string[] strings, Font font, int percentile)
		{
			// A null array throws here; an empty one gives 0.
			if (strings.Length <= 0)
				return 0;

            int[] sizes = new int[strings.Length];
            for (int i = 0; i < strings.Length; i++)
            {
                sizes[i] = (int)Platform.GetStringSizePixels(strings[i], font).Width;
            }
            Array.Sort(sizes);

			// Clamp the percentile to 0-100
			if (percentile < 0)
				percentile = 0;
			if (percentile > 100)
				percentile = 100;
			// Truncates, then clamps to a position 1..n. E.g. 10 strings at the 90th percentile
			// take the 9th smallest width; 0 takes the smallest.
			int whichItem = (int)(strings.Length * (percentile * .01));
			if (whichItem <= 0)
				whichItem = 1;
			if (whichItem > strings.Length)
				whichItem = strings.Length;
            return sizes[whichItem - 1];
        }

        /// <summary>
        /// Gets the part of the text that fits on one line of the bounds, trimmed as the format specifies.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <param name="bounds"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Infragistics.Performance", "IG0080:TypeWithIDisposableNotDisposed")]
        public static string GetBestFitString(string text, Font font, ref Rectangle bounds, StringFormat format)
		{
			// The bitmap and graphics are never disposed.
			Bitmap bmp = new Bitmap(1, 1);
			Graphics g = Graphics.FromImage(bmp);
			int charsFit;
			int nLinesFilled;
			g.MeasureString(text, font, bounds.Size, format, out charsFit, out nLinesFilled);
			// The string is cut only when it fits on a single line; otherwise the text stays whole
			// and bounds is shifted right by 3 through the ref.
			if (nLinesFilled == 1)
				switch (format.Trimming)
				{
					case StringTrimming.Word:
					case StringTrimming.None:
					case StringTrimming.Character:
						// charsFit comes from GDI+ measurement and is never larger than
						// text.Length.
						text = text.Substring(0, charsFit);
						break;
					case StringTrimming.EllipsisCharacter:
					case StringTrimming.EllipsisWord:
						if (charsFit < text.Length)
						{
							text = text.Substring(0, charsFit);
							text += "...";
						}
						break;
					case StringTrimming.EllipsisPath:
						break;
				}
			else
			{
				bounds.X += 3;
				bounds.Width -= 3;
			}
			return text;
		}
	}
}
