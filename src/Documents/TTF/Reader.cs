/*
 * Reads big-endian integers and raw blocks from the stream's current position. Every table loader
 * relies on its caller positioning the stream first, and each read advances it by the bytes
 * consumed.
 */
using System.IO;

namespace Infragistics.Documents.TTF
{
    #region Reader Class

    internal class Reader
    {
        private Stream _stream;

        public Reader(Stream stream)
        {
            _stream = stream;
        }

        public Stream Stream
        {
            get { return _stream; }
        }

        public byte[] ReadBlock(int size)
        {
            byte[] buffer = new byte[size];
            _stream.Read(buffer, 0, size);
            return buffer;
        }

        public void ReadBlock(byte[] buffer, int size)
        {
            ReadBlock(buffer, 0, size);
        }

        public void ReadBlock(byte[] buffer, int offset, int size)
        {
            _stream.Read(buffer, offset, size);
        }

        public int ReadInt()
        {
            int b1 = _stream.ReadByte();
            int b2 = _stream.ReadByte();
            int b3 = _stream.ReadByte();
            int b4 = _stream.ReadByte();
            // Bytes are combined most significant first, so 00 00 01 02 yields 258.
            b1 <<= 24;
            b2 <<= 16;
            b3 <<= 8;
            return b1 | b2 | b3 | b4;
        }

        public short ReadShort()
        {
            int b1 = _stream.ReadByte();
            int b2 = _stream.ReadByte();
            b1 <<= 8;
            // The cast to short makes the top bit the sign: bytes FF FE give -2, while ReadUShort
            // gives 65534 for the same bytes.
            return (short)(b1 | b2);
        }

        public uint ReadUInt()
        {
            int b1 = _stream.ReadByte();
            int b2 = _stream.ReadByte();
            int b3 = _stream.ReadByte();
            int b4 = _stream.ReadByte();
            b1 <<= 24;
            b2 <<= 16;
            b3 <<= 8;
            // Same bits as ReadInt, read as unsigned, so FF FF FF FF yields 4294967295 rather than
            // -1.
            return (uint)(b1 | b2 | b3 | b4);
        }

        public ushort ReadUShort()
        {
            int b1 = _stream.ReadByte();
            int b2 = _stream.ReadByte();
            b1 <<= 8;
            return (ushort)(b1 | b2);
        }
    }

    #endregion
}
