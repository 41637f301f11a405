using System;

namespace Infragistics.Documents.PDF
{
	/// <summary>
	/// Base of the indirect objects: keeps the owning document and the object number.
	/// </summary>
	internal class Object : IObject
	{
		protected PdfDocument _document;
		protected int _id;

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

		public virtual void AddNotify()
		{
		}

		public virtual void Write(Writer writer)
		{
		}
	}
}
