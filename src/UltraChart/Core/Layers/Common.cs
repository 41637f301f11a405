using Infragistics.UltraChart.Core.Primitives;

namespace Infragistics.UltraChart.Core.Layers
{
    #region Common


    #region Label3DPosition

    /// <summary>
    /// Represents the place where label will be drawn.
    /// </summary>
    internal class Label3DPosition
    {
        // 3d axis
        internal Axis3DNew axis;
        // 3d point position
        internal Vector3 LabelPosition;

		internal Vector3 AxisPosition;

        // label text
        internal object textObject;
        // label orientation
        internal Label3DOrientation orientation;
        // brush to draw label
        internal System.Drawing.Color color;
        // true if the label is above the front face of chart 
        internal bool front = true;

        /// <summary>
        /// These fields have no default set here, so until assigned Value and PercentValue are 0,
        /// Label is null and PointIndex is 0.
        /// </summary>
        internal double Value, PercentValue;
        internal string Label;
        internal int PointIndex;
    }

    #endregion

    #endregion

    #region Vector3

    /// <summary>
    /// Implementes vector in 3D space.
    /// </summary>
    internal class Vector3
    {
        #region Vector3 Constructors

        /// <summary>
        /// Initialize vector' components to 0.
        /// </summary>
        internal Vector3()
        {
        }

        /// <summary>
        /// Initialize vector by setting its components.
        /// </summary>
        /// <param name="x">value of x component</param>
        /// <param name="y">value of y component</param>
        /// <param name="z">value of z component</param>
        internal Vector3( float x, float y, float z )
        {
            X = x;
            Y = y;
            Z = z;
        }

        internal Vector3( Vector3 vector )
        {
            // Throws NullReferenceException when vector is null.
            X = vector.X;
            Y = vector.Y;
            Z = vector.Z;
        }

        internal Vector3 Copy()
        {
            // Returns an independent instance; since Vector3 is a class, plain assignment would
            // share one object and later edits would move both.
            return new Vector3( X, Y, Z );
        }

        #endregion Vector3 Constructors

        #region Vector3 Properties

        /// <summary>
        /// return vector as Point.
        /// </summary>
        internal System.Drawing.PointF PointF
        {
            get 
            {
                // Z is dropped, so this is only meaningful once the point has already been
                // projected to screen coordinates.
                return new System.Drawing.PointF( X, Y );
            }
        }

        #endregion Vector3 Properties

        #region Vector3 Methods

        /// <summary>
        /// Calculate vector product of the specified vectors.
        /// </summary>
        /// <param name="vt1">first vector</param>
        /// <param name="vt2">second vector</param>
        /// <returns>vector product of vt1 and vt2</returns>
        internal static Vector3 Multiply( Vector3 vt1, Vector3 vt2 )
        {
            Vector3 vt = new Vector3();
            // Cross product, right-handed: (1,0,0) x (0,1,0) gives (0,0,1); swapping the arguments
            // negates the result. The result is a new vector and neither argument is changed.
            vt.X = vt1.Y * vt2.Z - vt1.Z * vt2.Y;
            vt.Y = vt1.Z * vt2.X - vt1.X * vt2.Z;
            vt.Z = vt1.X * vt2.Y - vt1.Y * vt2.X;
            return vt;
        }

        public override string ToString()
        {
            // Uses the current culture, so the decimal separator can differ between machines.
            return "{Vector3} X: " + this.X + ", Y: " + this.Y + ", Z: " + this.Z;
        }

        #endregion  Vector3 Methods

        #region Vector3 Members

        /// <summary>
        /// Fields default to 0, which is why the parameterless constructor leaves the vector at the
        /// origin.
        /// </summary>
        internal float X;
        internal float Y;
        internal float Z;

        #endregion Vector3 Members
    }

    #endregion
}
