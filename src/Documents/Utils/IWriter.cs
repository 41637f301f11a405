using System;

namespace Infragistics.Documents.Utils
{
	/// <summary>
	/// Writes one block into a FileBuffer; Close stores it and returns its marker.
	/// </summary>
	public interface IWriter
	{
		IMarker Close();
		void WriteBlock(byte[] buffer);
		void WriteBlock(byte[] buffer, int size);
		void WriteBlock(byte[] buffer, int offset, int size);
		void WriteBoolean(bool value);
		void WriteByte(byte b);
		void WriteChar(char value);
		void WriteFloat(float value);
		void WriteInt(int value);
		void WriteShort(short value);
	}
}
