/*
 * Holds the formatting used for alphabet marker headings in an index. It starts from the default
 * text style, centered alignment and new indents, and rejects null for the style and the indents.
 */
using System;
using Infragistics.Documents.Report.Text;

namespace Infragistics.Documents.Report.Index
{
	internal class Alphabet : IAlphabet
	{
		Style _style;
		AlphabetAlignment _alignment;
		Indents _indents;

		public Alphabet() 
		{
			_style = Text.Text.DefaultStyle.Clone();
			_alignment = AlphabetAlignment.Center;
			_indents = new Indents();
		}

		#region IAlphabet Members
		public AlphabetAlignment Alignment 
		{
			get { return _alignment; }
			set { _alignment = value; }
		}

		public Indents Indents
		{
			get { return _indents; }
			set 
			{
				// Null is refused here, so any code that reads Indents can use it without a null
				// check.
				if (value == null) 
					throw new ArgumentNullException();

				_indents = value;
			}
		}

		public Style Style 
		{
			get { return _style; }
			set 
			{ 
				if (value == null)
					throw new ArgumentNullException();

				_style = value; 
			}
		}
		#endregion

	}
}
