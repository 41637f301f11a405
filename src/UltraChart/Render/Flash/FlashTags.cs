using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace Infragistics.UltraChart.Render.Flash
{
	/// <summary>
	/// A tag of the movie: a record header (code and length) followed by the tag's body. Bodies
	/// of up to 62 bytes get the short header, longer ones the long header.
	/// </summary>
	internal abstract class FlashTag : FlashElement
	{
		protected void WriteTag(int code, FlashElement body, bool longHeader)
		{
			int length = body.GetSize();
			if (length < 0x3F && !longHeader)
				this.Set(FT.UI16, (code << 6) | length);
			else
			{
				this.Set(FT.UI16, (code << 6) | 0x3F);
				this.Set(FT.UI32, length);
			}
			this.Set(body);
			this.SetAligned();
		}

		/// <summary>Writes a zero-terminated string.</summary>
		internal static void WriteString(FlashElement target, string text)
		{
			foreach (byte b in Encoding.UTF8.GetBytes(text ?? ""))
				target.Set(FT.UI8, b);
			target.Set(FT.UI8, 0);
		}

		/// <summary>
		/// Writes a transform: scale and rotate parts when they are not the identity, and the
		/// translation in twips.
		/// </summary>
		internal static void WriteMatrix(FlashElement target, Matrix matrix)
		{
			float[] m = matrix == null ? new float[] { 1, 0, 0, 1, 0, 0 } : matrix.Elements;
			if (m[0] != 1 || m[3] != 1)
			{
				int bits = Math.Max(target.GetNumBits(m[0]), target.GetNumBits(m[3]));
				target.Set(FT.UBN, 1, 1);
				target.Set(FT.UBN, bits, 5);
				target.Set(FT.FBN, m[0], bits);
				target.Set(FT.FBN, m[3], bits);
			}
			else
				target.Set(FT.UBN, 0, 1);
			if (m[1] != 0 || m[2] != 0)
			{
				int bits = Math.Max(target.GetNumBits(m[1]), target.GetNumBits(m[2]));
				target.Set(FT.UBN, 1, 1);
				target.Set(FT.UBN, bits, 5);
				target.Set(FT.FBN, m[1], bits);
				target.Set(FT.FBN, m[2], bits);
			}
			else
				target.Set(FT.UBN, 0, 1);
			long tx = (long)(m[4] * 20), ty = (long)(m[5] * 20);
			int tbits = Math.Max(target.GetNumBits(tx, true), target.GetNumBits(ty, true));
			target.Set(FT.UBN, tbits, 5);
			target.Set(FT.SBN, tx, tbits);
			target.Set(FT.SBN, ty, tbits);
			target.SetAligned();
		}
	}

	/// <summary>Shows the frame built so far (tag 1).</summary>
	internal class ShowFrame : FlashTag
	{
		internal void Set()
		{
			this.WriteTag(1, new FlashElement(), false);
		}
	}

	/// <summary>Ends the movie (tag 0).</summary>
	internal class EndTag : FlashTag
	{
		internal void Set()
		{
			this.WriteTag(0, new FlashElement(), false);
		}
	}

	/// <summary>Sets the stage color (tag 9).</summary>
	internal class BackgroundColor : FlashTag
	{
		internal void Set(Color color)
		{
			FlashElement body = new FlashElement();
			body.Set(FT.RGB, color);
			this.WriteTag(9, body, false);
		}
	}

	/// <summary>
	/// Places a character on the stage (tag 26) at the depth of its id, optionally clipping
	/// the characters placed up to ClipDepth.
	/// </summary>
	internal class PlaceObject2 : FlashTag
	{
		/// <summary>Depth up to which this character clips; 0 for none.</summary>
		internal int ClipDepth;

		internal void Set(int characterId, Matrix matrix)
		{
			FlashElement body = new FlashElement();
			body.Set(FT.UBN, 0, 1);                          // clip actions
			body.Set(FT.UBN, this.ClipDepth > 0 ? 1 : 0, 1); // clip depth
			body.Set(FT.UBN, 0, 1);                          // name
			body.Set(FT.UBN, 0, 1);                          // ratio
			body.Set(FT.UBN, 0, 1);                          // color transform
			body.Set(FT.UBN, 1, 1);                          // matrix
			body.Set(FT.UBN, 1, 1);                          // character
			body.Set(FT.UBN, 0, 1);                          // move
			body.Set(FT.UI16, characterId);
			body.Set(FT.UI16, characterId);
			WriteMatrix(body, matrix);
			if (this.ClipDepth > 0)
				body.Set(FT.UI16, this.ClipDepth);
			this.WriteTag(26, body, false);
		}
	}

	/// <summary>A fill of a shape: solid, linear gradient or bitmap.</summary>
	internal class FillStyle
	{
		private int type;
		private Color color1, color2;
		private RectangleF rect;
		private int bitmapId;

		/// <summary>A solid fill.</summary>
		internal void Set(Color color)
		{
			this.type = 0x00;
			this.color1 = color;
		}

		/// <summary>A linear gradient across the rectangle, vertical for the vertical styles.</summary>
		internal void Set(Infragistics.UltraChart.Shared.Styles.GradientStyle style, Color start, Color end, RectangleF rect)
		{
			this.type = 0x10;
			this.color1 = start;
			this.color2 = end;
			this.rect = rect;
			this.vertical = style == Infragistics.UltraChart.Shared.Styles.GradientStyle.Vertical;
		}

		private bool vertical;

		/// <summary>A bitmap fill of the given bitmap character.</summary>
		internal void Set(int bitmapId)
		{
			this.type = 0x41;
			this.bitmapId = bitmapId;
		}

		internal void Write(FlashElement target)
		{
			target.Set(FT.UI8, this.type);
			switch (this.type)
			{
				case 0x00:
					target.Set(FT.RGBA, this.color1);
					break;
				case 0x10:
				{
					// The gradient square runs from -16384 to 16384 twips; it is scaled onto the
					// rectangle and moved to its center.
					Matrix m = new Matrix();
					m.Translate(this.rect.X + this.rect.Width / 2, this.rect.Y + this.rect.Height / 2);
					if (this.vertical)
						m.Rotate(90);
					float size = this.vertical ? this.rect.Height : this.rect.Width;
					m.Scale(Math.Max(size, 1) * 20 / 32768f, Math.Max(size, 1) * 20 / 32768f);
					float[] e = m.Elements;
					WriteMatrix(target, new Matrix(e[0], e[1], e[2], e[3], e[4], e[5]));
					target.Set(FT.UI8, 2);
					target.Set(FT.UI8, 0);
					target.Set(FT.RGBA, this.color1);
					target.Set(FT.UI8, 255);
					target.Set(FT.RGBA, this.color2);
					break;
				}
				default:
					target.Set(FT.UI16, this.bitmapId);
					WriteMatrix(target, new Matrix(20, 0, 0, 20, 0, 0));
					break;
			}
		}

		private static void WriteMatrix(FlashElement target, Matrix m)
		{
			float[] e = m.Elements;
			// The translation of a fill matrix is already in twips, so it is written as it is.
			FlashTag.WriteMatrix(target, new Matrix(e[0], e[1], e[2], e[3], e[4] / 20, e[5] / 20));
		}
	}

	/// <summary>A line style of a shape: width and color.</summary>
	internal class LineStyle
	{
		private int width;
		private Color color;

		internal void Set(int width, Color color)
		{
			this.width = width;
			this.color = color;
		}

		internal void Write(FlashElement target)
		{
			target.Set(FT.UI16, Math.Max(1, this.width) * 20);
			target.Set(FT.RGBA, this.color);
		}
	}

	/// <summary>The fill styles of a shape.</summary>
	internal class FillStyleArray
	{
		internal ArrayList Styles = new ArrayList();
		internal void AddFillStyle(FillStyle style) { this.Styles.Add(style); }
	}

	/// <summary>The line styles of a shape.</summary>
	internal class LineStyleArray
	{
		internal ArrayList Styles = new ArrayList();
		internal void AddLineStyle(LineStyle style) { this.Styles.Add(style); }
	}

	/// <summary>A shape record: a style change or an edge.</summary>
	internal abstract class ShapeRecord
	{
		internal abstract void Write(FlashElement target, int fillBits, int lineBits);

		protected static int Bits(FlashElement target, params long[] values)
		{
			int bits = 1;
			foreach (long v in values)
				bits = Math.Max(bits, target.GetNumBits(v, true));
			return bits;
		}
	}

	/// <summary>Moves the pen and picks the fill or line style used from there.</summary>
	internal class StyleChangeRecord : ShapeRecord
	{
		/// <summary>Fill style used on both sides of the following edges; 0 for none.</summary>
		internal int FillStyle;
		/// <summary>Line style of the following edges; 0 for none.</summary>
		internal int LineStyle;
		private int x, y;

		/// <summary>Moves the pen to the point, in twips.</summary>
		internal void Set(int x, int y)
		{
			this.x = x;
			this.y = y;
		}

		internal override void Write(FlashElement target, int fillBits, int lineBits)
		{
			bool fill = this.FillStyle > 0, line = this.LineStyle > 0;
			target.Set(FT.UBN, 0, 1);               // type: non-edge
			target.Set(FT.UBN, 0, 1);               // new styles
			target.Set(FT.UBN, line ? 1 : 0, 1);    // line style
			target.Set(FT.UBN, fill ? 1 : 0, 1);    // fill style 1
			target.Set(FT.UBN, fill ? 1 : 0, 1);    // fill style 0
			target.Set(FT.UBN, 1, 1);               // move to
			int bits = Bits(target, this.x, this.y);
			target.Set(FT.UBN, bits, 5);
			target.Set(FT.SBN, this.x, bits);
			target.Set(FT.SBN, this.y, bits);
			if (fill)
			{
				target.Set(FT.UBN, this.FillStyle, fillBits);
				target.Set(FT.UBN, this.FillStyle, fillBits);
			}
			if (line)
				target.Set(FT.UBN, this.LineStyle, lineBits);
		}
	}

	/// <summary>A straight edge by the given offset, in twips.</summary>
	internal class StraightEdgeRecord : ShapeRecord
	{
		private int dx, dy;

		internal void Set(int dx, int dy)
		{
			this.dx = dx;
			this.dy = dy;
		}

		internal override void Write(FlashElement target, int fillBits, int lineBits)
		{
			int bits = Math.Max(2, Bits(target, this.dx, this.dy));
			target.Set(FT.UBN, 1, 1);          // edge
			target.Set(FT.UBN, 1, 1);          // straight
			target.Set(FT.UBN, bits - 2, 4);
			target.Set(FT.UBN, 1, 1);          // general line
			target.Set(FT.SBN, this.dx, bits);
			target.Set(FT.SBN, this.dy, bits);
		}
	}

	/// <summary>A quadratic curve by the given control and anchor offsets, in twips.</summary>
	internal class CurvedEdgeRecord : ShapeRecord
	{
		private int cdx, cdy, adx, ady;

		internal void Set(int controlDeltaX, int controlDeltaY, int anchorDeltaX, int anchorDeltaY)
		{
			this.cdx = controlDeltaX;
			this.cdy = controlDeltaY;
			this.adx = anchorDeltaX;
			this.ady = anchorDeltaY;
		}

		internal override void Write(FlashElement target, int fillBits, int lineBits)
		{
			int bits = Math.Max(2, Bits(target, this.cdx, this.cdy, this.adx, this.ady));
			target.Set(FT.UBN, 1, 1);          // edge
			target.Set(FT.UBN, 0, 1);          // curved
			target.Set(FT.UBN, bits - 2, 4);
			target.Set(FT.SBN, this.cdx, bits);
			target.Set(FT.SBN, this.cdy, bits);
			target.Set(FT.SBN, this.adx, bits);
			target.Set(FT.SBN, this.ady, bits);
		}
	}

	/// <summary>Ends the records of a shape.</summary>
	internal class EndShapeRecord : ShapeRecord
	{
		internal void Set()
		{
		}

		internal override void Write(FlashElement target, int fillBits, int lineBits)
		{
			target.Set(FT.UBN, 0, 6);
		}
	}

	/// <summary>A shape: its fill and line styles and its records.</summary>
	internal class ShapeWithStyle
	{
		internal FillStyleArray FillStyles = new FillStyleArray();
		internal LineStyleArray LineStyles = new LineStyleArray();
		private ArrayList records = new ArrayList();

		internal void AddShapeRecord(ShapeRecord record)
		{
			this.records.Add(record);
		}

		internal void Write(FlashElement target)
		{
			target.Set(FT.UI8, this.FillStyles.Styles.Count);
			foreach (FillStyle style in this.FillStyles.Styles)
				style.Write(target);
			target.Set(FT.UI8, this.LineStyles.Styles.Count);
			foreach (LineStyle style in this.LineStyles.Styles)
				style.Write(target);
			int fillBits = this.FillStyles.Styles.Count == 0 ? 0 : target.GetNumBits(this.FillStyles.Styles.Count, false);
			int lineBits = this.LineStyles.Styles.Count == 0 ? 0 : target.GetNumBits(this.LineStyles.Styles.Count, false);
			target.Set(FT.UBN, fillBits, 4);
			target.Set(FT.UBN, lineBits, 4);
			foreach (ShapeRecord record in this.records)
				record.Write(target, fillBits, lineBits);
			target.SetAligned();
		}
	}

	/// <summary>Defines a shape with alpha colors (tag 32).</summary>
	internal class DefineShape3 : FlashTag
	{
		internal ShapeWithStyle Shape = new ShapeWithStyle();

		internal void Set(int shapeId, RectangleF bounds)
		{
			FlashElement body = new FlashElement();
			body.Set(FT.UI16, shapeId);
			Rect rect = new Rect();
			rect.Set(bounds);
			body.Set(rect);
			this.Shape.Write(body);
			this.WriteTag(32, body, true);
		}
	}

	/// <summary>Defines a JPEG image character (tag 21) from any image.</summary>
	internal class DefineJPEG : FlashTag
	{
		internal void Set(int characterId, Image image)
		{
			FlashElement body = new FlashElement();
			body.Set(FT.UI16, characterId);
			using (MemoryStream stream = new MemoryStream())
			{
				image.Save(stream, ImageFormat.Jpeg);
				foreach (byte b in stream.ToArray())
					body.Set(FT.UI8, b);
			}
			this.WriteTag(21, body, true);
		}
	}

	/// <summary>One look of a button: a shape placed for the up or over state.</summary>
	internal class ButtonRecord
	{
		private int characterId;
		private Matrix matrix;
		private bool over;

		/// <summary>The shape, its transform, and whether it is the look under the mouse.</summary>
		internal void Set(int characterId, Matrix matrix, bool over)
		{
			this.characterId = characterId;
			this.matrix = matrix == null ? null : matrix.Clone();
			this.over = over;
		}

		internal void Write(FlashElement target)
		{
			target.Set(FT.UBN, 0, 2);                 // reserved
			target.Set(FT.UBN, 0, 1);                 // blend mode
			target.Set(FT.UBN, 0, 1);                 // filter list
			target.Set(FT.UBN, this.over ? 0 : 1, 1); // hit test
			target.Set(FT.UBN, this.over ? 1 : 0, 1); // down
			target.Set(FT.UBN, this.over ? 1 : 0, 1); // over
			target.Set(FT.UBN, this.over ? 0 : 1, 1); // up
			target.Set(FT.UI16, this.characterId);
			target.Set(FT.UI16, this.characterId);
			FlashTag.WriteMatrix(target, this.matrix);
			target.Set(FT.UBN, 0, 1);                 // add terms
			target.Set(FT.UBN, 0, 1);                 // mult terms
			target.Set(FT.UBN, 1, 4);                 // bits
			target.SetAligned();
		}
	}

	/// <summary>
	/// A button (tag 34) made of the recorded shapes that opens the URL when clicked.
	/// </summary>
	internal class DefineButton : FlashTag
	{
		internal ArrayList buttonRecords = new ArrayList();

		internal void AddButtonRecord(ButtonRecord record)
		{
			this.buttonRecords.Add(record);
		}

		internal void Set(int buttonId, string url)
		{
			FlashElement characters = new FlashElement();
			foreach (ButtonRecord record in this.buttonRecords)
				record.Write(characters);
			characters.Set(FT.UI8, 0);
			int charactersSize = characters.GetSize();

			FlashElement body = new FlashElement();
			body.Set(FT.UI16, buttonId);
			body.Set(FT.UI8, 0);                          // track as menu
			body.Set(FT.UI16, 2 + charactersSize);        // offset to the actions
			body.Set(characters);
			body.Set(FT.UI16, 0);                         // last condition
			body.Set(FT.UI8, 0x08);                       // released over the button
			body.Set(FT.UI8, 0);
			byte[] urlBytes = Encoding.UTF8.GetBytes(url ?? "");
			byte[] target = Encoding.UTF8.GetBytes("_self");
			body.Set(FT.UI8, 0x83);                       // get URL
			body.Set(FT.UI16, urlBytes.Length + 1 + target.Length + 1);
			WriteString(body, url);
			WriteString(body, "_self");
			body.Set(FT.UI8, 0);                          // end of actions
			this.WriteTag(34, body, true);
		}
	}
}
