/*
 * Builds the XML text of one package part in a caller-supplied MemoryStream, through a UTF-8
 * StreamWriter. A stack of open element names and a flag for a start tag still awaiting its '>'
 * let StartElement, SetAttribute and EndElement write tags as they go. Any content, comment or
 * child element first closes the pending tag, so attributes have to be set right after
 * StartElement. The StreamWriter buffers, so Flush must run before Stream is read; EndDocument
 * closes every element still open.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Utils;

namespace Infragistics.Documents.XPS
{
	/// <summary>
	/// Writes one XML part of the package, element by element: attributes follow StartElement
	/// until content or a child starts; an element without content is closed with "/>".
	/// </summary>
	internal class Writer
	{
		private MemoryStream _stream;
		private StreamWriter _writer;
		/// <summary>
		/// Names of the open elements, innermost on top, so EndElement knows which closing tag to
		/// write.
		/// </summary>
		private Stack<string> _elements;
		/// <summary>
		/// True between StartElement and the first content, comment or child; while true,
		/// attributes may still be added.
		/// </summary>
		private bool _tagOpen;

		public Writer(MemoryStream stream)
		{
			if (stream == null)
				throw new ArgumentNullException("stream");
			_stream = stream;
			// UTF8Encoding(false) writes no byte order mark, so the part begins straight with the
			// declaration StartDocument writes.
			_writer = new StreamWriter(stream, new UTF8Encoding(false));
			_elements = new Stack<string>();
		}

		public MemoryStream Stream
		{
			get { return _stream; }
		}

		public void StartDocument()
		{
			_writer.Write("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
		}

		public void EndDocument()
		{
			while (_elements.Count > 0)
				EndElement();
		}

		public void StartElement(string name)
		{
			CloseTag();
			_writer.Write('<');
			_writer.Write(name);
			_elements.Push(name);
			_tagOpen = true;
		}

		public void EndElement()
		{
			// An EndElement with nothing open is ignored.
			if (_elements.Count == 0)
				return;
			string name = _elements.Pop();
			// If nothing followed the start tag, the element is written self-closed, e.g. <Canvas
			// Name="a"/>.
			if (_tagOpen)
			{
				_writer.Write("/>");
				_tagOpen = false;
			}
			else
			{
				_writer.Write("</");
				_writer.Write(name);
				_writer.Write('>');
			}
		}

		public void SetAttribute(string name, string value)
		{
			// An attribute set after content or a child is dropped without notice, and a null
			// value leaves the attribute out.
			if (!_tagOpen || value == null)
				return;
			_writer.Write(' ');
			_writer.Write(name);
			_writer.Write("=\"");
			_writer.Write(Escape(value, true));
			_writer.Write('"');
		}

		public void SetAttribute(string name, int value)
		{
			SetAttribute(name, value.ToString(CultureInfo.InvariantCulture));
		}

		public void SetAttribute(string name, float value)
		{
			SetAttribute(name, Converter.ToString(value, 3));
		}

		public void SetAttribute(string name, Matrix matrix)
		{
			SetAttribute(name, Converter.ToString(matrix));
		}

		public void WriteContent(string text)
		{
			CloseTag();
			_writer.Write(Escape(text ?? string.Empty, false));
		}

		/// <summary>
		/// Writes a date in the W3CDTF form the core properties use (UTC, to the second).
		/// </summary>
		public void WriteContent(DateTime value)
		{
			// Local times are converted to UTC and fractions of a second are dropped.
			WriteContent(value.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture));
		}

		public void WriteComment(string text)
		{
			CloseTag();
			_writer.Write("<!--");
			// XML forbids "--" inside a comment, so "a--b" is written as "a- -b".
			_writer.Write((text ?? string.Empty).Replace("--", "- -"));
			_writer.Write("-->");
		}

		public void Flush()
		{
			_writer.Flush();
		}

		private void CloseTag()
		{
			if (_tagOpen)
			{
				_writer.Write('>');
				_tagOpen = false;
			}
		}

		/// <summary>
		/// Quotes are escaped only in attribute values. Control characters below 0x20 other than
		/// tab, LF and CR are replaced by spaces, since XML 1.0 does not allow them.
		/// </summary>
		private static string Escape(string text, bool attribute)
		{
			StringBuilder result = new StringBuilder(text.Length);
			foreach (char ch in text)
			{
				switch (ch)
				{
					case '&': result.Append("&amp;"); break;
					case '<': result.Append("&lt;"); break;
					case '>': result.Append("&gt;"); break;
					case '"':
						if (attribute)
							result.Append("&quot;");
						else
							result.Append(ch);
						break;
					default:
						if (ch < 0x20 && ch != '\t' && ch != '\n' && ch != '\r')
							result.Append(' ');
						else
							result.Append(ch);
						break;
				}
			}
			return result.ToString();
		}
	}
}
