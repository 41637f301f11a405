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
        public virtual void BringToFront()
        {
            base.BringToFront();
            // The tooltip is raised after the chart so that it stays drawn above it.
            if (this.Tooltip != null)
            {
                this.Tooltip.BringToFront();
            }
        }

        /// <summary>
        /// This is the composite chart's collection itself, so changes go straight to
        /// CompositeChart.
        /// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesCollectionEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), LocalizedDescription("SR_20053_4"), PersistenceMode(PersistenceMode.InnerProperty)]
        public SeriesCollection Series => this.CompositeChart.Series;

        [LocalizedDescription("SR_20053_5"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), TypeConverter(typeof(ExpandableObjectConverter)), PersistenceMode(PersistenceMode.InnerProperty)]
        public CompositeChartAppearance CompositeChart
        {
            get => this._CompositeChart;
            set
            {
                // A null assignment is ignored and keeps the current appearance.
                if (value == null)
                {
                    return;
                }
                // The appearance is bound to this chart before it is stored.
                value.SetComponent(this);
                this._CompositeChart = value;
            }
        }


        [DefaultValue(TextRenderingHint.SystemDefault)]
        public virtual TextRenderingHint TextRenderingHint
        {
            get => this._TextRenderingHint;
            set => this._TextRenderingHint = value;
        }

        [LocalizedDescription("SR_20062_54"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), TypeConverter(typeof(ExpandableObjectConverter)), PersistenceMode(PersistenceMode.InnerProperty)]
        public PointChart3DAppearance PointChart3D
        {
            get => (PointChart3DAppearance)this.chartTypeAppearance[0x2a];
            set
            {
                // A null assignment is replaced with a fresh default appearance, so the getter
                // never returns null through this setter.
                if (value == null)
                {
                    value = new PointChart3DAppearance(this);
                }
                this.chartTypeAppearance[0x2a] = value;
                this.chartTypeAppearance[0x2a].SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializePointChart3D()
        {
            // The designer persists this property only when the appearance reports changes from
            // its defaults.
            return this.PointChart3D.ShouldSerialize();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetPointChart3D()
        {
            this.PointChart3D.Reset();
        }

        [LocalizedDescription("SR_20062_47"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), TypeConverter(typeof(ExpandableObjectConverter)), PersistenceMode(PersistenceMode.InnerProperty)]
        public FunnelChartAppearance FunnelChart
        {
            get => (FunnelChartAppearance)this.chartTypeAppearance[0x2c];
            set
            {
                if (value == null)
                {
                    // A null assignment is replaced with a fresh default appearance.
                    value = new FunnelChartAppearance(this);
                }
                this.chartTypeAppearance[0x2c] = value;
                value.SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }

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
            ChartType chartType = this.ChartType;
            // Candle and OHLC charts take the caller's row and column as they are. Every other
            // chart type maps them through InternalRowAndColumn first.
            Point point = (chartType == ChartType.CandleChart || chartType == ChartType.OHLCChart)
                ? new Point(row1, column1)
                : this.chartCore.InternalRowAndColumn(new Point(row1, column1));

            int x = point.X;
            int y = point.Y;
            // An X of -1 means the mapping found no row, so the raw row is used instead. Y keeps
            // the mapped column even in that case.
            if (x == -1)
            {
                x = row1;
            }
            Point[] hull = null;
            Primitive primitive = null;
            foreach (Primitive primitive2 in this.chartCore.SceneGraph)
            {
                if (((int)primitive2.Caps & 3) > 0)
                {
                    // Legend entries are never matched. When a specific primitive is passed in,
                    // every other scene primitive is skipped, even one with the same row and
                    // column.
                    if ((primitive2.Path != null && primitive2.Path.IndexOf("Legend") >= 0) || (prim != null && !ReferenceEquals(primitive2, prim)))
                    {
                        continue;
                    }
                    if (val != null)
                    {
                        // Two arrays of equal length are compared element by element, and this
                        // replaces the plain Equals result. Arrays of different lengths fall back
                        // to Equals.
                        bool equals = val.Equals(primitive2.Value);
                        Array initializer = val as Array;
                        Array array2 = primitive2.Value as Array;
                        if (((initializer != null) && (array2 != null)) && (initializer.Length == array2.Length))
                        {
                            equals = true;
                            for (int i = 0; i < initializer.Length; i++)
                            {
                                object obj2 = initializer.GetValue(i);
                                object obj3 = array2.GetValue(i);
                                // DateTime elements are compared through the sortable "s" format,
                                // so fractions of a second are ignored. For example, 10:00:00.200
                                // and 10:00:00.900 compare as equal.
                                if ((obj2 is DateTime) && (obj3 is DateTime))
                                {
                                    DateTime time = (DateTime)obj2;
                                    if (!time.ToString("s", CultureInfo.InvariantCulture).Equals(((DateTime)obj3).ToString("s", CultureInfo.InvariantCulture)))
                                    {
                                        equals = false;
                                        break;
                                    }
                                }
                                else if (!object.Equals(initializer.GetValue(i), array2.GetValue(i)))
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
                    // A DataPoint type is not filtered here, because data points sit inside
                    // PointSet, Polyline and Polygon and are matched by the fallback scan below.
                    if ((primitiveType != null) && (primitiveType != typeof(DataPoint)))
                    {
                        if (!primitiveType.IsInstanceOfType(primitive2))
                        {
                            continue;
                        }
                    }
                    if ((primitive2.Row == x) && (primitive2.Column == y))
                    {
                        primitive = primitive2;
                        // This check can only fail when DataPoint was requested. A matched shape
                        // with no child primitives then skips both the hull step and the fallback
                        // scan, but stays assigned as the primitive.
                        if ((primitiveType != null) && !primitiveType.IsInstanceOfType(primitive2))
                        {
                            IList primitives = primitive2.GetPrimitives();
                            if ((primitives == null) || (primitives.Count == 0))
                            {
                                continue;
                            }
                        }
                        if (primitive2 is Box)
                        {
                            hull = ((Box)primitive2).GetHull();
                        }
                        else if (primitive2 is Ellipse)
                        {
                            // The ellipse hull is the four corners of its bounding box, with p2
                            // used as width and height. For example, p1=(10,20) and p2=(8,6) give
                            // (10,20), (18,20), (18,26) and (10,26).
                            hull = new Point[] { ((Ellipse)primitive2).p1, new Point(((Ellipse)primitive2).p1.X + ((Ellipse)primitive2).p2.X, ((Ellipse)primitive2).p1.Y), new Point(((Ellipse)primitive2).p1.X + ((Ellipse)primitive2).p2.X, ((Ellipse)primitive2).p1.Y + ((Ellipse)primitive2).p2.Y), new Point(((Ellipse)primitive2).p1.X, ((Ellipse)primitive2).p1.Y + ((Ellipse)primitive2).p2.Y) };
                        }
                        else if (primitive2 is Wedge)
                        {
                            hull = ((Wedge)primitive2).GetHull();
                            primitive = primitive2;
                        }
                        else if (primitive2 is Path)
                        {
                            Path path = (Path)primitive2;
                            if ((path.GraphicsPath != null) && (path.GraphicsPath.PathPoints != null))
                            {
                                hull = new Point[path.GraphicsPath.PathPoints.Length];
                                for (int j = 0; j < path.GraphicsPath.PathPoints.Length; j++)
                                {
                                    // Path points are truncated toward zero, so a hull vertex can
                                    // sit up to a pixel inside the fractional outline.
                                    hull[j] = new Point((int)path.GraphicsPath.PathPoints[j].X, (int)path.GraphicsPath.PathPoints[j].Y);
                                }
                            }
                        }
                    }
                }
                // The fallback runs for any primitive while no hull has been found, whether or not
                // its caps matched above. A later matching primitive in the scene graph overwrites
                // an earlier hull and primitive.
                if (hull == null)
                {
                    if (primitive2 is PointSet)
                    {
                        foreach (DataPoint point2 in ((PointSet)primitive2).points)
                        {
                            if ((point2.Row == x) && (point2.Column == y))
                            {
                                hull = new Point[] { point2.point };
                                primitive = point2;
                                break;
                            }
                        }
                        // A PointSet match does not end the scan, so later scene primitives can
                        // still replace it.
                        continue;
                    }
                    if (primitive2 is Polyline)
                    {
                        Polyline polyline = (Polyline)primitive2;
                        foreach (DataPoint point3 in polyline.points)
                        {
                            if ((point3.Row == x) && (point3.Column == y))
                            {
                                hull = new Point[] { point3.point };
                                primitive = point3;
                                break;
                            }
                        }
                        // Only a Polyline match ends the whole scan early.
                        if ((primitive != null) && (hull != null))
                        {
                            break;
                        }
                        continue;
                    }
                    if (primitive2 is Polygon)
                    {
                        Polygon polygon = (Polygon)primitive2;
                        if ((polygon.DataPoints != null) && (polygon.DataPoints.Length > 0))
                        {
                            foreach (DataPoint point4 in polygon.DataPoints)
                            {
                                if ((point4.Row == x) && (point4.Column == y))
                                {
                                    hull = new Point[] { point4.point };
                                    primitive = point4;
                                    break;
                                }
                            }
                        }
                        else if ((primitive2.Row == x) && (primitive2.Column == y) && ((polygon.Points != null) && (polygon.Points.Length > 0)))
                        {
                            hull = polygon.Points;
                            primitive = polygon;
                        }
                    }
                }
            }
            // Both values stay null when nothing matched. ResolveExclusivePoint still runs on that
            // result.
            ReverseHitTest target = new ReverseHitTest(hull, primitive);
            this.ResolveExclusivePoint(target);
            return target;
        }

        // Which point is exclusive to the target primitive from the hit?
        private void ResolveExclusivePoint(ReverseHitTest hit)
        {
            // In composite charts the clip bounds are refreshed for the hit primitive's layer
            // before they are used below.
            if (this.ChartType == ChartType.Composite)
            {
                this.adornmentLayer.RefreshClipBoundsForCompositeChart(hit.Primitive);
            }
            hit.ExclusivePoint = hit.Center;
            // A single-point hull (a data point) is clamped one pixel inside the clip bounds so
            // that its point lands on the plot area. For example, with Left=50, Right=250 and
            // center X=300, X becomes 249.
            if ((hit.Hull != null) && (hit.Hull.Length == 1))
            {
                Point center = hit.Center;
                if (!Geometry.PointInsideRectangle(center, this.adornmentLayer.ClipBounds))
                {
                    hit.ExclusivePoint = new Point(Math.Min(Math.Max(center.X, this.adornmentLayer.ClipBounds.Left + 1), this.adornmentLayer.ClipBounds.Right - 1), Math.Min(Math.Max(center.Y, this.adornmentLayer.ClipBounds.Top + 1), this.adornmentLayer.ClipBounds.Bottom - 1));
                }
            }
            // Other probe points are tried only when the current point does not map back to this
            // primitive. Within each shape, every successful probe overwrites the one before, so
            // the last successful probe wins.
            if (!ReferenceEquals(this.chartCore.GetChartPrimitiveFromPoint(hit.ExclusivePoint), hit.Primitive))
            {
                if (hit.Primitive is Ellipse)
                {
                    Point point = ((Ellipse)hit.Primitive).GetCenterPoint();
                    // The probes are half the width and half the height minus one, placed at the
                    // top, right, bottom and left of the center. For example, p2=(20,10) gives a
                    // vertical offset of 4 and a horizontal offset of 9.
                    int num = (((Ellipse)hit.Primitive).p2.Y / 2) - 1;
                    int num2 = (((Ellipse)hit.Primitive).p2.X / 2) - 1;
                    Point point2 = new Point(point.X, point.Y - num);
                    if (ReferenceEquals(this.chartCore.GetChartPrimitiveFromPoint(point2), hit.Primitive))
                    {
                        hit.ExclusivePoint = point2;
                    }
                    Point point3 = new Point(point.X + num2, point.Y);
                    if (ReferenceEquals(this.chartCore.GetChartPrimitiveFromPoint(point3), hit.Primitive))
                    {
                        hit.ExclusivePoint = point3;
                    }
                    Point point4 = new Point(point.X, point.Y + num);
                    if (ReferenceEquals(this.chartCore.GetChartPrimitiveFromPoint(point4), hit.Primitive))
                    {
                        hit.ExclusivePoint = point4;
                    }
                    Point point5 = new Point(point.X - num2, point.Y);
                    if (ReferenceEquals(this.chartCore.GetChartPrimitiveFromPoint(point5), hit.Primitive))
                    {
                        hit.ExclusivePoint = point5;
                    }
                }
                if (hit.Primitive is Path)
                {
                    Path path = hit.Primitive as Path;
                    // A point cached on the path is reused. Point.Empty means nothing is cached
                    // yet.
                    if (path.ExclusivePoint != Point.Empty)
                    {
                        hit.ExclusivePoint = path.ExclusivePoint;
                    }
                    else
                    {
                        // The vertices of the highlighted primitives are searched for one whose
                        // hit maps to the same row and column. The first one found is cached on
                        // all of those paths, and the return skips the final center fallback.
                        ArrayList list = this.FindHighlightedPrimitives(path);
                        foreach (Path path2 in list)
                        {
                            PointF[] pathPoints = path2.GraphicsPath.PathPoints;
                            for (int i = 0; i < pathPoints.Length; i++)
                            {
                                // The vertex is rounded toward the inside of the shape so that the
                                // integer pixel still hits it.
                                Point point7 = this.RoundCoordinates(pathPoints, i);
                                Primitive primitive2 = this.chartCore.GetChartPrimitiveFromPoint(point7);
                                if (((primitive2 != null) && (primitive2.Column == path.Column)) && (primitive2.Row == path.Row))
                                {
                                    hit.ExclusivePoint = point7;
                                    foreach (Path path3 in list)
                                    {
                                        path3.ExclusivePoint = point7;
                                    }
                                    return;
                                }
                            }
                        }
                    }
                }
                else if (hit.Primitive is Box)
                {
                    Box primitive = (Box)hit.Primitive;
                    // The corners are probed one pixel inside the rectangle, because the exact
                    // edge pixel may belong to a neighboring primitive.
                    Point point8 = new Point(primitive.rect.Left + 1, primitive.rect.Top + 1);
                    if (ReferenceEquals(this.chartCore.GetChartPrimitiveFromPoint(point8), hit.Primitive))
                    {
                        hit.ExclusivePoint = point8;
                    }
                    Point point9 = new Point(primitive.rect.Right - 1, primitive.rect.Top + 1);
                    if (ReferenceEquals(this.chartCore.GetChartPrimitiveFromPoint(point9), hit.Primitive))
                    {
                        hit.ExclusivePoint = point9;
                    }
                    Point point10 = new Point(primitive.rect.Right - 1, primitive.rect.Bottom - 1);
                    if (ReferenceEquals(this.chartCore.GetChartPrimitiveFromPoint(point10), hit.Primitive))
                    {
                        hit.ExclusivePoint = point10;
                    }
                    Point point11 = new Point(primitive.rect.Left + 1, primitive.rect.Bottom - 1);
                    if (ReferenceEquals(this.chartCore.GetChartPrimitiveFromPoint(point11), hit.Primitive))
                    {
                        hit.ExclusivePoint = point11;
                    }
                }
                else if (hit.Primitive is DataPoint)
                {
                    DataPoint point12 = (DataPoint)hit.Primitive;
                    // The corners of the square given by the hit-test radius are probed around the
                    // point.
                    Point point13 = new Point(point12.point.X - point12.hitTestRadius, point12.point.Y - point12.hitTestRadius);
                    if (ReferenceEquals(this.chartCore.GetChartPrimitiveFromPoint(point13), hit.Primitive))
                    {
                        hit.ExclusivePoint = point13;
                    }
                    Point point14 = new Point(point12.point.X + point12.hitTestRadius, point12.point.Y - point12.hitTestRadius);
                    if (ReferenceEquals(this.chartCore.GetChartPrimitiveFromPoint(point14), hit.Primitive))
                    {
                        hit.ExclusivePoint = point14;
                    }
                    Point point15 = new Point(point12.point.X + point12.hitTestRadius, point12.point.Y + point12.hitTestRadius);
                    if (ReferenceEquals(this.chartCore.GetChartPrimitiveFromPoint(point15), hit.Primitive))
                    {
                        hit.ExclusivePoint = point15;
                    }
                    Point point16 = new Point(point12.point.X - point12.hitTestRadius, point12.point.Y + point12.hitTestRadius);
                    if (ReferenceEquals(this.chartCore.GetChartPrimitiveFromPoint(point16), hit.Primitive))
                    {
                        hit.ExclusivePoint = point16;
                    }
                    // If no probe hits this data point, the point is cleared here, and the final
                    // step falls back to the center.
                    if (!ReferenceEquals(this.ChartCore.GetChartPrimitiveFromPoint(hit.ExclusivePoint), point12))
                    {
                        hit.ExclusivePoint = Point.Empty;
                    }
                }
                else if (hit.Primitive is Wedge)
                {
                    Wedge primitive = hit.Primitive as Wedge;
                    if (!primitive.HitTest(hit.ExclusivePoint))
                    {
                        // The probe sits at the middle radius and middle angle of the wedge. For
                        // example, inner radius 20, outer radius 60, start 30 and sweep 90 give
                        // radius 40 at 75 degrees.
                        double radius = (primitive.RadiusInner + primitive.Radius) / 2.0;
                        double angle = primitive.startAngle + (primitive.angleSweep / ((double)2));
                        Point point17 = Geometry.AngularToCartesian(primitive.Center, radius, Geometry.DegreeToRadian(angle));
                        if (primitive.HitTest(point17))
                        {
                            hit.ExclusivePoint = point17;
                        }
                    }
                }
            }
            // An empty result reverts to the center, unless the center itself is empty.
            if ((hit.ExclusivePoint == Point.Empty) && (hit.Center != Point.Empty))
            {
                hit.ExclusivePoint = hit.Center;
            }
        }

        /// <summary>
        /// Rounds one vertex of a closed polygon toward the midpoint of its two neighbors. The
        /// first and last vertices use wrap-around neighbors. For example, X=10.6 with a neighbor
        /// midpoint X of 5 gives 10, and X=10.2 with a midpoint X of 15 gives 11.
        /// </summary>
        private Point RoundCoordinates(PointF[] points, int index)
        {
            // Only indexes past the end are rejected here.
            if (index > (points.Length - 1))
            {
                throw new ArgumentException("Index out of PointF array.", "index");
            }
            Point point = new Point(0, 0);
            PointF tf = points[index];
            PointF tf2 = (index == 0) ? points[points.Length - 1] : points[index - 1];
            PointF tf3 = (index == (points.Length - 1)) ? points[0] : points[index + 1];
            PointF tf4 = new PointF((tf2.X + tf3.X) / 2f, (tf2.Y + tf3.Y) / 2f);
            if (tf.X > tf4.X)
            {
                point.X = (int)Math.Floor((double)tf.X);
            }
            else
            {
                point.X = (int)Math.Ceiling((double)tf.X);
            }
            if (tf.Y > tf4.Y)
            {
                point.Y = (int)Math.Floor((double)tf.Y);
                return point;
            }
            point.Y = (int)Math.Ceiling((double)tf.Y);
            return point;
        }

        /// <summary>
        /// Finds the primitive for one data point of a composite-chart series. It matches on the
        /// layer ID, the series key, and the point's position in the series' point list, using
        /// IndexOf.
        /// </summary>
        public ReverseHitTest CompositeHitTest(string layerId, string seriesKey, int indexOfDataPoint)
        {
            Point[] hull = null;
            Primitive primitive = null;
            foreach (Primitive primitive2 in this.chartCore.SceneGraph)
            {
                if (((int)primitive2.Caps & 3) > 0)
                {
                    if ((primitive2.Path != null) && (primitive2.Path.IndexOf("Legend") >= 0))
                    {
                        continue;
                    }
                    // Every scene primitive is tested. A later match replaces an earlier one, and
                    // nothing ends the scan early.
                    if (((primitive2.Layer != null) && (primitive2.Layer.LayerID == layerId)) && ((primitive2.Series != null) && (primitive2.Series.Key == seriesKey)) && ((primitive2.Series.GetPoints() != null) && (primitive2.Series.GetPoints().IndexOf(primitive2.DataPoint) == indexOfDataPoint)))
                    {
                        primitive = primitive2;
                        if (primitive2 is Box)
                        {
                            hull = ((Box)primitive2).GetHull();
                        }
                        else if (primitive2 is Ellipse)
                        {
                            hull = new Point[] { ((Ellipse)primitive2).p1, new Point(((Ellipse)primitive2).p1.X + ((Ellipse)primitive2).p2.X, ((Ellipse)primitive2).p1.Y), new Point(((Ellipse)primitive2).p1.X + ((Ellipse)primitive2).p2.X, ((Ellipse)primitive2).p1.Y + ((Ellipse)primitive2).p2.Y), new Point(((Ellipse)primitive2).p1.X, ((Ellipse)primitive2).p1.Y + ((Ellipse)primitive2).p2.Y) };
                        }
                        else if (primitive2 is Wedge)
                        {
                            hull = ((Wedge)primitive2).GetHull();
                        }
                        else if (primitive2 is Path)
                        {
                            Path path = (Path)primitive2;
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
                    if (primitive2 is PointSet)
                    {
                        foreach (DataPoint point in ((PointSet)primitive2).points)
                        {
                            if (((point.Layer != null) && (point.Layer.LayerID == layerId)) && (((point.Series != null) && (point.Series.Key == seriesKey)) && ((point.Series.GetPoints() != null) && (point.Series.GetPoints().IndexOf(point.DataPoint) == indexOfDataPoint))))
                            {
                                hull = new Point[] { point.point };
                                primitive = point;
                                break;
                            }
                        }
                        continue;
                    }
                    if (primitive2 is Polyline)
                    {
                        Polyline polyline = (Polyline)primitive2;
                        foreach (DataPoint point2 in polyline.points)
                        {
                            if (((point2.Layer != null) && (point2.Layer.LayerID == layerId)) && (((point2.Series != null) && (point2.Series.Key == seriesKey)) && ((point2.Series.GetPoints() != null) && (point2.Series.GetPoints().IndexOf(point2.DataPoint) == indexOfDataPoint))))
                            {
                                hull = new Point[] { point2.point };
                                primitive = point2;
                                break;
                            }
                        }
                        continue;
                    }
                    if (primitive2 is Polygon)
                    {
                        Polygon polygon = (Polygon)primitive2;
                        if ((polygon.DataPoints != null) && (polygon.DataPoints.Length > 0))
                        {
                            foreach (DataPoint point3 in polygon.DataPoints)
                            {
                                if (((point3.Layer != null) && (point3.Layer.LayerID == layerId)) && (((point3.Series != null) && (point3.Series.Key == seriesKey)) && ((point3.Series.GetPoints() != null) && (point3.Series.GetPoints().IndexOf(point3.DataPoint) == indexOfDataPoint))))
                                {
                                    hull = new Point[] { point3.point };
                                    primitive = point3;
                                    break;
                                }
                            }
                            // Unlike HitTest, a polygon that has data points never falls back to
                            // its own vertices, even when none of those points match.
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
            ReverseHitTest target = new ReverseHitTest(hull, primitive);
            this.ResolveExclusivePoint(target);
            return target;
        }

        /// <summary>
        /// Handlers are attached to both renderers, so they fire for screen drawing and PDF output
        /// alike. They must be removed the same way.
        /// </summary>
        public event ChartDrawItemEventHandler ChartDrawItem
        {
            add
            {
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
