/*
 * Wraps a StringBuilder behind a list-like surface: the Add overloads append, the indexer reads
 * and writes in place, and enumeration yields characters one at a time. Count and Length both
 * report the builder's length.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Infragistics.Documents.Utils
{
	/// <summary>
	/// A growable character buffer that text is appended to piece by piece.
	/// </summary>
	public class CharBuffer : IEnumerable<char>
	{
		private StringBuilder _buffer;

		public CharBuffer()
		{
			_buffer = new StringBuilder();
		}

		public CharBuffer(int capacity)
		{
			_buffer = new StringBuilder(capacity);
		}

		/// <summary>
		/// A buffer holding the bytes as characters (one byte each).
		/// </summary>
		public CharBuffer(byte[] data)
		{
			// Each byte becomes the char with the same code (0 to 255), with no text encoding
			// applied; the byte count sets the capacity.
			_buffer = new StringBuilder(data.Length);
			foreach (byte b in data)
				_buffer.Append((char)b);
		}

		public int Count
		{
			get { return _buffer.Length; }
		}

		public int Length
		{
			get { return _buffer.Length; }
		}

		public char this[int index]
		{
			get { return _buffer[index]; }
			set { _buffer[index] = value; }
		}

		public void Add(char value)
		{
			_buffer.Append(value);
		}

		public void Add(string value)
		{
			_buffer.Append(value);
		}

		public void Add(char[] value)
		{
			_buffer.Append(value);
		}

		public void Add(char[] value, int index, int count)
		{
			_buffer.Append(value, index, count);
		}

		public void Add(CharBuffer value)
		{
			_buffer.Append(value._buffer.ToString());
		}

		public void Clear()
		{
			// Setting Length to zero empties the builder.
			_buffer.Length = 0;
		}

		public void RemoveAt(int index)
		{
			// Removes one char and shifts the rest left; an index outside the buffer makes
			// StringBuilder throw.
			_buffer.Remove(index, 1);
		}

		public CharBuffer Clone()
		{
			// The clone gets its own StringBuilder, so later changes to either buffer do not reach
			// the other.
			CharBuffer clone = new CharBuffer(_buffer.Length);
			clone._buffer.Append(_buffer.ToString());
			return clone;
		}

		public IEnumerator<char> GetEnumerator()
		{
			// Length is read again on each step, so changes made during enumeration alter what is
			// yielded rather than throwing.
			for (int i = 0; i < _buffer.Length; i++)
				yield return _buffer[i];
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public override string ToString()
		{
			return _buffer.ToString();
		}
	}
}
