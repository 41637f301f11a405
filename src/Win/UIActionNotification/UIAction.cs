namespace Infragistics.Win.UIActionNotification
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Exposes the user interface action that caused a notification.
	/// </summary>
	[ComVisible(true)]
	public interface IUIActionEventArgs
	{
		/// <summary>
		/// The action that caused the notification.
		/// </summary>
		UIAction Action { get; }
	}

	/// <summary>
	/// Identifies the kind of user interface action.
	/// </summary>
	[ComVisible(true)]
	public enum UIAction
	{
		/// <summary>
		/// No action.
		/// </summary>
		None = 0,
		/// <summary>
		/// A mouse button was pressed.
		/// </summary>
		MouseDown = 1,
		/// <summary>
		/// The mouse was clicked.
		/// </summary>
		MouseClick = 2,
		/// <summary>
		/// A mouse button was released.
		/// </summary>
		MouseUp = 3,
		/// <summary>
		/// The mouse was double-clicked.
		/// </summary>
		MouseDoubleClick = 4,
		/// <summary>
		/// The mouse was dragged.
		/// </summary>
		MouseDrag = 5,
		/// <summary>
		/// The mouse wheel was turned.
		/// </summary>
		MouseWheel = 6,
		/// <summary>
		/// The mouse was used to pan.
		/// </summary>
		MousePan = 7,
		/// <summary>
		/// The keyboard was used.
		/// </summary>
		Keyboard = 8,
		/// <summary>
		/// A scroll bar was used.
		/// </summary>
		ScrollBar = 9,
		/// <summary>
		/// An accessibility client performed the action.
		/// </summary>
		Accessibility = 10,
	}
}
