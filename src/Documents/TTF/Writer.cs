/*
 * Writes big-endian values, the byte order Reader expects, so a value written here reads back
 * unchanged.
 */
using System.IO;

namespace Infragistics.Documents.TTF
{
    internal class Writer
    {
        private Stream _stream;

        public Writer(Stream stream)
        {
            this._stream = stream;
        }

        public void WriteBlock(byte[] buffer)
        {
            this._stream.Write(buffer, 0, buffer.Length);
        }

        public void WriteUInt(uint value)
        {
            // Writes the most significant byte first; each byte cast keeps only the low eight bits
            // of its shift, so 258 is written as 00 00 01 02.
            byte b1 = (byte)(value >> 24);
            byte b2 = (byte)(value >> 16);
            byte b3 = (byte)(value >> 8);
            byte b4 = (byte)value;
            this._stream.WriteByte(b1);
            this._stream.WriteByte(b2);
            this._stream.WriteByte(b3);
            this._stream.WriteByte(b4);
        }

        public void WriteUShort(ushort value)
        {
            byte b1 = (byte)(value >> 8);
            byte b2 = (byte)value;
            this._stream.WriteByte(b1);
            this._stream.WriteByte(b2);
        }
    }
}
