/*
 * Reads a segment-mapped cmap subtable into parallel per-segment arrays plus a trailing glyph
 * index array, exposed through read-only properties. Load must run before any array is read; until
 * then they are null, and GlyphIdArray stays null when the subtable has no room for glyph entries.
 */
using System.IO;

namespace Infragistics.Documents.TTF
{
	internal class CMapFormat4
	{
		private ushort _encodingId;
		private ushort _length;
		private ushort _segCountX2;
		private ushort[] _endCount;
		private ushort[] _startCount;
		private short[] _idDelta;
		private ushort[] _idRangeOffs;
		private ushort[] _glyphIdArray;

		public ushort EncodingId
		{
			get
			{
				return _encodingId;
			}

			set
			{
				_encodingId = value;
			}
		}
	
		public ushort[] EndCount
		{
			get
			{
				return _endCount;
			}
		}
	
		public ushort[] GlyphIdArray
		{
			get
			{
				return _glyphIdArray;
			}
		}
	
		public short[] IdDelta
		{
			get
			{
				return _idDelta;
			}
		}
	
		public ushort[] IdRangeOffs
		{
			get
			{
				return _idRangeOffs;
			}
		}
	
		public ushort Length
		{
			get
			{
				return _length;
			}
		}
	
		public ushort SegCountX2
		{
			get
			{
				return _segCountX2;
			}
		}
	
		public ushort[] StartCount
		{
			get
			{
				return _startCount;
			}
		}

		public void Load( Reader reader )
		{
			reader.ReadUShort();
			_length = reader.ReadUShort();
			reader.ReadUShort();
			_segCountX2 = reader.ReadUShort();
			reader.ReadUShort();
			reader.ReadUShort();
			reader.ReadUShort();

			int segCount = _segCountX2 / 2;
			// The 14-byte header plus the 2-byte pad take 16 bytes, and the four segment arrays
			// take 8 bytes per segment; what is left holds glyph ids. Example: length 56 and
			// segCountX2 4 give (56-16-16)/2 = 12 entries.
			int glyphCount = ( _length - 16 - 8 * segCount ) / 2;

			_endCount = new ushort[ segCount ];
			_startCount = new ushort[ segCount ];
			_idDelta = new short[ segCount ];
			_idRangeOffs = new ushort[ segCount ];

			if( glyphCount > 0 )
				_glyphIdArray = new ushort[ glyphCount ];

			for( int i = 0; i < segCount; i++ )
				_endCount[i] = reader.ReadUShort();

			// Skips the 16-bit pad between the end and start arrays; without it each later array
			// would be read shifted.
			reader.Stream.Position += 2;

			for( int i = 0; i < segCount; i++ )
				_startCount[i] = reader.ReadUShort();

			for( int i = 0; i < segCount; i++ )
				_idDelta[i] = reader.ReadShort();

			for( int i = 0; i < segCount; i++ )
				_idRangeOffs[i] = reader.ReadUShort();

			for( int i = 0; i < glyphCount; i++ )
				_glyphIdArray[i] = reader.ReadUShort();
		}
	}
}
