#region Using directives

using System;
using System.Runtime.InteropServices;

#endregion

namespace Infragistics.Documents.Report.Text
{
	/// <summary>
	/// Defines the style and indentation of the first letter of a paragraph.
	/// </summary>
	[ ComVisible( true ) ]
	public class FirstLetter
	{
		#region Private Members

		private Style _style;
		private Infragistics.Documents.Report.Indents _indents;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes the new instance fo the FirstLetter class.
		/// </summary>
		public FirstLetter()
		{
			// Starts with the shared default style and zero indents; both properties reject null
			// afterwards.
			_style = Text.DefaultStyle;
			_indents = new Infragistics.Documents.Report.Indents();
		}

		#endregion Constructor

		#region Indents

		/// <summary>
		/// Gets or sets an instance of the Indents class. May not be null.
		/// </summary>
		public Infragistics.Documents.Report.Indents Indents
		{
			get { return _indents; }
			set
			{
				if ( value == null )
					throw new ArgumentNullException();

				_indents = value;
			}
		}

		#endregion Indents

		#region Style

		/// <summary>
		/// Gets or sets an instance of the Style class. May not be null.
		/// </summary>
		public Style Style
		{
			get { return _style; }
			set
			{
				if ( value == null )
					throw new ArgumentNullException();

				_style = value;
			}
		}

		#endregion Style
	}
}
