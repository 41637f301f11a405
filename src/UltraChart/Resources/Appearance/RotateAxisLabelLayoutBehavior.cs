namespace Infragistics.UltraChart.Resources.Appearance 
{

    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Infragistics.UltraChart.Core.Util;
    using Infragistics.Win.UltraWinChart;

	/// <summary>
	/// This Behavior will rotate all text to the degree
	/// specified in the RotationAngle property.
	/// </summary>
	[ComVisible(true)]
    public class RotateAxisLabelLayoutBehavior : AxisLabelLayoutBehavior
	{
		#region private Variables
		private const float ROTATION_ANGLE_DEFAULT = 45;
		private float _RotationAngle = ROTATION_ANGLE_DEFAULT;
		#endregion private Variables

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the RotateAxisLabelLayoutBehavior class
		/// </summary>
		public RotateAxisLabelLayoutBehavior(IChartComponent chartComponent) : base(chartComponent)
		{
		}
		/// <summary>
		/// Initializes a new instance of the RotateAxisLabelLayoutBehavior class
		/// </summary>
		public RotateAxisLabelLayoutBehavior() : this(null)
		{
		}
		#endregion Constructor

		#region RotationAngle
		/// <summary>
		/// How much to rotate the text (in Degrees)
		/// </summary>
		[LocalizedDescription("SR_20062_15")]
		[DefaultValue(ROTATION_ANGLE_DEFAULT)]
		[PersistenceMode(PersistenceMode.Attribute)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [NotifyParentProperty(true)]
		public virtual float RotationAngle 
		{
			get { return this._RotationAngle; }
			set 
			{ 
				this._RotationAngle = value;
			}
		}
		/// <summary>
		/// Gets whether RotationAngle has been changed since it was last reset
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeRotationAngle()
		{
			return this.RotationAngle != ROTATION_ANGLE_DEFAULT;
		}
		/// <summary>
		/// Reset the RotationAngle to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetRotationAngle()
		{
			this.RotationAngle = ROTATION_ANGLE_DEFAULT;
		}
		#endregion //RotationAngle

		/// <summary>
		/// Applies the label layout by rotating the text.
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
			// With no labels there is nothing to rotate, so the call succeeds and leaves the
			// bounds unchanged.
			if (labels == null)
			{
				boundsUsed = bounds;
				return true;
			}

			bool success = true;
            // Holds each label's bounds as they were before rotation, for the collision test at
            // the end. Entries for labels without a primitive stay empty.
            System.Drawing.RectangleF  [] occupiedBounds = new System.Drawing.RectangleF  [labels.Count];

			#region Rotate Text And Check Which Axis We're On
			for (int i = 0; i < labels.Count; i++)
			{
				if (labels[i].TextPrimitive != null)
				{
					#region Get Text Bounds
                    // The bounds are captured before rotation changes how the label is drawn.
                    occupiedBounds[i] = labels[i].TextPrimitive.bounds;
					#endregion //Get Text Bounds

					#region Rotate Text
					// We have to clone the font see comment on FontScalingAxisLabelLayoutBehavior.Apply
					labels[i].TextPrimitive.labelStyle = labels[i].TextPrimitive.labelStyle.Clone();

					labels[i].TextPrimitive.labelStyle.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Custom;
					// The style angle is an int, so fractional angles are truncated: 45.7 becomes
					// 45.
					labels[i].TextPrimitive.labelStyle.RotationAngle = (int)this.RotationAngle;
					// Clipping is turned off so rotated text is measured and drawn in full rather
					// than cut to its box.
					labels[i].TextPrimitive.labelStyle.ClipText = false;
					#endregion //Rotate Text

					#region See if the text fits in the allocated space
					//Remember that TextPrimitive.bounds have already been set to a space that will fit the text in one way or another

					success = success && bounds.Contains(labels[i].TextPrimitive.GetActualBounds());

                    // A label fits only if its unrotated string fits inside the largest box that
                    // the rotated bounds can hold.
                    if (labels[i].TextPrimitive.labelStyle.Orientation == Infragistics.UltraChart.Shared.Styles.TextOrientation.Custom)
					{
                        System.Drawing.RectangleF  innerSpace = Core.Util.Geometry.InnerBoundingBox((System.Drawing.RectangleF)labels[i].TextPrimitive.bounds, labels[i].TextPrimitive.labelStyle.RotationAngle);
                        System.Drawing.Rectangle stringBounds = labels[i].TextPrimitive.GetStringBounds();

						success = success && (innerSpace.Height >= stringBounds.Height);
						success = success && (innerSpace.Width >= stringBounds.Width);
					}
					#endregion //See if the text fits in the allocated space
				}
			}
			#endregion //Rotate Text And Check Which Axis We're On			

			//Now if all labels fit, try it again to see if no
			//new collisions where introduced if text rotation
			//caused the labels to spread out

			success = success && !Core.Util.Geometry.RectanglesCollide(this.RotationAngle, occupiedBounds) && !labels.FindTextOverflow();

            // Rotation never moves or resizes the label area.
            boundsUsed = bounds;
			return success;
		} //End Apply

		/// <summary>
		/// Returns the string representation of this object
		/// </summary>
		/// <returns>'This method supports the Ultrachart Resource Infrastructure and is not intended to be used directly from your code.'</returns>
		public override string ToString()
		{
			return "Rotate Behavior";
		}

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
		public virtual RotateAxisLabelLayoutBehavior Clone()
		{
			RotateAxisLabelLayoutBehavior newBehavior = new RotateAxisLabelLayoutBehavior(this.ChartComponent);
			newBehavior.Enabled = this.Enabled;
			newBehavior.EnableRollback = this.EnableRollback;
			newBehavior.UseOnlyToPreventCollisions = this.UseOnlyToPreventCollisions;
			newBehavior.RotationAngle = this.RotationAngle;

			return newBehavior;
		}
		#endregion //Clone
	}
}
