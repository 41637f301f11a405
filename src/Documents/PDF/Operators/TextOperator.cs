/*
 * Writes text-showing operators inside a BT/ET block, caching the text state and emitting only
 * what changed since the last output. The setters record new font, fill, spacing and position
 * values and raise apply flags. OutText then writes the pending state once, moves to the new
 * position and writes the characters as one or more string-show operators, clearing each flag it
 * consumes. OutText does nothing until Open has made the block active and SetFont has supplied a
 * font.
 */
using System;
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.PDF.Operators
{
	internal class TextOperator : Operator
	{
		private Font				_font;
		private string				_fontName;
		private float				_fontSize;
		private bool				_bold;
		private bool				_italic;
		private int					_referenceIndex;
		private Matrix				_matrix;

		private float				_posX;
		private float				_posY;
		private float				_fillR;
		private float				_fillG;
		private float				_fillB;
		private Pattern				_fillPattern;
		private float				_charSpacing;

		private bool				_applyFont;
		private bool				_applyMatrix;
		private bool				_applyFillColor;
		private bool				_applyFillPattern;
		private bool				_applyCharSpacing;

		/// <summary>
		/// Constructor.
		/// </summary>
		public TextOperator()
		{
			_referenceIndex = -1;
			// Starts with a y-flipping text matrix; M11 and M21 later carry synthetic bold and
			// italic, and OffsetX/OffsetY hold the target position.
			_matrix = new Matrix(1.0f, 0.0f, 0.0f, -1.0f, 0.0f, 0.0f);
		}

		public Matrix Matrix
		{
			get { return _matrix; }
		}

		public void ForceApplyFont()
		{
			_applyFont = true;
		}

		public void ForceApplyMatrix()
		{
			_applyMatrix = true;
		}

		public void OutText(string text)
		{
			if (text == null)
				throw new ArgumentNullException("text");

			if (_active && _font != null)
			{
				// An empty string or a single character at or below 0x20 returns before any state
				// is written, so the pending apply flags stay set for the next call.
				int size = text.Length;

				// Only 1 whitespace cannot be done
				if (size == 0 || (size == 1 && text[0] <= 0x20))
					return;

				// Fill pattern
				if (_applyFillPattern)
				{
					_writer.Write("/Pattern cs ");
					_writer.Write("/");
					_writer.Write(_fillPattern.ResourceName());
					_writer.Write(" scn ");
					_applyFillPattern = false;
				}

				// Fill color
				if (_applyFillColor)
				{
					_writer.Write(_fillR);
					_writer.Write(" ");
					_writer.Write(_fillG);
					_writer.Write(" ");
					_writer.Write(_fillB);
					_writer.Write(" rg ");
					_applyFillColor = false;
				}

				// Char spacing
				if (_applyCharSpacing)
				{
					// Spacing is divided by the horizontal scale so synthetic bold does not widen
					// it: 2.3 with M11 = 1.15 writes 2.
					_writer.Write(_charSpacing / _matrix.M11);
					_writer.Write(" Tc ");
					_applyCharSpacing = false;
				}

				// Matrix
				if (_applyMatrix)
				{
					_writer.Write(_matrix.M11);
					_writer.Write(" ");
					_writer.Write(_matrix.M12);
					_writer.Write(" ");
					_writer.Write(_matrix.M21);
					_writer.Write(" ");
					_writer.Write(_matrix.M22);
					_writer.Write(" ");
					_writer.Write(_matrix.OffsetX);
					_writer.Write(" ");
					_writer.Write(_matrix.OffsetY);
					_writer.Write(" Tm ");
					_applyMatrix = false;
				}
				else
				{
					// Without a new matrix, a relative Td move from the last written position is
					// written, mapped back through the shear and scale. Example with M11 = 1, M21
					// = 0.35, M22 = -1, last (10, 20) and new (30, 50): y = 30 / -1 = -30, x = (20
					// + 10.5) / 1 = 30.5, giving "30.5 -30 Td"; both values are rounded to three
					// decimals.
					float x, y;
					x = _matrix.OffsetX - _posX;
					y = _matrix.OffsetY - _posY;

					y = y / _matrix.M22;
					x = x - y * _matrix.M21;
					x = x / _matrix.M11;

					x = (Convert.ToInt32(x * 1000.0f)) / 1000.0f;
					y = (Convert.ToInt32(y * 1000.0f)) / 1000.0f;

					_writer.Write(x);
					_writer.Write(" ");
					_writer.Write(y);
					_writer.Write(" Td ");
				}

				// Remembered so the next call can compute its relative move.
				_posX = _matrix.OffsetX;
				_posY = _matrix.OffsetY;

				bool visualText = false;

				for (int i = 0; i < size; i = i + 1)
				{
					char ch = text[i];

					// Any character above 0xFF switches the font to embedded and subset.
					if (ch > 0xff)
					{
						_font.Embed = true;
						_font.Subset = true;
					}

					// The font reference is compared after CharCode for each character. When it
					// differs from the last one written, or a font change is pending, the open
					// string is closed and a new Tf is written before the character.
					int code = _font.CharCode(ch);

					// Font
					if (_applyFont || _referenceIndex != _font.ReferenceIndex)
					{
						_applyFont = false;
						_referenceIndex = _font.ReferenceIndex;

						if (visualText)
						{
							_writer.Write(") Tj ");
							visualText = false;
						}

						_writer.Write("/");
						_writer.Write(_font.ResourceName());
						_writer.Write(" ");
						_writer.Write(_fontSize);
						_writer.Write(" Tf ");
					}

					// Character
					if (!visualText)
					{
						_writer.Write("(");
						visualText = true;
					}

					// Symbolic fonts get each code as an octal escape; other fonts write the code
					// as a raw character.
					if (_font.Symbolic)
					{
						_writer.Write(@"\" + Utils.Converter.ToOctal(code));
					}
					else
					{
						_writer.Write((char)code);
					}
				}

				if (visualText)
				{
					_writer.Write(") Tj ");
					visualText = false;
				}

				// Reached only after at least one string has been written.
				_empty = false;
			}
		}

		public void SetCharSpacing(float value)
		{
			_charSpacing = value;
			_applyCharSpacing = true;
		}

		/// <summary>
		/// Color and pattern fills exclude each other: setting one cancels a pending write of the
		/// other.
		/// </summary>
		public void SetFillColor(float r, float g, float b)
		{
			_fillR = r;
			_fillG = g;
			_fillB = b;
			_applyFillColor = true;
			_applyFillPattern = false;
		}

		public void SetFillPattern(Pattern pattern)
		{
			if (pattern == null)
				throw new ArgumentNullException("pattern");

			_fillPattern = pattern;
			_applyFillPattern = true;
			_applyFillColor = false;
		}

		public void SetFont(Font font)
		{
			if (font == null)
				throw new ArgumentNullException("font");

			// Any change of name, size, reference index, bold or italic raises the flag for a Tf
			// on the next OutText.
			if (_fontName == null || _fontName != font.Name)
			{
				_fontName = font.Name;
				_applyFont = true;
			}

			if (_fontSize != font.Size)
			{
				_fontSize = font.Size;
				_applyFont = true;
			}

			if (_referenceIndex != font.ReferenceIndex)
			{
				_referenceIndex = font.ReferenceIndex;
				_applyFont = true;
			}

			FontStyle style = font.Style;
			bool bold = ((style & FontStyle.Bold) == FontStyle.Bold);
			bool italic = ((style & FontStyle.Italic) == FontStyle.Italic);

			FontStyle internalStyle = font.InternalStyle;
			bool bold1 = ((internalStyle & FontStyle.Bold) == FontStyle.Bold);
			bool italic1 = ((internalStyle & FontStyle.Italic) == FontStyle.Italic);

			if (_bold != bold)
			{
				_bold = bold;
				_applyFont = true;
			}

			// Bold that is requested but missing from the face's InternalStyle is imitated with a
			// horizontal scale of 1.15. The scale returns to 1 when the face is bold or bold is no
			// longer requested. Italic below works the same way with a shear of 0.35 in M21.
			if (_bold && !bold1 && _matrix.M11 == 1.0f)
			{
				_matrix.M11 = 1.15f;
				_applyMatrix = true;
			}
			
			if (_bold && bold1 && _matrix.M11 != 1.0f)
			{
				_matrix.M11 = 1.0f;
				_applyMatrix = true;
			}

			if (!_bold && _matrix.M11 != 1.0f)
			{
				_matrix.M11 = 1.0f;
				_applyMatrix = true;
			}

			if (_italic != italic)
			{
				_italic = italic;
				_applyFont = true;
			}

			if (_italic && !italic1 && _matrix.M21 == 0.0f)
			{
				_matrix.M21 = 0.35f;
				_applyMatrix = true;
			}

			if (_italic && italic1 && _matrix.M21 != 0.0f)
			{
				_matrix.M21 = 0.0f;
				_applyMatrix = true;
			}

			if (!_italic && _matrix.M21 != 0.0f)
			{
				_matrix.M21 = 0.0f;
				_applyMatrix = true;
			}

			_font = font;
		}

		public void SetPosition(float x, float y)
		{
			// Rounded to the nearest thousandth, e.g. 12.34567 becomes 12.346; OutText measures
			// its relative move from these values.
			_matrix.OffsetX = (Convert.ToInt32(x * 1000.0f)) / 1000.0f;
			_matrix.OffsetY = (Convert.ToInt32(y * 1000.0f)) / 1000.0f;
		}

		/// <see cref="Operator.Close"/>
		public override void Close()
		{
			// The active flag keeps Open and Close from repeating or nesting BT and ET.
			if (_active)
			{
				_writer.Write(Tokens.LineFeed);
				_writer.Write("ET");
				_writer.Write(Tokens.LineFeed);
				_active = false;
			}
		}

		/// <see cref="Operator.Open"/>
		public override void Open()
		{
			if (!_active)
			{
				_writer.Write(Tokens.LineFeed);
				_writer.Write("BT");
				_writer.Write(Tokens.LineFeed);
				_active = true;
			}
		}
	}
}
