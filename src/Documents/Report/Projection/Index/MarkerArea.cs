/*
 * Draws an index marker's letter in the style of the index alphabet, at the top of the area's
 * scene, moved right for center or right alignment.
 */
using System;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.Text;

namespace Infragistics.Documents.Report.Projection.Index
{
	#region MarkerArea

	internal class MarkerArea : Area
    {
        #region Data

        private Infragistics.Documents.Report.Index.Marker _marker;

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

        public MarkerArea( Infragistics.Documents.Report.Index.Marker marker )
        {
            _marker = marker;
        }

        #endregion Constructors

        #region Area Members

        /// <summary>
        /// Nothing is drawn for an empty area. Otherwise the alphabet style is put on graphics, and
        /// the letter's left edge is worked out from the scene width and the letter's measured
        /// width.
        /// </summary>
        public override void Draw( IGraphics graphics )
        {
            if ( _width <= 0 || _height <= 0 )
            {
                return;
            }

            Style style = _marker.Index.Alphabet.Style;

            // The style goes onto graphics before GetCharWidth is called in the alignment step.
            graphics.Font = style.Font;
            graphics.Brush = style.Brush;
            graphics.CharSpacing = style.CharSpacing;

            Point point = this.ClientToView( 0, 0 );

            float left = point.X + _scene.Left;
            float top  = point.Y + _scene.Top;

            AlphabetAlignment alignment = _marker.Index.Alphabet.Alignment;

            // Center adds half the spare width and Right adds all of it. With a scene width of 20
            // and a letter width of 8, Center moves the letter right by 6 and Right by 12. Any
            // other alignment leaves the letter at the scene's left edge.
            switch ( alignment )
            {
            case AlphabetAlignment.Center:
            {
                left += ( _scene.Width - graphics.GetCharWidth( _marker.Letter ) ) / 2;
                break;
            }
            case AlphabetAlignment.Right:
            {
                left += _scene.Width - graphics.GetCharWidth( _marker.Letter );
                break;
            }
            }

            graphics.DrawString( left, top, _marker.Letter.ToString() );
        }

        #endregion
    }

    #endregion MarkerArea
}
