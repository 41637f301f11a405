using System.Globalization;
using System.Resources;

namespace Infragistics.Shared
{
	/// <summary>
	/// Looks the strings of this assembly up by name in its resources, "Infragistics.Shared.strings".
	/// </summary>
	internal sealed class StringResources
	{
		private static readonly ResourceManager resources = new ResourceManager("Infragistics.Shared.strings", typeof(StringResources).Assembly);

		/// <summary>
		/// Returns the string of the name for the culture, not a customized one; an empty string
		/// when the resources hold no such name.
		/// </summary>
		public static string GetUncustomizedString(CultureInfo culture, string name)
		{
			return resources.GetString(name, culture) ?? string.Empty;
		}
	}
}
