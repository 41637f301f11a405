using System;

namespace Infragistics.Documents.Utils
{
	/// <summary>
	/// Locates one stored block inside a FileBuffer.
	/// </summary>
	public interface IMarker
	{
		FileBuffer FileBuffer { get; }
		long Position { get; }
		long Size { get; }
	}
}
