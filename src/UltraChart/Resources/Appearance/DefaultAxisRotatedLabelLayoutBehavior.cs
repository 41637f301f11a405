/*
 * Lays out rotated axis labels. For each label that has a value, Apply maps the value to a pixel
 * on the axis and measures the label's text. It then asks GetLabelBounds for a box centered on
 * that pixel, which on X and X2 axes is nudged by the sine and cosine of the label's rotation
 * angle, and asks GetRotationOrigin for a pivot chosen by axis number. Both results are written
 * straight into the label's text primitive. Labels on other axes take their box from the base
 * class, and the bounds passed in are always returned unchanged as the used bounds.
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
    internal class DefaultAxisRotatedLabelLayoutBehavior : AxisLabelLayoutBehavior
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public DefaultAxisRotatedLabelLayoutBehavior()
            : this((IChartComponent)null)
        {

        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="chartComponent">Reference to a ChartComponent owner.</param>
        public DefaultAxisRotatedLabelLayoutBehavior(IChartComponent chartComponent)
            : base(chartComponent)
        {
            // Both constructors end here, so every instance starts with UseOnlyToPreventCollisions
            // off; Clone then overwrites it with the source instance's value.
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
        public override bool Apply(Rectangle bounds, IAdvanceAxis axis, AxisAppearance axisApp, AxisLabelInfoCollection labels, out Rectangle boundsUsed)
        {
            boundsUsed = bounds;
            Axis axisLayer = axis as Axis;
            // The axis counts as vertical only when it is an Axis whose drawing style carries the
            // Style3DVertical flag; any other IAdvanceAxis is treated as not vertical.
            bool vertical = axisLayer != null && (axisLayer.drawingStyle & DrawingStyle.Style3DVertical) > 0;
			GetAxisNumber(axisLayer);

			// A null collection is not treated as an error: boundsUsed already equals bounds, and
			// the method reports success without touching anything.
			if (labels == null)
				return true;

            for (int i = 0, count = labels.Count; i < count; i++)
            {
                AxisLabelInfo labelInfo = labels[i];
                // Labels without a text primitive or without a value to map keep whatever bounds
                // and origin they already had.
                if (labelInfo.TextPrimitive != null && labelInfo.ValueToMap != null)
                {
                    // The axis maps the value itself so that the label is placed by its
                    // value rather than by an aligned pixel position.
                    int pixelMid = (int)axis.Map(labelInfo.ValueToMap);

                    SizeF sizeF = Platform.GetStringSizePixels(labelInfo.TextPrimitive.GetTextString(),
                                                                     labelInfo.TextPrimitive.labelStyle.Font);
                    // Rounds the measured size up to whole pixels, so a string measuring 37.2 by
                    // 12.6 gets a 38 by 13 box and no fractional pixel is cut off.
                    Size size = Size.Ceiling(sizeF);

					// The box uses the unrotated text size; rotation is applied later around the
					// origin set on the next lines.
					Rectangle labelBounds = GetLabelBounds(axisLayer,
						pixelMid, vertical, bounds, size.Width, size.Height, labelInfo.TextPrimitive.labelStyle);

					labelInfo.TextPrimitive.bounds = labelBounds;
					// The origin is derived from the final bounds, so this assignment has to come
					// after the bounds are stored.
					labelInfo.TextPrimitive.RotationOrigin = GetRotationOrigin(axisLayer, labelBounds);
					// The style is replaced by a clone only after it has been read for measuring
					// and placement, so the primitive ends up holding its own style object rather
					// than the one it was created with.
					labelInfo.TextPrimitive.labelStyle = labelInfo.TextPrimitive.labelStyle.Clone( );
				}
            }

            return true;
        }

		private Rectangle GetLabelBounds( Axis axisLayer, int pixelMid, bool vertical, Rectangle labelAreaBounds, int width, int height, Shared.Styles.LabelStyle labelStyle )
		{
			// For X and X2 axes the box is centered on pixelMid and then shifted by alignment.
			// With width 40, pixelMid 100 and a 30 degree angle, halfWidth is 20 and left starts
			// at 80. ly is sin(30)·20 = 10 and lx is cos(30)·20 ≈ 17.3, truncated to 17. Near
			// alignments then give top - 10 and left 63, Far alignments give top + 10 and left 97,
			// and Center leaves each value alone.
			if ( axisLayer.AxisNumber == AxisNumber.X_Axis || axisLayer.AxisNumber == AxisNumber.X2_Axis )
			{
				int rotationAngle = labelStyle.RotationAngle;

				// Integer halving drops the odd pixel, so a 41-pixel-wide label still gets
				// halfWidth 20 and sits one pixel right of true center.
				int halfWidth = ( width / 2 );
				int halfHeight = ( height / 2 );

				int left = pixelMid - halfWidth;
				int lx, ly, top;


				if ( axisLayer.AxisNumber == AxisNumber.X_Axis )
				{
					// On the X axis the box hangs from the top of the label area.
					top = labelAreaBounds.Top;
					ly = (int)(Math.Sin( Geometry.DegreeToRadian( rotationAngle ) ) * halfWidth );
					switch ( labelStyle.VerticalAlign )
					{
						case StringAlignment.Near :
							top		= top - ly;
							break;
						case StringAlignment.Center : 
							break;
						case StringAlignment.Far : 
							top		= top + ly;
							break;
					}

					lx = (int)(Math.Cos( Geometry.DegreeToRadian( rotationAngle ) ) * halfWidth );

					switch ( labelStyle.HorizontalAlign )
					{
						case StringAlignment.Near : 	left -= lx; break;
						case StringAlignment.Center : 
							break;
						case StringAlignment.Far : 		left += lx; break;
					}

				}
				else
				{
					// On the X2 axis the box rests on the bottom of the label area instead, so its
					// top is the area's bottom minus the text height.
					top = labelAreaBounds.Bottom - height;
					ly = (int)(Math.Sin( Geometry.DegreeToRadian( rotationAngle ) ) * halfWidth );
					switch ( labelStyle.VerticalAlign )
					{
						case StringAlignment.Near :
							top		= top - ly;
							break;
						case StringAlignment.Center : 
							break;
						case StringAlignment.Far : 
							top		= top + ly;
							break;
					}

					lx = (int)(Math.Cos( Geometry.DegreeToRadian( rotationAngle ) ) * halfWidth );

					switch ( labelStyle.HorizontalAlign )
					{
						case StringAlignment.Near : 	left -= lx; break;
						case StringAlignment.Center : 
							break;
						case StringAlignment.Far : 		left += lx; break;
					}
				}

				return new Rectangle( left, top, width, height );
			}

			// Y, Y2, Z and any other axis ignore the label style and use the base class placement.
			return base.GetLabelBounds( pixelMid, vertical, labelAreaBounds, width, height );
		}

		private Point GetRotationOrigin( Axis axisLayer, Rectangle rect )
		{
			// X and X2 labels pivot on the box center, Y labels on the middle of the right edge
			// and Y2 labels on the middle of the left edge. Z and any unlisted axis keep
			// Point.Empty. For a box at (63, 10) of size 40 by 12, an X-axis label pivots at (83,
			// 16).
			Point rotationOrigin = Point.Empty;

			switch ( axisLayer.AxisNumber )
			{
				case AxisNumber.X_Axis :
				case AxisNumber.X2_Axis :
					int x = rect.X + ( rect.Width / 2 );
					int y = rect.Y + ( rect.Height / 2 );
					rotationOrigin = new Point( x, y );
					break;
				case AxisNumber.Y_Axis :
					x = rect.X + ( rect.Width );
					y = rect.Y + ( rect.Height / 2 );
					rotationOrigin = new Point( x, y );
					break;
				case AxisNumber.Z_Axis :
					break;
				case AxisNumber.Y2_Axis :
					x = rect.X;
					y = rect.Y + ( rect.Height / 2 );
					rotationOrigin = new Point( x, y );
					break;
			}

			return rotationOrigin;
		}

		#endregion //Apply

		#region OnClone
		/// <summary>
		/// Creates and returns an exact copy of this AxisLabelLayoutBehavior object.
		/// </summary>
		/// <returns>An exact copy of this AxisLabelLayoutBehavior object.</returns>
		protected override AxisLabelLayoutBehavior OnClone( )
		{
			return this.Clone( );
		}
		#endregion	// OnClone


		/// <summary>
		/// Creates and returns an exact copy of this DefaultAxisRotatedLabelLayoutBehavior object.
		/// </summary>
		/// <returns>An exact copy of this DefaultAxisRotatedLabelLayoutBehavior object.</returns>
		public virtual DefaultAxisRotatedLabelLayoutBehavior Clone( )
		{
			// Only the three base-class flags are copied, because this behavior has no settings of
			// its own.
			DefaultAxisRotatedLabelLayoutBehavior newDefaultAxisRotatedLabelLayoutBehavior = new DefaultAxisRotatedLabelLayoutBehavior(this.ChartComponent);

			newDefaultAxisRotatedLabelLayoutBehavior.Enabled = this.Enabled;
			newDefaultAxisRotatedLabelLayoutBehavior.EnableRollback = this.EnableRollback;
			newDefaultAxisRotatedLabelLayoutBehavior.UseOnlyToPreventCollisions = this.UseOnlyToPreventCollisions;

			return newDefaultAxisRotatedLabelLayoutBehavior;
		}
	}

}
