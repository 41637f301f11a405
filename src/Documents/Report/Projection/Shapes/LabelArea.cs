/*
 * Draws a label's text with its own font and brush at its position inside the area's scene, turned
 * about that position when the label has an angle.
 */
using System;

using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.Text;

namespace Infragistics.Documents.Report.Projection.Shapes
{
	#region LabelArea

	internal class LabelArea : Area
    {
        #region Data

        private Infragistics.Documents.Report.Shapes.Label _label;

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

        public LabelArea( Infragistics.Documents.Report.Shapes.Label label )
        {
            _label = label;
        }

        #endregion Constructors

        #region Area Members

        public override void Draw( IGraphics graphics )
        {
            // Besides an empty area, a null or empty text also draws nothing, and the return
            // happens before any font or brush is set.
            if ( _width <= 0 || _height <= 0 || String.IsNullOrEmpty( _label.Text ) )
            {
                return;
            }

            Point point = this.ClientToView( 0, 0 );

            float left = point.X + _scene.Left;
            float top  = point.Y + _scene.Top;

            // The font and brush are set outside any state save, so they stay on graphics after
            // Draw returns.
            graphics.Font  = _label.Font;
            graphics.Brush = _label.Brush;

            if ( _label.Angle == 0 ) // fast case
            {
                graphics.DrawString( left + _label.X, top + _label.Y, _label.Text );
            }
            else
            {
                graphics.SaveState();

                // Unlike the shape areas, the pivot is the text's drawing point rather than a
                // center, so the text turns about its own start position.
                graphics.Rotate( left + _label.X, top + _label.Y, _label.Angle );

                graphics.DrawString( left + _label.X, top + _label.Y, _label.Text );

                graphics.RestoreState();
            }
        }

        #endregion
    }

    #endregion LabelArea
}
