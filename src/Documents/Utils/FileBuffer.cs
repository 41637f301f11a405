using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Infragistics.Documents.Utils
{
	/// <summary>
	/// Class to handle partial documents.
	/// </summary>
	[ComVisible(true)]
	public partial class FileBuffer
	{
		#region Static Fields

		/// <summary>
		/// Static, so writes from every FileBuffer instance are serialized, not only writes to the
		/// same file.
		/// </summary>
		private static object _syncObject = new object();

		#endregion // Static Fields

		#region Fields

		private string _fileName;
		private FileStream _stream;
		private FlateCompressor _compressor;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="FileBuffer"/> class.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		public FileBuffer(string fileName)
		{
			if (fileName == null)
				throw new ArgumentNullException("fileName");

			_fileName = fileName;
			// FileMode.Create truncates an existing file, and FileShare.None keeps other handles
			// out while it is open.
			_stream = new FileStream(_fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
			_compressor = new FlateCompressor();
		}


		#endregion // Constructors

		#region Methods

		internal IMarker Write(MemoryStream stream)
		{
			Marker marker = null;

			//Block the file during the write operation
			lock (_syncObject)
			{
				stream.Position = 0;
				// The marker below records the compressed length, not the length the writer
				// produced.
				stream = _compressor.Deflate(stream);

				// Blocks are always appended, so the positions held by earlier markers stay valid.
				_stream.Position = _stream.Length;
				marker = new Marker(this, _stream.Position, stream.Length);
				_stream.Write(stream.ToArray(), 0, (int)stream.Length);
			}

			return marker;
		}


		#endregion // Methods

		#region Public Methods

		/// <summary>
		/// Closes the document.
		/// </summary>
		public void Close()
		{
			if (_stream != null)
				_stream.Close();

			// The file is deleted here, so markers from this buffer can no longer be read
			// afterwards.
			File.Delete(_fileName);
			_stream = null;
			_compressor = null;
		}


		/// <summary>
		/// Gets the reader to read from this flie buffer.
		/// </summary>
		/// <param name="marker">The marker.</param>
		/// <returns>A reader.</returns>
		public IReader GetReader(IMarker marker)
		{
			if (marker == null)
				throw new ArgumentNullException("marker");

			return new Reader(Read(marker));
		}


		/// <summary>
		/// Gets the writer to write to this file buffer.
		/// </summary>
		/// <returns>A writer.</returns>
		public IWriter GetWriter()
		{
			return new Writer(this);
		}



		#endregion // Public Methods
	}
}
