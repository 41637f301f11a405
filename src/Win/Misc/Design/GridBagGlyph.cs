/*
 * Abstract base for the design-time glyphs drawn over a grid bag panel. Each glyph stores an
 * orientation, which must be vertical or horizontal, and the panel's bounds in adorner
 * coordinates. It also holds a cursor that a subclass supplies through GetCursor and that is
 * fetched only on first use. GetAdjustedMouseLoc turns a point in the same coordinates into one
 * relative to the control's top-left corner.
 */
using System;
using System.Windows.Forms.Design.Behavior;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.Misc.Design
{
    internal abstract class GridBagGlyph : Glyph
    {
        private Orientation orientation;
        private Rectangle controlBounds;
        private Cursor cursor;

        internal GridBagGlyph(Behavior behavior,
            Orientation orientation,
            Rectangle controlBounds)
            : base(behavior)
        {
            // Only the two defined Orientation values are accepted; any other value, such as one
            // cast from an out-of-range integer, throws before any field is set.
            switch (orientation)
            {
                case Orientation.Vertical:
                case Orientation.Horizontal:
                    this.controlBounds = controlBounds;
                    this.orientation = orientation;
                    break;
                default:
                    throw new ArgumentException("Unknown Orientation value", "orientation");
            }
        }

        internal abstract Cursor GetCursor();

        internal Cursor Cursor
        {
            get
            {
                if (this.cursor == null)
                    this.cursor = this.GetCursor();

                return this.cursor;
            }
        }

        internal Orientation Orientation
        {
            get
            {
                return this.orientation;
            }
        }

        internal Rectangle ControlBounds
        {
            get
            {
                return this.controlBounds;
            }
        }

        internal virtual Point GetAdjustedMouseLoc(Point mouseLoc)
        {
            // For bounds at (100, 50), a mouse point of (130, 70) becomes (30, 20).
            Point adjustedLoc = mouseLoc;
            adjustedLoc.X -= this.controlBounds.Left;
            adjustedLoc.Y -= this.controlBounds.Top;

            return adjustedLoc;
        }
    }
}
