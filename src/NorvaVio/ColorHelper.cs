using System;
using System.Drawing;

namespace NorvaVio
{
	/// <summary>
	/// Mixes two colours channel by channel with the usual layer blend modes. The opacity, 0 to
	/// 100, says how much of the blended result replaces the base colour.
	/// </summary>
	public sealed class ColorHelper
	{
		private ColorHelper(){}

		/// <summary>
		/// Makes an opaque colour, each channel clamped to 0..255.
		/// </summary>
		public static Color CreateColorFromRGB(int red, int green, int blue)
		{
			return Color.FromArgb(Clamp(red), Clamp(green), Clamp(blue));
		}

		/// <summary>
		/// Lays blendColor over baseColor at opacity percent: 40 gives 40 % blend and 60 % base.
		/// </summary>
		public static Color OpacityMix(Color blendColor, Color baseColor, int opacity)
		{
			return Mix(baseColor, blendColor, opacity, (a, b) => b);
		}

		/// <summary>
		/// Soft light: a blend colour darker than mid grey darkens the base, a lighter one
		/// lightens it; black squares each channel, white takes its square root.
		/// </summary>
		public static Color SoftLightMix(Color baseColor, Color blendColor, int opacity)
		{
			return Mix(baseColor, blendColor, opacity, (a, b) => b < 0.5
				? 2 * a * b + a * a * (1 - 2 * b)
				: 2 * a * (1 - b) + Math.Sqrt(a) * (2 * b - 1));
		}

		/// <summary>
		/// Overlay: multiplies where the base is dark and screens where it is light.
		/// </summary>
		public static Color OverlayMix(Color baseColor, Color blendColor, int opacity)
		{
			return Mix(baseColor, blendColor, opacity, (a, b) => a < 0.5
				? 2 * a * b
				: 1 - 2 * (1 - a) * (1 - b));
		}

		/// <summary>
		/// Applies mode to each channel scaled to 0..1, then moves the base toward the result by
		/// opacity percent.
		/// </summary>
		private static Color Mix(Color baseColor, Color blendColor, int opacity, Func<double, double, double> mode)
		{
			return CreateColorFromRGB(
				MixChannel(baseColor.R, blendColor.R, opacity, mode),
				MixChannel(baseColor.G, blendColor.G, opacity, mode),
				MixChannel(baseColor.B, blendColor.B, opacity, mode));
		}

		private static int MixChannel(int baseValue, int blendValue, int opacity, Func<double, double, double> mode)
		{
			double mixed = mode(baseValue / 255.0, blendValue / 255.0) * 255;
			return (int)Math.Round(baseValue + (mixed - baseValue) * opacity / 100.0);
		}

		private static int Clamp(int value)
		{
			return Math.Max(0, Math.Min(255, value));
		}
	}
}
