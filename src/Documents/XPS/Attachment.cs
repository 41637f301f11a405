/*
 * Holds the name, MIME type and content stream of one attachment; AttachmentCollection is a plain
 * list of them.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Infragistics.Documents.XPS
{
	/// <summary>
	/// A file stored in the XPS package under Documents/1/Attachments.
	/// </summary>
	internal class Attachment
	{
		private string _name;
		private string _mimeType;
		/// <summary>
		/// The stream reference is kept as given, not copied, and its position is not reset here.
		/// </summary>
		private Stream _content;

		public Attachment(string name, string mimeType, Stream content)
		{
			_name = name;
			_mimeType = mimeType;
			_content = content;
		}

		public Stream Content
		{
			get { return _content; }
		}

		public string MimeType
		{
			get { return _mimeType; }
		}

		public string Name
		{
			get { return _name; }
		}
	}

	internal class AttachmentCollection : List<Attachment>
	{
	}
}
