/*
 * Layout unit for an inline image, holding the image, its Report indents and its alignment, always
 * with Text.DefaultStyle. Unlike the atom of the same name, it keeps no size, and Type reports
 * UnitType.Image.
 */
using System;


using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report;

namespace Infragistics.Documents.Report.Text.Blocks
{
	#region Image Class

	internal class Image : Unit
	{
		#region Fields

		private Infragistics.Documents.Graphics.Image _value;
		private Infragistics.Documents.Report.Indents _indents;
		private ImageAlignment _alignment;

		#endregion Fields

		#region Constructor

		/// <summary>
		/// Hyperlink comes first here, unlike in the atom constructor where it is last. All values
		/// are stored without checks.
		/// </summary>
		public Image( Hyperlink hyperlink, Infragistics.Documents.Graphics.Image value, Infragistics.Documents.Report.Indents indents, ImageAlignment alignment )
			: base( Text.DefaultStyle, hyperlink )
		{
			_value = value;
			_indents = indents;
			_alignment = alignment;
		}

		#endregion Constructor

		#region Type

		public override UnitType Type
		{
			get { return UnitType.Image; }
		}

		#endregion Type

		#region Alignment

		public ImageAlignment Alignment
		{
			get { return _alignment; }
		}

		#endregion Alignment

		#region Indents

		public Infragistics.Documents.Report.Indents Indents
		{
			get { return _indents; }
		}

		#endregion Indents

		#region Value

		public Infragistics.Documents.Graphics.Image Value
		{
			get { return _value; }
		}

		#endregion Value
	} 

	#endregion Image Class
}
