using System;
using System.IO;
using System.IO.Compression;

namespace Infragistics.Documents.Utils
{
	/// <summary>
	/// Deflates and inflates streams in the zlib format (a two-byte header, the deflate data and
	/// an Adler-32 checksum), as PDF FlateDecode expects.
	/// </summary>
	internal class FlateCompressor
	{
		/// <summary>
		/// Compresses the stream from its current position to its end.
		/// </summary>
		public MemoryStream Deflate(System.IO.Stream stream)
		{
			MemoryStream source = new MemoryStream();
			stream.CopyTo(source);
			byte[] data = source.ToArray();

			MemoryStream result = new MemoryStream();
			result.WriteByte(0x78);
			result.WriteByte(0x9C);
			using (DeflateStream deflate = new DeflateStream(result, CompressionMode.Compress, true))
			{
				deflate.Write(data, 0, data.Length);
			}

			uint adler = Adler32(data);
			result.WriteByte((byte)(adler >> 24));
			result.WriteByte((byte)(adler >> 16));
			result.WriteByte((byte)(adler >> 8));
			result.WriteByte((byte)adler);
			result.Position = 0;
			return result;
		}

		/// <summary>
		/// Decompresses zlib data read from the stream's current position.
		/// </summary>
		public static MemoryStream Inflate(System.IO.Stream stream)
		{
			// Skips the two-byte zlib header; the checksum after the deflate data is not read.
			stream.ReadByte();
			stream.ReadByte();

			MemoryStream result = new MemoryStream();
			using (DeflateStream inflate = new DeflateStream(stream, CompressionMode.Decompress, true))
			{
				inflate.CopyTo(result);
			}
			result.Position = 0;
			return result;
		}

		private static uint Adler32(byte[] data)
		{
			uint a = 1, b = 0;
			foreach (byte value in data)
			{
				a = (a + value) % 65521;
				b = (b + a) % 65521;
			}
			return (b << 16) | a;
		}
	}
}
