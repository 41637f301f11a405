using System;

namespace Infragistics.Documents.PDF
{
	/// <summary>
	/// Single bytes of the PDF syntax.
	/// </summary>
	internal static class Tokens
	{
		public const byte LineFeed = 0x0a;
		public const byte CarriageReturn = 0x0d;
		public const byte Space = 0x20;
	}
}
