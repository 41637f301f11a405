/*
 * Draws a rectangle shape, outlined and filled, as a plain or rounded rectangle inside the area's
 * scene, rotated about its center when it has a nonzero angle. The same plain-or-rounded choice is
 * made in both the unrotated and the rotated branch.
 */
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.Projection.Shapes
{
	#region RectangleArea

	internal class RectangleArea : Area
    {
        #region Data

        private Infragistics.Documents.Report.Shapes.Rectangle _rectangle;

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

        public RectangleArea( Infragistics.Documents.Report.Shapes.Rectangle rectangle )
        {
            _rectangle = rectangle;
        }

        #endregion Constructors

        #region Area Members

        /// <summary>
        /// Boxes are offset by the area corner plus the scene's Left and Top. Both the pen and the
        /// brush are set because every branch uses StrokeAndFill.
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

            graphics.Pen = _rectangle.Pen;
            graphics.Brush = _rectangle.Brush;

            if ( _rectangle.Angle == 0 ) // fast case
            {
                // The corner radius is doubled because DrawRoundedRect takes an arc width and
                // height. A radius of 4 gives 8 for both. A radius of 0 gives 0, and the plain
                // DrawRectangle is used instead.
                float arc = _rectangle.Radius * 2;

                if ( arc == 0  ) // fast case
                {
                    graphics.DrawRectangle( left + _rectangle.X, top + _rectangle.Y,
                        _rectangle.Width, _rectangle.Height, PaintMode.StrokeAndFill );
                }
                else
                {
                    graphics.DrawRoundedRect( left + _rectangle.X, top + _rectangle.Y,
                        _rectangle.Width, _rectangle.Height, arc, arc, PaintMode.StrokeAndFill );
                }
            }
            else
            {
                Point center = _rectangle.GetCenter();

                graphics.SaveState();
                // Rotation is about the rectangle's center, offset like its box, and is applied
                // before the corner arc is worked out. RestoreState afterwards undoes it for later
                // drawing.
                graphics.Rotate( left + center.X, top + center.Y, _rectangle.Angle );

                float arc = _rectangle.Radius * 2;

                if ( arc == 0  ) // fast case
                {
                    graphics.DrawRectangle( left + _rectangle.X, top + _rectangle.Y,
                        _rectangle.Width, _rectangle.Height, PaintMode.StrokeAndFill );
                }
                else
                {
                    graphics.DrawRoundedRect( left + _rectangle.X, top + _rectangle.Y,
                        _rectangle.Width, _rectangle.Height, arc, arc, PaintMode.StrokeAndFill );
                }

                graphics.RestoreState();
            }
        }

        #endregion
    }

    #endregion RectangleArea
}
