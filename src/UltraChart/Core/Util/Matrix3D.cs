using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Core.Util
{
	// Summary description for Matrix3D.
	// 
	[ComVisible(true)]
	public class Matrix3D
	{
		// matrix
		// 
		private float xx;
		private float xy;
		private float xz;
		private float xo;
		private float yx;
		private float yy;
		private float yz;
		private float yo;
		private float zx;
		private float zy;
		private float zz;
		private float zo;


		/// <summary>
		/// Tracks the accumulated uniform scale so transform(float) can scale distances; the
		/// three-factor scale records only xf.
		/// </summary>
		private float scale_f = 1;


		// default identity matrix... never translated..
		public Matrix3D()
		{
			xx = 1;
			yy = 1;
			zz = 1;
			// The other fields default to 0, which together with the 1s on the diagonal makes the
			// identity with no translation.
			scale_f = 1;
		}

		/// <summary>
		/// Applies a scale.
		/// </summary>
		/// <param name="f"></param>
		public void scale(float f)
		{
			xx *= f;
			xy *= f;
			xz *= f;
			// The offsets scale too, so the scale applies after any translation already present.
			xo *= f;

			yx *= f;
			yy *= f;
			yz *= f;
			yo *= f;

			zx *= f;
			zy *= f;
			zz *= f;
			zo *= f;

			scale_f *= f;
		}

        /// <summary>
        /// Applies a scale.
        /// </summary>
        /// <param name="xf"></param>
        /// <param name="yf"></param>
        /// <param name="zf"></param>
        public void scale(float xf, float yf, float zf)
        {
            xx *= xf;
            xy *= xf;
            xz *= xf;
            xo *= xf;

            yx *= yf;
            yy *= yf;
            yz *= yf;
            yo *= yf;

            zx *= zf;
            zy *= zf;
            zz *= zf;
            zo *= zf;

            scale_f *= xf;
        }

        /// <summary>
        /// Applies a translation.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        public void translate(float x, float y, float z)
        {
            xo += x;
            yo += y;
            zo += z;
        }

		// 
		// rotation
		// 
		// y angle rotation(clockwise.. from positive z..towards
		// positive x)
		// 
		public void yrot(double theta)
		{
			// Theta is taken in degrees.
			theta *= 0.017453292519943295; // degrees to radians
			double cos = System.Math.Cos(theta);
			double sin = System.Math.Sin(theta);

			float _xx = (float)(xx * cos + zx * sin);
			float _xy = (float)(xy * cos + zy * sin);
			float _xz = (float)(xz * cos + zz * sin);
			float _xo = (float)(xo * cos + zo * sin);

			float _zx = (float)(zx * cos - xx * sin);
			float _zy = (float)(zy * cos - xy * sin);
			float _zz = (float)(zz * cos - xz * sin);
			float _zo = (float)(zo * cos - xo * sin);

			// New values are computed into temporaries first, because each row update reads the
			// old values of the other row.
			xo = _xo;
			xx = _xx;
			xy = _xy;
			xz = _xz;
			zo = _zo;
			zx = _zx;
			zy = _zy;
			zz = _zz;
		}

		// 
		// x angle rotation(counter clockwise.. from positive y..towards
		// positive z)
		// 
		public void xrot(double theta)
		{
			theta *= 0.017453292519943295; // degrees to radians
			double cos = System.Math.Cos(theta);
			double sin = System.Math.Sin(theta);

			float _yx = (float)(yx * cos + zx * sin);
			float _yy = (float)(yy * cos + zy * sin);
			float _yz = (float)(yz * cos + zz * sin);
			float _yo = (float)(yo * cos + zo * sin);

			float _zx = (float)(zx * cos - yx * sin);
			float _zy = (float)(zy * cos - yy * sin);
			float _zz = (float)(zz * cos - yz * sin);
			float _zo = (float)(zo * cos - yo * sin);

			yo = _yo;
			yx = _yx;
			yy = _yy;
			yz = _yz;
			zo = _zo;
			zx = _zx;
			zy = _zy;
			zz = _zz;
		}

		// 
		// z angle rotation(clockwise.. from positive y..towards
		// positive x)
		// 
		public void zrot(double theta)
		{
			theta *= 0.017453292519943295; // degrees to radians
			double cos = System.Math.Cos(theta);
			double sin = System.Math.Sin(theta);

			float _yx = (float)(yx * cos + xx * sin);
			float _yy = (float)(yy * cos + xy * sin);
			float _yz = (float)(yz * cos + xz * sin);
			float _yo = (float)(yo * cos + xo * sin);

			float _xx = (float)(xx * cos - yx * sin);
			float _xy = (float)(xy * cos - yy * sin);
			float _xz = (float)(xz * cos - yz * sin);
			float _xo = (float)(xo * cos - yo * sin);

			yo = _yo;
			yx = _yx;
			yy = _yy;
			yz = _yz;
			xo = _xo;
			xx = _xx;
			xy = _xy;
			xz = _xz;
		}

		// 
		// mult( Matrix3D )
		// 
		public void mult(Matrix3D rhs)
		{
			// The result is this transform followed by rhs, with the translation of rhs added
			// last.
			float _xx_xx = xx * rhs.xx + yx * rhs.xy + zx * rhs.xz;
			float _xy_xx = xy * rhs.xx + yy * rhs.xy + zy * rhs.xz;
			float _xz_xx = xz * rhs.xx + yz * rhs.xy + zz * rhs.xz;
			float _xo_xx = xo * rhs.xx + yo * rhs.xy + zo * rhs.xz + rhs.xo;

			float _xx_yx = xx * rhs.yx + yx * rhs.yy + zx * rhs.yz;
			float _xy_yx = xy * rhs.yx + yy * rhs.yy + zy * rhs.yz;
			float _xz_yx = xz * rhs.yx + yz * rhs.yy + zz * rhs.yz;
			float _xo_yx = xo * rhs.yx + yo * rhs.yy + zo * rhs.yz + rhs.yo;

			float _xx_zx = xx * rhs.zx + yx * rhs.zy + zx * rhs.zz;
			float _xy_zx = xy * rhs.zx + yy * rhs.zy + zy * rhs.zz;
			float _xz_zx = xz * rhs.zx + yz * rhs.zy + zz * rhs.zz;
			float _xo_zx = xo * rhs.zx + yo * rhs.zy + zo * rhs.zz + rhs.zo;

			xx = _xx_xx;
			xy = _xy_xx;
			xz = _xz_xx;
			xo = _xo_xx;
			yx = _xx_yx;
			yy = _xy_yx;
			yz = _xz_yx;
			yo = _xo_yx;
			zx = _xx_zx;
			zy = _xy_zx;
			zz = _xz_zx;
			zo = _xo_zx;
		}

		// 
		// unit matrix... undos any transformations...
		// 
		public void unit()
		{
			xo = 0;
			xx = 1;
			xy = 0;
			xz = 0;

			yo = 0;
			yx = 0;
			yy = 1;
			yz = 0;

			zo = 0;
			zx = 0;
			zy = 0;
			zz = 1;

			scale_f = 1;
		}

		// 
		// transform an array of vertices
		// 
		public void transform(float[] v, int[] tv, int nvert)
		{
			float xx = this.xx;
			float xy = this.xy;
			float xz = this.xz;
			float xo = this.xo;
			float yx = this.yx;
			float yy = this.yy;
			float yz = this.yz;
			float yo = this.yo;
			float zx = this.zx;
			float zy = this.zy;
			float zz = this.zz;
			float zo = this.zo;

			// Vertices are packed as x,y,z triples and walked from the last to the first; nvert
			// must not exceed v.Length / 3 or tv.Length / 3.
			for (int i = nvert * 3; (i -= 3) >= 0;)
			{
				float x = v[i];
				float y = v[i + 1];
				float z = v[i + 2];

				// The cast to int truncates toward zero rather than rounding.
				tv[i] = (int)(x * xx + y * xy + z * xz + xo);
				tv[i + 1] = (int)(x * yx + y * yy + z * yz + yo);
				// Depth is multiplied by 100000 before truncation so integer depths keep five
				// decimal places, e.g. z = 0.123456 is stored as 12345.
				tv[i + 2] = (int)((x * zx + y * zy + z * zz + zo) * 100000);
			}
		}

		/// 
		/// transform an array of vertices
		/// 
		/// <param name="v"></param>
		/// <param name="nvert"></param>
		public void transform(float[] v, int nvert)
		{
			float xx = this.xx;
			float xy = this.xy;
			float xz = this.xz;
			float xo = this.xo;
			float yx = this.yx;
			float yy = this.yy;
			float yz = this.yz;
			float yo = this.yo;
			float zx = this.zx;
			float zy = this.zy;
			float zz = this.zz;
			float zo = this.zo;

			for (int i = nvert * 3; (i -= 3) >= 0;)
			{
				float x = v[i];
				float y = v[i + 1];
				float z = v[i + 2];

				v[i] = x * xx + y * xy + z * xz + xo;
				v[i + 1] = x * yx + y * yy + z * yz + yo;
				v[i + 2] = x * zx + y * zy + z * zz + zo;
			}
		}

		/// <summary>
		/// Transforms an array of vertices.
		/// </summary>
		/// <param name="program"></param>
		/// <param name="index"></param>
		/// <param name="count"></param>
		public void transform(object[] program, int index, int count)
		{
			for(int i = 0; i < count; i++)
			{
				transform(program, index + i * 3);
			}
		}

		/// <summary>
		/// Transforms an array of vertices.
		/// </summary>
		/// <param name="program"></param>
		/// <param name="index"></param>
		public void transform(object[] program, int index)
		{
			float xx = this.xx;
			float xy = this.xy;
			float xz = this.xz;
			float xo = this.xo;
			float yx = this.yx;
			float yy = this.yy;
			float yz = this.yz;
			float yo = this.yo;
			float zx = this.zx;
			float zy = this.zy;
			float zz = this.zz;
			float zo = this.zo;

			float x = (float)program[index]; // get and cast the x coord...
			float y = (float)program[index + 1]; // get and cast the y coord...
			// Each slot must hold a boxed float; another type such as a boxed double throws
			// InvalidCastException on unboxing.
			float z = (float)program[index + 2];   // get and cast the z coord...

			// transform and update...
			// update back into the program...
			program[index] = x * xx + y * xy + z * xz + xo;
			program[index + 1] = x * yx + y * yy + z * yz + yo;
			// Depth is scaled by 100000 to match the integer-array overload, but it is left as a
			// float here.
			program[index + 2] = (x * zx + y * zy + z * zz + zo) * 100000.0f;
		}

		/// <summary>
		/// Transform a distance measurement -- in our World Transform context this only obeys scaling...
		/// </summary>
		/// <param name="dist"></param>
		public float transform(float dist)
		{
			// Translation and rotation do not change a length; only the recorded scale does.
			return dist * scale_f;
		}

		/// <summary>
		/// Debug support
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return "[" + xo + "," + xx + "," + xy + "," + xz + ";" +
										  yo + "," + yx + "," + yy + "," + yz + ";" +
										  zo + "," + zx + "," + zy + "," + zz + "]";
		}
	}
}
