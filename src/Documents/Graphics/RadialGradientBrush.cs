using System;
using System.Runtime.InteropServices;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// An indirect brush that holds a radial gradient.
	/// </summary>
	[ComVisible(true)]
	public class RadialGradientBrush : IndirectBrush
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="Infragistics.Documents.Graphics.RadialGradientBrush"/>.
		/// </summary>
		public RadialGradientBrush() : this(0f)
		{
		} // RadialGradientBrush

		/// <summary>
		/// Initializes a new instance of <see cref="Infragistics.Documents.Graphics.RadialGradientBrush"/>.
		/// </summary>
		/// <param name="angle">The angle, in degrees, of the brush.</param>
		public RadialGradientBrush(float angle)
		{
			this._blend = new ColorBlend();
			this._angle = angle;
			// Center, focus and radii are fractions of the rotated bounds. A value of 0.5 puts the
			// center in the middle and makes the ellipse touch every side.
			this._center = new Point(.5f, .5f);
			this._radiusX = .5f;
			this._radiusY = .5f;
			this._focus = new Point(.5f, .5f);
		} 

		/// <summary>
		/// Initializes a new instance of <see cref="Infragistics.Documents.Graphics.RadialGradientBrush"/>.
		/// </summary>
		/// <param name="startColor">The start color of the brush.</param>
		/// <param name="endColor">The end color of the brush.</param>
		public RadialGradientBrush(Color startColor, Color endColor) 
			: this(startColor, endColor, 0f)
		{
		} // RadialGradientBrush

		/// <summary>
		/// Initializes a new instance of <see cref="Infragistics.Documents.Graphics.RadialGradientBrush"/>.
		/// </summary>
		/// <param name="startColor">The start color of the brush.</param>
		/// <param name="endColor">The end color of the brush.</param>
		/// <param name="angle">The angle, in degrees, of the brush.</param>
		/// <exception cref="System.ArgumentNullException">
		/// <para><paramref name="startColor"/> is <b>null</b>.</para>
		/// <para>-or-</para>
		/// <para><paramref name="endColor"/> is <b>null</b>.</para>
		/// </exception>
		public RadialGradientBrush(Color startColor, Color endColor, float angle)
			: this(angle)
		{
			if ( startColor == null )
			{
				throw new ArgumentNullException("startColor");
			}
		
			if ( endColor == null )
			{
				throw new ArgumentNullException("endColor");
			}

			// The result is two stops, the start color at 0 and the end color at 1.
			this._blend.Add(startColor, 0);
			this._blend.Add(endColor, 1);
		} 

		/// <summary>
		/// Initializes a new instance of <see cref="Infragistics.Documents.Graphics.RadialGradientBrush"/>.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// <para><paramref name="blend"/> is <b>null</b>.</para>
		/// </exception>
		public RadialGradientBrush(ColorBlend blend, float angle)
		{
			if ( blend == null )
			{
				throw new ArgumentNullException("blend");
			}

			this._blend = blend;
			this._angle = angle;
			this._center = new Point(.5f, .5f);
			this._radiusX = .5f;
			this._radiusY = .5f;
			this._focus = new Point(.5f, .5f);

		} 

		#endregion

		#region Public Members

		/// <summary>
		/// Creates a deep copy of an indirect brush.
		/// </summary>
		/// <returns>A copy of indirect brush</returns>
		public override Brush Clone()
		{
			RadialGradientBrush brush = new RadialGradientBrush(this._blend.Clone(), this.Angle);
			brush._center = new Point(this._center.X, this._center.Y);
			brush._focus = new Point(this._focus.X, this._focus.Y);
			brush._radiusX = this._radiusX;
			brush._radiusY = this._radiusY;
			brush._circular = this._circular;
			return brush;
		} // Clone

		/// <summary>
		/// Seals the object making it's state read only.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Methods like <see cref="Seal"/>, <see cref="Unseal"/> and properties like 
		/// <see cref="IsSealed"/> are part of a general pattern that is present in
		/// majority of Infragistics Silverlight/IG XAML controls and props.
		/// A "sealed" object is one whose state cannot be modified, 
		/// in other words it is a read-only object.
		/// </p>
		/// </remarks>
		/// <seealso cref="IsSealed"/>
		/// <seealso cref="Unseal()"/>
		public override void Seal()
		{
			// Blend, Center and Focus are sealed along with the brush, so they cannot be changed
			// through their own references.
			base.Seal();

			if (this.Blend != null)
				this.Blend.Seal();

			if (this.Center != null)
				this.Center.Seal();

			if (this.Focus != null)
				this.Focus.Seal();
		}

		
		/// <summary>
		/// Creates a color or bounded brush based on the width and height of an element
		/// </summary>
		/// <param name="x">The x coordinate of the upper left hand corner of a rectangle.</param>
		/// <param name="y">The y coordinate of the upper left hand corner of the rectangle.</param>
		/// <param name="width">The width of the rectangle.</param>
		/// <param name="height">The height of the rectangle.</param>
		/// <returns>A color or bounded brush</returns>
		public override DirectBrush SetBounds(float x, float y, float width, float height)
		{
			// create last brush
			int count = this._blend.Count;

			// With no stops the result is solid black, and with one stop it is that color, since a
			// gradient needs at least two.
			if (count == 0)
				return new SolidColorBrush(Colors.Black);

			if (count == 1)
				return new SolidColorBrush(this._blend[0].Color);

			// height and width don't account for rotation, thus find actual height and area
			double radAngle = _angle * (Math.PI / 180.0);
			float cos = (float)Math.Cos(radAngle);
			float sin = (float)Math.Sin(radAngle);
			// This is the bounding box of the rotated rectangle. A 100x50 rectangle at 45 degrees
			// gives about 106.07 x 106.07, and at 90 degrees it gives 50x100.
			float rotatedWidth = width * Math.Abs(cos) + height * Math.Abs(sin);
			float rotatedHeight = width * Math.Abs(sin) + height * Math.Abs(cos);
			
			// The shift keeps the larger box centered on the original. With x = 0, width 100 and a
			// rotated width of 106.07, x becomes -3.04.
			x -= (rotatedWidth - width) / 2f;
			y -= (rotatedHeight - height) / 2f;

			Point center = new Point(x + rotatedWidth * this._center.X, y + rotatedHeight * this._center.Y);
			Point focus = new Point(x + rotatedWidth * this._focus.X, y + rotatedHeight * this._focus.Y);
			    
			float avgRadius, ellipseWidth, ellipseHeight, ratio;
			
			if (Circular)
			{
				// A circular gradient uses the larger radius times the larger side, so the circle
				// spans the longer axis. A ratio of 1 keeps it round.
				avgRadius = _radiusX > _radiusY ? _radiusX : _radiusY;
				ellipseHeight = ellipseWidth = (rotatedWidth > rotatedHeight ? rotatedWidth : rotatedHeight) * avgRadius;
				ratio = 1f;
			}
			else
			{		
				ellipseWidth = rotatedWidth * this._radiusX;
				ellipseHeight = rotatedHeight * this._radiusY;

				// This is the height of the ellipse over its width. A zero ellipse width makes it
				// infinite.
				ratio = ellipseHeight / ellipseWidth;
			}

			// These are the farthest horizontal and vertical distances from the center to the box
			// edge, whichever side is farther.
			float maxX = Math.Max(x + rotatedWidth - center.X, center.X - x);
			float maxY = Math.Max(y + rotatedHeight - center.Y, center.Y - y);
			
			// Dividing y by the ratio turns the ellipse into a circle. The hypotenuse is then the
			// x radius of the ellipse that reaches the farthest corner. Example: a 100x50 box at
			// angle 0, centered, with radii 0.5, gives an ellipse of 50x25 and a ratio of 0.5.
			// maxX is 50, maxY of 25 becomes 50, the hypotenuse is 70.71 and the y radius is
			// 35.36.
			float maxEllipseY = maxY / ratio;
			float maxHypotenuse = (float)Math.Sqrt(maxX * maxX + maxEllipseY * maxEllipseY);
			float maxEllipseRadiusY = maxHypotenuse * ratio;
			
			ColorBlend blend = new ColorBlend();
            ColorBlend reversedBlend = this._blend.Complete();
			int range = reversedBlend.Count - 1;
            // The stop at 0 repeats the color of the last entry. It fills the band between the
            // user's ellipse and the enlarged one.
            blend.Add(reversedBlend[range].Color, 0);

			// shrink is the user ellipse's share of the enlarged radius. With 50 and 70.71, shrink
			// is 0.707 and expand is 0.293, so a stop at 1 moves to 0.293 and a stop at 0 moves to
			// 1.0. Positions therefore run from the outer edge inward.
			float shrink = ellipseWidth / maxHypotenuse;
			float expand = 1 - shrink;
            for (; range >= 0; --range)
			{
				ColorBlendEntry entry = reversedBlend[range];
                
				blend.Add(entry.Color, ((1 - entry.Position) * shrink + expand));
			}

			// Together these rotate by Angle around the gradient center. Reordering the calls or
			// changing MatrixOrder moves the point the rotation turns around.
			Matrix matrix = new Matrix();
			matrix.Multiply(new Matrix(1, 0, 0, 1, -center.X, -center.Y), MatrixOrder.Prepend);
			matrix.Multiply(new Matrix(cos, sin, -sin, cos, 0, 0), MatrixOrder.Prepend);
			matrix.Multiply(new Matrix(1, 0, 0, 1, center.X, center.Y), MatrixOrder.Prepend);

			// The direct brush gets the enlarged radii, not the ellipse size. The user's ellipse
			// survives only in the stop positions.
			RadialGradientDirectBrush direct = new RadialGradientDirectBrush(blend, center, maxHypotenuse, maxEllipseRadiusY, focus, matrix);
			direct.Circular = this.Circular;

			return direct;
		} // SetBounds

		/// <summary>
		/// Gets the type of the brush.
		/// </summary>
		/// <value>The type of brush.</value>
		public override BrushType Type 
		{
			get 
			{
				return BrushType.RadialGradient;
			}
		} // Type

		internal override bool VerifyMembersSealed()
		{
			// The brush counts as not fully sealed while any non-null Blend, Center or Focus is
			// unsealed.
			if (this.Blend != null)
				if (!this.Blend.IsSealed)
					return false;

			if (this.Center != null)
				if (!this.Center.IsSealed)
					return false;

			if (this.Focus != null)
				if (!this.Focus.IsSealed)
					return false;

			return true;
		}

		#endregion // Public Members

		#region Public Properties
		
		#region Angle

		/// <summary>
		/// Gets or sets the angle of the brush.
		/// </summary>
		/// <value>The angle of the brush.</value>
		public float Angle
		{
			get { return this._angle; }
			set 
			{
				SealableBase.VerifyNotSealed(this);

				this._angle = value;
			}
		} // Angle

		#endregion // Angle

		#region Blend

		/// <summary>
		/// Gets or sets the blend of the brush.
		/// </summary>
		/// <value>The blend of the brush.</value>
		/// <exception cref="System.ArgumentNullException">
		/// <para>The value for <b>Blend</b> cannot be null.</para>
		/// </exception>
		public ColorBlend Blend
		{
			get { return this._blend; }
			set 
			{
				SealableBase.VerifyNotSealed(this);

				// Null is refused because SetBounds reads the blend with no null check.
				if ( value == null )
					throw new ArgumentNullException();

				this._blend = value;
			}
		} // Blend

		#endregion // Blend

		#region Center

		/// <summary>
		/// Gets or sets the center point of the brush.
		/// </summary>
		/// <value>The center point of the brush.</value>
		/// <exception cref="System.ArgumentNullException">
		/// <para>The value for <b>Center</b> cannot be null.</para>
		/// </exception>
		public Point Center
		{
			get { return this._center; }
			set 
			{
				SealableBase.VerifyNotSealed(this);

				if ( value == null )
					throw new ArgumentNullException();

				this._center = value;
			}
		} // Center

		#endregion // Center

		#region Circular
		
		/// <summary>
		/// Gets or sets whether the gradient is a circular or and ellipse. If in an ellipse, the region will be as tall as the area being filled.
		/// </summary>
		public bool Circular
		{
			get { return this._circular; }
			set 
			{
				SealableBase.VerifyNotSealed(this);

				this._circular = value;
			}
		} // Circular

		#endregion // Circular

		#region Focus

		/// <summary>
		/// Gets or sets the focus point of the brush.
		/// </summary>
		/// <value>The focus point of the brush.</value>
		/// <exception cref="System.ArgumentNullException">
		/// <para>The value for <b>Focus</b> cannot be null.</para>
		/// </exception>
		public Point Focus
		{
			get { return this._focus; }
			set 
			{
				SealableBase.VerifyNotSealed(this);

				if ( value == null )
					throw new ArgumentNullException();

				this._focus = value;
			}
		} // Focus

		#endregion // Focus

		#region RadiusX

		/// <summary>
		/// Gets or sets the RadiusX of the brush.
		/// </summary>
		/// <value>The RadiusX of the brush.</value>
		public float RadiusX
		{
			get { return this._radiusX; }
			set 
			{
				SealableBase.VerifyNotSealed(this);

				this._radiusX = value;
			}
		} // RadiusX

		#endregion // RadiusX

		#region RadiusY

		/// <summary>
		/// Gets or sets the RadiusY of the brush.
		/// </summary>
		/// <value>The RadiusY of the brush.</value>
		public float RadiusY
		{
			get { return this._radiusY; }
			set 
			{
				SealableBase.VerifyNotSealed(this);

				this._radiusY = value;
			}
		} // RadiusY

		#endregion // RadiusY

		#endregion // Public Properties

		#region Private Variables

		private ColorBlend _blend;
		private float _angle;
		private Point _center;
		private float	_radiusX;
		private float	_radiusY;
		private Point _focus;
		private bool _circular;
		#endregion // Private Variables
	} // RadialGradientBrush
}
