/*
 * Reads a byte-per-code cmap subtable: three 16-bit header fields are skipped, then 256 glyph
 * index bytes are kept.
 */
namespace Infragistics.Documents.TTF
{
	internal class CMapFormat0
	{
		private byte[] _glyphIdArray;
	
		public byte[] GlyphIdArray
		{
			get
			{
				return _glyphIdArray;
			}
		}
		
		public void Load( Reader reader )
		{
			reader.ReadUShort();
			reader.ReadUShort();
			reader.ReadUShort();

			_glyphIdArray = reader.ReadBlock(256);
		}
	}
}
