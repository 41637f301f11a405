using System;

namespace Infragistics.Documents.Utils
{
	/// <summary>
	/// Reads back a block that a FileBuffer stored.
	/// </summary>
	public interface IReader
	{
		void Close();
		byte[] ReadBlock(int size);
		void ReadBlock(byte[] buffer);
		void ReadBlock(byte[] buffer, int size);
		void ReadBlock(byte[] buffer, int offset, int size);
		bool ReadBoolean();
		int ReadByte();
		char ReadChar();
		float ReadFloat();
		int ReadInt();
		short ReadShort();
	}
}
