using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Infragistics.Documents.PDF.Atoms
{
	/// <summary>
	/// A PDF name, written as /Value with delimiters and non-printable bytes as #xx.
	/// </summary>
	internal class Name : IAtom
	{
		private string _value;

		public Name(string value)
		{
			if (value == null)
				throw new ArgumentNullException("value");
			_value = value;
		}

		public string Value
		{
			get { return _value; }
		}

		public void Write(Writer writer)
		{
			writer.Write((byte)'/');
			foreach (char ch in _value)
			{
				if (ch < 0x21 || ch > 0x7e || "()<>[]{}/%#".IndexOf(ch) >= 0)
					writer.Write("#" + (ch & 0xff).ToString("X2"));
				else
					writer.Write(ch);
			}
		}
	}

	/// <summary>
	/// A PDF integer.
	/// </summary>
	internal class Integer : IAtom
	{
		private int _value;

		public Integer(int value)
		{
			_value = value;
		}

		public void Write(Writer writer)
		{
			writer.Write(_value);
		}
	}

	/// <summary>
	/// A PDF integer that may exceed the Int32 range (stream lengths).
	/// </summary>
	internal class Long : IAtom
	{
		private long _value;

		public Long(long value)
		{
			_value = value;
		}

		public void Write(Writer writer)
		{
			writer.Write(_value);
		}
	}

	/// <summary>
	/// A PDF real number.
	/// </summary>
	internal class Real : IAtom
	{
		private double _value;

		public Real(double value)
		{
			_value = value;
		}

		public void Write(Writer writer)
		{
			writer.Write(_value);
		}
	}

	/// <summary>
	/// A PDF boolean.
	/// </summary>
	internal class Boolean : IAtom
	{
		private bool _value;

		public Boolean(bool value)
		{
			_value = value;
		}

		public void Write(Writer writer)
		{
			writer.Write(_value ? "true" : "false");
		}
	}

	/// <summary>
	/// A PDF text string. Text with characters beyond Latin-1 is written as UTF-16BE with a byte
	/// order mark; parentheses and backslashes are escaped.
	/// </summary>
	internal class String : IAtom
	{
		private string _value;

		public String(string value)
		{
			_value = value ?? string.Empty;
		}

		public void Write(Writer writer)
		{
			bool unicode = false;
			foreach (char ch in _value)
			{
				if (ch > 0xff)
				{
					unicode = true;
					break;
				}
			}

			byte[] bytes;
			if (unicode)
			{
				byte[] text = Encoding.BigEndianUnicode.GetBytes(_value);
				bytes = new byte[text.Length + 2];
				bytes[0] = 0xfe;
				bytes[1] = 0xff;
				System.Array.Copy(text, 0, bytes, 2, text.Length);
			}
			else
			{
				bytes = new byte[_value.Length];
				for (int i = 0; i < bytes.Length; i++)
					bytes[i] = (byte)_value[i];
			}

			writer.Write((byte)'(');
			foreach (byte b in bytes)
			{
				switch (b)
				{
					case (byte)'(':
					case (byte)')':
					case (byte)'\\':
						writer.Write((byte)'\\');
						writer.Write(b);
						break;
					case Tokens.CarriageReturn:
						writer.Write("\\r");
						break;
					case Tokens.LineFeed:
						writer.Write("\\n");
						break;
					default:
						writer.Write(b);
						break;
				}
			}
			writer.Write((byte)')');
		}
	}

	/// <summary>
	/// A PDF date string, D:YYYYMMDDHHmmSS.
	/// </summary>
	internal class Date : IAtom
	{
		private System.DateTime _value;

		public Date(System.DateTime value)
		{
			_value = value;
		}

		public void Write(Writer writer)
		{
			new String("D:" + _value.ToString("yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture)).Write(writer);
		}
	}

	/// <summary>
	/// A reference to an indirect object: "Id 0 R".
	/// </summary>
	internal class Reference : IAtom
	{
		private IObject _object;

		public Reference(IObject obj)
		{
			if (obj == null)
				throw new ArgumentNullException("obj");
			_object = obj;
		}

		public void Write(Writer writer)
		{
			writer.Write(_object.Id);
			writer.Write(" 0 R");
		}
	}

	/// <summary>
	/// A PDF array. WrapBound is the number of items written per line.
	/// </summary>
	internal class Array : List<IAtom>, IAtom
	{
		private int _wrapBound = int.MaxValue;

		public int WrapBound
		{
			get { return _wrapBound; }
			set { _wrapBound = value > 0 ? value : int.MaxValue; }
		}

		public void Write(Writer writer)
		{
			writer.Write((byte)'[');
			for (int i = 0; i < Count; i++)
			{
				if (i > 0)
				{
					if (i % _wrapBound == 0)
						writer.Write(Tokens.LineFeed);
					else
						writer.Write(Tokens.Space);
				}
				this[i].Write(writer);
			}
			writer.Write((byte)']');
		}
	}

	/// <summary>
	/// A rectangle, written as the array [x1 y1 x2 y2].
	/// </summary>
	internal class Rectangle : IAtom
	{
		private float _x1, _y1, _x2, _y2;

		public Rectangle(float x1, float y1, float x2, float y2)
		{
			_x1 = x1;
			_y1 = y1;
			_x2 = x2;
			_y2 = y2;
		}

		public void Write(Writer writer)
		{
			writer.Write((byte)'[');
			writer.Write(_x1);
			writer.Write(Tokens.Space);
			writer.Write(_y1);
			writer.Write(Tokens.Space);
			writer.Write(_x2);
			writer.Write(Tokens.Space);
			writer.Write(_y2);
			writer.Write((byte)']');
		}
	}

	/// <summary>
	/// A PDF dictionary keeping its entries in insertion order. WrapBound is the number of entries
	/// written per line.
	/// </summary>
	internal class Dictionary : IAtom, IEnumerable<Dictionary.Entry>
	{
		private List<Entry> _entries = new List<Entry>();
		private int _wrapBound = int.MaxValue;

		public int WrapBound
		{
			get { return _wrapBound; }
			set { _wrapBound = value > 0 ? value : int.MaxValue; }
		}

		public int Count
		{
			get { return _entries.Count; }
		}

		public void Add(Name key, IAtom value)
		{
			Add(new Entry(key, value));
		}

		public void Add(Entry entry)
		{
			// A later entry with the same key replaces the earlier one.
			for (int i = 0; i < _entries.Count; i++)
			{
				if (_entries[i].Key.Value == entry.Key.Value)
				{
					_entries[i] = entry;
					return;
				}
			}
			_entries.Add(entry);
		}

		public void Write(Writer writer)
		{
			writer.Write("<<");
			bool wrap = _wrapBound < int.MaxValue;
			if (wrap)
				writer.Write(Tokens.LineFeed);
			for (int i = 0; i < _entries.Count; i++)
			{
				if (i > 0 && !(wrap && i % _wrapBound == 0))
					writer.Write(Tokens.Space);
				_entries[i].Key.Write(writer);
				writer.Write(Tokens.Space);
				if (_entries[i].Value != null)
					_entries[i].Value.Write(writer);
				else
					writer.Write("null");
				if (wrap && (i + 1) % _wrapBound == 0)
					writer.Write(Tokens.LineFeed);
			}
			writer.Write(">>");
		}

		public IEnumerator<Entry> GetEnumerator()
		{
			return _entries.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _entries.GetEnumerator();
		}

		/// <summary>
		/// One key and value pair.
		/// </summary>
		internal class Entry
		{
			private Name _key;
			private IAtom _value;

			public Entry(Name key, IAtom value)
			{
				_key = key;
				_value = value;
			}

			public Name Key
			{
				get { return _key; }
			}

			public IAtom Value
			{
				get { return _value; }
			}
		}
	}
}
