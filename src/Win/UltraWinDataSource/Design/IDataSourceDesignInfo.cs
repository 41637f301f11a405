namespace Infragistics.Win.UltraWinDataSource.Design
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// Exposes design-time information about a data source.
	/// </summary>
	[ComVisible(true)]
	public interface IDataSourceDesignInfo
	{
		/// <summary>
		/// Whether the data source is in design mode.
		/// </summary>
		bool DesignMode { get; set; }

		/// <summary>
		/// Whether the data source is initializing.
		/// </summary>
		bool Initializing { get; set; }
	}
}
