/*
 * Builds and parses the sector-based container around a single stream. Write puts a 512-byte
 * header first, then the stream data padded to whole sectors. After those come one directory
 * sector of four 128-byte entries and the FAT sectors, with the FAT chaining the data sectors in
 * order. ReadStream parses the header and collects FAT sector numbers from it and from any DIFAT
 * chain. It then loads the FAT and follows the directory chain to find the named stream. That
 * stream is read through the FAT, or, below the mini-stream cutoff, through the root entry's mini
 * stream and the mini FAT.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Infragistics.Excel.Serialization.BIFF8
{
	/// <summary>
	/// The OLE2 compound file (structured storage) an .xls file is: writes one stream into a new
	/// compound file, and reads a named stream back out of one.
	/// </summary>
	internal static class CompoundFile
	{
		internal const ulong Signature = 0xE11AB1A1E011CFD0;

		private const uint FreeSector = 0xFFFFFFFF;
		private const uint EndOfChain = 0xFFFFFFFE;
		private const uint FatSector = 0xFFFFFFFD;
		private const uint NoStream = 0xFFFFFFFF;
		private const int SectorSize = 512;
		private const int MiniStreamCutoff = 4096;

		#region Write

		/// <summary>
		/// Writes a compound file holding one stream. Streams shorter than the mini-stream cutoff are
		/// padded with zeros to it, so every stream lives in regular sectors.
		/// </summary>
		internal static void Write( Stream output, string streamName, byte[] streamData )
		{
			// Example: 10,000 bytes need 20 data sectors, so with one directory sector and one FAT
			// sector the layout is data 0-19, directory 20, FAT 21; a 100-byte stream is counted
			// as 4096 bytes, which is 8 data sectors.
			int streamLength = Math.Max( streamData.Length, MiniStreamCutoff );
			int dataSectors = ( streamLength + SectorSize - 1 ) / SectorSize;
			int directorySectors = 1;

			int fatSectors = 1;
			// Each FAT sector has 128 entries and must cover every sector, including the FAT
			// sectors themselves, so the count grows until it does.
			while ( ( dataSectors + directorySectors + fatSectors ) > fatSectors * ( SectorSize / 4 ) )
				fatSectors++;

			// The header holds at most 109 FAT sector numbers and no DIFAT sectors are written; at
			// 128 entries each, that allows about 7 MB of stream data.
			if ( fatSectors > 109 )
				throw new NotSupportedException( "The workbook stream is too large for a compound file without DIFAT sectors." );

			int directoryStart = dataSectors;
			int fatStart = dataSectors + directorySectors;
			int totalSectors = fatStart + fatSectors;

			BinaryWriter writer = new BinaryWriter( output );

			// Header
			writer.Write( Signature );
			writer.Write( new byte[ 16 ] );
			writer.Write( (ushort)0x003E );
			writer.Write( (ushort)0x0003 );
			writer.Write( (ushort)0xFFFE );
			// Sector shift 9 and mini sector shift 6; ReadStream reads them at offset 30 as 1 << 9
			// = 512 and 1 << 6 = 64 bytes.
			writer.Write( (ushort)9 );
			writer.Write( (ushort)6 );
			writer.Write( new byte[ 6 ] );
			writer.Write( (uint)0 );
			// FAT sector count and first directory sector, at offsets 44 and 48, where ReadStream
			// reads them.
			writer.Write( (uint)fatSectors );
			writer.Write( (uint)directoryStart );
			writer.Write( (uint)0 );
			writer.Write( (uint)MiniStreamCutoff );
			// No mini FAT and no DIFAT: their start fields are EndOfChain and their counts are
			// zero.
			writer.Write( EndOfChain );
			writer.Write( (uint)0 );
			writer.Write( EndOfChain );
			writer.Write( (uint)0 );
			// The fields above take 76 bytes and the 109 FAT slots bring the header to exactly
			// 512, so sector n starts at byte (n + 1) * 512, the offset ReadStream computes.
			for ( int i = 0; i < 109; i++ )
				writer.Write( i < fatSectors ? (uint)( fatStart + i ) : FreeSector );

			// Stream data
			writer.Write( streamData );
			// Pads the data to whole sectors; the directory records streamLength, which is at
			// least 4096.
			writer.Write( new byte[ dataSectors * SectorSize - streamData.Length ] );

			// Directory: root, the stream, two unused entries
			WriteDirectoryEntry( writer, "Root Entry", 5, NoStream, NoStream, 1, EndOfChain, 0 );
			// The root entry names entry 1, this stream, as its child and has no mini stream
			// (EndOfChain, size 0); the stream starts at sector 0.
			WriteDirectoryEntry( writer, streamName, 2, NoStream, NoStream, NoStream, 0, (uint)streamLength );
			// The two empty entries fill the directory sector to 512 bytes.
			WriteDirectoryEntry( writer, null, 0, NoStream, NoStream, NoStream, 0, 0 );
			WriteDirectoryEntry( writer, null, 0, NoStream, NoStream, NoStream, 0, 0 );

			// FAT
			for ( int i = 0; i < fatSectors * ( SectorSize / 4 ); i++ )
			{
				uint entry;
				// Data sector i points to i + 1 and the last ends the chain; the directory is a
				// one-sector chain, FAT sectors are marked as such, and the rest of the last FAT
				// sector is free.
				if ( i < dataSectors )
					entry = i + 1 < dataSectors ? (uint)( i + 1 ) : EndOfChain;
				else if ( i < fatStart )
					entry = EndOfChain;
				else if ( i < totalSectors )
					entry = FatSector;
				else
					entry = FreeSector;

				writer.Write( entry );
			}
			writer.Flush();
		}

		private static void WriteDirectoryEntry( BinaryWriter writer, string name, byte type, uint left, uint right, uint child, uint startSector, uint size )
		{
			// The name field is 64 bytes, so a name longer than 32 UTF-16 code units does not fit
			// and Array.Copy throws; the stored length includes a 2-byte terminator, so "Workbook"
			// gives 18.
			byte[] nameBytes = new byte[ 64 ];
			ushort nameLength = 0;
			if ( name != null )
			{
				byte[] encoded = Encoding.Unicode.GetBytes( name );
				Array.Copy( encoded, nameBytes, encoded.Length );
				nameLength = (ushort)( encoded.Length + 2 );
			}
			writer.Write( nameBytes );
			writer.Write( nameLength );
			writer.Write( type );
			writer.Write( (byte)1 );
			writer.Write( left );
			writer.Write( right );
			writer.Write( child );
			writer.Write( new byte[ 16 ] );
			writer.Write( (uint)0 );
			writer.Write( (ulong)0 );
			writer.Write( (ulong)0 );
			writer.Write( startSector );
			// Each entry comes to 128 bytes, with the start sector at offset 116 and the size at
			// 120, the offsets ReadStream reads.
			writer.Write( (ulong)size );
		}

		#endregion // Write

		#region Read

		/// <summary>
		/// Reads the stream with one of the given names out of a compound file; null if none is there.
		/// </summary>
		internal static byte[] ReadStream( Stream input, params string[] streamNames )
		{
			BinaryReader reader = new BinaryReader( input );
			// All offsets are taken from the stream position on entry, so the container need not
			// start at byte 0.
			long baseOffset = input.Position;

			if ( reader.ReadUInt64() != Signature )
				throw new InvalidDataException( "The file is not a compound file." );

			input.Position = baseOffset + 30;
			// Both sizes are stored as powers of two.
			int sectorSize = 1 << reader.ReadUInt16();
			int miniSectorSize = 1 << reader.ReadUInt16();
			input.Position = baseOffset + 44;
			uint fatSectorCount = reader.ReadUInt32();
			uint firstDirectorySector = reader.ReadUInt32();
			reader.ReadUInt32();
			uint miniStreamCutoff = reader.ReadUInt32();
			uint firstMiniFatSector = reader.ReadUInt32();
			uint miniFatSectorCount = reader.ReadUInt32();
			uint firstDifatSector = reader.ReadUInt32();
			uint difatSectorCount = reader.ReadUInt32();

			List<uint> fatSectorList = new List<uint>();
			// Takes the header's 109 FAT slots, skipping free ones and stopping at the declared
			// FAT sector count.
			for ( int i = 0; i < 109; i++ )
			{
				uint sector = reader.ReadUInt32();
				if ( sector != FreeSector && fatSectorList.Count < fatSectorCount )
					fatSectorList.Add( sector );
			}

			// The header fills the first sector-sized block, so sector n starts at (n + 1) *
			// sectorSize; with 512-byte sectors, sector 20 starts at byte 10,752.
			Func<uint, long> sectorOffset = sector => baseOffset + ( (long)sector + 1 ) * sectorSize;

			uint difat = firstDifatSector;
			for ( uint d = 0; d < difatSectorCount && difat != EndOfChain && difat != FreeSector; d++ )
			{
				input.Position = sectorOffset( difat );
				// Each DIFAT sector holds sectorSize / 4 - 1 FAT sector numbers, and its last 4
				// bytes give the next DIFAT sector.
				for ( int i = 0; i < sectorSize / 4 - 1; i++ )
				{
					uint sector = reader.ReadUInt32();
					if ( sector != FreeSector && fatSectorList.Count < fatSectorCount )
						fatSectorList.Add( sector );
				}
				difat = reader.ReadUInt32();
			}

			List<uint> fat = new List<uint>();
			foreach ( uint fatSector in fatSectorList )
			{
				input.Position = sectorOffset( fatSector );
				// The FAT is all FAT sectors joined in order, so fat[n] is the sector after sector
				// n.
				for ( int i = 0; i < sectorSize / 4; i++ )
					fat.Add( reader.ReadUInt32() );
			}

			Func<uint, long, byte[]> readChain = ( start, length ) =>
			{
				MemoryStream result = new MemoryStream();
				uint sector = start;
				int guard = 0;
				// Stops at end of chain, at a free or out-of-range sector, or after fat.Count + 1
				// steps, which ends a chain that loops back on itself; a length of -1 keeps every
				// whole sector read, otherwise the result is cut to length.
				while ( sector != EndOfChain && sector != FreeSector && sector < fat.Count && guard++ <= fat.Count )
				{
					input.Position = sectorOffset( sector );
					result.Write( reader.ReadBytes( sectorSize ), 0, sectorSize );
					sector = fat[ (int)sector ];
				}
				byte[] bytes = result.ToArray();
				if ( length >= 0 && length < bytes.Length )
					Array.Resize( ref bytes, (int)length );
				return bytes;
			};

			byte[] directory = readChain( firstDirectorySector, -1 );

			byte[] rootEntry = null;
			byte[] found = null;
			// In each 128-byte entry the name length at offset 64 counts the 2-byte terminator and
			// the type byte is at 66; entries of type 0 or without a name are skipped.
			for ( int offset = 0; offset + 128 <= directory.Length; offset += 128 )
			{
				int nameLength = BitConverter.ToUInt16( directory, offset + 64 );
				byte type = directory[ offset + 66 ];
				if ( type == 0 || nameLength < 2 )
					continue;

				string name = Encoding.Unicode.GetString( directory, offset, Math.Min( 64, nameLength ) - 2 );
				byte[] entry = new byte[ 128 ];
				Array.Copy( directory, offset, entry, 0, 128 );

				// Type 5 is the root and type 2 a stream; the first stream entry in directory
				// order whose name matches any of streamNames, ignoring case, is taken.
				if ( type == 5 )
					rootEntry = entry;
				else if ( type == 2 && found == null && Array.Exists( streamNames, n => String.Equals( n, name, StringComparison.OrdinalIgnoreCase ) ) )
					found = entry;
			}

			if ( found == null )
				return null;

			uint streamStart = BitConverter.ToUInt32( found, 116 );
			// Only the low 32 bits of the size field are read.
			long streamSize = BitConverter.ToUInt32( found, 120 );

			// A size at or above the cutoff, or a missing root entry, goes through the regular
			// FAT; a stream from Write is at least 4096 bytes, so with a 4096 cutoff it always
			// takes this path.
			if ( streamSize >= miniStreamCutoff || rootEntry == null )
				return readChain( streamStart, streamSize );

			// Small streams live in the mini stream, addressed through the mini FAT.
			byte[] miniStream = readChain( BitConverter.ToUInt32( rootEntry, 116 ), BitConverter.ToUInt32( rootEntry, 120 ) );
			// The root entry's start and size locate the mini stream, whose chain runs through the
			// regular FAT; the mini FAT is read whole.
			byte[] miniFatBytes = readChain( firstMiniFatSector, -1 );
			MemoryStream stream = new MemoryStream();
			uint miniSector = streamStart;
			int miniGuard = 0;
			// Stops at end of chain, at a sector beyond the mini FAT, or after as many steps as
			// the mini FAT has bytes.
			while ( miniSector != EndOfChain && miniSector != FreeSector && miniSector * 4 + 4 <= miniFatBytes.Length && miniGuard++ < miniFatBytes.Length )
			{
				// Mini sector n starts at n * miniSectorSize in the mini stream, so with 64-byte
				// mini sectors sector 3 starts at byte 192; the next sector number is the 4-byte
				// mini FAT entry at n * 4.
				int offset = (int)miniSector * miniSectorSize;
				int count = Math.Min( miniSectorSize, miniStream.Length - offset );
				if ( count <= 0 )
					break;
				stream.Write( miniStream, offset, count );
				miniSector = BitConverter.ToUInt32( miniFatBytes, (int)miniSector * 4 );
			}
			byte[] data = stream.ToArray();
			// The last mini sector may be only partly used, so the data is cut to the declared
			// size.
			if ( streamSize < data.Length )
				Array.Resize( ref data, (int)streamSize );
			return data;
		}

		#endregion // Read
	}
}
