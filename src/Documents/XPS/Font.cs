/*
 * Wraps one TrueType font for inclusion in an XPS package. The constructor parses the stream,
 * records metrics and style, and builds a 16-byte random key plus a GUID-shaped name from it.
 * GlyphWidth measures characters and records their glyphs. GetData then subsets the font and
 * returns a copy whose first 32 bytes are XORed with the key. RelationId and ResourceName give the
 * identifiers a page's relationship part uses to point at that data.
 */
namespace Infragistics.Documents.XPS
{

	using System;
	using System.IO;

	using Infragistics.Documents;
	using Infragistics.Documents.Utils;

	using TTF = Infragistics.Documents.TTF;

	internal class Font
	{
		private int _index;
		private int _relationId;
		private TTF.Font _ttFont;
		private string _name;
		private string _internalName;
		private float _size;
		private float _ascent;
		private float _descent;
		private float _height;
		private Infragistics.Documents.Graphics.FontStyle _style;
		private Infragistics.Documents.Graphics.FontStyle _internalStyle;
		private byte[] _guid;
		private string _obfuscatedName;

		public Font(int index, int relationId, Stream stream)
		{
			if (stream == null) throw new ArgumentNullException("stream");
			_index = index;
			_relationId = relationId;
			_style = Infragistics.Documents.Graphics.FontStyle.Regular;
			_internalStyle = Infragistics.Documents.Graphics.FontStyle.Regular;
			_ttFont = new TTF.Font(stream);
			// A nameless font falls back to an index-based name, e.g. index 3 gives "XPS_3".
			if (_ttFont.Name != null)
				_internalName = _ttFont.Name;
			else
				_internalName = "XPS_" + _index.ToString();
			// A corrupted font keeps zero metrics, Regular internal style, and no key or resource
			// name.
			if (_ttFont.Corrupted)
				return;
			_ascent = _ttFont.Ascent;
			_descent = _ttFont.Descent;
			_height = _ttFont.Height;
			_internalStyle = _ttFont.Style;
			// Random guid that never contains any reserved characters
			_guid = new byte[16];
			Random random = new Random();
			for (int i = 0; i < 14; i++) {
				_guid[i] = (byte)random.Next(256);
			}
			// The last two key bytes hold the low 16 bits of the index, e.g. index 300 gives 0x01
			// and 0x2C.
			_guid[14] = (byte)(_index >> 8);
			_guid[15] = (byte)_index;
			CharBuffer chars = new CharBuffer();
			// Bytes are emitted in GUID text order: 3,2,1,0, then 5,4, then 7,6, then 8 through
			// 15.
			chars.Add(Converter.ToHex(_guid[3])); chars.Add(Converter.ToHex(_guid[2])); chars.Add(Converter.ToHex(_guid[1])); chars.Add(Converter.ToHex(_guid[0])); chars.Add('-');
			chars.Add(Converter.ToHex(_guid[5])); chars.Add(Converter.ToHex(_guid[4])); chars.Add('-');
			chars.Add(Converter.ToHex(_guid[7])); chars.Add(Converter.ToHex(_guid[6])); chars.Add('-');
			chars.Add(Converter.ToHex(_guid[8])); chars.Add(Converter.ToHex(_guid[9])); chars.Add('-');
			chars.Add(Converter.ToHex(_guid[10])); chars.Add(Converter.ToHex(_guid[11])); chars.Add(Converter.ToHex(_guid[12])); chars.Add(Converter.ToHex(_guid[13])); chars.Add(Converter.ToHex(_guid[14])); chars.Add(Converter.ToHex(_guid[15]));
			_obfuscatedName = chars.ToString();
		}

		public float Ascent
		{
			get { return _ascent; }
		}

		public float Descent
		{
			get { return _descent; }
		}

		public float Height
		{
			get { return _height; }
		}

		public string InternalName
		{
			get { return _internalName; }
		}

		public Infragistics.Documents.Graphics.FontStyle InternalStyle
		{
			get { return _internalStyle; }
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public float Size
		{
			get { return _size; }
			set { _size = value; }
		}

		public Infragistics.Documents.Graphics.FontStyle Style
		{
			get { return _style; }
			set { _style = value; }
		}

		public Stream GetData()
		{
			// Subset runs over the glyphs that GlyphWidth has added to ActiveGlyphs, so text must
			// be measured before the data is taken.
			_ttFont.Subset(true);
			Stream source = _ttFont.Stream;
			MemoryStream stream = new MemoryStream();
			// Rewinds the source so the XOR pass starts at its first byte.
			source.Position = 0;
			for (int i = 0; i < 2; i++)
			{
				// Two passes over 16 keys cover 32 bytes; each pass uses the key bytes in exactly
				// the reverse of the GUID text order built in the constructor.
				stream.WriteByte((byte)(source.ReadByte() ^ _guid[15]));
				stream.WriteByte((byte)(source.ReadByte() ^ _guid[14]));
				stream.WriteByte((byte)(source.ReadByte() ^ _guid[13]));
				stream.WriteByte((byte)(source.ReadByte() ^ _guid[12]));
				stream.WriteByte((byte)(source.ReadByte() ^ _guid[11]));
				stream.WriteByte((byte)(source.ReadByte() ^ _guid[10]));
				stream.WriteByte((byte)(source.ReadByte() ^ _guid[9]));
				stream.WriteByte((byte)(source.ReadByte() ^ _guid[8]));
				stream.WriteByte((byte)(source.ReadByte() ^ _guid[6]));
				stream.WriteByte((byte)(source.ReadByte() ^ _guid[7]));
				stream.WriteByte((byte)(source.ReadByte() ^ _guid[4]));
				stream.WriteByte((byte)(source.ReadByte() ^ _guid[5]));
				stream.WriteByte((byte)(source.ReadByte() ^ _guid[0]));
				stream.WriteByte((byte)(source.ReadByte() ^ _guid[1]));
				stream.WriteByte((byte)(source.ReadByte() ^ _guid[2]));
				stream.WriteByte((byte)(source.ReadByte() ^ _guid[3]));
			}
			// Everything after the first 32 bytes is copied unchanged; the returned stream is left
			// positioned at its end.
			int pos = (int)source.Position;
			int len = (int)source.Length;
			for (int i = pos; i < len; i++)
			{
				stream.WriteByte((byte)source.ReadByte());
			}
			return stream;
		}

		public int GlyphWidth(char ch)
		{
			// Recording the glyph here is what keeps it in the subset GetData produces.
			_ttFont.ActiveGlyphs.Add(_ttFont.GlyphId(ch));
			return _ttFont.GlyphWidth(ch);
		}

		public string RelationId()
		{
			// For example, relation id 5 yields "rId5".
			return "rId" + _relationId.ToString();
		}

		public string ResourceName(bool relative)
		{
			// The relative form resolves from a page part inside Documents/1/Pages to the same
			// font part named by the package path below.
			if (relative) return "../Resources/Fonts/" + _obfuscatedName + ".odttf";
			return "Documents/1/Resources/Fonts/" + _obfuscatedName + ".odttf";
		}
	}
}
