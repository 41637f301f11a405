/*
 * Serves as the ISerializable surrogate for the tile panel. Saving goes through GetObjectData,
 * which hands off to the panel when the streamer was built around one. Loading goes through the
 * private constructor, which reads each entry by name into the internal fields listed below.
 * Entries absent from the stream leave their field at its initial value.
 */
using System;
using Infragistics.Win.Misc.CommonControls;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Shared.Serialization;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Implementation of ISerializable for <see cref="UltraTilePanel"/>.
    /// </summary>
    [Serializable()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public sealed class UltraTilePanelStreamer : ISerializable
    {
		#region Private Members

		#region From base class

		/// <summary>
		/// Set only by the internal constructor; on an instance created by deserialization it stays
		/// null, so GetObjectData writes nothing.
		/// </summary>
		private UltraTilePanel tilePanel;

		#endregion // From base class

		#region Serialized

		internal AppearancesCollection appearances;
		internal AppearancesManager appearancesManager;
        /// <summary>
        /// These initializers are the values kept when the matching entry is missing from the
        /// stream, for example true for animations.
        /// </summary>
        internal bool animationsEnabled = true;
		internal Color backColorInternal = UltraTilePanel.DefaultBackColorInternal;
		internal UIElementBorderStyle borderStyle;
		internal UIElementBorderStyle dropAreaBorderStyle;
		internal UIElementBorderStyle emptyTileAreaBorderStyle;
		internal TileOrientation largeTileOrientation;
		internal LargeTilePosition largeTilePosition;
		internal int maximumColumns;
		internal int maximumRows;
		internal int maximumVisibleLargeTiles;
		internal int minimumColumns;
		internal int minimumRows;
		internal Size minimumTileSize = UltraTilePanel.DefaultMinimumTileSize;
		internal ScrollBarLook scrollBarLook;
		internal TileCollection tiles;
		internal UltraTileSettings tileSettings;

		#endregion // Serialized

		#endregion // Private Members

		#region Constructor

		internal UltraTilePanelStreamer(UltraTilePanel tilePanel)
		{
			this.tilePanel = tilePanel;
		}

		private UltraTilePanelStreamer( SerializationInfo info, StreamingContext context )
		{
			// Entries are matched by name, so their order in the stream does not matter. Names not
			// listed fall through the switch and are skipped, and a repeated name overwrites the
			// earlier value.
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name ) 
				{
					#region Serialized

					case "AnimationsEnabled":
                        // Each case converts the entry through Utils.DeserializeProperty to the
                        // field's type, passing the field's present value along, and casts the
                        // result back.
                        this.animationsEnabled = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.animationsEnabled );
						break;
					case "Appearances":
						this.appearances = (AppearancesCollection)Utils.DeserializeProperty( entry, typeof( AppearancesCollection ), this.appearances );
						break;
					case "AppearancesManager":
						this.appearancesManager = (AppearancesManager)Utils.DeserializeProperty( entry, typeof( AppearancesManager ), this.appearancesManager );
						break;
					case "BackColorInternal":
						this.backColorInternal = (Color)Utils.DeserializeProperty( entry, typeof( Color ), this.backColorInternal );
						break;
					case "BorderStyle":
						this.borderStyle = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyle );
						break;
					case "DropAreaBorderStyle":
						this.dropAreaBorderStyle = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.dropAreaBorderStyle );
						break;
					case "EmptyTileAreaBorderStyle":
						this.emptyTileAreaBorderStyle = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.emptyTileAreaBorderStyle );
						break;
					case "LargeTileOrientation":
						this.largeTileOrientation = (TileOrientation)Utils.DeserializeProperty( entry, typeof( TileOrientation ), this.largeTileOrientation );
						break;
					case "LargeTilePosition":
						this.largeTilePosition = (LargeTilePosition)Utils.DeserializeProperty( entry, typeof( LargeTilePosition ), this.largeTilePosition );
						break;
					case "MaximumColumns":
						this.maximumColumns = (int)Utils.DeserializeProperty( entry, typeof( int ), this.maximumColumns );
						break;
					case "MaximumRows":
						this.maximumRows = (int)Utils.DeserializeProperty( entry, typeof( int ), this.maximumRows );
						break;
					case "MaximumVisibleLargeTiles":
						this.maximumVisibleLargeTiles = (int)Utils.DeserializeProperty( entry, typeof( int ), this.maximumVisibleLargeTiles );
						break;
					case "MinimumColumns":
						this.minimumColumns = (int)Utils.DeserializeProperty( entry, typeof( int ), this.minimumColumns );
						break;
					case "MinimumRows":
						this.minimumRows = (int)Utils.DeserializeProperty( entry, typeof( int ), this.minimumRows );
						break;
					case "MinimumTileSize":
						this.minimumTileSize = (Size)Utils.DeserializeProperty( entry, typeof( Size ), this.minimumTileSize );
						break;
					case "ScrollBarLook":
						this.scrollBarLook = (ScrollBarLook)Utils.DeserializeProperty( entry, typeof( ScrollBarLook ), this.scrollBarLook );
						break;
					case "Tiles":
						// The tile collection is rebuilt here as a whole and stored as is.
						this.tiles = (TileCollection)Utils.DeserializeProperty( entry, typeof( TileCollection ), this.tiles );
						break;
					case "TileSettings":
						this.tileSettings = (UltraTileSettings)Utils.DeserializeProperty( entry, typeof( UltraTileSettings ), this.tileSettings );
						break;
					#endregion // Serialized
				}
			}
		}

		#endregion // Constructor

		#region Implementation

		/// <summary>
		/// Implementation of ISerializable.
		/// </summary>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]	
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
			// A streamer with no panel leaves info empty.
			if (this.tilePanel == null)
                return;

			// The panel writes its own state into info.
			this.tilePanel.GetObjectData( info, context );
		}

		#endregion // Implementation
    }
}
