/*
 * Reads a metafile stream and either reports its size in points from the header or replays its
 * drawing records onto an IGraphics surface. Metafile.Playback checks the signature and works out
 * scale factors from the header's bounding box and units per inch. It then walks the records one
 * at a time and dispatches on each record's function code. A State object holds the current pen,
 * brush, font, text settings, offsets, extents and current position, and a stack holds saved
 * copies of it. Records that create objects fill slots in an object table, and later select and
 * delete records address those slots by index. Font and Pen parse their own record bodies, and
 * Reader supplies little-endian reads over the same stream whose Position Playback also moves
 * directly.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.WMF;

namespace Infragistics.Documents.WMF
{
    /// <summary>
    /// Keeps only the stream between calls. GetSize and Playback each seek to position 0
    /// themselves, so they can be called in either order and more than once, and Playback rebuilds
    /// all drawing state on each call.
    /// </summary>
    internal class Metafile
    {
        private Stream _stream;
        /// <summary>
        /// The live drawing state that every record reads or changes. A restore record replaces it
        /// with a popped copy instead of editing it.
        /// </summary>
        private State _state;
        /// <summary>
        /// Saved copies pushed by the save record and popped by the restore record, each one
        /// matched with a graphics.SaveState or RestoreState call.
        /// </summary>
        private Stack<State> _states;
        /// <summary>
        /// Object table addressed by the index in select and delete records. A null slot marks a
        /// freed entry that Add reuses.
        /// </summary>
        private List<Object> _objects;
        
        /// <summary>
        /// Throws ArgumentNullException for a null stream. The stream must also be seekable,
        /// because both public methods set Position.
        /// </summary>
        public Metafile(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");
            _stream = stream;
        }

        /// <summary>
        /// Returns the width and height in points at 72 per inch, taken from the header bounding
        /// box. For example, left 0, right 2880 and 1440 units per inch give 2880 / 1440 * 72 =
        /// 144. It returns 0 by 0 when the signature does not match or when units per inch is zero.
        /// </summary>
        public Size GetSize()
        {
            Reader reader = new Reader(_stream);
            
            _stream.Position = 0;
            
            float width = 0, height = 0;
            uint signature = reader.ReadUInt();
            if (signature == 0x9AC6CDD7) 
            {
                // Skips two bytes between the signature and the bounding box. The box is four
                // signed 16-bit values, followed by the units per inch.
                _stream.Position = _stream.Position + 2;
                float left = reader.ReadShort();
                float top = reader.ReadShort();
                float right = reader.ReadShort();
                float bottom = reader.ReadShort();
                float unitsPerInch = reader.ReadShort();
                if (unitsPerInch != 0) 
                {
                    // When right is less than left the width comes out negative; no sign
                    // correction is made here.
                    width = (right - left) / unitsPerInch * 72;
                    height = (bottom - top) / unitsPerInch * 72;
                }
            }
            return new Size(width, height);
        }

        /// <summary>
        /// Draws the records with the top-left origin at x, y and a size multiplier of scale; if
        /// fontMapper is not null, it renames fonts before use. It returns without drawing when the
        /// signature is wrong or when the box width, box height or units per inch is zero. It stops
        /// at the first record whose length is zero or negative.
        /// </summary>
        public void Playback(IGraphics graphics, float x, float y, float scale, IFontMapper fontMapper) 
        {
            Reader reader = new Reader(_stream);

            _stream.Position = 0;

            uint signature = reader.ReadUInt();
            if (signature != 0x9AC6CDD7)
                return;

            // Each call starts from a fresh state with a default font, brush and pen, so records
            // drawn before any select record still have objects to use.
            _state = new State();

            _state.Font = new Font();
            _state.Brush = new Brush();
            _state.Pen = new Pen();

            // The caller's origin is stored here because x and y are reused further down as
            // scratch coordinates for each record.
            _state.X = x;
            _state.Y = y;

            _states = new Stack<State>();
            _objects = new List<Object>(100);

            _stream.Position = _stream.Position + 2;
            float left = reader.ReadShort();
            float top = reader.ReadShort();
            float right = reader.ReadShort();
            float bottom = reader.ReadShort();
            float sizeX = right - left;
            float sizeY = bottom - top;
            float unitsPerInch = reader.ReadShort();
            // A zero-sized box or zero units per inch would cause division by zero in the scale
            // factors and in later length conversions.
            if (sizeX == 0 || sizeY == 0 || unitsPerInch == 0)
                return;

            _state.OffsetX = left;
            _state.OffsetY = top;
            _state.ExtentX = sizeX;
            _state.ExtentY = sizeY;
            // ScaleX is the drawing width in points divided by 100, times scale. A box 1440 units
            // wide at 1440 units per inch is 72 points, which gives 0.72 at scale 1. Lengths
            // elsewhere are converted as value * ScaleX / ExtentX, so while ExtentX is still 1440
            // a length of 20 units becomes 20 * 0.72 / 1440 = 0.01.
            _state.ScaleX = sizeX / unitsPerInch *  72 / 100 * scale;
            _state.ScaleY = sizeY / unitsPerInch * 72 / 100 * scale;

            // Skips the rest of the header so that the position sits on the first record's length
            // field.
            _stream.Position = _stream.Position + 24;

            float width, height;

            while (_stream.Position < _stream.Length) 
            {
                long pos = _stream.Position;
                // Each record starts with its length in 16-bit words, counted from the record's
                // first byte, so the length field and the function code are included. At the end
                // of the stream ReadInt returns -1, which also ends playback here.
                int length = reader.ReadInt();
                if (length <= 0)
                    return;
    
                short function = reader.ReadShort();
    
                // pos2 is where the next record starts. Because the position is set to it after
                // the switch, a case may skip fields or read less than the record holds, and
                // unknown function codes are passed over. For example, a record at byte 100 with
                // length 7 ends at byte 114.
                long pos2 = pos + (long)length * 2;
    
                switch (function) 
                {
                    // Draws an arc with the pen only. The fields come in reverse order: the radial
                    // point named e, then b, then the box's bottom, right, top and left. Each
                    // angle is measured from the box centre, with the y difference taken as centre
                    // minus point, so a point above the centre (smaller y) gets a positive y in
                    // CalculateAngle.
                    case 0x817:
                        {
                            float yb = _state.TranslateY(reader.ReadShort());
                            float xb = _state.TranslateX(reader.ReadShort());
                            float ye = _state.TranslateY(reader.ReadShort());
                            float xe = _state.TranslateX(reader.ReadShort());
                            float y4 = _state.TranslateY(reader.ReadShort());
                            float x4 = _state.TranslateX(reader.ReadShort());
                            float y3 = _state.TranslateY(reader.ReadShort());
                            float x3 = _state.TranslateX(reader.ReadShort());
                            float xc = (x3 + x4) / 2;
                            float yc = (y3 + y4) / 2;
                            float angleBegin = CalculateAngle(0, 0, xe - xc, yc - ye);
                            float angleEnd = CalculateAngle(0, 0, xb - xc, yc - yb);
                            x = x3;
                            y = y3;
                            width = x4 - x3;
                            height = y4 - y3;
                            graphics.Pen = _state.Pen.GetPen(_state);
                            graphics.DrawArc(x, y, width, height, angleBegin, angleEnd, PaintMode.Stroke);
                        }
                        break;
                    // Uses the same field layout and angle derivation as the 0x817 case, but the
                    // chord is filled with the state brush as well as stroked.
                    case 0x830:
                        {
                            float yb = _state.TranslateY(reader.ReadShort());
                            float xb = _state.TranslateX(reader.ReadShort());
                            float ye = _state.TranslateY(reader.ReadShort());
                            float xe = _state.TranslateX(reader.ReadShort());
                            float y4 = _state.TranslateY(reader.ReadShort());
                            float x4 = _state.TranslateX(reader.ReadShort());
                            float y3 = _state.TranslateY(reader.ReadShort());
                            float x3 = _state.TranslateX(reader.ReadShort());
                            float xc = (x3 + x4) / 2;
                            float yc = (y3 + y4) / 2;
                            float angleBegin = CalculateAngle(0, 0, xe - xc, yc - ye);
                            float angleEnd = CalculateAngle(0, 0, xb - xc, yc - yb);
                            x = x3;
                            y = y3;
                            width = x4 - x3;
                            height = y4 - y3;
                            graphics.Brush = _state.Brush.GetBrush(_state);
                            graphics.Pen = _state.Pen.GetPen(_state);
                            graphics.DrawChord(x, y, width, height, angleBegin, angleEnd, PaintMode.FillStroke);
                        }
                        break;
                    // Object-creating records whose contents are not parsed still take a table
                    // slot through a placeholder. This keeps the indexes used by later select and
                    // delete records in step with the file.
                    case 0x6fe:
                        Add(new Object());
                        break;
                    case 0x2fd:
                        Add(new Object());
                        break;
                    // This code and 0x142 are both parsed by Brush.Load and stored in the table
                    // the same way.
                    case 0x2fc:
                        {
                            Brush br = new Brush();
                            br.Load(reader);
                            Add(br);
                        }
                        break;
                    case 0x142:
                        {
                            Brush br = new Brush();
                            br.Load(reader);
                            Add(br);
                        }
                        break;
                    // Font.Load reads the height, angle, style flags, charset and face name from
                    // the record body.
                    case 0x2fb:
                        {
                            Font fn = new Font();
                            fn.Load(reader);                            
                            Add(fn);
                        }
                        break;
                    case 0x0f7:
                        Add(new Object());
                        break;
                    case 0x1f9:
                        Add(new Object());
                        break;
                    case 0x2fa:
                        {
                            Pen pn = new Pen();
                            pn.Load(reader);
                            Add(pn);
                        }
                        break;
                    case 0x6ff:
                        Add(new Object());
                        break;
                    // Delete record: frees the slot at the given index so the next Add can reuse
                    // it. Indexes out of range are ignored.
                    case 0x1f0:
                        Remove(reader.ReadShort());
                        break;
                    // The fields are bottom, right, top, left, and the ellipse fills and strokes
                    // the box they bound.
                    case 0x418:
                        {
                            float y2 = _state.TranslateY(reader.ReadShort());
                            float x2 = _state.TranslateX(reader.ReadShort());
                            float y1 = _state.TranslateY(reader.ReadShort());
                            float x1 = _state.TranslateX(reader.ReadShort());
                            x = x1;
                            y = y1;
                            width = x2 - x1;
                            height = y2 - y1;
                            graphics.Brush = _state.Brush.GetBrush(_state);
                            graphics.Pen = _state.Pen.GetPen(_state);
                            graphics.DrawEllipse(x, y, width, height, PaintMode.FillStroke);
                        }
                        break;
                    // Text record: a position, then the character count and option flags, then the
                    // text. When bit 0x0001 of the text alignment is set, the stored current
                    // position replaces the position in the record.
                    case 0xa32:
                        {
                            y = reader.ReadShort();
                            x = reader.ReadShort();
                            if ((_state.TextAlignment & 0x0001) == 0x0001) 
                            {
                                y = _state.Position.Y;
                                x = _state.Position.X;
                            }
                            // Position is kept in untranslated units, so translation has to happen
                            // after choosing between the record's position and the current
                            // position.
                            y = _state.TranslateY(y);
                            x = _state.TranslateX(x);
                            short count = reader.ReadShort();
                            short options = reader.ReadShort();
                            // A negative count skips the rest of this record, and the position
                            // still moves to pos2 afterwards.
                            if (count < 0)
                                break;
                            // When either of the 0x0006 option bits is set, four 16-bit values
                            // come before the text and are skipped.
                            if ((options & 0x0006) != 0)
                                _stream.Position = _stream.Position + 8;
                            byte[] text = new byte[count];
                            for (short j = 0; j < count; j++)
                                text[j] = (byte)reader.ReadByte();
                            // Empty text, or a single character whose code is at or below the
                            // space, draws nothing.
                            if (count == 0 || (count == 1 && text[0] <= (byte)' '))
                                break;
                            DrawText(graphics, x, y, text, fontMapper);
                        }
                        break;
                    // Draws a line from the current position to the record's point. The new point,
                    // in untranslated units, becomes the current position, so the next such record
                    // continues from where this line ends.
                    case 0x213:
                        {
                            y = reader.ReadShort();
                            x = reader.ReadShort();
                            float Y1 = _state.TranslateY(_state.Position.Y);
                            float X1 = _state.TranslateX(_state.Position.X);
                            _state.Position = new Point(x, y);
                            float Y2 = _state.TranslateY(y);
                            float X2 = _state.TranslateX(x);
                            graphics.Pen = _state.Pen.GetPen(_state);
                            graphics.DrawLine(X1, Y1, X2, Y2);
                        }
                        break;
                    // Only moves the current position; nothing is drawn.
                    case 0x214:
                        {
                            y = reader.ReadShort();
                            x = reader.ReadShort();
                            _state.Position = new Point(x, y);
                        }
                        break;
                    // Laid out and measured like the 0x817 case, with the radial points first and
                    // then bottom, right, top, left. It is drawn with PaintMode.FillStroke, using
                    // both the state brush and the pen.
                    case 0x81a:
                        {
                            float y2 = _state.TranslateY(reader.ReadShort());
                            float x2 = _state.TranslateX(reader.ReadShort());
                            float y3 = _state.TranslateY(reader.ReadShort());
                            float x3 = _state.TranslateX(reader.ReadShort());
                            float y4 = _state.TranslateY(reader.ReadShort());
                            float x4 = _state.TranslateX(reader.ReadShort());
                            float y1 = _state.TranslateY(reader.ReadShort());
                            float x1 = _state.TranslateX(reader.ReadShort());
                            float xc = (x1 + x4) / 2;
                            float yc = (y1 + y4) / 2;
                            float angleBegin = CalculateAngle(0, 0, x3 - xc, yc - y3);
                            float angleEnd = CalculateAngle(0, 0, x2 - xc, yc - y2);
                            x = x1;
                            y = y1;
                            width = x4 - x1;
                            height = y4 - y1;
                            graphics.Brush = _state.Brush.GetBrush(_state);
                            graphics.Pen = _state.Pen.GetPen(_state);
                            graphics.DrawArc(x, y, width, height, angleBegin, angleEnd, PaintMode.FillStroke);
                        }
                        break;
                    // A count followed by that many x, y pairs. The first point becomes the
                    // current position, and the polygon is filled and stroked.
                    case 0x324:
                        {
                            short count = reader.ReadShort();
                            if (count < 0)
                                break;
                            Point[] points = new Point[count];
                            for (short j = 0; j < count; j++) 
                            {
                                x = reader.ReadShort();
                                y = reader.ReadShort();
                                if (j == 0)
                                    _state.Position = new Point(x, y);
                                points[j] = new Point(_state.TranslateX(x), _state.TranslateY(y));
                            }
                            graphics.Brush = _state.Brush.GetBrush(_state);
                            graphics.Pen = _state.Pen.GetPen(_state);
                            graphics.DrawPolygon(points, PaintMode.FillStroke);
                        }
                        break;
                    // A count followed by x, y pairs drawn as connected lines with the pen only.
                    // The last point becomes the current position.
                    case 0x325:
                        {
                            short count = reader.ReadShort();
                            if (count < 0)
                                break;
                            Point[] points = new Point[count];
                            for (short j = 0; j < count; j++)
                            {
                                x = reader.ReadShort();
                                y = reader.ReadShort();
                                if (j == count - 1)
                                    _state.Position = new Point(x, y);
                                points[j] = new Point(_state.TranslateX(x), _state.TranslateY(y));
                            }
                            graphics.Pen = _state.Pen.GetPen(_state);
                            graphics.DrawLines(points);
                        }
                        break;
                    // All the per-polygon point counts come first, then the points of each polygon
                    // in order. A negative polygon count skips the record, but a negative point
                    // count ends the whole playback. Every polygon is drawn between one
                    // StartShape(FillStroke) and EndShape pair, with the brush and pen set once,
                    // and the first point of each polygon becomes the current position.
                    case 0x538:
                        {
                            short shapes = reader.ReadShort();
                            if (shapes < 0)
                                break;
                            short[] pointsCounts = new short[shapes];
                            for (short i = 0; i < shapes; i++)
                            {
                                pointsCounts[i] = reader.ReadShort();
                                if (pointsCounts[i] < 0)
                                    return;
                            }
                            graphics.Brush = _state.Brush.GetBrush(_state);
                            graphics.Pen = _state.Pen.GetPen(_state);
                            graphics.StartShape(PaintMode.FillStroke);
                            for (short i = 0; i < shapes; i++) 
                            {
                                short count = pointsCounts[i];
                                Point[] points = new Point[count];
                                for (short j = 0; j < count; j++)
                                {
                                    x = reader.ReadShort();
                                    y = reader.ReadShort();
                                    if (j == 0)
                                        _state.Position = new Point(x, y);
                                    points[j] = new Point(_state.TranslateX(x), _state.TranslateY(y));
                                }
                                graphics.DrawPolygon(points, PaintMode.Stroke);
                            }
                            graphics.EndShape();
                        }
                        break;
                    // The fields are bottom, right, top, left, and the rectangle is filled and
                    // stroked.
                    case 0x41b:
                        {
                            float y2 = _state.TranslateY(reader.ReadShort());
                            float x2 = _state.TranslateX(reader.ReadShort());
                            float y1 = _state.TranslateY(reader.ReadShort());
                            float x1 = _state.TranslateX(reader.ReadShort());
                            x = x1;
                            y = y1;
                            width = x2 - x1;
                            height = y2 - y1;
                            graphics.Brush = _state.Brush.GetBrush(_state);
                            graphics.Pen = _state.Pen.GetPen(_state);
                            graphics.DrawRectangle(x, y, width, height, PaintMode.FillStroke);
                        }
                        break;
                    // Pops saved states. A negative value is a relative count, capped by the stack
                    // size; a value of zero or more is the stack depth to keep. With three saved
                    // states, -1 pops one, -5 pops three, 1 pops two and 4 pops none.
                    case 0x127:
                        {
                            short fire = reader.ReadShort();
                            short state = 0;
                            if (fire < 0) 
                            {
                                state = Math.Min((short)(-fire), (short)_states.Count);
                            }
                            else 
                            {
                                state = Math.Max((short)(_states.Count - fire), (short)0);
                            }
                            // A restore that would pop nothing skips only this record.
                            if (state == 0)
                                break;
                            // Each pop is paired with graphics.RestoreState so that the surface
                            // and _state stay at the same depth.
                            for (short j = 0; j < state; j++) 
                            {
                                graphics.RestoreState();
                                _state = _states.Pop();
                            }
                        }
                        break;
                    // The corner height and width come first and are converted as lengths, not
                    // translated as coordinates. They are followed by bottom, right, top, left.
                    case 0x61c:
                        {
                            float h = reader.ReadShort() * _state.ScaleY / _state.ExtentY;
                            float w = reader.ReadShort() * _state.ScaleX / _state.ExtentX;
                            float y2 = _state.TranslateY(reader.ReadShort());
                            float x2 = _state.TranslateX(reader.ReadShort());
                            float y1 = _state.TranslateY(reader.ReadShort());
                            float x1 = _state.TranslateX(reader.ReadShort());
                            x = x1;
                            y = y1;
                            width = x2 - x1;
                            height = y2 - y1;
                            graphics.Brush = _state.Brush.GetBrush(_state);
                            graphics.Pen = _state.Pen.GetPen(_state);
                            graphics.DrawRoundedRect(x, y, width, height, w, h, PaintMode.FillStroke);
                        }
                        break;
                    // Pushes a separate State filled by Assign, while _state remains the live
                    // object that later records change.
                    case 0x1e:
                        graphics.SaveState();
                        State ss = new State();
                        ss.Assign(_state);
                        _states.Push(ss);
                        break;
                    // Select record: makes the table entry the current font, brush or pen
                    // according to its type.
                    case 0x12d:
                        Select(reader.ReadShort());
                        break;
                    case 0x201:
                        _state.BackColor = reader.ReadRGBColor();
                        break;
                    // BackMode 2 makes DrawText paint a background rectangle behind the text.
                    case 0x102:
                        _state.BackMode = reader.ReadShort();
                        break;
                    // Single pixel: the point becomes the current position and a 0.5 by 0.5 square
                    // is filled with the record's color. graphics.Brush is set directly from that
                    // color, not from the state brush.
                    case 0x41f:
                        {
                            Color color = reader.ReadRGBColor();
                            y = reader.ReadShort();
                            x = reader.ReadShort();
                            _state.Position = new Point(x, y);
                            y = _state.TranslateY(y);
                            x = _state.TranslateX(x);
                            graphics.Brush = new SolidColorBrush(color);
                            graphics.DrawRectangle(x, y, 0.5f, 0.5f, PaintMode.Fill);
                        }
                        break;
                    // A value of 1 turns alternate filling on; any other value turns it off.
                    case 0x106:
                        {
                            short fill = reader.ReadShort();
                            if (fill == 1)
                                graphics.AlternateFill = true;
                            else
                                graphics.AlternateFill = false;
                        }
                        break;
                    // The alignment bits are checked by the text cases and by DrawText.
                    case 0x12e:
                        _state.TextAlignment = reader.ReadShort();
                        break;
                    // Extra character spacing in file units, converted to a length in DrawText.
                    case 0x108:
                        _state.CharacterExtra = reader.ReadShort();
                        break;
                    case 0x209:
                        _state.TextColor = reader.ReadRGBColor();
                        break;
                    // Adds to the current offsets, y first, instead of replacing them as 0x20b
                    // does.
                    case 0x20f:
                        _state.OffsetY = _state.OffsetY + reader.ReadShort();
                        _state.OffsetX = _state.OffsetX + reader.ReadShort();
                        break;
                    // Replaces the extents that coordinate translation and length conversion
                    // divide by; the header's box size is only their starting value.
                    case 0x20c:
                        _state.ExtentY = reader.ReadShort();
                        _state.ExtentX = reader.ReadShort();
                        break;
                    case 0x20b:
                        _state.OffsetY = reader.ReadShort();
                        _state.OffsetX = reader.ReadShort();
                        break;
                    // Simple text record: the count and the bytes come before the position, and
                    // the text is padded to an even length. The padding has to be skipped before
                    // reading the y, x pair. For example, a count of 5 gives len 6 and skips one
                    // byte, while a count of 4 skips none.
                    case 0x521:
                        {
                            short count = reader.ReadShort();
                            if (count < 0)
                                break;
                            byte[] text = new byte[count];
                            for (short j = 0; j < count; j++)
                                text[j] = (byte)reader.ReadByte();
                            if (count == 0 || count == 1 && text[0] <= (byte)' ')
                                break;
                            int len = (count + 1) & 0xfffe;
                            _stream.Position = _stream.Position + (len - count);
                            y = reader.ReadShort();
                            x = reader.ReadShort();
                            if ((_state.TextAlignment & 0x0001) == 0x0001) 
                            {
                                y = _state.Position.Y;
                                x = _state.Position.X;
                            }
                            y = _state.TranslateY(y);
                            x = _state.TranslateX(x);
                            DrawText(graphics, x, y, text, fontMapper);
                        }
                        break;
                    // Both image codes share one layout, except that 0xf43 has two more bytes
                    // before the destination size. The destination height, width, y and x follow.
                    // The size is converted as lengths and the position is translated, and then
                    // Image.Load reads from just after those fields.
                    case 0xb41:
                    case 0xf43:
                        {
                            _stream.Position = _stream.Position + 12;
                            if (function == 0xf43)
                                _stream.Position = _stream.Position + 2;
                            height = reader.ReadShort();
                            width = reader.ReadShort();
                            y = reader.ReadShort();
                            x = reader.ReadShort();
                            height = height * _state.ScaleY / _state.ExtentY;
                            width = width * _state.ScaleX / _state.ExtentX;
                            y = _state.TranslateY(y);
                            x = _state.TranslateX(x);
                            Image im = new Image();
                            im.Load(reader);
                            graphics.DrawImage(im.GetImage(), x, y, width, height);
                        }
                        break;
                }
                // Moves to the next record however many bytes the case read, so a case that breaks
                // early still leaves the stream correctly placed.
                _stream.Position = pos2;
            }
        }

        /// <summary>
        /// Returns the direction from (x1, y1) to (x2, y2) in degrees, with y treated as increasing
        /// upward. Straight up returns 90 and straight down returns -90. Otherwise atan(|y / x|) is
        /// placed into its quadrant: (-1, 1) gives 180 - 45 = 135, and (1, -1) gives 360 - 45 =
        /// 315. A zero vector gives NaN because 0 / 0 is NaN.
        /// </summary>
        private static float CalculateAngle(float x1, float y1, float x2, float y2) 
        {
            float x = x2 - x1;
            float y = y2 - y1;
            if (x == 0 && y > 0)
                return 90;
            if (x == 0 && y < 0)
                return -90;
            double angle = Math.Atan(Math.Abs(y / x));
            if (y > 0 && x < 0)
                angle = Math.PI - angle;
            if (y < 0 && x < 0)
                angle = Math.PI + angle;
            if (y < 0 && x > 0)
                angle = 2 * Math.PI - angle;
            return (float)(angle * 180 / Math.PI);
        }

        /// <summary>
        /// Puts the object in the lowest free (null) slot, or appends it if there is none. Its
        /// index is the one later select and delete records use. For example, after index 1 of
        /// three entries is deleted, the next Add fills index 1.
        /// </summary>
        private void Add(Object obj) 
        {
            int count = _objects.Count;
            for (int j = 0; j < count; j++) 
            {
                if (_objects[j] == null) 
                {
                    _objects[j] = obj;
                    return;
                }
            }
            _objects.Add(obj);
        }
        
        /// <summary>
        /// Draws byte text anchored at the already-translated x, y, using the state's font,
        /// charset, character spacing, alignment, background mode and text color.
        /// </summary>
        private void DrawText(IGraphics graphics, float x, float y, byte[] buffer, IFontMapper fontMapper)
        {
            graphics.Font = _state.Font.GetFont(_state, fontMapper);
            // The bytes are decoded with the encoding picked for the font's charset.
            String s = Utils.TextEncoding.GetEncoding(_state.Font.Charset).Encode(buffer);
            // CharacterExtra is converted the same way as other lengths.
            graphics.CharSpacing = _state.CharacterExtra * _state.ScaleX / _state.ExtentX;
            short align = _state.TextAlignment;
            float strWidth = graphics.GetStringWidth(s);
            FontMetrics metrics = graphics.FontMetrics;
            float metHeight = metrics.Height;
            float metAscent = metrics.Ascent;
            float dx = 0;
            // When bits 0x2 and 0x4 are both set, the text is shifted left by half its width, so x
            // marks its centre. When only 0x2 is set it is shifted by the full width, so x marks
            // its right edge. When only 0x4 is set, or neither bit is, there is no shift.
            if ((align & 6) == 6) 
            {
                dx = strWidth / 2;
            }
            else if ((align & 2) == 2) 
            {
                dx = strWidth;
            }
            x = x - dx;
            float dy = 0;
            // For vertical alignment, bits 24 mean baseline and are moved by the ascent, and bit 8
            // means bottom and is moved by the full height.
            if ((align & 24) == 24)
            {
                dy = metAscent;
            }
            else if ((align & 8) == 8) 
            {
                dy = metHeight;
            }
            y = y - dy;
            float textAngle = _state.Font.Angle;
            // Mode 2 paints a rectangle the width of the string and the height of the font in the
            // background color before the text is drawn. The rectangle is rotated with the text
            // when the font has an angle.
            if (_state.BackMode == 2) 
            {
                graphics.Brush = new SolidColorBrush(_state.BackColor);
                if (textAngle == 0)
                    graphics.DrawRectangle(x, y, strWidth, metHeight, PaintMode.Fill);
                else 
                {
                    graphics.SaveState();
                    // x + dx, y + dy is the original anchor, so the rotation pivots there rather
                    // than on the shifted corner.
                    graphics.Rotate(x + dx, y + dy, textAngle);
                    graphics.DrawRectangle(x, y, strWidth, metHeight, PaintMode.Fill);
                    graphics.RestoreState();
                }
            }
            graphics.Brush = new SolidColorBrush(_state.TextColor);
            if (textAngle == 0)
                graphics.DrawString(x, y, s);
            else 
            {
                graphics.SaveState();
                graphics.Rotate(x + dx, y + dy, textAngle);
                graphics.DrawString(x, y, s);
                graphics.RestoreState();
            }
        }
        
        /// <summary>
        /// Out-of-range indexes are ignored. A freed slot stays in the list as null, so the indexes
        /// of later entries do not change.
        /// </summary>
        private void Remove(int index) 
        {
            if (index < 0 || index >= _objects.Count)
                return;
            _objects[index] = null;
        }
        
        /// <summary>
        /// Entries that are empty or out of range, or whose type is not font, brush or pen, leave
        /// the state unchanged.
        /// </summary>
        private void Select(int index) 
        {
            if (index < 0 || index >= _objects.Count)
                return;
            Object obj = _objects[index];
            if (obj == null)
                return;
            switch (obj.Type) 
            {
                case ObjectType.Font:
                    _state.Font = (Font)obj;
                    break;
                case ObjectType.Brush:
                    _state.Brush = (Brush)obj;
                    break;
                case ObjectType.Pen:
                    _state.Pen = (Pen)obj;
                    break;
            }
        }
    }

    /// <summary>
    /// Logical font read from a font record. Its height is kept in file units and converted each
    /// time GetFont is called.
    /// </summary>
    internal class Font: Object
    {
        private Utils.CharBuffer _name;
        private short _height;
        private FontStyle _style;
        private byte _charset;
        private float _angle;

        public Font() 
        {
            _name = new Utils.CharBuffer(35);
            _style = FontStyle.Regular;
        }

        public float Angle 
        {
            get
            {
                return _angle;
            }
        }

        public byte Charset 
        {
            get 
            {
                return _charset;
            }
        }
        
        /// <summary>
        /// The face name falls back to Arial when it is empty after trimming and mapping, or when
        /// it is Symbol or System. The height is the absolute record height converted like other
        /// lengths, and a result of zero or less becomes 12.
        /// </summary>
        public Infragistics.Documents.Graphics.Font GetFont(State state, IFontMapper fontMapper) 
        {
            String name = _name.ToString().Trim();
            if (fontMapper != null)
                name = fontMapper.MapFont(name);
            if (String.IsNullOrEmpty(name) || name == "Symbol" || name == "System")
                name = "Arial";
            float height = Math.Abs(_height * state.ScaleY / state.ExtentY);
            if (height <= 0f)
                height = 12;
            return new Infragistics.Documents.Graphics.Font(name, height, _style);
        }

        /// <summary>
        /// Reads the font record body field by field. The skipped bytes sit between the fields that
        /// are read, so the order of reads must stay as it is. Math.Abs throws OverflowException
        /// for a height of -32768.
        /// </summary>
        public override void Load(Reader reader) 
        {
            _height = Math.Abs(reader.ReadShort());
            reader.Stream.Position = reader.Stream.Position + 2;
            // The angle is stored in tenths of a degree, so 900 becomes 90.
            _angle = reader.ReadShort() / 10f;
            reader.Stream.Position = reader.Stream.Position + 2;
            _style = FontStyle.Regular;
            // A weight of 600 or more counts as bold.
            if (reader.ReadShort() >= 600)
                _style |= FontStyle.Bold;
            if (reader.ReadByte() > 0)
                _style |= FontStyle.Italic;
            if (reader.ReadByte() > 0)
                _style |= FontStyle.Underline;
            if (reader.ReadByte() > 0)
                _style |= FontStyle.Strikeout;
            _charset = (byte)reader.ReadByte();
            reader.Stream.Position = reader.Stream.Position + 4;
            _name.Clear();
            // The name is at most 32 bytes long and ends at a zero byte or at the end of the
            // stream, where ReadByte returns -1.
            for (int i = 0; i < 32; i++) 
            {
                int c = reader.ReadByte();
                if (c <= 0)
                    break;
                _name.Add((char)c);
            }
        }

        public override ObjectType Type 
        {
            get
            {
                return ObjectType.Font;
            }
        }
    }

    /// <summary>
    /// Pen read from a pen record. A new Pen is solid and black with width 0.
    /// </summary>
    internal class Pen: Object
    {
        private Color _color;
        private float _width;
        private short _style;

        public Pen()
        {
            _color = Colors.Black;
            _style = 0;
        }

        /// <summary>
        /// Reads the style and width as 16-bit values, skips two bytes, then reads the color.
        /// </summary>
        public override void Load(Reader reader)
        {
            _style = reader.ReadShort();
            _width = reader.ReadShort();
            reader.Stream.Position = reader.Stream.Position + 2;
            _color = reader.ReadRGBColor();
        }

        public override ObjectType Type 
        {
            get
            {
                return ObjectType.Pen;
            }
        }

        /// <summary>
        /// Returns null for style 5. The width is converted as a length and raised to at least
        /// 0.01. Any style value not listed below is drawn as solid.
        /// </summary>
        public Infragistics.Documents.Graphics.Pen GetPen(State state)
        {
            if (_style == 5) // PS_NULL
                return null;
            float width = Math.Abs(_width * state.ScaleX / state.ExtentX);
            if (width < 0.01)
                width = 0.01f;
            DashStyle style = DashStyle.Solid;
            switch (_style) 
            {
                case 0: // PS_SOLID
                    style = DashStyle.Solid;
                    break;
                case 1: // PS_DASH
                    style = DashStyle.Dash;
                    break;
                case 2: // PS_DOT
                    style = DashStyle.Dot;
                    break;
                case 3: // PS_DASHDOT
                    style = DashStyle.DashDot;
                    break;
                case 4: // PS_DASHDOTDOT
                    style = DashStyle.DashDotDot;
                    break;
            }
            return new Infragistics.Documents.Graphics.Pen(_color, width, style);
        }
    }

    /// <summary>
    /// Little-endian reads over a shared stream. Each call advances the stream's position, and
    /// Playback and the object loaders also move Position directly.
    /// </summary>
    internal class Reader 
    {
        private Stream _stream;

        public Reader(Stream stream) 
        {
            if (stream == null)
                throw new ArgumentNullException("stream");
            _stream = stream;
        }

        public Stream Stream 
        {
            get 
            {
                return _stream;
            }
        }

        /// <summary>
        /// Reads blue, green and red, then skips a fourth byte. At the end of the stream each
        /// missing byte becomes 255.
        /// </summary>
        public Infragistics.Documents.Graphics.Color ReadBGRColor() 
        {
            byte b = (byte)_stream.ReadByte();
            byte g = (byte)_stream.ReadByte();
            byte r = (byte)_stream.ReadByte();
            _stream.Position = _stream.Position + 1;
            return new Color(r, g, b);
        }

        public int ReadByte() 
        {
            return _stream.ReadByte();
        }

        /// <summary>
        /// Combines four bytes, lowest byte first; for example 0E 00 00 00 gives 14. At the end of
        /// the stream every byte is -1, and the combined result is -1.
        /// </summary>
        public int ReadInt() 
        {
            int v0 = _stream.ReadByte();
            int v1 = _stream.ReadByte();
            int v2 = _stream.ReadByte();
            int v3 = _stream.ReadByte();
            v1 = v1 << 8;
            v2 = v2 << 16;
            v3 = v3 << 24;
            return v3 | v2 | v1 | v0;
        }

        /// <summary>
        /// Reads red, green and blue, then skips a fourth byte so that the next read starts after
        /// the 4-byte color.
        /// </summary>
        public Infragistics.Documents.Graphics.Color ReadRGBColor() 
        {
            byte r = (byte)_stream.ReadByte();
            byte g = (byte)_stream.ReadByte();
            byte b = (byte)_stream.ReadByte();
            _stream.Position = _stream.Position + 1;
            return new Color(r, g, b);
        }

        /// <summary>
        /// Lowest byte first; the bytes FF FF give -1 because the cast to short keeps the sign. At
        /// the end of the stream both reads return -1, and -256 | -1 is also -1.
        /// </summary>
        public short ReadShort() 
        {
            int v0 = _stream.ReadByte();
            int v1 = _stream.ReadByte();
            v1 = v1 << 8;
            return (short)(v1 | v0);
        }

        /// <summary>
        /// Same byte order as ReadInt, returned as unsigned, so FF FF FF FF gives 4294967295.
        /// </summary>
        public uint ReadUInt() 
        {
            int v0 = _stream.ReadByte();
            int v1 = _stream.ReadByte();
            int v2 = _stream.ReadByte();
            int v3 = _stream.ReadByte();
            v1 = v1 << 8;
            v2 = v2 << 16;
            v3 = v3 << 24;
            return (uint)(v3 | v2 | v1 | v0);
        }
    }
}
