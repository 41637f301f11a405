/*
 * Frame that holds one character with its style, hyperlink and indents, always left-aligned;
 * through IFrame it reports FrameType.Char, while its UnitType stays Frame from the base.
 */
using System;


namespace Infragistics.Documents.Report.Text.Blocks
{
	class CharFrame : Frame, IFrame
	{
		#region Private Members

		private char _value;

		#endregion

		#region Ctor

		public CharFrame( Style style, Hyperlink hyperlink, char value,
			Infragistics.Documents.Report.Indents indents )
			:
			base( style, hyperlink, indents, FrameAlignment.Left )
		{
			_value = value;
		}

		#endregion

		#region IFrame

		#region Type

		FrameType IFrame.Type
		{
			get { return FrameType.Char; }
		}

		#endregion

		#endregion

		#region Value

		public char Value
		{
			get { return _value; }
		}

		#endregion
	}
}
