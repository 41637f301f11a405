/*
 * Names the print preview cursors, including zoom, hand and snapshot cursors.
 */
using System.Windows.Forms;

namespace Infragistics.Win.Printing
{
    internal enum CursorType
    {
        DynamicZoom,
        HandOpen,
        HandClosed,
        SnapShot,
        ZoomIn,
        ZoomOut,
        ZoomNotAllowed,
    }
}
