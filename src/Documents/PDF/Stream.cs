/*
 * Holds a PDF stream's content in memory and writes it compressed and, when the writer has an
 * encryptor, encrypted. Attach moves the bytes into a file buffer and Detach reads them back.
 * Write needs the content in memory, so an attached stream must be detached before writing. Write
 * releases the content, so each stream is written once.
 */
using System;
using System.Collections.Generic;

using Infragistics.Documents.PDF.Atoms;

using System.IO;
using Infragistics.Documents.Utils;

namespace Infragistics.Documents.PDF
{
	#region Stream class

	internal class Stream : Object
	{
		private MemoryStream				_content;
		private Atoms.Dictionary			_dictionary;

		private IMarker						_marker;

		/// <summary>
		/// Constructor.
		/// </summary>
		public Stream()
		{
			_content = new MemoryStream();
			_dictionary = new Atoms.Dictionary();
		}

		public MemoryStream Content
		{
			get { return _content; }
		}

		public Atoms.Dictionary Dictionary
		{
			get { return _dictionary; }
		}

		/// <summary>
		/// Runs only with a buffer and when not already attached: it writes a length prefix
		/// followed by the bytes, drops the memory copy and keeps the marker for Detach.
		/// </summary>
		public void Attach(FileBuffer fb)
		{
			if (fb != null && _marker == null)
			{
				IWriter writer = fb.GetWriter();

				byte[] bytes = _content.ToArray();
				writer.WriteInt(bytes.Length);
				writer.WriteBlock(bytes);
				_content = null;

				_marker = writer.Close();
			}
		}

		public void Detach()
		{
			if (_marker != null)
			{
				IReader reader = _marker.FileBuffer.GetReader(_marker);

				int count = reader.ReadInt();
				byte[] bytes = reader.ReadBlock(count);

				_content = new MemoryStream(bytes);
				_marker = null;
			}
		}

		/// <summary>
		/// Lets a caller pass a dictionary holding its own entries; this stream's entries are
		/// copied into it before Length and Filter are added.
		/// </summary>
		public void Write(Writer writer, Atoms.Dictionary dictionary)
		{
			// Dictionary
			foreach (Atoms.Dictionary.Entry entry in _dictionary)
				dictionary.Add(entry);

			// Content
			_content.Position = 0;
			// Compression comes before encryption, and Length is taken after both so it gives the
			// final byte count.
			_content = _document.Compressor.Deflate(_content);

			Encryptor encryptor = writer.Encryptor;

			if (encryptor != null)
			{
				_content.Position = 0;
				_content = Cipher.Encrypt(_content, encryptor.Key, encryptor.Document.Cipher);
			}

			dictionary.Add(new Atoms.Name("Length"), new Atoms.Long(_content.Length));
			dictionary.Add(new Atoms.Name("Filter"), new Atoms.Name("FlateDecode"));

			// Dictionary
			dictionary.Write(writer);
			writer.Write(Tokens.LineFeed);
			writer.Write("stream");
			writer.Write(Tokens.CarriageReturn);
			writer.Write(Tokens.LineFeed);
			writer.WriteUnchecked(_content.ToArray());
			writer.Write(Tokens.CarriageReturn);
			writer.Write(Tokens.LineFeed);
			writer.Write("endstream");
			_content = null;
		}

		/// <see cref="Object.Write(Writer)"></see>
		public override void Write(Writer writer)
		{
			// Object ID
			writer.Write(_id);
			writer.Write(" 0 obj");
			writer.Write(Tokens.LineFeed);

			// Stream
			Atoms.Dictionary dictionary = new Atoms.Dictionary();
			dictionary.WrapBound = 1;
			Write(writer, dictionary);
			writer.Write(Tokens.LineFeed);
			writer.Write("endobj");
			writer.Write(Tokens.LineFeed);
		}
	}

	#endregion Stream class
}
