/*
 * Stores and draws one laid-out text block on an IGraphics target, and can move its line data into
 * a FileBuffer to save memory. Draw works in three passes over the same geometry: floating frames
 * (single characters and images), then highlight rectangles for line units, then the line content
 * itself with optional line numbers. Hyperlink regions are opened and closed whenever the
 * hyperlink object changes. Lines come from GetLines, which returns the in-memory collection until
 * Attach has run, and after that rebuilds a new collection from the buffer through the stored
 * marker. SaveLine and LoadLine must write and read fields in exactly the same order.
 */
using System;
using System.Collections.Generic;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.Text;
using Infragistics.Documents.Utils;
using Infragistics.Documents.Report.Text.Blocks;
using Infragistics.Documents.Report.Targets;

namespace Infragistics.Documents.Report.Projection.Text
{
	/// <summary>
	/// Represents a text composition.
	/// </summary>
	class TextComposition : Composition
	{
		/// <summary>
		/// Text block being drawn. It supplies the indents, the line interval and the line
		/// numbering, and its report resolves targets, styles and hyperlinks.
		/// </summary>
		private Infragistics.Documents.Report.Text.Text _text;
		/// <summary>
		/// Holds the laid-out lines while they are in memory. Attach sets it to null, and after
		/// that GetLines reads the lines back from the buffer.
		/// </summary>
		private LineCollection _lines;
		private FrameCollection _frames;
		/// <summary>
		/// Added to the numbering's First value and to each line's zero-based position to give the
		/// printed line numbers.
		/// </summary>
		private int _firstLineIndex;
		/// <summary>
		/// Extra vertical shift added to the content origin before anything is drawn.
		/// </summary>
		private float _offsetY;
		/// <summary>
		/// Cached line count. It is refreshed from _lines only while the composition is not
		/// attached, because after Attach _lines is null.
		/// </summary>
		private int _linesCount;
		/// <summary>
		/// Image units collected in encounter order during Attach. Buffered records refer to them
		/// by position, so LoadLine needs this collection to rebuild image units.
		/// </summary>
		private ImageCollection _images;
		/// <summary>
		/// Non-null once Attach has written the lines. It switches GetLines, Empty and Attach from
		/// in-memory mode to buffered mode.
		/// </summary>
		private IMarker _marker;

		/// <summary>
		/// Creates a new instance of the TextComposition class with the specified parameter values.
		/// </summary>
		/// <param name="text">The text.</param>
		public TextComposition(Infragistics.Documents.Report.Text.Text text)
		{
			_text = text;

			// Both collections start empty and are exposed through the Lines and Frames
			// properties.
			_lines = new LineCollection();
			_frames = new FrameCollection();
		}

		/// <summary>
		/// Gets or sets the index of the first displayed line.
		/// </summary>
		public int FirstLineIndex
		{
			get
			{
				return _firstLineIndex;
			}

			set
			{
				_firstLineIndex = value;
			}
		}

		/// <summary>
		/// Gets the frames.
		/// </summary>
		public FrameCollection Frames
		{
			get
			{
				return _frames;
			}
		}

		/// <summary>
		/// Gets the lines.
		/// </summary>
		public LineCollection Lines
		{
			get
			{
				// After Attach, each access deserializes a new collection. Changes made to the
				// returned lines are therefore not kept, and every call rereads the buffer.
				return GetLines();
			}
		}

		/// <summary>
		/// Gets or sets the vertical offset of the first fragment.
		/// </summary>
		public float OffsetY
		{
			get
			{
				return _offsetY;
			}

			set
			{
				_offsetY = value;
			}
		}

		/// <summary>
		/// Draws this composition.
		/// </summary>
		/// <param name="graphics">The graphics to draw with.</param>
		public override void Draw(IGraphics graphics)
		{
			// When either size is zero or negative, nothing is drawn, not even the background or
			// borders. SaveState has not run yet, so the early return needs no restore.
			if (_width <= 0 || _height <= 0)
			{
				return;
			}
			
			// Paired with RestoreState at the end, which undoes the clipping, font, brush and char
			// spacing set below.
			graphics.SaveState();

			// x and y are the composition's top-left in view coordinates. tx and ty add the scene
			// offset, and OffsetY vertically, to give the content origin.
			Point point = ClientToView(0, 0);
			float x = point.X;
			float y = point.Y;

			Area.ClipBounds(graphics, x, y, _width, _height, _borders);
			Area.DrawBackground(graphics, x, y, _width, _height, _background);

			// ch and cs remember the last hyperlink and style applied, so the graphics state
			// changes only when a frame or unit switches objects. The comparison is by reference,
			// so two equal but distinct styles still trigger a reset.
			Hyperlink ch = null;
			Infragistics.Documents.Report.Text.Style cs = null;

			float tx = x + _scene.Left;
			float ty = y + _scene.Top + _offsetY;

			foreach (Frame frame in _frames)
			{
				// A new hyperlink closes any open one first. A reference beginning with '#' is
				// internal; any other reference is passed to StartHyperlink as an external link.
				if (!object.ReferenceEquals(ch, frame.Hyperlink))
				{
					ch = frame.Hyperlink;

					if (graphics.HyperlinkStarted)
					{
						graphics.EndHyperlink();
					}

					if (ch != null)
					{
						if (ch.Reference[0] == '#')
						{
							string reference = ch.Reference.Substring(1);
							
							if (reference.StartsWith("Page:"))
							{
								// The text after "Page:" splits into one to three values: page;
								// page and y; or page, x and y. Any other count leaves page 1 at
								// (0, 0). Page numbers are one-based, so "#Page:3" starts a link
								// to page index 2 at (0, 0).
								string[] buffer = Converter.Split(reference.Substring(5));
							
								int page = 1;
								float hx = 0;
								float hy = 0;
								
								switch (buffer.Length)
								{
									case 1:
										page = Converter.ToInt(buffer[0]);
										break;
									case 2:
										page = Converter.ToInt(buffer[0]);
										hy = Converter.ToPoints(buffer[1]);
										break;
									case 3:
										page = Converter.ToInt(buffer[0]);
										hx = Converter.ToPoints(buffer[1]);
										hy = Converter.ToPoints(buffer[2]);
										break;
								}

								graphics.StartHyperlink(page - 1, hx, hy);
							}
							else
							{
								// Other internal references are looked up as report targets, and
								// StartHyperlink is called for each target returned. A null result
								// starts no link.
								List<ReportTarget> targets = _text.Report.GetTarget(reference);

								if (targets != null)
								{
									for (int i = 0; i < targets.Count; i++)
									{
										ReportTarget target = targets[i];
										graphics.StartHyperlink(target.Destination.Page.AbsoluteIndex,
											target.Destination.X, target.Destination.Y);
									}
								}
							}
						}
						else
						{
							graphics.StartHyperlink(ch.Reference);
						}
					}
				}

				// Frames are either character frames or image frames; any frame whose type is not
				// Char is cast to ImageFrame.
				if (((IFrame)frame).Type == FrameType.Char)
				{
					CharFrame charFrame = (CharFrame)frame;

					// The character position includes the text's left indent. cw and ch2 are the
					// inner size after the frame's own indents are removed, and they are used only
					// for the highlight fill.
					float cx = tx + charFrame.Indents.Left + _text.IndentsResolved.Left;
					float cy = ty + charFrame.Indents.Top;
					float cw = charFrame.Width - charFrame.Indents.Left - charFrame.Indents.Right;
					float ch2 = charFrame.Height - charFrame.Indents.Top - charFrame.Indents.Bottom;

					if (!object.ReferenceEquals(cs, charFrame.Style))
					{
						cs = charFrame.Style;

						graphics.Font = cs.GetFont();
						graphics.Brush = cs.Brush;
						graphics.CharSpacing = cs.CharSpacing;
					}

					// The highlight is painted behind the character, then the brush is set back to
					// the style's text brush so DrawString uses the text colour.
					if (cs.Highlight != null)
					{
						graphics.Brush = cs.Highlight;
						graphics.FillRectangle(cx, cy, cw, ch2);
						graphics.Brush = cs.Brush;
					}

					graphics.DrawString(cx, cy, charFrame.Value.ToString());
				}
				else
				{
					ImageFrame imageFrame = (ImageFrame)frame;
				
					float imageX = tx + imageFrame.Indents.Left;
					float imageY = ty + imageFrame.Y + imageFrame.Indents.Top;
					float imageW = imageFrame.Width - imageFrame.Indents.Left - imageFrame.Indents.Right;
					float imageH = imageFrame.Height - imageFrame.Indents.Top - imageFrame.Indents.Bottom;

					// Left-aligned frames start after the text's left indent. Other frames are
					// right-aligned so their right edge meets the scene width minus the right
					// indent. Example: scene width 400, frame width 100, right indent 20 gives an
					// offset of 280.
					if (imageFrame.Alignment == FrameAlignment.Left)
					{
						imageX += _text.IndentsResolved.Left;
					}
					else
					{
						imageX += _scene.Width - imageFrame.Width - _text.IndentsResolved.Right;
					}

					graphics.DrawImage(imageFrame.Value, imageX, imageY, imageW, imageH);

					// The image area becomes part of the hyperlink that is currently open.
					if (graphics.HyperlinkStarted)
					{
						graphics.AddHyperlinkArea(imageX, imageY, imageW, imageH);
					}
				}
			}
			
			// The second pass paints only highlight backgrounds for every line, so the text drawn
			// in the third pass lies on top of all highlights, including those from neighbouring
			// units.
			float tx0 = tx;
			float ty0 = ty;

			LineCollection lines = GetLines();

			// lc counts lines and ln is the last index. The text interval is added between lines
			// but not after the last one.
			int lc = 0;
			int ln = lines.Count - 1;

			foreach (Line line in lines)
			{
				float la = line.Ascent;

				// Each line starts at its own indent, and tx0 is reset to tx when the line ends.
				tx0 += line.Indent;

				// bc is the unit's position in the line. Units at ActiveCount or beyond get no
				// separator highlight here, and no spacing or link area in the third pass.
				int bc = 0;

				foreach (Unit unit in line.Units)
				{
					switch (unit.Type)
					{
						case UnitType.Word:
							Word wordUnit = (Word)unit;
				
							if (wordUnit.Style.Highlight != null)
							{
								float wx = tx0;
								// la is the distance from the line top to the shared baseline, and
								// subtracting the unit's ascent gives the unit's top. Example:
								// line ascent 12 and word ascent 9 put the word's top at ty0 + 3.
								float wy = ty0 + la;

								graphics.Brush = wordUnit.Style.Highlight;
								graphics.FillRectangle(wx, wy - wordUnit.Ascent,
									wordUnit.Width + wordUnit.ExtraWidth, wordUnit.Height);
							}
							break;
						case UnitType.MixedWord:
							MixedWord mixedUnit = (MixedWord)unit;
				
							float bx = tx0;
							float by = ty0 + la;
				
							// mc counts down so that the last brick is recognised when it reaches
							// 0. Only that brick's highlight also covers the mixed word's
							// ExtraWidth.
							int mc = mixedUnit.Bricks.Count;

							foreach (MixedWord.Brick brick in mixedUnit.Bricks)
							{
								mc--;
								
								if (brick.Style.Highlight != null)
								{
									graphics.Brush = brick.Style.Highlight;

									if (mc == 0)
									{
										graphics.FillRectangle(bx, by - mixedUnit.Ascent,
											brick.Width + mixedUnit.ExtraWidth, mixedUnit.Height);
									}
									else
									{
										graphics.FillRectangle(bx, by - mixedUnit.Ascent,
											brick.Width, mixedUnit.Height);
									}
								}

								bx += brick.Width;
							}
							break;
						case UnitType.Separator:
							Separator separatorUnit = (Separator)unit;
							if (bc < line.ActiveCount && separatorUnit.Style.Highlight != null)
							{
								float sx = tx0;
								float sy = ty0 + la - separatorUnit.Ascent;
	
								graphics.Brush = separatorUnit.Style.Highlight;
								graphics.FillRectangle(sx, sy,
									separatorUnit.Width + separatorUnit.ExtraWidth, separatorUnit.Height);
							}
							break;
						// Inline images get no highlight.
						case UnitType.Image:
							break;
						case UnitType.Leader:
							Leader leaderUnit = (Leader)unit;

							if (leaderUnit.Width > 0 && leaderUnit.Style.Highlight != null)
							{
								float lx = tx0;
								float ly = ty0 + la - leaderUnit.Ascent;

								graphics.Brush = leaderUnit.Style.Highlight;
								graphics.FillRectangle(lx, ly, leaderUnit.Width, leaderUnit.Height);
							}
							break;
					}

					// Advancing by width plus ExtraWidth keeps the positions in this pass
					// identical to those in the drawing pass.
					tx0 += unit.Width;
					tx0 += unit.ExtraWidth;
					bc++;
				}

				tx0 = tx;
				ty0 += line.Height;

				if (lc < ln)
				{
					ty0 += _text.Interval;
				}

				lc++;
			}

			// cs is cleared because this pass changed the brush, so the first style must be
			// applied again. ch is not cleared, so a link left open by the frames pass continues
			// until a unit's hyperlink differs.
			cs = null;
			tx0 = tx;
			ty0 = ty;

			lc = 0;
			ln = lines.Count - 1;

			foreach (Line line in lines)
			{
				float la = line.Ascent;

				// line numbering
				
				TextLineNumbering lineNumbering = _text.LineNumbering;
				
				// Any open link is closed so the line number is not part of it. Clearing ch makes
				// the next unit reopen its own link.
				if (lineNumbering != null)
				{
					if (graphics.HyperlinkStarted)
					{
						graphics.EndHyperlink();
						ch = null;
					}

					if (!object.ReferenceEquals(cs, lineNumbering.Style))
					{
						cs = lineNumbering.Style;

						graphics.Brush = cs.Brush;
						graphics.CharSpacing = cs.CharSpacing;
					}
					
					float px;

					graphics.Font = cs.Font;

					if (_paddings != null)
					{
						px = _paddings.Left;
					}
					else
					{
						px = 0;
					}
					
					// The number sits OffsetX from the content origin, moved left by the left
					// padding and by half the left border pen width. Vertically, it shares the
					// line's baseline at the numbering font's ascent. Example: OffsetX -20 and
					// padding 5 give tx0 - 25.
					float numberingX = tx0 + lineNumbering.OffsetX - px;
					float numberingY = ty0 + la - graphics.FontMetrics.Ascent + lineNumbering.OffsetY;

					if (_borders.HasLeft && _borders.Left.Pen != null)
					{
						numberingX -= _borders.Left.Pen.Width / 2;
					}

					// Example: First 1, lc 0 and _firstLineIndex 10 print "11".
					int lineIndex = lineNumbering.First + lc + _firstLineIndex;
					graphics.DrawString(numberingX, numberingY, lineIndex.ToString());

					graphics.Font = cs.GetFont();
				}


				tx0 += line.Indent;

				int bc = 0;

				foreach (Unit unit in line.Units)
				{
					// Each unit repeats the hyperlink switch used for frames, with the same
					// parsing of "#Page:" and target references.
					if (!object.ReferenceEquals(ch, unit.Hyperlink))
					{
						ch = unit.Hyperlink;
						
						if (graphics.HyperlinkStarted)
						{
							graphics.EndHyperlink();
						}

						if (ch != null)
						{
							if (ch.Reference[0] == '#')
							{
								string reference = ch.Reference.Substring(1);
								
								if (reference.StartsWith("Page:"))
								{
									string[] buffer = Converter.Split(reference.Substring(5));
								
									int page = 1;
									float hx = 0;
									float hy = 0;
									
									switch (buffer.Length)
									{
										case 1:
											page = Converter.ToInt(buffer[0]);
											break;
										case 2:
											page = Converter.ToInt(buffer[0]);
											hy = Converter.ToPoints(buffer[1]);
											break;
										case 3:
											page = Converter.ToInt(buffer[0]);
											hx = Converter.ToPoints(buffer[1]);
											hy = Converter.ToPoints(buffer[2]);
											break;
									}

									graphics.StartHyperlink(page - 1, hx, hy);
								}
								else
								{
									List<ReportTarget> targets = _text.Report.GetTarget(reference);

									if (targets != null)
									{
										for (int i = 0; i < targets.Count; i++)
										{
											ReportTarget target = targets[i];
											graphics.StartHyperlink(target.Destination.Page.AbsoluteIndex,
												target.Destination.X, target.Destination.Y);
										}
									}
								}
							}
							else
							{
								graphics.StartHyperlink(ch.Reference);
							}
						}
					}
				
					if (!object.ReferenceEquals(cs, unit.Style))
					{
						cs = unit.Style;

						graphics.Font = cs.GetFont();
						graphics.Brush = cs.Brush;
						graphics.CharSpacing = cs.CharSpacing;
					}

					switch (unit.Type)
					{
						case UnitType.Word:
							Word wordUnit = (Word)unit;
				
							float wx = tx0;
							float wy = ty0 + la;

							// The word's top is placed at the baseline minus its own ascent.
							graphics.DrawString(wx, wy - wordUnit.Ascent, wordUnit.Text.ToString());

							// The justification space after the word is emitted with DrawSpacing
							// at the word's end. It joins the hyperlink area only for units before
							// ActiveCount.
							if (wordUnit.ExtraWidth > 0)
							{
								wx += wordUnit.Width;
								wy -= wordUnit.Ascent;
								graphics.TextPosition = new Point(wx, wy);
								graphics.DrawSpacing(wordUnit.ExtraWidth);

								if (graphics.HyperlinkStarted && bc < line.ActiveCount)
								{
									graphics.AddHyperlinkArea(wx, wy,
										wordUnit.ExtraWidth,
										wordUnit.Height);
								}
							}
							break;
						case UnitType.MixedWord:
							MixedWord mixedUnit = (MixedWord)unit;
				
							float bx = tx0;
							float by = ty0 + la;

							int mc = mixedUnit.Bricks.Count;

							foreach (MixedWord.Brick brick in mixedUnit.Bricks)
							{
								mc--;

								// Bricks can carry their own hyperlink and style, so both are
								// checked again for each brick.
								if (!object.ReferenceEquals(ch, brick.Hyperlink))
								{
									ch = brick.Hyperlink;
									
									if (graphics.HyperlinkStarted)
									{
										graphics.EndHyperlink();
									}

									if (ch != null)
									{
										if (ch.Reference[0] == '#')
										{
											string reference = ch.Reference.Substring(1);
											
											if (reference.StartsWith("Page:"))
											{
												string[] buffer = Converter.Split(reference.Substring(5));
											
												int page = 1;
												float hx = 0;
												float hy = 0;
												
												switch (buffer.Length)
												{
													case 1:
														page = Converter.ToInt(buffer[0]);
														break;
													case 2:
														page = Converter.ToInt(buffer[0]);
														hy = Converter.ToPoints(buffer[1]);
														break;
													case 3:
														page = Converter.ToInt(buffer[0]);
														hx = Converter.ToPoints(buffer[1]);
														hy = Converter.ToPoints(buffer[2]);
														break;
												}

												graphics.StartHyperlink(page - 1, hx, hy);
											}
											else
											{
												List<ReportTarget> targets = _text.Report.GetTarget(reference);

												if (targets != null)
												{
													for (int i = 0; i < targets.Count; i++)
													{
														ReportTarget target = targets[i];
														graphics.StartHyperlink(target.Destination.Page.AbsoluteIndex,
															target.Destination.X, target.Destination.Y);
													}
												}
											}
										}
										else
										{
											graphics.StartHyperlink(ch.Reference);
										}
									}
								}

								if (!object.ReferenceEquals(cs, brick.Style))
								{
									cs = brick.Style;

									graphics.Font = cs.GetFont();
									graphics.Brush = cs.Brush;
									graphics.CharSpacing = cs.CharSpacing;
								}

								graphics.DrawString(bx, by - brick.Ascent, brick.Text.ToString());
								bx += brick.Width;

								// The mixed word's extra width is emitted once, after the last
								// brick, and the link area uses that brick's height.
								if (mc == 0 && mixedUnit.ExtraWidth > 0)
								{
									by -= brick.Ascent;
									graphics.TextPosition = new Point(bx, by);
									graphics.DrawSpacing(mixedUnit.ExtraWidth);

									if (graphics.HyperlinkStarted && bc < line.ActiveCount)
									{
										graphics.AddHyperlinkArea(bx, by,
											mixedUnit.ExtraWidth,
											brick.Height);
									}
								}
							}
							break;
						case UnitType.Separator:
							Separator separatorUnit = (Separator)unit;

							// A tab is filled with its leader character, or with spaces when no
							// format matches, measured in the current font. The loop adds n =
							// floor(width / cw) characters and leaves tw at (n + 1) * cw. The
							// leftover width is drawn first so the run ends at the tab's right
							// edge. Example: width 25, cw 4 gives 6 characters after 1 point of
							// spacing.
							if (((ISeparator)(separatorUnit)).Type == SeparatorType.Tab)
							{
								TabSeparator tabUnit = (TabSeparator)separatorUnit;
								
								if (tabUnit.Width > 0)
								{
									CharBuffer buf = new CharBuffer();

									char c = ' ';

									switch (tabUnit.Leader)
									{
										case LeaderFormat.Dots:
											c = '.';
											break;
										case LeaderFormat.Dashes:
											c = '-';
											break;
										case LeaderFormat.Lines:
											c = '_';
											break;
									}
									
									float cw = graphics.GetCharWidth(c);

									float tw = cw;

									while (tw <= tabUnit.Width)
									{
										buf.Add(c);
										tw += cw;
									}

									float tabX = tx0;
									float tabY = ty0 + la - separatorUnit.Ascent;
			
									graphics.TextPosition = new Point(tabX, tabY);
									graphics.DrawSpacing(tabUnit.Width - tw + cw);
									graphics.DrawString(buf.ToString());
								}
							}
							else
							{
								// Space and EOL separators are emitted as spacing only before
								// ActiveCount, and only those spacings join the open link.
								if (bc < line.ActiveCount)
								{
									float sx = tx0;
									float sy = ty0 + la - separatorUnit.Ascent;

									graphics.TextPosition = new Point(sx, sy);
									graphics.DrawSpacing(separatorUnit.Width + separatorUnit.ExtraWidth);

									if (graphics.HyperlinkStarted)
									{
										graphics.AddHyperlinkArea(sx, sy,
											separatorUnit.Width + separatorUnit.ExtraWidth,
											separatorUnit.Height);
									}
								}
							}
							break;
						case UnitType.Image:
							Infragistics.Documents.Report.Text.Blocks.Image imageUnit = (Infragistics.Documents.Report.Text.Blocks.Image)unit;

							// The image's top is offset by the unit's own Ascent and top indent,
							// and its size excludes the indents.
							float imageX = tx0 + imageUnit.Indents.Left;
							float imageY = ty0 + imageUnit.Ascent + imageUnit.Indents.Top;
							float imageW = imageUnit.Width - imageUnit.Indents.Left - imageUnit.Indents.Right;
							float imageH = imageUnit.Height - imageUnit.Indents.Top - imageUnit.Indents.Bottom;

							graphics.DrawImage(imageUnit.Value, imageX, imageY, imageW, imageH);

							if (graphics.HyperlinkStarted)
							{
								graphics.AddHyperlinkArea(imageX, imageY, imageW, imageH);
							}
							break;
						case UnitType.Leader:
							Leader leaderUnit = (Leader)unit;

							// Same counting as for tabs, using the stored character and char width
							// but with no leading spacing. Any remainder is left blank at the end.
							// Example: width 10 and char width 3 give three characters.
							if (leaderUnit.Width > 0)
							{
								CharBuffer buf = new CharBuffer();

								char c = leaderUnit.Char;
								float cw = leaderUnit.CharWidth;

								float tw = cw;

								while (tw <= leaderUnit.Width)
								{
									buf.Add(c);
									tw += cw;
								}

								float lx = tx0;
								float ly = ty0 + la - leaderUnit.Ascent;

								graphics.DrawString(lx, ly, buf.ToString());
							}
							break;
					}

					tx0 += unit.Width;
					tx0 += unit.ExtraWidth;
					bc++;
				}
				
				tx0 = tx;
				ty0 += line.Height;

				if (lc < ln)
				{
					ty0 += _text.Interval;
				}

				lc++;
			}

			// Closes the link left open by the last unit.
			if (graphics.HyperlinkStarted)
			{
				graphics.EndHyperlink();
			}

			// Borders are drawn after the content so they overlay it.
			Area.DrawBorders(graphics, x, y, _width, _height, _borders);

			graphics.RestoreState();
		}

		/// <summary>
		/// Gets or sets the value indicating whether this span is empty.
		/// </summary>
		public override bool Empty
		{
			get
			{
				// The cached count is refreshed only while lines are in memory. The result is true
				// when Empty was set explicitly, or when there are neither lines nor frames.
				if (_marker == null)
				{
					_linesCount = _lines.Count;
				}
			
				if (_empty || _linesCount == 0 && _frames.Count == 0)
				{
					return true;
				}

				return false;
			}

			set
			{
				_empty = value;
			}
		}

		/// <summary>
		/// Attaches the composition to the FileBuffer to save memory.
		/// </summary>
		/// <param name="fb">The FileBuffer.</param>
		public void Attach(FileBuffer fb)
		{
			// Runs only once; later calls do nothing. SaveLine may add styles and hyperlinks to
			// the report-wide lists, which LoadLine later indexes into.
			if (_marker == null)
			{
				IWriter writer = fb.GetWriter();

				_images = new ImageCollection();

				// The count is written first because GetLines reads it to know how many line
				// records follow.
				_linesCount = _lines.Count;
				writer.WriteInt(_linesCount);
			
				foreach (Line line in _lines)
				{
					SaveLine(_text.Report, line, _images, writer);
				}

				// _lines is dropped only after all lines are written. The marker returned by Close
				// is what GetLines later uses to get a reader.
				_lines = null;
				_marker = writer.Close();
			}
		}

		private LineCollection GetLines()
		{
			if (_marker != null)
			{
				// Reads the count and the line records in the order Attach wrote them, creating
				// new Line and unit objects on every call.
				IReader reader = _marker.FileBuffer.GetReader(_marker);
				
				LineCollection lines = new LineCollection();
				int lineCount = reader.ReadInt();

				for (int l = 0; l < lineCount; l++)
				{
					Line line = new Line();
					LoadLine(_text.Report, line, _images, reader);

					lines.Add(line);
				}

				return lines;
			}
			else
			{
				return _lines;
			}
		}

		private static void LoadLine(Report report, Line line, ImageCollection images, IReader reader)
		{
			// Record layout: eight line fields, the unit count, then for each unit its type, a
			// style flag and index, a hyperlink flag and index, type-specific data, and finally
			// width, height, ascent and extra width.
			line.Width = reader.ReadFloat();
			line.Height = reader.ReadFloat();
			line.Ascent = reader.ReadFloat();
			line.Indent = reader.ReadFloat();
			line.Wrapped = reader.ReadBoolean();
			line.ActiveWidth = reader.ReadFloat();
			line.ActiveCount = reader.ReadInt();
			line.LastTabIndex = reader.ReadInt();

			int unitCount = reader.ReadInt();

			for (int u = 0; u < unitCount; u++)
			{
				UnitType type = (UnitType)reader.ReadInt();
				Unit unit = null;

				Infragistics.Documents.Report.Text.Style style = null;
				Hyperlink hyperlink = null;

				if (reader.ReadBoolean())
				{
					style = report.Styles[reader.ReadInt()];
				}

				if (reader.ReadBoolean())
				{
					hyperlink = report.Hyperlinks[reader.ReadInt()];
				}

				switch (type)
				{
					case UnitType.Word:
						Word word = new Word(style, hyperlink);

						int charCount = reader.ReadInt();
						
						for (int c = 0; c < charCount; c++)
						{
							word.Text.Add(reader.ReadChar());
						}

						unit = word;
						break;
					case UnitType.MixedWord:
						// The mixed word takes the outer style and hyperlink. Each brick then
						// reads its own, and its characters go to both the brick and the mixed
						// word's Text, which rebuilds the combined text that SaveLine does not
						// store.
						MixedWord mixedWord = new MixedWord(style, hyperlink);
				
						int brickCount = reader.ReadInt();

						for (int b = 0; b < brickCount; b++)
						{
							style = null;
							hyperlink = null;
							
							if (reader.ReadBoolean())
							{
								style = report.Styles[reader.ReadInt()];
							}

							if (reader.ReadBoolean())
							{
								hyperlink = report.Hyperlinks[reader.ReadInt()];
							}

							MixedWord.Brick brick = new MixedWord.Brick(style, hyperlink);
							brick.Width = reader.ReadFloat();
							brick.Height = reader.ReadFloat();
							brick.Ascent = reader.ReadFloat();
							
							int charCount2 = reader.ReadInt();

							for (int c = 0; c < charCount2; c++)
							{
								char charValue = reader.ReadChar();
	
								brick.Text.Add(charValue);
								mixedWord.Text.Add(charValue);
							}

							mixedWord.Bricks.Add(brick);
						}

						unit = mixedWord;
						break;
					case UnitType.Separator:
						SeparatorType separatorType = (SeparatorType)reader.ReadInt();

						switch (separatorType)
						{
							case SeparatorType.Space:
								unit = new SpaceSeparator(style, hyperlink);
								break;
							case SeparatorType.Tab:
								TabSeparator tabSeparator = new TabSeparator(style, hyperlink);
								tabSeparator.Leader = (LeaderFormat)reader.ReadInt();
								unit = tabSeparator;
								break;
							case SeparatorType.EOL:
								unit = new EOLSeparator(style, hyperlink);
								break;
						}
						break;
					case UnitType.Image:
						// Image units are not read from the stream; they are fetched from the
						// images collection using the index SaveLine wrote.
						unit = images[reader.ReadInt()];
						break;
					case UnitType.Leader:
						// The char width read here is the value SaveLine wrote from CharWidth, and
						// it is passed to the constructor before FixedWidth is read.
						char lc = reader.ReadChar();
						float lw = reader.ReadFloat();

						Leader leader = new Leader(style, hyperlink, lc, lw);
						leader.FixedWidth = reader.ReadFloat();
						
						unit = leader;
						break;
				}

				// This common trailer follows the type-specific data for every unit type.
				unit.Width = reader.ReadFloat();
				unit.Height = reader.ReadFloat();
				unit.Ascent = reader.ReadFloat();
				unit.ExtraWidth = reader.ReadFloat();

				line.Units.Add(unit);
			}
		}
		
		private static void SaveLine(Report report, Line line, ImageCollection images, IWriter writer)
		{
			writer.WriteFloat(line.Width);
			writer.WriteFloat(line.Height);
			writer.WriteFloat(line.Ascent);
			writer.WriteFloat(line.Indent);
			writer.WriteBoolean(line.Wrapped);
			writer.WriteFloat(line.ActiveWidth);
			writer.WriteInt(line.ActiveCount);
			writer.WriteInt(line.LastTabIndex);

			writer.WriteInt(line.Units.Count);

			foreach (Unit unit in line.Units)
			{
				writer.WriteInt((int)unit.Type);

				// Styles are interned in report-wide tables. A style's first use gets the next
				// index, equal to the current count, and is appended to Styles, so Styles[i] holds
				// index i as LoadLine expects. Example: with two styles known, a new one gets 2.
				if (unit.Style != null)
				{
					writer.WriteBoolean(true);

					if (report.StyleIndexes.ContainsKey(unit.Style))
					{
						writer.WriteInt(report.StyleIndexes[unit.Style]);
					}
					else
					{
						int styleIndex = report.StyleIndexes.Count;
						report.StyleIndexes.Add(unit.Style, styleIndex);
						report.Styles.Add(unit.Style);
						writer.WriteInt(styleIndex);
					}
				}
				else
				{
					writer.WriteBoolean(false);
				}

				// Hyperlinks are interned the same way, keeping Hyperlinks[i] aligned with index
				// i.
				if (unit.Hyperlink != null)
				{
					writer.WriteBoolean(true);

					if (report.HyperlinkIndexes.ContainsKey(unit.Hyperlink))
					{
						writer.WriteInt(report.HyperlinkIndexes[unit.Hyperlink]);
					}
					else
					{
						int hyperlinkIndex = report.HyperlinkIndexes.Count;
						report.HyperlinkIndexes.Add(unit.Hyperlink, hyperlinkIndex);
						report.Hyperlinks.Add(unit.Hyperlink);
						writer.WriteInt(hyperlinkIndex);
					}
				}
				else
				{
					writer.WriteBoolean(false);
				}

				switch (unit.Type)
				{
					case UnitType.Word:
						Word word = (Word)unit;

						writer.WriteInt(word.Text.Count);

						foreach (char charValue in word.Text)
						{
							writer.WriteChar(charValue);
						}
						
						break;
					case UnitType.MixedWord:
						MixedWord mixedWord = (MixedWord)unit;

						// Only the bricks are written, each with its own style, link, size and
						// characters. The mixed word's combined text is rebuilt on load.
						writer.WriteInt(mixedWord.Bricks.Count);

						foreach (MixedWord.Brick brick in mixedWord.Bricks)
						{
							if (brick.Style != null)
							{
								writer.WriteBoolean(true);
								
								if (report.StyleIndexes.ContainsKey(brick.Style))
								{
									writer.WriteInt(report.StyleIndexes[brick.Style]);
								}
								else
								{
									int styleIndex = report.StyleIndexes.Count;
									report.StyleIndexes.Add(brick.Style, styleIndex);
									report.Styles.Add(brick.Style);
									writer.WriteInt(styleIndex);
								}
							}
							else
							{
								writer.WriteBoolean(false);
							}

							if (brick.Hyperlink != null)
							{
								writer.WriteBoolean(true);
								
								if (report.HyperlinkIndexes.ContainsKey(brick.Hyperlink))
								{
									writer.WriteInt(report.HyperlinkIndexes[brick.Hyperlink]);
								}
								else
								{
									int hyperlinkIndex = report.HyperlinkIndexes.Count;
									report.HyperlinkIndexes.Add(brick.Hyperlink, hyperlinkIndex);
									report.Hyperlinks.Add(brick.Hyperlink);
									writer.WriteInt(hyperlinkIndex);
								}
							}
							else
							{
								writer.WriteBoolean(false);
							}

							writer.WriteFloat(brick.Width);
							writer.WriteFloat(brick.Height);
							writer.WriteFloat(brick.Ascent);

							writer.WriteInt(brick.Text.Count);
								
							foreach (char charValue in brick.Text)
							{
								writer.WriteChar(charValue);
							}
						}
						
						break;
					case UnitType.Separator:
						Separator separator = (Separator)unit;
						SeparatorType separatorType = ((ISeparator)separator).Type;		
						writer.WriteInt((int)separatorType);

						// Only tab separators carry extra data, which is their leader format.
						if (separatorType == SeparatorType.Tab)
						{
							TabSeparator tabSeparator = (TabSeparator)separator;
							writer.WriteInt((int)tabSeparator.Leader);
						}
						break;
					case UnitType.Image:
						Infragistics.Documents.Report.Text.Blocks.Image image = (Infragistics.Documents.Report.Text.Blocks.Image)unit;
						// The index written is the position the image takes in the images
						// collection, which LoadLine uses to find it again.
						writer.WriteInt(images.Count);
						images.Add(image);
						break;
					case UnitType.Leader:
						Leader leader = (Leader)unit;

						// The character is written before its width, matching the read order in
						// LoadLine.
						writer.WriteChar(leader.Char);
						writer.WriteFloat(leader.CharWidth);
						writer.WriteFloat(leader.FixedWidth);
						break;
				}

				// This common trailer follows the type-specific data for every unit type.
				writer.WriteFloat(unit.Width);
				writer.WriteFloat(unit.Height);
				writer.WriteFloat(unit.Ascent);
				writer.WriteFloat(unit.ExtraWidth);
			}
		}
	}
}
