using System.Security.Permissions;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A delegate used for the <see cref="Tile.StateChanged"/> and <see cref="Tile.StateChanged"/> events.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public delegate void TileStateChangedEventHandler(   object sender, TileStateChangedEventArgs e );

	/// <summary>
	/// A delegate used for 
	/// the <see cref="Tile.AllowStateChange"/> 
	/// and <see cref="TilePanel.AllowTileStateChange"/> events.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public delegate void TileStateChangingEventHandler(  object sender, TileStateChangingEventArgs e );
}
