#region Using directives

using System;
using System.Runtime.InteropServices;

#endregion

namespace Infragistics.Documents.Report.Text
{
	/// <summary>
	/// Defines the mechanism for rendering of editor's text lines numbering.
	/// </summary>
	[ ComVisible( true ) ]
	public class TextLineNumbering
	{
		#region Private Members

		private Style _style;
		private int _first;
		private float _offsetX;
		private float _offsetY;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the TextLineNumbering class.
		/// </summary>
		public TextLineNumbering()
		{
			// Numbering starts at 1 with the shared default style, and both offsets are zero.
			_style = Text.DefaultStyle;
			_first = 1;
		}

		#endregion Constructor

		#region First

		/// <summary>
		/// Gets or sets the number to start from.
		/// </summary>
		public int First
		{
			get { return _first; }
			// Any value is accepted, including zero or negative numbers.
			set { _first = value; }
		}

		#endregion First

		#region OffsetX

		/// <summary>
		/// Gets or sets horizontal offset of the right border of the line number string relative to the text box area.
		/// </summary>
		public float OffsetX
		{
			get { return _offsetX; }
			set { _offsetX = value; }
		}

		#endregion OffsetX

		#region OffsetY

		/// <summary>
		/// Gets or sets vertical offset of the bottom border of the line number string relative to the first visible editor's line.
		/// </summary>
		public float OffsetY
		{
			get { return _offsetY; }
			set { _offsetY = value; }
		}

		#endregion OffsetY

		#region Style

		/// <summary>
		/// Gets or sets an instance of the Style class. May not be null.
		/// </summary>
		public Style Style
		{
			get { return _style; }
			set
			{
				// A null style is rejected, so the style is never null.
				if ( value == null )
					throw new ArgumentNullException();

				_style = value;
			}
		}

		#endregion Style
	}
}
