using Infragistics.Documents.Graphics;
using System;

namespace Infragistics.Documents.PDF.Operators
{
    /// <summary>
    ///   Represents path operator.
    /// </summary>
    internal class PathOperator : Operator
    {
        #region Private members

        private Path _path;
        private bool _fill;
        private bool _stroke;
        private bool _clip;
        private bool _alternate;
        
        #endregion // Private members

        #region Constructor

        /// <summary>
        ///   Initializes a new instance of the PathOperator class.
        /// </summary>
        public PathOperator() 
        {
            // Path commands collect here until OutPath writes and clears them.
            _path = new Path();
        }

        #endregion // Constructor

        #region Properties

        /// <summary>
        ///   Determine whether to use "alternate" painting or not.
        ///   "alternate" - even-odd rule (for paths containing "holes")
        /// </summary>
        public bool Alternate
        {
            get { return _alternate; }
            set { _alternate = value; }
        }

        /// <summary>
        ///   Insert clip after current path.
        /// </summary>
        public bool Clip
        {
            get { return _clip; }
            set { _clip = value; }
        }
        
        /// <summary>
        ///   Determine whether to fill current path.
        /// </summary>
        public bool Fill
        {
            get { return _fill; }
            set { _fill = value; }
        }
        
        /// <summary>
        /// Get path.
        /// </summary>
        public Path Path
        {
            get { return _path; }
        }
        
        /// <summary>
        ///   Determine whether to stroke current path.
        /// </summary>
        public bool Stroke
        {
            get { return _stroke; }
            set { _stroke = value; }
        }
        
        #endregion // Properties
        
        #region Methods
        
        /// <summary>
        ///   Closes current path.
        /// </summary>
        public void ClosePath()
        {
            _path.ClosePath();
        }

        /// <summary>
        ///    Creates curve with current start point and three additional point parameters.
        /// </summary>
        /// <param name="x1">X coordinate of first additional point.</param>
        /// <param name="y1">Y coordinate of first additional point.</param>
        /// <param name="x2">X coordinate of second additional point.</param>
        /// <param name="y2">Y coordinate of second additional point.</param>
        /// <param name="x3">X coordinate of third additional point.</param>
        /// <param name="y3">Y coordinate of third additional point.</param>
        public void CurveTo(float x1, float y1, float x2, float y2, float x3, float y3)
        {
            _path.CurveTo(x1, y1, x2, y2, x3, y3);
        }

        /// <summary>
        ///   Creates line from current start point to point with passed coordinates.
        /// </summary>
        /// <param name="x">X coordinate of new current point.</param>
        /// <param name="y">Y coordinate of new current point.</param>
        public void LineTo(float x, float y)
        {
            _path.LineTo(x, y);
        }

        /// <summary>
        ///   Moves current point to a point with passed coordinates.
        /// </summary>
        /// <param name="x">X coordinate of new current point.</param>
        /// <param name="y">Y coordinate of new current point.</param>
        public void MoveTo(float x, float y)
        {
            _path.MoveTo(x, y);
        }

        /// <summary>
        ///   Draws current path.
        /// </summary>
        public void OutPath()
        {
            // While inactive, the collected commands and the flags are kept, not cleared.
            if (_active)
            {
                // Draw path.
                foreach (IPathCommand command in _path.Commands)
                {
                    switch (command.Type)
                    {
                        case CommandType.MoveTo:
                            {
                                MoveToCommand cmd = (MoveToCommand)command;
                                _writer.Write(cmd.X); _writer.Write(" ");
                                _writer.Write(cmd.Y); _writer.Write(" ");
                                _writer.Write("m ");
                            }
                            break;
                        case CommandType.LineTo:
                            {
                                LineToCommand cmd = (LineToCommand)command;
                                _writer.Write(cmd.X); _writer.Write(" ");
                                _writer.Write(cmd.Y); _writer.Write(" ");
                                _writer.Write("l ");
                            }
                            break;
                        case CommandType.CurveTo:
                            {
                                CurveToCommand cmd = (CurveToCommand)command;
                                _writer.Write(cmd.X1); _writer.Write(" ");
                                _writer.Write(cmd.Y1); _writer.Write(" ");
                                _writer.Write(cmd.X2); _writer.Write(" ");
                                _writer.Write(cmd.Y2); _writer.Write(" ");
                                _writer.Write(cmd.X3); _writer.Write(" ");
                                _writer.Write(cmd.Y3); _writer.Write(" ");
                                _writer.Write("c ");
                            }
                            break;
                        case CommandType.ClosePath:
                            _writer.Write("h ");
                            break;
                    }
                }
                // The commands are cleared once written, so the next path starts empty.
                _path.Commands.Clear();

                // Alternate selects the even-odd variants W*, B* and f*. Stroke-only is "S" in
                // both modes, because stroking has no fill rule.
                if (_alternate)
                {
                    // Clip.
                    if (_clip)
                        _writer.Write("W* ");

                    // Fill and stroke.
                    if (_fill && _stroke)
                        _writer.Write("B* ");

                    // Nothing to do.
                    if (!_fill && !_stroke)
                        _writer.Write("n ");

                    // Fill.
                    if (_fill && !_stroke)
                        _writer.Write("f* ");

                    // Stroke.
                    if (!_fill && _stroke)
                        _writer.Write("S ");
                }
                else
                {
                    // Clip.
                    if (_clip)
                        _writer.Write("W ");

                    // Fill and stroke.
                    if (_fill && _stroke)
                        _writer.Write("B ");

                    // Nothing to do.
                    if (!_fill && !_stroke)
                        _writer.Write("n ");

                    // Fill.
                    if (_fill && !_stroke)
                        _writer.Write("f ");
                    
                    // Stroke.
                    if (!_fill && _stroke)
                        _writer.Write("S ");
                }
                _writer.Write(Tokens.LineFeed);

                // Restore all states.
                _fill = false;
                _stroke = false;
                _clip = false;
                _alternate = false;

                // This marks the buffer as holding data so the next flush writes it.
                _empty = false;
            }
        }

        /// <summary>
        ///    Sets the fill pattern.
        /// </summary>
        /// <param name="pattern">
        ///   The pattern.
        /// </param>
        public void SetFillPattern(Pattern pattern)
        {
            if (pattern == null)
                throw new ArgumentNullException("pattern");

            if (_active)
            {
                // The colour space must switch to Pattern before scn can select a pattern by name.
                _writer.Write("/Pattern cs ");

                _writer.Write("/");
                _writer.Write(pattern.ResourceName());
                _writer.Write(" scn ");

                _writer.Write(Tokens.LineFeed);

                _empty = false;
            }
        }

        /// <summary>
        ///   Sets color to fill.
        /// </summary>
        /// <param name="r">The red channel.</param>
        /// <param name="g">The green channel.</param>
        /// <param name="b">The blue channel.</param>
        public void SetFillColor(float r, float g, float b)
        {
            if (_active)
            {
                _writer.Write(r); _writer.Write(" ");
                _writer.Write(g); _writer.Write(" ");
                _writer.Write(b); _writer.Write(" ");
                _writer.Write("rg ");

                _empty = false;
            }
        }

        /// <summary>
        ///   Sets line cap type.
        /// </summary>
        /// <param name="value">Line cap type.</param>
        public void SetLineCap(int value)
        {
            if (_active)
            {
                // The integer goes out unchanged before the J operator.
                _writer.Write(value);
                _writer.Write(" J ");

                _empty = false;
            }
        }

        /// <summary>
        /// Sets line join type.
        /// </summary>
        /// <param name="value">Line join type.</param>
        public void SetLineJoin(int value)
        {
            if (_active)
            {
                _writer.Write(value);
                _writer.Write(" j ");

                _empty = false;
            }
        }
        
        /// <summary>
        ///   Sets miter limit.
        /// </summary>
        /// <param name="value">Miter limit value.</param>
        public void SetLineMiterLimit(float value)
        {
            if (_active)
            {
                _writer.Write(value);
                _writer.Write(" M ");

                _empty = false;
            }
        }

        /// <summary>
        ///   Sets line pattern.
        /// </summary>
        /// <param name="pattern">Sets line pattern.</param>
        public void SetLinePattern(float[] pattern)
        {
            if (pattern == null)
                throw new ArgumentNullException("pattern");

            if (_active)
            {
                // A dash array is written with phase 0. For example, {3, 2} gives "[3 2] 0 d".
                _writer.Write("[");
                int length = pattern.Length;
                for (int i = 0; i < length; i++)
                {
                    _writer.Write(pattern[i]);
                    if (i < length - 1)
                        _writer.Write(" ");
                }
                _writer.Write("] ");
                _writer.Write("0 d ");

                _empty = false;
            }
        }

        /// <summary>
        ///   Sets line width.
        /// </summary>
        /// <param name="value">Line width value.</param>
        public void SetLineWidth(float value)
        {
            if (_active)
            {
                _writer.Write(value);
                _writer.Write(" w ");

                _empty = false;
            }
        }

        /// <summary>
        ///   Sets color to stroke.
        /// </summary>
        /// <param name="r">The red component.</param>
        /// <param name="g">The green component.</param>
        /// <param name="b">The blue component.</param>
        public void SetStrokeColor(float r, float g, float b)
        {
            if (_active)
            {
                _writer.Write(r); _writer.Write(" ");
                _writer.Write(g); _writer.Write(" ");
                _writer.Write(b); _writer.Write(" ");
                _writer.Write("RG ");

                _empty = false;
            }
        }

        #endregion // Methods
    }
}
