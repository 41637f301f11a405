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

			return Format(resources.GetString(name, CultureInfo.CurrentUICulture) ?? string.Empty, args);
		}

		/// <summary>
		/// The text formatted with the arguments; unchanged when there are none, when it is too short to hold
		/// a placeholder, or when it doesn't fit them.
		/// </summary>
		internal static string Format(string text, object[] args)
		{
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
