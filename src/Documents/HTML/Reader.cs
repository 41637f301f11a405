/*
 * Reader turns HTML text from a TextReader into a stream of tokens, one per call to Next, which
 * returns null at the end. Next peeks the first character to choose between a run of white space,
 * a run of content and a tag. A tag's text is read up to its unquoted '>', then split by ReadName
 * and ReadAttributes. Content text and attribute values pass through Decode. StartTag looks up
 * attributes without regard to case, and its int and Color forms fall back to the caller's default
 * when a value is missing or does not parse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.HTML
{
	/// <summary>
	/// What a piece of HTML text is.
	/// </summary>
	internal enum ElementType
	{
		Content = 0,
		WhiteSpace = 1,
		StartTag = 2,
		EndTag = 3,
	}

	/// <summary>
	/// One token of HTML text.
	/// </summary>
	internal abstract class Element
	{
		/// <summary>
		/// Lets callers switch on the token kind instead of testing the runtime type.
		/// </summary>
		public abstract ElementType Type { get; }
	}

	/// <summary>
	/// A run of text without white space, with character references decoded.
	/// </summary>
	internal class Content : Element
	{
		private string _text;

		public Content(string text)
		{
			_text = text;
		}

		public string Text
		{
			get { return _text; }
		}

		public override ElementType Type
		{
			get { return ElementType.Content; }
		}
	}

	/// <summary>
	/// A run of white space.
	/// </summary>
	internal class WhiteSpace : Element
	{
		public override ElementType Type
		{
			get { return ElementType.WhiteSpace; }
		}
	}

	/// <summary>
	/// An opening tag with its attributes (names compared without case).
	/// </summary>
	internal class StartTag : Element
	{
		private string _name;
		private Dictionary<string, string> _attributes;

		public StartTag(string name, Dictionary<string, string> attributes)
		{
			_name = name;
			_attributes = attributes;
		}

		public string Name
		{
			get { return _name; }
		}

		public override ElementType Type
		{
			get { return ElementType.StartTag; }
		}

		public string GetAttribute(string name, string defaultValue)
		{
			string value;
			return _attributes.TryGetValue(name, out value) ? value : defaultValue;
		}

		public int GetAttribute(string name, int defaultValue)
		{
			string value = GetAttribute(name, null);
			int result;
			// TrimEnd drops any trailing run of x or p letters, so "10px" parses as 10, while
			// "10pt" or "1.5" fails and yields the default.
			if (value != null && int.TryParse(value.Trim().TrimEnd('x', 'p', 'X', 'P'), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out result))
				return result;
			return defaultValue;
		}

	}

	/// <summary>
	/// Colour attributes of a start tag (an extension, so GetAttribute(name, null) still means
	/// the string form).
	/// </summary>
	internal static class StartTagColors
	{
		public static Color GetAttribute(this StartTag tag, string name, Color defaultValue)
		{
			string value = tag.GetAttribute(name, null);
			if (value == null)
				return defaultValue;
			try
			{
				// Both a null result from Color.Parse and a FormatException fall back to the
				// default.
				return Color.Parse(value.Trim()) ?? defaultValue;
			}
			catch (FormatException)
			{
				return defaultValue;
			}
		}
	}

	/// <summary>
	/// A closing tag.
	/// </summary>
	internal class EndTag : Element
	{
		private string _name;

		public EndTag(string name)
		{
			_name = name;
		}

		public string Name
		{
			get { return _name; }
		}

		public override ElementType Type
		{
			get { return ElementType.EndTag; }
		}
	}

	/// <summary>
	/// Splits HTML text into content, white space, start and end tags. Comments, declarations and
	/// processing instructions are skipped; an unclosed tag ends the input.
	/// </summary>
	internal class Reader
	{
		private TextReader _reader;

		public Reader(TextReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");
			_reader = reader;
		}

		/// <summary>
		/// The next token, or null at the end of the text.
		/// </summary>
		public Element Next()
		{
			while (true)
			{
				int ch = _reader.Peek();
				if (ch < 0)
					return null;

				if (char.IsWhiteSpace((char)ch))
				{
					while (_reader.Peek() >= 0 && char.IsWhiteSpace((char)_reader.Peek()))
						_reader.Read();
					return new WhiteSpace();
				}

				if (ch != '<')
				{
					StringBuilder text = new StringBuilder();
					// Content stops at '<' or white space, so "a&amp;b c" gives Content "a&b",
					// then WhiteSpace, then Content "c".
					while (_reader.Peek() >= 0 && _reader.Peek() != '<' && !char.IsWhiteSpace((char)_reader.Peek()))
						text.Append((char)_reader.Read());
					return new Content(Decode(text.ToString()));
				}

				// Consumes the '<' so the loop below reads only the tag body.
				_reader.Read();
				StringBuilder tag = new StringBuilder();
				int next;
				char quote = '\0';
				// Quote tracking keeps a '>' inside a quoted value from ending the tag; the quotes
				// stay in the body for ReadAttributes. For <a title="x>y">, the body is: a
				// title="x>y".
				while ((next = _reader.Read()) >= 0)
				{
					if (quote != '\0')
					{
						if (next == quote)
							quote = '\0';
					}
					else if (next == '"' || next == '\'')
						quote = (char)next;
					else if (next == '>')
						break;
					tag.Append((char)next);
				}
				// An unclosed tag ends the token stream, and its partial text is dropped.
				if (next < 0)
					return null;

				string body = tag.ToString();
				if (body.StartsWith("!") || body.StartsWith("?"))
					continue;
				// The end tag's name starts after the '/'; next only receives the unused end
				// position.
				if (body.StartsWith("/"))
					return new EndTag(ReadName(body, 1, out next));

				int position;
				string name = ReadName(body, 0, out position);
				// A tag with no name, such as "<>", is skipped and reading goes on.
				if (name.Length == 0)
					continue;
				return new StartTag(name, ReadAttributes(body, position));
			}
		}

		/// <summary>
		/// Leading white space is skipped, and the name stops at white space or '/', so "br/" gives
		/// "br" with end at the '/'.
		/// </summary>
		private static string ReadName(string body, int start, out int end)
		{
			int i = start;
			while (i < body.Length && char.IsWhiteSpace(body[i]))
				i++;
			int begin = i;
			while (i < body.Length && !char.IsWhiteSpace(body[i]) && body[i] != '/')
				i++;
			end = i;
			return body.Substring(begin, i - begin);
		}

		private static Dictionary<string, string> ReadAttributes(string body, int i)
		{
			Dictionary<string, string> attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			while (i < body.Length)
			{
				// Skipping '/' lets a self-closing slash pass without becoming an attribute name.
				while (i < body.Length && (char.IsWhiteSpace(body[i]) || body[i] == '/'))
					i++;
				int begin = i;
				while (i < body.Length && !char.IsWhiteSpace(body[i]) && body[i] != '=' && body[i] != '/')
					i++;
				string name = body.Substring(begin, i - begin);
				while (i < body.Length && char.IsWhiteSpace(body[i]))
					i++;
				// An attribute without '=', such as "checked", gets the empty string.
				string value = string.Empty;
				if (i < body.Length && body[i] == '=')
				{
					i++;
					while (i < body.Length && char.IsWhiteSpace(body[i]))
						i++;
					if (i < body.Length && (body[i] == '"' || body[i] == '\''))
					{
						char quote = body[i++];
						int valueBegin = i;
						while (i < body.Length && body[i] != quote)
							i++;
						value = body.Substring(valueBegin, i - valueBegin);
						// Steps past the closing quote; if the quote is missing, i passes the end
						// and the outer loop stops.
						i++;
					}
					else
					{
						int valueBegin = i;
						while (i < body.Length && !char.IsWhiteSpace(body[i]))
							i++;
						value = body.Substring(valueBegin, i - valueBegin);
					}
				}
				// The first occurrence of a name wins and later duplicates are ignored; an empty
				// name, as from a stray '=', is dropped.
				if (name.Length > 0 && !attributes.ContainsKey(name))
					attributes.Add(name, Decode(value));
			}
			return attributes;
		}

		/// <summary>
		/// Decodes character references: the named ones XML knows plus nbsp, and numeric ones.
		/// </summary>
		private static string Decode(string text)
		{
			// Text without '&' is returned unchanged, with no copy.
			if (text.IndexOf('&') < 0)
				return text;
			StringBuilder result = new StringBuilder(text.Length);
			int i = 0;
			while (i < text.Length)
			{
				int semicolon = text[i] == '&' ? text.IndexOf(';', i) : -1;
				// Only references of at most 9 characters between '&' and ';' are tried; for
				// "&amp;", semicolon - i is 4.
				if (semicolon > i && semicolon - i <= 10)
				{
					string entity = text.Substring(i + 1, semicolon - i - 1);
					string decoded = null;
					// Named references match without case, so "&AMP;" also decodes to "&".
					switch (entity.ToLowerInvariant())
					{
						case "amp": decoded = "&"; break;
						case "lt": decoded = "<"; break;
						case "gt": decoded = ">"; break;
						case "quot": decoded = "\""; break;
						case "apos": decoded = "'"; break;
						case "nbsp": decoded = "\u00A0"; break;
						default:
							int code;
							// "&#x41;" and "&#65;" both give "A"; a number outside the Unicode
							// range makes ConvertFromUtf32 throw.
							if (entity.StartsWith("#x", StringComparison.OrdinalIgnoreCase) && int.TryParse(entity.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out code))
								decoded = char.ConvertFromUtf32(code);
							else if (entity.StartsWith("#") && int.TryParse(entity.Substring(1), out code))
								decoded = char.ConvertFromUtf32(code);
							break;
					}
					if (decoded != null)
					{
						result.Append(decoded);
						i = semicolon + 1;
						continue;
					}
				}
				// An unrecognised reference is kept as written: only the '&' is copied, and
				// scanning resumes at the next character.
				result.Append(text[i++]);
			}
			return result.ToString();
		}
	}
}
