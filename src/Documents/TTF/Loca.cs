/*
 * Reads glyph location offsets. The table holds neither its entry size nor its count, so Font sets
 * Short and Length from head and the directory entry before Load.
 */
namespace Infragistics.Documents.TTF
{
    #region Loca Class

    internal class Loca
    {
        private bool _short;
        private ushort _length;
        private uint[] _offsets;

        public ushort Length
        {
            get { return _length; }
            set { _length = value; }
        }

        public uint[] Offsets
        {
            get { return _offsets; }
        }

        public bool Short
        {
            get { return _short; }
            set { _short = value; }
        }

        public void Load(Reader reader)
        {
            // With Length zero no array is made and Offsets stays null.
            if (_length > 0)
                _offsets = new uint[_length];
            if (_short)
            {
                // Short entries store half the offset, so doubling restores it: a stored 150
                // becomes 300.
                for (int index = 0; index < _length; ++index)
                    _offsets[index] = (uint)reader.ReadUShort() * 2;
            }
            else
            {
                for (int index = 0; index < _length; ++index)
                    _offsets[index] = reader.ReadUInt();
            }
        }
    }

    #endregion
}
