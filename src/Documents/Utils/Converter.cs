using System;
using System.Globalization;
using System.Runtime.InteropServices;
using Infragistics.Documents.Graphics;
using FillMode = System.Drawing.Drawing2D.FillMode;

namespace Infragistics.Documents.Utils
{
	/// <summary>
	/// Static class to manage conversions from one type to another.
	/// </summary>
	[ComVisible(true)]
	public static class Converter
	{
		/// <summary>
		/// Invariant culture, so numbers are parsed and printed with '.' as the decimal separator
		/// whatever the user's regional settings are.
		/// </summary>
		static private	NumberFormatInfo _nfi = CultureInfo.InvariantCulture.NumberFormat;
		static private	DateTimeFormatInfo _dtfi = CultureInfo.InvariantCulture.DateTimeFormat;

		#region Static Properties

		/// <summary>
		/// Gets the singleton DateTimeFormatInfo.
		/// </summary>
		public static DateTimeFormatInfo DateTimeFormatInfo
		{
			get
			{
				return _dtfi;
			}
		}


		/// <summary>
		/// Gets the singleton NumberFormatInfo.
		/// </summary>
		public static NumberFormatInfo NumberFormatInfo
		{
			get
			{
				return _nfi;
			}
		}


		#endregion // Static Properties

		#region Methods

		/// <summary>
		/// Converts Millimeters to Points.
		/// </summary>
		/// <param name="mm">A floating-point number to convert to Points</param>
		/// <returns>The equivalent points.</returns>
		public static float MillimetersToPoints(float mm)
		{
			// 25.4 mm per inch and 72 points per inch, so 25.4 mm gives 72 pt and 10 mm gives
			// about 28.35 pt.
			return mm / 25.4f * 72f;
		}


		/// <summary>
		/// Converts Pixels to Points.
		/// </summary>
		/// <param name="pixels">A number to convert to Points</param>
		/// <returns>The equivalent points.</returns>
		public static float PixelsToPoints(float pixels)
		{
			// Assumes 96 pixels per inch, so 96 px gives 72 pt and 4 px gives 3 pt.
			return pixels / 96f * 72f;
		}


		/// <summary>
		/// Converts Points to Millimeters.
		/// </summary>
		/// <param name="points">A floating-point number to convert to Millimeters</param>
		/// <returns>The equivalent Millimeters.</returns> 
		public static float PointsToMillimeters(float points)
		{
			return points / 72f * 25.4f;
		}


		/// <summary>
		/// Converts Points to Pixels.
		/// </summary>
		/// <param name="points">A number to convert to Pixels</param>
		/// <returns>The equivalent Pixels.</returns>
		public static float PointsToPixels(float points)
		{
			return points / 72f * 96f;
		}


		/// <summary>
		/// Converts Points to Twips.
		/// </summary>
		/// <param name="points">A number to convert to Twips</param>
		/// <returns>The equivalent Twips.</returns>
		public static float PointsToTwips(float points)
		{
			// 20 twips per point, so 12 pt gives 240 twips.
			return points * 20f;
		}

		/// <summary>
		/// Splits into its parts the specified data.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <returns>An array of strings.</returns>
		public static string[] Split(string data)
		{
			// A null input returns null, not an empty array.
			if (data == null)
				return null;

			System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
			CharBuffer buffer = new CharBuffer();

			// Each comma ends an item, so empty items between commas are kept: "a,,b" gives "a",
			// "", "b".
			foreach (char ch in data)
				if (ch == ',')
				{
					list.Add(buffer.ToString().Trim());
					buffer.Clear();
				}
				else
					buffer.Add(ch);

			// A trailing comma adds no empty last item ("a," gives one item). Trailing blanks
			// count, so "a, " gives "a" and "".
			if (buffer.Count > 0)
				list.Add(buffer.ToString().Trim());

			return list.ToArray();
		}

		/// <summary>
		/// Converts an integer to its binary representation.
		/// </summary>
		/// <param name="value">A number.</param>
		/// <returns>The binary representation of the specified number.</returns>
		public static string ToBin(int value)
		{
			// Zero needs its own case because the loop emits no digits for 0.
			if (value == 0)
				return "0";

			int length = 32;
			char[] buffer = new char[length];
			int offset = length - 1;
			// The uint cast shows negatives as two's complement, so -1 gives 32 ones. That fits
			// the 32-char buffer.
			uint v = (uint)value;
			int digit = 1;

			while (v != 0)
			{
				int i = (int)(v & digit);
				buffer[offset--] = Defs.HexDigits[i];
				v >>= 1;
			}

			// ++offset undoes the last post-decrement, so the string starts at the first written
			// digit.
			return new string(buffer, ++offset, length - offset);
		}


		/// <summary>
		/// Converts a char number to an integer.
		/// </summary>
		/// <param name="ch">The character.</param>
		/// <param name="radix">The radix.</param>
		/// <returns>An integer.</returns>
		public static int ToDigit(char ch, int radix)
		{
			// Characters are not checked. Radix 16 with a non-hex char returns 0, and any radix
			// other than 8, 10 or 16 returns 0.
			int digit = 0;

			switch (radix)
			{
			case	10:
				digit = ch - 48;
				break;

			case	 8:
				digit = ch - 48;
				break;

			case	16:
				if (ch >= '0' && ch <=  '9')
					digit = ch - 48;
				else if (ch >= 'a' && ch <=  'f')
					digit = ch - 97 + 10;
				else if (ch >= 'A' && ch <=  'F')
					digit = ch - 65 + 10;

				break;
			}

			return digit;
		}


		/// <summary>
		/// Converts a byte number to its hexadecimal representation.
		/// </summary>
		/// <param name="b">A number.</param>
		/// <returns>A string.</returns>
		public static string ToHex(byte b)
		{
			char[] buffer = new char[2];

			// Always two upper-case digits: 10 gives "0A".
			buffer[0] = Defs.HexDigits[b >> 4];
			buffer[1] = Defs.HexDigits[b & 0x0f];

			return new string(buffer, 0, 2);
		}
		
		
		/// <summary>
		/// Converts an integer to its hexadecimal representation.
		/// </summary>
		/// <param name="value">A number.</param>
		/// <returns>The hexadecimal representation of the specified number.</returns>
		public static string ToHex(int value)
		{
			// No leading zeros. Negatives go through uint, so -1 gives "FFFFFFFF", which fills the
			// 8-char buffer.
			if (value == 0)
				return "0";

			int length = 8;
			char[] buffer = new char[length];
			int offset = length - 1;
			uint v = (uint)value;
			int digit = 0x0f;

			while (v != 0)
			{
				int i = (int)(v & digit);
				buffer[offset--] = Defs.HexDigits[i];
				v >>= 4;
			}

			return new string(buffer, ++offset, length - offset);
		}


		/// <summary>
		/// Converts an integer to its letter number representation.
		/// </summary>
		/// <param name="number">A number.</param>
		/// <returns>The letter number representation of the specified number.</returns>
		public static string ToLetterNumber(int number)
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			// The letter cycles every 26 and repeats once per extra 26: 1 gives "a", 26 gives "z",
			// 27 gives "aa", 28 gives "bb".
			char c = (char)('a' + ((number - 1) % 26));
			builder.Append(c);

			while (number > 26)
			{
				number -= 26;
				builder.Append(c);
			}

			return builder.ToString();
		}


		/// <summary>
		/// Converts a numeric string to an integer.
		/// </summary>
		/// <param name="s">A string.</param>
		/// <returns>An integer.</returns>
		public static int ToInt(string s)
		{
			if (s == null)
				throw new ArgumentNullException("s");

			int length = s.Length;

			if (length == 0)
				return 0;

			// A one-char string is read as a decimal digit, so "7" gives 7 without the radix
			// checks.
			if (length == 1)
				return ToDigit(s[0], 10);

			int number = 0;
			int index = 0;
			bool negative = false;
			int radix = 10;

			if ('-' == s[index])
			{
				// "-5" is handled here. Past this point at least one char follows the index, so
				// reading s[index] below stays in range.
				if (length == 2)
					return -ToDigit(s[1], 10);

				negative = true;
				++index;
			}

			// A leading '0' switches to octal and "0x" to hex: "010" gives 8, "0x1F" gives 31,
			// "-12" gives -12. Only lowercase 'x' selects hex.
			if ('0' == s[index])
			{
				radix = 8;
				++index;

				if ('x' == s[index]) //0x...
				{
					radix = 16;
					++index;
				}
			}

			while (index < length)
			{
				char ch = s[index];

				number *= radix;
				number += ToDigit(ch, radix);

				++index;
			}

			if (negative)
				number = -number;

			return number;
		}


		/// <summary>
		/// Converts an integer to its octal representation.
		/// </summary>
		/// <param name="value">A number.</param>
		/// <returns>The octal representation of the specified number.</returns>
		public static string ToOctal(int value)
		{
			if (value == 0)
				return "0";

			// 11 octal digits cover 32 bits, so -1 gives "37777777777".
			int length = 12;
			char[] buffer = new char[length];
			int offset = length - 1;
			uint v = (uint)value;
			int digit = 7;

			while (v != 0)
			{
				int i = (int)(v & digit);
				buffer[offset--] = Defs.HexDigits[i];
				v >>= 3;
			}

			return new string(buffer, ++offset, length - offset);
		}


		/// <summary>
		/// Converts a string to Points.
		/// </summary>
		/// <param name="s">A string to convert to Points</param>
		/// <returns>The equivalent points.</returns>
		public static float ToPoints(string s)
		{
			if (s == null)
				throw new ArgumentNullException("s");

			//Points
			if (s.EndsWith("pt"))
			{
				s = s.Substring(0, s.Length - 2);
				s = s.Trim();

				return Convert.ToSingle(s, _nfi);
			}

			//Pixels
			if (s.EndsWith("px"))
			{
				s = s.Substring(0, s.Length - 2);
				s = s.Trim();

				return PixelsToPoints(Convert.ToSingle(s, _nfi));
			}

			//Twips
			if (s.EndsWith("tw"))
			{
				s = s.Substring(0, s.Length - 2);
				s = s.Trim();

				return TwipsToPoints(Convert.ToSingle(s, _nfi));
			}

			//Millimeters
			if (s.EndsWith("mm"))
			{
				s = s.Substring(0, s.Length - 2);
				s = s.Trim();

				return MillimetersToPoints(Convert.ToSingle(s, _nfi));
			}

			//Default
			return Convert.ToSingle(s, _nfi);
		}


		/// <summary>
		/// Converts an integer to its Roman number representation.
		/// </summary>
		/// <param name="number">A number.</param>
		/// <returns>The equivalent Roman number of the specified number.</returns>
		public static string ToRomanNumber(int number)
		{
			string text = "";

			// Clamped to 1..5999 because RomanThousands has entries only up to index 5. Output is
			// lower case: 1994 gives "mcmxciv".
			if (number < 1)
				number = 1;

			if (number > 5999)
				number = 5999;

			int area = (number - number % 1000) / 1000;
			number %= 1000;

			int hundreds = (number - number % 100) / 100;
			number %= 100;

			int tens = (number - number % 10) / 10;
			int units = number % 10;

			text += Defs.RomanThousands[area];
			text += Defs.RomanHundreds[hundreds];
			text += Defs.RomanTens[tens];
			text += Defs.RomanUnits[units];

			return text;
		}


		/// <summary>
		/// Converts an integer to its string representation.
		/// </summary>
		/// <param name="value">A number.</param>
		/// <returns>A string.</returns>
		public static string ToString(int value)
		{
			// MinValue is returned directly because -value would overflow for it.
			if (value == int.MinValue)
				return "-2147483648";

			if (value == int.MaxValue)
				return "2147483647";

			if (value == 0)
				return "0";

			// Room for a sign and 10 digits.
			int length = 12; 
			char[] buffer = new char[length];

			bool negative = false;

			if (value < 0)
			{
				negative = true;
				value = -value;
			}

			int k = length - 1;

			while (	value != 0)
			{
				int i = value % 10;
				value /= 10;

				buffer[k--] = Defs.Digits[i];
			}

			// k already points at the free slot before the first digit, so the sign goes there.
			// Otherwise ++k skips that slot.
			if (negative)
				buffer[k] = '-';
			else 
				++k;

			return new string(buffer, k, length - k);
		}


		/// <summary>
		/// Converts a number with the specified precision to a string.
		/// </summary>
		/// <param name="value">Floating point number.</param>
		/// <param name="precision">The precision.</param>
		/// <returns>A string.</returns>
		public static string ToString(float value, int precision)
		{
			// Builds the format "0.###" for precision 3, so 1.5 gives "1.5" and 2 gives "2";
			// trailing zeros and the point are dropped.
			int length = precision + 2;
			char[] buffer = new char[length];

			buffer[0] = '0';
			buffer[1] = '.';

			for (int i = 2; i < length; ++i)
				buffer[i] = '#';

			return value.ToString(new string(buffer), _nfi);
		}


		/// <summary>
		/// Converts points to a string.
		/// </summary>
		/// <param name="points">An array of points.</param>
		/// <returns>A string.</returns>
		public static string ToString(Point[] points)
		{
			if (points == null)
				throw new ArgumentNullException("points");

			CharBuffer buffer = new CharBuffer();
			int cnt = points.Length;

			// Pairs are written as "x, y" and separated by a space: (1,2),(3,4) gives "1, 2 3, 4".
			foreach (Point point in points)
			{
				buffer.Add(point.X.ToString(Converter.NumberFormatInfo));
				buffer.Add(", ");
				buffer.Add(point.Y.ToString(Converter.NumberFormatInfo));

				if (--cnt > 0)
					buffer.Add(' ');
			}

			return buffer.ToString();
		}

		/// <summary>
		/// Converts a matrix to a string.
		/// </summary>
		/// <param name="matrix">A matrix.</param>
		/// <returns>A string.</returns>
		public static string ToString(Matrix matrix)
		{
			if (matrix == null)
				throw new ArgumentNullException("matrix");

			CharBuffer buffer = new CharBuffer();

			// Fixed order M11, M12, M21, M22, OffsetX, OffsetY, each with up to 3 decimals.
			buffer.Add(ToString(matrix.M11, 3));
			buffer.Add(", "); 
			buffer.Add(ToString(matrix.M12, 3));
			buffer.Add(", "); 
			buffer.Add(ToString(matrix.M21, 3));
			buffer.Add(", "); 
			buffer.Add(ToString(matrix.M22, 3));
			buffer.Add(", "); 
			buffer.Add(ToString(matrix.OffsetX, 3));
			buffer.Add(", "); 
			buffer.Add(ToString(matrix.OffsetY, 3));

			return buffer.ToString();
		}


		/// <summary>
		/// Converts a path to a string.
		/// </summary>
		/// <param name="path">A path.</param>
		/// <returns>A string.</returns>
		internal static string ToString(Path path)
		{
			if (path == null)
				throw new ArgumentNullException("path");

			CharBuffer buffer = new CharBuffer();
			
			// "F 1 " is written only for winding fill.
			if (path.Mode == FillMode.Winding)
				buffer.Add("F 1 ");

			// Starting as MoveTo makes the first LineTo or CurveTo write its letter.
			CommandType oldType = CommandType.MoveTo;
			int cnt = path.Commands.Count;

			foreach (IPathCommand command in path.Commands)
			{
				CommandType type = command.Type;
				
				switch (type)
				{
				case CommandType.MoveTo:
					MoveToCommand moveTo = (MoveToCommand)command;
					buffer.Add("M ");
					buffer.Add(ToString(moveTo.X, 3));
					buffer.Add(", "); 
					buffer.Add(ToString(moveTo.Y, 3));

					break;

				case CommandType.LineTo:
					LineToCommand lineTo = (LineToCommand)command;
					// The letter is written only when the command type changes, so a run shares
					// one "L": "M 0, 0 L 1, 1 2, 2 Z".
					if (oldType != CommandType.LineTo)
						buffer.Add("L ");

					buffer.Add(ToString(lineTo.X, 3));
					buffer.Add(", "); 
					buffer.Add(ToString(lineTo.Y, 3));
					break;

				case CommandType.CurveTo:
					CurveToCommand curveTo = (CurveToCommand)command;
					if (oldType != CommandType.CurveTo)
						buffer.Add("C ");

					buffer.Add(ToString(curveTo.X1, 3));
					buffer.Add(", "); 
					buffer.Add(ToString(curveTo.Y1, 3));
					buffer.Add(" "); 
					buffer.Add(ToString(curveTo.X2, 3));
					buffer.Add(", "); 
					buffer.Add(ToString(curveTo.Y2, 3));
					buffer.Add(" "); 
					buffer.Add(ToString(curveTo.X3, 3));
					buffer.Add(", "); 
					buffer.Add(ToString(curveTo.Y3, 3));

					break;

				case CommandType.ClosePath:
					buffer.Add("Z");
					break;
				}

				// Every command except the last gets a trailing space, including types the switch
				// writes nothing for.
				if (--cnt > 0)
					buffer.Add(' ');

				oldType = command.Type;
			}

			return buffer.ToString();
		}


		/// <summary>
		/// Converts Twips to Points.
		/// </summary>
		/// <param name="twips">A number to convert to Points</param>
		/// <returns>The equivalent points.</returns>
		public static float TwipsToPoints(float twips)
		{
			return twips / 20f;
		}


		#endregion // Methods
	}
}
