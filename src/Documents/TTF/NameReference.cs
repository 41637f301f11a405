/*
 * Locates one string in the name table's storage by platform, byte length and offset from the
 * storage start. Name.Load fills one per name id 0 to 6, and Length zero means the slot is unset.
 */
namespace Infragistics.Documents.TTF
{
    #region NameReference Class

    internal class NameReference
    {
        private ushort _platform;
        private ushort _length;
        private ushort _offset;

        public ushort Length
        {
            get { return _length; }
            set { _length = value; }
        }

        public ushort Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        public ushort Platform
        {
            get { return _platform; }
            set { _platform = value; }
        }
    }

    #endregion
}
