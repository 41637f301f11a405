/*
 * Holds the laid-out lines of one block of quick text and draws them, with an optional bullet or
 * number beside the first line. Lines start out in memory; Attach writes them to a FileBuffer and
 * drops the list, after which GetLines rebuilds them from the stored marker on every call, so
 * SaveLine and LoadLine must keep the same field order. Draw clips and fills the area unless it is
 * fake, then walks each line's units while moving an X cursor. It steps Y by the line height plus
 * the interval between lines, then draws the borders.
 */
using System;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.QuickText;
using Infragistics.Documents.Utils;

namespace Infragistics.Documents.Report.Projection.QuickText
{
	internal class QuickTextComposition : Composition
	{
		Font		_font;
		Brush		_brush;
		LineCollection		_lines;
		float _offsetX;
		float _offsetY;

		/// <summary>
		/// A negative value, as set by the constructor, makes Draw show a round bullet; zero or
		/// above is drawn as the number followed by a period.
		/// </summary>
		int	_number;
		bool	_showBullet;
		/// <summary>
		/// Cached line count; it is refreshed from _lines only while no marker exists, because
		/// after Attach _lines is null.
		/// </summary>
		int	_linesCount;
		/// <summary>
		/// Set by Attach; once non-null, the lines exist only in the file buffer.
		/// </summary>
		IMarker	_marker;
		bool _first;
		bool _last;
		float _interval;
		float _lineHeight;

		public		QuickTextComposition(Font font, Brush brush)
		{
			this._number = -1;
			this._font = font;
			this._brush = brush;
			this._lines = new LineCollection();
		}

		public bool		First
		{
			get { return this._first; }
			set { this._first = value; }
		}

		public float Interval
		{
			get { return this._interval; }
			set { this._interval = value; }
		}

		public bool		Last
		{
			get { return this._last; }
			set { this._last = value; }
		}

		public float LineHeight
		{
			get { return this._lineHeight; }
			set { this._lineHeight = value; }
		}

		public LineCollection		Lines
		{
			get
			{
				// After Attach each read returns a new collection decoded from the buffer, so
				// changes made to it are not kept.
				return this.GetLines();
			}
		}

		public int		Number
		{
			get { return this._number; }
			set { this._number = value; }
		}

		public float OffsetX
		{
			get { return this._offsetX; }
			set { this._offsetX = value; }
		}

		public float OffsetY
		{
			get { return this._offsetY; }
			set { this._offsetY = value; }
		}

		public bool		ShowBullet
		{
			get { return this._showBullet; }
			set { this._showBullet = value; }
		}

		public override void		Draw(Graphics.IGraphics graphics)
		{
			// Nothing, not even the background, is drawn for a zero or negative size.
			if (this._width <= 0f || this._height <= 0f)
				return;

			Graphics.Point	pos = this.ClientToView(0, 0);
			float left = pos.X;
			float top = pos.Y;

			// Content
			if (!this._fake)
			{
				// SaveState here is paired with RestoreState at the end, both only for non-fake
				// areas, so the clip set below does not outlive this call.
				graphics.SaveState();

				Area.ClipBounds(graphics, left, top, this._width, this._height, this._borders);
				Area.DrawBackground(graphics, left, top, this._width, this._height, this._background);
			}

			// Cursors
			float	startX = left + this._scene.Left;
			// Scene left already includes OffsetX through ResetScene; OffsetY shifts the whole
			// body down.
			float startY = top + this._scene.Top + this._offsetY;
			float	currentX = startX;
			float currentY = startY;

			graphics.Font = this._font;
			graphics.Brush = this._brush;
			graphics.CharSpacing = 0f;

			// Draw indent
			if (this._showBullet)
			{
				// The bullet sits half a line height in from the area's left edge, on the first
				// line's row, left of the scene that ResetScene narrowed by OffsetX.
				float	indentX = left + this._lineHeight / 2f;		
				float indentY = top + this._scene.Top + this._offsetY;
				if (this._number < 0)
				{
					graphics.DrawString(indentX, indentY, '●'.ToString());
				}
				else
				{
					graphics.DrawString(indentX, indentY, string.Format("{0}.", this._number.ToString()));
				}
			}

			// Draw body
			LineCollection	lines = this.GetLines();

			int		i = 0;
			// Index of the last line, so the interval goes between lines only: three lines take 3
			// line heights plus 2 intervals.
			int		length = lines.Count - 1;

			foreach (Line line in lines)
			{
				// Draw indent
				currentX += line.Indent;

				// Draw units
				int		counter = 0;
				foreach (Unit unit in line.Units)
				{
					UnitType	type = unit.Type;
					switch (type)
					{
						case UnitType.Word:
							Word		word = (Word) unit;

							// Draw word
							graphics.DrawString(currentX, currentY, word.Text.ToString());
							// The cursor moves past the justification extra, and DrawSpacing then
							// fills that gap, starting where the word's text ends.
							currentX += unit.Width + unit.ExtraWidth;

							if (word.ExtraWidth > 0)
							{
								graphics.TextPosition = new Graphics.Point(currentX - word.ExtraWidth, currentY);
								graphics.DrawSpacing(word.ExtraWidth);
							}

							break;

						case UnitType.Space:
							// Draw space if only we are not in the end of line
							if (counter < line.ActiveCount)
							{
								// Only spaces before line.ActiveCount emit spacing; trailing
								// spaces still move the cursor so the widths stay consistent.
								graphics.TextPosition = new Graphics.Point(currentX, currentY);
								graphics.DrawSpacing(unit.Width + unit.ExtraWidth);
							}
							currentX += unit.Width + unit.ExtraWidth;
							break;

						default:
							// EOL and any other unit only advance the cursor.
							currentX += unit.Width + unit.ExtraWidth;
							break;
					}

					++counter;
				}

				// Return current X-coordinate to left border
				currentX = startX;

				// Increment Y-coordinate
				currentY += this._lineHeight;

				// Draw interval
				if (i < length)
					currentY += this._interval;

				++i;
			}

			// Draw borders
			if (!this._fake)
			{
				// Borders are drawn after the content so they sit on top of it.
				Area.DrawBorders(graphics, left, top, this._width, this._height, this._borders);
				graphics.RestoreState();
			}
		}

		public override bool		Empty
		{
			get
			{
				// Before Attach the count is read live; afterwards the count cached by Attach is
				// used.
				if (this._marker == null)
					this._linesCount = this._lines.Count;
				return this._empty || this._linesCount == 0 ? true : false;
			}
			set { this._empty = value; }
		}

		public override void		ResetScene()
		{
			base.ResetScene();

			// Narrows the scene from the left only, keeping the right edge: left 10 and width 100
			// with OffsetX 12 become left 22 and width 88.
			this._scene.Left += this._offsetX;
			this._scene.Width -= this._offsetX;
		}

		public void Attach(FileBuffer fb)
		{
			// Only the first call writes; later calls do nothing because the marker is set.
			if (this._marker == null)
			{
				IWriter		writer = fb.GetWriter();
				this._linesCount = this._lines.Count;

				// Stored layout is the line count followed by each line as written by SaveLine.
				writer.WriteInt(this._linesCount);

				// Line
				foreach (Line line in this._lines)
				{
					SaveLine(line, writer);
				}

				this._lines = null;
				this._marker = writer.Close();
			}
		}

		LineCollection GetLines()
		{
			if (this._marker != null)
			{
				IReader reader = this._marker.FileBuffer.GetReader(this._marker);
				LineCollection result = new LineCollection();

				int length = reader.ReadInt();
				for (int i = 0; i < length; ++i)
				{
					Line line = new Line();
					LoadLine(line, reader);
					result.Add(line);
				}

				return result;
			}

			return this._lines;
		}

		/// <summary>
		/// Reads fields in exactly SaveLine's order: indent, wrapped flag, active width, active
		/// count, unit count, then for each unit its type, the characters when it is a Word, width
		/// and extra width.
		/// </summary>
		static void LoadLine(Line line, IReader reader)
		{
			// Load data
			line.Indent = reader.ReadFloat();
			line.Wrapped = reader.ReadBoolean();
			line.ActiveWidth = reader.ReadFloat();
			line.ActiveCount = reader.ReadInt();
			int unitsCount = reader.ReadInt();

			for (int j = 0; j < unitsCount; ++j)
			{
				// Read type of unit
				UnitType		type = (UnitType) reader.ReadInt();
				Unit			u = null;

				switch (type)
				{
					case UnitType.Word:
						Word		word = new Word();

						// Read chars
						int textLength = reader.ReadInt();
						for (int l = 0; l < textLength; ++l)
						{
							word.Text.Add(reader.ReadChar());
						}
						u = word;
						break;

					case UnitType.Space:
						u = new Infragistics.Documents.Report.QuickText.Space();
						break;

					case UnitType.EOL:
						u = new Infragistics.Documents.Report.QuickText.EOL();
						break;
				}

				u.Width = reader.ReadFloat();
				u.ExtraWidth = reader.ReadFloat();

				line.Units.Add(u);
			}
		}

		/// <summary>
		/// Space and EOL units store only type and widths; a Word also stores its character count
		/// and characters before its widths.
		/// </summary>
		static void SaveLine(Line line, IWriter writer)
		{
			// Save data
			writer.WriteFloat(line.Indent);
			writer.WriteBoolean(line.Wrapped);
			writer.WriteFloat(line.ActiveWidth);
			writer.WriteInt(line.ActiveCount);

			writer.WriteInt(line.Units.Count);

			// Units
			foreach (Unit unit in line.Units)
			{
				writer.WriteInt((int) unit.Type);

				if (unit.Type == UnitType.Word)
				{
					Word		word = (Word) unit;

					writer.WriteInt(word.Text.Count);

					// Chars
					foreach (char c in word.Text)
					{
						writer.WriteChar(c);
					}
				}

				writer.WriteFloat(unit.Width);
				writer.WriteFloat(unit.ExtraWidth);
			}
		}
	}
}
