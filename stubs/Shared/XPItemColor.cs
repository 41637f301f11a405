// Stand-in for the menu-item colours of the absent control framework's shared library: colours
// for highlighted, pressed and separator items, taken from the system colours, and a colour from
// hue, lightness and saturation.
using System;
using System.Drawing;

namespace Infragistics.Shared
{
	public static class XPItemColor
	{
		public static Color HighlightBorder { get { return SystemColors.Highlight; } }

		public static Color HighlightMouseOver { get { return ColorFromHLS(SystemColors.Highlight.GetHue(), 0.85f, SystemColors.Highlight.GetSaturation()); } }

		public static Color HighlightMouseDown { get { return ColorFromHLS(SystemColors.Highlight.GetHue(), 0.7f, SystemColors.Highlight.GetSaturation()); } }

		public static Color MenuIconArea { get { return SystemColors.Control; } }

		public static Color ToolSeparator { get { return SystemColors.ControlDark; } }

		/// <summary>The colour of <paramref name="hue"/> (degrees), <paramref name="lightness"/> and <paramref name="saturation"/> (0 to 1; out of range is clamped).</summary>
		public static Color ColorFromHLS(float hue, float lightness, float saturation)
		{
			lightness = Math.Max(0f, Math.Min(1f, lightness));
			saturation = Math.Max(0f, Math.Min(1f, saturation));
			if (saturation == 0f)
			{
				int grey = (int)Math.Round(lightness * 255f);
				return Color.FromArgb(grey, grey, grey);
			}

			float q = lightness < 0.5f ? lightness * (1f + saturation) : lightness + saturation - lightness * saturation;
			float p = 2f * lightness - q;
			float h = (hue % 360f) / 360f;
			return Color.FromArgb(Channel(p, q, h + 1f / 3f), Channel(p, q, h), Channel(p, q, h - 1f / 3f));
		}

		private static int Channel(float p, float q, float t)
		{
			if (t < 0f) t += 1f;
			if (t > 1f) t -= 1f;
			float v;
			if (t < 1f / 6f) v = p + (q - p) * 6f * t;
			else if (t < 0.5f) v = q;
			else if (t < 2f / 3f) v = p + (q - p) * (2f / 3f - t) * 6f;
			else v = p;
			return (int)Math.Round(Math.Max(0f, Math.Min(1f, v)) * 255f);
		}
	}
}
