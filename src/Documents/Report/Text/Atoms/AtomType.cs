using System;

namespace Infragistics.Documents.Report.Text.Atoms
{
	/// <summary>
	/// The kind of a piece of text content.
	/// </summary>
	internal enum AtomType
	{
		Char = 0,
		Image = 1,
		DateTime = 2,
		PageNumber = 3,
		MergeCode = 4,
		Leader = 5,
		Target = 6,
	}
}
