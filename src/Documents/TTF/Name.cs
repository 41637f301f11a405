/*
 * Reads the name table and keeps one string for each name id from 0 to 6. Platform 1 records are
 * taken in any language, platform 3 records only with language 1033. Records are scanned first to
 * pick one reference per id, then each chosen string is fetched from the string storage.
 */
using Infragistics.Documents.Utils;

namespace Infragistics.Documents.TTF
{
    #region Name Class

    internal class Name
    {
        private ushort _numNameRecords;
        private ushort _offsetStrings;
        private string[] _names;

        public Name()
        {
            this._names = new string[7];
        }

        public string[] Names
        {
            get { return _names; }
        }

        public void Load(Reader reader)
        {
            // String storage offsets are relative to the table start, so the position is saved
            // before any reads.
            long tableStart = reader.Stream.Position;
            NameReference[] references = new NameReference[7];
            for (int index = 0; index < 7; ++index)
                references[index] = new NameReference();
            // Skips the format field; the record count and storage offset follow, then the 12-byte
            // records.
            reader.ReadUShort();
            this._numNameRecords = reader.ReadUShort();
            this._offsetStrings = reader.ReadUShort();
            for (int index = 0; (int)index < (int)this._numNameRecords; ++index)
            {
                ushort platformId = reader.ReadUShort();
                reader.ReadUShort();
                ushort languageId = reader.ReadUShort();
                ushort nameId = reader.ReadUShort();
                ushort nameLength = reader.ReadUShort();
                ushort nameOffset = reader.ReadUShort();
                // Only ids 0 to 6 are kept, and the first accepted record for an id wins, so the
                // file's record order decides between platforms. Records from other platforms
                // never fill a slot.
                if ((int)nameId < 7 && (int)references[(int)nameId].Length == 0)
                {
                    switch (platformId)
                    {
                        case 1:
                            references[(int)nameId].Platform = platformId;
                            references[(int)nameId].Length = nameLength;
                            references[(int)nameId].Offset = nameOffset;
                            continue;
                        case 3:
                            if (languageId == (ushort)1033)
                            {
                                references[(int)nameId].Platform = platformId;
                                references[(int)nameId].Length = nameLength;
                                references[(int)nameId].Offset = nameOffset;
                                continue;
                            }
                            continue;
                        default:
                            continue;
                    }
                }
            }
            // Each string is read from the storage start plus its own offset, which leaves the
            // stream after the last string read.
            long stringsStart = tableStart + (long)this._offsetStrings;
            for (int index = 0; index < 7; ++index)
            {
                // Ids without an accepted record get an empty string, so every Names entry is
                // non-null after Load; Font relies on this when checking name 6.
                if (references[index].Length > (ushort)0)
                {
                    reader.Stream.Position = stringsStart + (long)references[index].Offset;
                    byte[] data = reader.ReadBlock((int)references[index].Length);
                    // Platform 3 strings hold two bytes per character, most significant first.
                    // Keeping the second byte of each pair turns 00 41 00 72 into 41 72 and drops
                    // the high byte of any character above 255.
                    if ((int)references[index].Platform == 3)
                    {
                        int length = (int)references[index].Length / 2;
                        byte[] converted = new byte[length];
                        for (int charIndex = 0; charIndex < length; ++charIndex)
                            converted[charIndex] = data[2 * charIndex + 1];
                        data = converted;
                    }
                    CharBuffer charBuffer = new CharBuffer(data);
                    this._names[index] = charBuffer.ToString();
                }
                else
                    this._names[index] = "";
            }
        }
    }

    #endregion
}
