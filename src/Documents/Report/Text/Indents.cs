#region Using directives

using System.Runtime.InteropServices;

#endregion

namespace Infragistics.Documents.Report.Text
{
	/// <summary>
	/// Ident contains indentation parameters for paragraphs of text.
	/// </summary>
	[ ComVisible( true ) ]
	public class Indents
	{
		#region Private Members

		/// <summary>
		/// All indents default to zero.
		/// </summary>
		private float _first;
		private float _left;
		private float _right;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the Indents class.
		/// </summary>
		public Indents()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Indents class.
		/// </summary>
		/// <param name="value">Value for all indents.</param>
		public Indents( float value )
		{
			// Sets the first, left and right indents to the same value.
			_first = value;
			_left = value;
			_right = value;
		}

		/// <summary>
		/// Initializes a new instance of the Indents class.
		/// </summary>
		/// <param name="first">First indent for the fist line of a paragraph.</param>
		/// <param name="left">Left indent for text lines.</param>
		/// <param name="right">Right indent for text lines.</param>
		public Indents( float first, float left, float right )
		{
			_first = first;
			_left = left;
			_right = right;
		}

		#endregion Constructor

		#region First

		/// <summary>
		/// Gets or sets the first indent of a paragraph.
		/// </summary>
		public float First
		{
			get { return _first; }
			set { _first = value; }
		}

		#endregion First

		#region Left

		/// <summary>
		/// Gets or sets the left indent for text lines.
		/// </summary>
		public float Left
		{
			get { return _left; }
			set { _left = value; }
		}

		#endregion Left

		#region Right

		/// <summary>
		/// Gets or sets the right indent for text lines.
		/// </summary>
		public float Right
		{
			get { return _right; }
			set { _right = value; }
		}

		#endregion Right
	}
}
