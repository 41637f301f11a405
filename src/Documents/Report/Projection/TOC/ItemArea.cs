/*
 * Draws one contents entry inside its scene: the caption, then a run of leader characters, then
 * the destination page's formatted number at the scene's right edge. The caption is cut short with
 * a trailing "..." when it would not fit. The caption and the number are each wrapped in a
 * hyperlink to the item's destination page and position. The running width measured while building
 * the caption decides how many leader characters follow.
 */
using System;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Utils;
using Infragistics.Documents.Report.Text;
using Infragistics.Documents.Report.Text.Atoms;
using Infragistics.Documents.Report.TOC;

namespace Infragistics.Documents.Report.Projection.TOC
{
    internal class ItemArea : Area
    {
        private Item _item;

        public ItemArea(Item item)
        {
            _item = item;
        }

        public override void Draw(IGraphics graphics)
        {
            // Nothing is drawn for an area with no width or height.
            if (_width <= 0 || _height <= 0)
            {
                return;
            }

            // Set up text attributes.
            Style style = _item.Level.Style;

            graphics.Font = style.Font;
            graphics.Brush = style.Brush;
            graphics.CharSpacing = style.CharSpacing;

            // Calculate baseline.
            Point point = ClientToView(0, 0);
            float x = point.X + _scene.Left;
            float y = point.Y + _scene.Top;

            // Draw caption.
            CharBuffer buffer = new CharBuffer();

            float actualWidth = 0;
            float charWidth = graphics.GetStringWidth(".");
            float ellipsisWidth = charWidth * 3;
            // The caption may use the scene width minus room for three dots; e.g. a 100-wide scene
            // with a 4-wide dot leaves 88 for text and 12 for the ellipsis.
            float maxWidth = _scene.Width - ellipsisWidth;

            // A non-null plain caption takes precedence over the text's atoms.
            if (_item.Text.Caption != null)
            {
                string caption = _item.Text.Caption;

                for (int i = 0; i < caption.Length; i++)
                {
                    char value = caption[i];

                    float width = graphics.GetCharWidth(value);

                    actualWidth += width;

                    if (actualWidth > maxWidth)
                    {
                        buffer.Add("...");

                        // The character that overflowed was counted but not drawn, so its width is
                        // swapped for the ellipsis width; with 10-wide characters the ninth brings
                        // the total to 90 > 88, and it becomes 90 + 12 - 10 = 92.
                        actualWidth += ellipsisWidth - width;

                        break;
                    }

                    buffer.Add(value);
                }
            }
            else
            {
                foreach (Atom atom in _item.Text.Atoms)
                {
                    // Atoms that are not characters are drawn as a space, and line breaks and tabs
                    // are turned into a space so the entry stays on one line.
                    char value = ' ';

                    if (atom.Type == AtomType.Char)
                    {
                        value = ((Infragistics.Documents.Report.Text.Atoms.Char)atom).Value;
                    }

                    if (value == '\n' || value == '\t')
                    {
                        value = ' ';
                    }

                    float width = graphics.GetCharWidth(value);

                    actualWidth += width;

                    if (actualWidth > maxWidth)
                    {
                        buffer.Add("...");

                        actualWidth += ellipsisWidth - width;

                        break;
                    }

                    buffer.Add(value);
                }
            }

            Destination dest = _item.Text.GetDestination();

            graphics.StartHyperlink(dest.Page.AbsoluteIndex, dest.X, dest.Y);
            graphics.DrawString(x, y, buffer.ToString());
            graphics.EndHyperlink();

            // Draw leader.
            buffer = new CharBuffer();

            // A leader format other than dots, dashes or lines fills the gap with spaces.
            char leaderChar = ' ';

            LeaderFormat leaderFormat = _item.Level.Leader;

            if (leaderFormat == LeaderFormat.Dots)
            {
                leaderChar = '.';
            }
            else if (leaderFormat == LeaderFormat.Dashes)
            {
                leaderChar = '-';
            }
            else if (leaderFormat == LeaderFormat.Lines)
            {
                leaderChar = '_';
            }

            charWidth = graphics.GetStringWidth(leaderChar.ToString());

            // Counting one leader character in advance stops the fill one character short of the
            // right edge.
            actualWidth += charWidth;

            // Restores the full scene width as the fill limit; continuing the example, 92 + 4 = 96
            // < 100 adds one dot, and 100 ends the loop.
            maxWidth += ellipsisWidth;

            while (actualWidth < maxWidth)
            {
                buffer.Add(leaderChar);

                actualWidth += charWidth;
            }

            // The leader is drawn without an explicit position, after the caption.
            graphics.DrawString(buffer.ToString());

            // Draw number.
            x += _scene.Width;

            // The number is placed at x moved right by the full scene width, and it links to the
            // same destination as the caption.
            graphics.StartHyperlink(dest.Page.AbsoluteIndex, dest.X, dest.Y);
            graphics.DrawString(x, y, dest.Page.FormattedNumber());
            graphics.EndHyperlink();
        }
    }
}
