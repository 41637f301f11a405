/*
 * Abstract base for frames: units that also carry indents and an alignment fixed at construction,
 * plus a settable vertical position Y. It returns Frame as its UnitType, and CharFrame and
 * ImageFrame add their own FrameType through IFrame.
 */
using System;


namespace Infragistics.Documents.Report.Text.Blocks
{
	abstract class Frame : Unit
	{
		#region Protected Members

		protected Infragistics.Documents.Report.Indents _indents;
		protected FrameAlignment _alignment;
		protected float _y;

		#endregion

		#region Ctor

		public Frame( Style style, Hyperlink hyperlink, Infragistics.Documents.Report.Indents indents,
			FrameAlignment alignment )
			:
			base( style, hyperlink )
		{
			_indents = indents;
			_alignment = alignment;
		}

		#endregion

		#region Public Properties

		#region Alignment

		public FrameAlignment Alignment
		{
			get { return _alignment; }
		}

		#endregion

		#region Indents

		public Infragistics.Documents.Report.Indents Indents
		{
			get { return _indents; }
		}

		#endregion

		#region Type

		public override UnitType Type
		{
			get { return UnitType.Frame; }
		}

		#endregion

		#region Y

		/// <summary>
		/// Starts at 0 until a caller sets it.
		/// </summary>
		public float Y
		{
			get { return _y; }
			set { _y = value; }
		}

		#endregion

		#endregion
	}
}
