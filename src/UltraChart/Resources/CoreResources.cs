namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// Row and column values with a special meaning.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public sealed class CoreResources
	{
		private CoreResources() { }
		/// <summary>No row or column was given.</summary>
		public const int ROW_COLUMN_UNDEFINED = -1;
		/// <summary>Every row or column.</summary>
		public const int ROW_COLUMN_ALL = -2;
	}
}
