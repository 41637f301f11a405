/*
 * Draws a polyline shape as connected line segments, using a copy of its points moved into the
 * area's scene.
 */
using Infragistics.Documents.Report.Shapes;
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.Projection.Shapes
{
	#region PolylineArea

	internal class PolylineArea : Area
    {
        #region Data

        private Polyline _polyline;

        #endregion Data

        #region Methods

        #region Public

        #endregion Public

        #region Protected

        #endregion Protected

        #region Private

        #endregion Private

        #endregion Methods

        #region Properties

        #region Public

        #endregion Public

        #region Protected

        #endregion Protected

        #region Private

        #endregion Private

        #endregion Properties

        #region Constructors

        public PolylineArea( Polyline polyline )
        {
            _polyline = polyline;
        }

        #endregion Constructors

        #region Area Members

        public override void Draw( IGraphics graphics )
        {
            if ( _width <= 0 || _height <= 0 )
            {
                return;
            }

            Point point = this.ClientToView( 0, 0 );

            float left = point.X + _scene.Left;
            float top  = point.Y + _scene.Top;

            // Points are copied into a new array rather than changed in place, so the shape keeps
            // its scene-relative coordinates. Each point gets left added to X and top added to Y.
            int length = _polyline.Points.Length;

            Point[] points = new Point[ length ];

            for ( int i = 0; i < length; i++ )
            {
                Point p = _polyline.Points[ i ];
                points[ i ] = new Point( left + p.X, top + p.Y );
            }

            // Only a pen is set, and no brush is applied to the polyline.
            graphics.Pen = _polyline.Pen;
            graphics.DrawLines( points );
        }

        #endregion
    }

    #endregion PolylineArea
}
