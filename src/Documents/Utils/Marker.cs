namespace Infragistics.Documents.Utils
{
	/// <summary>
	/// Offset and compressed length of one block inside its FileBuffer's file. It is fixed once
	/// created.
	/// </summary>
	internal class Marker : IMarker
	{
		#region Fields

		private FileBuffer _fb;
		private long       _position;
		private long       _size;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Marker"/> class.
		/// </summary>
		/// <param name="fb">The fb.</param>
		/// <param name="position">The position.</param>
		/// <param name="size">The size.</param>
		public Marker(FileBuffer fb, long position, long size)
		{
			_fb = fb;
			_position = position;
			_size = size;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Gets the file buffer.
		/// </summary>
		public FileBuffer FileBuffer
		{
			get
			{
				return _fb;
			}
		}


		/// <summary>
		/// Gets the position.
		/// </summary>
		public long Position
		{
			get
			{
				return _position;
			}
		}


		/// <summary>
		/// Gets the size.
		/// </summary>
		public long Size
		{
			get
			{
				return _size;
			}
		}

		#endregion // Properties
	}
}
