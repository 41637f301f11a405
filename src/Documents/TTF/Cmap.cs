/*
 * Reads a cmap table directory, loading the first platform 1 subtable as byte-per-code and the
 * first platform 3 subtable as segment-mapped, while other platforms and later duplicates are
 * ignored.
 */
using System.IO;

namespace Infragistics.Documents.TTF
{
	internal class CMap
	{
		private ushort _numEncTabs;
		private CMapFormat0 _mac;
		private CMapFormat4 _win;
	
		public CMapFormat0 Mac
		{
			get
			{
				return _mac;
			}
		}
	
		public CMapFormat4 Win
		{
			get
			{
				return _win;
			}
		}
	
		public void Load( Reader reader )
		{
			// Subtable offsets are relative to the table start, so it is saved before any read.
			long startPosition = reader.Stream.Position;

			reader.ReadUShort();
			_numEncTabs = reader.ReadUShort();

			for( int i = 0; i < _numEncTabs; i++ )
			{
				ushort platformId = reader.ReadUShort();
				ushort encodingId = reader.ReadUShort();
				uint offset = reader.ReadUInt();

				long curPosition = reader.Stream.Position;
				reader.Stream.Position = startPosition + offset;

				switch( platformId )
				{
					case 1: 
						if( _mac == null )
						{
							_mac = new CMapFormat0();
							_mac.Load(reader);
						}
						break;

					case 3:
						if( _win == null )
						{
							_win = new CMapFormat4();
							_win.EncodingId = encodingId;
							_win.Load(reader);
						}
						break;
				}

				// Returns to the directory so the next 8-byte record is read after jumping to a
				// subtable.
				reader.Stream.Position = curPosition;
			}
		}
	}
}
