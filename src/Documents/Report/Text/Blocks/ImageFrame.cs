/*
 * Frame that holds an image with the given hyperlink, indents and alignment, always using the
 * default text style; through IFrame it reports FrameType.Image.
 */
using System;

using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.Text.Blocks
{
	class ImageFrame : Frame, IFrame
	{
		#region Private Members

		private Infragistics.Documents.Graphics.Image _value;

		#endregion

		#region Ctor

		public ImageFrame( Hyperlink hyperlink, Infragistics.Documents.Graphics.Image value,
			Infragistics.Documents.Report.Indents indents, FrameAlignment alignment )
			:
			base( Text.DefaultStyle, hyperlink, indents, alignment )
		{
			_value = value;
		}

		#endregion

		#region IFrame

		#region Type

		FrameType IFrame.Type
		{
			get { return FrameType.Image; }
		}

		#endregion

		#endregion

		#region Value

		/// <summary>
		/// Returns the image passed to the constructor.
		/// </summary>
		public Infragistics.Documents.Graphics.Image Value
		{
			get { return _value; }
		}

		#endregion
	}
}
