using System;

namespace Infragistics.Documents.PDF
{
	/// <summary>
	/// An indirect object of a PDF file: it gets its Id when added to the document and writes
	/// itself as "Id 0 obj ... endobj".
	/// </summary>
	internal interface IObject
	{
		PdfDocument Document { get; set; }
		int Id { get; set; }

		/// <summary>
		/// Called right after the object was added, so it can add the objects it owns.
		/// </summary>
		void AddNotify();

		void Write(Writer writer);
	}

	/// <summary>
	/// A direct PDF value (name, number, string, array, dictionary or reference).
	/// </summary>
	internal interface IAtom
	{
		void Write(Writer writer);
	}
}
