namespace Infragistics.Shared
{
	/// <summary>
	/// This interface is used to indicate that the object allows/disallows selectability.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface ISelectableItem
	{
		/// <summary>
		/// Returns a boolean indicating whether the item has been selected.
		/// </summary>
		bool IsSelected
		{
			// True only for the current selection state; it says nothing about whether the item
			// may be selected at all, which is IsSelectable.
			get;
		}

		/// <summary>
		/// Returns a boolean indicating whether the item is selectable.
		/// </summary>
		bool IsSelectable
		{
			// When false, callers should not place the item in a selection even if other flags
			// allow interaction.
			get;
		}

		/// <summary>
		/// Returns a boolean indicating whether the item is draggable.
		/// </summary>
		bool IsDraggable
		{
			// Reported separately from IsSelectable, so an item may be selectable without being
			// draggable.
			get;
		}

		/// <summary>
		/// Returns a boolean indicating whether the item is a TabStop.
		/// </summary>
		bool IsTabStop
		{
			// Controls whether keyboard tab navigation stops on the item.
			get;
		}
	}
}
