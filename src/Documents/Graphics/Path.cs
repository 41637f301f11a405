/*
 * Records a vector outline as an ordered list of drawing commands (move, line, cubic Bezier,
 * close) plus a fill mode, and converts between that list and other forms. Commands are appended
 * through MoveTo, LineTo, CurveTo and ClosePath, either directly or by the GraphicsPath
 * constructor, which walks the native point and type arrays and calls those same methods. Playback
 * replays the list onto an IGraphics, ToNative rebuilds a GraphicsPath, GetBounds scans the stored
 * coordinates, and Clone copies the mode and each command. Playback and ToNative walk the list the
 * same way: they track the current point and the start of the open figure, because a close is
 * drawn as an explicit line back to that start.
 */
#region Using directives

using System;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;
using System.Drawing;

#endregion // Using directives

namespace Infragistics.Documents.Graphics
{
    [ComVisible(true)]
    public class Path
    {
        #region Members

        /// <summary>
        /// Fill rule for the outline; the parameterless constructor sets it to Alternate, ToNative
        /// maps it to the native rule and Clone copies it.
        /// </summary>
        private FillMode _mode;
        /// <summary>
        /// Ordered drawing commands; order matters because each line or curve begins where the
        /// previous command left the current point.
        /// </summary>
        private CommandCollection _commands;

        #endregion // Members

        #region Constructors

        /// <summary>
        /// Initializes new instance of the 
        /// <see cref="Infragistics.Documents.Graphics.Path"/> class.
        /// </summary>
        public Path()
        {
            // Alternate is the default rule; the GraphicsPath constructor chains here and then
            // overwrites it from the source path.
            _mode = FillMode.Alternate;
            _commands = new CommandCollection();
        }
        /// <summary>
        /// Initializes new instance of the <see cref="Path"/> class.
        /// </summary>
        /// <param name="path"><see cref="System.Drawing.Drawing2D.GraphicsPath"/>
        /// that contains the points to use to add the commands to the 
        /// <see cref="Infragistics.Documents.Graphics.Path"/>.</param>
        public Path(GraphicsPath path) : this()
        {
            if (path == null)
                throw new ArgumentNullException("path");

            // Any native rule other than Alternate is stored as Winding.
            if (path.FillMode == System.Drawing.Drawing2D.FillMode.Alternate)
                _mode = FillMode.Alternate;
            else
                _mode = FillMode.Winding;

            // The index z is advanced inside the switch rather than in the loop header, because a
            // Bezier segment consumes three points while a start or line point consumes one.
            // Example: a native rectangle with types Start, Line, Line, Line plus CloseSubpath
            // yields MoveTo, three LineTo commands and a ClosePath.
            for (int z = 0, count = path.PointCount; z < count; )
            {
                byte type = path.PathTypes[z];

                // The mask strips flag bits such as CloseSubpath, so a flagged point is still
                // matched by its kind.
                switch (type & (int)System.Drawing.Drawing2D.PathPointType.PathTypeMask)
                {
                    case (int)System.Drawing.Drawing2D.PathPointType.Start:
                        PointF start = path.PathPoints[z++];
                        this.MoveTo(start.X, start.Y);
                        break;
                    case (int)System.Drawing.Drawing2D.PathPointType.Line:
                        PointF line = path.PathPoints[z++];
                        this.LineTo(line.X, line.Y);
                        break;
                    // The native arrays store a curve as two control points and an end point
                    // following the current point, so these three entries become one CurveTo whose
                    // start is implied by the preceding command.
                    case (int)System.Drawing.Drawing2D.PathPointType.Bezier:
                        PointF c1 = path.PathPoints[z++];
                        PointF c2 = path.PathPoints[z++];
                        PointF end = path.PathPoints[z++];
                        this.CurveTo(c1.X, c1.Y, c2.X, c2.Y, end.X, end.Y);
                        break;
                }

                // The close flag sits on the last point of a figure, so it is read at z - 1, the
                // last point this pass consumed, which for a Bezier is its end point rather than
                // its first control point.
                if ((path.PathTypes[z - 1] & (int)System.Drawing.Drawing2D.PathPointType.CloseSubpath) == (int)System.Drawing.Drawing2D.PathPointType.CloseSubpath)
                    this.ClosePath();
            }
        }

        #endregion // Constructors

        #region Internal Properties

            #region Commands

        /// <summary>
        /// Returns the live collection, not a copy; Clone adds to the new path's commands through
        /// it.
        /// </summary>
        internal CommandCollection Commands
        {
            get { return _commands; }
        }

            #endregion // Commands

        #endregion // Internal Properties

        #region Public Properties

            #region Mode

        public FillMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

            #endregion // Mode

        #endregion // Public Properties

        #region Public Methods

            #region Clone
        /// <summary>
        /// Builds a new path with the same mode and a clone of each command in the same order; the
        /// two paths hold separate collections, so later appends to one do not change the other's
        /// list.
        /// </summary>
        public Path Clone()
        {
            Path path = new Path();
            path.Mode = _mode;

            foreach (IPathCommand command in _commands)
            {
                path.Commands.Add(command.Clone());
            }

            return path;
        }
            #endregion // Clone

            #region ClosePath

        /// <summary>
        /// Appends a command to the
        /// <see cref="Infragistics.Documents.Graphics.Path"/> that closes the current figure.
        /// </summary>
        public void ClosePath()
        {
            // Only marks the figure as closed; Playback and ToNative draw the closing line back to
            // the figure start themselves.
            _commands.Add(new ClosePathCommand());
        }

            #endregion // ClosePath

            #region CurveTo
        /// <summary>
        /// Appends a command to the
        /// <see cref="Infragistics.Documents.Graphics.Path"/> that draws a cubic Bezier curve
        /// from the current position to the specified end point. The curve is
        /// controlled by the specified control points.
        /// </summary>
        /// <param name="x1">X-axis value of the first control point.</param>
        /// <param name="y1">Y-axis value of the first control point.</param>
        /// <param name="x2">X-axis value of the second control point.</param>
        /// <param name="y2">Y-axis value of the second control point.</param>
        /// <param name="x3">X-axis value of the end point.</param>
        /// <param name="y3">Y-axis value of the end point.</param>
        public void CurveTo(float x1, float y1, float x2, float y2, float x3, float y3)
        {
            // Only the two control points and the end point are stored; the start is whatever
            // point the previous command left current.
            _commands.Add(new CurveToCommand(x1, y1, x2, y2, x3, y3));
        }
            #endregion // CurveTo

            #region GetBounds
        /// <summary>
        /// Gets the bounds that encloses the path object.
        /// </summary>
        public Rectangle GetBounds()
        {
            // All four edges stay 0 until a move, line or curve point is seen, so an empty path,
            // or one holding only ClosePath commands, returns a zero-size rectangle at the origin.
            float left = 0;
            float top = 0;
            float right = 0;
            float bottom = 0;
            bool firstPoint = true;

            // ClosePath commands carry no point, so the switch skips them.
            foreach (IPathCommand command in _commands)
            {
                switch (command.Type)
                {
                    case CommandType.MoveTo:
                        MoveToCommand moveTo = (MoveToCommand)command;

                        // The first point seeds all four edges, so the result is not stretched
                        // toward the origin when every coordinate is positive.
                        if (firstPoint)
                        {
                            left = moveTo.X;
                            top = moveTo.Y;
                            right = left;
                            bottom = top;

                            firstPoint = false;
                        }
                        else
                        {
                            left = Math.Min(left, moveTo.X);
                            top = Math.Min(top, moveTo.Y);
                            right = Math.Max(right, moveTo.X);
                            bottom = Math.Max(bottom, moveTo.Y);
                        }

                        break;
                    case CommandType.LineTo:
                        LineToCommand lineTo = (LineToCommand)command;

                        if (firstPoint)
                        {
                            left = lineTo.X;
                            top = lineTo.Y;
                            right = left;
                            bottom = top;

                            firstPoint = false;
                        }
                        else
                        {
                            left = Math.Min(left, lineTo.X);
                            top = Math.Min(top, lineTo.Y);
                            right = Math.Max(right, lineTo.X);
                            bottom = Math.Max(bottom, lineTo.Y);
                        }

                        break;
                    case CommandType.CurveTo:
                        CurveToCommand curveTo = (CurveToCommand)command;

                        if (firstPoint)
                        {
                            left = curveTo.X1;
                            top = curveTo.Y1;
                            right = left;
                            bottom = top;

                            firstPoint = false;
                        }
                        else
                        {
                            // Curves widen the bounds by their control points as well as their end
                            // point, not by points sampled on the curve, so the rectangle can be
                            // larger than the drawn curve.
                            left = Math.Min(left, curveTo.X1);
                            top = Math.Min(top, curveTo.Y1);
                            right = Math.Max(right, curveTo.X1);
                            bottom = Math.Max(bottom, curveTo.Y1);

                            left = Math.Min(left, curveTo.X2);
                            top = Math.Min(top, curveTo.Y2);
                            right = Math.Max(right, curveTo.X2);
                            bottom = Math.Max(bottom, curveTo.Y2);

                            left = Math.Min(left, curveTo.X3);
                            top = Math.Min(top, curveTo.Y3);
                            right = Math.Max(right, curveTo.X3);
                            bottom = Math.Max(bottom, curveTo.Y3);
                        }

                        break;
                }
            }

            // Width and height are derived from the extremes. Example: MoveTo(10, 20) then
            // LineTo(40, 5) gives left 10, top 5, right 40, bottom 20, so the result sits at (10,
            // 5) with width 30 and height 15.
            return new Rectangle(left, top, right - left, bottom - top);
        }

            #endregion // GetBounds

            #region LineTo
        /// <summary>
        /// Appends a command to the
        /// <see cref="Infragistics.Documents.Graphics.Path"/> that draws a line from the current
        /// position to the specified end point.
        /// </summary>
        /// <param name="x">X-axis value of the end point.</param>
        /// <param name="y">Y-axis value of the end point.</param>
        public void LineTo(float x, float y)
        {
            // The line's start is not stored; it is the current point left by the previous
            // command.
            _commands.Add(new LineToCommand(x, y));
        }
            #endregion // LineTo

            #region MoveTo
        /// <summary>
        /// Appends a command to the
        /// <see cref="Infragistics.Documents.Graphics.Path"/> that moves the current position to
        /// the specified point.
        /// </summary>
        /// <param name="x">The x coordinate to move to.</param>
        /// <param name="y">The y coordinate to move to.</param>
        public void MoveTo(float x, float y)
        {
            // Starts a new figure; its point is also where a later ClosePath returns to.
            _commands.Add(new MoveToCommand(x, y));
        }
            #endregion // MoveTo

            #region Playback

        /// <summary>
        /// Plays the 
        /// <see cref="Infragistics.Documents.Graphics.Path"/> object using the specified Graphics object.
        /// </summary>
        /// <param name="graphics">
        /// An <see cref="Infragistics.Documents.Graphics.IGraphics"/> to plays the object.
        /// </param>
        public void Playback(IGraphics graphics)
        {
            // startFigure tells whether a figure is open on the target, startFigureX and
            // startFigureY hold where ClosePath returns to, and currX and currY hold the pen
            // position used to reopen a figure. All start at false and 0, so a line drawn before
            // any MoveTo begins from (0, 0).
            bool startFigure = false;
            float startFigureX = 0;
            float startFigureY = 0;
            float currX = 0;
            float currY = 0;

            foreach (IPathCommand command in _commands)
            {
                switch (command.Type)
                {
                    case CommandType.MoveTo:
                        MoveToCommand moveTo = (MoveToCommand)command;

                        // Each MoveTo begins a new figure on the target at its point and becomes
                        // the return point for the next ClosePath.
                        startFigure = false;
                        if (!startFigure)
                        {
                            startFigureX = moveTo.X;
                            startFigureY = moveTo.Y;

                            graphics.MoveTo(startFigureX, startFigureY);

                            startFigure = true;
                        }

                        currX = moveTo.X;
                        currY = moveTo.Y;
                        break;
                    case CommandType.LineTo:
                        LineToCommand lineTo = (LineToCommand)command;

                        // After a ClosePath no figure is open, so a following line first moves to
                        // the current point, which ClosePath set to the figure start, and drawing
                        // resumes in a new figure there.
                        if (!startFigure)
                        {
                            graphics.MoveTo(currX, currY);
                            startFigure = true;
                        }

                        graphics.LineTo(lineTo.X, lineTo.Y);

                        currX = lineTo.X;
                        currY = lineTo.Y;
                        break;
                    case CommandType.CurveTo:
                        CurveToCommand curveTo = (CurveToCommand)command;

                        if (!startFigure)
                        {
                            graphics.MoveTo(currX, currY);
                            startFigure = true;
                        }

                        // The curve starts at the target's current point, so only the control
                        // points and the end point are passed.
                        graphics.CurveTo(curveTo.X1, curveTo.Y1, curveTo.X2, curveTo.Y2, curveTo.X3, curveTo.Y3);

                        currX = curveTo.X3;
                        currY = curveTo.Y3;
                        break;
                    case CommandType.ClosePath:
                        // The closing edge is drawn as an explicit line to the figure start before
                        // closing. A ClosePath with no open figure draws nothing and only moves
                        // the current point back to the last figure start.
                        if (startFigure)
                        {
                            graphics.LineTo(startFigureX, startFigureY);
                            graphics.ClosePath();
                            startFigure = false;
                        }

                        currX = startFigureX;
                        currY = startFigureY;
                        break;
                }
            }
        }

            #endregion // Playback

            #region ToNative
        /// <summary>
        /// Converts the <see cref="Infragistics.Documents.Graphics.Path"/> object to
        /// <see cref="System.Drawing.Drawing2D.GraphicsPath"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="System.Drawing.Drawing2D.GraphicsPath"/> that represents the converted
        /// <see cref="Infragistics.Documents.Graphics.Path"/> object.
        /// </returns>
        public GraphicsPath ToNative()
        {
            // Mirrors Playback, but GraphicsPath.AddLine and AddBezier take each segment's start
            // explicitly, which is why currX and currY are tracked and passed in.
            GraphicsPath path = new GraphicsPath();

            bool startFigure = false;
            float startFigureX = 0;
            float startFigureY = 0;
            float currX = 0;
            float currY = 0;

            foreach (IPathCommand command in _commands)
            {
                switch (command.Type)
                {
                    case CommandType.MoveTo:
                        MoveToCommand moveTo = (MoveToCommand)command;

                        startFigure = false;
                        if (!startFigure)
                        {
                            startFigureX = moveTo.X;
                            startFigureY = moveTo.Y;
                            
                            // StartFigure begins a new native figure, so the next line or curve is
                            // not joined to the previous figure.
                            path.StartFigure();

                            startFigure = true;
                        }

                        currX = moveTo.X;
                        currY = moveTo.Y;
                        break;
                    case CommandType.LineTo:
                        LineToCommand lineTo = (LineToCommand)command;

                        if (!startFigure)
                        {
                            path.StartFigure();
                            startFigure = true;
                        }

                        path.AddLine(currX, currY, lineTo.X, lineTo.Y);

                        currX = lineTo.X;
                        currY = lineTo.Y;
                        break;
                    case CommandType.CurveTo:
                        CurveToCommand curveTo = (CurveToCommand)command;

                        if (!startFigure)
                        {
                            path.StartFigure();
                            startFigure = true;
                        }

                        // Four points are passed: the current point, two control points and the
                        // end point; the end then becomes the current point for the next segment.
                        path.AddBezier(currX, currY,
                            curveTo.X1, curveTo.Y1,
                            curveTo.X2, curveTo.Y2,
                            curveTo.X3, curveTo.Y3);

                        currX = curveTo.X3;
                        currY = curveTo.Y3;
                        break;
                    case CommandType.ClosePath:
                        if (startFigure)
                        {
                            // A line back to the figure start is added before CloseFigure, then
                            // the figure is marked not open so that any further segment starts a
                            // new one.
                            path.AddLine(currX, currY, startFigureX, startFigureY);
                            path.CloseFigure();
                            startFigure = false;
                        }

                        currX = startFigureX;
                        currY = startFigureY;
                        break;
                }
            }

            // The fill rule is applied after all figures are added; any value other than Alternate
            // becomes Winding.
            if (_mode == FillMode.Alternate)
                path.FillMode = System.Drawing.Drawing2D.FillMode.Alternate;
            else
                path.FillMode = System.Drawing.Drawing2D.FillMode.Winding;

            return path;
        }

            #endregion // ToNative


        #endregion // Public Methods
    }
}
