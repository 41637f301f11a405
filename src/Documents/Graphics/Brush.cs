/*
 * Abstract brushes for document graphics, each able to report its BrushType and clone itself.
 * DirectBrush can map to a System.Drawing brush; IndirectBrush yields a DirectBrush once SetBounds
 * supplies a rectangle.
 */
using System;
using System.Runtime.InteropServices;

namespace Infragistics.Documents.Graphics
{
	[ComVisible(true)]
	public abstract class Brush : SealableBase
	{
		#region Type

		public abstract BrushType Type
		{
			get;
		}

		#endregion Type

		#region Clone

		public abstract Brush Clone();

		#endregion Clone

		#region ToNative (Internal Abstract)

		internal abstract System.Drawing.Brush ToNative();

		#endregion ToNative (Internal Abstract)
	}

	[ComVisible(true)]
	public abstract class DirectBrush : Brush
	{
	}

	[ComVisible(true)]
	public abstract class IndirectBrush : Brush
	{
		#region SetBounds

		public abstract DirectBrush SetBounds(float x, float y, float width, float height);

		#endregion SetBounds

		#region ToNative (Internal Override)

		internal override System.Drawing.Brush ToNative()
		{
			// An indirect brush has no native form until SetBounds turns it into a DirectBrush, so
			// this returns null.
			return null;
		}

		#endregion ToNative (Internal Override)
	}
}
