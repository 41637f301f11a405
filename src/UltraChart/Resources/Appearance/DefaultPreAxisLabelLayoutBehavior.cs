/*
 * Places each axis label with a value. Apply maps the label's value to a pixel and sizes the label
 * no larger than the base class's ideal label size. It intersects the label's box with the axis
 * label area, and moves a last label that has been cut off to the left when that keeps it inside
 * the area and clear of its neighbour. CorrectOrientation turns a label's orientation or rotation
 * angle into degrees and sets horizontal and vertical alignment for right-angle cases. Apply calls
 * it last for each label, and DefaultPostAxisLabelLayoutBehavior calls it again. The used bounds
 * are always returned equal to the bounds given.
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
    internal class DefaultPreAxisLabelLayoutBehavior : AxisLabelLayoutBehavior
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public DefaultPreAxisLabelLayoutBehavior()
            : this((IChartComponent)null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="chartComponent">Reference to a ChartComponent owner.</param>
        public DefaultPreAxisLabelLayoutBehavior(IChartComponent chartComponent)
            : base(chartComponent)
        {
            // Both constructors end here, so every instance starts with UseOnlyToPreventCollisions
            // off.
            this.UseOnlyToPreventCollisions = false;
        }
        #endregion //Constructor

        #region CorrectOrientation
        internal static void CorrectOrientation(Infragistics.UltraChart.Core.Primitives.Text textPrimitive,
                                   bool vertical)
        {
            // Fixed orientations map to fixed angles: left-facing is 90, right-facing is -90 and
            // horizontal is 0. Any other orientation uses the style's RotationAngle.
            TextOrientation textOrientation = textPrimitive.labelStyle.Orientation;

            int rotationAngle = 0;
            switch (textOrientation)
            {
                case TextOrientation.VerticalLeftFacing:
                    rotationAngle = 90;
                    break;
                case TextOrientation.VerticalRightFacing:
                    rotationAngle = -90;
                    break;
                case TextOrientation.Horizontal:
                    rotationAngle = 0;
                    break;
                default:
                    rotationAngle = textPrimitive.labelStyle.RotationAngle;
                    break;
            }
            // The style is cloned before any alignment is written, and the clone happens even when
            // the angle matches no case below and nothing else changes.
            textPrimitive.labelStyle = textPrimitive.labelStyle.Clone();

            // C# remainder keeps the sign, so 450 becomes 90, -450 becomes -90 and -630 becomes
            // -270. Both signs of each right angle are therefore handled.
            int modRotationAngle = rotationAngle % 360;

            // Only 0, 90, 270, -90 and -270 change alignment. Angles such as 45 or -135 keep
            // whatever alignment the style already had.
            if (modRotationAngle > -90)
            {
                switch (modRotationAngle)
                {
                    case 0:
                        // On a vertical axis a horizontal label keeps its existing alignment.
                        if (vertical)
                            break;
                        textPrimitive.labelStyle.HorizontalAlign = StringAlignment.Center;
                        textPrimitive.labelStyle.VerticalAlign = StringAlignment.Near;
                        break;
                    // 90 and -270 are the same rotation and get the same alignment, as do 270 and
                    // -90 below.
                    case 90:
                        if (vertical)
                        {
                            textPrimitive.labelStyle.HorizontalAlign = StringAlignment.Center;
                            textPrimitive.labelStyle.VerticalAlign = StringAlignment.Far;
                        }
                        else
                        {
                            textPrimitive.labelStyle.VerticalAlign = StringAlignment.Center;
                            textPrimitive.labelStyle.HorizontalAlign = StringAlignment.Far;
                        }
                        break;
                    case 270:
                        if (vertical)
                        {
                            textPrimitive.labelStyle.HorizontalAlign = StringAlignment.Center;
                            textPrimitive.labelStyle.VerticalAlign = StringAlignment.Near;
                        }
                        else
                        {
                            textPrimitive.labelStyle.VerticalAlign = StringAlignment.Center;
                            textPrimitive.labelStyle.HorizontalAlign = StringAlignment.Near;
                        }
                        break;
                }
            }
            else
            {
                if (modRotationAngle == -270)
                {
                    if (vertical)
                    {
                        textPrimitive.labelStyle.HorizontalAlign = StringAlignment.Center;
                        textPrimitive.labelStyle.VerticalAlign = StringAlignment.Far;
                    }
                    else
                    {
                        textPrimitive.labelStyle.VerticalAlign = StringAlignment.Center;
                        textPrimitive.labelStyle.HorizontalAlign = StringAlignment.Far;
                    }
                }
                else
                {
                    // Any other angle of -90 or less leaves the alignment untouched.
                    if (modRotationAngle != -90)
                        return;
                    if (vertical)
                    {
                        textPrimitive.labelStyle.HorizontalAlign = StringAlignment.Center;
                        textPrimitive.labelStyle.VerticalAlign = StringAlignment.Near;
                    }
                    else
                    {
                        textPrimitive.labelStyle.VerticalAlign = StringAlignment.Center;
                        textPrimitive.labelStyle.HorizontalAlign = StringAlignment.Near;
                    }
                }
            }
        }

        #endregion CorrectOrientation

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
        public override bool Apply(Rectangle bounds, IAdvanceAxis axis, AxisAppearance axisApp, AxisLabelInfoCollection labels, out Rectangle boundsUsed)
        {
            // Never reassigned afterwards, so the used bounds are always the input bounds.
            boundsUsed = bounds;

            bool applied = true;
            Axis axisLayer = axis as Axis;
            bool vertical = axisLayer != null && (axisLayer.drawingStyle & DrawingStyle.Style3DVertical) > 0;
            AxisNumber axisNumber = GetAxisNumber(axisLayer);
            // The ideal size is computed once for all labels and acts as an upper limit on each
            // label's box.
            Size idealSize = GetIdealLabelSize(vertical, axisLayer, labels, bounds);
            if (labels != null)
            {
                for (int index = 0; index < labels.Count; index++)
                {
                    AxisLabelInfo labelInfo = labels[index];
                    if (labelInfo.TextPrimitive != null && labelInfo.ValueToMap != null)
                    {
                        // The axis maps the value itself so that the label is placed by its
                        // value rather than by an aligned pixel position.
                        int pixelMid = (int)axis.Map(labelInfo.ValueToMap);

                        Rectangle actualBounds = labelInfo.TextPrimitive.GetActualBounds();
                        // Each side is the smaller of the ideal size and the label's actual size
                        // plus one pixel. With ideal 60 by 15 and actual 44 by 12, the box is 45
                        // by 13.
                        Size size = new Size(Math.Min(idealSize.Width, actualBounds.Width + 1), Math.Min(idealSize.Height, actualBounds.Height + 1));

                        labelInfo.TextPrimitive.bounds = GetLabelBounds(pixelMid, vertical, bounds, size.Width, size.Height);

                        // The axis label area comes from the base class; it is used both to
                        // intersect the label's box and to check whether the last label still
                        // fits.
                        Rectangle axisLabelBounds = GetBoundingRectangle(bounds, axis);

                        // Check that the label is within the bounds otherwise try to shift it
                        // to the left.
                        //
                        Rectangle oldBounds = labelInfo.TextPrimitive.bounds;
                        labelInfo.TextPrimitive.bounds.Intersect(axisLabelBounds);

                        // The last label is often cut off by a couple of pixels; move it
                        // to the left so that it is inside the bounds.
                        //
                        if (!vertical && labels.Count > 1 && index == labels.Count - 1 && axisLabelBounds.Contains(oldBounds) == false &&
                            labelInfo.TextPrimitive.TextFitsInsideBounds() == false)
                        {
                            Rectangle newLabelBounds = labelInfo.TextPrimitive.GetStringBounds();
                            // Keeps the current right edge and extends the box left to the full
                            // string width. For a box at x 300 that is 40 wide, with a string 52
                            // wide, the new box starts at 288 and is 52 wide.
                            Rectangle missingLabelBounds = new Rectangle(
                                                           labelInfo.TextPrimitive.bounds.X - (newLabelBounds.Width - labelInfo.TextPrimitive.bounds.Width),
                                                           labelInfo.TextPrimitive.bounds.Y,
                                                           newLabelBounds.Width,
                                                           labelInfo.TextPrimitive.bounds.Height);

                            // Safe to index back one, because this branch requires more than one
                            // label and index is the last one.
                            AxisLabelInfo prevLabel = labels[index - 1];
                            if (axisLabelBounds.Contains(missingLabelBounds) && (prevLabel.TextPrimitive == null || prevLabel.TextPrimitive.GetActualBounds().IntersectsWith(missingLabelBounds) == false))
                                labelInfo.TextPrimitive.bounds = missingLabelBounds;
                        }

                        // Runs after the bounds are final, so the alignment it sets applies within
                        // the box just chosen.
                        CorrectOrientation(labelInfo.TextPrimitive, vertical);
                    }
                }
            }

            return applied;
        }
        #endregion //Apply

        #region OnClone
        /// <summary>
        /// Creates and returns an exact copy of this AxisLabelLayoutBehavior object.
        /// </summary>
        /// <returns>An exact copy of this AxisLabelLayoutBehavior object.</returns>
        protected override AxisLabelLayoutBehavior OnClone()
        {
			return this.Clone( );
		}
        #endregion	// OnClone

        /// <summary>
        /// Creates and returns an exact copy of this DefaultPreAxisLabelLayoutBehavior object.
        /// </summary>
        /// <returns>An exact copy of this DefaultPreAxisLabelLayoutBehavior object.</returns>
        public virtual DefaultPreAxisLabelLayoutBehavior Clone()
        {
            // Copies only the three base-class flags; this behavior has no settings of its own.
            DefaultPreAxisLabelLayoutBehavior newDefaultPreAxisLabelLayoutBehavior = new DefaultPreAxisLabelLayoutBehavior(this.ChartComponent);

            newDefaultPreAxisLabelLayoutBehavior.Enabled = this.Enabled;
            newDefaultPreAxisLabelLayoutBehavior.EnableRollback = this.EnableRollback;
            newDefaultPreAxisLabelLayoutBehavior.UseOnlyToPreventCollisions = this.UseOnlyToPreventCollisions;

            return newDefaultPreAxisLabelLayoutBehavior;
        }
    }
}
