using System;
using System.Runtime.InteropServices;

namespace Infragistics.Documents.Utils
{
	/// <summary>
	/// Collection of definitions.
	/// </summary>
	[ComVisible(true)]
	public static class Defs
	{
		/// <summary>NULL.</summary>
		public const byte Null = 0x00;
		/// <summary>Horizontal tabulation.</summary>
		public const byte Tabulation = 0x09;
		/// <summary>Line feed.</summary>
		public const byte LineFeed = 0x0A;
		/// <summary>Form feed.</summary>
		public const byte FormFeed = 0x0C;
		/// <summary>Carriage return</summary>
		public const byte CarriageReturn = 0x0D;
		/// <summary>Convert degrees to radians.</summary>
		/// <example>radians = degrees * RadianFactor</example>
		public const double RadianFactor = 0.017453292519943295;
		/// <summary>Simulated bold.</summary>
		public const float BoldFactor = 1.15f;
		/// <summary>Simulated italic.</summary>
		public const float ItalicFactor = 0.35f;

		/// <summary>Decimal digits.</summary>
		public static char[] Digits = {'0', '1', '2', '3', '4', '5', '6', '7', '8', '9'};

		/// <summary>Octal digits.</summary>
		public static char[] OctalDigits = {'0', '1', '2', '3', '4', '5', '6', '7'};

		/// <summary>Hexadecimal digits.</summary>
		public static char[] HexDigits = {'0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F'};

		/// <summary>Roman units.</summary>
		public static string[] RomanUnits = {"", "i", "ii", "iii", "iv", "v", "vi", "vii", "viii", "ix"};
		/// <summary>Roman tens.</summary>	
		public static string[] RomanTens = {"", "x", "xx", "xxx", "xl", "l", "lx", "lxx", "lxxx", "xc"};
		/// <summary>Roman hundreds.</summary>
		public static string[] RomanHundreds = {"", "c", "cc", "ccc", "cd", "d", "dc", "dcc", "dccc", "cm"};
		/// <summary>Roman thousands.</summary>
		public static string[] RomanThousands = {"", "m", "mm", "mmm", "mmmm",
			"mmmmm"};
	}
}
