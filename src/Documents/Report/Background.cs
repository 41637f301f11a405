using System;
using System.Runtime.InteropServices;
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report
{
	/// <summary>
	/// Represents an interior fill.
	/// </summary>
	/// <seealso cref="Borders"/>
	/// <seealso cref="IDrawing"/>
	[ComVisible(true)]
	public class Background
	{
		#region Member Variables

		/// <summary>
		/// Either member may be null; the empty constructor leaves both unset.
		/// </summary>
		private Brush _brush;
		private IDrawing _drawing;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates an empty instance
		/// </summary>
		/// <seealso cref="Background.Brush"/>
        /// <seealso cref="Background.Drawing"/>
		public Background()
		{
		}

		/// <summary>
		/// Creates a Background with the specified solid fill.
		/// </summary>
		/// <param name="color">The solid color.</param>
		public Background(Color color)
		{
			// Only meaningful if Color is a reference type; for a struct this comparison is always
			// false.
			if (color == null)
				throw new ArgumentNullException("color");

			_brush = new SolidColorBrush(color);
		}

		/// <summary>
		/// Creates a new instance using the specified brush.
		/// </summary>
		/// <param name="brush">The brush to use.</param>
		public Background(Brush brush)
		{
			// No null check here, unlike the Color overload, so a null brush yields an empty fill.
			_brush = brush;
		}

		/// <summary>
		/// Creates a new instance using the specified brush and drawing.
		/// </summary>
		/// <param name="brush">The brush to use.</param>
		/// <param name="drawing">The drawing to use.</param>
		public Background(Brush brush, IDrawing drawing)
		{
			// Brush and drawing are held together; neither is required to be non-null.
			_brush   = brush;
			_drawing = drawing;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Gets the brush.
		/// </summary>
		public Brush Brush
		{
			get { return _brush; }
		}

		/// <summary>
		/// Gets the drawing.
		/// </summary>
		public IDrawing Drawing
		{
			get { return _drawing; }
		}

		#endregion // Properties
	}
}
