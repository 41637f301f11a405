/*
 * Reads one 16-byte record of the font's table directory. Records are stored in a dictionary keyed
 * by tag, which Font uses to seek to each table's offset.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.TTF
{
    #region Directory Class

    internal class Directory
    {
        private uint _tag;
        private uint _checksum;
        private uint _offset;
        private uint _length;

        public uint Checksum
        {
            get { return _checksum; }
        }

        public uint Length
        {
            get { return _length; }
        }

        public uint Offset
        {
            get { return _offset; }
        }

        public uint Tag
        {
            get { return _tag; }
        }

        /// <summary>
        /// Reads four big-endian 32-bit values in a row. The reader must sit at the start of a
        /// record, and Font calls this once per table with no seeking in between.
        /// </summary>
        public void Load(Reader reader)
        {
            _tag = reader.ReadUInt();
            _checksum = reader.ReadUInt();
            _offset = reader.ReadUInt();
            _length = reader.ReadUInt();
        }
    }

    #endregion


    #region DirectoryCollection Class

    internal class DirectoryCollection : Dictionary<uint, Directory>
    {
        public DirectoryCollection()
        {}
    }

    #endregion
}
