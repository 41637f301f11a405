/*
 * Builds a 3D column chart with box or cylinder columns as a set of flat 3D primitives, which a
 * z-order sorter then puts in order. Callers record columns through Add and then call Initialize.
 * Initialize rotates and centers the scene, gets each column's bottom and top value from
 * GetColumnValues, and maps them to pixel boxes. It then builds the face primitives, gives them
 * the same rotation and centering, and sorts them. GetColumnValues is static and keeps the rows it
 * has already started in a thread-static list, so each pass over the columns has to begin with
 * StartGetColumnValues. The finished primitives are read back through GetFillPrimitives and
 * GetOutlinePrimitives.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Core.Layers
{
    /// <summary>
    /// Holds two lists that only grow: columnList keeps the data-space columns given to Add, and
    /// elements keeps the primitives that Initialize builds from them. Calling Initialize twice
    /// would add every column's faces to the sorter again.
    /// </summary>
    internal class ColumnChart3D : ChartType3D
    {
        /// <summary>
        /// Row numbers that already have a base in stacked mode. The field has no initializer, so
        /// it is null on each new thread until StartGetColumnValues or GetColumnValues creates it.
        /// </summary>
        [ThreadStatic]
        static List<int> startedRows;
        /// <summary>
        /// Supplies the bounding rectangle and the mapping from data coordinates to pixels.
        /// Initialize also transforms it and registers it with zOrder.
        /// </summary>
        internal Scene3D scene;
        /// <summary>
        /// ColumnInfo entries in the order Add received them. GetColumnValues stacks a column on
        /// the earlier entries at the same X and Z, so this order decides the stacking order.
        /// </summary>
        internal ArrayList columnList = new ArrayList();
        /// <summary>
        /// Half the column footprint along X, in data units. A column at X spans X - 0.5 to X + 0.5
        /// by default, which is one unit wide.
        /// </summary>
        double columnSizeX = 0.5;
        /// <summary>
        /// Half the footprint along Z, used the same way as columnSizeX.
        /// </summary>
        double columnSizeZ = 0.5;
        /// <summary>
        /// Primitives built by AddColumn and AddColumnCylinder. Transform and the private Add walk
        /// this list once every column is built.
        /// </summary>
        ArrayList elements = new ArrayList();
        /// <summary>
        /// Sorter shared by the scene and the columns. It holds the final primitive order that
        /// GetFillPrimitives and GetOutlinePrimitives return.
        /// </summary>
        ZOrderColumn3D zOrder = new ZOrderColumn3D();
        /// <summary>
        /// Flatness tolerance passed to GraphicsPath.Flatten when cylinder ellipses are turned into
        /// line segments. Smaller values give more segments.
        /// </summary>
        float flatten = 0.2f;
        /// <summary>
        /// Bevel size in pixels, compared against pixel sizes in Initialize, which sets it to 0 for
        /// columns too small to hold it.
        /// </summary>
        float edgeSize = 2f;
        /// <summary>
        /// Goes up by one for each cylinder, so every piece of one cylinder carries the same
        /// PointIndex and pieces of different cylinders differ.
        /// </summary>
        int pointIndex = 0;
        bool cylinder = false;
        bool stacked = false;
        bool percent = false;
        /// <summary>
        /// Axis range. GetColumnValues uses min as the base of positive columns when it is not
        /// negative, and max as the top of negative columns when it is negative.
        /// </summary>
        double min = 0, max = 0;
        /// <summary>
        /// Stores the view angles and options. A stacked cylinder chart gets twice the given edge
        /// size, so 2 becomes 4 and the rounded rims are thicker.
        /// </summary>
        internal ColumnChart3D(Scene3D scene, float angleX, float angleY, float angleZ, int perspective, double columnSizeX, double columnSizeZ, float edgeSize, bool cylinder, bool stacked, bool percent, double min, double max, bool flashMode, bool outlineMode)
            :
            base(angleX, angleY, angleZ, perspective)
        {
            this.angleX = angleX;
            this.angleY = angleY;
            this.angleZ = angleZ;
            // Flash and outline modes go to the sorter; nothing else in this class reads them.
            zOrder.Flash = flashMode;
            zOrder.Outline = outlineMode;
            this.perspective = perspective;
            this.scene = scene;
            this.columnSizeX = columnSizeX;
            this.columnSizeZ = columnSizeZ;
            if (cylinder && stacked)
                this.edgeSize = edgeSize * 2;
            else
                this.edgeSize = edgeSize;
            this.cylinder = cylinder;
            this.stacked = stacked;
            this.percent = percent;
            this.min = min;
            this.max = max;
        }

        /// <summary>
        /// Reads columnList, so it must run after every Add call. It builds, transforms and sorts
        /// all primitives that the two primitive getters later return.
        /// </summary>
        internal void Initialize()
        {
            // Rotation about X, then Y, then Z. The same matrix is applied to the column
            // primitives later, so the scene and the columns share one view.
            Matrix3 matrix = new Matrix3();
            matrix.RotateX(this.angleX);
            matrix.RotateY(this.angleY);
            matrix.RotateZ(this.angleZ);
            // Eye distance grows with the smaller side of the bounding box and shrinks as
            // perspective rises. A 400 by 300 box at perspective 50 gives 300 * 1.5 + 50 * 5 =
            // 700.
            matrix.EyeDistance = Math.Min(scene.boundingRectangle.Width, scene.boundingRectangle.Height) * 1.5f + (100 - this.perspective) * 5;
            // Floor of 250: a 100 by 100 box at perspective 100 would give 150, which is raised to
            // 250.
            matrix.EyeDistance = Math.Max(matrix.EyeDistance, 250);
            // Center of the bounding rectangle. Rotation is applied first and the translation to
            // this point second.
            PointF center = new PointF(this.scene.boundingRectangle.X + this.scene.boundingRectangle.Width / 2.0f, this.scene.boundingRectangle.Y + this.scene.boundingRectangle.Height / 2.0f);
            Matrix3 centerMatrix = new Matrix3();
            centerMatrix.Translate(new Vector3(center.X, center.Y, 0));

            // The sorter receives the same center the chart is translated to.
            zOrder.Center = center;

            // The scene gets rotation first and centering second, the same order used for the
            // columns at the end.
            this.scene.Transform(matrix);
            this.scene.Transform(centerMatrix);
            // Hands the sorter to the scene under the name "Scene", next to the column primitives
            // added under "Column" at the end.
            this.scene.Add(zOrder, "Scene");

            float minZ = float.MaxValue;

            // Clears the started rows so that the first stacked column of each row gets the axis
            // base in this pass.
            ColumnChart3D.StartGetColumnValues();
            foreach (ColumnInfo column in this.columnList)
            {
                double top, bottom;
                ColumnChart3D.GetColumnValues(column, out bottom, out top, this.percent, this.stacked, this.columnList, this.min, this.max);
                Vector3 v1 = this.scene.GetColumnPixelPosition(column.X - this.columnSizeX, top, column.Z - this.columnSizeZ);
                Vector3 v2 = this.scene.GetColumnPixelPosition(column.X + this.columnSizeX, bottom, column.Z + this.columnSizeZ);
                minZ = Math.Min(minZ, v2.Y - v1.Y);
            }

            // The loop above marked rows as started. Clearing again makes this pass compute the
            // same bottoms and tops, instead of treating every row as already started.
            ColumnChart3D.StartGetColumnValues();
            foreach (ColumnInfo column in this.columnList)
            {
                float edge = this.edgeSize;
                double top, bottom;
                // startValue comes back as the bottom and endValue as the top.
                ColumnChart3D.GetColumnValues(column, out bottom, out top, this.percent, this.stacked, this.columnList, this.min, this.max);
                // v1 takes the top value and the lower data Z, and v2 takes the bottom value and
                // the higher data Z. The depth is v1.Z - v2.Z, and v2.Z is the face origin along
                // Z.
                Vector3 v1 = this.scene.GetColumnPixelPosition(column.X - this.columnSizeX, top, column.Z - this.columnSizeZ);
                Vector3 v2 = this.scene.GetColumnPixelPosition(column.X + this.columnSizeX, bottom, column.Z + this.columnSizeZ);
                // Width or height turns negative when the mapped top lies past the bottom. Such
                // columns fail the size test below and are skipped.
                RectangleF rect = new RectangleF(v1.X, v1.Y, v2.X - v1.X, v2.Y - v1.Y);
                // A bevel needs room on both sides of every dimension. With edge 2, a column 4
                // pixels wide or less gets no bevel at all.
                if (rect.Width <= edge * 2f || rect.Height <= edge * 2f || (v1.Z - v2.Z ) <= edge * 2f)
                    edge = 0;
                // Columns with negative width or height, or with no positive depth, are not drawn.
                // Zero width or height still pass.
                if (rect.Width >= 0 && rect.Height >= 0 && (v1.Z - v2.Z) > 0 )
                {
                    // Zero sizes are widened to 0.01 so the face rectangles are not degenerate.
                    if (rect.Width == 0) rect.Width = 0.01f;
                    if (rect.Height == 0) rect.Height = 0.01f;

                    if (this.cylinder)
                        this.AddColumnCylinder(rect, v2.Z, (v1.Z - v2.Z), "Column", edge, column);
                    else
                        this.AddColumn(rect, v2.Z, (v1.Z - v2.Z), "Column", edge, column);
                }
            }

            // Column primitives get the same rotation and centering as the scene, in the same
            // order, so the two line up.
            this.Transform(matrix);
            this.Transform(centerMatrix);
            // Names each element "Column", splits complex paths and adds everything to the sorter.
            // This follows Transform, so Split works on the final coordinates.
            this.Add(zOrder, "Column");
            // Only stacked cylinders pass true to the sorter. Box charts and unstacked cylinders
            // pass false.
            zOrder.Sort(this.cylinder ? this.stacked : false);
        }

        /// <summary>
        /// Delegates to the sorter, so the result reflects the order that Initialize set.
        /// </summary>
        internal ArrayList GetFillPrimitives(bool light, bool cylinder)
        {
            return this.zOrder.GetFillPrimitives(light, cylinder);
        }

        /// <summary>
        /// Returns the sorter's outline primitives. Like the fill list, it reflects the state left
        /// by Initialize.
        /// </summary>
        internal ArrayList GetOutlinePrimitives()
        {
            return this.zOrder.GetOutlinePrimitives();
        }

        /// <summary>
        /// Tags each element with objectName and adds it to order. ComplexPath3D elements are split
        /// first, GraphicsPath3D elements go in whole, and other types are ignored.
        /// </summary>
        private void Add(ZOrder3D order, string objectName)
        {
            int i = 0;
            foreach (object element in this.elements)
            {
                i++;
                if (element is GraphicsPath3D)
                {
                    ((GraphicsPath3D)element).ObjectName = objectName;
                    order.Add((GraphicsPath3D)element);
                }
                if (element is ComplexPath3D)
                {
                    ((ComplexPath3D)element).ObjectName = objectName;
                    ((ComplexPath3D)element).Split();
                    order.Add((ComplexPath3D)element);
                }
            }
        }

        /// <summary>
        /// Applies matrix to every GraphicsPath3D and ComplexPath3D element. Successive calls
        /// stack, so the order of calls is the order of the transforms.
        /// </summary>
        private void Transform(Matrix3 matrix)
        {
            foreach (object element in this.elements)
            {
                if (element is GraphicsPath3D)
                    ((GraphicsPath3D)element).Transform(matrix);
                if (element is ComplexPath3D)
                    ((ComplexPath3D)element).Transform(matrix);
            }
        }

        /// <summary>
        /// Shorthand that records a column with no data point or series attached.
        /// </summary>
        internal void Add(int row, int column, double x, double z, double value, Color fillColor, Color outlineColor) { Add(row, column, x, z, value, fillColor, outlineColor, null, null); }

        /// <summary>
        /// Only records the column; Initialize builds the geometry later. Row feeds the stacked
        /// base logic, X and Z place the column and group it with others at the same spot, and
        /// Value sets its height.
        /// </summary>
        internal void Add(int row, int column, double x, double z, double value, Color fillColor, Color outlineColor, IDataPoint dataPoint, ISeries series)
        {
            ColumnInfo info = new ColumnInfo();

            info.X = x;
            info.Z = z;
            info.Column = column;
            info.Row = row;
            info.Value = value;
            info.FillColor = fillColor;
            info.OutlineColor = outlineColor;
            info.Series = series;
            info.DataPoint = dataPoint;

            columnList.Add(info);
        }

        /// <summary>
        /// Builds a box column from six faces and, when edge is not 0, from eight bevel strips
        /// along the top and bottom rims. rectangle is the pixel X and Y extent, and z and depth
        /// give the pixel Z extent.
        /// </summary>
        private void AddColumn(RectangleF rectangle, float z, float depth, string name, float edge, ColumnInfo info)
        {
            // Initialize only passes positive depths, so this check only affects direct callers.
            if (depth < 0)
                throw new ArgumentOutOfRangeException("depth", "Invalid depth value.");

            GraphicsPath3D element = new GraphicsPath3D();
            element.FillColor = info.FillColor;
            element.OutlineColor = info.OutlineColor;
            element.Info = info;
            element.OutlineColor = Color.Black;

            element.Name = name + " - Top";
            // The top face is inset by edge on X and Z to leave room for the four top bevel
            // strips. With edge 2, a 20 by 10 footprint gives a 16 by 6 face.
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(new RectangleF(rectangle.X + edge, z + edge, rectangle.Width - 2 * edge, depth - 2 * edge));
            // Lays the 2D path on the X-Z plane at the rectangle's top Y.
            element.Set(path, Axis3DNew.X, Axis3DNew.Z, rectangle.Top);
            // Three corners of the face, listed in a fixed turn. Opposite faces list their corners
            // in the opposite turn.
            element.Visibles = new Vector3[3];
            element.Visibles[0] = new Vector3(rectangle.X, rectangle.Y, z + depth);
            element.Visibles[1] = new Vector3(rectangle.X, rectangle.Y, z);
            element.Visibles[2] = new Vector3(rectangle.Right, rectangle.Y, z);
            // The first light vector points away from the face. For the top it is negative Y,
            // because pixel Y grows downward; the bottom face uses positive Y. Every face shares
            // the second vector (0, 0, 10).
            element.Light = new Vector3[2];
            element.Light[0] = new Vector3(0, -10, 0);
            element.Light[1] = new Vector3(0, 0, 10);
            // Every piece of a column gets the center of its footprint, with Y left at 0, so all
            // pieces share one reference point.
            element.YMainPosition = new Vector3(rectangle.X + rectangle.Width / 2f, 0, z + depth / 2f);
            this.elements.Add(element);

            element = new GraphicsPath3D();
            element.FillColor = info.FillColor;
            element.OutlineColor = info.OutlineColor;
            element.Info = info;
            element.Name = name + " - Bottom";
            path = new GraphicsPath();
            path.AddRectangle(new RectangleF(rectangle.X + edge, z + edge, rectangle.Width - 2 * edge, depth - 2 * edge));
            element.Set(path, Axis3DNew.X, Axis3DNew.Z, rectangle.Bottom);
            element.Visibles = new Vector3[3];
            element.Visibles[0] = new Vector3(rectangle.Right, rectangle.Bottom, z);
            element.Visibles[1] = new Vector3(rectangle.X, rectangle.Bottom, z);
            element.Visibles[2] = new Vector3(rectangle.X, rectangle.Bottom, z + depth);
            element.Light = new Vector3[2];
            element.Light[0] = new Vector3(0, 10, 0);
            element.Light[1] = new Vector3(0, 0, 10);
            element.YMainPosition = new Vector3(rectangle.X + rectangle.Width / 2f, 0, z + depth / 2f);
            this.elements.Add(element);

            element = new GraphicsPath3D();
            element.FillColor = info.FillColor;
            element.OutlineColor = info.OutlineColor;
            element.Info = info;
            element.Name = name + " - Back";
            path = new GraphicsPath();
            // Front and back faces keep full width and are inset only in Y, so the bevels meet
            // them only at the top and bottom.
            path.AddRectangle(new RectangleF(rectangle.X, rectangle.Y + edge, rectangle.Width, rectangle.Height - 2 * edge));
            element.Set(path, Axis3DNew.X, Axis3DNew.Y, z);
            element.Visibles = new Vector3[3];
            element.Visibles[0] = new Vector3(rectangle.X, rectangle.Y, z);
            element.Visibles[1] = new Vector3(rectangle.X, rectangle.Bottom, z);
            element.Visibles[2] = new Vector3(rectangle.Right, rectangle.Bottom, z);
            element.Light = new Vector3[2];
            element.Light[0] = new Vector3(0, 0, -10);
            element.Light[1] = new Vector3(0, 0, 10);
            element.YMainPosition = new Vector3(rectangle.X + rectangle.Width / 2f, 0, z + depth / 2f);
            this.elements.Add(element);

            element = new GraphicsPath3D();
            element.FillColor = info.FillColor;
            element.OutlineColor = info.OutlineColor;
            element.Info = info;
            element.Name = name + " - Front";
            path = new GraphicsPath();
            path.AddRectangle(new RectangleF(rectangle.X, rectangle.Y + edge, rectangle.Width, rectangle.Height - 2 * edge));
            element.Set(path, Axis3DNew.X, Axis3DNew.Y, z + depth);
            element.Visibles = new Vector3[3];
            element.Visibles[0] = new Vector3(rectangle.Right, rectangle.Bottom, z + depth);
            element.Visibles[1] = new Vector3(rectangle.X, rectangle.Bottom, z + depth);
            element.Visibles[2] = new Vector3(rectangle.X, rectangle.Y, z + depth);
            element.Light = new Vector3[2];
            element.Light[0] = new Vector3(0, 0, 10);
            element.Light[1] = new Vector3(0, 0, 10);
            element.YMainPosition = new Vector3(rectangle.X + rectangle.Width / 2f, 0, z + depth / 2f);
            this.elements.Add(element);

            element = new GraphicsPath3D();
            element.FillColor = info.FillColor;
            element.OutlineColor = info.OutlineColor;
            element.Info = info;
            element.Name = name + " - Left";
            path = new GraphicsPath();
            // Side faces use Z as the path's horizontal axis and span the full depth, again inset
            // only in Y.
            path.AddRectangle(new RectangleF(z, rectangle.Y + edge, depth, rectangle.Height - 2 * edge));
            element.Set(path, Axis3DNew.Z, Axis3DNew.Y, rectangle.X);
            element.Visibles = new Vector3[3];
            element.Visibles[0] = new Vector3(rectangle.X, rectangle.Y, z);
            element.Visibles[1] = new Vector3(rectangle.X, rectangle.Y, z + depth);
            element.Visibles[2] = new Vector3(rectangle.X, rectangle.Bottom, z + depth);
            element.Light = new Vector3[2];
            element.Light[0] = new Vector3(-10f, 0, 0);
            element.Light[1] = new Vector3(0, 0, 10);
            element.YMainPosition = new Vector3(rectangle.X + rectangle.Width / 2f, 0, z + depth / 2f);
            this.elements.Add(element);

            element = new GraphicsPath3D();
            element.FillColor = info.FillColor;
            element.OutlineColor = info.OutlineColor;
            element.Info = info;
            element.Name = name + " - Right";
            path = new GraphicsPath();
            path.AddRectangle(new RectangleF(z, rectangle.Y + edge, depth, rectangle.Height - 2 * edge));
            element.Set(path, Axis3DNew.Z, Axis3DNew.Y, rectangle.Right);
            element.Visibles = new Vector3[3];
            element.Visibles[0] = new Vector3(rectangle.Right, rectangle.Bottom, z + depth);
            element.Visibles[1] = new Vector3(rectangle.Right, rectangle.Y, z + depth);
            element.Visibles[2] = new Vector3(rectangle.Right, rectangle.Y, z);
            element.Light = new Vector3[2];
            element.Light[0] = new Vector3(10, 0, 0);
            element.Light[1] = new Vector3(0, 0, 10);
            element.YMainPosition = new Vector3(rectangle.X + rectangle.Width / 2f, 0, z + depth / 2f);
            this.elements.Add(element);

            // Bevel strips exist only when Initialize left edge above 0.
            if (edge != 0)
            {
                element = new GraphicsPath3D();
                element.FillColor = info.FillColor;
                element.OutlineColor = info.OutlineColor;
                element.Info = info;
                element.Name = name + " - Top Front edge";
                Vector3[] points = new Vector3[4];
                // Each strip is a slanted quad joining the inset top face at Y to the face below
                // it at Y + edge. With edge 2, this front strip runs from z + depth - 2 at the top
                // to z + depth on the front face.
                points[0] = new Vector3(rectangle.X + edge, rectangle.Y, z + depth - edge);
                points[1] = new Vector3(rectangle.Right - edge, rectangle.Y, z + depth - edge);
                points[2] = new Vector3(rectangle.Right, rectangle.Y + edge, z + depth);
                points[3] = new Vector3(rectangle.X, rectangle.Y + edge, z + depth);
                // Built from 3D points directly rather than from a flat path, since the strip does
                // not lie in an axis plane.
                element.Set(points);
                element.Visibles = new Vector3[3];
                element.Visibles[0] = new Vector3(points[0]);
                element.Visibles[1] = new Vector3(points[1]);
                element.Visibles[2] = new Vector3(points[2]);
                element.Light = new Vector3[2];
                element.Light[0] = new Vector3(0, -10, 10);
                element.Light[1] = new Vector3(0, 0, 10);
                element.YMainPosition = new Vector3(rectangle.X + rectangle.Width / 2f, 0, z + depth / 2f);
                this.elements.Add(element);

                element = new GraphicsPath3D();
                element.FillColor = info.FillColor;
                element.OutlineColor = info.OutlineColor;
                element.Info = info;
                element.Name = name + " - Top Back edge";
                points = new Vector3[4];
                points[0] = new Vector3(rectangle.X + edge, rectangle.Y, z + edge);
                points[1] = new Vector3(rectangle.Right - edge, rectangle.Y, z + edge);
                points[2] = new Vector3(rectangle.Right, rectangle.Y + edge, z);
                points[3] = new Vector3(rectangle.X, rectangle.Y + edge, z);
                element.Set(points);
                element.Visibles = new Vector3[3];
                element.Visibles[0] = new Vector3(points[2]);
                element.Visibles[1] = new Vector3(points[1]);
                element.Visibles[2] = new Vector3(points[0]);
                element.Light = new Vector3[2];
                element.Light[0] = new Vector3(0, -10, -10);
                element.Light[1] = new Vector3(0, 0, 10);
                element.YMainPosition = new Vector3(rectangle.X + rectangle.Width / 2f, 0, z + depth / 2f);
                this.elements.Add(element);

                element = new GraphicsPath3D();
                element.FillColor = info.FillColor;
                element.OutlineColor = info.OutlineColor;
                element.Info = info;
                element.Name = name + " - Top Left edge";
                points = new Vector3[4];
                points[0] = new Vector3(rectangle.X + edge, rectangle.Y, z + edge);
                points[1] = new Vector3(rectangle.X + edge, rectangle.Y, z + depth - edge);
                points[2] = new Vector3(rectangle.X, rectangle.Y + edge, z + depth);
                points[3] = new Vector3(rectangle.X, rectangle.Y + edge, z);
                element.Set(points);
                element.Visibles = new Vector3[3];
                element.Visibles[0] = new Vector3(points[0]);
                element.Visibles[1] = new Vector3(points[1]);
                element.Visibles[2] = new Vector3(points[2]);
                element.Light = new Vector3[2];
                element.Light[0] = new Vector3(-10, -10, 0);
                element.Light[1] = new Vector3(0, 0, 10);
                element.YMainPosition = new Vector3(rectangle.X + rectangle.Width / 2f, 0, z + depth / 2f);
                this.elements.Add(element);

                element = new GraphicsPath3D();
                element.FillColor = info.FillColor;
                element.OutlineColor = info.OutlineColor;
                element.Info = info;
                element.Name = name + " - Top Right edge";
                points = new Vector3[4];
                points[0] = new Vector3(rectangle.Right - edge, rectangle.Y, z + edge);
                points[1] = new Vector3(rectangle.Right - edge, rectangle.Y, z + depth - edge);
                points[2] = new Vector3(rectangle.Right, rectangle.Y + edge, z + depth);
                points[3] = new Vector3(rectangle.Right, rectangle.Y + edge, z);
                element.Set(points);
                element.Visibles = new Vector3[3];
                element.Visibles[0] = new Vector3(points[2]);
                element.Visibles[1] = new Vector3(points[1]);
                element.Visibles[2] = new Vector3(points[0]);
                element.Light = new Vector3[2];
                element.Light[0] = new Vector3(10, -10, 0);
                element.Light[1] = new Vector3(0, 0, 10);
                element.YMainPosition = new Vector3(rectangle.X + rectangle.Width / 2f, 0, z + depth / 2f);
                this.elements.Add(element);

                element = new GraphicsPath3D();
                element.FillColor = info.FillColor;
                element.OutlineColor = info.OutlineColor;
                element.Info = info;
                element.Name = name + " - Bottom Front edge";
                points = new Vector3[4];
                // Bottom strips mirror the top ones. They join the inset bottom face at Bottom to
                // the sides at Bottom - edge.
                points[0] = new Vector3(rectangle.X + edge, rectangle.Bottom, z + depth - edge);
                points[1] = new Vector3(rectangle.Right - edge, rectangle.Bottom, z + depth - edge);
                points[2] = new Vector3(rectangle.Right, rectangle.Bottom - edge, z + depth);
                points[3] = new Vector3(rectangle.X, rectangle.Bottom - edge, z + depth);
                element.Set(points);
                element.Visibles = new Vector3[3];
                element.Visibles[0] = new Vector3(points[2]);
                element.Visibles[1] = new Vector3(points[1]);
                element.Visibles[2] = new Vector3(points[0]);
                element.Light = new Vector3[2];
                element.Light[0] = new Vector3(0, 10, 10);
                element.Light[1] = new Vector3(0, 0, 10);
                element.YMainPosition = new Vector3(rectangle.X + rectangle.Width / 2f, 0, z + depth / 2f);
                this.elements.Add(element);

                element = new GraphicsPath3D();
                element.FillColor = info.FillColor;
                element.OutlineColor = info.OutlineColor;
                element.Info = info;
                element.Name = name + " - Bottom Back edge";
                points = new Vector3[4];
                points[0] = new Vector3(rectangle.X + edge, rectangle.Bottom, z + edge);
                points[1] = new Vector3(rectangle.Right - edge, rectangle.Bottom, z + edge);
                points[2] = new Vector3(rectangle.Right, rectangle.Bottom - edge, z);
                points[3] = new Vector3(rectangle.X, rectangle.Bottom - edge, z);
                element.Set(points);
                element.Visibles = new Vector3[3];
                element.Visibles[0] = new Vector3(points[0]);
                element.Visibles[1] = new Vector3(points[1]);
                element.Visibles[2] = new Vector3(points[2]);
                element.Light = new Vector3[2];
                element.Light[0] = new Vector3(0, 10, -10);
                element.Light[1] = new Vector3(0, 0, 10);
                element.YMainPosition = new Vector3(rectangle.X + rectangle.Width / 2f, 0, z + depth / 2f);
                this.elements.Add(element);

                element = new GraphicsPath3D();
                element.FillColor = info.FillColor;
                element.OutlineColor = info.OutlineColor;
                element.Info = info;
                element.Name = name + " - Bottom Left edge";
                points = new Vector3[4];
                points[0] = new Vector3(rectangle.X + edge, rectangle.Bottom, z + edge);
                points[1] = new Vector3(rectangle.X + edge, rectangle.Bottom, z + depth - edge);
                points[2] = new Vector3(rectangle.X, rectangle.Bottom - edge, z + depth);
                points[3] = new Vector3(rectangle.X, rectangle.Bottom - edge, z);
                element.Set(points);
                element.Visibles = new Vector3[3];
                element.Visibles[0] = new Vector3(points[2]);
                element.Visibles[1] = new Vector3(points[1]);
                element.Visibles[2] = new Vector3(points[0]);
                element.Light = new Vector3[2];
                element.Light[0] = new Vector3(-10, 10, 0);
                element.Light[1] = new Vector3(0, 0, 10);
                element.YMainPosition = new Vector3(rectangle.X + rectangle.Width / 2f, 0, z + depth / 2f);
                this.elements.Add(element);

                element = new GraphicsPath3D();
                element.FillColor = info.FillColor;
                element.OutlineColor = info.OutlineColor;
                element.Info = info;
                element.Name = name + " - Top Right edge";
                points = new Vector3[4];
                points[0] = new Vector3(rectangle.Right - edge, rectangle.Bottom, z + edge);
                points[1] = new Vector3(rectangle.Right - edge, rectangle.Bottom, z + depth - edge);
                points[2] = new Vector3(rectangle.Right, rectangle.Bottom - edge, z + depth);
                points[3] = new Vector3(rectangle.Right, rectangle.Bottom - edge, z);
                element.Set(points);
                element.Visibles = new Vector3[3];
                element.Visibles[0] = new Vector3(points[0]);
                element.Visibles[1] = new Vector3(points[1]);
                element.Visibles[2] = new Vector3(points[2]);
                element.Light = new Vector3[2];
                element.Light[0] = new Vector3(10, 10, 0);
                element.Light[1] = new Vector3(0, 0, 10);
                element.YMainPosition = new Vector3(rectangle.X + rectangle.Width / 2f, 0, z + depth / 2f);
                this.elements.Add(element);
            }
        }

        /// <summary>
        /// Builds a cylinder inscribed in the box from a curved side, two rounded rims when edge is
        /// not 0, and two elliptical caps, all tagged with one PointIndex.
        /// </summary>
        internal void AddColumnCylinder(RectangleF rectangle, float z, float depth, string name, float edge, ColumnInfo info)
        {
            if (depth < 0)
                throw new ArgumentOutOfRangeException("depth", "Invalid depth value.");
            // A new index for each cylinder; every piece added below carries it.
            pointIndex++;
            GraphicsPath3D path1 = new GraphicsPath3D();
            GraphicsPath3D path2 = new GraphicsPath3D();
            ComplexPath3D main = new ComplexPath3D();
            main.FillColor = info.FillColor;
            main.OutlineColor = info.OutlineColor;
            main.Info = info;
            main.Name = "MainCurve";
            
            // The side's top ring: a full ellipse over the footprint, starting at -90 degrees and
            // sweeping 360.
            GraphicsPath pp = new GraphicsPath();
            pp.AddArc(new RectangleF(rectangle.X , z , rectangle.Width , depth ), -90, 360);
            // Flatten replaces the arc curves with line segments within the flatten tolerance,
            // giving plain polygons.
            pp.Flatten(new Matrix(), flatten);
            // The side runs from Y + edge to Bottom - edge, so the rims cover the bevel bands.
            // With edge 0 it covers the full height.
            path1.Set(pp, Axis3DNew.X, Axis3DNew.Z, rectangle.Y + edge);
            GraphicsPath np = new GraphicsPath();
            // Starts at the same angle, since 270 equals -90, but sweeps the other way, so the two
            // rings turn in opposite directions.
            np.AddArc(new RectangleF(rectangle.X , z , rectangle.Width , depth ), 270, -360);
            np.Flatten(new Matrix(), flatten);
            path2.Set(np, Axis3DNew.X, Axis3DNew.Z, rectangle.Bottom - edge);
            // Joins the two rings into one curved surface, which Curve marks as such.
            main.Set(path1, path2);
            main.Curve = true;
            path1.YMainPosition = new Vector3(rectangle.X + rectangle.Width / 2f, 0, z + depth / 2f);
            // The gradient runs down the column axis from top center to bottom center, with a size
            // equal to the column width.
            path1.GradientPoints = new Vector3[2];
            path1.GradientPoints[0] = new Vector3(rectangle.X + rectangle.Width / 2f, rectangle.Y, z + depth / 2f);
            path1.GradientPoints[1] = new Vector3(rectangle.X + rectangle.Width / 2f, rectangle.Bottom, z + depth / 2f);
            path1.GradientSize = rectangle.Width;
            path1.Light = new Vector3[2];
            path1.Light[0] = new Vector3(0, 0, 10);
            path1.Light[1] = new Vector3(0, 0, 10);
            main.PointIndex = pointIndex;
            this.elements.Add(main);

            if (edge != 0)
            {
                path1 = new GraphicsPath3D();
                path2 = new GraphicsPath3D();
                main = new ComplexPath3D();
                main.FillColor = info.FillColor;
                main.OutlineColor = info.OutlineColor;
                main.Info = info;
                // The upper rim goes from the inset ellipse at the top Y to the full ellipse at Y
                // + edge, which rounds the top edge. With edge 4, the top ellipse is 8 pixels
                // smaller in each direction.
                main.Name = "UpCurve";
                 pp = new GraphicsPath();
                pp.AddArc(new RectangleF(rectangle.X + edge, z + edge, rectangle.Width - 2 * edge , depth - 2 * edge ), -90, 360);
                pp.Flatten(new Matrix(), flatten);
                path1.Set(pp, Axis3DNew.X, Axis3DNew.Z, rectangle.Y);
                 np = new GraphicsPath();
                np.AddArc(new RectangleF(rectangle.X , z , rectangle.Width , depth ), 270, -360);
                np.Flatten(new Matrix(), flatten);
                path2.Set(np, Axis3DNew.X, Axis3DNew.Z, rectangle.Y + edge);
                main.Set(path1, path2);
                main.Curve = true;
                path1.YMainPosition = new Vector3(rectangle.X + rectangle.Width / 2f, 0, z + depth / 2f);
                main.PointIndex = pointIndex;
                this.elements.Add(main);

                path1 = new GraphicsPath3D();
                path2 = new GraphicsPath3D();
                main = new ComplexPath3D();
                main.FillColor = info.FillColor;
                main.OutlineColor = info.OutlineColor;
                main.Info = info;
                // Mirror of the upper rim: the full ellipse at Bottom - edge down to the inset
                // ellipse at Bottom.
                main.Name = "DownCurve";
                 pp = new GraphicsPath();
                pp.AddArc(new RectangleF(rectangle.X , z , rectangle.Width , depth ), -90, 360);
                pp.Flatten(new Matrix(), flatten);
                path1.Set(pp, Axis3DNew.X, Axis3DNew.Z, rectangle.Bottom - edge);
                 np = new GraphicsPath();
                np.AddArc(new RectangleF(rectangle.X + edge, z + edge, rectangle.Width - 2 * edge, depth - 2 * edge), 270, -360);
                np.Flatten(new Matrix(), flatten);
                path2.Set(np, Axis3DNew.X, Axis3DNew.Z, rectangle.Bottom );
                main.Set(path1, path2);
                main.Curve = true;
                path1.YMainPosition = new Vector3(rectangle.X + rectangle.Width / 2f, 0, z + depth / 2f);
                main.PointIndex = pointIndex;
                this.elements.Add(main);
            }

            // Caps use the inset ellipse so they meet the rims. With edge 0 they cover the full
            // footprint.
            GraphicsPath3D cap = new GraphicsPath3D();
            cap.FillColor = info.FillColor;
            cap.OutlineColor = info.OutlineColor;
            cap.Info = info;
            cap.Name = name + "Cylinder Top";
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(new RectangleF(rectangle.X + edge, z + edge, rectangle.Width - 2 * edge, depth - 2 * edge));
            path.Flatten(new Matrix(), flatten);
            cap.Set(path, Axis3DNew.X, Axis3DNew.Z, rectangle.Top);
            cap.Visibles = new Vector3[3];
            cap.Visibles[0] = new Vector3(rectangle.X, rectangle.Y, z + depth);
            cap.Visibles[1] = new Vector3(rectangle.X, rectangle.Y, z);
            cap.Visibles[2] = new Vector3(rectangle.Right, rectangle.Y, z);
            cap.Light = new Vector3[2];
            cap.Light[0] = new Vector3(0, -10, 0);
            cap.Light[1] = new Vector3(0, 0, 10);
            cap.YMainPosition = new Vector3(rectangle.X + rectangle.Width / 2f, 0, z + depth / 2f);
            cap.PointIndex = pointIndex;
            this.elements.Add(cap);

            cap = new GraphicsPath3D();
            cap.FillColor = info.FillColor;
            cap.OutlineColor = info.OutlineColor;
            cap.Info = info;
            cap.Name = name + "Cylinder Bottom";
            path = new GraphicsPath();
            path.AddEllipse(new RectangleF(rectangle.X + edge, z + edge, rectangle.Width - 2 * edge, depth - 2 * edge));
            path.Flatten(new Matrix(), flatten);
            cap.Set(path, Axis3DNew.X, Axis3DNew.Z, rectangle.Bottom);
            cap.Visibles = new Vector3[3];
            // Fills the same corner pattern as the top cap but in reversed slots, which gives the
            // bottom cap the opposite turn.
            cap.Visibles[2] = new Vector3(rectangle.X, rectangle.Bottom, z + depth);
            cap.Visibles[1] = new Vector3(rectangle.X, rectangle.Bottom, z);
            cap.Visibles[0] = new Vector3(rectangle.Right, rectangle.Bottom, z);
            cap.Light = new Vector3[2];
            cap.Light[0] = new Vector3(0, 10, 0);
            cap.Light[1] = new Vector3(0, 0, 10);
            cap.YMainPosition = new Vector3(rectangle.X + rectangle.Width / 2f, 0, z + depth / 2f);
            cap.PointIndex = pointIndex;
            this.elements.Add(cap);
        }

        /// <summary>
        /// Computes the data-space bottom (startValue) and top (endValue) of one column. Columns at
        /// the same X and Z stack in columnList order: positives above earlier positives and
        /// negatives below earlier negatives. Percent mode scales each stack to 100; otherwise min
        /// and max set the base.
        /// </summary>
        internal static void GetColumnValues(ColumnInfo info, out double startValue, out double endValue, bool percent, bool stacked, ArrayList columnList, double min, double max)
        {
            // Also created here, so a call without StartGetColumnValues does not fail on null.
            if (ColumnChart3D.startedRows == null)
                ColumnChart3D.startedRows = new List<int>();
            // Percent mode ignores stacked, min, max and the started rows.
            if (percent)
            {
                // Zero counts as positive here, unlike the non-percent branch, which tests > 0.
                if (info.Value >= 0)
                {
                    // Total of the non-negative values at this spot, including info's own value.
                    double ytotal = 0;
                    foreach (ColumnInfo column in columnList)
                        if (column.Value >= 0 && info.X == column.X && info.Z == column.Z)
                            ytotal += column.Value;
                    startValue = 0;
                    // Example: values 30, 10 and 60 at one spot total 100. For the 60, the end
                    // starts at 60, then the earlier 30 and 10 lift both ends, giving 40 to 100.
                    endValue = info.Value / ytotal * 100;
                    foreach (ColumnInfo column in columnList)
                    {
                        if (column.Value >= 0)
                        {
                            // Stops at info's own entry, so only earlier entries shift it.
                            if (info == column)
                                break;
                            if (info.X == column.X && info.Z == column.Z)
                            {
                                startValue += column.Value / ytotal * 100;
                                endValue += column.Value / ytotal * 100;
                            }
                        }
                    }
                }
                else
                {
                    double ytotal = 0;
                    foreach (ColumnInfo column in columnList)
                        if (column.Value < 0 && info.X == column.X && info.Z == column.Z)
                            ytotal += column.Value;

                    // Negative stacks are scaled by the absolute total, so their shares fall
                    // between -100 and 0.
                    ytotal = Math.Abs(ytotal);
                    
                    // Example: -20 then -80 at one spot total 100. The -80 starts at -80 with its
                    // end at 0, then the earlier -20 moves both down, giving -100 to -20.
                    startValue = info.Value / ytotal * 100;
                    endValue = 0;
                    foreach (ColumnInfo column in columnList)
                    {
                        if (column.Value < 0)
                        {
                            if (info == column)
                                break;
                            if (info.X == column.X && info.Z == column.Z)
                            {
                                startValue += column.Value / ytotal * 100;
                                endValue += column.Value / ytotal * 100;
                            }
                        }
                    }
                }
            }
            else
            {
                // Zero goes to the negative branch here.
                if (info.Value > 0)
                {
                    if (stacked)
                    {
                        // startedRows is thread-static, so it is shared by every ColumnChart3D on
                        // the same thread. Only the first positive or negative column of a row starts from
                        // the axis minimum. Later columns in the row start from 0.
                        // StartGetColumnValues must clear the list before each pass, or every row
                        // would count as already started.
                        if (ColumnChart3D.startedRows.Contains(info.Row))
                        {
                            startValue = 0;
                        }
                        else
                        {
                            // A negative axis minimum puts the base at 0; otherwise the base is
                            // min itself. With min 10, a column of value 25 spans 10 to 25.
                            if (min < 0)
                                startValue = 0;
                            else
                                startValue = min;
                            ColumnChart3D.startedRows.Add(info.Row);
                        }
                        // Example with min 0, where row 1 holds 5 and then 7 at one spot. The 5
                        // spans 0 to 5. The 7 starts at 0 because row 1 is already started, then
                        // rises by 5 to span 5 to 12.
                        endValue = info.Value;
                    }
                    else
                    {
                        if (min < 0)
                            startValue = 0;
                        else
                            startValue = min;

                        endValue = info.Value;
                    }
                    // Every earlier positive entry at the same X and Z lifts both ends, in stacked
                    // and unstacked mode alike.
                    foreach (ColumnInfo column in columnList)
                    {
                        if (column.Value > 0)
                        {
                            if (info == column)
                                break;
                            if (info.X == column.X && info.Z == column.Z)
                            {
                                startValue += column.Value;
                                endValue += column.Value;
                            }
                        }
                    }
                }
                else
                {
                    if (stacked)
                    {
                        // In a started row, a negative column hangs from 0 down to its value
                        // before the shift below.
                        if (ColumnChart3D.startedRows.Contains(info.Row))
                        {
                            endValue = 0;
                            startValue = info.Value;
                        }
                        else
                        {
                            // With a negative min the bottom is the value itself; otherwise it is
                            // min. A negative max sets the top, otherwise the top is 0, so min
                            // -50, max 100 and value -20 give -20 to 0.
                            if (min < 0)
                                startValue = info.Value;
                            else
                                startValue = min;
                            if (max < 0)
                                endValue = max;
                            else
                                endValue = 0;
                            ColumnChart3D.startedRows.Add(info.Row);
                        }
                    }
                    else
                    {
                        if (min < 0)
                            startValue = info.Value;
                        else
                            startValue = min;
                        if (max < 0)
                            endValue = max;
                        else
                            endValue = 0;
                    }
                    // Earlier negative entries at the same spot push both ends further down.
                    foreach (ColumnInfo column in columnList)
                    {
                        if (column.Value < 0)
                        {
                            if (info == column)
                                break;
                            if (info.X == column.X && info.Z == column.Z)
                            {
                                startValue += column.Value;
                                endValue += column.Value;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the started rows for the current thread. Call it before each pass over the
        /// columns so stacked bases are assigned afresh.
        /// </summary>
        internal static void StartGetColumnValues()
        {
            if (ColumnChart3D.startedRows == null)
                ColumnChart3D.startedRows = new List<int>();
            ColumnChart3D.startedRows.Clear();
        }
     }
}
