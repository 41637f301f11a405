using System;
using System.Runtime.InteropServices;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// Represents an indirect brush that paints colored areas with a linear gradient fill.
	/// </summary>
	/// <seealso cref="ColorBlend"/>
	[ComVisible(true)]
	public class LinearGradientBrush : IndirectBrush
	{
		#region Fields

		/// <summary>
		/// The blend holds the color stops and the angle rotates the gradient. SetBounds turns both
		/// into a bounds-specific DirectBrush.
		/// </summary>
		private ColorBlend _blend;
		private float _angle;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="LinearGradientBrush"/> class.
		/// </summary>
		/// <seealso cref="IndirectBrush()"/>
		public LinearGradientBrush()
			: this(0)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LinearGradientBrush"/> class.
		/// </summary>
		/// <param name="angle">The angle of this brush, in degrees.</param>
		/// <seealso cref="IndirectBrush()"/>
		/// <seealso cref="Angle"/>
		public LinearGradientBrush(float angle)
		{
			// The blend starts empty, and SetBounds turns an empty blend into a black solid brush.
			_blend = new ColorBlend();
			_angle = angle;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LinearGradientBrush"/> class.
		/// </summary>
		/// <param name="startColor">The starting color of the gradient.</param>
		/// <param name="endColor">The ending color of the gradient.</param>
		/// <seealso cref="IndirectBrush()"/>
		public LinearGradientBrush(Color startColor, Color endColor)
			: this(startColor, endColor, 0)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LinearGradientBrush"/> class.
		/// </summary>
		/// <param name="startColor">The starting color of the gradient.</param>
		/// <param name="endColor">The ending color of the gradient.</param>
		/// <param name="angle">The angle of this brush, in degrees.</param>
		/// <seealso cref="IndirectBrush()"/>
		/// <seealso cref="Angle"/>
		public LinearGradientBrush(Color startColor, Color endColor, float angle)
			: this(angle)
		{
			if (startColor == null)
				throw new ArgumentNullException("startColor");

			if (endColor == null)
				throw new ArgumentNullException("endColor");

			// The two colors become stops at positions 0 and 1, the two ends of the gradient.
			_blend.Add(startColor, 0);
			_blend.Add(endColor, 1);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LinearGradientBrush"/> class.
		/// </summary>
		/// <param name="blend">The color blend that defines the colors of this brush.</param>
		/// <param name="angle">The angle of this brush, in degrees.</param>
		/// <seealso cref="IndirectBrush()"/>
		/// <seealso cref="Angle"/>
		public LinearGradientBrush(ColorBlend blend, float angle)
		{
			if (blend == null)
				throw new ArgumentNullException("blend");

			// The caller's blend instance is kept rather than copied. Later changes to it show in
			// this brush, and sealing this brush also seals it.
			_blend = blend;
			_angle = angle;
		}

		#endregion // Constructors

		#region Properties

		#region Public

		/// <summary>
		/// Gets or sets the angle of this <see cref="LinearGradientBrush"/>.
		/// </summary>
		public float Angle
		{
			get
			{
				return _angle;
			}
			set
			{
				SealableBase.VerifyNotSealed(this);

				_angle = value;
			}
		}

		/// <summary>
		/// Gets or sets the color blend of this <see cref="LinearGradientBrush"/>.
		/// </summary>
		public ColorBlend Blend
		{
			get
			{
				return _blend;
			}
			set
			{
				SealableBase.VerifyNotSealed(this);

				if (value == null)
					throw new ArgumentNullException();

				_blend = value;
			}
		}

		#endregion // Public

		#region Base Class Overrides

		#region Type

		/// <summary>
		/// Gets the type of the brush.
		/// </summary>
		/// <returns>BrushType.LinearGradient</returns>
		public override BrushType Type
		{
			get { return BrushType.LinearGradient; }
		}

		#endregion // Type

		#endregion // Base Class Overrides

		#endregion // Properties

		#region Methods

		#region Public

		#region Base Class Overrides

		#region Clone

		/// <summary>
		/// Creates a cloned copy of this object.
		/// </summary>
		/// <returns>The new instance.</returns>
		/// <seealso cref="Blend"/>
		/// <seealso cref="Angle"/>
		public override Brush Clone()
		{
			return new LinearGradientBrush(this.Blend.Clone(), this.Angle);
		}

		#endregion // Clone

		#region Seal

		/// <summary>
		/// Marks this <see cref="LinearGradientBrush"/> as unmodifiable.
		/// It is useful to mark immutable objects in order to avoid
		/// their accidental modification.
		/// </summary>
		/// <seealso cref="IsSealed"/>
		/// <seealso cref="Blend"/>
		public override void Seal()
		{
			// The blend is sealed too, so that stops cannot change on a brush that reports itself
			// sealed.
			base.Seal();

			if (this.Blend != null)
				this.Blend.Seal();
		}

		#endregion // Seal

		#region SetBounds

		/// <summary>
		/// Returns a <see cref="DirectBrush"/> that is parameterized by the specified bounds
		/// and is based on the color and style properties of this object.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-left corner of the rectangle.</param>
		/// <param name="y">The y-coordinate of the upper-left corner of the rectangle.</param>
		/// <param name="width">The width of the rectangle.</param>
		/// <param name="height">The height of the rectangle.</param>
		/// <returns>A <see cref="DirectBrush"/> that is parameterized by the specified bounds.</returns>
		/// <seealso cref="DirectBrush"/>
		/// <seealso cref="Angle"/>
		/// <seealso cref="Blend"/>
		public override DirectBrush SetBounds(float x, float y, float width, float height)
		{
			// With fewer than two stops there is nothing to interpolate: no stops gives black, and
			// one stop gives that stop's color.
			int colorCount = _blend.Count;

			if (colorCount == 0)
				return new SolidColorBrush(Colors.Black);

			if (colorCount == 1)
				return new SolidColorBrush(_blend[0].Color);

			// The gradient is rotated and scaled about the rectangle's center, so the center stays
			// fixed for every angle.
			float cx = x + width / 2;
			float cy = y + height / 2;
			double radians = _angle * Utils.ComputationUtils.DEGREES_TO_RADIANS;
			float cos = (float)Math.Cos(radians);
			float sin = (float)Math.Sin(radians);

			#region Compute scale

			// These factors stretch the gradient so that its rotated axis spans the rectangle's
			// full projection. For width 100, height 50 and angle 90, cos is 0 and sin is 1, so
			// scaleX = 50/100 = 0.5 and scaleY = 100/50 = 2. At angle 0 both are 1.
			float scaleX = (width * Math.Abs(cos) + height * Math.Abs(sin)) / width;
			float scaleY = (width * Math.Abs(sin) + height * Math.Abs(cos)) / height;

			#endregion // Compute scale

			#region Compute matrix

			// Each Append applies after the previous step. The order is: move the center to the
			// origin, scale, rotate, then move back. Reordering the steps scales or rotates about
			// the wrong point.
			Matrix matrix = new Matrix();
			matrix.Multiply(new Matrix(1f, 0f, 0f, 1f, -cx, -cy), MatrixOrder.Append);
			matrix.Multiply(new Matrix(scaleX, 0f, 0f, scaleY, 0f, 0f), MatrixOrder.Append);
			matrix.Multiply(new Matrix(cos, sin, -sin, cos, 0f, 0f), MatrixOrder.Append);
			matrix.Multiply(new Matrix(1f, 0f, 0f, 1f, cx, cy), MatrixOrder.Append);

			#endregion // Compute matrix

			return new LinearGradientDirectBrush(_blend, new Rectangle(x, y, width, height), matrix);
		}

		#endregion // SetBounds

		#endregion // Base Class Overrides

		#region Internal

		/// <summary>
		/// Reports false while the blend can still be changed.
		/// </summary>
		internal override bool VerifyMembersSealed()
		{
			if (this.Blend != null && !this.Blend.IsSealed)
				return false;

			return true;
		}

		#endregion // Internal

		#endregion // Public

		#region Static

		/// <summary>
		/// Blends the base color toward white. The opacity is clamped to 0..255, where 0 keeps the
		/// base color and 255 gives white. For R = 100 and opacity 50: 205/255 * 100 + 50/255 * 255
		/// = 80.4 + 50, which the byte cast truncates to 130.
		/// </summary>
		private static Color GetGlassColor(Color baseColor, int opacity)
		{
			if (opacity < 0)
				opacity = 0;

			if (opacity > 255)
				opacity = 255;

			float partAlpha = (float)opacity / 255;
			float partWhite = (255 - opacity) / 255f;

			byte r = (byte)(partWhite * baseColor.R + partAlpha * 255);
			byte g = (byte)(partWhite * baseColor.G + partAlpha * 255);
			byte b = (byte)(partWhite * baseColor.B + partAlpha * 255);

			return new Color(r, g, b);
		}

		/// <summary>
		/// Creates a shiny brush similar to Windows Vista's glass border look.
		/// </summary>
		/// <param name="backColor">The basic color the brush should fade to.</param>
		/// <param name="backColor2">The second color the brush should fade to.</param>
		/// <param name="gradientStyle">A value that specifies the glass look of the brush.</param>
		/// <returns>The brush to use in your code.</returns>
		public static LinearGradientBrush CreateGlassBrush(Color backColor, Color backColor2, GlassGradientStyle gradientStyle)
		{
			// The listed non-Bright styles use the lighter tints. Bright styles, and any style not
			// listed, keep darker = true.
			bool darker = true;

			switch (gradientStyle)
			{
				case GlassGradientStyle.GlassTop20:
				case GlassGradientStyle.GlassTop37:
				case GlassGradientStyle.GlassTop50:
				case GlassGradientStyle.GlassBottom20:
				case GlassGradientStyle.GlassBottom37:
				case GlassGradientStyle.GlassBottom50:
				case GlassGradientStyle.GlassLeft20:
				case GlassGradientStyle.GlassLeft37:
				case GlassGradientStyle.GlassLeft50:
				case GlassGradientStyle.GlassRight20:
				case GlassGradientStyle.GlassRight37:
				case GlassGradientStyle.GlassRight50:
				{
					darker = false;
					break;
				}
			}

			// A style not listed in this switch keeps position 0.
			float middlePosition = 0;

			switch (gradientStyle)
			{
				case GlassGradientStyle.GlassTop20:
				case GlassGradientStyle.GlassBottom20:
				case GlassGradientStyle.GlassLeft20:
				case GlassGradientStyle.GlassRight20:
				case GlassGradientStyle.GlassTop20Bright:
				case GlassGradientStyle.GlassBottom20Bright:
				case GlassGradientStyle.GlassLeft20Bright:
				case GlassGradientStyle.GlassRight20Bright:
				{
					middlePosition = 0.2f;
					break;
				}

				case GlassGradientStyle.GlassTop37:
				case GlassGradientStyle.GlassBottom37:
				case GlassGradientStyle.GlassLeft37:
				case GlassGradientStyle.GlassRight37:
				case GlassGradientStyle.GlassTop37Bright:
				case GlassGradientStyle.GlassBottom37Bright:
				case GlassGradientStyle.GlassLeft37Bright:
				case GlassGradientStyle.GlassRight37Bright:
				{
					middlePosition = 0.375f;
					break;
				}

				case GlassGradientStyle.GlassTop50:
				case GlassGradientStyle.GlassBottom50:
				case GlassGradientStyle.GlassLeft50:
				case GlassGradientStyle.GlassRight50:
				case GlassGradientStyle.GlassTop50Bright:
				case GlassGradientStyle.GlassBottom50Bright:
				case GlassGradientStyle.GlassLeft50Bright:
				case GlassGradientStyle.GlassRight50Bright:
				{
					middlePosition = 0.5f;
					break;
				}
			}

			// Top uses 90, Bottom -90, Left 0 and Right 180. A style not listed keeps 90.
			float angle = 90;

			switch (gradientStyle)
			{
				case GlassGradientStyle.GlassTop20:
				case GlassGradientStyle.GlassTop37:
				case GlassGradientStyle.GlassTop50:
				case GlassGradientStyle.GlassTop20Bright:
				case GlassGradientStyle.GlassTop37Bright:
				case GlassGradientStyle.GlassTop50Bright:
				{
					angle = 90;
					break;
				}

				case GlassGradientStyle.GlassBottom20:
				case GlassGradientStyle.GlassBottom37:
				case GlassGradientStyle.GlassBottom50:
				case GlassGradientStyle.GlassBottom20Bright:
				case GlassGradientStyle.GlassBottom37Bright:
				case GlassGradientStyle.GlassBottom50Bright:
				{
					angle = -90;
					break;
				}

				case GlassGradientStyle.GlassLeft20:
				case GlassGradientStyle.GlassLeft37:
				case GlassGradientStyle.GlassLeft50:
				case GlassGradientStyle.GlassLeft20Bright:
				case GlassGradientStyle.GlassLeft37Bright:
				case GlassGradientStyle.GlassLeft50Bright:
				{
					angle = 0;
					break;
				}

				case GlassGradientStyle.GlassRight20:
				case GlassGradientStyle.GlassRight37:
				case GlassGradientStyle.GlassRight50:
				case GlassGradientStyle.GlassRight20Bright:
				case GlassGradientStyle.GlassRight37Bright:
				case GlassGradientStyle.GlassRight50Bright:
				{
					angle = 180;
					break;
				}
			}

			LinearGradientBrush sb = new LinearGradientBrush();

			// The angle and the stops must be set before Seal below. After sealing, the Angle
			// setter and the blend would refuse changes.
			sb.Angle = angle;

			// The two tints are 20 and 140 for the listed styles, and 50 and 240 otherwise.
			int lightOpacity = !darker ? 20 : 50;
			int endOpacity = !darker ? 140 : 240;

			Color light = GetGlassColor(backColor, lightOpacity);
			Color end = GetGlassColor(backColor, endOpacity);

			// Two stops share middlePosition, so the color jumps from the light tint to backColor
			// there and gives a hard edge. With GlassTop37 the edge lies at 0.375.
			ColorBlend blend = sb.Blend;
			blend.Add(end, 0f);
			blend.Add(light, middlePosition);
			blend.Add(backColor, middlePosition);
			blend.Add(backColor2, 1f);

			// The brush is returned sealed, so callers cannot alter the shared glass look. To
			// change it, they must use Clone.
			sb.Seal();

			return sb;
		}

		#endregion // Static

		#endregion // Methods
	}
}
