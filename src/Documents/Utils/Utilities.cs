using System;

namespace Infragistics.Documents.Utils
{
	/// <summary>
	/// Small helpers shared by the graphics and text classes.
	/// </summary>
	internal static class Utilities
	{
		/// <summary>
		/// The object a weak reference still holds, or null when there is none or it was collected.
		/// </summary>
		public static object GetWeakReferenceTarget(WeakReference reference)
		{
			if (reference == null)
				return null;
			try
			{
				return reference.Target;
			}
			catch (InvalidOperationException)
			{
				return null;
			}
		}

		/// <summary>
		/// The characters of the text, with halves of surrogate pairs that have no partner
		/// replaced by U+FFFD so each character can be laid out on its own.
		/// </summary>
		public static char[] GetUnicodeSafeCharArray(string text)
		{
			char[] chars = text.ToCharArray();
			for (int i = 0; i < chars.Length; i++)
			{
				if (char.IsHighSurrogate(chars[i]))
				{
					if (i + 1 < chars.Length && char.IsLowSurrogate(chars[i + 1]))
						i++;
					else
						chars[i] = '\uFFFD';
				}
				else if (char.IsLowSurrogate(chars[i]))
				{
					chars[i] = '\uFFFD';
				}
			}
			return chars;
		}
	}

	/// <summary>
	/// Numeric constants for geometry.
	/// </summary>
	internal static class ComputationUtils
	{
		public const double DEGREES_TO_RADIANS = Math.PI / 180.0;
	}
}
