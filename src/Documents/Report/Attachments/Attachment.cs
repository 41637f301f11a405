using System;
using System.Collections.Generic;
using System.IO;

namespace Infragistics.Documents.Report.Attachments
{
	/// <summary>
	/// A file attached to the report: its name, MIME type, description and content, handed on to
	/// the PDF or XPS document when the report is published.
	/// </summary>
	internal class Attachment
	{
		private string _name;
		private string _mimeType;
		private string _description;
		private Stream _content;

		public Attachment(string name, string mimeType, string description, Stream content)
		{
			_name = name;
			_mimeType = mimeType;
			_description = description;
			_content = content;
		}

		public Stream Content
		{
			get { return _content; }
		}

		public string Description
		{
			get { return _description; }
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

	/// <summary>
	/// The report's attachments in the order they were added.
	/// </summary>
	internal class AttachmentCollection : List<Attachment>
	{
	}
}
