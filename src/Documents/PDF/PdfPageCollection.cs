/*
 * Acts as the Pages tree node, with the list of pages itself written as a PDF object. It
 * implements IObject and IAtom directly because it derives from List rather than Object. Write
 * emits Type Pages, a Kids array of references in list order and a Count equal to the number of
 * pages. Each page names this object as its Parent.
 */
using System;
using System.Collections.Generic;

using Infragistics.Documents.PDF.Atoms;

namespace Infragistics.Documents.PDF
{
	#region PdfPageCollection class

	internal class PdfPageCollection : System.Collections.Generic.List<PdfPage>, IObject, IAtom
	{
		private PdfDocument				_document;			// reference to the parent document
		private int						_id;				// object ID

		#region IObject Member

		public PdfDocument Document
		{
			get { return _document; }
			set { _document = value; }
		}

		public int Id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Nothing else needs registering when this object is added to the document.
		/// </summary>
		public void AddNotify() { }

		#endregion IObject Member

		public void Write(Writer writer)
		{
			// Object ID
			writer.Write(_id);
			writer.Write(" 0 obj");
			writer.Write(Tokens.LineFeed);

			// Dictionary
			Infragistics.Documents.PDF.Atoms.Dictionary dictionary = new Infragistics.Documents.PDF.Atoms.Dictionary();
			dictionary.WrapBound = 1;

			dictionary.Add(new Infragistics.Documents.PDF.Atoms.Name("Type"), new Infragistics.Documents.PDF.Atoms.Name("Pages"));

			Infragistics.Documents.PDF.Atoms.Array array = new Infragistics.Documents.PDF.Atoms.Array();
			array.WrapBound = 16;

			foreach (PdfPage page in this)
				array.Add(new Infragistics.Documents.PDF.Atoms.Reference(page));

			dictionary.Add(new Infragistics.Documents.PDF.Atoms.Name("Kids"), array);

			dictionary.Add(new Infragistics.Documents.PDF.Atoms.Name("Count"), new Infragistics.Documents.PDF.Atoms.Integer(this.Count));

			// Dictionary
			dictionary.Write(writer);
			writer.Write(Tokens.LineFeed);
			writer.Write("endobj");
			writer.Write(Tokens.LineFeed);
		}
	}

	#endregion PdfPageCollection class
}
