namespace Infragistics.UltraChart.Resources.Appearance 
{

	using System;
    using System.Runtime.InteropServices;
    using Infragistics.UltraChart.Core.Util;

	/// <summary>
	/// This behavior will wrap the text onto multiple lines.  This behavior
	/// only works on horizontal axes.
	/// </summary>
	[ComVisible(true)]
    public class WrapTextAxisLabelLayoutBehavior : AxisLabelLayoutBehavior
	{

		/// <summary>
		/// Initializes a new instance of <see cref="WrapTextAxisLabelLayoutBehavior"/>
		/// </summary>
		/// <param name="chartComponent"></param>
		public WrapTextAxisLabelLayoutBehavior(IChartComponent chartComponent) : base(chartComponent)
		{

		}

		/// <summary>
		/// Initializes a new instance of <see cref="WrapTextAxisLabelLayoutBehavior"/>
		/// </summary>
		public WrapTextAxisLabelLayoutBehavior() : this(null)
		{
		}

		/// <summary>
		/// Applies the label layout by wrapping and clipping the text.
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
            // Containment is tested against the bounding rectangle from the base class, not the
            // raw bounds.
            System.Drawing.Rectangle realBounds = GetBoundingRectangle(bounds, axis);

            #region Wrap and Clip Text
            for (int i = 0; i < labels.Count; i++)
            {
                if (labels[i].TextPrimitive != null)
                {
                    // The style is cloned so that enabling wrapping and clipping does not change a
                    // style shared with other labels.
                    labels[i].TextPrimitive.labelStyle = labels[i].TextPrimitive.labelStyle.Clone(); //Clone the label style so that we don't overwrite it when we set WrapText

                    labels[i].TextPrimitive.labelStyle.WrapText = true;
                    labels[i].TextPrimitive.labelStyle.ClipText = true;

                    //Has to be contained in the width of the allocated bounds
                    success = success & (realBounds.Contains(labels[i].TextPrimitive.GetActualBounds()) && labels[i].TextPrimitive.TextFitsInsideBounds());
                }
            }
            // Wrapping can change the height of each label, so collisions are checked after every
            // label is updated.
            success = success & !labels.FindCollisions();
            // Wrapping keeps the label area unchanged.
            boundsUsed = bounds;
            return success;
            #endregion //Wrap and Clip Text
        }

        /// <summary>
        /// Returns the string representation of this object
        /// </summary>
        /// <returns>'This method supports the Ultrachart Resource Infrastructure and is not intended to be used directly from your code.'</returns>
        public override string ToString()
        {
            return "WrapText Behavior";
        }

        #region OnClone and Clone
        /// <summary>
        /// Invoked to create a new instance of the same behavior class
        /// </summary>
        protected override AxisLabelLayoutBehavior OnClone()
        {
            return this.Clone();
        }
        /// <summary>
        /// Creates a new instance of the current behavior class
        /// </summary>
        public virtual WrapTextAxisLabelLayoutBehavior Clone()
        {
            WrapTextAxisLabelLayoutBehavior newBehavior = new WrapTextAxisLabelLayoutBehavior(this.ChartComponent);
            newBehavior.Enabled = this.Enabled;
            newBehavior.EnableRollback = this.EnableRollback;
            newBehavior.UseOnlyToPreventCollisions = this.UseOnlyToPreventCollisions;

            return newBehavior;
        }
        #endregion //Clone
    }
}
