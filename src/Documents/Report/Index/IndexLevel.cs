/*
 * Holds the formatting for one index nesting level. Item.Measure reads the Style font and the
 * Indents to size each entry and set its paddings. Null assignments throw.
 */
using System;
using Infragistics.Documents.Report.Text;

namespace Infragistics.Documents.Report.Index
{
	internal class IndexLevel : IIndexLevel
	{
		Style _style;
		Indents _indents;

		public IndexLevel() 
		{
			_style = Text.Text.DefaultStyle.Clone();
			_indents = new Indents();
		}

		#region ILevel Members
		public Indents Indents
		{
			get { return _indents; }
			set
			{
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
