/*
 * Draws an arc shape as an outline inside the area's scene, rotating it about its center when the
 * shape has a nonzero angle.
 */
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.Projection.Shapes
{
	#region ArcArea

	internal class ArcArea : Area
    {
        #region Data

        private Infragistics.Documents.Report.Shapes.Arc _arc;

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

        public ArcArea( Infragistics.Documents.Report.Shapes.Arc arc )
        {
            _arc = arc;
        }

        #endregion Constructors

        #region Area Members

        /// <summary>
        /// Only the pen is set and the arc uses PaintMode.Stroke, so any brush already on graphics
        /// is left as it is.
        /// </summary>
        public override void Draw( IGraphics graphics )
        {
            if ( _width <= 0 || _height <= 0 )
            {
                return;
            }

            // Shape coordinates are relative to the scene, so the arc's box is offset by the area
            // corner plus the scene's Left and Top.
            Point point = this.ClientToView( 0, 0 );

            float left = point.X + _scene.Left;
            float top  = point.Y + _scene.Top;

            graphics.Pen = _arc.Pen;

            // An angle of 0 needs no rotation, so this branch also skips the state save.
            if ( _arc.Angle == 0 ) // fast case
            {
                graphics.DrawArc( left + _arc.X, top + _arc.Y, _arc.Width, _arc.Height,
                    _arc.StartAngle, _arc.EndAngle, PaintMode.Stroke );
            }
            else
            {
                Point center = _arc.GetCenter();

                graphics.SaveState();

                // The pivot is the arc's own center, moved by the same left and top offset as its
                // box, so the arc turns in place. The RestoreState afterwards keeps the rotation
                // from reaching later drawing.
                graphics.Rotate( left + center.X, top + center.Y, _arc.Angle );

                graphics.DrawArc( left + _arc.X, top + _arc.Y, _arc.Width, _arc.Height,
                    _arc.StartAngle, _arc.EndAngle, PaintMode.Stroke );

                graphics.RestoreState();
            }
        }

        #endregion
    }

    #endregion ArcArea
}
