using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Infragistics.Documents.PDF.Atoms;
using FontStyle = Infragistics.Documents.Graphics.FontStyle;
using TTF = Infragistics.Documents.TTF;

namespace Infragistics.Documents.PDF
{
	/// <summary>
	/// A TrueType font of the document. Text is written with one-byte codes, so the font is
	/// published as one or more simple fonts (its references): the first uses WinAnsiEncoding,
	/// further ones map the characters WinAnsi lacks through a Differences array of glyph names.
	/// The current size and requested style are set by the page graphics before drawing.
	/// </summary>
	internal class Font
	{
		internal const int FirstCode = 32;
		internal const int LastCode = 255;

		/// <summary>
		/// The characters of WinAnsiEncoding codes 0x80 to 0x9F (zero where the code is unused);
		/// codes 0xA0 to 0xFF are the Latin-1 characters themselves.
		/// </summary>
		private static readonly char[] WinAnsiHigh = new char[] {
			'\u20AC', '\0', '\u201A', '\u0192', '\u201E', '\u2026', '\u2020', '\u2021',
			'\u02C6', '\u2030', '\u0160', '\u2039', '\u0152', '\0', '\u017D', '\0',
			'\0', '\u2018', '\u2019', '\u201C', '\u201D', '\u2022', '\u2013', '\u2014',
			'\u02DC', '\u2122', '\u0161', '\u203A', '\u0153', '\0', '\u017E', '\u0178' };

		private int _index;
		private PdfDocument _document;
		private TTF.Font _ttFont;
		private string _name;
		private float _size;
		private FontStyle _style;
		private bool _embed;
		private bool _subset;
		private int _referenceIndex;
		private List<FontReference> _references;
		private Dictionary<char, int> _extraCodes;
		private FontDescriptor _descriptor;

		public Font(int index, System.IO.Stream data)
		{
			_index = index;
			_references = new List<FontReference>();
			_extraCodes = new Dictionary<char, int>();
			if (data != null)
			{
				data.Position = 0;
				_ttFont = new TTF.Font(data);
			}
		}

		public PdfDocument Document
		{
			get { return _document; }
			set { _document = value; }
		}

		public bool Embed
		{
			get { return _embed; }
			set { _embed = value; }
		}

		public bool Subset
		{
			get { return _subset; }
			set { _subset = value; }
		}

		/// <summary>
		/// Name of the font data (from its name table), used to spot two requests sharing one font.
		/// </summary>
		public string InternalName
		{
			get
			{
				if (_ttFont != null && _ttFont.Name != null)
					return _ttFont.Name;
				return "F" + _index;
			}
		}

		public FontStyle InternalStyle
		{
			get { return _ttFont != null ? _ttFont.Style : FontStyle.Regular; }
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public List<FontReference> References
		{
			get { return _references; }
		}

		/// <summary>
		/// Index of the simple font the code last returned by CharCode belongs to.
		/// </summary>
		public int ReferenceIndex
		{
			get { return _referenceIndex; }
		}

		public float Size
		{
			get { return _size; }
			set { _size = value; }
		}

		public FontStyle Style
		{
			get { return _style; }
			set { _style = value; }
		}

		public bool Symbolic
		{
			get { return _ttFont != null && _ttFont.Symbolic; }
		}

		internal TTF.Font TrueType
		{
			get { return _ttFont; }
		}

		/// <summary>
		/// Ascent, descent and line height per unit of font size.
		/// </summary>
		public float Ascent
		{
			get { return _ttFont != null ? _ttFont.Ascent : 0.9f; }
		}

		public float Descent
		{
			get { return _ttFont != null ? _ttFont.Descent : 0.2f; }
		}

		public float Height
		{
			get { return _ttFont != null ? _ttFont.Height : 1.1f; }
		}

		/// <summary>
		/// Advance width of the character in thousandths of an em; marks its glyph as used.
		/// </summary>
		public int GlyphWidth(char ch)
		{
			if (_ttFont == null)
				return 500;
			_ttFont.ActiveGlyphs.Add(_ttFont.GlyphId(ch));
			return _ttFont.GlyphWidth(ch);
		}

		/// <summary>
		/// Returns the one-byte code of the character and selects the simple font it lives in.
		/// </summary>
		public int CharCode(char ch)
		{
			if (_ttFont != null)
				_ttFont.ActiveGlyphs.Add(_ttFont.GlyphId(ch));

			int code;
			if (Symbolic)
			{
				SelectReference(0);
				return ch & 0xff;
			}

			if (TryWinAnsi(ch, out code))
			{
				SelectReference(0);
				return code;
			}

			int packed;
			if (!_extraCodes.TryGetValue(ch, out packed))
			{
				// Codes 32..255 of each further simple font are handed out in order.
				int perReference = LastCode - FirstCode + 1;
				int n = _extraCodes.Count;
				packed = ((n / perReference) + 1) * 256 + FirstCode + (n % perReference);
				_extraCodes.Add(ch, packed);
			}
			SelectReference(packed / 256);
			return packed % 256;
		}

		public string ResourceName()
		{
			return ResourceName(_referenceIndex);
		}

		public string ResourceName(int subIndex)
		{
			return "F" + _index + "_" + subIndex;
		}

		/// <summary>
		/// Adds the font file to the document so the descriptor can point at it.
		/// </summary>
		public void EmbedData()
		{
			if (_ttFont == null || _ttFont.Corrupted || _descriptor == null || _descriptor.FontFile != null)
				return;
			FontFile file = new FontFile(this);
			_document.Add(file);
			_descriptor.FontFile = file;
		}

		internal byte[] GetFontData()
		{
			if (_subset)
				_ttFont.Subset(true);
			System.IO.Stream stream = _ttFont.Stream;
			stream.Position = 0;
			MemoryStream data = new MemoryStream();
			stream.CopyTo(data);
			return data.ToArray();
		}

		internal string BaseFontName
		{
			get
			{
				StringBuilder name = new StringBuilder();
				// An embedded subset is named with a six-letter tag and a plus sign.
				if (_embed && _subset)
				{
					for (int i = 0, n = _index; i < 6; i++, n /= 26)
						name.Append((char)('A' + n % 26));
					name.Append('+');
				}
				foreach (char ch in InternalName)
				{
					if (ch > 0x20 && ch < 0x7f && "()<>[]{}/%# ".IndexOf(ch) < 0)
						name.Append(ch);
				}
				if (name.Length == 0)
					name.Append("F" + _index);
				return name.ToString();
			}
		}

		internal FontDescriptor Descriptor
		{
			get { return _descriptor; }
		}

		/// <summary>
		/// The characters placed in a further simple font, by code.
		/// </summary>
		internal SortedDictionary<int, char> GetExtraCharacters(int referenceIndex)
		{
			SortedDictionary<int, char> chars = new SortedDictionary<int, char>();
			foreach (KeyValuePair<char, int> pair in _extraCodes)
			{
				if (pair.Value / 256 == referenceIndex)
					chars.Add(pair.Value % 256, pair.Key);
			}
			return chars;
		}

		internal static bool TryWinAnsi(char ch, out int code)
		{
			code = 0;
			if (ch >= FirstCode && ch < 0x80 || ch >= 0xA0 && ch <= 0xFF)
			{
				code = ch;
				return true;
			}
			int index = System.Array.IndexOf(WinAnsiHigh, ch);
			if (ch != 0 && index >= 0)
			{
				code = 0x80 + index;
				return true;
			}
			return false;
		}

		internal static char WinAnsiChar(int code)
		{
			if (code >= 0x80 && code < 0xA0)
				return WinAnsiHigh[code - 0x80] != '\0' ? WinAnsiHigh[code - 0x80] : ' ';
			return (char)code;
		}

		private void SelectReference(int index)
		{
			while (_references.Count <= index)
			{
				if (_descriptor == null && _ttFont != null && !_ttFont.Corrupted)
				{
					_descriptor = new FontDescriptor(this);
					_document.Add(_descriptor);
				}
				FontReference reference = new FontReference(this, _references.Count);
				_references.Add(reference);
				_document.Add(reference);
			}
			_referenceIndex = index;
		}
	}

	/// <summary>
	/// One simple TrueType font dictionary of a Font.
	/// </summary>
	internal class FontReference : Object
	{
		private Font _font;
		private int _index;

		public FontReference(Font font, int index)
		{
			_font = font;
			_index = index;
		}

		public override void Write(Writer writer)
		{
			writer.Write(_id);
			writer.Write(" 0 obj");
			writer.Write(Tokens.LineFeed);

			Atoms.Dictionary dictionary = new Atoms.Dictionary();
			dictionary.WrapBound = 1;
			dictionary.Add(new Name("Type"), new Name("Font"));
			if (_font.TrueType == null || _font.TrueType.Corrupted)
			{
				// Without font data the viewer's standard sans-serif font stands in.
				dictionary.Add(new Name("Subtype"), new Name("Type1"));
				dictionary.Add(new Name("BaseFont"), new Name("Helvetica"));
				dictionary.Add(new Name("Encoding"), new Name("WinAnsiEncoding"));
			}
			else
			{
				dictionary.Add(new Name("Subtype"), new Name("TrueType"));
				dictionary.Add(new Name("BaseFont"), new Name(_font.BaseFontName));
				Atoms.Array widths = new Atoms.Array();
				widths.WrapBound = 16;

				if (_font.Symbolic)
				{
					for (int code = Font.FirstCode; code <= Font.LastCode; code++)
						widths.Add(new Integer(_font.TrueType.GlyphWidth((char)code)));
				}
				else if (_index == 0)
				{
					dictionary.Add(new Name("Encoding"), new Name("WinAnsiEncoding"));
					for (int code = Font.FirstCode; code <= Font.LastCode; code++)
					{
						widths.Add(new Integer(_font.TrueType.GlyphWidth(Font.WinAnsiChar(code))));
					}
				}
				else
				{
					SortedDictionary<int, char> chars = _font.GetExtraCharacters(_index);
					Atoms.Array differences = new Atoms.Array();
					differences.WrapBound = 16;
					differences.Add(new Integer(Font.FirstCode));
					for (int code = Font.FirstCode; code <= Font.LastCode; code++)
					{
						char ch;
						if (chars.TryGetValue(code, out ch))
						{
							// Names outside the glyph list are written as uniXXXX, which viewers map
							// through the font's Unicode cmap.
							differences.Add(new Name(TTF.Defs.AGLNames.ContainsKey(ch) ? _font.TrueType.AGLName(ch) : "uni" + ((int)ch).ToString("X4")));
							widths.Add(new Integer(_font.TrueType.GlyphWidth(ch)));
						}
						else
						{
							differences.Add(new Name("space"));
							widths.Add(new Integer(0));
						}
					}
					Atoms.Dictionary encoding = new Atoms.Dictionary();
					encoding.Add(new Name("Type"), new Name("Encoding"));
					encoding.Add(new Name("BaseEncoding"), new Name("WinAnsiEncoding"));
					encoding.Add(new Name("Differences"), differences);
					dictionary.Add(new Name("Encoding"), encoding);
				}

				dictionary.Add(new Name("FirstChar"), new Integer(Font.FirstCode));
				dictionary.Add(new Name("LastChar"), new Integer(Font.LastCode));
				dictionary.Add(new Name("Widths"), widths);
				dictionary.Add(new Name("FontDescriptor"), new Reference(_font.Descriptor));
			}

			dictionary.Write(writer);
			writer.Write(Tokens.LineFeed);
			writer.Write("endobj");
			writer.Write(Tokens.LineFeed);
		}
	}

	/// <summary>
	/// The font descriptor, built from the TrueType tables.
	/// </summary>
	internal class FontDescriptor : Object
	{
		private Font _font;
		private FontFile _fontFile;

		public FontDescriptor(Font font)
		{
			_font = font;
		}

		public FontFile FontFile
		{
			get { return _fontFile; }
			set { _fontFile = value; }
		}

		public override void Write(Writer writer)
		{
			TTF.Descriptor descriptor = _font.TrueType.Descriptor;

			writer.Write(_id);
			writer.Write(" 0 obj");
			writer.Write(Tokens.LineFeed);

			Atoms.Dictionary dictionary = new Atoms.Dictionary();
			dictionary.WrapBound = 1;
			dictionary.Add(new Name("Type"), new Name("FontDescriptor"));
			dictionary.Add(new Name("FontName"), new Name(_font.BaseFontName));
			dictionary.Add(new Name("Flags"), new Long((long)descriptor.FontFlags));
			Graphics.Rectangle box = descriptor.FontBBox;
			if (box != null)
				dictionary.Add(new Name("FontBBox"), new Atoms.Rectangle(box.X, box.Y, box.X + box.Width, box.Y + box.Height));
			dictionary.Add(new Name("ItalicAngle"), new Real(descriptor.FontItalicAngle));
			dictionary.Add(new Name("Ascent"), new Integer(descriptor.FontAscent));
			dictionary.Add(new Name("Descent"), new Integer(descriptor.FontDescent));
			dictionary.Add(new Name("CapHeight"), new Integer(descriptor.FontCapHeight > 0 ? descriptor.FontCapHeight : descriptor.FontAscent));
			dictionary.Add(new Name("StemV"), new Integer(descriptor.FontStemVertical));
			if (_fontFile != null)
				dictionary.Add(new Name("FontFile2"), new Reference(_fontFile));

			dictionary.Write(writer);
			writer.Write(Tokens.LineFeed);
			writer.Write("endobj");
			writer.Write(Tokens.LineFeed);
		}
	}

	/// <summary>
	/// The embedded TrueType font program (FontFile2).
	/// </summary>
	internal class FontFile : Stream
	{
		private Font _font;

		public FontFile(Font font)
		{
			_font = font;
		}

		public override void Write(Writer writer)
		{
			byte[] data = _font.GetFontData();
			Content.Write(data, 0, data.Length);
			Dictionary.Add(new Name("Length1"), new Integer(data.Length));
			base.Write(writer);
		}
	}
}
