using System;
using System.Collections.Generic;
using System.IO;
using Infragistics.Documents.PDF.Atoms;

namespace Infragistics.Documents.PDF
{
	/// <summary>
	/// An embedded file stream; the file specification pointing at it is written by EmbeddedFiles.
	/// </summary>
	internal class Attachment : Object
	{
		private int _index;
		private string _name;
		private string _mimeType;
		private string _description;
		private System.IO.Stream _content;

		public Attachment(int index, string name, string mimeType, string description, System.IO.Stream content)
		{
			_index = index;
			_name = name;
			_mimeType = mimeType;
			_description = description;
			_content = content;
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
			MemoryStream data = new MemoryStream();
			if (_content.CanSeek)
				_content.Position = 0;
			_content.CopyTo(data);
			int size = (int)data.Length;
			data.Position = 0;
			MemoryStream packed = _document.Compressor.Deflate(data);

			writer.Write(_id);
			writer.Write(" 0 obj");
			writer.Write(Tokens.LineFeed);

			Atoms.Dictionary dictionary = new Atoms.Dictionary();
			dictionary.Add(new Name("Type"), new Name("EmbeddedFile"));
			if (!string.IsNullOrEmpty(_mimeType))
				dictionary.Add(new Name("Subtype"), new Name(_mimeType));
			Atoms.Dictionary parameters = new Atoms.Dictionary();
			parameters.Add(new Name("Size"), new Integer(size));
			dictionary.Add(new Name("Params"), parameters);
			dictionary.Add(new Name("Length"), new Long(packed.Length));
			dictionary.Add(new Name("Filter"), new Name("FlateDecode"));
			dictionary.Write(writer);
			writer.Write(Tokens.LineFeed);
			writer.Write("stream");
			writer.Write(Tokens.CarriageReturn);
			writer.Write(Tokens.LineFeed);
			writer.WriteUnchecked(packed.ToArray());
			writer.Write(Tokens.CarriageReturn);
			writer.Write(Tokens.LineFeed);
			writer.Write("endstream");
			writer.Write(Tokens.LineFeed);
			writer.Write("endobj");
			writer.Write(Tokens.LineFeed);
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

		public override void AddNotify()
		{
			foreach (Attachment attachment in _attachments)
				_document.Add(attachment);
		}

		public override void Write(Writer writer)
		{
			List<Attachment> sorted = new List<Attachment>(_attachments);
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
