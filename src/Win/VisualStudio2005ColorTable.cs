namespace Infragistics.Win
{
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.InteropServices;
	using Color = System.Drawing.Color;

	/// <summary>
	/// Color table styled after Visual Studio 2005.
	/// </summary>
	[ComVisible(true)]
    public sealed class VisualStudio2005ColorTable : VisualStudioBaseColorTable
	{
        private static readonly int BLUE_THEME;

		private static VisualStudio2005ColorTable colors;

		/// <summary>
		/// Creates an instance of the color table
		/// </summary>
		private VisualStudio2005ColorTable()
		{
		}

		/// <summary>
		/// Shared instance of the color table
		/// </summary>
		public static VisualStudio2005ColorTable Colors
		{
			// The single instance is created on first read and reused afterward, since the
			// constructor is private.
			get
			{
				if (colors == null)
				{
					colors = new VisualStudio2005ColorTable();
				}
				return colors;
			}
		}

        internal override int GetThemeIndex(MsTheme theme)
        {
            // Aero always maps to the fixed blue entry and skips the base theme logic; every other
            // theme is resolved by the base class.
            if (theme == MsTheme.Aero)
            {
                return BLUE_THEME;
            }
            return base.GetThemeIndex(theme);
        }

        static VisualStudio2005ColorTable()
        {
        }
	}
}
