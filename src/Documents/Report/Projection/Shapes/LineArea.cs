/*
 * Draws a single straight line from a line shape with that shape's pen, with both end points moved
 * into the area's scene.
 */
using Infragistics.Documents.Report.Shapes;
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.Projection.Shapes
{
	#region LineArea

	internal class LineArea : Area
    {
        #region Data

        private Line _line;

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

        public LineArea( Line line )
        {
            _line = line;
        }

        #endregion Constructors

        #region Area Members

        /// <summary>
        /// No angle is applied here. Both ends get the same offset: with the area corner at (10,
        /// 20), scene Left 2, Top 3 and a line from (0, 0) to (50, 0), the line runs from (12, 23)
        /// to (62, 23).
        /// </summary>
        public override void Draw( IGraphics graphics )
        {
            if ( _width <= 0 || _height <= 0 )
            {
                return;
            }

            Point point = this.ClientToView( 0, 0 );

            float left = point.X + _scene.Left;
            float top  = point.Y + _scene.Top;

            graphics.Pen = _line.Pen;
            graphics.DrawLine( left + _line.X1, top + _line.Y1, left + _line.X2, top + _line.Y2 );
        }

        #endregion
    }

    #endregion LineArea
}
