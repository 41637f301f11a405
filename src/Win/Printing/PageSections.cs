using Infragistics.Win.Printing;
using System.Security.Permissions;

namespace Infragistics.Win.Printing
{
	#region PageSectionArea enum
	/// <summary>
	/// Nested bounds of a page section, from the outer edge inward: the whole area, then inside the
	/// margins, inside the borders, and inside the padding.
	/// </summary>
	internal enum PageSectionArea
	{
		/// <summary>
		/// The full bounds, before margins are removed.
		/// </summary>
		Overall,
		/// <summary>
		/// The bounds after the margins are removed.
		/// </summary>
		WithinMargins,
		/// <summary>
		/// The area inside the borders, within the margins.
		/// </summary>
		WithinBorders,
		/// <summary>
		/// The innermost area, inside the padding, where content is laid out.
		/// </summary>
		WithinPadding,
	}

	#endregion PageSectionArea enum

	#region PageNumberDisplayStyle enum

	/// <summary>
	/// Determines what the PageNumberArea shows.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum PageNumberDisplayStyle
	{
		/// <summary>
		/// Looks in the DisplayManager's DocumentPrintEngine to determine whether the
		/// header, then the footer should be checked. Whichever one has a non-Hidden
		/// PageNumberDisplayStyle is then set into the DisplayManager, which causes
		/// its PageNumberDisplayStyle to also be non-Default.
		/// </summary>
		Default,		

		/// <summary>
		/// PageNumber is left of first row (needs to be set by Printer)
		/// </summary>
		LeftOfRow,

		/// <summary>
		/// Page Number display below each page and is not set by Printer.
		/// Remove "Page Number" TableData from flow. Do not reevaluate flow.
		/// </summary>
		BelowEachPage,

		/// <summary>
		/// PageNumber is not shown. Do not reevaluate the flow.
		/// Remove "Page Number" TableData from flow.
		/// </summary>
		None
	}


	#endregion PageNumberDisplayStyle enum
}
