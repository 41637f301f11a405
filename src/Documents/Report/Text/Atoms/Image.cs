/*
 * Atom that places a graphics image inline with text, storing its target size, its offsets from
 * the image rectangle and its alignment. Its style is always Text.DefaultStyle, so only the
 * hyperlink comes from the caller, and Type reports AtomType.Image.
 */
using System;

using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report;


namespace Infragistics.Documents.Report.Text.Atoms
{
	#region Image Class

	internal class Image : Atom
	{
		#region Fields

		private Infragistics.Documents.Graphics.Image _value;
		private Size _size;
		/// <summary>
		/// This is the Report Indents type, not the Indents class in the Text namespace.
		/// </summary>
		private Infragistics.Documents.Report.Indents _indents;
		private ImageAlignment _alignment;

		#endregion Fields

		#region Constructor

		/// <summary>
		/// All four values are stored exactly as given, and none is checked for null here.
		/// </summary>
		public Image( Infragistics.Documents.Graphics.Image value, Size size, Infragistics.Documents.Report.Indents indents, ImageAlignment alignment, Hyperlink hyperlink )
			: base( Text.DefaultStyle, hyperlink )
		{
			_value = value;
			_size = size;
			_indents = indents;
			_alignment = alignment;
		}

		#endregion Constructor

		#region Alignment

		public ImageAlignment Alignment
		{
			get { return _alignment; }
		}

		#endregion Alignment

		#region Indents

		/// <summary>
		/// Offsets from image rectangle.
		/// </summary>
		public Infragistics.Documents.Report.Indents Indents
		{
			get { return _indents; }
		}

		#endregion Indents

		#region Size

		public Size Size
		{
			get { return _size; }
		}

		#endregion Size

		#region Value

		public Infragistics.Documents.Graphics.Image Value
		{
			get { return _value; }
		}

		#endregion Value

		#region Type

		public override AtomType Type
		{
			get { return AtomType.Image; }
		}

		#endregion Type
	} 

	#endregion Image Class
}
