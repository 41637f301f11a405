using System;
using System.Globalization;
using System.IO;

namespace Infragistics.Documents.PDF
{
	/// <summary>
	/// Writes PDF syntax to a stream, one byte per character, and counts the bytes written so
	/// the cross-reference table can record object offsets.
	/// </summary>
	internal class Writer
	{
		private System.IO.Stream _stream;
		private int _counter;
		private Encryptor _encryptor;

		public Writer(System.IO.Stream stream)
		{
			if (stream == null)
				throw new ArgumentNullException("stream");
			_stream = stream;
		}

		/// <summary>
		/// Number of bytes written so far.
		/// </summary>
		public int Counter
		{
			get { return _counter; }
		}

		/// <summary>
		/// Encrypts strings and streams while set; null writes them in clear.
		/// </summary>
		public Encryptor Encryptor
		{
			get { return _encryptor; }
			set { _encryptor = value; }
		}

		public System.IO.Stream Stream
		{
			get { return _stream; }
		}

		public void Write(byte value)
		{
			_stream.WriteByte(value);
			_counter++;
		}

		/// <summary>
		/// Writes a character of a string literal; the literal's delimiters and the backslash are
		/// escaped.
		/// </summary>
		public void Write(char value)
		{
			if (value == '(' || value == ')' || value == '\\')
				Write((byte)'\\');
			Write((byte)value);
		}

		public void Write(string value)
		{
			if (value == null)
				return;
			int length = value.Length;
			byte[] bytes = new byte[length];
			for (int i = 0; i < length; i++)
				bytes[i] = (byte)value[i];
			WriteUnchecked(bytes);
		}

		public void Write(int value)
		{
			Write(value.ToString(CultureInfo.InvariantCulture));
		}

		public void Write(long value)
		{
			Write(value.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Writes a real number with at most four decimals and never in exponent form.
		/// </summary>
		public void Write(float value)
		{
			Write(FormatReal(value));
		}

		public void Write(double value)
		{
			Write(FormatReal(value));
		}

		public void WriteUnchecked(byte[] bytes)
		{
			_stream.Write(bytes, 0, bytes.Length);
			_counter += bytes.Length;
		}

		public static string FormatReal(double value)
		{
			if (double.IsNaN(value) || double.IsInfinity(value))
				value = 0;
			string text = Math.Round(value, 4).ToString("0.####", CultureInfo.InvariantCulture);
			return text == "-0" ? "0" : text;
		}
	}
}
