using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Core.Util
{
	/// <summary>
	/// Summary description for LabelFormatter.
	/// </summary>
	[ComVisible(true)]
	public class LabelFormatter
	{
		private LabelFormatter()
		{
		}

		// Keywords are marked by '<' and '>' and may carry a format string after a ':' (e.g. <KEY:format>).
		// Each keyword is looked up in the environment and replaced by its formatted value.

		public static string replaceKeywords(Hashtable environment, string str)
		{
			int nStart = 0;	// nStart and nEnd are used to get the specific
			int nEnd = 0;	// keyword that we must process...
			int nColon = 0; // used for the Label Formatter Placed within an '<'-'>' KeyWord.
			bool hasRn = false;	// is there at least one properly marked keyword in the string?
								// used as an escape just in case str is null or has no keywords in it...

			string retStr = str;
			int keyCount = 0;	// used to count the number of replacements...
			
			// The loop stops when nStart reaches the last character or goes below zero; a null str
			// skips it entirely.
			while (str != null && (nStart < (str.Length - 1) && nStart > -1))
			{
				StringBuilder keyStr = new StringBuilder();
				string keyWord = "";
				string formatString = "";

				hasRn = false;

				nStart = str.IndexOf('<', nStart);
				if (nStart > -1)
				{

					nEnd = str.IndexOf('>', nStart + 1);

					int nScan = str.IndexOf('<', nStart + 1);

					// With nested '<', the innermost '<' before the next '>' opens the keyword, so
					// "a<b<KEY>" selects <KEY>.
					while (nScan > -1 && nScan < nEnd)
					{
						nStart = nScan;
						nScan = str.IndexOf('<', nStart + 1);
						nEnd = str.IndexOf('>', nStart + 1);
					}

					// check to see if ':' exists...
					nColon = str.IndexOf(':', nStart + 1);
					// If a : occurs after a >, then its placed in the 
					// text or data columns and can be ignored
					if (nEnd < nColon)
						nColon = -1;
					// A ':' between '<' and '>' splits the text into a keyword and a format
					// string, e.g. "<DATA_VALUE:0.00>" gives key "DATA_VALUE" and format "0.00".
					if (nColon > -1)
					{
						keyWord = str.Substring(nStart + 1, nColon - nStart - 1);

						nStart = nColon;

						keyStr.Append('<');
						keyStr.Append(keyWord);

						nEnd = str.IndexOf('>', nStart + 1);
						if (nEnd > -1)
						{

							formatString = str.Substring(nStart + 1, nEnd - nStart - 1);

							keyStr.Append(':');
							keyStr.Append(formatString);
							keyStr.Append('>');

							hasRn = true;
						}
						else
						{
							formatString = "";
						}
					}
					else
					{

						nEnd = str.IndexOf('>', nStart + 1);
						if (nEnd > -1)
						{

							keyWord = str.Substring(nStart + 1, nEnd - nStart - 1);

							keyStr.Append('<');
							keyStr.Append(keyWord);
							keyStr.Append('>');

							hasRn = true;
						}
						else
						{
							keyWord = "";
						}
					}
					// Searching resumes at the '>'. If no '>' is found nEnd is -1, which ends the
					// loop.
					nStart = nEnd;
				}

				if (hasRn && keyWord.Length > 0)
				{
					keyWord = keyWord.Trim();
					formatString = formatString.Trim();

					// Keys are trimmed before lookup, but keyStr keeps the untrimmed text so that
					// Replace matches the template exactly.
					object val = environment[keyWord];

					// Use the existing extendable mechanism for passing metadata about the replacement as part of the environment.
					// As we are processing the field replacements we set some keys in the environment that the replacement value
					// can look at and lookup meta-data that pertains to the current replacement.
					environment["RENDER_KEYWORD"] = keyWord;
					// These are set before any IRenderLabel.ToString(environment) call, so the
					// value can see which keyword and format it is being rendered for.
					environment["RENDER_FORMAT"]  = formatString;

					string formatStringLower = formatString.ToLower();

					// for backwards compatibility:  ignore any decimal points on
					// numbers that were marked to be formated for integers 
					if (formatStringLower.IndexOf('d') > -1 || formatStringLower.IndexOf('x') > -1)
					{
						//check to see if double stripper is required
						if (val is float || val is double)
						{
							double dVal = Convert.ToDouble(val);
							// Integer-style formats ('d' or 'x') need an integral value, so floats
							// and doubles are truncated toward zero. Values beyond the long range
							// (or NaN and infinities) are rendered as plain text.
							if (dVal >= int.MinValue && dVal <= int.MaxValue)
								val = (int)Math.Truncate(dVal);
							else if (dVal >= long.MinValue && dVal < long.MaxValue)
								val = (long)Math.Truncate(dVal);
							else
								val = dVal.ToString();
						}
					}


					// IRenderLabel Support
					IRenderLabel renderObj = val as IRenderLabel;

					if (val != null)
					{
						string kw = keyStr.ToString();

						if (formatString.Length > 0)
						{
							if (renderObj != null)
							{
								// Replace substitutes every occurrence of the same keyword text at
								// once, so repeated keywords cost only one lookup.
								retStr = retStr.Replace(kw, renderObj.ToString(environment));
								keyCount++;
							}
							else if (val is string)
							{
								retStr = retStr.Replace(kw, ((string)val).ToString());
								keyCount++;
							}
							else if (val is int)
							{
								retStr = retStr.Replace(kw, ((int)val).ToString(formatString));
								keyCount++;
							}
							else if (val is float)
							{
								retStr = retStr.Replace(kw, ((float)val).ToString(formatString));
								keyCount++;
							}
							else if (val is double)
							{
								retStr = retStr.Replace(kw, ((double)val).ToString(formatString));
								keyCount++;
							}
							else if (val is DateTime)
							{
								retStr = retStr.Replace(kw, ((DateTime)val).ToString(formatString));
								keyCount++;
							}
							else if (val is TimeSpan)
							{
								// TimeSpan ignores the format string here.
								retStr = retStr.Replace(kw, ((TimeSpan)val).ToString());
								keyCount++;
							}
							else if (val is Int64)
							{
								retStr = retStr.Replace(kw, ((Int64)val).ToString(formatString));
								keyCount++;
							}
							else if (val is Int16)
							{
								retStr = retStr.Replace(kw, ((Int16)val).ToString(formatString));
								keyCount++;
							}
							else if (val is decimal)
							{
								retStr = retStr.Replace(kw, ((decimal)val).ToString(formatString));
								keyCount++;
							}
						}
						else
						{
							if(renderObj != null)
							{
								retStr = retStr.Replace(kw, renderObj.ToString(environment));
							}
							// An IRenderLabel has already replaced kw, so this second Replace
							// finds nothing when the first succeeded.
							retStr = retStr.Replace(kw, val.ToString());
							keyCount++;
						}
					}
				}
			}

			// The input is returned unchanged when no keyword resolved to a non-null value.
			if (keyCount < 1)
				return str;

			return retStr;
		}

		/// <summary>
		/// Method added to format a double value as a string for display within a certain
		/// width. This function will attempt to create a string that removes any trailing
		/// decimals.
		/// </summary>
		/// <param name="value">The double value to be converted into a string</param>
		/// <param name="targetWidth">The width that the returned string must fit in</param>
		/// <param name="font">The font that the string will be displayed in.</param>
		/// <returns>A string representing the double value that fits in the target width.
		/// If no string is able to fit in the target width, the default string representation
		/// of the value will be returned.</returns>
		///<remarks>
		/// Be sure to trim any resulting string to handle decimal digitis that are too small
		/// to fit in the target width (e.g. 32.000000000000000000000000000000000000000000000001).
		/// </remarks>
		internal static string TrimDouble(double value, int targetWidth, Font font)
		{
			// Get a string representation of this value.
			string str = value.ToString();
			// Get the width that it will be displayed in
			SizeF currentWidth = Infragistics.UltraChart.Core.Util.Platform.GetStringSizePixels(str, font);
			// If this width is less than the target width, return the value
			if (currentWidth.Width <= targetWidth)
				return str;
			// Check to see if it contains a decimal point
			if (str.IndexOf('.') != -1)
			{
				// Split the value into a whole number and a part  number
				string[] split = str.Split('.');
				// If there are not exactly two items, something is wrong.
				// Do not attempt to split it.
				if (split.Length != 2)
					return str;
				// Get the length of the part number
				int len = split[1].Length;
				// Build up a string of "#" characters that represents the length
				string formatString = "";
				// One '#' per fractional digit, e.g. "3.14159" becomes "#####".
				for (int i = 0; i < len; i++)
				{
					formatString += "#";
				}
				// Now that we have a format string, remove pounds until we
				// can get something that will fit in the target width.
				for (; formatString.Length > 0; formatString = formatString.Remove(formatString.Length - 1, 1))
				{
					// Reinit the string
					str = value.ToString("#." + formatString);
					// Get the actual width we will need.
					SizeF width = Infragistics.UltraChart.Core.Util.Platform.GetStringSizePixels(str, font);
					// If this width is OK, return str
					if (width.Width <= targetWidth)
						return str;
				}
			}
			// If we got here, we were unable to get a shorter number, but we're supposed to return something. Return the string
			// representation of the value.
			str = value.ToString();
			// A value with no '.' ("1E+20" or a ',' culture), or one where no shortened form fits,
			// comes back in full even if it is too wide.
			return str;
		}
	}
}
