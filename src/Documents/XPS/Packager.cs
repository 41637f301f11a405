using System;
using System.IO;
using System.IO.Compression;

namespace Infragistics.Documents.XPS
{
	/// <summary>
	/// Writes the parts of the XPS package into a zip archive, in the order they are added.
	/// </summary>
	internal class Packager
	{
		private ZipArchive _archive;

		public Packager(Stream stream)
		{
			if (stream == null)
				throw new ArgumentNullException("stream");
			_archive = new ZipArchive(stream, ZipArchiveMode.Create, true);
		}

		public void AddItem(string name, Stream content)
		{
			if (name == null)
				throw new ArgumentNullException("name");
			ZipArchiveEntry entry = _archive.CreateEntry(name.TrimStart('/'), CompressionLevel.Optimal);
			using (Stream target = entry.Open())
			{
				if (content != null)
				{
					if (content.CanSeek)
						content.Position = 0;
					content.CopyTo(target);
				}
			}
		}

		/// <summary>
		/// Finishes the archive (writes the central directory).
		/// </summary>
		public void Seal()
		{
			_archive.Dispose();
		}
	}
}
