/*
 * Reads the OS/2 fields Font uses for weight, style bits, ascent and descent, code page range and
 * cap height. Which trailing fields exist depends on the table version, so older versions stop
 * earlier.
 */
using System;

namespace Infragistics.Documents.TTF
{
    #region OS2 Class

    internal class OS2
    {
        private ushort _version;
        private ushort _uSWeightClass;
        private ushort _fSSelection;

        private short _sTypeAscender;
        private short _sTypeDescender;
        private ushort _uSWinAscent;
        private ushort _uSWinDescent;
        private uint[] _uLCodePageRange;
        private short _sCapHeight;

        public OS2()
        {
            _uLCodePageRange = new uint[2];
        }

        public ushort FSSelection
        {
            get { return _fSSelection; }
        }

        public short SCapHeight
        {
            get { return _sCapHeight; }
        }

        public short STypeAscender
        {
            get { return _sTypeAscender; }
        }

        public short STypeDescender
        {
            get { return _sTypeDescender; }
        }

        public uint[] ULCodePageRange
        {
            get { return _uLCodePageRange; }
        }

        public ushort USWeightClass
        {
            get { return _uSWeightClass; }
        }

        public ushort USWinAscent
        {
            get { return _uSWinAscent; }
        }

        public ushort USWinDescent
        {
            get { return _uSWinDescent; }
        }

        public ushort Version
        {
            get { return _version; }
        }

        public void Load(Reader reader)
        {
            _version = reader.ReadUShort();
            // The skipped reads keep the byte position exact: FSSelection is reached at offset 62,
            // the typographic ascender at 68 and the Windows ascent at 74.
            reader.ReadShort();
            _uSWeightClass = reader.ReadUShort();
            reader.ReadUShort();
            reader.ReadUShort();
            for (int index = 0; index < 10; ++index)
                reader.ReadShort();
            reader.ReadUShort();
            reader.ReadBlock(10);
            for (int index = 0; index < 4; ++index)
                reader.ReadUInt();
            reader.ReadBlock(4);
            _fSSelection = reader.ReadUShort();
            reader.ReadUShort();
            reader.ReadUShort();
            _sTypeAscender = reader.ReadShort();
            _sTypeDescender = reader.ReadShort();
            reader.ReadShort();
            _uSWinAscent = reader.ReadUShort();
            _uSWinDescent = reader.ReadUShort();
            // Version 0 tables end after the Windows descent, so the range is zeroed rather than
            // read; Font remaps symbols for version 0 regardless.
            if (_version > 0)
            {
                _uLCodePageRange[0] = reader.ReadUInt();
                _uLCodePageRange[1] = reader.ReadUInt();
            }
            else
            {
                _uLCodePageRange[0] = 0;
                _uLCodePageRange[1] = 0;
            }
            // Cap height follows one more 16-bit value only from version 2 on. Older tables leave
            // it 0, so Font keeps the descriptor default.
            if (_version > 1)
            {
                reader.ReadUShort();
                _sCapHeight = reader.ReadShort();
            }
        }
    }

    #endregion
}
