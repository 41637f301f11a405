/*
 * Finds where a given data item was drawn on the chart. HitTest (matching by row and column, with
 * optional value, primitive and type filters) and CompositeHitTest (matching by layer ID, series
 * key and point index) scan the scene graph held by chartCore for the primitive drawn for that
 * item. Each wraps the primitive and its outline points in a ReverseHitTest. ResolveExclusivePoint
 * then picks a screen point whose forward lookup through GetChartPrimitiveFromPoint lands on that
 * same primitive, probing corners, edges or vertices, with RoundCoordinates keeping path vertices
 * inside their shape. The file also holds appearance properties with designer serialization hooks,
 * tooltip-aware z-ordering and an event that forwards handlers to two renderers.
 */
namespace Infragistics.Win.UltraWinChart
{
    using Infragistics.UltraChart.Core;
    using Infragistics.UltraChart.Core.Layers;
    using Infragistics.UltraChart.Core.Primitives;
    using Infragistics.UltraChart.Core.Util;
    using Infragistics.UltraChart.Data;
    using Infragistics.UltraChart.Data.Series;
    using Infragistics.UltraChart.Render;
    using Infragistics.UltraChart.Resources;
    using Infragistics.UltraChart.Resources.Appearance;
    using Infragistics.UltraChart.Resources.Editor;
    using Infragistics.UltraChart.Shared.Events;
    using Infragistics.UltraChart.Shared.Styles;
    using Infragistics.Win.UltraWinChart.WinChartHelper;
    using Infragistics.Win.UltraWinChart.WinChartHelper.Shared;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using System.Drawing.Text;
    using System.Globalization;
    using System.Windows.Forms;

    public partial class UltraChart : UserControl, IChartComponent, ISupportInitialize, ISupportPresetSerialization, IUltraLicensedComponent
    {
        /// <summary>
        /// Raises the control and then the Tooltip, in that order, so the tooltip ends up above the
        /// control instead of behind it.
        /// </summary>
        public virtual void BringToFront()
        {
            base.BringToFront();
            if (this.Tooltip != null)
            {
                this.Tooltip.BringToFront();
            }
        }

        /// <summary>
        /// Has no storage of its own and reads through CompositeChart each time, so replacing
        /// CompositeChart also changes which collection this returns. It is hidden from designer
        /// serialization, so the series are persisted only through CompositeChart.
        /// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesCollectionEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), LocalizedDescription("SR_20053_4"), PersistenceMode(PersistenceMode.InnerProperty)]
        public SeriesCollection Series => this.CompositeChart.Series;

        /// <summary>
        /// Serialized as Content, so the designer writes the appearance's inner properties rather
        /// than replacing the object.
        /// </summary>
        [LocalizedDescription("SR_20053_5"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), TypeConverter(typeof(ExpandableObjectConverter)), PersistenceMode(PersistenceMode.InnerProperty)]
        public CompositeChartAppearance CompositeChart
        {
            get => this._CompositeChart;
            set
            {
                // A null assignment is ignored and the current appearance is kept.
                if (value == null)
                {
                    return;
                }
                // SetComponent is called before the value is stored, binding the appearance to
                // this control.
                value.SetComponent(this);
                this._CompositeChart = value;
            }
        }


        /// <summary>
        /// Plain stored value. The DefaultValue lets the designer skip serializing it while it
        /// equals SystemDefault.
        /// </summary>
        [DefaultValue(TextRenderingHint.SystemDefault)]
        public virtual TextRenderingHint TextRenderingHint
        {
            get => this._TextRenderingHint;
            set => this._TextRenderingHint = value;
        }

        /// <summary>
        /// Stored in the chartTypeAppearance table at slot 0x2a rather than in a dedicated field.
        /// The setter and the designer hooks below all go through this same slot.
        /// </summary>
        [LocalizedDescription("SR_20062_54"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), TypeConverter(typeof(ExpandableObjectConverter)), PersistenceMode(PersistenceMode.InnerProperty)]
        public PointChart3DAppearance PointChart3D
        {
            get => (PointChart3DAppearance)this.chartTypeAppearance[0x2a];
            set
            {
                // Null is replaced with a fresh default appearance, so the getter never hands back
                // null after a set.
                if (value == null)
                {
                    value = new PointChart3DAppearance(this);
                }
                // The cache is invalidated at layer level after storing, so the next draw rebuilds
                // the layers with the new appearance.
                this.chartTypeAppearance[0x2a] = value;
                this.chartTypeAppearance[0x2a].SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }

        /// <summary>
        /// ShouldSerializePointChart3D and ResetPointChart3D follow the ShouldSerializeX/ResetX
        /// naming that System.ComponentModel finds by name. The appearance itself decides whether
        /// it differs from its defaults and how to restore them.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializePointChart3D()
        {
            return this.PointChart3D.ShouldSerialize();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetPointChart3D()
        {
            this.PointChart3D.Reset();
        }

        /// <summary>
        /// Uses slot 0x2c of chartTypeAppearance. Null handling and cache invalidation are the same
        /// as for PointChart3D.
        /// </summary>
        [LocalizedDescription("SR_20062_47"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), TypeConverter(typeof(ExpandableObjectConverter)), PersistenceMode(PersistenceMode.InnerProperty)]
        public FunnelChartAppearance FunnelChart
        {
            get => (FunnelChartAppearance)this.chartTypeAppearance[0x2c];
            set
            {
                if (value == null)
                {
                    value = new FunnelChartAppearance(this);
                }
                this.chartTypeAppearance[0x2c] = value;
                value.SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }

        /// <summary>
        /// Designer hook, found by name, that asks the funnel appearance whether it holds
        /// non-default values.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeFunnelChart()
        {
            return this.FunnelChart.ShouldSerialize();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetFunnelChart()
        {
            this.FunnelChart.Reset();
        }

        // Hit test for reverse lookup.
        private ReverseHitTest HitTest(int row1, int column1, Primitive prim, object val, System.Type primitiveType)
        {
            // Candle and OHLC charts use the caller's row and column directly. Other chart types
            // map them to internal coordinates first through InternalRowAndColumn.
            ChartType chartType = this.ChartType;
            Point rowAndColumn = (chartType == ChartType.CandleChart || chartType == ChartType.OHLCChart)
                ? new Point(row1, column1)
                : this.chartCore.InternalRowAndColumn(new Point(row1, column1));

            int x = rowAndColumn.X;
            int y = rowAndColumn.Y;
            // When the mapping gives no row (-1), the caller's row is used. The mapped column is
            // kept whatever its value.
            if (x == -1)
            {
                x = row1;
            }
            Point[] hull = null;
            Primitive primitive = null;
            // The scan does not stop at the first match. A later primitive that also matches
            // replaces primitive, and it replaces hull when it is a Box, Ellipse, Wedge or Path.
            // Only a Polyline match ends the loop early.
            foreach (Primitive scenePrimitive in this.chartCore.SceneGraph)
            {
                // Only primitives with either of the two low Caps bits set go through the direct
                // match below. All other primitives reach only the container search further down.
                if (((int)scenePrimitive.Caps & 3) > 0)
                {
                    // Legend items are skipped because they share row and column with the data
                    // they describe. When a specific primitive was requested, every other instance
                    // is rejected by reference.
                    if ((scenePrimitive.Path != null && scenePrimitive.Path.IndexOf("Legend") >= 0) || (prim != null && !ReferenceEquals(scenePrimitive, prim)))
                    {
                        continue;
                    }
                    if (val != null)
                    {
                        // A plain Equals check is tried first. For two arrays of equal length it
                        // is replaced by the element-by-element result below.
                        bool equals = val.Equals(scenePrimitive.Value);
                        Array valArray = val as Array;
                        Array primitiveArray = scenePrimitive.Value as Array;
                        // Arrays of different lengths, or a single array compared with a
                        // non-array, keep the result of the plain Equals.
                        if (((valArray != null) && (primitiveArray != null)) && (valArray.Length == primitiveArray.Length))
                        {
                            equals = true;
                            for (int i = 0; i < valArray.Length; i++)
                            {
                                object valElement = valArray.GetValue(i);
                                object primitiveElement = primitiveArray.GetValue(i);
                                // DateTime elements are compared through their sortable "s" text,
                                // which carries no fractional seconds and no Kind. For example,
                                // 10:15:30.250 and 10:15:30.900 on the same day count as equal.
                                if ((valElement is DateTime) && (primitiveElement is DateTime))
                                {
                                    DateTime time = (DateTime)valElement;
                                    if (!time.ToString("s", CultureInfo.InvariantCulture).Equals(((DateTime)primitiveElement).ToString("s", CultureInfo.InvariantCulture)))
                                    {
                                        equals = false;
                                        break;
                                    }
                                }
                                else if (!object.Equals(valArray.GetValue(i), primitiveArray.GetValue(i)))
                                {
                                    equals = false;
                                    break;
                                }
                            }
                        }
                        if (!equals)
                        {
                            continue;
                        }
                    }
                    // A type filter of DataPoint is not applied here, because DataPoint items are
                    // found inside PointSet, Polyline and Polygon containers further down.
                    if ((primitiveType != null) && (primitiveType != typeof(DataPoint)))
                    {
                        if (!primitiveType.IsInstanceOfType(scenePrimitive))
                        {
                            continue;
                        }
                    }
                    // The primitive is recorded as soon as row and column match, before the type
                    // checks that follow.
                    if ((scenePrimitive.Row == x) && (scenePrimitive.Column == y))
                    {
                        primitive = scenePrimitive;
                        // This branch is reached only with a DataPoint filter and a primitive that
                        // is not a DataPoint. Such a primitive is kept only if it has child
                        // primitives; otherwise the iteration skips the hull and moves on.
                        if ((primitiveType != null) && !primitiveType.IsInstanceOfType(scenePrimitive))
                        {
                            IList primitives = scenePrimitive.GetPrimitives();
                            if ((primitives == null) || (primitives.Count == 0))
                            {
                                continue;
                            }
                        }
                        if (scenePrimitive is Box)
                        {
                            hull = ((Box)scenePrimitive).GetHull();
                        }
                        else if (scenePrimitive is Ellipse)
                        {
                            // An ellipse's outline is the four corners of its bounding box, with
                            // p1 as the top-left and p2 as the width and height. For example, p1
                            // (10,20) and p2 (30,40) give (10,20), (40,20), (40,60) and (10,60).
                            hull = new Point[] { ((Ellipse)scenePrimitive).p1, new Point(((Ellipse)scenePrimitive).p1.X + ((Ellipse)scenePrimitive).p2.X, ((Ellipse)scenePrimitive).p1.Y), new Point(((Ellipse)scenePrimitive).p1.X + ((Ellipse)scenePrimitive).p2.X, ((Ellipse)scenePrimitive).p1.Y + ((Ellipse)scenePrimitive).p2.Y), new Point(((Ellipse)scenePrimitive).p1.X, ((Ellipse)scenePrimitive).p1.Y + ((Ellipse)scenePrimitive).p2.Y) };
                        }
                        else if (scenePrimitive is Wedge)
                        {
                            hull = ((Wedge)scenePrimitive).GetHull();
                            primitive = scenePrimitive;
                        }
                        else if (scenePrimitive is Path)
                        {
                            // Path vertices are truncated to whole pixels. A path without a
                            // GraphicsPath leaves hull null, which lets the container search below
                            // still run for it.
                            Path path = (Path)scenePrimitive;
                            if ((path.GraphicsPath != null) && (path.GraphicsPath.PathPoints != null))
                            {
                                hull = new Point[path.GraphicsPath.PathPoints.Length];
                                for (int j = 0; j < path.GraphicsPath.PathPoints.Length; j++)
                                {
                                    hull[j] = new Point((int)path.GraphicsPath.PathPoints[j].X, (int)path.GraphicsPath.PathPoints[j].Y);
                                }
                            }
                        }
                    }
                }
                // Runs for every primitive, capped or not, but only until some earlier iteration
                // has produced a hull. Matches here yield a single-point hull at the data point's
                // screen position.
                if (hull == null)
                {
                    if (scenePrimitive is PointSet)
                    {
                        foreach (DataPoint dataPoint in ((PointSet)scenePrimitive).points)
                        {
                            if ((dataPoint.Row == x) && (dataPoint.Column == y))
                            {
                                hull = new Point[] { dataPoint.point };
                                primitive = dataPoint;
                                break;
                            }
                        }
                        // The loop always moves on after a PointSet, even when a point was found.
                        // Later capped matches can still override that point.
                        continue;
                    }
                    if (scenePrimitive is Polyline)
                    {
                        Polyline polyline = (Polyline)scenePrimitive;
                        foreach (DataPoint dataPoint in polyline.points)
                        {
                            if ((dataPoint.Row == x) && (dataPoint.Column == y))
                            {
                                hull = new Point[] { dataPoint.point };
                                primitive = dataPoint;
                                break;
                            }
                        }
                        // A hit inside a Polyline ends the whole scan, so nothing later can
                        // replace it.
                        if ((primitive != null) && (hull != null))
                        {
                            break;
                        }
                        continue;
                    }
                    // Polygons carrying DataPoints are searched point by point. Polygons without
                    // them are matched as a whole on their own row and column.
                    if (scenePrimitive is Polygon)
                    {
                        Polygon polygon = (Polygon)scenePrimitive;
                        if ((polygon.DataPoints != null) && (polygon.DataPoints.Length > 0))
                        {
                            foreach (DataPoint dataPoint in polygon.DataPoints)
                            {
                                if ((dataPoint.Row == x) && (dataPoint.Column == y))
                                {
                                    hull = new Point[] { dataPoint.point };
                                    primitive = dataPoint;
                                    break;
                                }
                            }
                        }
                        else if ((scenePrimitive.Row == x) && (scenePrimitive.Column == y) && ((polygon.Points != null) && (polygon.Points.Length > 0)))
                        {
                            // The polygon's own vertex array is used as the hull without copying
                            // it.
                            hull = polygon.Points;
                            primitive = polygon;
                        }
                    }
                }
            }
            // Hull and primitive may both be null when nothing matched. The resolver below still
            // runs in that case.
            ReverseHitTest target = new ReverseHitTest(hull, primitive);
            this.ResolveExclusivePoint(target);
            return target;
        }

        // Which point is exclusive to the target primitive from the hit?
        private void ResolveExclusivePoint(ReverseHitTest hit)
        {
            // In composite charts the clip bounds depend on which layer the primitive belongs to,
            // so they are refreshed before being used for clamping.
            if (this.ChartType == ChartType.Composite)
            {
                this.adornmentLayer.RefreshClipBoundsForCompositeChart(hit.Primitive);
            }
            // The hull's center is the first candidate. Every fallback below starts from it.
            hit.ExclusivePoint = hit.Center;
            // A single-point hull comes from a data point marker, which may lie outside the
            // plotting area. Its center is pulled into the clip rectangle, inset by one pixel. For
            // example, clip bounds Left 0 and Right 100 with center X 150 give min(max(150,1),99)
            // = 99.
            if ((hit.Hull != null) && (hit.Hull.Length == 1))
            {
                Point center = hit.Center;
                if (!Geometry.PointInsideRectangle(center, this.adornmentLayer.ClipBounds))
                {
                    hit.ExclusivePoint = new Point(Math.Min(Math.Max(center.X, this.adornmentLayer.ClipBounds.Left + 1), this.adornmentLayer.ClipBounds.Right - 1), Math.Min(Math.Max(center.Y, this.adornmentLayer.ClipBounds.Top + 1), this.adornmentLayer.ClipBounds.Bottom - 1));
                }
            }
            // The candidate counts only if a forward hit test at that point returns the same
            // primitive instance. Otherwise type-specific probes look for a point the primitive
            // owns.
            if (!ReferenceEquals(this.chartCore.GetChartPrimitiveFromPoint(hit.ExclusivePoint), hit.Primitive))
            {
                if (hit.Primitive is Ellipse)
                {
                    Point ellipseCenter = ((Ellipse)hit.Primitive).GetCenterPoint();
                    // The probes sit one pixel inside each half-axis. For example, p2 (20,10)
                    // gives offsets 9 horizontally and 4 vertically. Probes are tried top, right,
                    // bottom, left, and each success overwrites the previous one, so the last one
                    // that hits wins.
                    int verticalOffset = (((Ellipse)hit.Primitive).p2.Y / 2) - 1;
                    int horizontalOffset = (((Ellipse)hit.Primitive).p2.X / 2) - 1;
                    Point topProbe = new Point(ellipseCenter.X, ellipseCenter.Y - verticalOffset);
                    if (ReferenceEquals(this.chartCore.GetChartPrimitiveFromPoint(topProbe), hit.Primitive))
                    {
                        hit.ExclusivePoint = topProbe;
                    }
                    Point rightProbe = new Point(ellipseCenter.X + horizontalOffset, ellipseCenter.Y);
                    if (ReferenceEquals(this.chartCore.GetChartPrimitiveFromPoint(rightProbe), hit.Primitive))
                    {
                        hit.ExclusivePoint = rightProbe;
                    }
                    Point bottomProbe = new Point(ellipseCenter.X, ellipseCenter.Y + verticalOffset);
                    if (ReferenceEquals(this.chartCore.GetChartPrimitiveFromPoint(bottomProbe), hit.Primitive))
                    {
                        hit.ExclusivePoint = bottomProbe;
                    }
                    Point leftProbe = new Point(ellipseCenter.X - horizontalOffset, ellipseCenter.Y);
                    if (ReferenceEquals(this.chartCore.GetChartPrimitiveFromPoint(leftProbe), hit.Primitive))
                    {
                        hit.ExclusivePoint = leftProbe;
                    }
                }
                if (hit.Primitive is Path)
                {
                    Path path = hit.Primitive as Path;
                    // A vertex found on an earlier call is stored on the path and reused, which
                    // skips the vertex search.
                    if (path.ExclusivePoint != Point.Empty)
                    {
                        hit.ExclusivePoint = path.ExclusivePoint;
                    }
                    else
                    {
                        // Each vertex is rounded toward the inside of its own path and accepted
                        // when the primitive there has the same row and column as the path.
                        // Matching is by row and column, not by reference.
                        ArrayList list = this.FindHighlightedPrimitives(path);
                        foreach (Path path2 in list)
                        {
                            PointF[] pathPoints = path2.GraphicsPath.PathPoints;
                            for (int i = 0; i < pathPoints.Length; i++)
                            {
                                Point vertex = this.RoundCoordinates(pathPoints, i);
                                Primitive vertexPrimitive = this.chartCore.GetChartPrimitiveFromPoint(vertex);
                                if (((vertexPrimitive != null) && (vertexPrimitive.Column == path.Column)) && (vertexPrimitive.Row == path.Row))
                                {
                                    // The first accepted vertex is stored on every path in the
                                    // list, so later calls for any of them reuse it. The method
                                    // then returns without running the final Center fallback.
                                    hit.ExclusivePoint = vertex;
                                    foreach (Path path3 in list)
                                    {
                                        path3.ExclusivePoint = vertex;
                                    }
                                    return;
                                }
                            }
                        }
                    }
                }
                else if (hit.Primitive is Box)
                {
                    // The four corners are probed one pixel inside the rectangle in the order
                    // top-left, top-right, bottom-right, bottom-left. The last corner that hits
                    // back the box wins.
                    Box primitive = (Box)hit.Primitive;
                    Point topLeftProbe = new Point(primitive.rect.Left + 1, primitive.rect.Top + 1);
                    if (ReferenceEquals(this.chartCore.GetChartPrimitiveFromPoint(topLeftProbe), hit.Primitive))
                    {
                        hit.ExclusivePoint = topLeftProbe;
                    }
                    Point topRightProbe = new Point(primitive.rect.Right - 1, primitive.rect.Top + 1);
                    if (ReferenceEquals(this.chartCore.GetChartPrimitiveFromPoint(topRightProbe), hit.Primitive))
                    {
                        hit.ExclusivePoint = topRightProbe;
                    }
                    Point bottomRightProbe = new Point(primitive.rect.Right - 1, primitive.rect.Bottom - 1);
                    if (ReferenceEquals(this.chartCore.GetChartPrimitiveFromPoint(bottomRightProbe), hit.Primitive))
                    {
                        hit.ExclusivePoint = bottomRightProbe;
                    }
                    Point bottomLeftProbe = new Point(primitive.rect.Left + 1, primitive.rect.Bottom - 1);
                    if (ReferenceEquals(this.chartCore.GetChartPrimitiveFromPoint(bottomLeftProbe), hit.Primitive))
                    {
                        hit.ExclusivePoint = bottomLeftProbe;
                    }
                }
                else if (hit.Primitive is DataPoint)
                {
                    // The corners of the square spanned by hitTestRadius around the marker are
                    // probed in the same order as for boxes. For example, point (50,50) with
                    // radius 3 probes (47,47), (53,47), (53,53) and (47,53).
                    DataPoint dataPoint = (DataPoint)hit.Primitive;
                    Point topLeftProbe = new Point(dataPoint.point.X - dataPoint.hitTestRadius, dataPoint.point.Y - dataPoint.hitTestRadius);
                    if (ReferenceEquals(this.chartCore.GetChartPrimitiveFromPoint(topLeftProbe), hit.Primitive))
                    {
                        hit.ExclusivePoint = topLeftProbe;
                    }
                    Point topRightProbe = new Point(dataPoint.point.X + dataPoint.hitTestRadius, dataPoint.point.Y - dataPoint.hitTestRadius);
                    if (ReferenceEquals(this.chartCore.GetChartPrimitiveFromPoint(topRightProbe), hit.Primitive))
                    {
                        hit.ExclusivePoint = topRightProbe;
                    }
                    Point bottomRightProbe = new Point(dataPoint.point.X + dataPoint.hitTestRadius, dataPoint.point.Y + dataPoint.hitTestRadius);
                    if (ReferenceEquals(this.chartCore.GetChartPrimitiveFromPoint(bottomRightProbe), hit.Primitive))
                    {
                        hit.ExclusivePoint = bottomRightProbe;
                    }
                    Point bottomLeftProbe = new Point(dataPoint.point.X - dataPoint.hitTestRadius, dataPoint.point.Y + dataPoint.hitTestRadius);
                    if (ReferenceEquals(this.chartCore.GetChartPrimitiveFromPoint(bottomLeftProbe), hit.Primitive))
                    {
                        hit.ExclusivePoint = bottomLeftProbe;
                    }
                    // If no candidate hits the data point, the point is cleared. The final step
                    // then restores the hull center, not the clamped point.
                    if (!ReferenceEquals(this.ChartCore.GetChartPrimitiveFromPoint(hit.ExclusivePoint), dataPoint))
                    {
                        hit.ExclusivePoint = Point.Empty;
                    }
                }
                else if (hit.Primitive is Wedge)
                {
                    // The probe is taken only when the current candidate misses the wedge. It lies
                    // halfway between the inner and outer radius at the middle of the sweep. For
                    // example, inner 20, outer 60, start 30 and sweep 60 give radius 40 at 60
                    // degrees, converted to radians before the conversion to Cartesian
                    // coordinates.
                    Wedge primitive = hit.Primitive as Wedge;
                    if (!primitive.HitTest(hit.ExclusivePoint))
                    {
                        double radius = (primitive.RadiusInner + primitive.Radius) / 2.0;
                        double angle = primitive.startAngle + (primitive.angleSweep / ((double)2));
                        Point middleProbe = Geometry.AngularToCartesian(primitive.Center, radius, Geometry.DegreeToRadian(angle));
                        if (primitive.HitTest(middleProbe))
                        {
                            hit.ExclusivePoint = middleProbe;
                        }
                    }
                }
            }
            // An empty point is the "not found" marker here. It falls back to the center whenever
            // the center itself is non-empty.
            if ((hit.ExclusivePoint == Point.Empty) && (hit.Center != Point.Empty))
            {
                hit.ExclusivePoint = hit.Center;
            }
        }

        /// <summary>
        /// Turns a floating vertex into pixels by rounding each axis toward the midpoint of its two
        /// neighbours, which wrap around at both ends of the array. For example, vertex (10.6, 5.2)
        /// with neighbours (0,0) and (20,20) has midpoint (10,10) and gives (10, 6). On a tie the
        /// value is rounded up.
        /// </summary>
        private Point RoundCoordinates(PointF[] points, int index)
        {
            // Only indexes past the end are rejected here. For an empty array every non-negative
            // index fails this check.
            if (index > (points.Length - 1))
            {
                throw new ArgumentException("Index out of PointF array.", "index");
            }
            Point rounded = new Point(0, 0);
            PointF vertex = points[index];
            PointF previous = (index == 0) ? points[points.Length - 1] : points[index - 1];
            PointF next = (index == (points.Length - 1)) ? points[0] : points[index + 1];
            PointF neighborMidpoint = new PointF((previous.X + next.X) / 2f, (previous.Y + next.Y) / 2f);
            if (vertex.X > neighborMidpoint.X)
            {
                rounded.X = (int)Math.Floor((double)vertex.X);
            }
            else
            {
                rounded.X = (int)Math.Ceiling((double)vertex.X);
            }
            if (vertex.Y > neighborMidpoint.Y)
            {
                rounded.Y = (int)Math.Floor((double)vertex.Y);
                return rounded;
            }
            rounded.Y = (int)Math.Ceiling((double)vertex.Y);
            return rounded;
        }

        /// <summary>
        /// Works like HitTest but identifies the item by layer ID, series key and the position of
        /// the primitive's DataPoint in its series' points. There is no row/column mapping and
        /// there are no value, type or instance filters. String keys are compared with ==, which is
        /// ordinal and case-sensitive.
        /// </summary>
        public ReverseHitTest CompositeHitTest(string layerId, string seriesKey, int indexOfDataPoint)
        {
            Point[] hull = null;
            Primitive primitive = null;
            foreach (Primitive scenePrimitive in this.chartCore.SceneGraph)
            {
                // Applies the same Caps test and Legend exclusion as HitTest.
                if (((int)scenePrimitive.Caps & 3) > 0)
                {
                    if ((scenePrimitive.Path != null) && (scenePrimitive.Path.IndexOf("Legend") >= 0))
                    {
                        continue;
                    }
                    // GetPoints is called again for IndexOf after the null check, and IndexOf
                    // returns -1 when the DataPoint is absent. A negative indexOfDataPoint could
                    // therefore match such primitives.
                    if (((scenePrimitive.Layer != null) && (scenePrimitive.Layer.LayerID == layerId)) && ((scenePrimitive.Series != null) && (scenePrimitive.Series.Key == seriesKey)) && ((scenePrimitive.Series.GetPoints() != null) && (scenePrimitive.Series.GetPoints().IndexOf(scenePrimitive.DataPoint) == indexOfDataPoint)))
                    {
                        primitive = scenePrimitive;
                        if (scenePrimitive is Box)
                        {
                            hull = ((Box)scenePrimitive).GetHull();
                        }
                        else if (scenePrimitive is Ellipse)
                        {
                            hull = new Point[] { ((Ellipse)scenePrimitive).p1, new Point(((Ellipse)scenePrimitive).p1.X + ((Ellipse)scenePrimitive).p2.X, ((Ellipse)scenePrimitive).p1.Y), new Point(((Ellipse)scenePrimitive).p1.X + ((Ellipse)scenePrimitive).p2.X, ((Ellipse)scenePrimitive).p1.Y + ((Ellipse)scenePrimitive).p2.Y), new Point(((Ellipse)scenePrimitive).p1.X, ((Ellipse)scenePrimitive).p1.Y + ((Ellipse)scenePrimitive).p2.Y) };
                        }
                        else if (scenePrimitive is Wedge)
                        {
                            hull = ((Wedge)scenePrimitive).GetHull();
                        }
                        else if (scenePrimitive is Path)
                        {
                            Path path = (Path)scenePrimitive;
                            if ((path.GraphicsPath != null) && (path.GraphicsPath.PathPoints != null))
                            {
                                hull = new Point[path.GraphicsPath.PathPoints.Length];
                                for (int i = 0; i < path.GraphicsPath.PathPoints.Length; i++)
                                {
                                    hull[i] = new Point((int)path.GraphicsPath.PathPoints[i].X, (int)path.GraphicsPath.PathPoints[i].Y);
                                }
                            }
                        }
                    }
                }
                if (hull == null)
                {
                    if (scenePrimitive is PointSet)
                    {
                        foreach (DataPoint dataPoint in ((PointSet)scenePrimitive).points)
                        {
                            if (((dataPoint.Layer != null) && (dataPoint.Layer.LayerID == layerId)) && (((dataPoint.Series != null) && (dataPoint.Series.Key == seriesKey)) && ((dataPoint.Series.GetPoints() != null) && (dataPoint.Series.GetPoints().IndexOf(dataPoint.DataPoint) == indexOfDataPoint))))
                            {
                                hull = new Point[] { dataPoint.point };
                                primitive = dataPoint;
                                break;
                            }
                        }
                        // Unlike HitTest, a Polyline match does not end the scan here. Every
                        // container continues the loop, and later capped matches can still
                        // override it.
                        continue;
                    }
                    if (scenePrimitive is Polyline)
                    {
                        Polyline polyline = (Polyline)scenePrimitive;
                        foreach (DataPoint dataPoint in polyline.points)
                        {
                            if (((dataPoint.Layer != null) && (dataPoint.Layer.LayerID == layerId)) && (((dataPoint.Series != null) && (dataPoint.Series.Key == seriesKey)) && ((dataPoint.Series.GetPoints() != null) && (dataPoint.Series.GetPoints().IndexOf(dataPoint.DataPoint) == indexOfDataPoint))))
                            {
                                hull = new Point[] { dataPoint.point };
                                primitive = dataPoint;
                                break;
                            }
                        }
                        continue;
                    }
                    if (scenePrimitive is Polygon)
                    {
                        Polygon polygon = (Polygon)scenePrimitive;
                        if ((polygon.DataPoints != null) && (polygon.DataPoints.Length > 0))
                        {
                            foreach (DataPoint dataPoint in polygon.DataPoints)
                            {
                                if (((dataPoint.Layer != null) && (dataPoint.Layer.LayerID == layerId)) && (((dataPoint.Series != null) && (dataPoint.Series.Key == seriesKey)) && ((dataPoint.Series.GetPoints() != null) && (dataPoint.Series.GetPoints().IndexOf(dataPoint.DataPoint) == indexOfDataPoint))))
                                {
                                    hull = new Point[] { dataPoint.point };
                                    primitive = dataPoint;
                                    break;
                                }
                            }
                            // Polygons carrying DataPoints are never matched as a whole, even when
                            // none of their points matched.
                            continue;
                        }
                        if ((((polygon.Layer != null) && (polygon.Layer.LayerID == layerId)) && ((polygon.Series != null) && (polygon.Series.Key == seriesKey))) && ((polygon.Series.GetPoints() != null) && (polygon.Series.GetPoints().IndexOf(polygon.DataPoint) == indexOfDataPoint)))
                        {
                            hull = polygon.Points;
                            primitive = polygon;
                        }
                    }
                }
            }
            // As in HitTest, an unmatched lookup still returns a ReverseHitTest, with a null hull
            // and a null primitive.
            ReverseHitTest target = new ReverseHitTest(hull, primitive);
            this.ResolveExclusivePoint(target);
            return target;
        }

        /// <summary>
        /// One handler subscription is attached to two renderers, renderCS and renderPDF, so the
        /// handler fires during a draw by either of them.
        /// </summary>
        public event ChartDrawItemEventHandler ChartDrawItem
        {
            add
            {
                // Adding and removing must stay symmetric across both renderers, or a removed
                // handler would keep firing from the other one.
                this.renderCS.ChartDrawItem += value;
                this.renderPDF.ChartDrawItem += value;
            }
            remove
            {
                this.renderCS.ChartDrawItem -= value;
                this.renderPDF.ChartDrawItem -= value;
            }
        }
    }
}
