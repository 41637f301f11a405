using System;
using System.Runtime.InteropServices;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// Represents a <see cref="DirectBrush"/> object that paints a single color.
	/// </summary>
	[ComVisible(true)]
	public class SolidColorBrush : DirectBrush
	{
		#region Fields

		private Color _color;

		#region Members for fast access to native brush

		/// <summary>
		/// Holds the last native brush without keeping it alive. The garbage collector may clear it
		/// at any time.
		/// </summary>
		WeakReference _nativeBrush;

		#endregion // Members for fast access to native brush

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="SolidColorBrush"/> class.
		/// </summary>
		/// <param name="color">The <see cref="Color"/> structure that represents the color of the brush.</param>
		/// <exception cref="ArgumentNullException"><paramref name="color"/> is a null reference.</exception>
		/// <seealso cref="SolidColorBrush(System.Drawing.SolidBrush)"/>
		public SolidColorBrush(Color color)
		{
			if (color == null)
				throw new ArgumentNullException("color");

			_color = color;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SolidColorBrush"/> class.
		/// </summary>
		/// <param name="brush">The <see cref="System.Drawing.SolidBrush"/> object that represents the <see cref="System.Drawing.SolidBrush"/> to copy.</param>
		/// <exception cref="ArgumentNullException"><paramref name="brush"/> is a null reference.</exception>
		/// <seealso cref="SolidColorBrush(Color)"/>
		/// <seealso cref="ToNative"/>
		public SolidColorBrush(System.Drawing.SolidBrush brush)
		{
			if (brush == null)
				throw new ArgumentNullException("brush");

			// Only the color is taken from the native brush, and the native brush itself is not
			// kept.
			_color = new Color(brush.Color);
		}

		#endregion // Constructors

		#region Properties

		#region Public

		/// <summary>
		/// Gets or sets the <see cref="Color"/> of the solid color brush.
		/// </summary>
		/// <exception cref="ArgumentNullException">The value specified is a null reference.</exception>
		public Color Color
		{
			get
			{
				return _color;
			}
			set
			{
				SealableBase.VerifyNotSealed(this);

				if (value == null)
					throw new ArgumentNullException();

				_color = value;
				// Drops the cached native brush so the next ToNative builds one in the new color.
				_nativeBrush = null;
			}
		}

		#endregion // Public

		#region Base Class Overrides

		#region Type

		/// <summary>
		/// Gets the type of the brush.
		/// </summary>
		/// <returns>BrushType.SolidColor</returns>
		public override BrushType Type
		{
			get { return BrushType.SolidColor; }
		}

		#endregion // Type

		#endregion // Base Class Overrides

		#endregion // Properties

		#region Methods

		#region Base Class Overrides

		#region Clone

		/// <summary>
		/// Creates a cloned copy of this object.
		/// </summary>
		/// <returns>The new instance.</returns>
		/// <seealso cref="Color"/>
		public override Brush Clone()
		{
			return new SolidColorBrush(this.Color);
		}

		#endregion // Clone

		#region ToNative

		internal override System.Drawing.Brush ToNative()
		{
			// A live cached brush is returned as is, so repeated calls may hand out the same
			// native object until the color changes.
			object nativeBrush = Utils.Utilities.GetWeakReferenceTarget(_nativeBrush);
			if (nativeBrush != null)
				return (System.Drawing.Brush)nativeBrush;

			// A new brush is built from the current color and remembered only weakly.
			System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(_color.ToNative());
			_nativeBrush = new WeakReference(brush);
			return brush;
		}

		#endregion // ToNative

		#endregion // Base Class Overrides

		#endregion // Methods
	}
}
