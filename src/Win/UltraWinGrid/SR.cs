namespace Infragistics.Win.UltraWinGrid
{
	using System.Globalization;
	using System.Resources;

	/// <summary>
	/// The grid's string accessor: looks a key up in the grid's resources ("Infragistics.Win.UltraWinGrid.strings").
	/// A key with no string gives an empty string, as the other accessors do.
	/// </summary>
	internal sealed class SR
	{
		private static ResourceManager resources;

		private SR()
		{
		}

		public static string GetString(string name)
		{
			return GetString(name, null);
		}

		public static string GetString(string name, params object[] args)
		{
			if (resources == null)
				resources = new ResourceManager("Infragistics.Win.UltraWinGrid.strings", typeof(SR).Assembly);

			string text = resources.GetString(name, CultureInfo.CurrentUICulture) ?? string.Empty;
			if (args != null && args.Length > 0 && text.Length > 2)
			{
				try
				{
					text = string.Format(null, text, args);
				}
				catch (System.FormatException)
				{
				}
			}
			return text;
		}
	}
}
