using System;
using System.IO;

namespace Infragistics.Documents.Utils
{
	/// <summary>
	/// Collects data in memory; nothing reaches the file until Close.
	/// </summary>
	internal class Writer : IWriter
	{


		#region Fields

		private FileBuffer _fb;
		private MemoryStream _stream;
		
		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Writer"/> class.
		/// </summary>
		/// <param name="fb">The fb.</param>
		public Writer(FileBuffer fb)
		{
			_fb = fb;
			_stream = new MemoryStream();
		}


		#endregion // Constructors

		#region Public Methods
		/// <summary>
		/// Closes the file..
		/// </summary>
		public IMarker Close()
		{
			// Compresses and appends the collected data, then returns the marker needed to read it
			// back. The writer cannot be used afterwards.
			IMarker marker = _fb.Write(_stream);
			_stream = null;

			return marker;
		}


		/// <summary>
		/// Writes a block.
		/// </summary>
		/// <param name="buffer">The buffer.</param>
		public void WriteBlock(byte[] buffer)
		{
			_stream.Write(buffer, 0, buffer.Length);
		}


		/// <summary>
		/// Writes a block.
		/// </summary>
		/// <param name="buffer">The buffer.</param>
		/// <param name="size">The size.</param>
		public void WriteBlock(byte[] buffer, int size)
		{
			_stream.Write(buffer, 0, size);
		}


		/// <summary>
		/// Writes a block.
		/// </summary>
		/// <param name="buffer">The buffer.</param>
		/// <param name="offset">The offset.</param>
		/// <param name="size">The size.</param>
		public void WriteBlock(byte[] buffer, int offset, int size)
		{
			_stream.Write(buffer, offset, size);
		}


		/// <summary>
		/// Writes a boolean value.
		/// </summary>
		/// <param name="value">A value.</param>
		public void WriteBoolean(bool value)
		{
			if (value)
				_stream.WriteByte(0x01);
			else
				_stream.WriteByte(0x00);
		}


		/// <summary>
		/// Writes a byte value.
		/// </summary>
		/// <param name="b">A value.</param>
		public void WriteByte(byte b)
		{
			_stream.WriteByte(b);
		}


		/// <summary>
		/// Writes a char value.
		/// </summary>
		/// <param name="value">A value.</param>
		public void WriteChar(char value)
		{
			// UTF-16 code unit, high byte first, matching Reader.ReadChar.
			byte b1 = (byte)(value >> 8);
			byte b2 = (byte)value;

			_stream.WriteByte(b1);
			_stream.WriteByte(b2);
		}


		/// <summary>
		/// Writes a float value.
		/// </summary>
		/// <param name="value">A value.</param>
		public void WriteFloat(float value)
		{
			// BitConverter byte order, matching Reader.ReadFloat.
			byte[] buffer = BitConverter.GetBytes(value);

			_stream.Write(buffer, 0, 4);
		}


		/// <summary>
		/// Writes an int value.
		/// </summary>
		/// <param name="value">A value.</param>
		public void WriteInt(int value)
		{
			// High byte first: 258 is written as 00 00 01 02.
			byte b1 = (byte)(value >> 24);
			byte b2 = (byte)(value >> 16);
			byte b3 = (byte)(value >> 8);
			byte b4 = (byte)value;

			_stream.WriteByte(b1);
			_stream.WriteByte(b2);
			_stream.WriteByte(b3);
			_stream.WriteByte(b4);
		}


		/// <summary>
		/// Writes a short value.
		/// </summary>
		/// <param name="value">A value.</param>
		public void WriteShort(short value)
		{
			byte b1 = (byte)(value >> 8);
			byte b2 = (byte)value;

		_stream.WriteByte(b1);
		_stream.WriteByte(b2);
		}


		#endregion // Public Methods
	}
}
