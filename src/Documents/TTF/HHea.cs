/*
 * Reads only the glyph metric count from the horizontal header table, which HMtx and Font use to
 * bound metric lookups.
 */
namespace Infragistics.Documents.TTF
{
    #region HHea Class

    internal class HHea
    {
        private ushort _numberOfHMetrics;

        public ushort NumberOfHMetrics
        {
            get { return this._numberOfHMetrics; }
        }

        public void Load(Reader reader)
        {
            reader.ReadInt();
            reader.ReadShort();
            reader.ReadShort();
            reader.ReadShort();
            reader.ReadUShort();
            for (int index = 0; index < 11; ++index)
                reader.ReadShort();
            // Reached after skipping 34 bytes: one 32-bit value and fifteen 16-bit values.
            this._numberOfHMetrics = reader.ReadUShort();
        }
    }

    #endregion
}
