namespace Infragistics.UltraChart.Resources.Appearance 
{

	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using Infragistics.Win.UltraWinChart;

	/// <summary>
	/// This behavior will attempt to identify a fixed font size
	/// for all the axis labels by rotating, staggering or wrapping
	/// the text.
	/// </summary>
	[ComVisible(true)]
    public class FontScalingAxisLabelLayoutBehavior : AxisLabelLayoutBehavior
	{

		/// <summary>
		/// Size bounds for the font search. A bound of zero or less means the label's own font size
		/// is used for that bound, so the default of -1 caps the search at the current size.
		/// </summary>
		internal const float MINIMUM_SIZE_DEFAULT = 7f;
		internal const float MAXIMUM_SIZE_DEFAULT = -1;

		/// <summary>
		/// Returns the string representation of this object
		/// </summary>
		/// <returns>'This method supports the Ultrachart Resource Infrastructure and is not intended to be used directly from your code.'</returns>
		public override string ToString()
		{
			return "Font Scaling Behavior";
		}

		#region Private Variables
		private bool _SameFontForAllLabels = true;
		private float _MinimumSize = MINIMUM_SIZE_DEFAULT;
		private float _MaximumSize = MAXIMUM_SIZE_DEFAULT;
		#endregion

		#region Constructor
		/// <summary>
		/// Both public constructors funnel through here, so the size bounds and the component are
		/// set in one place.
		/// </summary>
		private FontScalingAxisLabelLayoutBehavior(float minimumSize, float maximumSize, IChartComponent chartComponent) : base(chartComponent)
		{
			{
				this._MinimumSize = minimumSize;
				this._MaximumSize = maximumSize;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FontScalingAxisLabelLayoutBehavior"/> class.
		/// </summary>
		/// <param name="minimumSize">Min size of the text</param>
		/// <param name="maximumSize">Max size of the text</param>
		public FontScalingAxisLabelLayoutBehavior(float minimumSize, float maximumSize) : this(minimumSize, maximumSize, null)
		{

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FontScalingAxisLabelLayoutBehavior"/> class.
		/// </summary>
		/// <param name="chartComponent"></param>
		public FontScalingAxisLabelLayoutBehavior(IChartComponent chartComponent) : this(MINIMUM_SIZE_DEFAULT, MAXIMUM_SIZE_DEFAULT, chartComponent)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FontScalingAxisLabelLayoutBehavior"/> class.
		/// </summary>
		public FontScalingAxisLabelLayoutBehavior() : this(MINIMUM_SIZE_DEFAULT, MAXIMUM_SIZE_DEFAULT, null)
		{
		}
		#endregion


		#region SameFontForAllLabels
		/// <summary>
		/// The same font is used for all the labels.
		/// </summary>
		[LocalizedDescription("SR_20062_12")]
		[DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.Attribute)]
		public virtual bool SameFontForAllLabels 
		{
			get { return this._SameFontForAllLabels; }
			set 
			{
				this._SameFontForAllLabels = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Returns whether the property has been modified since it was last reset.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeSameFontForAllLabels()
		{
			return !this.SameFontForAllLabels;
		}
		
		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetSameFontForAllLabels()
		{
			this.SameFontForAllLabels = true;
		}

		#endregion //SameFontForAllLabels

		#region MinimumSize
		/// <summary>
		/// Minimum size of the text
		/// </summary>
		[LocalizedDescription("SR_20062_13")]
		[DefaultValue(MINIMUM_SIZE_DEFAULT)]
		[PersistenceMode(PersistenceMode.Attribute)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [NotifyParentProperty(true)]
		public virtual float MinimumSize 
		{
			get { return this._MinimumSize; }
			set 
			{
				this._MinimumSize = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Returns whether the property has been modified since it was last reset.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeMinimumSize()
		{
			return this.MinimumSize != 7;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetMinimumSize()
		{
			this.MinimumSize = 7;
		}
		#endregion 

		#region LargestSize
		/// <summary>
		/// Max size of the text
		/// </summary>
		[LocalizedDescription("SR_20062_14")]
		[DefaultValue(MAXIMUM_SIZE_DEFAULT)]
		[PersistenceMode(PersistenceMode.Attribute)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [NotifyParentProperty(true)]
		public virtual float MaximumSize 
		{
			get { return this._MaximumSize; }
			set 
			{
				this._MaximumSize = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Returns whether the property has been modified since it was last reset.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeMaximumSize()
		{
			return this.MaximumSize != -1;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetMaximumSize()
		{
			this.MaximumSize = -1;
		}
		#endregion //MaximumSize

		/// <summary>
		/// Width and height are maximised separately, so they can come from different labels. An
		/// empty collection gives int.MinValue for both.
		/// </summary>
		private System.Drawing.Size GetLargestLabel(AxisLabelInfoCollection labels)
		{
			int width = int.MinValue;
			int height = int.MinValue;

			foreach (AxisLabelInfo labelInfo in labels)
			{
                System.Drawing.Rectangle textBounds = labelInfo.TextPrimitive.GetActualBounds();
				width = Math.Max(textBounds.Width, width);
				height = Math.Max(textBounds.Height, height);
			}
			return new System.Drawing.Size(width, height);
		}

		/// <summary>
		/// Applies the label layout by scaling the font of the text.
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
			boundsUsed = bounds;
			
			#region Get UP Version of Axis
			Infragistics.UltraChart.Core.Layers.Axis upaxis = axis as Infragistics.UltraChart.Core.Layers.Axis;

			// Only the Axis layer exposes drawingStyle. A null or different axis type is treated
			// as horizontal, and its axis number comes from GetAxisNumber(null).
			bool verticalAxis = (upaxis != null) ? (upaxis.drawingStyle & 65536) > 0 : false;
			Infragistics.UltraChart.Shared.Styles.AxisNumber axisNumber = this.GetAxisNumber(upaxis);
			#endregion //Get UP Version of Axis

			// These start at float.MinValue so the first measured label always sets them.
			float heightDelta = float.MinValue;
			float widthDelta = float.MinValue;

			System.Drawing.Font bestFitFont = null;

			if (labels != null)
			{
				foreach (AxisLabelInfo labelInfo in labels)
				{
					// Labels without a primitive or a value are left out of font fitting and
					// measuring.
					if (labelInfo.TextPrimitive != null && labelInfo.ValueToMap != null)
					{
						// The style is cloned before its font is replaced, so a style shared with
						// other labels keeps its original font.
						labelInfo.TextPrimitive.labelStyle = labelInfo.TextPrimitive.labelStyle.Clone(); //Clone the label style so that we don't overwrite it when we set WrapText

						// For example, with MaximumSize -1, MinimumSize 7 and a 10pt label font,
						// the best fit is searched between 7 and 10.
						float maximum = this.MaximumSize > 0 ? this.MaximumSize : labelInfo.TextPrimitive.labelStyle.Font.Size;
						float minimum = this.MinimumSize > 0 ? this.MinimumSize : labelInfo.TextPrimitive.labelStyle.Font.Size;
						System.Drawing.Font thisFont = Render.IFGGraphics2D.FindBestFitFont(labelInfo.TextPrimitive, minimum, maximum);

						// In per-label mode each label keeps its own best-fit font and is measured
						// straight away. The largest width and height seen are kept for trimming.
						if (this.SameFontForAllLabels == false)
						{
							labelInfo.TextPrimitive.labelStyle.Font = thisFont;

							System.Drawing.SizeF textSize = Core.Util.Platform.GetLabelSizePixels(labelInfo.TextPrimitive.GetTextString(), labelInfo.TextPrimitive.labelStyle);

							widthDelta = Math.Max(widthDelta, textSize.Width);
							heightDelta = Math.Max(heightDelta, textSize.Height);
							// Measured sizes are fractional, but the bounds are whole pixels. A
							// 40.2px text therefore needs a 41px box.
							success = success & (Math.Ceiling(textSize.Width) <= labelInfo.TextPrimitive.bounds.Width && Math.Ceiling(textSize.Height) <= labelInfo.TextPrimitive.bounds.Height);
						}
						else if (bestFitFont == null || thisFont.Size < bestFitFont.Size)
						{
							if (bestFitFont != null)
								bestFitFont.Dispose();

                            bestFitFont = thisFont;
						}
					}
				}


				#region SameFontForAllLabels
				// This second pass can only run once the smallest font across all labels is known.
				if (this.SameFontForAllLabels == true) //Same bit of code as above, except here we set the best-fit font
				{										// before we calculate the label size.
					foreach (AxisLabelInfo labelInfo in labels)
					{
						if (labelInfo.TextPrimitive != null && labelInfo.ValueToMap != null)
						{
							labelInfo.TextPrimitive.labelStyle.Font = bestFitFont;

							System.Drawing.SizeF textSize = Core.Util.Platform.GetLabelSizePixels(labelInfo.TextPrimitive.GetTextString(), labelInfo.TextPrimitive.labelStyle);

							widthDelta = Math.Max(widthDelta, textSize.Width);
							heightDelta = Math.Max(heightDelta, textSize.Height);
							success = success & (Math.Ceiling(textSize.Width) <= labelInfo.TextPrimitive.bounds.Width && Math.Ceiling(textSize.Height) <= labelInfo.TextPrimitive.bounds.Height);
						}
					}
				}
				#endregion //SameFontForAllLabels

				#region Insert more whitespace if needed
				// When everything fits, the label area is shrunk to the space the text actually
				// needs.
				if (success && widthDelta > float.MinValue) //Only bother doing this if the label layout worked and a label was measured
				{
					if (verticalAxis && bounds.Width > widthDelta)
					{
						// For example, an 80px wide area with a widest label of 52.6px gives 27px
						// to remove. Except on the Y2 axis, labels also move right by 27px, so
						// their right edges stay where they were.
						int amntToAdd = (int)(bounds.Width - widthDelta);

						#region Set The Label's Bounds
						foreach (AxisLabelInfo labelInfo in labels)
						{
							if (labelInfo.TextPrimitive != null)
							{
								labelInfo.TextPrimitive.bounds.Width -= amntToAdd;
								if (axisNumber != Infragistics.UltraChart.Shared.Styles.AxisNumber.Y2_Axis)
									labelInfo.TextPrimitive.bounds.X += amntToAdd;
							}
						}
						#endregion // Set The Label's Bounds

						#region Update The Bounds
						if (axisNumber == Infragistics.UltraChart.Shared.Styles.AxisNumber.Y2_Axis)
						    boundsUsed = new System.Drawing.Rectangle(bounds.Left, bounds.Top, bounds.Width - amntToAdd, bounds.Height);
						else
						    boundsUsed = new System.Drawing.Rectangle(bounds.Left + amntToAdd, bounds.Top, bounds.Width - amntToAdd, bounds.Height);
						#endregion // Update The Bounds
					}
					else if (!verticalAxis && bounds.Height > heightDelta)
					{
						// The same as the vertical case, but on height. On the X2 axis labels move
						// down, so their bottom edges stay fixed.
						int amntToAdd = (int)(bounds.Height - heightDelta);

						#region Set The Label's Bounds
						foreach (AxisLabelInfo labelInfo in labels)
						{
							if (labelInfo.TextPrimitive != null)
							{
								labelInfo.TextPrimitive.bounds.Height -= amntToAdd;
								if (axisNumber == Infragistics.UltraChart.Shared.Styles.AxisNumber.X2_Axis)
									labelInfo.TextPrimitive.bounds.Y += amntToAdd;
							}
						}
						#endregion // Set The Label's Bounds

						#region Update The Bounds
						if (axisNumber == Infragistics.UltraChart.Shared.Styles.AxisNumber.X2_Axis)
						    boundsUsed = new System.Drawing.Rectangle(bounds.Left, bounds.Top + amntToAdd, bounds.Width, bounds.Height - amntToAdd);
						else
						    boundsUsed = new System.Drawing.Rectangle(bounds.Left, bounds.Top, bounds.Width, bounds.Height - amntToAdd);
						#endregion // Update The Bounds
					}
				} //End if(sucess)
				#endregion //Insert more whitespace if needed
			}

			//Now if all labels fit, try it again to see if no
			//new collisions where introduced if labels were moved
			//around to make more whitespace
			success = success & !(labels != null && labels.FindCollisions());
			return success;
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
		protected virtual FontScalingAxisLabelLayoutBehavior Clone()
		{
			// Copies the base flags and this behavior's settings onto a new instance that shares
			// the same chart component.
			FontScalingAxisLabelLayoutBehavior newBehavior = new FontScalingAxisLabelLayoutBehavior(this.ChartComponent);
			newBehavior.Enabled = this.Enabled;
			newBehavior.EnableRollback = this.EnableRollback;
			newBehavior.UseOnlyToPreventCollisions = this.UseOnlyToPreventCollisions;

			newBehavior.MaximumSize = this.MaximumSize;
			newBehavior.MinimumSize = this.MinimumSize;
			newBehavior.SameFontForAllLabels = this.SameFontForAllLabels;

			return newBehavior;
		}
		#endregion //Clone
	}
}
