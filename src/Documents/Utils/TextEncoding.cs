using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace Infragistics.Documents.Utils
{
	/// <summary>
	/// Class TextEncoding. Represents an Encoding.
	/// </summary>
	[ComVisible(true)]
	public class TextEncoding
	{
		#region static Fields

		/// <summary>
		/// One lock for all instances guards every instance's _hash cache, since Dictionary does
		/// not allow concurrent writes.
		/// </summary>
		private static object _syncObject = new object();
		private static Dictionary<byte, TextEncoding> _encodings = new Dictionary<byte, TextEncoding>();

		#endregion // static Fields

		#region Fields


		private Dictionary<byte, char> _hash;
		private Encoding _encoding;
		
		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Initializes the <see cref="TextEncoding"/> class.
		/// </summary>
		static TextEncoding()
		{
			// Key 0x00 must exist: GetEncoding returns it for any charset not listed.
			_encodings.Add(0x00,  new TextEncoding(0));
			_encodings.Add(0xA2,  new TextEncoding(1253));
			_encodings.Add(0xA3,  new TextEncoding(1254));
			_encodings.Add(0xB2,  new TextEncoding(862));
			_encodings.Add(0xB3,  new TextEncoding(710));
			_encodings.Add(0xBA,  new TextEncoding(1257));
			_encodings.Add(0xCC,  new TextEncoding(1251));
			_encodings.Add(0xEE,  new TextEncoding(1252));
			_encodings.Add(0xFE,  new TextEncoding(437));
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="TextEncoding"/> class.
		/// </summary>
		/// <param name="codePage">The code page.</param>
		public TextEncoding(int codePage)
		{
			// Holds at most 256 entries, one per byte value.
			_hash = new Dictionary<byte, char>(100);

			try
			{
				_encoding = Encoding.GetEncoding(codePage);
			}
			catch
			{
				//Use the default code page
				_encoding = Encoding.GetEncoding(0);
			}
		}


		#endregion // Constructors

		#region static Methods

		/// <summary>
		/// Gets the encoding.
		/// </summary>
		/// <param name="charset">The charset.</param>
		/// <returns>TextEncoding.</returns>
		public static TextEncoding GetEncoding(byte charset)
		{
			if (_encodings.ContainsKey(charset))
				return _encodings[charset];

			//Use the default code page
			return _encodings[0x00];
		}


		#endregion // static Methods

		#region Properties

		/// <summary>
		/// Gets the code page.
		/// </summary>
		/// <value>The code page.</value>
		public int CodePage
		{
			get
			{
				return _encoding.CodePage;
			}
		}


		#endregion // Properties

		#region Public Methods
		/// <summary>
		/// Encodes a char.
		/// </summary>
		/// <param name="b">The byte to encode.</param>
		/// <returns>The char encoded.</returns>
		public char Encode(byte b)
		{
			char c;

			lock (_syncObject)
			{
				// Each byte is decoded once and then served from the cache.
				if (!_hash.ContainsKey(b))
				{
					c = _encoding.GetChars(new byte[] { b } )[0];
					_hash.Add(b, c);
				}
				else
				{
					c = _hash[b];
				}
			}

			return c;
		}


		/// <summary>
		/// Encodes a sequence of bytes into a string.
		/// </summary>
		/// <param name="buffer">The sequence of bytes to encode.</param>
		/// <returns>A string.</returns>
		public string Encode(byte[] buffer)
		{
			if (buffer == null)
				throw new ArgumentNullException("buffer");

			int length = buffer.Length;
			// Output length always equals input length, one char per byte.
			CharBuffer sb = new CharBuffer(length);

			for (int i = 0; i < length; ++i)
				sb.Add(Encode(buffer[i]));

			return sb.ToString();
		}


		#endregion // Public Methods
	}
}
