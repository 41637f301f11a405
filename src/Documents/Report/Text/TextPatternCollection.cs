using System.Collections.Generic;

namespace Infragistics.Documents.Report.Text
{
	/// <summary>
	/// List of text patterns, kept in insertion order with no validation.
	/// </summary>
	internal class TextPatternCollection : List<TextPattern>
	{
		public TextPatternCollection()
		{}
	}
}
