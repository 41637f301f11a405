using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;
using Infragistics.UltraChart.Data;

namespace Infragistics.UltraChart.Core.Layers
{
    /// <summary>
    /// Draw axes for the control.
    /// Axes are made up of:
    /// - axis line (which forms the visual fold for the value range)
    /// - major tick marks
    /// - minor tick marks
    /// - major gridlines
    /// - minor gridlines
    /// - axis renderers
    /// - value renderers
    /// - group renderers
    /// 
    /// Responsibilities:
    /// - Renders itself to its own graphics coordinators and returns bitmaps
    /// - Calculates the high, low, and steps (tick mark intervals) for itself
    /// </summary>
    [ComVisible(true)]
    public abstract partial class Axis : Layer,
                                 IAdvanceAxis,
                                 IOperate,
                                 System.Collections.IComparer, 
                                 IScrollScaleWindow,
                                 IMapWindow,
                                 IMapLog, 
                                 IRangeType
    {
        #region Appearance Properties

        private ChartTypeAppearance _ChartLayerAppearance;

        /// <summary>
        /// Gets the ChartLayerAppearance of the
        /// </summary>
        public virtual ChartTypeAppearance ChartLayerAppearance
        {
            get
            {
                // With no explicit appearance, this reads the main chart layer's appearance every
                // time. A value that is not a ChartTypeAppearance gives null.
                return this._ChartLayerAppearance == null ? this.ChartCore.GetChartLayer().GetAppearance() as ChartTypeAppearance : this._ChartLayerAppearance;
            }
            set
            {
                this._ChartLayerAppearance = value;
            }
        }

        #region MainChartLayer
        private ChartLayer _MainChartLayer;

        internal ChartLayer MainChartLayer
        {
            get
            {
                // Falls back to the core's chart layer on each read until a layer is set here.
                return this._MainChartLayer == null ? this.ChartCore.GetChartLayer() : this._MainChartLayer;
            }
            set 
            {
                this._MainChartLayer = value;
            }
        }
        #endregion MainChartLayer
        #endregion Appearance Properties

        /// <summary>
        /// Array of known mapping to chart appearance types
        /// </summary>
        protected static ChartAppearanceTypes[] mapping = 
            new[] { ChartAppearanceTypes.AxisX, ChartAppearanceTypes.AxisY, ChartAppearanceTypes.AxisZ, ChartAppearanceTypes.AxisX2, ChartAppearanceTypes.AxisY2, ChartAppearanceTypes.AxisZ2 };

        /// <summary>
        /// Controls how the ticks of the axis should be rendered
        /// </summary>
        public virtual NumericAxisType RulerType 
        { 
            get { return m_RulerType; }

            set { m_RulerType = value; } 
        }

        private NumericAxisType m_RulerType = NumericAxisType.Linear;
		
		/// <summary>
		/// A log axis cannot place zero, so the smallest positive double stands in as its zero.
		/// </summary>
		public object Zero
		{
			get
			{
				if (m_RulerType == NumericAxisType.Logarithmic)
				{
					return double.Epsilon;
				}

				return (double) 0.0;
			}
		}
		
		/// <summary>
		/// Scale is the visible fraction of the full range, where 1 shows everything. Scroll
		/// positions that window from 0 to 1 within the remainder.
		/// </summary>
		protected double m_Scale = 1;

        protected double m_Scroll = 0.0;
        
		public double Scroll
        {
			get { return m_Scroll; }
	        // Every set re-derives the window, so assigning Scroll and then Scale runs the
	        // correction twice.
	        set 
            {
				m_Scroll = value;
            	CorrectWindowMinMax();
			}
		}

		public double Scale
        {
			get { return m_Scale; }
	        set 
            {
				m_Scale = value;
				CorrectWindowMinMax();
			}
		}
		
		protected virtual void CorrectWindowMinMax()
		{		
		}

        #region Mapping
		
		private double m_MapMinimum = 0;
		public virtual double MapRange { get { return m_MapMaximum - m_MapMinimum; } }
        public virtual double MapMinimum { get { return m_MapMinimum; } set { m_MapMinimum = value; } }
		private double m_MapMaximum = 1;
        public virtual double MapMaximum { get { return m_MapMaximum; } set { m_MapMaximum = value; } }
        #endregion Mapping
        #region Base

        private double m_LogBase = 10;
        public double LogBase { get { return m_LogBase; } set { m_LogBase = value; } }
        #endregion Base
        #region Exponent
        private double m_Exponent_min = -1;
        public double Exponent_min { get { return m_Exponent_min; } set { m_Exponent_min = value; } }
        private double m_Exponent_max = 1;
        public double Exponent_max { get { return m_Exponent_max; } set { m_Exponent_max = value; } }
        /// <summary>
        /// Measures the span of exponents.
        /// </summary>
        public double Exponent_Range { get { return m_Exponent_max - m_Exponent_min; } }
        /// <summary>
        /// For example, exponents -1 to 1 (range 2), Scroll 0.5 and Scale 0.5 give a window min of
        /// -1 + 0.5 * 2 * 0.5 = -0.5. The window max is then -0.5 + 0.5 * 2 = 0.5.
        /// </summary>
        public double ExponentWindowMin
        {
            get
            {
                //Scroll*dsize*(1-zoom)
                return (m_Exponent_min + m_Scroll * this.Exponent_Range * (1 - m_Scale));
            }
        }
        public double ExponentWindowMax { get { return ExponentWindowMin + m_Scale * this.Exponent_Range; } }
        public double ExponentWindowRange { get { return ExponentWindowMax - ExponentWindowMin; } }
        #endregion Exponent
        #region AxisRangeType

        private AxisRangeType mRangeType = AxisRangeType.Auto;
        public AxisRangeType RangeType
        {
            get { return mRangeType; }
            set { mRangeType = value; }
        }

        /// <summary>
        /// Min value of the data range of the axis (RangeType = Custom)
        /// </summary>
        private object mRangeMin;
        public object RangeMin
        {
            get { return mRangeMin; }
            set { mRangeMin = value; }
        }
        /// <summary>
        /// Max value of the data range of the axis (RangeType = Custom)
        /// </summary>
        private object mRangeMax;
        public object RangeMax
        {
            get { return mRangeMax; }
            set { mRangeMax = value; }
        }
        /// <summary>
        /// The difference goes through NumericOf and back, so it has the axis's own value type.
        /// </summary>
        public object RangeRange { get { return (object)Subtract(mRangeMax, mRangeMin); } }
        #endregion AxisRangeType
        #region IOperate Members

        /// <summary>
        /// All arithmetic works on the numeric projection and converts back, so subclasses only
        /// need NumericOf and InverseNumericOf.
        /// </summary>
        public virtual object Add(object addendum, object addendee) { return InverseNumericOf(NumericOf(addendum) + NumericOf(addendee)); }

        public virtual object Subtract(object subtractum, object subtractee) { return InverseNumericOf(NumericOf(subtractum) - NumericOf(subtractee)); }

        public virtual object Divide(object dividend, object divisor) { return InverseNumericOf(NumericOf(dividend) / NumericOf(divisor)); }

        public virtual object Multiply(object multiplicand, object multiplier) { return InverseNumericOf(NumericOf(multiplicand) * NumericOf(multiplier)); }

        /// <summary>
        /// Ties return the right argument. Min does the same.
        /// </summary>
        public virtual object Max(object left, object right) { return NumericOf(left) > NumericOf(right) ? left : right; }

        public virtual object Min(object left, object right) { return NumericOf(left) < NumericOf(right) ? left : right; }

        public virtual object NullValue(object input) { return null; }

        #endregion IOperate members 
        #region IComparer Members

        /// <summary>
        /// Ordering follows NumericOf, so values that project to the same number compare equal even
        /// if the objects differ.
        /// </summary>
        public virtual int Compare(object obj1, object obj2)
        {
            if (NumericOf(obj1) < NumericOf(obj2))
                return -1;
            else if (NumericOf(obj1) > NumericOf(obj2))
                return 1;
            else
                return 0;
        }

        #endregion IComparer Members

        #region IAdvanceAxis

        public abstract double IntervalPercentageWindow { get; set; }
        public abstract double IntervalPercentageTotal { get; set; }
        public abstract void IntervalCountWindow(int n);
        public abstract void IntervalCountTotal(int n);
        public abstract void IntervalFit(double totalWidth, double itemWidth);

        #endregion
        #region IScrollScaleWindow Members

        public abstract object WindowInterval { get; set; }

        public abstract object Minimum { get; set; }
        public abstract object Maximum { get; set; }
        public abstract object WindowMinimum { get; set; }
        public abstract object WindowMaximum { get; set; }
        public abstract object WindowRange { get; }
        public abstract object TotalRange { get; }

        #endregion IScrollScaleWindow Members

        public abstract double Map(object d_i);

        public abstract object MapInverse(double m_i);

        public abstract bool ItemVisible(object d_i);

        public abstract double NumericOf(object d_i);

        public abstract object InverseNumericOf(double d_i);

        #region AxisNumber
        protected AxisNumber axisNumber;

        internal AxisNumber AxisNumber
        {
            get { return this.axisNumber; }
            set { this.axisNumber = value; }
        }
        #endregion AxisNumber
        #region ShowScrollbar

        public bool ShowScrollbar { set { m_ShowScrollbar = value; } }

        private bool m_ShowScrollbar = true;

        #endregion ShowScrollbar
        #region IsLayoutPossible, IsLayoutNecessary, and ApplyLayoutBehaviors
        /// <summary>
        /// Determines if a layout can be applied to the axis.
        /// </summary>
        /// <param name="labels">Reference to the labels for the most recently drawn chart.</param>
        /// <param name="axisApp">The axis appearance object to use (for the Font).</param>
        /// <param name="bounds">The bounds in which to perform the layout.</param>
        /// <returns></returns>
        private bool IsLayoutPossible(AxisLabelInfoCollection labels, AxisAppearance axisApp, Rectangle bounds)
        {
            // Cache the Font for the labels. 
            Font labelFont;
            if (labels.ForSeries)
                labelFont = axisApp.Labels.SeriesLabels.Font;
            else
                labelFont = axisApp.Labels.Font;

            // Bailout if the labelFont is null.
            if (null == labelFont)
                return false;
            
            // Measure a single letter in a small font of the same family and style,
            // so that slightly shorter or smaller fonts will still be able to fit.
            SizeF size;
            // The glyph is measured at a fixed 6.5 point size, so the test only rejects layouts
            // that could not fit even at a small font.
            using (Font itemFont = new Font(labelFont.FontFamily, 6.5f, labelFont.Style))
            {
                size = Util.Platform.GetStringSizePixels("o", itemFont);
            }

            // Abort a layout if the needed length is greater than the length available.
            // Note: the Math routine will find the lower dimension (between height and
            // width) of the dimensions for the label to fit.
            int available;
            // Vertical axes stack their labels along the height. All other axes stack them along
            // the width.
            switch (this.axisNumber)
            {
                case AxisNumber.Y_Axis:
                case AxisNumber.Y2_Axis:
                    available = bounds.Height;
                    break;
                case AxisNumber.X_Axis:
                case AxisNumber.X2_Axis:
                case AxisNumber.Z_Axis:
                default:
                    available = bounds.Width;
                    break;
            }
            // The smaller glyph dimension times the label count must be under the available
            // length. For example, 30 labels at a 4 px glyph need 120 px, so an axis of 120 px or
            // less is rejected.
            return Math.Min(size.Height, size.Width) * labels.Count < available;            
        }

        /// <summary>
        /// Determines if the labels require layout or not.  
        /// </summary>
        /// <param name="labels">Reference to the labels for the most recently drawn chart.</param>
        /// <param name="axisApp">The axis appearance object to use (for the Font).</param>
        /// <param name="bounds">The bounds in which to perform the layout.</param>
        /// <returns></returns>
        private bool IsLayoutNecessary(AxisLabelInfoCollection labels, AxisAppearance axisApp, Rectangle bounds)
        {
            switch (this.axisNumber)
            {
				case AxisNumber.Y_Axis:
                case AxisNumber.Y2_Axis:
                    // A value of -1 means the size was never measured, and that case falls through
                    // to return true, so layout is forced.
                    if (labels.Tallest != -1)
						return bounds.Height < (labels.Tallest * labels.Count) || bounds.Width < labels.Widest;
                    break;
                case AxisNumber.X_Axis:
                case AxisNumber.X2_Axis:
                case AxisNumber.Z_Axis:
                default:
                    if (labels.Widest != -1)
                    {
                        // The X-family test uses the real axis line length, not the passed bounds,
                        // because labels are spread along the line.
                        int axisLength = this.endPoint.X - this.startPoint.X;
						int drawnLabelWidths = labels.Widest * labels.Count;

                        // Account for inter-series spacing when using a multi series column chart
                        ColumnChartAppearance colApp = this.ChartLayerAppearance as ColumnChartAppearance;
                        if (colApp != null && labels.Count > 0)
                            drawnLabelWidths += ((colApp.ColumnSpacing) * labels.Count - 1) * labels.Widest;

                        return axisLength < drawnLabelWidths;
                    }
                    break;
            }

			// Reached when sizes are unmeasured; unknown sizes are treated as needing layout.
			return true;
        }

		/// <summary>
		/// Applies a known and used priority when applying the various axis label layout behaviors we have.
		/// If you are adding a behavior, add it to the appropriate place in the priority list, in a rough order of
		/// highest importance to least important.  Also remember to set the UseOnlyToPreventCollisions flag to
		/// true for those behaviors you want to use only when collisions are found.
		/// </summary>
		/// <param name="labels">Reference to the labels for the most recently drawn chart.</param>
		/// <param name="effectsToUse">The collection of axis label layout behaviors to use.</param>
		/// <param name="bounds">The bounds in which to perform the layout.</param>
		/// <param name="axisApp">The axis appearance object to use (for the Font).</param>
		private void ApplyLayoutBehaviors(AxisLabelInfoCollection labels, AxisLabelLayoutBehaviorCollection effectsToUse, ref Rectangle bounds, AxisAppearance axisApp)
		{	
			// Keep the untrimmed bounds, because the post behavior always lays out against the
			// full area even after the pre behavior or the chain has shrunk bounds.
			Rectangle originalBounds = bounds;
			if (null == labels || null == effectsToUse || 0 == labels.Count)
				return;
			
			// First, check to see if layout can be done on this
			if (!this.IsLayoutPossible(labels, axisApp, bounds))
			{	// If it cannot, then hide all labels
				foreach (AxisLabelInfo label in labels)
					label.TextPrimitive.bounds = Rectangle.Empty ;

				bounds = new Rectangle(bounds.Location, Size.Empty);
				return; 
			}

			// Apply the default pre-behavior functionality
			// Note: no behavior available will perform altering of the labels if they don't collide or overflow.
			DefaultPreAxisLabelLayoutBehavior preBehavior = new DefaultPreAxisLabelLayoutBehavior();
			preBehavior.Apply(bounds, this, axisApp, labels, out bounds);

			// Trimming the bounds might lead to random word wrapping which is not desirable. 
			if (axisApp.Labels.Layout.Behavior == AxisLabelLayoutBehaviors.Auto && !IsLayoutNecessary(labels, axisApp, bounds))
			{
				DefaultPostAxisLabelLayoutBehavior postBehavior = new DefaultPostAxisLabelLayoutBehavior();
				postBehavior.Apply(originalBounds, this, axisApp, labels, out bounds);

				return;
			}
			// Now, iterate through each supported behavior and apply it.
			// The operate method applies the behavior if it is necessary
			bool result = true;
			// While this flag is true, each enabled behavior re-checks collisions and overflow.
			// After one check finds nothing to fix, the flag clears and detection stops. Behaviors
			// marked UseOnlyToPreventCollisions are then skipped, and the others still run, until
			// one of them is applied and sets the flag again.
			bool previousCollisionDetectionResult = true;
			foreach (AxisLabelLayoutBehavior behavior in effectsToUse)
			{
				if (true == behavior.Enabled)
				{
					// Perform collision prediction and text overflow prediction.
					bool needsFix;					
					if (true == previousCollisionDetectionResult)
					{
						// If the previous behavior failed, don't bother with detection.
						if (true == result)
						{	
							// If there are no labels then there is no need to check for overflow (FindTextOverflow
							// doesn't do this check). Hence we need to have a similar check in FindCollisions.
							// 
							if (null != labels)
								needsFix = labels.FindCollisions() || labels.FindTextOverflow();
							else
								needsFix = false;
						}
						else
							needsFix = true;
					}
					else
						needsFix = false;

					if (!needsFix)
					{
						// The first clean check only clears the flag and lets this behavior fall
						// through to the apply test. Skipping starts with the behaviors after it.
						if (previousCollisionDetectionResult)
							previousCollisionDetectionResult = false;
						else if (behavior.UseOnlyToPreventCollisions)
							continue;
					}
					
					// Apply this behavior only if its able to fix the collisions.
					// Take into account the fact the user can turn off prevent
					// collisions if there are none.
					if (!behavior.UseOnlyToPreventCollisions || needsFix)
					{
						// Snapshot the labels before the behavior changes them, so a failed
						// behavior with EnableRollback can restore them exactly.
						AxisLabelInfoCollection labelsClone = labels.Clone() as AxisLabelInfoCollection;
						Rectangle boundsClone ; 
						// Bounds only move to the behavior's output when it succeeds. A failed
						// behavior leaves the bounds as they were for the next one.
						result = behavior.Apply(bounds, this, axisApp, labels, out boundsClone);
						previousCollisionDetectionResult = true;						
						if (result)
							bounds = boundsClone; 
						else if (behavior.EnableRollback)
							labels.RollbackTo(labelsClone);
					}
				}
			}

			// Apply the default post-behavior functionality
			DefaultPostAxisLabelLayoutBehavior postBehavior2 = new DefaultPostAxisLabelLayoutBehavior();
			// The post behavior gets the original bounds, not the bounds narrowed by the chain.
			postBehavior2.Apply(originalBounds, this, axisApp, labels, out bounds);
		}
	
        /// <summary>
        /// Apply a known priortity when applying the aprious axis label layout behaviors we have.
        /// If you are adding a behavior, add it to the appropriate place in the priority list, in a rough order of
        /// highest importance to least important.  Also remember to set the UseOnlyToPreventCollisions flag to
        /// true for those behaviors you want to use only when collisions are found.
        /// </summary>
        /// <param name="labels">Reference to the labels for the most recently drawn chart.</param>
        /// <param name="effectsToUse">The collection of axis label layout behaviors to use.</param>
        /// <param name="bounds">The bounds in which to perform the layout.</param>
        /// <param name="axisApp">The axis appearance object to use (for the Font).</param>
        private void ApplyRotationLayoutBehaviors(AxisLabelInfoCollection labels, AxisLabelLayoutBehaviorCollection effectsToUse, ref Rectangle bounds, AxisAppearance axisApp)
        {
            if (null == labels || 0 == labels.Count || null == effectsToUse)
                return;

            // Apply the default pre-behavior functionality
            // Note: no behavior available will perform altering of the labels if they don't collide or overflow.
            DefaultAxisRotatedLabelLayoutBehavior preBehavior = new DefaultAxisRotatedLabelLayoutBehavior();
            preBehavior.Apply(bounds, this, axisApp, labels, out bounds);
            
            // Now, iterate through each supported behavior and apply it.
            // The operate method applies the behavior if it is necessary
			bool result = true;
            // The detection and skip rules here match ApplyLayoutBehaviors, so a change to one
            // loop should be made to the other as well.
            bool previousCollisionDetectionResult = true;
			foreach (AxisLabelLayoutBehavior behavior in effectsToUse)
			{
				if (true == behavior.Enabled)
				{
					// Perform collision prediction and text overflow prediction.
					bool needsFix;					
                    if (true == previousCollisionDetectionResult)
                    {
                        // If the previous behavior failed, don't bother with detection.
                        if (true == result)
                        {
							// If there are no labels then there is no need to check for overflow (FindTextOverflow
							// doesn't do this check). Hence we need to have a similar check in FindCollisions.
							// 
							if (null != labels)
								needsFix = labels.FindCollisions() || labels.FindTextOverflow();
							else
								needsFix = false;
                        }
                        else
                            needsFix = true;
                    }
					else
						needsFix = false;

                    if (!needsFix)
                    {
                        if (previousCollisionDetectionResult)
                            previousCollisionDetectionResult = false;
                        else if (behavior.UseOnlyToPreventCollisions)
                            continue;
                    }

					// Apply this behavior only if its able to fix the collisions.
					// Take into account the fact the user can turn off prevent
					// collisions if there are none.
                    if (!behavior.UseOnlyToPreventCollisions || needsFix)
					{
						AxisLabelInfoCollection labelsClone = labels.Clone() as AxisLabelInfoCollection;
						Rectangle boundsClone ; 
						result = behavior.Apply(bounds, this, axisApp, labels, out boundsClone);
                        previousCollisionDetectionResult = true;						
						if (result)
							bounds = boundsClone ; 
						else if (behavior.EnableRollback)
							labels.RollbackTo(labelsClone);
					}
				}
			}
		}

        /// <summary>
        /// Splits the bounds between item and series labels and applies the configured layout behaviors to each.
        /// </summary>
        /// <param name="bounds">The bounds in which to perform the layout.</param>
        /// <param name="axisApp">The axis appearance object to use.</param>
        /// <param name="itemLabels">The item labels of the axis.</param>
        /// <param name="seriesLabels">The series labels of the axis.</param>
        protected virtual void ApplyLayoutBehaviors(Rectangle bounds, AxisAppearance axisApp, AxisLabelInfoCollection itemLabels, AxisLabelInfoCollection seriesLabels)
        {
            ChartType chartType = this.ChartCore.ChartType;
            if (chartType == ChartType.RadarChart || chartType == ChartType.PolarChart)
                return;

            AxisLabelLayoutBehaviorCollection itemBehaviors = null;
            Rectangle itemLabelBounds, seriesLabelBounds;
            this.SplitBounds(bounds, this.axisNumber, itemLabels, seriesLabels, out itemLabelBounds, out seriesLabelBounds, axisApp);

            // Labels at a custom angle that is not a multiple of 90 degrees take the rotation
            // path. There, None means a null collection, and the rotation method then returns
            // right after its guard.
            if (axisApp.Labels.Orientation == TextOrientation.Custom && axisApp.Labels.OrientationAngle % 90 != 0)
            {
                if (axisApp.Labels.Layout.Behavior != AxisLabelLayoutBehaviors.None)
                    itemBehaviors = axisApp.Labels.Layout.BehaviorCollection;

                this.ApplyRotationLayoutBehaviors(itemLabels, itemBehaviors, ref itemLabelBounds, axisApp);
            }
            else if (axisApp.Labels.Visible)
            {
                // A negative size from the split means the item labels have no room. Series labels
                // then take the whole axis area.
                if (itemLabelBounds.Width < 0 || itemLabelBounds.Height < 0)
                {
                    itemLabelBounds = Rectangle.Empty;
                    seriesLabelBounds = bounds;
                }

                switch (axisApp.Labels.Layout.Behavior)
                {
                    case AxisLabelLayoutBehaviors.None:
                        itemBehaviors = null;
                        break;
                    case AxisLabelLayoutBehaviors.UseCollection:
                        // An empty user collection falls back to the defaults, so UseCollection
                        // never runs with nothing in it.
                        if (axisApp.Labels.Layout.BehaviorCollection.Count == 0)
                            itemBehaviors = AxisLabelLayoutBehaviorCollection.GetDefaultCollection(axisApp.Labels);
                        else
                            itemBehaviors = axisApp.Labels.Layout.BehaviorCollection;
                        break;
                    case AxisLabelLayoutBehaviors.Auto:
                    default:
                        itemBehaviors = AxisLabelLayoutBehaviorCollection.GetDefaultCollection(axisApp.Labels);
                        break;
                }

                this.ApplyLayoutBehaviors(itemLabels, itemBehaviors, ref itemLabelBounds, axisApp);

                // Once item labels have settled their real size, the series area is rebuilt from
                // what is left. This is done per side: X stacks below the items, Y2 sits to their
                // right, and Y and X2 keep their position and shrink.
                if (itemLabelBounds != Rectangle.Empty)
                {
                    int seriesPadding = axisApp.Labels.SeriesLabels.Layout.Padding;
                    int itemPadding = axisApp.Labels.Layout.Padding;

                    // The series labels take the space left over by the item labels.
                    switch (this.axisNumber)
                    {
                        case AxisNumber.X_Axis:
                            seriesLabelBounds = new Rectangle(seriesLabelBounds.Left, itemLabelBounds.Bottom + seriesPadding + itemPadding, seriesLabelBounds.Width, bounds.Height - itemLabelBounds.Height - seriesPadding - itemPadding);
                            break;
                        case AxisNumber.Y_Axis:
                            seriesLabelBounds = new Rectangle(seriesLabelBounds.Left, seriesLabelBounds.Top, bounds.Width - itemLabelBounds.Width - seriesPadding - itemPadding, seriesLabelBounds.Height);
                            break;
                        case AxisNumber.X2_Axis:
                            seriesLabelBounds = new Rectangle(seriesLabelBounds.Left, seriesLabelBounds.Top, seriesLabelBounds.Width, bounds.Height - itemLabelBounds.Height - seriesPadding);
                            break;
                        case AxisNumber.Y2_Axis:
                            seriesLabelBounds = new Rectangle(seriesLabelBounds.Left + itemLabelBounds.Width + seriesPadding, seriesLabelBounds.Top, bounds.Width - itemLabelBounds.Width - seriesPadding, seriesLabelBounds.Height);
                            break;
                        case AxisNumber.Z_Axis:
                        default:
                            // Only the four planar axes can reach here. Any other axis number
                            // reaching this point is treated as an error.
                            throw new InvalidOperationException("Unrecognized AxisNumber in Axis");
                    }
                }
            }

            AxisLabelLayoutBehaviorCollection seriesBehaviors;
            // Rotated series labels get no behavior chain, so their layout call returns at its
            // null check.
            if (axisApp.Labels.SeriesLabels.Orientation == TextOrientation.Custom && axisApp.Labels.SeriesLabels.OrientationAngle % 90 != 0)
            {
                seriesBehaviors = null;
            }
            else
            {
                switch (axisApp.Labels.SeriesLabels.Layout.Behavior)
                {
                    case AxisLabelLayoutBehaviors.None:
                        // Series labels set to None still get the defaults when item labels are in
                        // Auto mode.
                        if (axisApp.Labels.Layout.Behavior == AxisLabelLayoutBehaviors.Auto)
                            seriesBehaviors = AxisLabelLayoutBehaviorCollection.GetDefaultCollection(axisApp.Labels.SeriesLabels);
                        else
                            seriesBehaviors = null;
                        break;
                    case AxisLabelLayoutBehaviors.UseCollection:
                        if (axisApp.Labels.SeriesLabels.Layout.BehaviorCollection.Count == 0)
                            seriesBehaviors = AxisLabelLayoutBehaviorCollection.GetDefaultCollection(axisApp.Labels.SeriesLabels);
                        else
                            seriesBehaviors = axisApp.Labels.SeriesLabels.Layout.BehaviorCollection;
                        break;
                    case AxisLabelLayoutBehaviors.Auto:
                    default:
                        seriesBehaviors = AxisLabelLayoutBehaviorCollection.GetDefaultCollection(axisApp.Labels.SeriesLabels);
                        break;
                }

                if (seriesLabelBounds.Height < 0 || seriesLabelBounds.Width < 0)
                    seriesLabelBounds = Rectangle.Empty;
            }

            // Series labels are laid out after item labels, because their bounds depend on the
            // space the item labels kept.
            this.ApplyLayoutBehaviors(seriesLabels, seriesBehaviors, ref seriesLabelBounds, axisApp);
        }
        #endregion IsLayoutPossible, IsLayoutNecessary, and ApplyLayoutBehaviors

        #region ExtendedAxisProperties

        /// <summary>
        /// Gets the major labelstyle.
        /// </summary>
        public LabelStyle MajorLabelStyle
        {
            get { return this.m_MajorLabelStyle; }
            set 
            {
                this.m_MajorLabelStyle = value;
                
                // Call method to fix the alignment values
                if (((AxisAppearance)this.GetAppearance()).Labels.Layout.Behavior == AxisLabelLayoutBehaviors.None)
                    this.FixTheAlignmentForHorizontalOrientation();
            }
        }
        private LabelStyle m_MajorLabelStyle = new LabelStyle();

        /// <summary>
        /// Gets the group (secondary axis) labelstyle.
        /// </summary>
        public LabelStyle GroupLabelStyle
        {
            get
            {
                return ((AxisAppearance)this.GetAppearance()).Labels.SeriesLabels.LabelStyle;
            }
        }

        public bool stackIt;
        public StackStyle stackStyle;
        public object[] labelArray;

        /// <summary>
        /// The default item label shows the data value with at least two integer digits and up to
        /// two decimals.
        /// </summary>
        public string itemLabelFormat = "<DATA_VALUE:00.##>";
        public string seriesLabelFormat = "<SERIES_LABEL>";

        public int interSeriesSpacing = 0;
        public int interItemSpacing = 1;

        public int drawingStyle = DefaultConstants.D_AxisDrawStyle;

        // gridlines available at each major and minor tick marks.
        public LineStyle majorGridLineStyle = new LineStyle(DefaultConstants.D_AxisMajorGridLineStyle);
        public LineStyle minorGridLineStyle = new LineStyle(DefaultConstants.D_AxisMinorGridLineStyle);
        
        public Color majorGridLineColor = DefaultConstants.D_AxisMajorGridLineColor;
        /// <summary>
        /// Minor gridlines start with the major default color until appearance properties are read.
        /// </summary>
        public Color minorGridLineColor = DefaultConstants.D_AxisMajorGridLineColor;
        public int majorGridLineThickness = 1;
        public int minorGridLineThickness = 1;

        public double tickPercentage = 10;	
        public double tickInterval = 0;	

        /// <summary>
        /// Stores start and end date.
        /// </summary>
        protected DateTime startDate, endDate;
        public TimeSpan DateInterval = new TimeSpan(1, 0, 0, 0);
        public int DateDataColumn = -1;
        public int DateSkipN = 0;

        protected int widthOrHeight = 80;
        
        // Axis lineColor, thickness, lineedge style
        public bool HorzVertLabelOffset = false;

        public int LabelDx = 0;
        public int LabelDy = 0;

        // Axis line position and style
        public bool lineVisible = true;
        public LineStyle lineStyle = new LineStyle(DefaultConstants.D_AxisLineStyle);
        public int lineThickness = 2;
        public Color lineColor = DefaultConstants.D_TextColor;

        public int span_1 = 0;
        public int span_2 = 0;
        public int axisSpan = 0;

        public Point axisLineStart = new Point(0, 0);
        public Point axisLineEnd = new Point(0, 0);
        public static int majorTickWidth = 5;
        public static int minorTickWidth = 2;

        public bool mOffsetLabels;

        internal bool delayAxisLineRender = false;

        /// <summary>
        /// NaN marks the log-zero substitute as unset until the appearance supplies it.
        /// </summary>
        private double _LogZero = double.NaN;

        /// <summary>
        /// Gets or sets the start point of the axis line.
        /// </summary>
        public Point startPoint
        {
            get { return this.axisLineStart; }
            set { this.axisLineStart = value; }
        }

        /// <summary>
        /// Gets or sets the end point of the axis line.
        /// </summary>
        public Point endPoint
        {
            get { return this.axisLineEnd; }
            set { this.axisLineEnd = value; }
        }
        #endregion ExtendedAxisProperties

        protected Axis(IChartComponent component, ChartCore core, AxisNumber axisNumber)
            : base(component,core)
        {
            this.axisNumber = axisNumber;
            this.MajorLabelStyle.Font = DefaultConstants.D_LabelFont;
        }

        public override ChartAppearance GetAppearance()
        {
            ChartAppearance appearance = base.GetAppearance();

            if (null != appearance)
                return appearance;
            else
            {
                // Z and any other axis number fall back to the Y axis appearance.
                if (AxisNumber.X_Axis == this.axisNumber)
                    appearance = component.GetChartAppearance(ChartAppearanceTypes.AxisX);
                else if (AxisNumber.Y2_Axis == this.axisNumber)
                    appearance = component.GetChartAppearance(ChartAppearanceTypes.AxisY2);
                else if (AxisNumber.X2_Axis == this.axisNumber)
                    appearance = component.GetChartAppearance(ChartAppearanceTypes.AxisX2);
                else
                    appearance = component.GetChartAppearance(ChartAppearanceTypes.AxisY);

                return appearance;
            }
        }
        #region Position Methods
        public int GetExtent()
        {
            AxisAppearance axisApp = (AxisAppearance)this.GetAppearance();
            
            // Reading the extent also refreshes the stored value from the appearance, which
            // overwrites any earlier SetExtent.
            if (null != axisApp)
                this.widthOrHeight = axisApp.Extent;

            return widthOrHeight;
        }
        public void SetExtent(int worh)
        {
            this.widthOrHeight = worh;
        }
        #endregion
        #region RetrieveAppearanceProperties
        protected virtual void RetrieveAppearanceProperties()
        {
            AxisAppearance axisApp = (AxisAppearance)this.GetAppearance();
            if (null == axisApp) return;

            this.LogZero = axisApp.LogZero;

            // helper properties
            this.widthOrHeight = axisApp.Extent;

            // Setup the axis line properties
            if (axisApp.Visible)
                this.addStyle((int)AxisDrawStyle.ShowLine);
            else
                this.removeStyle((int)AxisDrawStyle.ShowLine);

            this.lineThickness = axisApp.LineThickness;
            this.lineColor = axisApp.LineColor;

            this.lineStyle.EndStyle = axisApp.LineEndCapStyle;
            this.lineStyle.DrawStyle = axisApp.LineDrawStyle;

            // setup the majorgridline properties
            this.setStyle((int)AxisDrawStyle.MajorGridLine, axisApp.MajorGridLines.Visible);
            // The alpha level comes from the appearance, and the RGB from the gridline color.
            this.majorGridLineColor = Color.FromArgb((int)(axisApp.MajorGridLines.AlphaLevel), axisApp.MajorGridLines.Color);
            this.majorGridLineStyle.DrawStyle = axisApp.MajorGridLines.DrawStyle;
            this.majorGridLineThickness = axisApp.MajorGridLines.Thickness;

            // setup the minorgridline properties
            this.setStyle((int)AxisDrawStyle.MinorGridLine, axisApp.MinorGridLines.Visible);
            this.minorGridLineColor = Color.FromArgb((int)(axisApp.MinorGridLines.AlphaLevel), axisApp.MinorGridLines.Color);
            this.minorGridLineStyle.DrawStyle = axisApp.MinorGridLines.DrawStyle;
            this.minorGridLineThickness = axisApp.MinorGridLines.Thickness;

            // Setup ItemLabelFormat
            this.itemLabelFormat = axisApp.Labels.ItemFormatString;
            this.seriesLabelFormat = axisApp.Labels.SeriesLabels.FormatString;

            // Setup display of text elements
            // Label visibility is not set here for radar charts.
            //
            if (!(this.MainChartLayer is Infragistics.UltraChart.Core.Layers.RadarLayer))
            {
                this.setStyle((int)AxisDrawStyle.DrawMajorText, 
                                axisApp.Labels.Visible);
                this.setStyle((int)AxisDrawStyle.DrawMinorText, 
                                axisApp.Labels.Visible);
            }

            // Setup ticks appearance access
            this.tickInterval = axisApp.TickmarkInterval;
            this.tickPercentage = axisApp.TickmarkPercentage;
            // Data-interval and Smart share one drawing style. Other tick styles leave the current
            // tick flags as they are.
            switch (axisApp.TickmarkStyle)
            {
                case AxisTickStyle.DataInterval:
                case AxisTickStyle.Smart:
                    this.addStyle((int)AxisDrawStyle.DrawTickData);
                    this.removeStyle((int)AxisDrawStyle.DrawTickPercent);
                    this.removeStyle((int)AxisDrawStyle.DrawTickInterval);
                    break;
                case AxisTickStyle.Percentage:
                    this.addStyle((int)AxisDrawStyle.DrawTickPercent);
                    this.removeStyle((int)AxisDrawStyle.DrawTickData);
                    this.removeStyle((int)AxisDrawStyle.DrawTickInterval);
                    break;
            }
        }
        #endregion RetrieveAppearanceProperties
        #region ShutOffRangeAssignment
        private bool ShutOffRangeAssignment
        {
            get { return _ShutoffRangeAssignment; }
            set { _ShutoffRangeAssignment = value; }
        }
        private bool _ShutoffRangeAssignment = false;
        #endregion ShutOffRangeAssignment

        /// <summary>
        /// Range assignment is turned off only for the duration of this fill.
        /// </summary>
        public void FillSceneGraphTime(SceneGraph scene)
        {
            ShutOffRangeAssignment = true;

            WorkerFillSceneGraph(scene);

            ShutOffRangeAssignment = false;
        }

        #region LogZero
        protected virtual double LogZero
        {
            get
            {
                return this._LogZero;
            }
            set
            {
                this._LogZero = value;
            }
        }
        #endregion //LogZero

        /// <summary>
        /// Generates the drawing for this component.
        /// </summary>
        /// <param name="scene"></param>
        public override void FillSceneGraph(SceneGraph scene)
        {
            // Cancel the fillSceneGraph if this is the YAxis and the target scene is the
            // scrollscene and the scrollbar is the wrong type.  
            if (scene == this.ChartCore.ScrollScene)
            {
                if ((ChartCore.ScrollType == ScrollType.X && this.axisNumber == AxisNumber.Y_Axis) ||
                    (ChartCore.ScrollType == ScrollType.Y && this.axisNumber == AxisNumber.X_Axis))
                    return;
            }    

            WorkerFillSceneGraph(scene);
        }

        #region Alignment
        /// <summary>
        /// Sets the alignment of the major labels to suit their orientation on a horizontal axis.
        /// </summary>
        private void FixTheAlignmentForHorizontalOrientation()
        {
            switch (this.axisNumber)
            {
                case AxisNumber.X_Axis:
                    switch (this.MajorLabelStyle.Orientation)
                    {
                        case TextOrientation.VerticalLeftFacing:
                        case TextOrientation.VerticalRightFacing:
                            this.MajorLabelStyle.VerticalAlign = StringAlignment.Center;
                            this.MajorLabelStyle.HorizontalAlign = StringAlignment.Near;
                            break;
                        case TextOrientation.Horizontal:
                            this.MajorLabelStyle.VerticalAlign = StringAlignment.Near;
                            this.MajorLabelStyle.HorizontalAlign = StringAlignment.Center;
                            break;
                    }
                    break;
                case AxisNumber.X2_Axis:
                    switch (this.MajorLabelStyle.Orientation)
                    {
                        case TextOrientation.VerticalLeftFacing:
                        case TextOrientation.VerticalRightFacing:
                            this.MajorLabelStyle.VerticalAlign = StringAlignment.Center;
                            this.MajorLabelStyle.HorizontalAlign = StringAlignment.Far;
                            break;
                        case TextOrientation.Horizontal:
                            this.MajorLabelStyle.VerticalAlign = StringAlignment.Far;
                            this.MajorLabelStyle.HorizontalAlign = StringAlignment.Center;
                            break;
                    }
                    break;
            }
        }
        #endregion Alignment

        #region SplitBounds
        /// <summary>
        /// Returns the scale of each seriesLabel area compared to the itemLabel area.  A ratio3 of 1 
        /// means that each area are the same size. A ratio of 0 means that item labels are not visible
        /// and 2 means series labels are not visible.
        /// </summary>
        /// <param name="vertical"></param>
        /// <param name="itemLabels"></param>
        /// <param name="seriesLabels"></param>
        /// <returns></returns>
        protected virtual double GetSeriesLabelSpanRatio(bool vertical, AxisLabelInfoCollection itemLabels, AxisLabelInfoCollection seriesLabels, Rectangle bounds, AxisAppearance axisApp)
        {
            // Returning 0 gives the series labels no span. Returning 2 makes span equal to the
            // whole cross extent, which leaves the item labels nothing.
            if (seriesLabels == null || seriesLabels.Count == 0)
                return 0;

            if (itemLabels == null || itemLabels.Count == 0)
                return 2;

            // Steep custom angles, strictly between 15 and 165 degrees and not a multiple of 90,
            // give all the space to series labels.
            if (axisApp.Labels.Orientation == TextOrientation.Custom && axisApp.Labels.OrientationAngle % 90 != 0 && axisApp.Labels.OrientationAngle > 15 && axisApp.Labels.OrientationAngle < 165)
                return 2;

            SizeF szF1 = itemLabels.GetMaxLabelSize();
            SizeF szF2 = seriesLabels.GetMaxLabelSize();

            double item = 0;
            double series = 0;

            if (vertical)
            {
                // Each label size is expressed as a share of half the bounds, on the same 0 to 2
                // scale as the ratio.
                item = szF1.Width / bounds.Width * 2;
                series = szF2.Width  / bounds.Width * 2;
            }
            else
            {
                item = szF1.Height / bounds.Height * 2;
                series = szF2.Height  / bounds.Height * 2;
            }

            // Space neither label set needs is split evenly. For example, width 200, widest item
            // 50 and widest series 30 give item 0.5 and series 0.3. That leaves 1.2, so the ratio
            // is min(0.3, 0.6) + 0.6 = 0.9.
            double remaining_if_equal = Math.Max(0, 2 - (item + series));

            if (vertical)
                return Math.Min(series, (double)szF2.Width / (double)szF1.Width) + remaining_if_equal / 2;
            else
                return Math.Min(series, (double)szF2.Height / (double)szF1.Height) + remaining_if_equal / 2;
        }

        /// <summary>
        /// Splits the axis rectangle bounds with a ratio based on the axis orientation in the chart, and the number of series labels for the chart.
        /// </summary>
        /// <param name="axisNumber">The number</param>
        /// <param name="seriesLabelCount"></param>
        /// <param name="originalBounds"></param>
        /// <param name="itemLabelBounds"></param>
        /// <param name="seriesLabelBounds"></param>
        protected virtual void SplitBounds(Rectangle originalBounds, AxisNumber axisNumber, AxisLabelInfoCollection itemLabels, AxisLabelInfoCollection seriesLabels, out Rectangle itemLabelBounds, out Rectangle seriesLabelBounds, AxisAppearance axisApp)
        {
            // When the labels have no layout behavior, the bounds are taken from the actual
            // bounds of the drawn text rather than split by ratio.
            if (itemLabels != null && itemLabels.Count > 0 && axisApp.Labels.Layout.Behavior == AxisLabelLayoutBehaviors.None)
            {
                int left, top, right, bottom;
                // Start from the extreme values so the first primitive sets the box. If no label
                // has a primitive, the width and height come from int.MinValue minus int.MaxValue.
                left = top = int.MaxValue; right = bottom = int.MinValue;
                foreach (AxisLabelInfo labelInfo in itemLabels)
                {
                    if (labelInfo.TextPrimitive != null)
                    {
                        Rectangle rect = labelInfo.TextPrimitive.GetActualBounds();
                        left = Math.Min(left, rect.Left);
                        top = Math.Min(top, rect.Top);
                        right = Math.Max(right, rect.Right);
                        bottom = Math.Max(bottom, rect.Bottom);
                    }
                }
                itemLabelBounds = new Rectangle(left, top, right - left, bottom - top);
                seriesLabelBounds = Rectangle.Round(Geometry.RectangleExclude(originalBounds, itemLabelBounds));

            }
            else if (seriesLabels != null && seriesLabels.Count > 0 && axisApp.Labels.SeriesLabels.Layout.Behavior == AxisLabelLayoutBehaviors.None && axisApp.Labels.Layout.Behavior != AxisLabelLayoutBehaviors.Auto)
            {
                int left, top, right, bottom;
                left = top = int.MaxValue; right = bottom = int.MinValue;
                foreach (AxisLabelInfo labelInfo in seriesLabels)
                {
                    if (labelInfo.TextPrimitive != null)
                    {
                        Rectangle rect = labelInfo.TextPrimitive.GetActualBounds();
                        left = Math.Min(left, rect.Left);
                        top = Math.Min(top, rect.Top);
                        right = Math.Max(right, rect.Right);
                        bottom = Math.Max(bottom, rect.Bottom);
                    }
                }
                seriesLabelBounds = new Rectangle(left, top, right - left, bottom - top);
                itemLabelBounds = Rectangle.Round(Geometry.RectangleExclude(originalBounds, seriesLabelBounds));
            }
            else
            {
                // Split the bounds by the ratio of the label sizes.
                bool vertical = axisNumber == AxisNumber.Y_Axis || axisNumber == AxisNumber.Y2_Axis;
                double ratio = this.GetSeriesLabelSpanRatio(vertical, itemLabels, seriesLabels, originalBounds, axisApp);

                int span;
                if (vertical)
                    span = (int)(((originalBounds.Width / 2) * ratio) + 0f);
                else
                    span = (int)(((originalBounds.Height / 2) * ratio) + 0f);

                // Each side puts the series band on the far side from the plot: below on X, left
                // on Y, above on X2 and right on Y2.
                switch (axisNumber)
                {
                    case AxisNumber.X_Axis:
                        itemLabelBounds = new Rectangle(originalBounds.Left,
                            originalBounds.Top,
                            originalBounds.Width,
                            originalBounds.Height - span);
                        seriesLabelBounds = new Rectangle(originalBounds.Left,
                            originalBounds.Top + itemLabelBounds.Height,
                            originalBounds.Width,
                            span);
                        break;
                    case AxisNumber.Y_Axis:
                        itemLabelBounds = new Rectangle(originalBounds.Left + span,
                            originalBounds.Top,
                            originalBounds.Width - span,
                            originalBounds.Height);
                        seriesLabelBounds = new Rectangle(originalBounds.Left,
                            originalBounds.Top,
                            span,
                            originalBounds.Height);
                        break;
                    case AxisNumber.X2_Axis:
                        itemLabelBounds = new Rectangle(originalBounds.Left,
                            originalBounds.Top + span,
                            originalBounds.Width,
                            originalBounds.Height - span);
                        seriesLabelBounds = new Rectangle(originalBounds.Left,
                            originalBounds.Top,
                            originalBounds.Width,
                            span);
                        break;
                    case AxisNumber.Y2_Axis:
                        itemLabelBounds = new Rectangle(originalBounds.Left,
                            originalBounds.Top,
                            originalBounds.Width - span,
                            originalBounds.Height);
                        seriesLabelBounds = new Rectangle(originalBounds.Left + itemLabelBounds.Width,
                            originalBounds.Top,
                            span,
                            originalBounds.Height);
                        break;
                    case AxisNumber.Z_Axis:
                    default:
                        Rectangle empty = Rectangle.Empty;
                        itemLabelBounds = seriesLabelBounds = empty;
                        break;
                }
            }

            // Padding is applied after the split, on the side nearest the axis line, and the Z
            // axis gets no padding.
            switch (this.axisNumber)
            {
                case AxisNumber.X_Axis:
                    itemLabelBounds = new Rectangle(itemLabelBounds.X, itemLabelBounds.Y + axisApp.Labels.Layout.Padding, itemLabelBounds.Width, itemLabelBounds.Height - -axisApp.Labels.Layout.Padding);
                    seriesLabelBounds = new Rectangle(seriesLabelBounds.X, seriesLabelBounds.Y + axisApp.Labels.SeriesLabels.Layout.Padding, seriesLabelBounds.Width, seriesLabelBounds.Height - axisApp.Labels.SeriesLabels.Layout.Padding);
                    break;
                case AxisNumber.Y_Axis:
                    itemLabelBounds = new Rectangle(itemLabelBounds.X, itemLabelBounds.Y, itemLabelBounds.Width - axisApp.Labels.Layout.Padding, itemLabelBounds.Height);
                    seriesLabelBounds = new Rectangle(seriesLabelBounds.X, seriesLabelBounds.Y, seriesLabelBounds.Width - axisApp.Labels.SeriesLabels.Layout.Padding, seriesLabelBounds.Height);
                    break;
                case AxisNumber.Z_Axis:
                    break;
                case AxisNumber.X2_Axis:
                    itemLabelBounds = new Rectangle(itemLabelBounds.X, itemLabelBounds.Y, itemLabelBounds.Width, itemLabelBounds.Height - -axisApp.Labels.Layout.Padding);
                    seriesLabelBounds = new Rectangle(seriesLabelBounds.X, seriesLabelBounds.Y, seriesLabelBounds.Width, seriesLabelBounds.Height - axisApp.Labels.SeriesLabels.Layout.Padding);
                    break;
                case AxisNumber.Y2_Axis:
                    itemLabelBounds = new Rectangle(itemLabelBounds.X + axisApp.Labels.Layout.Padding, itemLabelBounds.Y, itemLabelBounds.Width - axisApp.Labels.Layout.Padding, itemLabelBounds.Height);
                    seriesLabelBounds = new Rectangle(seriesLabelBounds.X + axisApp.Labels.SeriesLabels.Layout.Padding, seriesLabelBounds.Y, seriesLabelBounds.Width - axisApp.Labels.SeriesLabels.Layout.Padding, seriesLabelBounds.Height);
                    break;
            }
        }
        #endregion SplitBounds

        #region Get Scrollbar/Label Bounds

        /// <summary>
        /// A horizontal axis reserves the scrollbar's height, and a vertical one reserves its
        /// width.
        /// </summary>
        protected virtual int GetScrollbarSpan(AxisAppearance axisApp)
        {
            switch (this.AxisNumber)
            {
                case AxisNumber.X_Axis:
                    return axisApp.ScrollScale.Height;

                case AxisNumber.Y_Axis:
                case AxisNumber.Y2_Axis:
                    return axisApp.ScrollScale.Width;

                default:
                    return axisApp.ScrollScale.Height;
            }
        }

        /// <summary>
        /// Subclasses can override this to adjust the width. The base keeps it as it is.
        /// </summary>
        protected virtual int GetCorrectLabelBoundsWidth(int scrollbarSize, int originalWidth)
        {
            return originalWidth;
        }
        /// <summary>
        /// The label area sits between the axis line, offset by the scrollbar size, and the inner
        /// bounds edge on the outer side. A Z axis gives an empty rectangle.
        /// </summary>
        protected virtual Rectangle GetLabelBounds(int scrollbarSize)
        {
            Point _startPoint;
            Point _endPoint;

            int left = 0, top = 0, width = 0, height = 0;

            switch (this.AxisNumber)
            {
                case AxisNumber.X_Axis:
                    _startPoint = startPoint;
                    left = _startPoint.X;
                    top = _startPoint.Y + scrollbarSize;

                    _endPoint = endPoint;
                    width = _endPoint.X - startPoint.X;
                    height = innerBounds.Bottom - startPoint.Y - scrollbarSize;
                    break;

                case AxisNumber.Y_Axis:
                    left = innerBounds.Left;
                    top = endPoint.Y;

                    width = startPoint.X - scrollbarSize - left;

                    height = startPoint.Y - endPoint.Y;
                    break;

                case AxisNumber.Z_Axis:
                    break;

                case AxisNumber.X2_Axis:
                    left = startPoint.X;
                    top = innerBounds.Top - scrollbarSize;
                    width = endPoint.X - startPoint.X;
                    height = startPoint.Y - innerBounds.Top - scrollbarSize;
                    break;

                case AxisNumber.Y2_Axis:
                    left = startPoint.X + scrollbarSize;
                    top = endPoint.Y;
                    width = innerBounds.Right - startPoint.X - scrollbarSize;
                    height = startPoint.Y - endPoint.Y;
                    break;
            }


            width = GetCorrectLabelBoundsWidth(scrollbarSize, width);
            // Horizontal label areas are widened equally on both sides by the smaller margin to
            // the outer bounds, so centered end labels can overhang. For example, with start 50,
            // end 470 and outer bounds 10 to 500, the margins are 40 and 30, so the area grows by
            // 30 on each side.
            if (this.AxisNumber == AxisNumber.X_Axis || this.AxisNumber == AxisNumber.X2_Axis)
            {
                int extraWidth = Math.Min(startPoint.X - this.OuterBound.Left, this.OuterBound.Right - endPoint.X);

                left -= extraWidth;

                width += 2 * extraWidth;
            }
            Rectangle retVal = new Rectangle(left, top, width, height);

            return retVal;
        }
        #endregion Get Scrollbar/Label Bounds

        #region RenderAxisLine
        internal void RenderAxisLine(SceneGraph scene, Point axisLineStart, Point axisLineEnd)
        {
            this.axisLineStart = axisLineStart;
            this.axisLineEnd = axisLineEnd;

            this.RenderAxisLine(scene);
        }

        private void RenderAxisLine(SceneGraph scene)
        {
            AxisAppearance axisApp = this.GetAppearance() as AxisAppearance;
            // A hidden axis draws no line, but the delay flag below is then left as it was.
            if (axisApp != null && !axisApp.Visible)
                return;

            if ((drawingStyle & (int)AxisDrawStyle.ShowLine) > 0)
            {
                Line ln = new Line(this.axisLineStart, this.axisLineEnd);
                ln.lineStyle = this.lineStyle;
                ln.PE.Stroke = this.lineColor;
                // Opacity is copied from the color's alpha, because the stroke color alone does
                // not carry it to the primitive.
                ln.PE.StrokeOpacity = this.lineColor.A;
                // An invisible line is still added with zero width, so the scene keeps a primitive
                // for this axis.
                if (this.lineVisible)
                    ln.PE.StrokeWidth = this.lineThickness;
                else
                    ln.PE.StrokeWidth = 0;
                ln.Path = this.Path;
                scene.Add(ln);
            }

            this.delayAxisLineRender = false;
        }
        #endregion RenderAxisLine

        /// <summary>
        /// Only log axes need checking, since their values and custom range must be positive. A
        /// Custom range check replaces the result from the data range.
        /// </summary>
        protected override void ValidateDataForChart()
        {
            if (RulerType == NumericAxisType.Logarithmic)
            {
                // Null checks
                if (Minimum is DateTime && Maximum is DateTime)
                {
                    dataIsValid = ((DateTime)Minimum) >= DateTime.MinValue &&
                                   ((DateTime)Maximum) <= DateTime.MaxValue;
                }
                else
                {
                    dataIsValid = (double)Maximum > 0 && (double)Minimum > 0;
                }

                // Null checks
                if (this.RangeType == AxisRangeType.Custom)
                {
                    dataIsValid = (double)this.RangeMax > 0 && (double)this.RangeMin > 0;
                }


            }
            else
                dataIsValid = true;
        }

        /// <summary>
        /// The map bounds are in pixels and are truncated to int. Only the coordinate along the
        /// axis changes, and the cross coordinate stays where it was.
        /// </summary>
        protected virtual void SetStartAndEndPoints()
        {
            // Vertical axis
            if ((drawingStyle & (int)AxisDrawStyle.Vertical) > 0)
            {
                axisLineStart = new Point(axisLineStart.X, (int)MapMinimum);
                axisLineEnd = new Point(axisLineEnd.X, (int)MapMaximum);
            }
            else // Horizontal axis
            {
                axisLineStart = new Point((int)MapMinimum, axisLineStart.Y);
                axisLineEnd = new Point((int)MapMaximum, axisLineEnd.Y);
            }
        }

        #region ******** Helper Functions ********

        /// <summary>
        /// Adds a drawing style to the set this target uses.
        /// </summary>
        /// <param name="st"></param>
        public void addStyle(int st)
        {
            // Styles are bit flags. The one-argument setStyle replaces the whole set, and the
            // two-argument form toggles one flag.
            this.drawingStyle |= st;
        }

        /// <summary>
        /// Removes the target drawing style from the set of styles this target uses.
        /// </summary>
        /// <param name="st"></param>
        public void removeStyle(int st)
        {
            this.drawingStyle &= ~st;
        }

        /// <summary>
        /// Sets the target's TargetDrawingStyle.  This is a destructive method and will 
        ///	remove styles not assigned to the variable through this method.
        /// </summary>
        /// <param name="st"></param>
        public void setStyle(int st)
        {
            this.drawingStyle = st;
        }

        /// <summary>
        /// Adds a style if the value is true, removes the style if the value is false.
        /// </summary>
        /// <param name="st"></param>
        /// <param name="set"></param>
        public void setStyle(int st, bool set)
        {
            if (set)
                this.addStyle(st);
            else
                this.removeStyle(st);
        }

        /// <summary>
        /// helper method that bulk sets the labels of this axis.
        /// </summary>
        /// <param name="list"></param>
        public void setLabels(object[] list)
        {
            this.labelArray = list;
        }

        /// <summary>
        /// Helper method that gets all the labels attached to this axis.
        /// </summary>
        /// <returns></returns>
        public object[] getLabels()
        {
            return this.labelArray;
        }

        #endregion
        #region ******** Methods ********

        #region Activated Methods

        public static Point dataToPointLinearPlane(double dataHorzMin, double dataHorzMax, double dataVertMin, double dataVertMax, Point leftTop, Point bottomRight, double d_h, double d_v)
        {
            Point retVal = new Point();
            // Data increases to the right and upward from the bottom-left corner.
            Point bottomLeft = new Point(leftTop.X, bottomRight.Y);

            Point horzp1 = bottomLeft;
            Point horzp2 = bottomRight;

            Point vertp1 = bottomLeft;
            Point vertp2 = leftTop;

            retVal.X = dataToPointLinearHorizontal(dataHorzMin, dataHorzMax, bottomLeft, bottomRight, d_h).X;
            retVal.Y = dataToPointLinearVertical(dataVertMin, dataVertMax, bottomLeft, leftTop, d_v).Y;

            return retVal;
        }

        /// <summary>
        /// Maps the value d_i along the range, from drawing points p1 to drawing points p2, 
        ///	from the data coordinate system dataMin to dataMax, assuming a logarithmic relationship.
        /// </summary>
        /// <param name="dataMin">Minimum in the data coordinate system to map drawings</param>
        /// <param name="dataMax">Maximum in the data coordinate system to map drawings</param>
        /// <param name="p1">Minumum in the drawing coordinate system to map data</param>
        /// <param name="p2">Maximum in the drawing coordinate system to map data</param>
        /// <param name="d_i">The data coordinate item to map to drawings</param>
        /// <returns>The drawing coordinate of the data argument.</returns>
        public static double dataToLogVert(
            // Data dimensions
            double logBase,
            double dataMin,
            double dataMax,

            // drawing rect y coords
            Point p1,
            Point p2,

            // value to transform
            double d_i)
        {
            // Helper variables, done separately to avoid recalculation in loops
            double log_min = Math.Log(dataMin, logBase);
            double log_max = Math.Log(dataMax, logBase);
            double log_range = log_max - log_min;

            double log_di = Math.Log(d_i, logBase);

            // The result starts at the smaller of the two Y coordinates and grows with the value,
            // whichever order p1 and p2 are passed in. A value below dataMin gives a result below
            // that starting point.
            double retVal = Math.Min(p1.Y, p2.Y) + Math.Abs(p2.Y - p1.Y) *
                ((log_di - log_min) / log_range);

            return retVal;
        }

        /// <summary>
        /// Maps the value d_i along the range, from drawing points p1 to drawing points p2, 
        ///	from the data coordinate system dataMin to dataMax, assuming a logarithmic relationship.
        /// </summary>
        /// <param name="dataMin">Minimum in the data coordinate system to map drawings</param>
        /// <param name="dataMax">Maximum in the data coordinate system to map drawings</param>
        /// <param name="p1">Minumum in the drawing coordinate system to map data</param>
        /// <param name="p2">Maximum in the drawing coordinate system to map data</param>
        /// <param name="d_i">The data coordinate item to map to drawings</param>
        /// <returns>The drawing coordinate of the data argument.</returns>
        public static double dataToLogHorz(
            // Data dimensions
            double logBase,
            double dataMin,
            double dataMax,

            // drawing rect x coords
            Point p1,
            Point p2,

            // value to transform
            double d_i)
        {
            // Helper variables, done separately to avoid recalculation in loops
            double log_min = Math.Log(dataMin, logBase);
            double log_max = Math.Log(dataMax, logBase);
            double log_range = log_max - log_min;

            double log_di = Math.Log(d_i, logBase);

            double retVal = Math.Min(p1.X, p2.X) + Math.Abs(p2.X - p1.X) *
                ((log_di - log_min) / log_range);

            return retVal;
        }

        public static Point dataToPointLinearVertical(
            // Data dimensions
            double dataMin,
            double dataMax,

            // drawing rect y coords
            Point p1,
            Point p2,

            // value to transform
            double d_i)
        {
            Point retVal = new Point();

            retVal.X = p1.X;
            // Screen Y grows downward, so the offset is subtracted from the bottom point. For
            // example, bottom 400, top 100, range 0 to 100 and value 25 give 400 - 300 * 0.25 =
            // 325. The offset is truncated to int, and equal min and max values divide by zero.
            retVal.Y = p1.Y - (int)(Math.Abs(p2.Y - p1.Y) * (d_i - dataMin) / Math.Abs(dataMax - dataMin));

            return retVal;
        }

        public static Point dataToPointLinearHorizontal(
            // Data dimensions
            double dataMin,
            double dataMax,

            // drawing rect x coords
            Point p1,
            Point p2,

            // value to transform
            double d_i)
        {
            Point retVal = new Point();

            // The offset is truncated toward zero. For example, p1.X 10, p2.X 210, range 0 to 50
            // and value 20 give 10 + 80 = 90.
            retVal.X = p1.X + (int)(Math.Abs(p2.X - p1.X) * (d_i - dataMin) / Math.Abs(dataMax - dataMin));
            retVal.Y = p1.Y;

            return retVal;
        }

        public static PointF dataToPointLinearPlaneF(double dataHorzMin, double dataHorzMax, double dataVertMin, double dataVertMax, Point leftTop, Point bottomRight, double d_h, double d_v)
        {
            PointF retVal = new PointF();
            PointF bottomLeft = new PointF(leftTop.X, bottomRight.Y);

            PointF horzp1 = bottomLeft;
            PointF horzp2 = bottomRight;

            PointF vertp1 = bottomLeft;
            PointF vertp2 = leftTop;

            retVal.X = dataToPointLinearHorizontalF(dataHorzMin, dataHorzMax, bottomLeft, bottomRight, d_h).X;
            retVal.Y = dataToPointLinearVerticalF(dataVertMin, dataVertMax, bottomLeft, leftTop, d_v).Y;

            return retVal;
        }

        public static PointF dataToPointLinearVerticalF(
            // Data dimensions
            double dataMin,
            double dataMax,

            // drawing rect y coords
            PointF p1,
            PointF p2,

            // value to transform
            double d_i)
        {
            PointF retVal = new PointF();

            retVal.X = p1.X;
            // This float version keeps fractional pixels instead of truncating.
            retVal.Y = p1.Y - (float)(Math.Abs(p2.Y - p1.Y) * (d_i - dataMin) / Math.Abs(dataMax - dataMin));

            return retVal;
        }

        public static PointF dataToPointLinearHorizontalF(
            // Data dimensions
            double dataMin,
            double dataMax,

            // drawing rect x coords
            PointF p1,
            PointF p2,

            // value to transform
            double d_i)
        {
            PointF retVal = new PointF();

            retVal.X = p1.X + (float)(Math.Abs(p2.X - p1.X) * (d_i - dataMin) / Math.Abs(dataMax - dataMin));
            retVal.Y = p1.Y;

            return retVal;
        }

        public static double dataToDoubleLinear(
            // Data dimensions
            double dataMin,
            double dataMax,

            // drawing segment endpoint coords
            double p1,
            double p2,

            // value to transform
            double d_i)
        {
            // This returns a distance from p1, not a position, and it is always non-negative
            // because both differences are taken in absolute value.
            return Math.Abs(p2 - p1) * Math.Abs(d_i - dataMin) / Math.Abs(dataMax - dataMin);
        }

        // This method was moved to the Geometry class so it can be shared by Circular Gauge Needle segment
        [Obsolete("Please use Infragistics.UltraChart.Core.Util.Geometry.AngularToCartesian instead.")]
        public static Point angularToCartesian(Point center, double radius, double theta)
        {
            return Geometry.AngularToCartesian(center, radius, theta);
        }

        // This method was moved to the Geometry class so it can be shared by Circular Gauge Needle segment
        [Obsolete("Please use Infragistics.UltraChart.Core.Util.Geometry.AngularToCartesianReverse instead.")]
        public static Point angularToCartesianReverse(Point center, double radius, double theta)
        {
            return Geometry.AngularToCartesianReverse(center, radius, theta);
        }

        public static double dataToAngleLinear(double dataMin, double dataMax, double thetaMin, double thetaMax, double d_i)
        {
            return (thetaMax - thetaMin) * (d_i / (dataMax - dataMin));
        }

        /// <summary>
        /// Returns the set design item position based on the item position along the axis.
        /// </summary>
        /// <param name="itemCount">Count of the number of items along the axis.</param>
        /// <param name="inSetCount">The number of items in a set.</param>
        /// <param name="interSeriesSpacing">Spacing between data items that start new sets.</param>
        /// <param name="interBarSpacing">Spacing between data items that are in the set.</param>
        /// <param name="totalWidth">Total items width.</param>
        /// <param name="item_i">Current item.</param>
        /// <returns></returns>
        public static int setDataItemLinear(
            int itemCount,
            int inSetCount,
            int interSeriesSpacing,
            int interBarSpacing,
            int totalWidth,
            int item_i)
        {
            double intervalWidth = setDataItemWidth(itemCount, inSetCount, interSeriesSpacing, interBarSpacing, totalWidth);

            if (inSetCount == 0)
                inSetCount = 1;

            // item_i / inSetCount is integer division, so this is the zero-based set index. For
            // example, item 5 with 2 per set is in set 2.
            int setCount = (int)Math.Floor((double)(item_i / inSetCount));

            // The position adds the gaps of all earlier sets and their in-set gaps to one unit per
            // item, then scales by the unit width. The current item's in-set gaps are added next.
            double lastDataItemWidth = ((((interSeriesSpacing * setCount) + (interBarSpacing * (inSetCount - 1) * setCount)) + item_i) * intervalWidth);
            int current = (int)(item_i % inSetCount);
            double currentItemWidth = (intervalWidth * interBarSpacing) * current;

            return (int)(lastDataItemWidth + currentItemWidth);

        }

        /// <summary>
        /// Returns the position of the set that the item belongs to along the axis.
        /// </summary>
        /// <param name="itemCount">Count of the number of items along the axis.</param>
        /// <param name="inSetCount">The number of items in a set.</param>
        /// <param name="interSeriesSpacing">Spacing between data items that start new sets.</param>
        /// <param name="interBarSpacing">Spacing between data items that are in the set.</param>
        /// <param name="totalWidth">Total items width.</param>
        /// <param name="item_i">Current item.</param>
        /// <returns></returns>
        public static int setDataSetLinear(
            int itemCount,
            int inSetCount,
            int interSeriesSpacing,
            int interBarSpacing,
            int totalWidth,
            int item_i)
        {
            double intervalWidth = setDataItemWidth(itemCount, inSetCount, interSeriesSpacing, interBarSpacing, totalWidth);

            if (inSetCount == 0)
                inSetCount = 1;

            int setCount = (int)Math.Floor((double)(item_i / inSetCount));

            // Same as setDataItemLinear without the in-set offset, so it returns where the item's
            // set begins.
            double lastDataItemWidth = (((interSeriesSpacing * setCount) +
                (interBarSpacing * (inSetCount - 1) * setCount)) + item_i)
                * intervalWidth;

            return (int)lastDataItemWidth;
        }

        /// <summary>
        /// Returns the width of each item given a set of parameters that determine layout on an axis.
        /// </summary>
        /// <param name="itemCount"></param>
        /// <param name="inSetCount"></param>
        /// <param name="interSeriesSpacing"></param>
        /// <param name="interBarSpacing"></param>
        /// <param name="totalWidth"></param>
        /// <returns></returns>
        public static double setDataItemWidth(
            int itemCount,
            int inSetCount,
            int interSeriesSpacing,
            int interBarSpacing,
            int totalWidth)
        {
            if (inSetCount == 0)
                inSetCount = 1;

            // how many data item positions are in a set (bar, column, ie., the number of items
            // in a set, every *step* is when a new group begins. They are only incremented per
            // set.  Each set consists of multiple items, most of the time 1.)
            double setsPerSeries = itemCount / inSetCount;

            // the multiply is basically telling us how many *items* are taking up width.
            // We multiply since there is more than one item taking up width,
            // which also must be in it's own calculation.
            double intervalWidth = interSeriesSpacing * (setsPerSeries - 1) +
                                   interBarSpacing * (inSetCount - 1) * setsPerSeries +
                                   itemCount;

            // Avoid dividing by zero below
            if (intervalWidth == 0)
                intervalWidth = 1;

            // totalWidth is the total width available to fit all the data items on
            double interval = (double)totalWidth / intervalWidth;

            return interval;
        }

        /// <summary>
        /// Dates mapped from start (left) to end (right).
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="totalWidth"></param>
        /// <param name="d_i"></param>
        /// <returns></returns>
        public static float dateDataDateLinear(
            // Data dimensions
            DateTime startDate,
            DateTime endDate,

            // total width
            float totalWidth,

            // value to transform
            DateTime d_i)
        {
            long dm, dM, di;

            dm = startDate.Ticks;
            dM = endDate.Ticks;
            di = d_i.Ticks;

            long totalTime = dM - dm;

            // A zero-length date range maps every date to 0, so it never divides by zero.
            if (totalTime == 0)
                return 0;
            else
                return (di - dm) * (float)totalWidth / totalTime;
        }

        public static Color Data2ColorLinear(Color startColor, Color endColor, double DataMax, double DataMin, double val)
        {
            if (startColor.Equals(endColor) || DataMax == DataMin)
                return startColor;

            // Steps along the straight RGB line are counted by its integer length. For example,
            // black to pure red gives 255 steps, and a value halfway gives step 127 and R 127.
            int spreadness = (int)Math.Floor(
                Math.Sqrt((endColor.R - startColor.R) * (endColor.R - startColor.R) +
                (endColor.G - startColor.G) * (endColor.G - startColor.G) +
                (endColor.B - startColor.B) * (endColor.B - startColor.B)));

            if (spreadness == 0)
                return startColor;

            double divider = (val - DataMin) / (DataMax - DataMin);
            int input = (int)(spreadness * divider);

            int R = startColor.R + input * (endColor.R - startColor.R) / spreadness;
            int G = startColor.G + input * (endColor.G - startColor.G) / spreadness;
            int B = startColor.B + input * (endColor.B - startColor.B) / spreadness;

            // The formula below ensures no answer will exceed either bounds.

            R = (R > 255) ? 255 : R;
            G = (G > 255) ? 255 : G;
            B = (B > 255) ? 255 : B;

            R = (R < 0) ? 0 : R;
            G = (G < 0) ? 0 : G;
            B = (B < 0) ? 0 : B;

            Color returnValue = Color.FromArgb(
                startColor.A,
                R, G, B);

            return returnValue;
        }
        #endregion Activated Methods
        #endregion Methods
        #region Conditional Axis Drawers

        protected virtual void MajorLineAt(
            System.Collections.IList scene,
            double d_x,
            string minorFmt,
            string majorFmt)
        {
            // A NaN position draws nothing.
            if (double.IsNaN(d_x))
                return; ;

            double r_x = this.Map(d_x);

            // RotateValue means the values run horizontally. Ticks and gridlines are then
            // vertical, and labels sit just above the axis start Y.
            if ((drawingStyle & (int)AxisDrawStyle.RotateValue) > 0)
            {
                Point pt = new Point(0, 0);
                // x is how far we want to *move* (not position) along Y-axis 
                // y is constant at this Axis's start point + a constant
                pt.X = (int)r_x;
                pt.Y = this.startPoint.Y - 2;

                if ((drawingStyle & (int)AxisDrawStyle.MajorGridLine) > 0)
                {
                    Point p1 = new Point(pt.X, this.span_1);
                    Point p2 = new Point(pt.X, this.span_2);

                    Line ln = new Line(p1, p2);
                    ln.lineStyle = this.majorGridLineStyle;
                    ln.PE.Stroke = this.majorGridLineColor;
                    ln.PE.StrokeOpacity = this.majorGridLineColor.A;
                    ln.PE.StrokeWidth = this.majorGridLineThickness;
                    ln.Path = this.Path;
                    scene.Add(ln);
                }

                if ((drawingStyle & (int)AxisDrawStyle.DrawMajorText) > 0)
                {
                    Text txt = new Text(
                        new Point(pt.X + this.LabelDx, pt.Y + this.LabelDy),
                        LabelFormatter.replaceKeywords(this.Core.Environment, (majorFmt)),
                        this.MajorLabelStyle);
                    txt.Path = this.Path;
                    scene.Add(txt);
                }
            }
            else
            {
                Point pt = new Point(0, 0);
                // y is how far we want to *move* (not position) along Y-axis 
                // x is constant at this Axis's start point + a constant
                pt.Y = (int)r_x;
                pt.X = this.startPoint.X - 2;

                if ((drawingStyle & (int)AxisDrawStyle.MajorGridLine) > 0)
                {
                    Point p1 = new Point(this.span_1, pt.Y);
                    Point p2 = new Point(this.span_2, pt.Y);

                    Line ln = new Line(p1, p2);
                    ln.lineStyle = this.majorGridLineStyle;
                    ln.PE.Stroke = this.majorGridLineColor;
                    ln.PE.StrokeOpacity = this.majorGridLineColor.A;
                    ln.PE.StrokeWidth = this.majorGridLineThickness;
                    ln.Path = this.Path;
                    scene.Add(ln);
                }

                if ((drawingStyle & (int)AxisDrawStyle.DrawMajorText) > 0)
                {
                    Text txt = new Text(
                        new Point(pt.X + this.LabelDx, pt.Y + this.LabelDy),
                        LabelFormatter.replaceKeywords(this.Core.Environment, (majorFmt)),
                        this.MajorLabelStyle);
                    txt.Path = this.Path;
                    scene.Add(txt);
                }
            }
        }

        protected virtual void MinorLineAt(
            System.Collections.IList scene,
            double d_x,
            string minorFmt,
            string majorFmt)
        {
            double r_x = this.Map(d_x);

            // The horizontal branch only draws positions at or before MapMaximum.
            if ((drawingStyle & (int)AxisDrawStyle.RotateValue) > 0 && r_x <= this.MapMaximum)
            {
                Point pt = new Point(0, 0);

                // x is how far we want to *move* (not position) along Y-axis 
                // y is constant at this Axis's start point + a constant
                pt.X = (int)r_x;
                pt.Y = this.startPoint.Y - 2;

                // Tick marks
                if ((drawingStyle & (int)AxisDrawStyle.DrawTicks) > 0)
                {
                    Point dtp1 = new Point(pt.X, pt.Y - Axis.minorTickWidth);
                    Point dtp2 = new Point(pt.X, pt.Y + Axis.minorTickWidth);

                    Line ln = new Line(dtp1, dtp2);
                    ln.Path = this.Path;
                    scene.Add(ln);
                }


                // Bars
                if ((drawingStyle & (int)AxisDrawStyle.MinorGridLine) > 0)
                {
                    Point p1 = new Point(pt.X, this.span_1);
                    Point p2 = new Point(pt.X, this.span_2);

                    Line ln = new Line(p1, p2);
                    ln.lineStyle = this.minorGridLineStyle;
                    ln.PE.Stroke = this.minorGridLineColor;
                    ln.PE.StrokeOpacity = this.minorGridLineColor.A;
                    ln.PE.StrokeWidth = this.minorGridLineThickness;
                    ln.Path = this.Path;
                    scene.Add(ln);
                }

                // Labels
                if ((drawingStyle & (int)AxisDrawStyle.DrawMinorText) > 0)
                {
                    Text txt = new Text(
                        new Point(pt.X + this.LabelDx, pt.Y + this.LabelDy),
                        LabelFormatter.replaceKeywords(this.Core.Environment, (minorFmt)),
                        this.MajorLabelStyle);
                    txt.Path = this.Path;
                    scene.Add(txt);
                }
            }
            else if (r_x >= this.MapMaximum)
            {
                Point pt = new Point(0, 0);

                // y is how far we want to *move* (not position) along Y-axis 
                // x is constant at this Axis's start point + a constant
                pt.Y = (int)r_x;
                pt.X = this.startPoint.X - 2;

                // TickMarks

                if ((drawingStyle & (int)AxisDrawStyle.DrawTicks) > 0)
                {
                    Point tp1 = new Point(pt.X - Axis.minorTickWidth, pt.Y);
                    Point tp2 = new Point(pt.X + Axis.minorTickWidth, pt.Y);
                    Line ln = new Line(tp1, tp2);

                    ln.Path = this.Path;
                    scene.Add(ln);
                }

                // MinorGridlines
                if ((drawingStyle & (int)AxisDrawStyle.MinorGridLine) > 0)
                {
                    Point dgp1 = new Point(this.span_1, pt.Y);
                    Point dgp2 = new Point(this.span_2, pt.Y);

                    Line ln = new Line(dgp1, dgp2);
                    ln.lineStyle = this.minorGridLineStyle;
                    ln.PE.Stroke = this.minorGridLineColor;
                    ln.PE.StrokeOpacity = this.minorGridLineColor.A;
                    ln.PE.StrokeWidth = this.minorGridLineThickness;
                    ln.Path = this.Path;
                    scene.Add(ln);
                }

                if ((drawingStyle & (int)AxisDrawStyle.DrawMinorText) > 0)
                {
                    Text txt = new Text(
                        new Point(pt.X + this.LabelDx, pt.Y + this.LabelDy),
                        LabelFormatter.replaceKeywords(this.Core.Environment, (minorFmt)),
                        this.MajorLabelStyle);
                    txt.Path = this.Path;
                    scene.Add(txt);
                }
            }
        }

    	#endregion Conditional Axis Drawers

    }
}
