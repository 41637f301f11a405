namespace Infragistics.Win.UltraWinGrid.DocumentExport
{
	using System.Globalization;
	using System.Resources;

	/// <summary>
	/// The string accessor of the document exporter: looks a key up in the
	/// part's resources (<see cref="AssemblyConstants.BaseResourceName"/>), after the string customizer.
	/// </summary>
	internal sealed class DocumentExportStrings
	{
		private static ResourceManager resources;

		private static ResourceManager Resources
		{
			get
			{
				if (resources == null)
					resources = new ResourceManager(AssemblyConstants.BaseResourceName, typeof(DocumentExportStrings).Assembly);
				return resources;
			}
		}

		public static string GetString(string name)
		{
			return GetString(name, null);
		}

		public static string GetString(string name, params object[] args)
		{
			// A customized string wins; a key with no string gives an empty string, as the other accessors do.
			string text = LocalizedStrings.Customizer.GetCustomizedString(name);
			if (text == null)
				text = Resources.GetString(name, CultureInfo.CurrentUICulture) ?? string.Empty;
			return SR.Format(text, args);
		}

		public static object GetObject(string name)
		{
			return Resources.GetObject(name, CultureInfo.CurrentUICulture);
		}
	}
}
