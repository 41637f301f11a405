using System;
using System.Drawing;

namespace NorvaVio
{
	/// <summary>
	/// Carries the Graphics of a layered form's drawing surface while the layer is painted.
	/// </summary>
	public class PaintLayerEventArgs : EventArgs
	{
		private readonly Graphics graphics;

		public PaintLayerEventArgs(Graphics graphics)
		{
			this.graphics = graphics;
		}

		/// <summary>
		/// The Graphics of the 32-bit layer bitmap; what is drawn here appears on the form.
		/// </summary>
		public Graphics Graphics
		{
			get
			{
				return graphics;
			}
		}
	}
}
