/*
 * Reads only the glyph count, which HMtx uses to size its trailing bearing array.
 */
namespace Infragistics.Documents.TTF
{
    #region MaxP Class

    internal class MaxP
    {
        private ushort _numGlyphs;

        public ushort NumGlyphs
        {
            get { return this._numGlyphs; }
        }

        public void Load(Reader reader)
        {
            reader.ReadInt();
            this._numGlyphs = reader.ReadUShort();
        }
    }

    #endregion
}
