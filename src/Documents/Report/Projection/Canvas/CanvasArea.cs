/*
 * Renders a report canvas by replaying a recorded byte stream of drawing commands onto an
 * IGraphics target. Draw prepares the area: it clips to the area bounds, paints the background and
 * shifts the origin to the scene's top-left corner. It then replays the canvas stream through
 * Playback and draws the borders outside that shift. Playback reads one command byte at a time.
 * For each known code it reads that command's operands in a fixed order and makes the matching
 * IGraphics call. Fonts, brushes, pens and images travel in the stream as integer indices into the
 * owning report's collections.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Infragistics.Documents.Report.Text;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Utils;

namespace Infragistics.Documents.Report.Projection.Canvas
{
	#region CanvasArea

	/// <summary>
	/// Holds only the canvas to replay. Size, borders, background and scene come from the Area base
	/// fields that Draw reads.
	/// </summary>
	internal class CanvasArea : Area
    {
        #region Data

        /// <summary>
        /// Its Stream holds the recorded commands, and its Report supplies the font, brush, pen,
        /// image and named-target lookups during playback.
        /// </summary>
        private Infragistics.Documents.Report.Canvas _canvas;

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

        /// <summary>
        /// Only stores the canvas reference, and nothing is read from it until Draw runs.
        /// </summary>
        public CanvasArea( Infragistics.Documents.Report.Canvas canvas )
        {
            _canvas = canvas;
        }

        #endregion Constructors

        #region Area Members

        /// <summary>
        /// Draw nests two state saves. The outer save scopes whatever ClipBounds sets, and the
        /// inner save scopes the translation used only while the canvas replays.
        /// </summary>
        public override void Draw( IGraphics graphics )
        {
            // A zero or negative width or height draws nothing at all, not even the background or
            // the borders.
            if ( _width <= 0 || _height <= 0 )
            {
                return;
            }

            graphics.SaveState();
            
            // ClientToView(0, 0) gives the area's top-left corner in view coordinates. The clip,
            // background and borders all use that corner.
            Point point = this.ClientToView( 0, 0 );
            float x = point.X;
            float y = point.Y;

            // ClipBounds runs before anything is painted, so its effect covers every later step
            // until the outer RestoreState at the end.
            Area.ClipBounds( graphics, x, y, _width, _height, _borders );
            Area.DrawBackground( graphics, x, y, _width, _height, _background );

            // The scene offset moves the origin inside the area. For example, an area corner at
            // (100, 200) with scene Left 5 and Top 10 gives a translation of (105, 210), so a
            // recorded point (0, 0) lands at (105, 210).
            float left = x + _scene.Left;
            float top  = y + _scene.Top;

            // This inner save lets the translation, and anything else SaveState captures that the
            // commands change, be undone before the borders are drawn.
            graphics.SaveState();
            graphics.Translate( left, top );

            // Recorded coordinates are taken relative to the scene origin set by the translation
            // above.
            Playback( graphics, _canvas.Stream, _canvas.Report );

            graphics.RestoreState();

            // Borders come after the inner restore, so they are drawn in untranslated area
            // coordinates and on top of the replayed content.
            Area.DrawBorders( graphics, x, y, _width, _height, _borders );

            // Closes the outer save made at the start of Draw.
            graphics.RestoreState();
        }

        /// <summary>
        /// Playback is static and keeps no state between calls. It rewinds the stream to position 0
        /// first, so each Draw replays the whole recording even if the stream was left at its end.
        /// Operands are read in exactly the order each case lists them, so these reads must stay in
        /// step with whatever wrote the stream. Reading one operand too many or too few shifts
        /// every later command.
        /// </summary>
        private static void Playback( IGraphics graphics, System.IO.Stream stream, Report report )
        {
            // create reader
            Infragistics.Documents.Report.Canvas.Reader reader = new Infragistics.Documents.Report.Canvas.Reader( stream );

            // reset position
            reader.Stream.Position = 0;

            while( true )
            {
                // read command
                int cmd = reader.ReadByte();
                // ReadByte returns -1 at the end of the stream, and that is where the loop stops.
                if ( cmd == -1 )
                {
                    break; // eof
                }

                // A code with no case here is ignored and none of its operands are read, so the
                // next byte is taken as a new command code.
                switch ( cmd )
                {
                // The integer is an index into report.Fonts. Codes 3, 5 and 42 use the same
                // indexing for brushes, pens and images.
                case 1: // save font
                {
                    graphics.Font = report.Fonts[ reader.ReadInt() ];
                    break;
                }
                // Assigns null rather than an earlier font, so what a null font does is up to the
                // IGraphics implementation. Codes 4 and 6 do the same for the brush and the pen.
                case 2: // restore font
                {
                    graphics.Font = null;
                    break;
                }
                case 3: // save brush
                {
                    graphics.Brush = report.Brushes[ reader.ReadInt() ];
                    break;
                }
                case 4: // restore brush
                {
                    graphics.Brush = null;
                    break;
                }
                case 5: // save pen
                {
                    graphics.Pen = report.Pens[ reader.ReadInt() ];
                    break;
                }
                case 6: // restore pen
                {
                    graphics.Pen = null;
                    break;
                }
                case 7: // save text position
                {
                    // read data
                    float x = reader.ReadFloat();
                    float y = reader.ReadFloat();

                    // save position
                    graphics.TextPosition = new Point( x, y );
                    break;
                }
                case 8: // save char spacing
                {
                    // save spacing
                    graphics.CharSpacing = reader.ReadFloat();
                    break;
                }
                case 9: // save alternate fill
                {
                    // save alternate fill
                    graphics.AlternateFill = reader.ReadBoolean();
                    break;
                }
                // Four floats give the clip rectangle as x, y, width and height. Code 11 undoes it
                // through RestoreClip, so the two codes are expected in pairs.
                case 10: // save clipping region
                {
                    // read data
                    float x      = reader.ReadFloat();
                    float y      = reader.ReadFloat();
                    float width  = reader.ReadFloat();
                    float height = reader.ReadFloat();

                    // save clip region
                    graphics.SaveClip( x, y, width, height );
                    break;
                }
                case 11: // restore clipping region
                {
                    graphics.RestoreClip();
                    break;
                }
                // State saves from the stream nest inside the inner SaveState that Draw places
                // around playback.
                case 12:	// save state
                {
                    graphics.SaveState();
                    break;
                }
                case 13: // restore state
                {
                    graphics.RestoreState();
                    break;
                }
                // Six floats form an affine matrix read in the order m11, m12, m21, m22, dx, dy,
                // which is also the order the Matrix constructor takes.
                case 14: // transform matrix
                {
                    // read data
                    float m11 = reader.ReadFloat();
                    float m12 = reader.ReadFloat();
                    float m21 = reader.ReadFloat();
                    float m22 = reader.ReadFloat();
                    float dx  = reader.ReadFloat();
                    float dy  = reader.ReadFloat();

                    // transfrom
                    graphics.Transform( new Matrix( m11, m12, m21, m22, dx, dy ) );
                    break;
                }
                // The string target has three forms. A leading '#' marks a link inside the
                // document: '#Page:' followed by tokens names a page and an optional position, and
                // any other '#name' is resolved through the report's named targets. Without '#',
                // the string goes to StartHyperlink unchanged.
                case 15: // start hyperlink
                {
                    string target = reader.ReadString();
                    if ( target[ 0 ] == '#' )
                    {
                        target = target.Substring( 1 );

                        if ( target.StartsWith( "Page:" ) )
                        {
                            // The text after 'Page:' is split into tokens. One token gives the
                            // page only, two give the page and y, and three give the page, x and
                            // y. Any x or y not given stays 0.
                            string[] tokens = Converter.Split( target.Substring( 5 ) );

                            // Page numbers in this form count from 1. For example, '#Page:3'
                            // leaves x and y at 0 and calls StartHyperlink(2, 0, 0). A token count
                            // other than 1, 2 or 3 keeps the page at 1, so the link goes to index
                            // 0.
                            int page = 1;
                            float x = 0;
                            float y = 0;

                            switch ( tokens.Length )
                            {
                            case 1:
                            {
                                page = Converter.ToInt( tokens[ 0 ] );
                                break;
                            }
                            case 2:
                            {
                                page = Converter.ToInt( tokens[ 0 ] );
                                y = Converter.ToPoints( tokens[ 1 ] );
                                break;
                            }
                            case 3:
                            {
                                page = Converter.ToInt( tokens[ 0 ] );
                                x = Converter.ToPoints( tokens[ 1 ] );
                                y = Converter.ToPoints( tokens[ 2 ] );
                                break;
                            }
                            }

                            graphics.StartHyperlink( page - 1, x, y );
                        }
                        else
                        {
                            // One name may map to several targets, and a hyperlink is started for
                            // each at its destination's absolute page index and X, Y. A null
                            // lookup result starts no hyperlink at all.
                            List<Targets.ReportTarget> targets = report.GetTarget( target );
                            if ( targets != null )
                            {
                                for ( int i = 0; i < targets.Count; i++ )
                                {
                                    Targets.ReportTarget t = targets[ i ];
                                    graphics.StartHyperlink( t.Destination.Page.AbsoluteIndex, t.Destination.X, t.Destination.Y );
                                }
                            }
                        }
                    }
                    else
                    {
                        graphics.StartHyperlink( target );
                    }
                    break;
                }
                // Unlike the '#Page:' form of code 15, the page is read here as an integer and
                // passed on as is, with no 1 subtracted.
                case 16:	// start hyperlink
                {
                    // read data
                    int page = reader.ReadInt();
                    float x = reader.ReadFloat();
                    float y = reader.ReadFloat();

                    // start
                    graphics.StartHyperlink( page, x, y );
                    break;
                }
                // Codes 17 to 19 carry no operands and only call the matching IGraphics hyperlink
                // method.
                case 17: // pause hyperlink
                {
                    // pause
                    graphics.PauseHyperlink();
                    break;
                }
                case 18: // resume hyperlink
                {
                    // resume
                    graphics.ResumeHyperlink();
                    break;
                }
                case 19: // end hyperlink
                {
                    // end
                    graphics.EndHyperlink();
                    break;
                }
                // Four floats give an x, y, width, height rectangle, which is passed straight to
                // AddHyperlinkArea.
                case 20: // add hyperlink area
                {
                    // read data
                    float x = reader.ReadFloat();
                    float y = reader.ReadFloat();
                    float width = reader.ReadFloat();
                    float height = reader.ReadFloat();

                    // add
                    graphics.AddHyperlinkArea( x, y, width, height );
                    break;
                }
                // The position is read before the string, matching the order of the DrawString
                // arguments.
                case 21: // draw string
                {
                    // read data
                    float x    = reader.ReadFloat();
                    float y    = reader.ReadFloat();
                    String str = reader.ReadString();

                    // add
                    graphics.DrawString( x, y, str );
                    break;
                }
                case 22: // draw spacing
                {
                    // read data
                    float points = reader.ReadFloat();

                    // draw
                    graphics.DrawSpacing( points );
                    break;
                }
                // The paint mode is the last operand and is a single byte cast to PaintMode. Codes
                // 24, 27, 28 to 31, 33, 35 and 36 store it the same way.
                case 23: // draw rectangle
                {
                    // read data
                    float x      = reader.ReadFloat();
                    float y      = reader.ReadFloat();
                    float width  = reader.ReadFloat();
                    float height = reader.ReadFloat();
                    PaintMode paintMode = (PaintMode)(byte)reader.ReadByte();

                    // draw
                    graphics.DrawRectangle( x, y, width, height, paintMode );
                    break;
                }
                // The two arc sizes come after the rectangle and before the paint mode.
                case 24: // draw rounded rect
                {
                    // read data
                    float x         = reader.ReadFloat();
                    float y         = reader.ReadFloat();
                    float width     = reader.ReadFloat();
                    float height    = reader.ReadFloat();
                    float arcWidth  = reader.ReadFloat();
                    float arcHeight = reader.ReadFloat();
                    PaintMode paintMode = (PaintMode)(byte)reader.ReadByte();

                    // draw
                    graphics.DrawRoundedRect( x, y, width, height, arcWidth, arcHeight, paintMode );
                    break;
                }
                case 25: // draw line
                {
                    // read data
                    float x1 = reader.ReadFloat();
                    float y1 = reader.ReadFloat();
                    float x2 = reader.ReadFloat();
                    float y2 = reader.ReadFloat();

                    // draw
                    graphics.DrawLine( x1, y1, x2, y2 );
                    break;
                }
                // ReadPoints reads a whole point array in one call, and codes 27, 32, 33 and 35
                // use it too.
                case 26: // draw lines
                {
                    // draw
                    graphics.DrawLines( reader.ReadPoints() );
                    break;
                }
                case 27: // draw polygon
                {
                    // read data
                    Point[] points = reader.ReadPoints();
                    PaintMode paintMode = (PaintMode)(byte)reader.ReadByte();

                    // draw
                    graphics.DrawPolygon( points, paintMode );
                    break;
                }
                case 28: // draw ellipse
                {
                    // read data
                    float x      = reader.ReadFloat();
                    float y      = reader.ReadFloat();
                    float width  = reader.ReadFloat();
                    float height = reader.ReadFloat();
                    PaintMode paintMode = (PaintMode)(byte)reader.ReadByte();

                    // draw
                    graphics.DrawEllipse( x, y, width, height, paintMode );
                    break;
                }
                case 29: // draw arc
                {
                    // read data
                    float x          = reader.ReadFloat();
                    float y          = reader.ReadFloat();
                    float width      = reader.ReadFloat();
                    float height     = reader.ReadFloat();
                    float startAngle = reader.ReadFloat();
                    float endAngle   = reader.ReadFloat();
                    PaintMode paintMode = (PaintMode)(byte)reader.ReadByte();

                    // draw
                    graphics.DrawArc( x, y, width, height, startAngle, endAngle, paintMode );
                    break;
                }
                case 30: // draw pie
                {
                    // read data
                    float x          = reader.ReadFloat();
                    float y          = reader.ReadFloat();
                    float width      = reader.ReadFloat();
                    float height     = reader.ReadFloat();
                    float startAngle = reader.ReadFloat();
                    float endAngle   = reader.ReadFloat();
                    PaintMode paintMode = (PaintMode)(byte)reader.ReadByte();

                    // draw
                    graphics.DrawPie( x, y, width, height, startAngle, endAngle, paintMode );
                    break;
                }
                case 31: // draw chord
                {
                    // read data
                    float x          = reader.ReadFloat();
                    float y          = reader.ReadFloat();
                    float width      = reader.ReadFloat();
                    float height     = reader.ReadFloat();
                    float startAngle = reader.ReadFloat();
                    float endAngle   = reader.ReadFloat();
                    PaintMode paintMode = (PaintMode)(byte)reader.ReadByte();

                    // draw
                    graphics.DrawChord( x, y, width, height, startAngle, endAngle, paintMode );
                    break;
                }
                // The curve points come first, then the tension float. The closed form in code 33
                // adds a paint mode after those two.
                case 32: // draw curve
                {
                    // read data
                    Point[] points = reader.ReadPoints();
                    float tension  = reader.ReadFloat();
                    
                    // draw
                    graphics.DrawCurve( points, tension );
                    break;
                }
                case 33: // draw closed curve
                {
                    // read data
                    Point[] points = reader.ReadPoints();
                    float tension  = reader.ReadFloat();
                    PaintMode paintMode = (PaintMode)(byte)reader.ReadByte();

                    // draw
                    graphics.DrawClosedCurve( points, tension, paintMode );
                    break;
                }
                // Eight floats give four points as x, y pairs, in the order DrawBezier takes them.
                case 34: // draw bezier
                {
                    // read data
                    float x1 = reader.ReadFloat();
                    float y1 = reader.ReadFloat();
                    float x2 = reader.ReadFloat();
                    float y2 = reader.ReadFloat();
                    float x3 = reader.ReadFloat();
                    float y3 = reader.ReadFloat();
                    float x4 = reader.ReadFloat();
                    float y4 = reader.ReadFloat();

                    // draw
                    graphics.DrawBezier( x1, y1, x2, y2, x3, y3, x4 ,y4 );
                    break;
                }
                case 35: // draw beziers
                {
                    // read data
                    Point[] points = reader.ReadPoints();
                    PaintMode paintMode = (PaintMode)(byte)reader.ReadByte();

                    // draw
                    graphics.DrawBeziers( points, paintMode );
                    break;
                }
                // Codes 36 to 41 describe a path. StartShape sets the paint mode, MoveTo, LineTo,
                // CurveTo and ClosePath build the figure, and EndShape finishes it. PathArea
                // issues the same sequence directly.
                case 36: // start shape
                {
                    // read data
                    PaintMode paintMode = (PaintMode)(byte)reader.ReadByte();

                    // start shape
                    graphics.StartShape( paintMode );
                    break;
                }
                case 37: // draw moveto
                {
                    // read data
                    float x = reader.ReadFloat();
                    float y = reader.ReadFloat();

                    // make path command
                    graphics.MoveTo( x, y );
                    break;
                }
                case 38: // draw lineto
                {
                    // read data
                    float x = reader.ReadFloat();
                    float y = reader.ReadFloat();

                    // make path command
                    graphics.LineTo( x, y );
                    break;
                }
                // Six floats are read as three x, y pairs.
                case 39: // draw curveto
                {
                    // read data
                    float x1 = reader.ReadFloat();
                    float y1 = reader.ReadFloat();
                    float x2 = reader.ReadFloat();
                    float y2 = reader.ReadFloat();
                    float x3 = reader.ReadFloat();
                    float y3 = reader.ReadFloat();

                    // make path command
                    graphics.CurveTo( x1, y1, x2, y2, x3 ,y3 );
                    break;
                }
                case 40: // draw closepath
                {
                    // make path command
                    graphics.ClosePath();
                    break;
                }
                case 41: // end shape
                {
                    // end shape
                    graphics.EndShape();
                    break;
                }
                // The operands are an index into report.Images, the x, y, width and height box,
                // and a boolean telling whether a color follows. Then come the color when present
                // and a mask float last.
                case 42: // draw image
                {
                    // read data
                    Infragistics.Documents.Graphics.Image image = report.Images[ reader.ReadInt() ];

                    float x         = reader.ReadFloat();
                    float y         = reader.ReadFloat();
                    float width     = reader.ReadFloat();
                    float height    = reader.ReadFloat();

                    // Stays null when the flag below is false, and in that case no color bytes are
                    // read.
                    Infragistics.Documents.Graphics.Color background = null;

                    if( reader.ReadBoolean() ) // has background
                    {
                        background = reader.ReadColor();
                    }

                    // The mask is read after the optional color, so its position in the stream
                    // depends on the background flag.
                    float mask = reader.ReadFloat();

                    // draw
                    graphics.DrawImage( image, x, y, width, height,
                        background, mask );

                    break;
                }
                }
            }
        }

        #endregion
    }

    #endregion CanvasArea
}
