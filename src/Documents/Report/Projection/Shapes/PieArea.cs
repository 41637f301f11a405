/*
 * Draws a pie shape, outlined and filled, inside the area's scene, rotating it about its center
 * when the shape has a nonzero angle.
 */
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.Projection.Shapes
{
	#region PieArea

	internal class PieArea : Area
    {
        #region Data

        private Infragistics.Documents.Report.Shapes.Pie _pie;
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

        public PieArea( Infragistics.Documents.Report.Shapes.Pie pie )
        {
            _pie = pie;
        }

        #endregion Constructors

        #region Area Members

        public override void Draw( IGraphics graphics )
        {
            if ( _width <= 0 || _height <= 0 )
            {
                return;
            }

            // An area with zero or negative width or height returns before this point. Otherwise
            // the pie's box is offset by the area corner plus the scene's Left and Top.
            Point point = this.ClientToView( 0, 0 );

            float left = point.X + _scene.Left;
            float top  = point.Y + _scene.Top;

            // Both the pen and the brush are set because the pie is drawn with StrokeAndFill.
            graphics.Pen = _pie.Pen;
            graphics.Brush = _pie.Brush;

            // With an angle of 0 the pie is drawn directly, with no state save or rotation.
            if ( _pie.Angle == 0 ) // fast case
            {
                graphics.DrawPie( left + _pie.X, top + _pie.Y, _pie.Width, _pie.Height,
                    _pie.StartAngle, _pie.EndAngle, PaintMode.StrokeAndFill );
            }
            else
            {
                Point center = _pie.GetCenter();

                graphics.SaveState();

                // The pivot is GetCenter moved by the same offset as the box, so the pie turns in
                // place. The following RestoreState keeps the rotation from reaching later
                // drawing.
                graphics.Rotate( left + center.X, top + center.Y, _pie.Angle );

                graphics.DrawPie( left + _pie.X, top + _pie.Y, _pie.Width, _pie.Height,
                    _pie.StartAngle, _pie.EndAngle, PaintMode.StrokeAndFill );

                graphics.RestoreState();
            }
        }

        #endregion
    }

    #endregion PieArea
}
