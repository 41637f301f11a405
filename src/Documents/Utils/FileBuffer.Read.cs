using System;
using System.IO;

namespace Infragistics.Documents.Utils
{
	public partial class FileBuffer
	{
		/// <summary>
		/// Reads back the block a marker points at and inflates it, giving the bytes the writer
		/// produced.
		/// </summary>
		internal MemoryStream Read(IMarker marker)
		{
			byte[] data = new byte[marker.Size];

			lock (_syncObject)
			{
				_stream.Position = marker.Position;
				int read = 0;
				while (read < data.Length)
				{
					int count = _stream.Read(data, read, data.Length - read);
					if (count <= 0)
						break;
					read += count;
				}
			}

			return FlateCompressor.Inflate(new MemoryStream(data));
		}
	}
}
