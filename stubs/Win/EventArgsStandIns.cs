// Stand-in for event-argument classes of controls the tree lacks (navigation bar, tile panel, validator,
// image editor, data source, print document, spell checker): the delegates of the present files name them.
using System;
using System.ComponentModel;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Every argument class in this file is empty, so handlers receive no data about the event. The
	/// library's argument classes carry details such as the location, tile, row or page involved.
	/// </summary>
	public class ActionButtonEventArgs : EventArgs { }
	public class ActionButtonToolTipDisplayingEventArgs : EventArgs { }
	public class ActiveLocationChangedEventArgs : EventArgs { }
	public class ActiveLocationChangingEventArgs : CancelEventArgs { }
	public class CancelableEditModeEventArgs : CancelEventArgs { }
	public class EditModeEventArgs : EventArgs { }
	public class ExitingEditModeEventArgs : CancelEventArgs { }
	public class InitializeLocationsEventArgs : EventArgs { }
	public class LocationCollapsedEventArgs : EventArgs { }
	public class LocationExpandedEventArgs : EventArgs { }
	public class LocationExpandingEventArgs : CancelEventArgs { }
	public class LocationToolTipDisplayingEventArgs : EventArgs { }
	public class NavigationPathParseErrorEventArgs : EventArgs { }
	public class SelectedLocationChangedEventArgs : EventArgs { }
	public class SelectedLocationChangingEventArgs : CancelEventArgs { }
	public class ToolTipDisplayingEventArgs : EventArgs { }
	public class TileStateChangedEventArgs : EventArgs { }
	public class TileStateChangingEventArgs : CancelEventArgs { }
	public class TileHeaderButtonClickedEventArgs : EventArgs { }
	public class TileHeaderButtonClickingEventArgs : CancelEventArgs { }
	public class ValidatingEventArgs : CancelEventArgs { }
	public class ValidationErrorEventArgs : EventArgs { }
}

namespace Infragistics.Win.UltraImageEditor
{
	public class AfterImageEditedEventArgs : EventArgs { }
	public class BeforeImageEditedEventArgs : CancelEventArgs { }
	public class ColorSelectedEventArgs : EventArgs { }
	public class DrawingFontChangedEventArgs : EventArgs { }
	public class DuringImageEditEventArgs : EventArgs { }
	public class MouseVirtualPositionChangedEventArgs : EventArgs { }
}

namespace Infragistics.Win.UltraWinDataSource
{
	public class InitializeRowsCollectionEventArgs : EventArgs { }
	public class RowAddedEventArgs : EventArgs { }
	public class RowAddingEventArgs : CancelEventArgs { }
	public class RowDeletedEventArgs : EventArgs { }
	public class RowDeletingEventArgs : CancelEventArgs { }
}

namespace Infragistics.Win.Printing
{
	public class HeaderFooterPrintedEventArgs : EventArgs { }
	public class HeaderFooterPrintingEventArgs : CancelEventArgs { }
	public class PageBodyPrintedEventArgs : EventArgs { }
	public class PageBodyPrintingEventArgs : CancelEventArgs { }
	public class PagePrintedEventArgs : EventArgs { }
	public class PagePrintingEventArgs : CancelEventArgs { }
}

namespace Infragistics.Win.UltraWinSpellChecker
{
	public class ScrolledEventArgs : EventArgs { }
}

namespace Infragistics.Win.UltraWinSpellChecker
{
	public interface IUltraSpellCheckerConverter { }
}
