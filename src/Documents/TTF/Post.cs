/*
 * Reads the italic angle and fixed-pitch value from the post table. Font divides the angle by
 * 65536 as 16.16 fixed point and treats any nonzero pitch value as fixed pitch.
 */
namespace Infragistics.Documents.TTF
{
    #region Post Class

    internal class Post
    {
        private int _italicAngle;
        private uint _isFixedPitch;

        public uint IsFixedPitch
        {
            get { return _isFixedPitch; }
        }

        public int ItalicAngle
        {
            get { return _italicAngle; }
        }

        public void Load(Reader reader)
        {
            reader.ReadInt();
            _italicAngle = reader.ReadInt();
            reader.ReadInt(); // underlinePosition and underlineThickness, two 16-bit fields
            _isFixedPitch = reader.ReadUInt();
        }
    }

    #endregion
}
