namespace Infragistics.UltraChart.Resources.Appearance 
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
	/// <summary>
	/// This behavior will stagger horizontal axis labels.
	/// 
	/// By staggering, all the labels get Height * 2, and odd labels 
	/// move up one Height position, and evens move down on Height position.
	/// </summary>
	[ComVisible(true)]
    public class StaggerAxisLabelLayoutBehavior : AxisLabelLayoutBehavior
	{
		/// <summary>
		/// Returns the string representation of this object
		/// </summary>
		/// <returns>'This method supports the Ultrachart Resource Infrastructure and is not intended to be used directly from your code.'</returns>
		public override string ToString()
		{
			return "Stagger Behavior";
		}

		/// <summary>
		/// Initializes a new instance of <see cref="StaggerAxisLabelLayoutBehavior"/>
		/// </summary>
		/// <param name="chartComponent"></param>
		public StaggerAxisLabelLayoutBehavior(IChartComponent chartComponent) : base(chartComponent)
		{

		}

		/// <summary>
		/// Initializes a new instance of <see cref="StaggerAxisLabelLayoutBehavior"/>
		/// </summary>
		public StaggerAxisLabelLayoutBehavior() : this(null)
		{
		}

		/// <summary>
		/// Applies the label layout by staggering the text. This currently does
		/// not work on vertical axis because there isn't enough room.
		/// 
		/// All labels in the labelCollection will have their Prinitive Min/Max adjusted so that
		/// all label text fits into the bounds
		/// boundsUsed contains the bounding box that was either intersected with the original rect,
		/// or was moved on the screen to accommodate the label layout
		/// </summary>
		/// <param name="bounds">Where labels can be drawn</param>
		/// <param name="axis">Axis that is drawing the labels WARNING - THIS MAY BE NULL</param>
		/// <param name="axisApp">Axis Appearance</param>
		/// <param name="labels">Appearance and Transient Info about the labels</param>
		/// <param name="boundsUsed">A modified rectangle that web chart should use instead of the one passed in</param>
		/// <returns>Whether The Apply of this behavior worked. If this function returns false, the RollbackBehavior may be applied.</returns>
        public override bool Apply(System.Drawing.Rectangle bounds, Core.IAdvanceAxis axis, AxisAppearance axisApp, AxisLabelInfoCollection labels, out System.Drawing.Rectangle boundsUsed)
		{
			bool success = true;
			// These track the union of all placed label rectangles, which becomes boundsUsed.
			int minLeft = int.MaxValue, maxRight = int.MinValue;
			int minTop = int.MaxValue, maxBottom = int.MinValue;

			#region Get UP Version of Axis
            Infragistics.UltraChart.Core.Layers.Axis upaxis = axis as Infragistics.UltraChart.Core.Layers.Axis;

			// Bit 65536 of drawingStyle marks a vertical axis. A null or non-layer axis counts as
			// horizontal.
			bool verticalAxis = (upaxis != null) ? (upaxis.drawingStyle & 65536) > 0 : false;
			Shared.Styles.AxisNumber axisNumber = GetAxisNumber(upaxis);
			#endregion //Get UP Version of Axis

			// With no labels the call succeeds and leaves the bounds unchanged.
			if (labels == null)
			{
				boundsUsed = bounds;
				return success;
			}

			// Without an axis no label position can be mapped, so the layout cannot be applied.
			if (axis == null)
			{
				boundsUsed = bounds;
				return false;
			}

			// These hold the largest measured text width and height in the current font.
			float heightDelta = float.MinValue;
			float widthDelta = float.MinValue;
			foreach (AxisLabelInfo labelInfo in labels)
			{
				if (labelInfo.ValueToMap != null && labelInfo.TextPrimitive != null)
				{
                    SizeF textSize = Core.Util.Platform.GetLabelSizePixels(labelInfo.TextPrimitive.GetTextString(), labelInfo.TextPrimitive.labelStyle);

					heightDelta = Math.Max(heightDelta, textSize.Height);
					widthDelta = Math.Max(widthDelta, textSize.Width);
				}
			}

            // The ideal size is reshaped for two rows, for example horizontal 60x20 becomes
            // 120x10.
            Size idealPrimitiveSize = GetIdealLabelSize(verticalAxis, upaxis, labels, bounds);
			// Each box takes the smaller of the measured text and the ideal size. For example,
			// text 90.3x14 with an ideal of 120x10 gives 91x10.
			Size newPrimitiveSize = Size.Round(new SizeF((float)Math.Min(Math.Ceiling(widthDelta), idealPrimitiveSize.Width), (float)Math.Min(Math.Ceiling(heightDelta), idealPrimitiveSize.Height)));

			#region Calculate Each Label's Bounds
			int j = 0;
			foreach (AxisLabelInfo labelInfo in labels)
			{
				if (labelInfo.ValueToMap != null && labelInfo.TextPrimitive != null)
				{
					// Only labels that are placed are counted, so skipped entries do not break the
					// alternation. The 2nd, 4th and later even labels move to the second row or
					// column.
					j++;
					//Determine which label is either going up or down
					bool increment = (j % 2) == 0;
					int pixelMid = (int)(axis.Map(labelInfo.ValueToMap));
					labelInfo.TextPrimitive.bounds = GetLabelBounds(pixelMid, verticalAxis, bounds, newPrimitiveSize.Width, newPrimitiveSize.Height);

				    if (increment)
				    {
                        if (verticalAxis)
						    labelInfo.TextPrimitive.bounds.Offset(labelInfo.TextPrimitive.bounds.Width, 0);
					    else
						    labelInfo.TextPrimitive.bounds.Offset(0, labelInfo.TextPrimitive.bounds.Height);
				    }

				    // Added a space at the top of the label bounds rectangle.
                    labelInfo.TextPrimitive.bounds.Offset(0, Math.Min(0, bounds.Bottom - labelInfo.TextPrimitive.bounds.Bottom) +
						Math.Max(0, bounds.Top - labelInfo.TextPrimitive.bounds.Top));

					//It may need to have its width/height part cut off
					labelInfo.TextPrimitive.bounds.Intersect(bounds);

					// TextRenderer can return 0 height for very narrow fonts. In such cases don't
					// set min/max as it messes up min/max.
                    if (labelInfo.TextPrimitive.bounds != Rectangle.Empty)
					{
						// Empty rectangles are left out, so they cannot drag the union towards the
						// origin.
						minLeft = Math.Min(minLeft, labelInfo.TextPrimitive.bounds.Left);
						maxRight = Math.Max(maxRight, labelInfo.TextPrimitive.bounds.Right);
						minTop = Math.Min(minTop, labelInfo.TextPrimitive.bounds.Top);
						maxBottom = Math.Max(maxBottom, labelInfo.TextPrimitive.bounds.Bottom);					
						success = success & labelInfo.TextPrimitive.TextFitsInsideBounds();
					}
					else
					{
						// A label that ends up with no area counts as not fitting.
						success = false;
					}
				}
			}
			#endregion //Calculate Each Label's Bounds

			// Staggered rows can still overlap, so the final result also requires that no labels
			// collide.
			success = success & (!labels.FindCollisions());
			boundsUsed = (minLeft <= maxRight) ? new Rectangle(minLeft, minTop, maxRight - minLeft, maxBottom - minTop) : bounds;

			return success;
		} //End Apply

		/// <summary>
		/// Determine an Ideal size for the label.
		/// </summary>
		/// <param name="vertical">Whether This is on a Vertical Axis</param>
		/// <param name="labels">Labels in question</param>
        /// <param name="bounds">The bounds in which we are working</param>
        /// <param name="axisLayer">The axis in quesiton</param>
		/// <returns></returns>
		protected override Size GetIdealLabelSize(bool vertical, Core.Layers.Axis axisLayer, AxisLabelInfoCollection labels, Rectangle bounds)
		{
			// One dimension is halved and the other doubled. For example, vertical 80x20 becomes
			// 40x40.
			Size newSize = base.GetIdealLabelSize(vertical, axisLayer, labels, bounds);
			
            if (vertical)
				return new Size(newSize.Width / 2, newSize.Height * 2);
			else
				return new Size(newSize.Width * 2, newSize.Height / 2);
		}

		/// <summary>
		/// Gets a horizontally staggered bounds rectangle
		/// </summary>
		/// <param name="pixelMid">Horizontal Pixel For the Center of the label</param>
		/// <param name="vertical">Whether this axis goes Vertically</param>
		/// <param name="idealWidth">Largest Width of I label</param>
		/// <returns></returns>
		protected override Rectangle GetLabelBounds(int pixelMid, bool vertical, Rectangle labelAreaBounds, int idealWidth, int idealHeight)
		{
			int x,y,width,height;
			if (vertical)
			{
				x = labelAreaBounds.Left;
				y = pixelMid - (idealHeight / 2);
                // Each column is capped at half the area width, so two staggered columns fit side
                // by side.
                width = Math.Min(idealWidth, labelAreaBounds.Width / 2);
                height = idealHeight;
			}
            else
			{
                x = pixelMid - (idealWidth / 2);
				y = labelAreaBounds.Top;
				width = idealWidth;
                // Each row is capped at half the area height, so two staggered rows fit one above
                // the other.
                height = Math.Min(idealHeight, labelAreaBounds.Height / 2);
			}

			return new Rectangle(x,y,width,height);
		} //End GetBounds

		#region OnClone and Clone
		/// <summary>
		/// Invoked to create a new instance of the same behavior class.
		/// </summary>
		protected override AxisLabelLayoutBehavior OnClone()
		{
			return this.Clone();
		}
		/// <summary>
		/// Creates a new instance of the current behavior class
		/// </summary>
        public virtual StaggerAxisLabelLayoutBehavior Clone()
		{
			StaggerAxisLabelLayoutBehavior newBehavior = new StaggerAxisLabelLayoutBehavior(this.ChartComponent);
			newBehavior.Enabled = this.Enabled;
			newBehavior.EnableRollback = this.EnableRollback;
			newBehavior.UseOnlyToPreventCollisions = this.UseOnlyToPreventCollisions;

			return newBehavior;
		}
		#endregion //Clone
	}
}
