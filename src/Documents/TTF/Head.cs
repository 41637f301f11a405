/*
 * Reads the head table fields Font needs: units per em for all scaling, the glyph extremes for the
 * descriptor box, and the flag that picks the loca entry size.
 */
namespace Infragistics.Documents.TTF
{
    #region Head Class

    internal class Head
    {
        private ushort _unitsPerEm;
        private uint[] _created;
        private uint[] _modified;
        private short _xMin;
        private short _yMin;
        private short _xMax;
        private short _yMax;
        private short _indexToLocFormat;

        public Head()
        {
            _created = new uint[2];
            _modified = new uint[2];
        }

        public short IndexToLocFormat
        {
            get { return _indexToLocFormat; }
        }

        public ushort UnitsPerEm
        {
            get { return _unitsPerEm; }
        }

        public short XMax
        {
            get { return _xMax; }
        }

        public short XMin
        {
            get { return _xMin; }
        }

        public short YMax
        {
            get { return _yMax; }
        }

        public short YMin
        {
            get { return _yMin; }
        }

        public void Load(Reader reader)
        {
            // Skips 18 leading bytes (four 32-bit values and one 16-bit value) to reach units per
            // em.
            reader.ReadInt();
            reader.ReadInt();
            reader.ReadUInt();
            reader.ReadUInt();
            reader.ReadUShort();
            _unitsPerEm = reader.ReadUShort();
            // Each timestamp is 64-bit: the high word is read first and stored at index 1, the low
            // word at index 0.
            _created[1] = reader.ReadUInt();
            _created[0] = reader.ReadUInt();
            _modified[1] = reader.ReadUInt();
            _modified[0] = reader.ReadUInt();
            _xMin = reader.ReadShort();
            _yMin = reader.ReadShort();
            _xMax = reader.ReadShort();
            _yMax = reader.ReadShort();
            // Skips three 16-bit fields between the extremes and IndexToLocFormat.
            reader.ReadUShort();
            reader.ReadUShort();
            reader.ReadShort();
            _indexToLocFormat = reader.ReadShort();
            reader.ReadShort();
        }
    }

    #endregion
}
