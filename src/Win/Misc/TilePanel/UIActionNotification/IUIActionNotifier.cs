namespace Infragistics.Win.Misc.TilePanel.UIActionNotification
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// Exposes the notifications raised when a tile header button is clicked.
	/// </summary>
	[ComVisible(true)]
	public interface IUIActionNotifier
	{
		/// <summary>
		/// Occurs after a tile header button has been clicked.
		/// </summary>
		event TileHeaderButtonClickedHandler TileHeaderButtonClicked;

		/// <summary>
		/// Occurs before a tile header button click is processed.
		/// </summary>
		event TileHeaderButtonClickingHandler TileHeaderButtonClicking;
	}

	/// <summary>
	/// A delegate used for the <see cref="IUIActionNotifier.TileHeaderButtonClicked"/> event.
	/// </summary>
	[ComVisible(true)]
	public delegate void TileHeaderButtonClickedHandler(object sender, TileHeaderButtonClickedEventArgs args);

	/// <summary>
	/// A delegate used for the <see cref="IUIActionNotifier.TileHeaderButtonClicking"/> event.
	/// </summary>
	[ComVisible(true)]
	public delegate void TileHeaderButtonClickingHandler(object sender, TileHeaderButtonClickingEventArgs args);

	/// <summary>
	/// Internal counterpart of the two public notifier events, one member per event of
	/// IUIActionNotifier.
	/// </summary>
	internal enum TilePanelUINotification
	{
		/// <summary>
		/// Matches the TileHeaderButtonClicked event, raised after the click has been handled.
		/// </summary>
		TileHeaderButtonClicked = 0,
		/// <summary>
		/// Matches the TileHeaderButtonClicking event, raised before the click is processed.
		/// </summary>
		TileHeaderButtonClicking = 1,
	}
}
