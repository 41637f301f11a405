/*
 * Draws a tree node's child areas and then its connector lines. These are one vertical line down
 * from PointA and one horizontal line from that vertical line to the PointB of each child node
 * whose DrawLineB is set. Children expose PointB and DrawLineB for their parent to read, so a
 * parent's lines are placed from its children's positions. No lines are drawn when the node's pen
 * is null.
 */
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.Tree;

namespace Infragistics.Documents.Report.Projection.Tree
{
    internal class NodeComposition : Composition
    {
        // instance
        private Node _node;

        /// <summary>
        /// PointA is where this node's vertical line starts, and PointB is where its parent's
        /// horizontal line ends; both are relative to this composition.
        /// </summary>
        private Point _pointA;
        private Point _pointB;

        /// <summary>
        /// DrawLineA enables this node's vertical line, DrawLineB lets the parent draw a horizontal
        /// line to it, and DrawLineC carries the vertical line on to the bottom edge; all three
        /// start enabled.
        /// </summary>
        private bool _drawLineA;
        private bool _drawLineB;
        private bool _drawLineC;

        public NodeComposition(Node node)
        {
            _node = node;

            _pointA = new Point();
            _pointB = new Point();

            _drawLineA = true;
            _drawLineB = true;
            _drawLineC = true;
        }

        public Point PointA
        {
            get
            {
                return _pointA;
            }
            set
            {
                _pointA = value;
            }
        }

        public Point PointB
        {
            get
            {
                return _pointB;
            }
            set
            {
                _pointB = value;
            }
        }

        public bool DrawLineA
        {
            get
            {
                return _drawLineA;
            }
            set
            {
                _drawLineA = value;
            }
        }

        public bool DrawLineB
        {
            get
            {
                return _drawLineB;
            }
            set
            {
                _drawLineB = value;
            }
        }

        public bool DrawLineC
        {
            get
            {
                return _drawLineC;
            }
            set
            {
                _drawLineC = value;
            }
        }

        public override void Draw(IGraphics graphics)
        {
            if (_width <= 0 || _height <= 0)
            {
                return;
            }

            Point point = ClientToView(0, 0);

            float offsetX = point.X, offsetY = point.Y;

            // Example: with the view offset at (100, 200) and PointA at (10, 5), the vertical line
            // starts at (110, 205).
            float x = offsetX + PointA.X, y = offsetY + PointA.Y;
            float x2 = x, y2, y3 = y;

            foreach (Area area in _content)
            {
                area.Draw(graphics);

                if (area is NodeComposition)
                {
                    NodeComposition child = (NodeComposition)area;

                    // The child's PointB in view coordinates; a child at Left 20 and Top 40 with
                    // PointB (5, 8) gives (125, 248).
                    x2 = offsetX + child.Left + child.PointB.X;
                    y2 = offsetY + child.Top + child.PointB.Y;

                    if (child.DrawLineB)
                    {
                        if (_node.Lines.Pen != null)
                        {
                            graphics.Pen = _node.Lines.Pen;
                            // Starting half a pen width left of the vertical line makes the
                            // horizontal stroke cover the vertical one at the joint; with a 2-wide
                            // pen the example line runs from 109 to 125.
                            graphics.DrawLine(x - (_node.Lines.Pen.Width / 2), y2, x2, y2);
                        }

                        // y3 follows the last horizontal line drawn, so without DrawLineC the
                        // vertical line stops at the lowest connected child, or has zero length
                        // when none is connected.
                        y3 = y2;
                    }
                }
            }

            if (_drawLineC)
            {
                // With DrawLineC the vertical line runs to the composition's bottom edge, less any
                // bottom padding.
                y3 = offsetY + _height;

                if (_paddings != null)
                {
                    y3 -= _paddings.Bottom;
                }
            }

            if (_drawLineA && _node.Lines.Pen != null)
            {
                graphics.Pen = _node.Lines.Pen;
                graphics.DrawLine(x, y, x, y3);
            }
        }
    }
}
