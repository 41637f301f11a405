/*
 * Writes file attachments into the PDF. Each Attachment is a stream object holding a copy of its
 * source content. EmbeddedFiles first adds every attachment to the document so each has an object
 * number, then writes a name tree in which each attachment name is paired with a file
 * specification pointing at that attachment's stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Infragistics.Documents.PDF.Atoms;

namespace Infragistics.Documents.PDF
{
	/// <summary>
	/// An embedded file stream; the file specification pointing at it is written by EmbeddedFiles.
	/// </summary>
	internal class Attachment : Stream
	{
		private string _name;
		private string _mimeType;
		private string _description;
		private System.IO.Stream _source;

		public Attachment(int index, string name, string mimeType, string description, System.IO.Stream content)
		{
			_name = name;
			_mimeType = mimeType;
			_description = description;
			_source = content;
		}

		public string Description
		{
			get { return _description; }
		}

		public string Name
		{
			get { return _name; }
		}

		public override void Write(Writer writer)
		{
			// A seekable source is rewound so its whole content is copied even if it was read
			// before; a non-seekable source is copied from its current position.
			if (_source.CanSeek)
				_source.Position = 0;
			_source.CopyTo(Content);

			Dictionary.Add(new Name("Type"), new Name("EmbeddedFile"));
			if (!string.IsNullOrEmpty(_mimeType))
				Dictionary.Add(new Name("Subtype"), new Name(_mimeType));
			Atoms.Dictionary parameters = new Atoms.Dictionary();
			// Size is taken after the copy, so it counts the bytes actually read from the source.
			parameters.Add(new Name("Size"), new Integer((int)Content.Length));
			Dictionary.Add(new Name("Params"), parameters);
			base.Write(writer);
		}
	}

	internal class AttachmentCollection : List<Attachment>
	{
	}

	/// <summary>
	/// The EmbeddedFiles name tree: one file specification per attachment, in name order.
	/// </summary>
	internal class EmbeddedFiles : Object
	{
		private AttachmentCollection _attachments;

		public EmbeddedFiles(AttachmentCollection attachments)
		{
			_attachments = attachments;
		}

		/// <summary>
		/// Runs after this object is added; adding the attachments here gives each one the object
		/// number that the Reference in Write needs.
		/// </summary>
		public override void AddNotify()
		{
			foreach (Attachment attachment in _attachments)
				_document.Add(attachment);
		}

		public override void Write(Writer writer)
		{
			List<Attachment> sorted = new List<Attachment>(_attachments);
			// Name tree keys must be in sorted order; ordinal comparison orders by UTF-16 code
			// units, so "B" sorts before "a".
			sorted.Sort(delegate(Attachment a, Attachment b) { return string.CompareOrdinal(a.Name, b.Name); });

			Atoms.Array names = new Atoms.Array();
			names.WrapBound = 2;
			foreach (Attachment attachment in sorted)
			{
				Atoms.Dictionary ef = new Atoms.Dictionary();
				ef.Add(new Name("F"), new Reference(attachment));
				Atoms.Dictionary spec = new Atoms.Dictionary();
				spec.Add(new Name("Type"), new Name("Filespec"));
				spec.Add(new Name("F"), new Atoms.String(attachment.Name));
				if (attachment.Description != null)
					spec.Add(new Name("Desc"), new Atoms.String(attachment.Description));
				spec.Add(new Name("EF"), ef);
				names.Add(new Atoms.String(attachment.Name));
				names.Add(spec);
			}

			writer.Write(_id);
			writer.Write(" 0 obj");
			writer.Write(Tokens.LineFeed);
			Atoms.Dictionary dictionary = new Atoms.Dictionary();
			dictionary.Add(new Name("Names"), names);
			dictionary.Write(writer);
			writer.Write(Tokens.LineFeed);
			writer.Write("endobj");
			writer.Write(Tokens.LineFeed);
		}
	}
}
