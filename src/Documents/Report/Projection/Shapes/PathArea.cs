/*
 * Replays a path shape's command list as one stroked and filled shape, moving each coordinate into
 * the area's scene. Draw sets the pen and brush, then opens the shape. It issues the move, line,
 * curve and close commands in list order, then closes the shape.
 */
using System;
using Infragistics.Documents.Report.Shapes;
using Infragistics.Documents.Graphics;
using Path = Infragistics.Documents.Report.Shapes.Path;

namespace Infragistics.Documents.Report.Projection.Shapes
{
	#region PathArea

	internal class PathArea : Area
    {
        #region Data

        private Path _path;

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

        public PathArea( Path path )
        {
            _path = path;
        }

        #endregion Constructors

        #region Area Members

        /// <summary>
        /// Draw does not translate graphics. Instead it adds left and top to each command
        /// coordinate itself.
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

            graphics.Pen   = _path.Pen;
            graphics.Brush = _path.Brush;
            // StartShape and EndShape bracket every path command, and EndShape still runs when the
            // command list is empty.
            graphics.StartShape( PaintMode.StrokeAndFill );

            foreach ( IPathCommand command in _path.Data.Commands )
            {
                // Each case casts by the Type the command reports, so a command's Type must match
                // its class or the cast throws InvalidCastException. A Type not listed here is
                // skipped without drawing.
                switch ( command.Type )
                {
                case CommandType.MoveTo:
                {
                    MoveToCommand c = (MoveToCommand)command;
                    graphics.MoveTo( left + c.X, top + c.Y );
                    break;
                }
                case CommandType.LineTo:
                {
                    LineToCommand c = (LineToCommand)command;
                    graphics.LineTo( left + c.X, top + c.Y );
                    break;
                }
                case CommandType.CurveTo:
                {
                    CurveToCommand c = (CurveToCommand)command;
                    // All three x, y pairs get the same offset.
                    graphics.CurveTo( left + c.X1, top + c.Y1, left + c.X2,  top + c.Y2, left + c.X3, top + c.Y3 );
                    break;
                }
                case CommandType.ClosePath:
                {
                    // ClosePath has no coordinates, so nothing is offset.
                    graphics.ClosePath();
                    break;
                }
                }
            }

            graphics.EndShape();
        }

        #endregion
    }

    #endregion PathArea
}
