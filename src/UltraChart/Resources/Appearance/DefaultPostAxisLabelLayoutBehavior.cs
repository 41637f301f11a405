/*
 * Runs a finishing pass over axis labels that already have bounds. It first re-applies the
 * orientation alignment from DefaultPreAxisLabelLayoutBehavior.CorrectOrientation. On continuous
 * set-label axes it widens end labels that stick out. It then trims each label against its next
 * neighbour, lets labels whose text no longer fits grow when there is room, and empties the last
 * label's bounds when it cannot fit. After that it measures the combined extent of the labels,
 * shifts the whole collection so that extent sits against one edge of the axis area chosen by axis
 * number, and reports the shifted extent as the bounds used.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Resources.Appearance
{
    internal class DefaultPostAxisLabelLayoutBehavior : AxisLabelLayoutBehavior
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public DefaultPostAxisLabelLayoutBehavior()
            : this((IChartComponent)null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="chartComponent">Reference to a ChartComponent owner.</param>
        public DefaultPostAxisLabelLayoutBehavior(IChartComponent chartComponent)
            : base(chartComponent)
        {
            // Both constructors end here, so every instance starts with UseOnlyToPreventCollisions
            // off.
            this.UseOnlyToPreventCollisions = false;
		}

		#endregion //Constructor

		#region Apply
		/// <summary>
		/// Applies the axis label layout.
		/// </summary>
		/// <param name="bounds">The bounds in which the axis layout occurs.</param>
		/// <param name="axis">The IAdvanceAxis axis.</param>
		/// <param name="axisApp">The AxisAppearance.</param>
		/// <param name="labels">The labels collection.</param>
		/// <param name="boundsUsed">The bounds of the area that were altered.</param>
		/// <returns>True if this layout behavior modified any text positions.</returns>
		public override bool Apply( Rectangle bounds, IAdvanceAxis axis, AxisAppearance axisApp, AxisLabelInfoCollection labels, out Rectangle boundsUsed )
		{
			boundsUsed = bounds;

            // With no area to lay out in, every label's bounds is emptied and false is returned,
            // leaving boundsUsed equal to the empty input.
            if (bounds == Rectangle.Empty && labels != null)
            {
                for (int index = 0; index < labels.Count; index++)
                {
                    if (labels[index] != null && labels[index].TextPrimitive != null)
                        labels[index].TextPrimitive.bounds = Rectangle.Empty;
                }
				return false;
            }

            bool applied = true;
            Axis axisLayer = axis as Axis;
            bool vertical                = axisLayer != null && (axisLayer.drawingStyle & DrawingStyle.Style3DVertical) > 0;
            AxisNumber axisNumber      = GetAxisNumber(axisLayer);
            // Seeded with opposite extremes so that the first label rectangle measured below
            // replaces all four values.
            int left                     = Int32.MaxValue;
            int right                    = Int32.MinValue;
            int top                      = Int32.MaxValue;
            int bottom                   = Int32.MinValue;

            if (labels != null)
            {
                // Reapplies the alignment rules for each label so that the trimming and growing
                // below work on the final alignment.
                for (int index = 0; index < labels.Count; index++)
                {
                    if (labels[index] != null && labels[index].TextPrimitive != null)
                        DefaultPreAxisLabelLayoutBehavior.CorrectOrientation(labels[index].TextPrimitive, vertical);
                }

                Rectangle labelAreaBounds = bounds;
                // On horizontal continuous set-label axes the end labels may stick out past the
                // area. Their bounds are widened to cover their full string, and the working area
                // is widened to match.
                if (axis is SetLabelAxis && ((SetLabelAxis)axis).axisType == SetLabelAxisType.ContinuousData && !vertical)
                {
                    Rectangle firstLabelBounds = labels[0].TextPrimitive.GetStringBounds();

                    // For example, with bounds.Left 50 and the first string starting at 42, a
                    // first label 30 wide becomes a rectangle at x 42 that is 38 wide.
                    if (firstLabelBounds.Left < bounds.Left)
                    {
                        labels[0].TextPrimitive.bounds = new Rectangle(firstLabelBounds.Left, firstLabelBounds.Top,
                                labels[0].TextPrimitive.bounds.Width + (bounds.Left - firstLabelBounds.Left),
                                 labels[0].TextPrimitive.bounds.Height);
                    }

                    Rectangle lastLabelBounds = labels[labels.Count - 1].TextPrimitive.GetStringBounds();

                    if (lastLabelBounds.Right > bounds.Right)
                    {
                        labels[labels.Count - 1].TextPrimitive.bounds = new Rectangle(
                                labels[labels.Count - 1].TextPrimitive.bounds.Left,
                                labels[labels.Count - 1].TextPrimitive.bounds.Top,
                                labels[labels.Count - 1].TextPrimitive.bounds.Width + (lastLabelBounds.Right - bounds.Right),
                                labels[labels.Count - 1].TextPrimitive.bounds.Height);
                    }

                    // labelAreaBounds is the area used for the room check in the pair loop;
                    // outside this branch it stays equal to bounds.
                    int lBounds = Math.Min(bounds.Left, firstLabelBounds.Left);
                    int rBounds = Math.Max(bounds.Right, lastLabelBounds.Right);
                    labelAreaBounds = new Rectangle(lBounds, labelAreaBounds.Top, rBounds - lBounds, labelAreaBounds.Height);
                }

                // Each label is compared only with the label after it, because end caps j at i +
                // 1; labels further apart are never tested against each other.
                for( int i = 0; i < labels.Count; i++ )
                {
                    int end = Math.Min( labels.Count, i + 2 );
                    for ( int j = i + 1; j < end; j++ )
                    {
                        if (labels[i] == null || labels[j] == null || labels[i].TextPrimitive == null || labels[j].TextPrimitive == null)
                            continue;

                        Rectangle rect0 = labels[ i ].TextPrimitive.GetActualBounds();
                        Rectangle rect1 = labels[ j ].TextPrimitive.GetActualBounds();
                        if ( rect0.IntersectsWith( rect1 ) )
                        {
                            // Trims in order: the first label is cut by the second, then the
                            // second is cut by the first label's already trimmed bounds. This
                            // order means an overlap is removed from the first label before the
                            // second is shrunk.
                            labels[ i ].TextPrimitive.bounds = Rectangle.Truncate( Geometry.RectangleExclude( rect0, rect1 ) );
                            labels[ j ].TextPrimitive.bounds = Rectangle.Truncate( Geometry.RectangleExclude( rect1, labels[ i ].TextPrimitive.bounds ) );
                        }

                        // A label whose text no longer fits gets a full-size box at its current
                        // location, but only if that box stays in the working area and clears the
                        // next label.
                        if (labels[i].TextPrimitive.TextFitsInsideBounds() == false)
                        {
                            SizeF size = Platform.GetLabelSizePixels(labels[i].TextPrimitive.GetTextString(),
                                                                           labels[i].TextPrimitive.labelStyle );

                            Rectangle newLocation = new Rectangle(labels[i].TextPrimitive.bounds.Location,
                                                                  Size.Ceiling(size));

                            // rect1 is the next label's rectangle from before the trim, so the
                            // grown box must clear the next label's untrimmed extent.
                            if (labelAreaBounds.Contains(newLocation) && newLocation.IntersectsWith(rect1) == false)
                            {
                                // Vertical text may only grow on an axis that is not vertical, and
                                // horizontal text only on a vertical axis. Any other orientation
                                // may always grow.
                                switch (labels[i].TextPrimitive.labelStyle.Orientation)
                                {
                                    case TextOrientation.VerticalLeftFacing:
                                    case TextOrientation.VerticalRightFacing:
                                        if (vertical == false)
                                            labels[i].TextPrimitive.bounds = newLocation;
                                        break;
                                    case TextOrientation.Horizontal:
                                        if (vertical)
                                            labels[i].TextPrimitive.bounds = newLocation;
                                        break;
                                    default:
                                        labels[i].TextPrimitive.bounds = newLocation;
                                        break;
                                }
                            }
                        }
                    }
                }

                // The last label is never the i of any pair above, so its overflow is handled
                // here. This reads labels[Count - 1] when there is at least one label.
                AxisLabelInfo labelInfo = labels.Count > 0 ? labels[labels.Count - 1] : null;
                if (labelInfo != null && labelInfo.TextPrimitive != null &&
                    labelInfo.TextPrimitive.TextFitsInsideBounds() == false)
                {
                    SizeF size = Platform.GetLabelSizePixels(labelInfo.TextPrimitive.GetTextString(),
                                                                   labelInfo.TextPrimitive.labelStyle);

                    Rectangle newLocation = new Rectangle(labelInfo.TextPrimitive.bounds.Location,
                                                          Size.Ceiling(size));

                    // For the last label the full-size box must fit inside the original bounds
                    // rather than the widened working area, and it is never applied on a vertical
                    // axis.
                    if (bounds.Contains(newLocation) && vertical == false)
                    {
                        labelInfo.TextPrimitive.bounds = newLocation;
                    }
                    else if (labelInfo.TextPrimitive.labelStyle != null && labelInfo.TextPrimitive.labelStyle.ClipText)
                    {
                        // With ClipText on, the label is emptied only when it cannot be clipped to
                        // a usable size. Vertical text is emptied when its measured width exceeds
                        // the box width.
                        switch (labelInfo.TextPrimitive.labelStyle.Orientation)
                        {
                            case TextOrientation.VerticalLeftFacing:
                            case TextOrientation.VerticalRightFacing:
                                if (size.Width > labelInfo.TextPrimitive.bounds.Width)
                                    labelInfo.TextPrimitive.bounds = Rectangle.Empty;
                                break;
                            case TextOrientation.Horizontal:
                                // The one-pixel allowance keeps near misses. For example, a
                                // measured height of 14.6 floors to 14, and 14 - 1 = 13 empties a
                                // 12-pixel box but keeps a 13-pixel one.
                                if (Math.Floor(size.Height) - 1 > labelInfo.TextPrimitive.bounds.Height)
                                    labelInfo.TextPrimitive.bounds = Rectangle.Empty;
                                break;
                            default:
                                break;
                        }
                    }
                    else if (labelInfo.TextPrimitive.labelStyle.Orientation == TextOrientation.Horizontal)
                        labelInfo.TextPrimitive.bounds = Rectangle.Empty;
                }

                // Builds the union of what each label will actually show. Labels without a value
                // are left out, and emptied labels are skipped.
                foreach (AxisLabelInfo info in labels)
                {
                    if (info.TextPrimitive != null && info.ValueToMap != null)
                    {
                        Rectangle rect;
                        // Clipped labels contribute only the part of their string inside their
                        // box; unclipped labels contribute their whole string.
                        if( info.TextPrimitive.labelStyle.ClipText )
                            rect = Rectangle.Intersect( info.TextPrimitive.bounds, info.TextPrimitive.GetStringBounds() );
                        else
                            rect = info.TextPrimitive.GetStringBounds();

                        if (rect != Rectangle.Empty)
                        {
                            left = Math.Min(left, rect.Left);
                            right = Math.Max(right, rect.Right);
                            top = Math.Min(top, rect.Top);
                            bottom = Math.Max(bottom, rect.Bottom);
                        }
                    }
                }

                // Shifts every label so the measured extent touches the axis-side edge of the
                // area: top for X, right for Y, bottom for X2 and left for Y2. Z labels do not
                // move.
                switch (axisNumber)
                {
                    case AxisNumber.X_Axis:
                        // For example, with top 30 and bounds.Top 20, heightDiff is 10 and the
                        // labels move up 10 pixels, so top becomes 20.
                        int heightDiff = top - bounds.Top;
                        labels.Offset(0, -heightDiff);
                        top -= heightDiff;
                        bottom -= heightDiff;
                        break;
                    case AxisNumber.Y_Axis:
                        // widthDiff is negative when the labels end left of the edge; offsetting
                        // by -widthDiff moves them to the right. The left and right adjustments
                        // here are applied with the same sign as the offset.
                        int widthDiff = right - bounds.Right;
                        labels.Offset(-widthDiff, 0);
                        left -= widthDiff;
                        right -= widthDiff;
                        break;
                    case AxisNumber.Z_Axis:
                        break;
                    case AxisNumber.X2_Axis:
                        // X2 labels stop short of the bottom edge by twice the layout padding.
                        // With bounds.Bottom 200, bottom 180 and padding 3, heightDiff is 14 and
                        // the labels move down 14.
                        heightDiff = bounds.Bottom - bottom - (2 * axisApp.Labels.Layout.Padding);
                        labels.Offset(0, heightDiff);
                        top     += heightDiff;
                        bottom  += heightDiff;
                        break;
                    case AxisNumber.Y2_Axis:
                        // Mirrors the Y case on the left edge. With left 45 and bounds.Left 40,
                        // widthDiff is 5 and the labels move left 5, so left becomes 40.
                        widthDiff = left - bounds.Left;
                        labels.Offset(-widthDiff, 0);
                        left -= widthDiff;
                        right -= widthDiff;
                        break;
                }
            }
            // The used bounds are the shifted extent, not the input bounds.
            boundsUsed = new Rectangle(left, top, right - left, bottom - top);
            return applied;
        }
        #endregion // Apply

        #region OnClone
        /// <summary>
        /// Creates and returns an exact copy of this AxisLabelLayoutBehavior object.
        /// </summary>
        /// <returns>An exact copy of this AxisLabelLayoutBehavior object.</returns>
        protected override AxisLabelLayoutBehavior OnClone()
        {
            return new DefaultPostAxisLabelLayoutBehavior(this.ChartComponent);
        }
        #endregion	// OnClone

		/// <summary>
		/// Creates and returns an exact copy of this DefaultPostAxisLabelLayoutBehavior object.
		/// </summary>
		/// <returns>An exact copy of this DefaultPostAxisLabelLayoutBehavior object.</returns>
		public virtual DefaultPostAxisLabelLayoutBehavior Clone()
		{
			// Copies only the three base-class flags; this behavior has no settings of its own.
			DefaultPostAxisLabelLayoutBehavior newDefaultPostAxisLabelLayoutBehavior = new DefaultPostAxisLabelLayoutBehavior(this.ChartComponent);
			
			newDefaultPostAxisLabelLayoutBehavior.Enabled						= this.Enabled;
			newDefaultPostAxisLabelLayoutBehavior.EnableRollback				= this.EnableRollback;
			newDefaultPostAxisLabelLayoutBehavior.UseOnlyToPreventCollisions		= this.UseOnlyToPreventCollisions;

			return newDefaultPostAxisLabelLayoutBehavior;
		}
	}

}
