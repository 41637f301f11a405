/*
 * Draws a polygon shape, outlined and filled, after copying its points into a new array moved into
 * the area's scene.
 */
using Infragistics.Documents.Report.Shapes;
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.Projection.Shapes
{
	#region PolygonArea

	internal class PolygonArea : Area
    {
        #region Data

        private Polygon _polygon;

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

        public PolygonArea( Polygon polygon )
        {
            _polygon = polygon;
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

            // A new array is built so the shape's own Points stay unchanged. With left 10 and top
            // 5, a point (3, 4) is passed as (13, 9). An empty Points array yields an empty array
            // for DrawPolygon.
            int length = _polygon.Points.Length;

            Point[] points = new Point[ length ];

            for ( int i = 0; i < length; i++ )
            {
                Point p = _polygon.Points[ i ];
                points[ i ] = new Point( left + p.X, top + p.Y );
            }

            // The pen and brush are set right before the StrokeAndFill draw, and no angle is
            // applied to polygons here.
            graphics.Pen   = _polygon.Pen;
            graphics.Brush = _polygon.Brush;
            graphics.DrawPolygon( points, PaintMode.StrokeAndFill );
        }

        #endregion
    }

    #endregion PolygonArea
}
