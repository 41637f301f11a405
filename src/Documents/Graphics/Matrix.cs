using System;
using System.Runtime.InteropServices;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// Represents a 3 X 3 matrix that specifies a geometric transformation.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// <b>Matrix</b> objects represent the 3 X 3 affine matrices
	/// that are used to describe all transformations between infinite Cartesian spaces.
	/// <b>Matrix</b> objects describe only affine transformations. That is, they describe
	/// transformations that can be represented by using a 3 X 3 affine matrix.
	/// </p>
	/// </remarks>
	[ComVisible(true)]
	public class Matrix : SealableBase
	{
		#region Fields

		/// <summary>
		/// These are the six variable elements of a 3x3 matrix whose third column is always 0, 0,
		/// 1. Points are row vectors, so x' = x*M11 + y*M21 + OffsetX and y' = x*M12 + y*M22 +
		/// OffsetY.
		/// </summary>
		private float _m11;
		private float _m12;
		private float _m21;
		private float _m22;
		private float _offsetX;
		private float _offsetY;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Matrix"/> class.
		/// </summary>
		/// <seealso cref="Matrix(float, float, float, float, float, float)"/>
		public Matrix()
			: this(1, 0, 0, 1, 0, 0)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Matrix"/> class.
		/// </summary>
		/// <param name="m11">Value (1,1) in the matrix.</param>
		/// <param name="m12">Value (1,2) in the matrix.</param>
		/// <param name="m21">Value (2,1) in the matrix.</param>
		/// <param name="m22">Value (2,2) in the matrix.</param>
		/// <param name="offsetX">Value (3,1) in the matrix.</param>
		/// <param name="offsetY">Value (3,2) in the matrix.</param>
		/// <seealso cref="Matrix()"/>
		public Matrix(float m11, float m12, float m21, float m22, float offsetX, float offsetY)
		{
			_m11 = m11;
			_m12 = m12;
			_m21 = m21;
			_m22 = m22;
			_offsetX = offsetX;
			_offsetY = offsetY;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Matrix"/> class.
		/// </summary>
		/// <param name="matrix">The <see cref="System.Drawing.Drawing2D.Matrix"/> instance that represents the geometric transformation.</param>
		/// <seealso cref="Matrix()"/>
		/// <seealso cref="ToNative"/>
		public Matrix(System.Drawing.Drawing2D.Matrix matrix)
		{
			if (matrix == null)
				throw new ArgumentNullException("matrix");

			// System.Drawing returns the elements in the order m11, m12, m21, m22, dx, dy. Only
			// the values are copied, so the native matrix is not referenced afterwards.
			float[] matrixValues = matrix.Elements;

			_m11 = matrixValues[0];
			_m12 = matrixValues[1];
			_m21 = matrixValues[2];
			_m22 = matrixValues[3];
			_offsetX = matrixValues[4];
			_offsetY = matrixValues[5];
		}

		#endregion // Constructors

		#region Properties

		#region Public

		/// <summary>
		/// Gets a value indicating whether this <see cref="Matrix"/> is the identity matrix.
		/// </summary>
		/// <seealso cref="Identity"/>
		public bool IsIdentity
		{
			get
			{
				// This is an exact float comparison. A matrix rotated by 360 degrees can differ
				// from 1 and 0 by rounding and then reports false.
				if ((_m11 == 1.0f) &&
					(_m12 == 0.0f) &&
					(_m21 == 0.0f) &&
					(_m22 == 1.0f) &&
					(_offsetX == 0.0f) &&
					(_offsetY == 0.0f))
					return true;

				return false;
			}
		}

		/// <summary>
		/// Gets or sets the value at position (1,1) in this matrix.
		/// </summary>
		/// <seealso cref="M12"/>
		/// <seealso cref="M21"/>
		/// <seealso cref="M22"/>
		public float M11
		{
			get
			{
				return _m11;
			}
			set
			{
				SealableBase.VerifyNotSealed(this);

				_m11 = value;
			}
		}

		/// <summary>
		/// Gets or sets the value at position (1,2) in this matrix.
		/// </summary>
		/// <seealso cref="M11"/>
		/// <seealso cref="M21"/>
		/// <seealso cref="M22"/>
		public float M12
		{
			get
			{
				return _m12;
			}
			set
			{
				SealableBase.VerifyNotSealed(this);

				_m12 = value;
			}
		}

		/// <summary>
		/// Gets or sets the value at position (2,1) in this matrix.
		/// </summary>
		/// <seealso cref="M11"/>
		/// <seealso cref="M12"/>
		/// <seealso cref="M22"/>
		public float M21
		{
			get
			{
				return _m21;
			}
			set
			{
				SealableBase.VerifyNotSealed(this);

				_m21 = value;
			}
		}

		/// <summary>
		/// Gets or sets the value at position (2,2) in this matrix.
		/// </summary>
		/// <seealso cref="M11"/>
		/// <seealso cref="M12"/>
		/// <seealso cref="M21"/>
		public float M22
		{
			get
			{
				return _m22;
			}
			set
			{
				SealableBase.VerifyNotSealed(this);

				_m22 = value;
			}
		}

		/// <summary>
		/// Gets or sets the value at position (3,1) in this matrix.
		/// This is an x-coordinate offset value.
		/// </summary>
		/// <seealso cref="OffsetY"/>
		/// <seealso cref="Translate(float, float)"/>
		/// <seealso cref="Translate(float, float, MatrixOrder)"/>
		public float OffsetX
		{
			get
			{
				return _offsetX;
			}
			set
			{
				SealableBase.VerifyNotSealed(this);

				_offsetX = value;
			}
		}

		/// <summary>
		/// Gets or sets the value at position (3,2) in this matrix.
		/// This is a y-coordinate offset value.
		/// </summary>
		/// <seealso cref="OffsetX"/>
		/// <seealso cref="Translate(float, float)"/>
		/// <seealso cref="Translate(float, float, MatrixOrder)"/>
		public float OffsetY
		{
			get
			{
				return _offsetY;
			}
			set
			{
				SealableBase.VerifyNotSealed(this);

				_offsetY = value;
			}
		}

		#endregion // Public

		#region Static

		/// <summary>
		/// Gets the identity <see cref="Matrix"/>.
		/// </summary>
		/// <seealso cref="IsIdentity"/>
		public static Matrix Identity
		{
			get
			{
				// A new instance is returned on each call, so callers may change it without
				// affecting anyone else.
				return new Matrix(1f, 0f, 0f, 1f, 0f, 0f);
			}
		}

		#endregion // Static

		#endregion // Properties

		#region Methods

		#region Public

		/// <summary>
		/// Converts this <see cref="Matrix"/> to a <see cref="System.Drawing.Drawing2D.Matrix"/>.
		/// </summary>
		/// <returns>The new <see cref="Matrix"/> instance.</returns>
		/// <seealso cref="Matrix(System.Drawing.Drawing2D.Matrix)"/>
		public System.Drawing.Drawing2D.Matrix ToNative()
		{
			// The result is a new native matrix that does not track later changes to this one.
			// Because it is a GDI+ object, the caller owns it and disposes it.
			return new System.Drawing.Drawing2D.Matrix(_m11, _m12, _m21, _m22, _offsetX, _offsetY);
		}

		/// <summary>
		/// Creates a clone of this <see cref="Matrix"/>.
		/// </summary>
		/// <returns>The new <see cref="Matrix"/> instance.</returns>
		public Matrix Clone()
		{
			// The copy always starts unsealed, whatever this matrix's sealed state.
			return new Matrix(_m11, _m12, _m21, _m22, _offsetX, _offsetY);
		}

		#region Multiply

		/// <summary>
		/// Multiplies this <see cref="Matrix"/> by the specified <see cref="Matrix"/>
		/// by prepending the specified <see cref="Matrix"/>.
		/// Same as Multiply(matrix, MatrixOrder.Prepend).
		/// </summary>
		/// <param name="matrix">The <see cref="Matrix"/> by which to multiply this <see cref="Matrix"/>.</param>
		/// <exception cref="ArgumentNullException"><paramref name="matrix"/> is a null reference.</exception>
		/// <seealso cref="Multiply(Matrix, MatrixOrder)"/>
		public void Multiply(Matrix matrix)
		{
			// Prepend applies the argument before this matrix. For example, Translate prepended to
			// a scale of 2 doubles the translation.
			Multiply(matrix, MatrixOrder.Prepend);
		}

		/// <summary>
		/// Multiplies this <see cref="Matrix"/> by the specified <see cref="Matrix"/>
		/// by prepending or appending the specified <see cref="Matrix"/>.
		/// </summary>
		/// <param name="matrix">The <see cref="Matrix"/> by which to multiply this <see cref="Matrix"/>.</param>
		/// <param name="order">The <see cref="MatrixOrder"/> that specifies the order (prepend or append) in which to multiply the two matrices.</param>
		/// <exception cref="ArgumentNullException"><paramref name="matrix"/> is a null reference.</exception>
		/// <seealso cref="Multiply(Matrix)"/>
		public void Multiply(Matrix matrix, MatrixOrder order)
		{
			// The sealed check runs first, so a sealed matrix throws even when the argument is
			// null.
			SealableBase.VerifyNotSealed(this);

			if (matrix == null)
				throw new ArgumentNullException("matrix");

			float tm11;
			float tm12;
			float tm21;
			float tm22;
			float ttx;
			float tty;

			float m11;
			float m12;
			float m21;
			float m22;
			float offsetX;
			float offsetY;

			// For Append the result is this * matrix, so this transform acts first. For Prepend
			// the result is matrix * this, so the argument acts first.
			if (order == MatrixOrder.Append)
			{
				tm11 = _m11;
				tm12 = _m12;
				tm21 = _m21;
				tm22 = _m22;
				ttx = _offsetX;
				tty = _offsetY;

				m11 = matrix.M11;
				m12 = matrix.M12;
				m21 = matrix.M21;
				m22 = matrix.M22;
				offsetX = matrix.OffsetX;
				offsetY = matrix.OffsetY;
			}
			else
			{
				tm11 = matrix.M11;
				tm12 = matrix.M12;
				tm21 = matrix.M21;
				tm22 = matrix.M22;
				ttx = matrix.OffsetX;
				tty = matrix.OffsetY;

				m11 = _m11;
				m12 = _m12;
				m21 = _m21;
				m22 = _m22;
				offsetX = _offsetX;
				offsetY = _offsetY;
			}

			// All twelve inputs were read into locals before any field is written. This lets
			// m.Multiply(m, order) square the matrix without reading half-updated fields.
			_m11 = tm11 * m11 + tm12 * m21;
			_m12 = tm11 * m12 + tm12 * m22;
			_m21 = tm21 * m11 + tm22 * m21;
			_m22 = tm21 * m12 + tm22 * m22;
			// The third-column terms are 0, 0, 1, so only the left operand's offsets are
			// transformed and the right operand's offsets are added unchanged.
			_offsetX = ttx * m11 + tty * m21 + offsetX;
			_offsetY = ttx * m12 + tty * m22 + offsetY;
		}

		#endregion // Multiply

		#region Reset

		/// <summary>
		/// Resets this <see cref="Matrix"/> to have the elements of the identity matrix.
		/// </summary>
		public void Reset()
		{
			SealableBase.VerifyNotSealed(this);

			_m11 = 1;
			_m12 = 0;
			_m21 = 0;
			_m22 = 1;
			_offsetX = 0;
			_offsetY = 0;
		}

		#endregion // Reset

		#region Rotate

		/// <summary>
		/// Applies the specified clockwise rotation about the origin to this <see cref="Matrix"/>
		/// by prepending the rotation. Same as Rotate(angle, MatrixOrder.Prepend).
		/// </summary>
		/// <param name="angle">The angle of the rotation, in degrees.</param>
		/// <seealso cref="Rotate(float, MatrixOrder)"/>
		/// <seealso cref="RotateAt(float, Point)"/>
		/// <seealso cref="RotateAt(float, Point, MatrixOrder)"/>
		public void Rotate(float angle)
		{
			Rotate(angle, MatrixOrder.Prepend);
		}

		/// <summary>
		/// Applies the specified clockwise rotation about the origin to this <see cref="Matrix"/>
		/// in the specified order.
		/// </summary>
		/// <param name="angle">The angle of the rotation, in degrees.</param>
		/// <param name="order">A <see cref="MatrixOrder"/> that specifies whether to append or prepend the rotation matrix.</param>
		/// <seealso cref="Rotate(float)"/>
		/// <seealso cref="RotateAt(float, Point)"/>
		/// <seealso cref="RotateAt(float, Point, MatrixOrder)"/>
		public void Rotate(float angle, MatrixOrder order)
		{
			SealableBase.VerifyNotSealed(this);

			// With y pointing down, a positive angle turns clockwise. At 90 degrees the point
			// (1,0) maps to (0,1).
			double radians = angle * Utils.ComputationUtils.DEGREES_TO_RADIANS;
			float cos = (float)Math.Cos(radians);
			float sin = (float)Math.Sin(radians);

			// Rows are (cos, sin) and (-sin, cos) because points are row vectors.
			Matrix rotationMatrix = new Matrix(cos, sin, -sin, cos, 0, 0);
			this.Multiply(rotationMatrix, order);
		}

		/// <summary>
		/// Applies the specified clockwise rotation to the transformation matrix of this <see cref="Matrix"/>
		/// by prepending the rotation to the transformation. Same as RotateAt(angle, center, MatrixOrder.Prepend).
		/// </summary>
		/// <param name="angle">The angle of the rotation, in degrees.</param>
		/// <param name="center">The center <see cref="Point"/> of the rotation.</param>
		/// <seealso cref="Rotate(float)"/>
		/// <seealso cref="Rotate(float, MatrixOrder)"/>
		/// <seealso cref="RotateAt(float, Point, MatrixOrder)"/>
		public void RotateAt(float angle, Point center)
		{
			RotateAt(angle, center, MatrixOrder.Prepend);
		}

		/// <summary>
		/// Applies the specified clockwise rotation to the transformation matrix of this <see cref="Matrix"/>
		/// in the specified order.
		/// </summary>
		/// <param name="angle">The angle of the rotation, in degrees.</param>
		/// <param name="center">The center <see cref="Point"/> of the rotation.</param>
		/// <param name="order">A <see cref="MatrixOrder"/> that specifies if the rotation is to be appended or prepended to the matrix transformation.</param>
		/// <exception cref="ArgumentNullException">
		/// <ul class="body">
		/// <li><paramref name="center"/> is a null reference.</li>
		/// </ul>
		/// </exception>
		/// <seealso cref="Rotate(float)"/>
		/// <seealso cref="Rotate(float, MatrixOrder)"/>
		/// <seealso cref="RotateAt(float, Point)"/>
		public void RotateAt(float angle, Point center, MatrixOrder order)
		{
			SealableBase.VerifyNotSealed(this);

			// This check runs after the sealed check.
			if (center == null)
				throw new ArgumentNullException("center");

			double radians = angle * Utils.ComputationUtils.DEGREES_TO_RADIANS;
			float cos = (float)Math.Cos(radians);
			float sin = (float)Math.Sin(radians);

			// The pivot is moved to the origin, rotated there, and moved back. Rotating 90 degrees
			// about (10,0) takes (11,0) to (1,0), then (0,1), then (10,1).
			Matrix translateToOrigin = new Matrix(1f, 0f, 0f, 1f, -center.X, -center.Y);
			Matrix rotationMatrix = new Matrix(cos, sin, -sin, cos, 0, 0);
			Matrix translateFromOrigin = new Matrix(1f, 0f, 0f, 1f, center.X, center.Y);

			// The three steps are composed with Append so they act in the order listed. Only the
			// finished composite is then combined into this matrix with the caller's order.
			translateToOrigin.Multiply(rotationMatrix, MatrixOrder.Append);
			translateToOrigin.Multiply(translateFromOrigin, MatrixOrder.Append);

			this.Multiply(translateToOrigin, order);
		}

		#endregion // Rotate

		#region Scale

		/// <summary>
		/// Scales the coordinates in this <see cref="Matrix"/> by multiplying
		/// them by prepending the scale vector (<paramref name="scaleX"/>, <paramref name="scaleY"/>).
		/// Same as Scale(scaleX, scaleY, MatrixOrder.Prepend).
		/// </summary>
		/// <param name="scaleX">The scale factor in the horizontal direction.</param>
		/// <param name="scaleY">The scale factor in the vertical direction.</param>
		/// <seealso cref="Scale(float, float, MatrixOrder)"/>
		/// <seealso cref="ScaleAt(float, float, Point)"/>
		/// <seealso cref="ScaleAt(float, float, Point, MatrixOrder)"/>
		public void Scale(float scaleX, float scaleY)
		{
			Scale(scaleX, scaleY, MatrixOrder.Prepend);
		}

		/// <summary>
		/// Scales the coordinates in this <see cref="Matrix"/> using the specified scale values.
		/// </summary>
		/// <param name="scaleX">The scale factor in the horizontal direction.</param>
		/// <param name="scaleY">The scale factor in the vertical direction.</param>
		/// <param name="order">A <see cref="MatrixOrder"/> that specifies if the scale should be appended or prepended.</param>
		/// <seealso cref="Scale(float, float)"/>
		/// <seealso cref="ScaleAt(float, float, Point)"/>
		/// <seealso cref="ScaleAt(float, float, Point, MatrixOrder)"/>
		public void Scale(float scaleX, float scaleY, MatrixOrder order)
		{
			SealableBase.VerifyNotSealed(this);

			// Scale factors of zero or below are not rejected. Zero collapses an axis and a
			// negative value mirrors it.
			Matrix scaleMatrix = new Matrix(scaleX, 0, 0, scaleY, 0, 0);
			this.Multiply(scaleMatrix, order);
		}

		/// <summary>
		/// Scales the coordinates in this <see cref="Matrix"/> by multiplying them
		/// by prepending the scale vector (<paramref name="scaleX"/>, <paramref name="scaleY"/>) and using the specified center point.
		/// Same as ScaleAt(scaleX, scaleY, center, MatrixOrder.Prepend).
		/// </summary>
		/// <param name="scaleX">The scale factor in the horizontal direction.</param>
		/// <param name="scaleY">The scale factor in the vertical direction.</param>
		/// <param name="center">The center <see cref="Point"/> of the scale transformation.</param>
		/// <exception cref="ArgumentNullException"><paramref name="center"/> is a null reference.</exception>
		/// <seealso cref="Scale(float, float)"/>
		/// <seealso cref="Scale(float, float, MatrixOrder)"/>
		/// <seealso cref="ScaleAt(float, float, Point, MatrixOrder)"/>
		public void ScaleAt(float scaleX, float scaleY, Point center)
		{
			ScaleAt(scaleX, scaleY, center, MatrixOrder.Prepend);
		}

		/// <summary>
		/// Scales the coordinates in this <see cref="Matrix"/> using the specified scale values at the specified center point.
		/// </summary>
		/// <param name="scaleX">The scale factor in the horizontal direction.</param>
		/// <param name="scaleY">The scale factor in the vertical direction.</param>
		/// <param name="center">The center <see cref="Point"/> of the scale transformation.</param>
		/// <param name="order">A <see cref="MatrixOrder"/> that specifies if the scale is to be appended or prepended.</param>
		/// <exception cref="ArgumentNullException"><paramref name="center"/> is a null reference.</exception>
		/// <seealso cref="Scale(float, float)"/>
		/// <seealso cref="Scale(float, float, MatrixOrder)"/>
		/// <seealso cref="ScaleAt(float, float, Point)"/>
		public void ScaleAt(float scaleX, float scaleY, Point center, MatrixOrder order)
		{
			SealableBase.VerifyNotSealed(this);

			if (center == null)
				throw new ArgumentNullException("center");

			// The center stays fixed. Scaling by 2 about (10,10) moves (12,10) to (14,10) and
			// leaves (10,10) where it is.
			Matrix translateToOrigin = new Matrix(1f, 0f, 0f, 1f, -center.X, -center.Y);
			Matrix scaleMatrix = new Matrix(scaleX, 0f, 0f, scaleY, 0f, 0f);
			Matrix translateFromOrigin = new Matrix(1f, 0f, 0f, 1f, center.X, center.Y);

			translateToOrigin.Multiply(scaleMatrix, MatrixOrder.Append);
			translateToOrigin.Multiply(translateFromOrigin, MatrixOrder.Append);

			this.Multiply(translateToOrigin, order);
		}

		#endregion // Scale

		#region Shear

		/// <summary>
		/// Multiplies this <see cref="Matrix"/> by a shearing matrix
		/// and prepends the shearing matrix. Same as Shear(shearX, shearY, MatrixOrder.Prepend).
		/// </summary>
		/// <param name="shearX">The horizontal shearing factor.</param>
		/// <param name="shearY">The vertical shearing factor.</param>
		/// <seealso cref="Shear(float, float, MatrixOrder)"/>
		/// <seealso cref="ShearAt(float, float, Point)"/>
		/// <seealso cref="ShearAt(float, float, Point, MatrixOrder)"/>
		public void Shear(float shearX, float shearY)
		{
			Shear(shearX, shearY, MatrixOrder.Prepend);
		}

		/// <summary>
		/// Multiplies this <see cref="Matrix"/> by a shearing matrix
		/// in the specified order.
		/// </summary>
		/// <param name="shearX">The horizontal shearing factor.</param>
		/// <param name="shearY">The vertical shearing factor.</param>
		/// <param name="order">A <see cref="MatrixOrder"/> that specifies if the multiplication is to be append or prepend.</param>
		/// <seealso cref="Shear(float, float)"/>
		/// <seealso cref="ShearAt(float, float, Point)"/>
		/// <seealso cref="ShearAt(float, float, Point, MatrixOrder)"/>
		public void Shear(float shearX, float shearY, MatrixOrder order)
		{
			SealableBase.VerifyNotSealed(this);

			// shearX goes in M21 and shearY in M12, so x' = x + y*shearX and y' = x*shearY + y.
			// Shear(0.5, 0) moves (0,2) to (1,2).
			Matrix shearMatrix = new Matrix(1f, shearY, shearX, 1f, 0f, 0f);
			this.Multiply(shearMatrix, order);
		}

		/// <summary>
		/// Multiplies this <see cref="Matrix"/> by a shearing matrix
		/// using the specified center point. Same as ShearAt(shearX, shearY, center, MatrixOrder.Prepend).
		/// </summary>
		/// <param name="shearX">The horizontal shearing factor.</param>
		/// <param name="shearY">The vertical shearing factor.</param>
		/// <param name="center">The center <see cref="Point"/> of the geometric shear.</param>
		/// <exception cref="ArgumentNullException"><paramref name="center"/> is a null reference.</exception>
		/// <seealso cref="Shear(float, float)"/>
		/// <seealso cref="Shear(float, float, MatrixOrder)"/>
		/// <seealso cref="ShearAt(float, float, Point, MatrixOrder)"/>
		public void ShearAt(float shearX, float shearY, Point center)
		{
			ShearAt(shearX, shearY, center, MatrixOrder.Prepend);
		}

		/// <summary>
		/// Multiplies this <see cref="Matrix"/> by a shearing matrix
		/// using the specified center point in the specified order.
		/// </summary>
		/// <param name="shearX">The horizontal shearing factor.</param>
		/// <param name="shearY">The vertical shearing factor.</param>
		/// <param name="center">The center <see cref="Point"/> of the geometric shear.</param>
		/// <param name="order">A <see cref="MatrixOrder"/> that specifies if the multiplication is to be append or prepend.</param>
		/// <exception cref="ArgumentNullException"><paramref name="center"/> is a null reference.</exception>
		/// <seealso cref="Shear(float, float)"/>
		/// <seealso cref="Shear(float, float, MatrixOrder)"/>
		/// <seealso cref="ShearAt(float, float, Point)"/>
		public void ShearAt(float shearX, float shearY, Point center, MatrixOrder order)
		{
			SealableBase.VerifyNotSealed(this);

			if (center == null)
				throw new ArgumentNullException("center");

			Matrix translateToOrigin = new Matrix(1f, 0f, 0f, 1f, -center.X, -center.Y);
			Matrix shearMatrix = new Matrix(1f, shearY, shearX, 1f, 0f, 0f);
			Matrix translateFromOrigin = new Matrix(1f, 0f, 0f, 1f, center.X, center.Y);

			translateToOrigin.Multiply(shearMatrix, MatrixOrder.Append);
			translateToOrigin.Multiply(translateFromOrigin, MatrixOrder.Append);

			this.Multiply(translateToOrigin, order);
		}

		#endregion // Shear

		#region Skew

		/// <summary>
		/// Multiplies this <see cref="Matrix"/> by a skewing matrix
		/// and prepends the skewing matrix. Same as Skew(skewX, skewY, MatrixOrder.Prepend).
		/// </summary>
		/// <param name="skewX">The skewing angle of the x-axis, in degrees.</param>
		/// <param name="skewY">The skewing angle of the y-axis, in degrees.</param>
		/// <seealso cref="Skew(float, float, MatrixOrder)"/>
		/// <seealso cref="SkewAt(float, float, Point)"/>
		/// <seealso cref="SkewAt(float, float, Point, MatrixOrder)"/>
		/// <remarks>
		/// <p class="note"><b>Note:</b> Skewing is essentially the same as shearing except that skewing
		/// is defined by the actual skew angles and shearing is defined by the tangent of the skew angles.
		/// </p>
		/// </remarks>
		public void Skew(float skewX, float skewY)
		{
			Skew(skewX, skewY, MatrixOrder.Prepend);
		}

		/// <summary>
		/// Multiplies this <see cref="Matrix"/> by a skewing matrix in the specified order.
		/// </summary>
		/// <param name="skewX">The skewing angle of the x-axis, in degrees.</param>
		/// <param name="skewY">The skewing angle of the y-axis, in degrees.</param>
		/// <param name="order">A <see cref="MatrixOrder"/> that specifies if the multiplication is to be append or prepend.</param>
		/// <seealso cref="Skew(float, float)"/>
		/// <seealso cref="SkewAt(float, float, Point)"/>
		/// <seealso cref="SkewAt(float, float, Point, MatrixOrder)"/>
		/// <remarks>
		/// <p class="note"><b>Note:</b> Skewing is essentially the same as shearing except that skewing
		/// is defined by the actual skew angles and shearing is defined by the tangent of the skew angles.
		/// </p>
		/// </remarks>
		public void Skew(float skewX, float skewY, MatrixOrder order)
		{
			SealableBase.VerifyNotSealed(this);

			double radiansX = skewX * Utils.ComputationUtils.DEGREES_TO_RADIANS;
			double radiansY = skewY * Utils.ComputationUtils.DEGREES_TO_RADIANS;

			// Shear the matrix in the x plane and in the y plane:
			float shearX = (float)Math.Tan(radiansX);
			// A skew angle becomes a shear factor through its tangent, so 45 degrees gives a
			// factor of 1 and 0 degrees gives 0.
			float shearY = (float)Math.Tan(radiansY);

			// From here on the code matches Shear with the tangents as factors.
			Matrix shearMatrix = new Matrix(1f, shearY, shearX, 1f, 0f, 0f);
			this.Multiply(shearMatrix, order);
		}

		/// <summary>
		/// Multiplies this <see cref="Matrix"/> by a skewing matrix
		/// using the specified center point. Same as SkewAt(skewX, skewY, center, MatrixOrder.Prepend).
		/// </summary>
		/// <param name="skewX">The skewing angle of the x-axis, in degrees.</param>
		/// <param name="skewY">The skewing angle of the y-axis, in degrees.</param>
		/// <param name="center">The center <see cref="Point"/> of the geometric skew.</param>
		/// <exception cref="ArgumentNullException"><paramref name="center"/> is a null reference.</exception>
		/// <seealso cref="Skew(float, float)"/>
		/// <seealso cref="Skew(float, float, MatrixOrder)"/>
		/// <seealso cref="ShearAt(float, float, Point, MatrixOrder)"/>
		/// <remarks>
		/// <p class="note"><b>Note:</b> Skewing is essentially the same as shearing except that skewing
		/// is defined by the actual skew angles and shearing is defined by the tangent of the skew angles.
		/// </p>
		/// </remarks>
		public void SkewAt(float skewX, float skewY, Point center)
		{
			SkewAt(skewX, skewY, center, MatrixOrder.Prepend);
		}

		/// <summary>
		/// Multiplies this <see cref="Matrix"/> by a skewing matrix
		/// using the specified center point in the specified order.
		/// </summary>
		/// <param name="skewX">The skewing angle of the x-axis, in degrees.</param>
		/// <param name="skewY">The skewing angle of the y-axis, in degrees.</param>
		/// <param name="center">The center <see cref="Point"/> of the geometric skew.</param>
		/// <param name="order">A <see cref="MatrixOrder"/> that specifies if the multiplication is to be append or prepend.</param>
		/// <exception cref="ArgumentNullException"><paramref name="center"/> is a null reference.</exception>
		/// <seealso cref="Skew(float, float)"/>
		/// <seealso cref="Skew(float, float, MatrixOrder)"/>
		/// <seealso cref="SkewAt(float, float, Point)"/>
		/// <remarks>
		/// <p class="note"><b>Note:</b> Skewing is essentially the same as shearing except that skewing
		/// is defined by the actual skew angles and shearing is defined by the tangent of the skew angles.
		/// </p>
		/// </remarks>
		public void SkewAt(float skewX, float skewY, Point center, MatrixOrder order)
		{
			SealableBase.VerifyNotSealed(this);

			if (center == null)
				throw new ArgumentNullException("center");

			double radiansX = skewX * Utils.ComputationUtils.DEGREES_TO_RADIANS;
			double radiansY = skewY * Utils.ComputationUtils.DEGREES_TO_RADIANS;

			// Shear the matrix in the x plane and in the y plane:
			float shearX = (float)Math.Tan(radiansX);
			float shearY = (float)Math.Tan(radiansY);

			Matrix translateToOrigin = new Matrix(1f, 0f, 0f, 1f, -center.X, -center.Y);
			Matrix shearMatrix = new Matrix(1f, shearY, shearX, 1f, 0f, 0f);
			Matrix translateFromOrigin = new Matrix(1f, 0f, 0f, 1f, center.X, center.Y);

			translateToOrigin.Multiply(shearMatrix, MatrixOrder.Append);
			translateToOrigin.Multiply(translateFromOrigin, MatrixOrder.Append);

			this.Multiply(translateToOrigin, order);
		}

		#endregion // Skew

		#region TransformPoint

		/// <summary>
		/// Applies this <see cref="Matrix"/> to the specified coordinates.
		/// </summary>
		/// <param name="x">The x-coordinate to transform.</param>
		/// <param name="y">The y-coordinate to transform.</param>
		/// <returns>The transformed <see cref="Point"/>.</returns>
		/// <seealso cref="TransformPoint(Point)"/>
		/// <seealso cref="TransformPoints(Point[])"/>
		/// <seealso cref="TransformPoints(PointCollection)"/>
		public Point TransformPoint(float x, float y)
		{
			// This is the row-vector product with the matrix, including the translation.
			float x2 = x * _m11 + y * _m21 + _offsetX;
			float y2 = x * _m12 + y * _m22 + _offsetY;

			return new Point(x2, y2);
		}

		/// <summary>
		/// Applies this <see cref="Matrix"/> to the specified <see cref="Point"/>.
		/// </summary>
		/// <param name="point">The <see cref="Point"/> to transform.</param>
		/// <returns>The transformed <see cref="Point"/>.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="point"/> is a null reference.</exception>
		/// <seealso cref="TransformPoint(float, float)"/>
		/// <seealso cref="TransformPoints(Point[])"/>
		/// <seealso cref="TransformPoints(PointCollection)"/>
		public Point TransformPoint(Point point)
		{
			if (point == null)
				throw new ArgumentNullException("point");

			// A new Point is returned and the argument is left unchanged.
			return TransformPoint(point.X, point.Y);
		}

		/// <summary>
		/// Applies this <see cref="Matrix"/> to the specified array of points.
		/// </summary>
		/// <param name="points">The array of points to transform.</param>
		/// <exception cref="ArgumentNullException"><paramref name="points"/> is a null reference.</exception>
		/// <seealso cref="TransformPoint(float, float)"/>
		/// <seealso cref="TransformPoint(Point)"/>
		/// <seealso cref="TransformPoints(PointCollection)"/>
		public void TransformPoints(Point[] points)
		{
			if (points == null)
				throw new ArgumentNullException("points");

			foreach (Point onePoint in points)
			{
				// Both results are computed before either coordinate is written back. Writing X
				// first would feed the new X into the Y formula.
				float x = onePoint.X * _m11 + onePoint.Y * _m21 + _offsetX;
				float y = onePoint.X * _m12 + onePoint.Y * _m22 + _offsetY;

				// Point is a class, so this changes the caller's objects in place. A Point that
				// appears twice in the array is transformed twice.
				onePoint.X = x;
				onePoint.Y = y;
			}
		}

		/// <summary>
		/// Applies this <see cref="Matrix"/> to the specified points.
		/// </summary>
		/// <param name="points">The points to transform.</param>
		/// <exception cref="ArgumentNullException"><paramref name="points"/> is a null reference.</exception>
		/// <seealso cref="TransformPoint(float, float)"/>
		/// <seealso cref="TransformPoint(Point)"/>
		/// <seealso cref="TransformPoints(Point[])"/>
		public void TransformPoints(PointCollection points)
		{
			if (points == null)
				throw new ArgumentNullException("points");

			foreach (Point onePoint in points)
			{
				// Both results are computed before either coordinate is written back, and the
				// collection's Point objects are changed in place, as in the array overload.
				float x = onePoint.X * _m11 + onePoint.Y * _m21 + _offsetX;
				float y = onePoint.X * _m12 + onePoint.Y * _m22 + _offsetY;

				onePoint.X = x;
				onePoint.Y = y;
			}
		}

		#endregion // TransformPoint

		#region Translate

		/// <summary>
		/// Updates the <see cref="OffsetX"/> and <see cref="OffsetY"/> properties of this <see cref="Matrix"/>
		/// by prepending the specified translation vector.
		/// Same as Translate(offsetX, offsetY, MatrixOrder.Prepend).
		/// </summary>
		/// <param name="offsetX">The value of the right translation (x-axis direction) to apply.</param>
		/// <param name="offsetY">The value of the down translation (y-axis direction) to apply.</param>
		/// <seealso cref="Translate(float, float, MatrixOrder)"/>
		/// <seealso cref="OffsetX"/>
		/// <seealso cref="OffsetY"/>
		public void Translate(float offsetX, float offsetY)
		{
			Translate(offsetX, offsetY, MatrixOrder.Prepend);
		}

		/// <summary>
		/// Updates the <see cref="OffsetX"/> and <see cref="OffsetY"/> properties of this <see cref="Matrix"/>
		/// by applying the specified translation vector in the specified order.
		/// </summary>
		/// <param name="offsetX">The value of the right translation (x-axis direction) to apply.</param>
		/// <param name="offsetY">The value of the down translation (y-axis direction) to apply.</param>
		/// <param name="order">Determines the order in which the new translation vector is added to the existing transformation matrix.</param>
		/// <seealso cref="Translate(float, float)"/>
		/// <seealso cref="OffsetX"/>
		/// <seealso cref="OffsetY"/>
		public void Translate(float offsetX, float offsetY, MatrixOrder order)
		{
			SealableBase.VerifyNotSealed(this);

			// Prepend puts the offset through the existing transform, while Append adds it in
			// final coordinates. With an existing scale of 2, Translate(5, 0) gives OffsetX 10
			// when prepended and 5 when appended.
			Matrix translationMatrix = new Matrix(1, 0, 0, 1, offsetX, offsetY);
			this.Multiply(translationMatrix, order);
		}

		#endregion // Translate

		#endregion // Public

		#endregion // Methods
	}
}
