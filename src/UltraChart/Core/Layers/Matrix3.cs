/*
 * A 4x4 affine transform stored row-major in a flat 16-float array, plus projection settings.
 * RotateX/Y/Z and Translate each build an elementary matrix and post-multiply it onto the current
 * one. Transform then maps a Vector3 in place in three steps: the matrix, an optional perspective
 * divide toward EyeDistance, and 2D scaling around Center. Z is never changed by the two
 * projection steps.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraChart.Core.Layers
{
	internal class Matrix3
	{
		float eyeDistance;

		PointF center = new PointF(0, 0);

		float scale = 1;

		/// <summary>
		/// Element (row, column) lives at index column + row * 4; the constructor starts it as
		/// identity.
		/// </summary>
		float[] elements = new float[16];

		#region Private Methods

		private void SetElements(Matrix3 matrix)
		{
			for (int i=0; i<=15; i++)
				elements[i] = matrix.elements[i];
		}

		private float GetElement(int row, int column)
		{
			int i = column+row*4;
			return (elements[i]);
		}

		private void SetElement(int row, int column, float value)
		{
			if (row>3 || row <0)
				throw new ArgumentOutOfRangeException("row", row, "Matrix3 – A row index is Out Of Range.");
			if (column>3 || column<0)
				throw new ArgumentOutOfRangeException("column", column, "Matrix3 – A column index is Out Of Range.");
			int i = column+row*4;
			elements[i] = value;
		}

		/// <summary>
		/// Replaces this with this × matrix. Points are multiplied on the right, so the operation
		/// called last is the first one applied to a point: RotateX then Translate moves the point
		/// before rotating it.
		/// </summary>
		private void Multiply(Matrix3 matrix)
		{
			Matrix3 tMatrix = new Matrix3();
			for (int i=0; i<=3; i++)
			{
				for (int j=0; j<=3; j++)
				{
					float valueTmp = 0;
					for (int k=0; k<=3; k++)
					{
						valueTmp+=GetElement(j, k)*matrix.GetElement(k, i);
						tMatrix.SetElement(j, i, valueTmp);
					}
				}
			}
			SetElements(tMatrix);			
		}

		/// <summary>
		/// Uses only the top three rows, adding column 3 as translation; there is no homogeneous
		/// divide, and perspective is applied separately.
		/// </summary>
		private void Multiply(Vector3 vector)
		{
			float x = vector.X, y = vector.Y, z = vector.Z;
			vector.X = elements[0]*x + elements[1]*y + elements[2]*z + elements[3];
			vector.Y = elements[4]*x + elements[5]*y + elements[6]*z + elements[7];
			vector.Z = elements[8]*x + elements[9]*y + elements[10]*z + elements[11];
		}

		private void Reset()
		{
			Reset(this);
		}

		private static void Reset(Matrix3 matrix)
		{
			for (int i=0; i<=15; i++)
				matrix.elements[i] = 0;
			for (int i=0; i<=3; i++)
				matrix.SetElement(i, i, 1);
		}

		#endregion Private Methods

		#region Public Methods

		internal Matrix3()
		{
			this.Reset();
		}

		/// <summary>
		/// Angles are in radians. With the signs shown this gives Y' = cos·y + sin·z and Z' =
		/// −sin·y + cos·z; an angle of zero leaves the identity, so the multiply changes nothing.
		/// </summary>
		internal void RotateX(float angle)
		{
			Matrix3 tMatrix = new Matrix3();
			if (angle != 0)
			{
				tMatrix.SetElement(1, 1,  (float)Math.Cos(angle));
				tMatrix.SetElement(1, 2,  (float)-Math.Sin(-angle));
				tMatrix.SetElement(2, 1,  (float)Math.Sin(-angle));
				tMatrix.SetElement(2, 2,  (float)Math.Cos(angle));
			}
			Multiply(tMatrix);
		}

		/// <summary>
		/// Gives X' = cos·x − sin·z and Z' = sin·x + cos·z; zero leaves the identity.
		/// </summary>
		internal void RotateY(float angle)
		{
			Matrix3 tMatrix = new Matrix3();
			if (angle != 0)
			{
				tMatrix.SetElement(0, 0,  (float)Math.Cos(angle));
				tMatrix.SetElement(0, 2,  (float)Math.Sin(-angle));
				tMatrix.SetElement(2, 0,  (float)-Math.Sin(-angle));
				tMatrix.SetElement(2, 2,  (float)Math.Cos(angle));
			}
			Multiply(tMatrix);
		}

		/// <summary>
		/// Gives X' = cos·x + sin·y and Y' = −sin·x + cos·y; zero leaves the identity.
		/// </summary>
		internal void RotateZ(float angle)
		{
			Matrix3 tMatrix = new Matrix3();
			if (angle != 0)
			{
				tMatrix.SetElement(0, 0,  (float)Math.Cos(angle));
				tMatrix.SetElement(0, 1,  (float)-Math.Sin(-angle));
				tMatrix.SetElement(1, 0,  (float)Math.Sin(-angle));
				tMatrix.SetElement(1, 1,  (float)Math.Cos(angle));
			}
			Multiply(tMatrix);
		}

		/// <summary>
		/// Puts the offset in column 3 of an identity matrix.
		/// </summary>
		internal void Translate(Vector3 point)
		{
			Matrix3 tMatrix = new Matrix3();
			tMatrix.SetElement(0, 0, 1.0f);
			tMatrix.SetElement(1, 1, 1.0f);
			tMatrix.SetElement(2, 2, 1.0f);
			tMatrix.SetElement(3, 3, 1.0f);
			tMatrix.SetElement(0, 3, point.X);
			tMatrix.SetElement(1, 3, point.Y);
			tMatrix.SetElement(2, 3, point.Z);	
			Multiply(tMatrix);
		}

		internal void Transform(Vector3 point)
		{
			Transform(point, true);
		}

		/// <summary>
		/// The order is fixed: affine multiply, then perspective, then scaling.
		/// </summary>
		internal void Transform(Vector3 point, bool perspective)
		{
			Multiply(point);
			if (perspective)
				ApplyPerspective(point);
			ApplyScale(point);
		}

		internal PointF Center
		{
			get{return center;}
			set{center = value;}
		}

		internal float EyeDistance
		{
			get{return eyeDistance;}
			set{eyeDistance = value;}
		}

		internal float Scale
		{
			get{return scale;}
			set{scale = value;}
		}

		#endregion Public Methods

		#region Private Projection Methods

		/// <summary>
		/// Divides by the distance from the eye: with EyeDistance 1000, z = 200 and x = 400, x
		/// becomes 400 / 800 × 1000 = 500. An EyeDistance of zero turns perspective off.
		/// </summary>
		private void ApplyPerspective(Vector3 point)
		{
			if (eyeDistance != 0)
			{
				point.X = (point.X/(EyeDistance-point.Z))*EyeDistance;
				point.Y = (point.Y/(EyeDistance-point.Z))*EyeDistance;			
			}
		}

		/// <summary>
		/// Scales about Center: with Center.X 100 and Scale 2, x = 150 becomes 200.
		/// </summary>
		private void ApplyScale(Vector3 point)
		{
			point.X = (point.X - center.X)*scale+center.X;
			point.Y = (point.Y - center.Y)*scale+center.Y;
		}

		#endregion Private Projection Methods
	}
}
