using System;
using System.IO;

namespace Infragistics.Documents.Utils
{
	/// <summary>
	/// Reads values in the layout Writer produces: char, short and int high byte first, float in
	/// BitConverter byte order.
	/// </summary>
	internal class Reader : IReader
	{
		#region Fields

		private MemoryStream _stream;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Reader"/> class.
		/// </summary>
		/// <param name="stream">The stream.</param>
		public Reader(MemoryStream stream)
		{
			_stream = stream;
		}


		#endregion // Constructors

		#region Methods
		/// <summary>
		/// Closes the file.
		/// </summary>
		public void Close()
		{
			// Only drops the reference; any read after this throws NullReferenceException.
			_stream = null;
		}


		/// <summary>
		/// Reads a block.
		/// </summary>
		/// <param name="size">The size.</param>
		/// <returns>A byte array.</returns>
		public byte[] ReadBlock(int size)
		{
			// The array always has the requested length. If fewer bytes remain, the tail stays
			// zero.
			byte[] buffer = new byte[size];

			_stream.Read(buffer, 0, size);

			return buffer;
		}


		/// <summary>
		/// Reads a block.
		/// </summary>
		/// <param name="buffer">The buffer.</param>
		public void ReadBlock(byte[] buffer)
		{
			ReadBlock(buffer, 0, buffer.Length);
		}


		/// <summary>
		/// Reads a block.
		/// </summary>
		/// <param name="buffer">The buffer.</param>
		/// <param name="size">The size.</param>
		public void ReadBlock(byte[] buffer, int size)
		{
			ReadBlock(buffer, 0, size);
		}


		/// <summary>
		/// Reads a block.
		/// </summary>
		/// <param name="buffer">The buffer.</param>
		/// <param name="offset">The offset.</param>
		/// <param name="size">The size.</param>
		public void ReadBlock(byte[] buffer, int offset, int size)
		{
			_stream.Read(buffer, offset, size);
		}


		/// <summary>
		/// Reads a boolean value.
		/// </summary>
		/// <returns>A boolean value.</returns>
		/// <exception cref="EndOfStreamException"/>
		public bool ReadBoolean()
		{
			int c = _stream.ReadByte();

			// Only the byte 1 is true. 0, any other value and end of stream (-1) give false.
			if (c == 1)
				return true;

			return false;
		}


		/// <summary>
		/// Reads a byte value.
		/// </summary>
		/// <returns>A byte value.</returns>
		/// <exception cref="EndOfStreamException"/>
		public int ReadByte()
		{
			// Returns MemoryStream.ReadByte unchanged, so end of stream gives -1.
			return _stream.ReadByte();
		}


		/// <summary>
		/// Reads a char value.
		/// </summary>
		/// <returns>A char value.</returns>
		/// <exception cref="EndOfStreamException"/>
		public char ReadChar()
		{
			int c1 = _stream.ReadByte();
			int c2 = _stream.ReadByte();
			
			c1 <<= 8;

			return (char)(c1 | c2);
		}


		/// <summary>
		/// Reads a float value.
		/// </summary>
		/// <returns>A float value.</returns>
		/// <exception cref="EndOfStreamException"/>
		public float ReadFloat()
		{
			byte[] buffer = new byte[4];

			buffer[0] = (byte)ReadByte();
			buffer[1] = (byte)ReadByte();
			buffer[2] = (byte)ReadByte();
			buffer[3] = (byte)ReadByte();

			return BitConverter.ToSingle(buffer, 0);
		}


		/// <summary>
		/// Reads an int value.
		/// </summary>
		/// <returns>An int value.</returns>
		/// <exception cref="EndOfStreamException"/>
		public int ReadInt()
		{
			int c1 = _stream.ReadByte();
			int c2 = _stream.ReadByte();
			int c3 = _stream.ReadByte();
			int c4 = _stream.ReadByte();

			// High byte first: bytes 00 00 01 02 give 258.
			c1 <<= 24;
			c2 <<= 16;
			c3 <<= 8;

			return c1 | c2 | c3 | c4;
		}


		/// <summary>
		/// Reads a short value.
		/// </summary>
		/// <returns>A short value.</returns>
		/// <exception cref="EndOfStreamException"/>
		public short ReadShort()
		{
			int c1 = _stream.ReadByte();
			int c2 = _stream.ReadByte();

			c1 <<= 8;

			return (short)(c1 | c2);
		}


		#endregion // Methods
	}
}
