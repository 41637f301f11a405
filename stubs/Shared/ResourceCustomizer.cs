// Stand-in for the string customizer of the absent control framework's shared library: the texts an
// application puts in place of a component's resource strings, by name.
using System.Collections;

namespace Infragistics.Shared
{
	/// <summary>Keeps the customized texts of resource strings, by name.</summary>
	public sealed class ResourceCustomizer
	{
		private readonly Hashtable customizedStrings = new Hashtable();

		/// <summary>The customized text of <paramref name="name"/>, or null when it has none.</summary>
		public string GetCustomizedString(string name)
		{
			return this.customizedStrings[name] as string;
		}

		/// <summary>Puts <paramref name="customizedText"/> in place of the string <paramref name="name"/>; null resets it.</summary>
		public void SetCustomizedString(string name, string customizedText)
		{
			if (customizedText == null)
				this.customizedStrings.Remove(name);
			else
				this.customizedStrings[name] = customizedText;
		}

		/// <summary>Resets the string <paramref name="name"/> to its resource text.</summary>
		public void ResetCustomizedString(string name)
		{
			this.SetCustomizedString(name, null);
		}

		/// <summary>Resets every customized string.</summary>
		public void ResetAllCustomizedStrings()
		{
			this.customizedStrings.Clear();
		}
	}

	/// <summary>The customizer whose texts replace the resource strings of this library.</summary>
	public static class StringOverriders
	{
		public static readonly ResourceCustomizer Customizer = new ResourceCustomizer();
	}
}
