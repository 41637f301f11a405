/*
 * Draws an ellipse shape, outlined and filled, inside the area's scene, rotating it about its
 * center when the shape has a nonzero angle.
 */
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.Projection.Shapes
{
	#region EllipseArea

	internal class EllipseArea : Area
    {
        #region Data

        private Infragistics.Documents.Report.Shapes.Ellipse _ellipse;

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

        public EllipseArea( Infragistics.Documents.Report.Shapes.Ellipse ellipse )
        {
            _ellipse = ellipse;
        }

        #endregion Constructors

        #region Area Members

        /// <summary>
        /// An area with zero or negative width or height draws nothing. Otherwise the ellipse's box
        /// is offset by the area corner plus the scene's Left and Top.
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

            // Both the pen and the brush are set because the ellipse is drawn with StrokeAndFill.
            graphics.Pen = _ellipse.Pen;
            graphics.Brush = _ellipse.Brush;

            // With an angle of 0 the ellipse is drawn straight away, with no state save or
            // rotation.
            if ( _ellipse.Angle == 0 ) // fast case
            {
                graphics.DrawEllipse( left + _ellipse.X, top + _ellipse.Y,
                    _ellipse.Width, _ellipse.Height, PaintMode.StrokeAndFill );
            }
            else
            {
                Point center = _ellipse.GetCenter();

                graphics.SaveState();
                // The pivot is GetCenter moved by the same offset as the box, so the ellipse turns
                // in place. The RestoreState that follows stops the rotation from affecting later
                // drawing.
                graphics.Rotate( left + center.X, top + center.Y, _ellipse.Angle );

                graphics.DrawEllipse( left + _ellipse.X, top + _ellipse.Y,
                    _ellipse.Width, _ellipse.Height, PaintMode.StrokeAndFill );

                graphics.RestoreState();
            }
        }

        #endregion
    }

    #endregion EllipseArea
}
