/*
 * Maps numeric data values to positions along a chart axis and emits that axis's tick marks,
 * gridlines and labels into a scene graph. The data range (_Minimum/_Maximum) and the visible
 * window (m_WindowMinimum/m_WindowMaximum) are tied together by the scale and scroll fractions.
 * Setting Minimum or Maximum recomputes the window from scale and scroll through
 * CorrectWindowMinMax, and setting WindowMinimum or WindowMaximum recomputes scale and scroll
 * through CorrectScrollScale. Map picks a lookup-table mapping, a logarithmic mapping or a linear
 * mapping. FillSceneGraph chooses among the log, stacked and non-stacked drawing paths. Each path
 * steps tick values across the window, writes them into ChartCore.Environment so
 * LabelFormatter.replaceKeywords can fill itemLabelFormat, and hands the collected label info to
 * ApplyLayoutBehaviors.
 */
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

using System;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Runtime.InteropServices;


namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Gridline which displays data as a linear (evenly spaced) gridlines.  
	/// </summary>
	/// <ClassDiagram>
	///		<HierarchyItem>
	///			<Class Name="Infragistics.UltraChart.Core.Layers.NumericAxis" />
	///			<Subclasses>
	///			</Subclasses>
	///			<ImplementedInterfaces>
	///			</ImplementedInterfaces>
	///			<InternalUsage>
	///			</InternalUsage>
	///			<ExternalUsage>
	///			</ExternalUsage>
	///		</HierarchyItem>
	/// </ClassDiagram>
	[ComVisible(true)]
	public class NumericAxis : Axis
	{
		/// <summary>
		/// The axis type fixes the default label template before any drawing. Item-labeling axes
		/// print each item's label, and every other type prints the tick's data value through a
		/// numeric pattern.
		/// </summary>
		public NumericAxis(IChartComponent component, 
			ChartCore core, 
			AxisNumber axisNumber,
			LinearAxisType axisType)
			: base(component, core, axisNumber)
		{
			// The setter stores the type, and the switch below reads it back through the property.
			this.AxisType = axisType;

			// Only the two item-labeling types get the ITEM_LABEL template. Every other type,
			// NumericData included, falls to the default branch.
			switch (AxisType)
			{
				case LinearAxisType.ItemRowLabeling:
				case LinearAxisType.ItemColumnLabeling:
					this.itemLabelFormat = "<ITEM_LABEL>";
					break;
				default:
					this.itemLabelFormat = "<DATA_VALUE:00.##>";
					break;
			}

			// With a scale of 1 and a scroll of 0, the formulas in CorrectWindowMinMax give a
			// window equal to the whole Minimum–Maximum range.
			this.Scale = 1;
			this.Scroll = 0;
		}

		internal bool dataPoint = true;

		/// <summary>
		/// indicates if the numeric axis is integral Type i.e no decimals
		/// </summary>
		private bool integral = true;

		/// <summary>
		/// Converts a data value to its numeric value on the axis.
		/// </summary>
		/// <param name="d_i">The input (data) to convert.</param>
		/// <returns>The value as a double, or MapMinimum if it cannot be converted.</returns>
		public override double NumericOf( object d_i )
		{
			// Gets its result by a plain numeric conversion, with one fallback value for anything
			// that cannot be converted.
			double result;
			try
			{
				result = System.Convert.ToDouble( d_i );
			}
			catch 
			{	
				// Any failed conversion, whether a non-numeric string or a type with no numeric
				// form, is caught here and replaced by MapMinimum instead of being thrown to the
				// caller.
				result = this.MapMinimum;
			}

			return result;
		}

		/// <summary>
		/// Converts a double value to a numeric of the axis.
		/// </summary>
		/// <param name="d_i">The double to convert.</param>
		/// <returns>A generic object.</returns>
		public override object InverseNumericOf(double d_i)
		{
			// No conversion is done; the double is boxed and returned as is.
			return d_i;
		}

		/// <summary>
		/// When true, Map routes every value through gaussionmap. FillSceneGraphNonStacked then
		/// also uses the fixed normalizedTicks fractions for Smart tick styles.
		/// </summary>
		internal bool NormalDistribution
		{
			get
			{ 
				return this._NormalDistribution;
			}
			set
			{ 
				this._NormalDistribution = value;
			}
		}

		/// <summary>
		/// Raw unboxed views of the window fields, which skip the object boxing of the public
		/// window properties.
		/// </summary>
		private double WindowMaximumNumeric
		{
			get{ return m_WindowMaximum; }
		}

		private double WindowMinimumNumeric
		{
			get{ return m_WindowMinimum; }
		}

		#region Minimum
		/// <summary>
		/// Data Value at left/bottom edge of Grid
		/// </summary>
		public override object Minimum
		{
			get{ return this._Minimum; }
			// Only double, int, long and float values are stored. Any other type, such as decimal,
			// string or null, leaves _Minimum as it was, but the log adjustment and the window
			// recomputation below still run.
			set
			{
				if (value is double)
				{
					this._Minimum = (double)value;
				}

				if (value is int)
				{
					this._Minimum = (int)value;
				}

				if (value is long)
				{
					this._Minimum = (long)value;
				}

				if (value is float)
				{
					this._Minimum = (float)value;
				}

				// For a logarithmic ruler with an automatic range, a positive minimum above Zero
				// is lowered by one factor of the base. With base 10, a value of 100 is stored as
				// 10. The division acts on whatever _Minimum holds when the check runs, so a set
				// with an unrecognised type divides the previous value again.
				if (
					(this.RulerType == NumericAxisType.Logarithmic) && 
					(this.RangeType != AxisRangeType.Custom) && 
					(_Minimum > (double)this.Zero)							&&
                    (!double.IsNaN(this.LogZero))
					)
				{
					_Minimum = _Minimum / LogBase;
				}

				// The window is rebuilt from the unchanged scale and scroll fractions, so it
				// follows the new range. Example: with scale 0.5 and scroll 0, setting Minimum to
				// 20 while Maximum is 100 gives a window of 20..60.
				this.CorrectWindowMinMax();
			}			
		}
		#endregion Minimum

		#region Maximum
		/// <summary>
		/// Data Value at right/top edge of Grid
		/// </summary>
		public override object Maximum
		{
			get{ return this._Maximum; }
			// Same type handling as Minimum, but with no logarithmic adjustment.
			set
			{
				if (value is double)
				{
					this._Maximum = (double)value;
				}

				if (value is int)
				{
					this._Maximum = (int)value;
				}

				if (value is long)
				{
					this._Maximum = (long)value;
				}

				if (value is float)
				{
					this._Maximum = (float)value;
				}

				// Recomputes the window from the current scale and scroll, just as the Minimum
				// setter does.
				this.CorrectWindowMinMax();
			}
		}
		#endregion Maximum

		#region WindowMinimum
		/// <summary>
		/// Data Value at left/bottom edge of Window
		/// </summary>
		public override object WindowMinimum
		{
			get{ return this.m_WindowMinimum; }
			// Setting the window edge does not move the other edge. Instead the scale and scroll
			// fractions are derived from the new window. Setting WindowMinimum and then
			// WindowMaximum therefore recomputes them twice, the first time against the old
			// maximum.
			set
			{
				if (value is double)
				{
					this.m_WindowMinimum = (double)value;
				}

				if (value is int)
				{
					this.m_WindowMinimum = (int)value;
				}

				if (value is long)
				{
					this.m_WindowMinimum = (long)value;
				}

				if (value is float)
				{
					this.m_WindowMinimum = (float)value;
				}

				// Keeps m_Scale and m_Scroll consistent with the window just stored, so a later
				// Minimum or Maximum set rebuilds this same window.
				this.CorrectScrollScale();
			}
		}
		#endregion WindowMinimum

		#region WindowMaximum
		/// <summary>
		/// Data Value at right/top edge of Window
		/// </summary>
		public override object WindowMaximum
		{
			get{ return this.m_WindowMaximum; }
			// Mirror of the WindowMinimum setter. Unrecognised types leave the field unchanged but
			// still trigger the recalculation.
			set
			{
				if (value is double)
				{
					this.m_WindowMaximum = (double)value;
				}

				if (value is int)
				{
					this.m_WindowMaximum = (int)value;
				}

				if (value is long)
				{
					this.m_WindowMaximum = (long)value;
				}

				if (value is float)
				{
					this.m_WindowMaximum = (float)value;
				}

				// Recomputes the scale and scroll fractions from the new window edge.
				this.CorrectScrollScale();
			}
		}
		#endregion WindowMaximum

		#region WindowInterval
		/// <summary>
		/// Data Value between Major Tick Marks
		/// </summary>
		public override object WindowInterval
		{
			get{ return this.m_WindowInterval; }
			// Same four numeric types as the other setters. The stored interval is then capped to
			// the window width.
			set
			{ 
				if (value is double)
				{
					this.m_WindowInterval = (double)value;
				}

				if (value is int)
				{
					this.m_WindowInterval = (int)value;
				}

				if (value is long)
				{
					this.m_WindowInterval = (long)value;
				}

				if (value is float)
				{
					this.m_WindowInterval = (float)value;
				}

				// only trap the tick interval for being too wide
				if( this.m_WindowInterval > (double)this.WindowRange)
				{
					// Example: a window of 0..50 with a requested interval of 80 stores 50.
					// Intervals smaller than the window, including zero or negative values, pass
					// through unchanged.
					this.m_WindowInterval = (double)this.WindowRange; 
				}
			}
		}
		#endregion WindowInterval

		#region WindowRange
		/// <summary>
		/// WindowMaximum - WindowMinimum
		/// </summary>
		public override object WindowRange
		{
			// Computed on each read from the two window fields and returned boxed. It is zero or
			// negative when the window edges meet or cross, and the callers that divide by it do
			// not check for that.
			get{ return this.m_WindowMaximum - this.m_WindowMinimum; }
		}
		#endregion WindowRange

		#region Starting Range
		/// <summary>
		/// Range of Values --  WhenScrollEqualsZero
		/// </summary>
		private double ActualWindowRangeWhenScrollEqualsZero
		{
			get
			{ 
				// r1 is fixed at zero, so the window start is simply _Minimum and the scroll term
				// drops out.
				double r1 = 0.0d;

				// this function computes the range of the window assuming
				// scroll = 0.0

				double startingWindowMin = this._Minimum + r1 * (1.0d - m_Scale) * (double)(TotalRange);
				// The width stays the scale fraction of the total range. Example: range 1..1000
				// with scale 0.1 gives 1..100.9.
				double startingWindowMax = startingWindowMin + m_Scale * (double)(TotalRange);


				// A log ruler measures the span in exponents rather than data units. For 1..100.9
				// in base 10 that is about 2.004 cycles. CorrectWindowMinMax keeps that cycle
				// count when it slides a log window.
				if (this.RulerType == NumericAxisType.Logarithmic) 
				{
					return(Math.Log(startingWindowMax, LogBase) 
						- Math.Log(startingWindowMin, LogBase));
				} 
				else 
				{
					return(startingWindowMax - startingWindowMin);
				}
			}
		}

		/// <summary>
		/// Range of Values -- WhenScrollEqualsZero
		/// </summary>
		private double WindowMaximumWhenScrollEqualsZero
		{
			// The same unscrolled window as the previous property, but only its upper edge in data
			// units. CorrectWindowMinMax takes the log of it as the starting point for scrolling.
			get
			{
				double r1 = 0.0d;

				// this function computes the range of the window assuming
				// scroll = 0.0

				double startingWindowMin = this._Minimum +r1 * (1.0d - m_Scale) * (double)(TotalRange);
				double startingWindowMax = startingWindowMin + m_Scale * (double)(TotalRange);

				return(startingWindowMax);
			}
		}
		#endregion Starting Range

		#region TotalRange
		/// <summary>
		/// Range of Values
		/// </summary>
		public override object TotalRange
		{
			// Computed on each read and returned boxed. It is zero when Minimum equals Maximum,
			// which makes the ratios in CorrectScrollScale and the percentage properties divide by
			// zero.
			get{ return this._Maximum - this._Minimum; }
		}
		#endregion TotalRange

		#region IntervalPercentageWindow
		/// <summary>
		/// Percentage of Data from one Major Tick Mark to Another
		/// </summary>
		public override double IntervalPercentageWindow
		{
			// Expresses the interval as a percent of the window width. Example: window 200 wide
			// with interval 50 reads 25.
			get{ return this.m_WindowInterval * 100.0 / (double)(this.WindowRange); }
			// The reverse conversion. Writing 10 to a window 200 wide stores an interval of 20.
			// This setter writes the field directly and does not apply the cap in the
			// WindowInterval setter.
			set{ this.m_WindowInterval = value * (double)(this.WindowRange) / 100.0; }
		}

		/// <summary>
		/// Percentage of Data from one Major Tick Mark to Another
		/// </summary>
		public override double IntervalPercentageTotal
		{
			// Same as the window version, but measured against the whole data range instead of the
			// visible window.
			get{ return this.m_WindowInterval * 100.0 / (double)(this.TotalRange); }
			// Example: a total range of 500 and a value of 5 store an interval of 25, which may
			// then be wider than the window.
			set{ this.m_WindowInterval = value * (double)(this.TotalRange) / 100.0; }
		}
		#endregion IntervalPercentageWindow

		/// <summary>
		/// Set the WindowInterval by number of major ticks in one Windw
		/// </summary>
		/// <param name="n">Number of Major Ticks</param>
		public override void IntervalCountWindow( int n )
		{
			// Example: a window 100 wide with n = 4 gives 25. Because n is promoted to double, n =
			// 0 gives infinity instead of throwing.
			this.m_WindowInterval = (double)(this.WindowRange) / n;
		}

		/// <summary>
		/// Set the TotalInterval by number of major ticks in total Range
		/// </summary>
		/// <param name="n">Number of Major Ticks</param>
		public override void IntervalCountTotal( int n )
		{
			// Divides the whole data range, not the window. The result is stored in the window
			// interval without any cap.
			this.m_WindowInterval = (double)(this.TotalRange) / n;
		}

		/// <summary>
		/// Set the WindowInterval such that an Item is of a specified width.
		/// </summary>
		/// <param name="totalWidth">Width of image</param>
		/// <param name="itemWidth">Width of Item to make fit</param>
		public override void IntervalFit( double totalWidth, double itemWidth )
		{
			// Scales the total range by the item's share of the image width. Example: range 1000,
			// image 500, item 50 gives 100. The value goes through the WindowInterval setter, so
			// it is capped to the window width.
			this.WindowInterval = (double)(this.TotalRange) * itemWidth / totalWidth;
		}

		/// <summary>
		/// Inverse of the linear branch of CorrectWindowMinMax. It turns an explicit window into
		/// the scale and scroll fractions.
		/// </summary>
		private void CorrectScrollScale()
		{
			// Scale is the window width as a fraction of the data range. Example: range 0..100
			// with window 20..40 gives 0.2.
			this.m_Scale = (double)(this.WindowRange) / (double)(this.TotalRange);
			// A full-width window has no room to move. Its scroll is pinned to 0, which also
			// avoids dividing by the zero slack below.
			if( this.m_Scale == 1.0d )
			{
				this.m_Scroll = 0.0d;
			}
			else
			{
				// Scroll is the window's offset from the range start as a fraction of the slack,
				// (1 − scale) × range. Example: window 20..40 in 0..100 gives 20 / (0.8 × 100) =
				// 0.25.
				this.m_Scroll = ( this.m_WindowMinimum - this._Minimum ) /
					( ( 1.0d - this.m_Scale ) * (double)this.TotalRange );
			}

		}

		/// <summary>
		/// Rebuilds the window edges from the data range plus the scale and scroll fractions, then
		/// optionally rounds them.
		/// </summary>
		protected override void CorrectWindowMinMax()
		{
			double origWindowMax, newWindowMax, newWindowMin;

			// Only a scrolled log ruler takes the exponent-space path. An unscrolled log axis uses
			// the linear formulas below, which at scroll 0 start the window at _Minimum.
			if (
				(this.RulerType == NumericAxisType.Logarithmic) &&
				(this.m_Scroll != 0.0d)
				)
			{
				// Places the unscrolled window top as a fraction of the exponent of _Maximum.
				// Example: range 1..1000 with scale 0.1 gives log(100.9) / log(1000) ≈ 0.668.
				origWindowMax = Math.Log(this.WindowMaximumWhenScrollEqualsZero, this.LogBase) /
							Math.Log(this._Maximum, this.LogBase);

				// Moves that fraction toward 1 in proportion to scroll. Scroll 1 gives 1.0, which
				// puts the window top at _Maximum.
				newWindowMax = origWindowMax +
							(1.0d - origWindowMax) * m_Scroll;

				// Converts the fraction back to a data value. In the example this is 10^(1.0 × 3)
				// = 1000.
				m_WindowMaximum = Math.Pow(this.LogBase, newWindowMax * 
					Math.Log(this._Maximum, this.LogBase));

				// The bottom is found by subtracting the unscrolled span in exponents, so the
				// window keeps its cycle count while sliding. In the example, 3 − 2.004 gives a
				// window minimum of about 9.91.
				newWindowMin = Math.Log(m_WindowMaximum, this.LogBase) -
					this.ActualWindowRangeWhenScrollEqualsZero;

				m_WindowMinimum = Math.Pow(this.LogBase, newWindowMin);
			}
			else 
			{
				// Inverse of CorrectScrollScale. Example: range 0..100, scroll 0.25 and scale 0.2
				// give 0 + 0.25 × 0.8 × 100 = 20.
				m_WindowMinimum = this._Minimum + m_Scroll * (1.0d - m_Scale) * (double)(this.TotalRange);
				// The top is the bottom plus the scale share of the range, here 20 + 20 = 40.
				m_WindowMaximum = m_WindowMinimum + m_Scale * (double)(this.TotalRange);
			}

			// The rounding step is driven by the appearance settings, not by the axis fields.
			AxisAppearance axisApp = this.GetAppearance() as AxisAppearance;
			// Rounding applies only to linear rulers that show a scroll-scale and are zoomed in. A
			// full-width window keeps its exact edges.
			if (
				(this.RulerType == NumericAxisType.Linear)		&&
				(axisApp.ScrollScale.Visible)					&&	
				(this.Scale != 1.0d) 
				)
			{
				this.RoundWindowMinMax();
			}
		}


		/// <summary>
		/// Will round the min and max so that it is in even increments.
		/// </summary>
		protected void RoundWindowMinMax()
		{
			// Snaps the window start to a rounder value while keeping the window width, then
			// resets the end through the property.
			AxisAppearance axisApp = this.GetAppearance() as AxisAppearance;

			// if user has specified the tick interval, we want to adjust the windowMinimum so that it's a multiple of the tick interval
			double actualTickInterval = axisApp.TickmarkInterval;

			// An explicit data-interval tick style with a nonzero interval rounds to whole steps.
			// Every other case falls to the digit-based rounding below.
			if (axisApp.TickmarkStyle == AxisTickStyle.DataInterval && actualTickInterval != 0)
			{
				double numericWindowRange = (double)this.WindowRange;
				// The window start is measured in TickmarkInterval steps and rounded to the
				// nearest whole count. Example: start 47 with interval 10 gives 5.
				int intMinimumWindow = (int)Math.Round(this.m_WindowMinimum / actualTickInterval);

				// A zero or negative count leaves the window untouched, so windows starting at or
				// below half a step are not snapped.
				if (intMinimumWindow > 0)
				{
					// The new start is the count times tickInterval.
					this.m_WindowMinimum = intMinimumWindow * this.tickInterval;
					// The window end is set through the property rather than the field, so the
					// scale and scroll fractions are recomputed while the earlier width is
					// preserved.
					this.WindowMaximum = this.m_WindowMinimum + numericWindowRange;
				}					
			}
			else
			{
				// The scaled range width, rounded to an int. Example: range 0..10000 at scale 0.1
				// gives 1000.
				int numPixels = (int)Math.Round(((double)this.Maximum - (double)this.Minimum) * this.Scale);
				
				if (numPixels > 0)
				{
					double numericWindowRange = (double)this.WindowRange;

					// The cast truncates the base-10 log, which for a width of at least 1 acts as
					// floor. Widths 1–9 give −1, widths 10–99 give 0, and 1000 gives 2.
					int numDigits = (int)Math.Log10(numPixels) - 1;

					// Zero digits means rounding to whole units.
					if (numDigits == 0)
					{
						this.m_WindowMinimum = Math.Round(this.m_WindowMinimum);
					}
					else
					{
						// Otherwise the start is rounded to the nearest power of ten for that
						// digit count. With 2 digits, 1234.5 becomes 1200. With −1 it rounds to
						// tenths.
						this.m_WindowMinimum = (int)Math.Round(this.m_WindowMinimum / Math.Pow(10, numDigits)) * Math.Pow(10, numDigits);
					}
					// Restores the saved width through the property, which refreshes the scale and
					// scroll fractions.
					this.WindowMaximum = this.m_WindowMinimum + numericWindowRange;
				}
				
			}
		}
		#region RulerType
		/// <summary>
		/// Indicates whether the axis has a linear or logarithmic base.
		/// </summary>
		/// <value>NumericAxisType.Linear or NumericAxisType.Logarithmic</value>
		public override NumericAxisType RulerType
		{
			// Whatever RulerType was set, a HeatMapLayer main layer always reads back as linear.
			// The setter still stores the requested value in the base.
			get 
			{ 
				/* If this axis is for a heat map layer use a linear. This will force the correct behavior for a heat map regardless of whether the user accidently calls this
				   We do not support a logairithmic heat map and this will ensure the correct behavior */
				if (this.MainChartLayer is HeatMapLayer)
					return NumericAxisType.Linear;

				return base.RulerType;	
			}
			set{ base.RulerType = value; }
		}
		#endregion RulerType


		#region Mapping

		/// <summary>
		/// Applies the table-based curve to a value's position within the window and then maps the
		/// result linearly. The offset and restore use Minimum rather than the window start.
		/// </summary>
		internal double gaussionmap(double x)
		{
			// Normalises x to a 0..1 fraction. Example: Minimum 0 and WindowRange 100 turn 50 into
			// 0.5.
			x = x - (double)Minimum;
			x = x / (double)WindowRange;
			x = gaussion(x);
			x = x * (double)WindowRange;
			// After gaussion, the fraction is scaled back to data units so that linear() can map
			// it to a screen position.
			x = x + (double)Minimum;

			return linear(x);
		}

		/// <summary>
		/// Finds where x falls in the ascending _NormalizedValue table and returns that fractional
		/// table position scaled by 1/1600. The result is (i − 1 + pratio) / 1600.
		/// </summary>
		internal double gaussion(double x)
		{
			int i = 0;

			// A linear scan that stops at the first entry not below x. If x exceeds every entry, i
			// ends equal to the table length.
			for ( ;i < _NormalizedValue.Length; i++)
				if (x <= _NormalizedValue[i])
					break;

			double mv = 0.0;
			// Interpolation needs a predecessor and a real match, so the first and past-the-end
			// cases are skipped here and handled below.
			if (i > 0 && i < _NormalizedValue.Length)
			{
				// pratio is how far x lies between the two bracketing entries. Example: x exactly
				// halfway between entries 0 and 1 gives 0.5.
				double pratio = (x - _NormalizedValue[i - 1]) / (_NormalizedValue[i] - _NormalizedValue[i - 1]);
				// Each table step is worth 0.005 on a −4..+4 scale. For i = 1 and pratio 0.5 this
				// gives −3.9975.
				mv = -4.0 + 0.005 * (i - 1) + pratio * 0.005;
			}

			// Values at or below the first entry clamp to 0.
			if (i == 0)
				return 0;
			// Values above every entry clamp to 1.
			if (i > _NormalizedValue.Length - 1)
				return 1;

			// Shifts the −4..+4 scale onto 0..1. In the example, (−3.9975 + 4) / 8 = 0.0003125.
			return (mv + 4.0) / 8.0;
		}
		
		/// <summary>
		/// Converts any input to a double and then picks one mapping. The lookup-table mode wins
		/// over a log ruler, and a log ruler wins over linear.
		/// </summary>
		public override double Map(object d_i)
		{
			double dbl;

			if (d_i is IConvertible)
				dbl = Convert.ToDouble(d_i);
			else if (!Double.TryParse(d_i.ToString(), System.Globalization.NumberStyles.Any, null, out dbl))
				return double.NaN;

			if (this._NormalDistribution)
				return gaussionmap(dbl);

			if (this.RulerType == NumericAxisType.Logarithmic)
				return this.logmap(dbl);

			return this.linear(dbl);
		}
		/// <summary>
		/// Reverses Map for the log and linear rulers, choosing by RulerType alone.
		/// </summary>
		public override object MapInverse(double d_i)
		{
			if (this.RulerType == NumericAxisType.Logarithmic)
				return this.logmapInverse( d_i );

			return this.linearInverse( d_i );
		}
		#region Linear
		/// <summary>
		/// Linear interpolation from the data window onto MapMinimum..MapMinimum + MapRange.
		/// </summary>
		private double linear( double d_i )
		{
			// A zero-width window cannot be divided into, so a fixed −10 is returned instead.
			if( (double)this.WindowRange == 0.0d )
			{
				return -10.0d;
			}

			// Example: MapMinimum 50, MapRange 400 and window 0..100 map 25 to 50 + 400 × 0.25 =
			// 150.
			return this.MapMinimum + this.MapRange * ( d_i - this.m_WindowMinimum )/(double)this.WindowRange;
		}

		/// <summary>
		/// Exact inverse of linear(). In the same example, 150 gives back 25. It has no guard, so a
		/// zero MapRange divides by zero.
		/// </summary>
		private double linearInverse( double m_i )
		{
			return this.m_WindowMinimum + ( m_i - this.MapMinimum ) * (double)this.WindowRange / MapRange;
		}

		/// <summary>
		/// Inverse of logmap(). The mapped offset becomes an exponent through Exponent_Range and
		/// Exponent_min, and the base is raised to it. Exponent_min is set by FillSceneGraphLog.
		/// </summary>
		private double logmapInverse( double m_i )
		{
			return Math.Pow( LogBase, ( m_i - this.MapMinimum ) * this.Exponent_Range / this.MapRange + this.Exponent_min );
		}

		#endregion Linear
		#region Log
		/// <summary>
		/// Maps a value by its exponent in LogBase, relative to Exponent_min across Exponent_Range.
		/// </summary>
		private double logmap( double d_i )
		{
			// Zero has no logarithm. A positive LogZero stands in for it, and otherwise zero maps
			// to NaN.
			if( d_i == 0.0d )
			{
				if( this.LogZero > 0.0d )
				{
					return this.logmap( this.LogZero );
				}

				return double.NaN;
			}

			// Negative values use their absolute value, so −100 lands where 100 does. A value of
			// exactly 1 skips Math.Log and uses exponent 0.
			double dExp = ( (d_i!=1.0d) ? Math.Log( Math.Abs(d_i), this.LogBase ) : 0.0d );
			// Example: base 10, Exponent_min 0, Exponent_Range 3, MapMinimum 0 and MapRange 300
			// map 100 (exponent 2) to 200.
			return this.MapMinimum + this.MapRange * ( ( dExp - this.Exponent_min ) / this.Exponent_Range );
		}
		#endregion Log
		#endregion Mapping
		#region ItemVisible
		/// <summary>
		/// Decides if a Data Value is within WindowMinimum and WindowMaximum
		/// </summary>
		/// <param name="d_i">Item's Data Value</param>
		/// <returns>True if data value is present in the window</returns>
		public override bool ItemVisible( object d_i )
		{
			// Unlike NumericOf, there is no catch here, so a value that cannot be converted throws
			// to the caller. Both window bounds are inclusive.
			double value = System.Convert.ToDouble( d_i );
			return ( this.m_WindowMinimum <= value && value <= this.m_WindowMaximum );
		}
		#endregion ItemVisible
		/// <summary>
		/// Set once by the constructor. It picks the label template there and decides the increment
		/// and item labeling while drawing.
		/// </summary>
		internal LinearAxisType AxisType
		{
			get{ return this._AxisType; }
			set{ this._AxisType = value; }
		}
		
		#region FillSceneGraph

		#region normalizedTicks
		/// <summary>
		/// Fixed fractions of the window width used as tick positions in the Smart lookup-table
		/// mode. Each fraction becomes Minimum + fraction × WindowRange.
		/// </summary>
		static double[] normalizedTicks = 
		{
			0.00001, 0.0001, 0.001, 0.01, 0.025, 0.05, 0.1, 0.25, 0.5, 0.75, 0.9, 0.95, 0.975, 0.99, 0.999, 0.9999, 0.99999
		};
		#endregion normalizedTicks

		#region _NormalizedValue
		/// <summary>
		/// An ascending lookup table read by gaussion. An input's position between two neighbouring
		/// entries becomes the output.
		/// </summary>
		private static double[] _NormalizedValue = 
		{
			0.0000316712, 0.0000323471, 0.0000330366, 0.0000337401, 0.0000344576, 0.0000351896, 0.0000359363, 0.0000366980, 0.0000374749, 0.0000382673, 0.0000390756, 0.0000399000,
			0.0000407408, 0.0000415983, 0.0000424729, 0.0000433649, 0.0000442745, 0.0000452021, 0.0000461481, 0.0000471127, 0.0000480963, 0.0000490994, 0.0000501221, 0.0000511649,
			0.0000522282, 0.0000533123, 0.0000544177, 0.0000555446, 0.0000566935, 0.0000578648, 0.0000590589, 0.0000602762, 0.0000615172, 0.0000627821, 0.0000640716, 0.0000653860,
			0.0000667258, 0.0000680915, 0.0000694834, 0.0000709021, 0.0000723480, 0.0000738217, 0.0000753236, 0.0000768543, 0.0000784142, 0.0000800038, 0.0000816238, 0.0000832745,
			0.0000849567, 0.0000866707, 0.0000884173, 0.0000901969, 0.0000920101, 0.0000938576, 0.0000957399, 0.0000976576, 0.0000996114, 0.0001016018, 0.0001036296, 0.0001056954, 
			0.0001077997, 0.0001099434, 0.0001121270, 0.0001143513, 0.0001166170, 0.0001189247, 0.0001212752, 0.0001236693, 0.0001261076, 0.0001285910, 0.0001311202, 0.0001336959,
			0.0001363190, 0.0001389903, 0.0001417106, 0.0001444807, 0.0001473015, 0.0001501738, 0.0001530985, 0.0001560765, 0.0001591086, 0.0001621958, 0.0001653390, 0.0001685391,
			0.0001717971, 0.0001751139, 0.0001784906, 0.0001819281, 0.0001854274, 0.0001889895, 0.0001926156, 0.0001963065, 0.0002000635, 0.0002038876, 0.0002077798, 0.0002117414,
			0.0002157734, 0.0002198770, 0.0002240533, 0.0002283036, 0.0002326291, 0.0002370309, 0.0002415103, 0.0002460685, 0.0002507069, 0.0002554267, 0.0002602292, 0.0002651157, 
			0.0002700877, 0.0002751464, 0.0002802933, 0.0002855297, 0.0002908571, 0.0002962769, 0.0003017906, 0.0003073997, 0.0003131057, 0.0003189101, 0.0003248144, 0.0003308203,
			0.0003369293, 0.0003431430, 0.0003494631, 0.0003558913, 0.0003624291, 0.0003690785, 0.0003758409, 0.0003827183, 0.0003897124, 0.0003968249, 0.0004040578, 0.0004114129,
			0.0004188919, 0.0004264970, 0.0004342299, 0.0004420927, 0.0004500872, 0.0004582156, 0.0004664799, 0.0004748820, 0.0004834241, 0.0004921084, 0.0005009369, 0.0005099119, 
			0.0005190354, 0.0005283099, 0.0005377374, 0.0005473204, 0.0005570611, 0.0005669618, 0.0005770250, 0.0005872531, 0.0005976485, 0.0006082137, 0.0006189511, 0.0006298633,
			0.0006409530, 0.0006522226, 0.0006636749, 0.0006753124, 0.0006871379, 0.0006991542, 0.0007113640, 0.0007237700, 0.0007363753, 0.0007491825, 0.0007621947, 0.0007754148,
			0.0007888457, 0.0008024905, 0.0008163523, 0.0008304341, 0.0008447392, 0.0008592706, 0.0008740315, 0.0008890253, 0.0009042552, 0.0009197245, 0.0009354367, 0.0009513951,
			0.0009676032, 0.0009840645, 0.0010007825, 0.0010177608, 0.0010350030, 0.0010525128, 0.0010702939, 0.0010883500, 0.0011066850, 0.0011253026, 0.0011442068, 0.0011634015,
			0.0011828907, 0.0012026784, 0.0012227687, 0.0012431656, 0.0012638734, 0.0012848963, 0.0013062384, 0.0013279042, 0.0013498980, 0.0013722242, 0.0013948872, 0.0014178916, 
			0.0014412419, 0.0014649427, 0.0014889987, 0.0015134146, 0.0015381952, 0.0015633453, 0.0015888696, 0.0016147733, 0.0016410612, 0.0016677384, 0.0016948100, 0.0017222811,
			0.0017501569, 0.0017784427, 0.0018071438, 0.0018362655, 0.0018658133, 0.0018957927, 0.0019262091, 0.0019570683, 0.0019883759, 0.0020201375, 0.0020523590, 0.0020850462,
			0.0021182050, 0.0021518414, 0.0021859615, 0.0022205712, 0.0022556767, 0.0022912843, 0.0023274002, 0.0023640308, 0.0024011825, 0.0024388617, 0.0024770750, 0.0025158290,
			0.0025551303, 0.0025949858, 0.0026354021, 0.0026763862, 0.0027179449, 0.0027600854, 0.0028028146, 0.0028461398, 0.0028900681, 0.0029346068, 0.0029797632, 0.0030255449, 
			0.0030719592, 0.0031190138, 0.0031667163, 0.0032150744, 0.0032640958, 0.0033137885, 0.0033641604, 0.0034152195, 0.0034669738, 0.0035194316, 0.0035726010, 0.0036264903,
			0.0036811080, 0.0037364625, 0.0037925623, 0.0038494161, 0.0039070326, 0.0039654204, 0.0040245885, 0.0040845459, 0.0041453014, 0.0042068642, 0.0042692434, 0.0043324484,
			0.0043964883, 0.0044613728, 0.0045271111, 0.0045937130, 0.0046611880, 0.0047295459, 0.0047987966, 0.0048689499, 0.0049400158, 0.0050120043, 0.0050849257, 0.0051587903, 
			0.0052336082, 0.0053093899, 0.0053861460, 0.0054638869, 0.0055426234, 0.0056223663, 0.0057031263, 0.0057849145, 0.0058677417, 0.0059516192, 0.0060365581, 0.0061225697,
			0.0062096653, 0.0062978565, 0.0063871548, 0.0064775717, 0.0065691191, 0.0066618088, 0.0067556526, 0.0068506626, 0.0069468508, 0.0070442294, 0.0071428107, 0.0072426071,
			0.0073436310, 0.0074458949, 0.0075494114, 0.0076541934, 0.0077602536, 0.0078676048, 0.0079762603, 0.0080862329, 0.0081975359, 0.0083101826, 0.0084241864, 0.0085395607, 
			0.0086563190, 0.0087744751, 0.0088940426, 0.0090150355, 0.0091374675, 0.0092613528, 0.0093867055, 0.0095135398, 0.0096418699, 0.0097717104, 0.0099030756, 0.0100359801,
			0.0101704387, 0.0103064660, 0.0104440771, 0.0105832867, 0.0107241100, 0.0108665621, 0.0110106583, 0.0111564139, 0.0113038442, 0.0114529649, 0.0116037915, 0.0117563398,
			0.0119106254, 0.0120666644, 0.0122244727, 0.0123840663, 0.0125454614, 0.0127086744, 0.0128737214, 0.0130406191, 0.0132093838, 0.0133800323, 0.0135525811, 0.0137270473,
			0.0139034475, 0.0140817989, 0.0142621184, 0.0144444233, 0.0146287308, 0.0148150582, 0.0150034230, 0.0151938426, 0.0153863348, 0.0155809171, 0.0157776074, 0.0159764235,
			0.0161773834, 0.0163805051, 0.0165858067, 0.0167933064, 0.0170030226, 0.0172149737, 0.0174291779, 0.0176456540, 0.0178644206, 0.0180854962, 0.0183088999, 0.0185346503,
			0.0187627664, 0.0189932674, 0.0192261722, 0.0194615001, 0.0196992704, 0.0199395024, 0.0201822154, 0.0204274291, 0.0206751629, 0.0209254365, 0.0211782696, 0.0214336821,
			0.0216916938, 0.0219523245, 0.0222155944, 0.0224815235, 0.0227501319, 0.0230214399, 0.0232954678, 0.0235722357, 0.0238517643, 0.0241340740, 0.0244191853, 0.0247071188, 
			0.0249978951, 0.0252915351, 0.0255880595, 0.0258874892, 0.0261898449, 0.0264951478, 0.0268034189, 0.0271146791, 0.0274289497, 0.0277462518, 0.0280666067, 0.0283900356,
			0.0287165598, 0.0290462008, 0.0293789800, 0.0297149189, 0.0300540390, 0.0303963618, 0.0307419089, 0.0310907021, 0.0314427630, 0.0317981133, 0.0321567748, 0.0325187693, 
			0.0328841187, 0.0332528447, 0.0336249694, 0.0340005147, 0.0343795024, 0.0347619547, 0.0351478936, 0.0355373410, 0.0359303191, 0.0363268500, 0.0367269557, 0.0371306584,
			0.0375379803, 0.0379489436, 0.0383635704, 0.0387818829, 0.0392039033, 0.0396296539, 0.0400591569, 0.0404924345, 0.0409295090, 0.0413704026, 0.0418151376, 0.0422637363, 
			0.0427162208, 0.0431726135, 0.0436329365, 0.0440972122, 0.0445654628, 0.0450377104, 0.0455139773, 0.0459942858, 0.0464786579, 0.0469671158, 0.0474596818, 0.0479563779,
			0.0484572263, 0.0489622490, 0.0494714680, 0.0499849055, 0.0505025835, 0.0510245238, 0.0515507485, 0.0520812794, 0.0526161385, 0.0531553474, 0.0536989281, 0.0542469023,
			0.0547992917, 0.0553561179, 0.0559174025, 0.0564831671, 0.0570534332, 0.0576282223, 0.0582075556, 0.0587914547, 0.0593799406, 0.0599730347, 0.0605707580, 0.0611731317, 
			0.0617801767, 0.0623919140, 0.0630083645, 0.0636295488, 0.0642554878, 0.0648862021, 0.0655217121, 0.0661620384, 0.0668072013, 0.0674572211, 0.0681121180, 0.0687719121,
			0.0694366233, 0.0701062717, 0.0707808770, 0.0714604589, 0.0721450370, 0.0728346307, 0.0735292596, 0.0742289428, 0.0749336995, 0.0756435488, 0.0763585095, 0.0770786006,
			0.0778038405, 0.0785342480, 0.0792698415, 0.0800106391, 0.0807566592, 0.0815079198, 0.0822644387, 0.0830262337, 0.0837933224, 0.0845657224, 0.0853434508, 0.0861265250, 
			0.0869149619, 0.0877087785, 0.0885079914, 0.0893126173, 0.0901226725, 0.0909381732, 0.0917591357, 0.0925855757, 0.0934175090, 0.0942549512, 0.0950979178, 0.0959464239,
			0.0968004846, 0.0976601147, 0.0985253290, 0.0993961420, 0.1002725680, 0.1011546210, 0.1020423151, 0.1029356639, 0.1038346811, 0.1047393800, 0.1056497737, 0.1065658751,
			0.1074876971, 0.1084152521, 0.1093485524, 0.1102876103, 0.1112324374, 0.1121830457, 0.1131394464, 0.1141016509, 0.1150696702, 0.1160435151, 0.1170231960, 0.1180087235, 
			0.1190001075, 0.1199973579, 0.1210004844, 0.1220094964, 0.1230244031, 0.1240452132, 0.1250719356, 0.1261045787, 0.1271431506, 0.1281876592, 0.1292381122, 0.1302945171,
			0.1313568810, 0.1324252109, 0.1334995132, 0.1345797946, 0.1356660609, 0.1367583182, 0.1378565720, 0.1389608276, 0.1400710901, 0.1411873642, 0.1423096544, 0.1434379649, 
			0.1445722997, 0.1457126624, 0.1468590564, 0.1480114848, 0.1491699503, 0.1503344556, 0.1515050028, 0.1526815938, 0.1538642304, 0.1550529138, 0.1562476450, 0.1574484249,
			0.1586552539, 0.1598681322, 0.1610870595, 0.1623120355, 0.1635430593, 0.1647801300, 0.1660232461, 0.1672724059, 0.1685276075, 0.1697888485, 0.1710561263, 0.1723294380, 
			0.1736087803, 0.1748941497, 0.1761855422, 0.1774829537, 0.1787863796, 0.1800958151, 0.1814112549, 0.1827326936, 0.1840601253, 0.1853935440, 0.1867329430, 0.1880783157,
			0.1894296548, 0.1907869529, 0.1921502021, 0.1935193944, 0.1948945213, 0.1962755739, 0.1976625431, 0.1990554195, 0.2004541933, 0.2018588542, 0.2032693918, 0.2046857953, 
			0.2061080536, 0.2075361550, 0.2089700879, 0.2104098399, 0.2118553986, 0.2133067511, 0.2147638842, 0.2162267843, 0.2176954376, 0.2191698298, 0.2206499463, 0.2221357723,
			0.2236272924, 0.2251244911, 0.2266273524, 0.2281358599, 0.2296499972, 0.2311697471, 0.2326950923, 0.2342260152, 0.2357624978, 0.2373045216, 0.2388520681, 0.2404051181, 
			0.2419636522, 0.2435276508, 0.2450970937, 0.2466719605, 0.2482522305, 0.2498378825, 0.2514288951, 0.2530252465, 0.2546269147, 0.2562338770, 0.2578461108, 0.2594635929,
			0.2610862997, 0.2627142075, 0.2643472921, 0.2659855290, 0.2676288935, 0.2692773602, 0.2709309038, 0.2725894983, 0.2742531178, 0.2759217355, 0.2775953248, 0.2792738584, 
			0.2809573089, 0.2826456485, 0.2843388490, 0.2860368821, 0.2877397188, 0.2894473302, 0.2911596868, 0.2928767588, 0.2945985162, 0.2963249286, 0.2980559654, 0.2997915955,
			0.3015317875, 0.3032765100, 0.3050257309, 0.3067794180, 0.3085375387, 0.3103000603, 0.3120669494, 0.3138381728, 0.3156136965, 0.3173934866, 0.3191775088, 0.3209657283,
			0.3227581103, 0.3245546194, 0.3263552203, 0.3281598771, 0.3299685537, 0.3317812137, 0.3335978206, 0.3354183374, 0.3372427268, 0.3390709516, 0.3409029738, 0.3427387555,
			0.3445782584, 0.3464214440, 0.3482682735, 0.3501187078, 0.3519727076, 0.3538302333, 0.3556912452, 0.3575557031, 0.3594235668, 0.3612947956, 0.3631693488, 0.3650471854,
			0.3669282640, 0.3688125431, 0.3706999811, 0.3725905358, 0.3744841653, 0.3763808269, 0.3782804782, 0.3801830762, 0.3820885778, 0.3839969399, 0.3859081188, 0.3878220710,
			0.3897387524, 0.3916581192, 0.3935801268, 0.3955047309, 0.3974318868, 0.3993615496, 0.4012936743, 0.4032282157, 0.4051651283, 0.4071043666, 0.4090458849, 0.4109896371,
			0.4129355774, 0.4148836593, 0.4168338365, 0.4187860625, 0.4207402906, 0.4226964738, 0.4246545653, 0.4266145178, 0.4285762841, 0.4305398168, 0.4325050683, 0.4344719910,
			0.4364405371, 0.4384106587, 0.4403823076, 0.4423554359, 0.4443299952, 0.4463059372, 0.4482832133, 0.4502617752, 0.4522415740, 0.4542225610, 0.4562046875, 0.4581879044,
			0.4601721627, 0.4621574135, 0.4641436074, 0.4661306954, 0.4681186280, 0.4701073559, 0.4720968298, 0.4740870001, 0.4760778173, 0.4780692319, 0.4800611942, 0.4820536545,
			0.4840465631, 0.4860398704, 0.4880335266, 0.4900274818, 0.4920216863, 0.4940160902, 0.4960106437, 0.4980052969, 0.5000000000, 0.5019947031, 0.5039893563, 0.5059839098,
			0.5079783137, 0.5099725182, 0.5119664734, 0.5139601296, 0.5159534369, 0.5179463455, 0.5199388058, 0.5219307681, 0.5239221827, 0.5259129999, 0.5279031702, 0.5298926441,
			0.5318813720, 0.5338693046, 0.5358563926, 0.5378425865, 0.5398278373, 0.5418120956, 0.5437953125, 0.5457774390, 0.5477584260, 0.5497382248, 0.5517167867, 0.5536940628,
			0.5556700048, 0.5576445641, 0.5596176924, 0.5615893413, 0.5635594629, 0.5655280090, 0.5674949317, 0.5694601832, 0.5714237159, 0.5733854822, 0.5753454347, 0.5773035262,
			0.5792597094, 0.5812139375, 0.5831661635, 0.5851163407, 0.5870644226, 0.5890103629, 0.5909541151, 0.5928956334, 0.5948348717, 0.5967717843, 0.5987063257, 0.6006384504, 
			0.6025681132, 0.6044952691, 0.6064198732, 0.6083418808, 0.6102612476, 0.6121779290, 0.6140918812, 0.6160030601, 0.6179114222, 0.6198169238, 0.6217195218, 0.6236191731,
			0.6255158347, 0.6274094642, 0.6293000189, 0.6311874569, 0.6330717360, 0.6349528146, 0.6368306512, 0.6387052044, 0.6405764332, 0.6424442969, 0.6443087548, 0.6461697667,
			0.6480272924, 0.6498812922, 0.6517317265, 0.6535785560, 0.6554217416, 0.6572612445, 0.6590970262, 0.6609290484, 0.6627572732, 0.6645816626, 0.6664021794, 0.6682187863,
			0.6700314463, 0.6718401229, 0.6736447797, 0.6754453806, 0.6772418897, 0.6790342717, 0.6808224912, 0.6826065134, 0.6843863035, 0.6861618272, 0.6879330506, 0.6896999397, 
			0.6914624613, 0.6932205820, 0.6949742691, 0.6967234900, 0.6984682125, 0.7002084045, 0.7019440346, 0.7036750714, 0.7054014838, 0.7071232412, 0.7088403132, 0.7105526698,
			0.7122602812, 0.7139631179, 0.7156611510, 0.7173543515, 0.7190426911, 0.7207261416, 0.7224046752, 0.7240782645, 0.7257468822, 0.7274105017, 0.7290690962, 0.7307226398, 
			0.7323711065, 0.7340144710, 0.7356527079, 0.7372857925, 0.7389137003, 0.7405364071, 0.7421538892, 0.7437661230, 0.7453730853, 0.7469747535, 0.7485711049, 0.7501621175, 
			0.7517477695, 0.7533280395, 0.7549029063, 0.7564723492, 0.7580363478, 0.7595948819, 0.7611479319, 0.7626954784, 0.7642375022, 0.7657739848, 0.7673049077, 0.7688302529,
			0.7703500028, 0.7718641401, 0.7733726476, 0.7748755089, 0.7763727076, 0.7778642277, 0.7793500537, 0.7808301702, 0.7823045624, 0.7837732157, 0.7852361158, 0.7866932489, 
			0.7881446014, 0.7895901601, 0.7910299121, 0.7924638450, 0.7938919464, 0.7953142047, 0.7967306082, 0.7981411458, 0.7995458067, 0.8009445805, 0.8023374569, 0.8037244261,
			0.8051054787, 0.8064806056, 0.8078497979, 0.8092130471, 0.8105703452, 0.8119216843, 0.8132670570, 0.8146064560, 0.8159398747, 0.8172673064, 0.8185887451, 0.8199041849,
			0.8212136204, 0.8225170463, 0.8238144578, 0.8251058503, 0.8263912197, 0.8276705620, 0.8289438737, 0.8302111515, 0.8314723925, 0.8327275941, 0.8339767539, 0.8352198700, 
			0.8364569407, 0.8376879645, 0.8389129405, 0.8401318678, 0.8413447461, 0.8425515751, 0.8437523550, 0.8449470862, 0.8461357696, 0.8473184062, 0.8484949972, 0.8496655444, 
			0.8508300497, 0.8519885152, 0.8531409436, 0.8542873376, 0.8554277003, 0.8565620351, 0.8576903456, 0.8588126358, 0.8599289099, 0.8610391724, 0.8621434280, 0.8632416818, 
			0.8643339391, 0.8654202054, 0.8665004868, 0.8675747891, 0.8686431190, 0.8697054829, 0.8707618878, 0.8718123408, 0.8728568494, 0.8738954213, 0.8749280644, 0.8759547868,
			0.8769755969, 0.8779905036, 0.8789995156, 0.8800026421, 0.8809998925, 0.8819912765, 0.8829768040, 0.8839564849, 0.8849303298, 0.8858983491, 0.8868605536, 0.8878169543, 
			0.8887675626, 0.8897123897, 0.8906514476, 0.8915847479, 0.8925123029, 0.8934341249, 0.8943502263, 0.8952606200, 0.8961653189, 0.8970643361, 0.8979576849, 0.8988453790, 
			0.8997274320, 0.9006038580, 0.9014746710, 0.9023398853, 0.9031995154, 0.9040535761, 0.9049020822, 0.9057450488, 0.9065824910, 0.9074144243, 0.9082408643, 0.9090618268,
			0.9098773275, 0.9106873827, 0.9114920086, 0.9122912215, 0.9130850381, 0.9138734750, 0.9146565492, 0.9154342776, 0.9162066776, 0.9169737663, 0.9177355613, 0.9184920802, 
			0.9192433408, 0.9199893609, 0.9207301585, 0.9214657520, 0.9221961595, 0.9229213994, 0.9236414905, 0.9243564512, 0.9250663005, 0.9257710572, 0.9264707404, 0.9271653693,
			0.9278549630, 0.9285395411, 0.9292191230, 0.9298937283, 0.9305633767, 0.9312280879, 0.9318878820, 0.9325427789, 0.9331927987, 0.9338379616, 0.9344782879, 0.9351137979, 
			0.9357445122, 0.9363704512, 0.9369916355, 0.9376080860, 0.9382198233, 0.9388268683, 0.9394292420, 0.9400269653, 0.9406200594, 0.9412085453, 0.9417924444, 0.9423717777,
			0.9429465668, 0.9435168329, 0.9440825975, 0.9446438821, 0.9452007083, 0.9457530977, 0.9463010719, 0.9468446526, 0.9473838615, 0.9479187206, 0.9484492515, 0.9489754762,
			0.9494974165, 0.9500150945, 0.9505285320, 0.9510377510, 0.9515427737, 0.9520436221, 0.9525403182, 0.9530328842, 0.9535213421, 0.9540057142, 0.9544860227, 0.9549622896, 
			0.9554345372, 0.9559027878, 0.9563670635, 0.9568273865, 0.9572837792, 0.9577362637, 0.9581848624, 0.9586295974, 0.9590704910, 0.9595075655, 0.9599408431, 0.9603703461,
			0.9607960967, 0.9612181171, 0.9616364296, 0.9620510564, 0.9624620197, 0.9628693416, 0.9632730443, 0.9636731500, 0.9640696809, 0.9644626590, 0.9648521064, 0.9652380453, 
			0.9656204976, 0.9659994853, 0.9663750306, 0.9667471553, 0.9671158813, 0.9674812307, 0.9678432252, 0.9682018867, 0.9685572370, 0.9689092979, 0.9692580911, 0.9696036382,
			0.9699459610, 0.9702850811, 0.9706210200, 0.9709537992, 0.9712834402, 0.9716099644, 0.9719333933, 0.9722537482, 0.9725710503, 0.9728853209, 0.9731965811, 0.9735048522, 
			0.9738101551, 0.9741125108, 0.9744119405, 0.9747084649, 0.9750021049, 0.9752928812, 0.9755808147, 0.9758659260, 0.9761482357, 0.9764277643, 0.9767045322, 0.9769785601, 
			0.9772498681, 0.9775184765, 0.9777844056, 0.9780476755, 0.9783083062, 0.9785663179, 0.9788217304, 0.9790745635, 0.9793248371, 0.9795725709, 0.9798177846, 0.9800604976, 
			0.9803007296, 0.9805384999, 0.9807738278, 0.9810067326, 0.9812372336, 0.9814653497, 0.9816911001, 0.9819145038, 0.9821355794, 0.9823543460, 0.9825708221, 0.9827850263,
			0.9829969774, 0.9832066936, 0.9834141933, 0.9836194949, 0.9838226166, 0.9840235765, 0.9842223926, 0.9844190829, 0.9846136652, 0.9848061574, 0.9849965770, 0.9851849418, 
			0.9853712692, 0.9855555767, 0.9857378816, 0.9859182011, 0.9860965525, 0.9862729527, 0.9864474189, 0.9866199677, 0.9867906162, 0.9869593809, 0.9871262786, 0.9872913256, 
			0.9874545386, 0.9876159337, 0.9877755273, 0.9879333356, 0.9880893746, 0.9882436602, 0.9883962085, 0.9885470351, 0.9886961558, 0.9888435861, 0.9889893417, 0.9891334379,
			0.9892758900, 0.9894167133, 0.9895559229, 0.9896935340, 0.9898295613, 0.9899640199, 0.9900969244, 0.9902282896, 0.9903581301, 0.9904864602, 0.9906132945, 0.9907386472, 
			0.9908625325, 0.9909849645, 0.9911059574, 0.9912255249, 0.9913436810, 0.9914604393, 0.9915758136, 0.9916898174, 0.9918024641, 0.9919137671, 0.9920237397, 0.9921323952,
			0.9922397464, 0.9923458066, 0.9924505886, 0.9925541051, 0.9926563690, 0.9927573929, 0.9928571893, 0.9929557706, 0.9930531492, 0.9931493374, 0.9932443474, 0.9933381912, 
			0.9934308809, 0.9935224283, 0.9936128452, 0.9937021435, 0.9937903347, 0.9938774303, 0.9939634419, 0.9940483808, 0.9941322583, 0.9942150855, 0.9942968737, 0.9943776337,
			0.9944573766, 0.9945361131, 0.9946138540, 0.9946906101, 0.9947663918, 0.9948412097, 0.9949150743, 0.9949879957, 0.9950599842, 0.9951310501, 0.9952012034, 0.9952704541, 
			0.9953388120, 0.9954062870, 0.9954728889, 0.9955386272, 0.9956035117, 0.9956675516, 0.9957307566, 0.9957931358, 0.9958546986, 0.9959154541, 0.9959754115, 0.9960345796,
			0.9960929674, 0.9961505839, 0.9962074377, 0.9962635375, 0.9963188920, 0.9963735097, 0.9964273990, 0.9964805684, 0.9965330262, 0.9965847805, 0.9966358396, 0.9966862115, 
			0.9967359042, 0.9967849256, 0.9968332837, 0.9968809862, 0.9969280408, 0.9969744551, 0.9970202368, 0.9970653932, 0.9971099319, 0.9971538602, 0.9971971854, 0.9972399146,
			0.9972820551, 0.9973236138, 0.9973645979, 0.9974050142, 0.9974448697, 0.9974841710, 0.9975229250, 0.9975611383, 0.9975988175, 0.9976359692, 0.9976725998, 0.9977087157, 
			0.9977443233, 0.9977794288, 0.9978140385, 0.9978481586, 0.9978817950, 0.9979149538, 0.9979476410, 0.9979798625, 0.9980116241, 0.9980429317, 0.9980737909, 0.9981042073, 
			0.9981341867, 0.9981637345, 0.9981928562, 0.9982215573, 0.9982498431, 0.9982777189, 0.9983051900, 0.9983322616, 0.9983589388, 0.9983852267, 0.9984111304, 0.9984366547,
			0.9984618048, 0.9984865854, 0.9985110013, 0.9985350573, 0.9985587581, 0.9985821084, 0.9986051128, 0.9986277758, 0.9986501020, 0.9986720958, 0.9986937616, 0.9987151037, 
			0.9987361266, 0.9987568344, 0.9987772313, 0.9987973216, 0.9988171093, 0.9988365985, 0.9988557932, 0.9988746974, 0.9988933150, 0.9989116500, 0.9989297061, 0.9989474872,
			0.9989649970, 0.9989822392, 0.9989992175, 0.9990159355, 0.9990323968, 0.9990486049, 0.9990645633, 0.9990802755, 0.9990957448, 0.9991109747, 0.9991259685, 0.9991407294, 
			0.9991552608, 0.9991695659, 0.9991836477, 0.9991975095, 0.9992111543, 0.9992245852, 0.9992378053, 0.9992508175, 0.9992636247, 0.9992762300, 0.9992886360, 0.9993008458,
			0.9993128621, 0.9993246876, 0.9993363251, 0.9993477774, 0.9993590470, 0.9993701367, 0.9993810489, 0.9993917863, 0.9994023515, 0.9994127469, 0.9994229750, 0.9994330382, 
			0.9994429389, 0.9994526796, 0.9994622626, 0.9994716901, 0.9994809646, 0.9994900881, 0.9994990631, 0.9995078916, 0.9995165759, 0.9995251180, 0.9995335201, 0.9995417844,
			0.9995499128, 0.9995579073, 0.9995657701, 0.9995735030, 0.9995811081, 0.9995885871, 0.9995959422, 0.9996031751, 0.9996102876, 0.9996172817, 0.9996241591, 0.9996309215, 
			0.9996375709, 0.9996441087, 0.9996505369, 0.9996568570, 0.9996630707, 0.9996691797, 0.9996751856, 0.9996810899, 0.9996868943, 0.9996926003, 0.9996982094, 0.9997037231,
			0.9997091429, 0.9997144703, 0.9997197067, 0.9997248536, 0.9997299123, 0.9997348843, 0.9997397708, 0.9997445733, 0.9997492931, 0.9997539315, 0.9997584897, 0.9997629691, 
			0.9997673709, 0.9997716964, 0.9997759467, 0.9997801230, 0.9997842266, 0.9997882586, 0.9997922202, 0.9997961124, 0.9997999365, 0.9998036935, 0.9998073844, 0.9998110105,
			0.9998145726, 0.9998180719, 0.9998215094, 0.9998248861, 0.9998282029, 0.9998314609, 0.9998346610, 0.9998378042, 0.9998408914, 0.9998439235, 0.9998469015, 0.9998498262, 
			0.9998526985, 0.9998555193, 0.9998582894, 0.9998610097, 0.9998636810, 0.9998663041, 0.9998688798, 0.9998714090, 0.9998738924, 0.9998763307, 0.9998787248, 0.9998810753,
			0.9998833830, 0.9998856487, 0.9998878730, 0.9998900566, 0.9998922003, 0.9998943046, 0.9998963704, 0.9998983982, 0.9999003886, 0.9999023424, 0.9999042601, 0.9999061424, 
			0.9999079899, 0.9999098031, 0.9999115827, 0.9999133293, 0.9999150433, 0.9999167255, 0.9999183762, 0.9999199962, 0.9999215858, 0.9999231457, 0.9999246764, 0.9999261783, 
			0.9999276520, 0.9999290979, 0.9999305166, 0.9999319085, 0.9999332742, 0.9999346140, 0.9999359284, 0.9999372179, 0.9999384828, 0.9999397238, 0.9999409411, 0.9999421352,
			0.9999433065, 0.9999444554, 0.9999455823, 0.9999466877, 0.9999477718, 0.9999488351, 0.9999498779, 0.9999509006, 0.9999519037, 0.9999528873, 0.9999538519, 0.9999547979,
			0.9999557255, 0.9999566351, 0.9999575271, 0.9999584017, 0.9999592592, 0.9999601000, 0.9999609244, 0.9999617327, 0.9999625251, 0.9999633020, 0.9999640637, 0.9999648104,
			0.9999655424, 0.9999662599, 0.9999669634, 0.9999676529, 0.9999683288
		};
		#endregion _NormalizedValue

		/// <summary>
		/// Generate a scene graph representing the rult and the ruler Ticks.
		/// </summary>
		/// <remarks>
		/// <para>
		/// Gridlines are generated in the SceneGraph according to the Ruler's DrawingStyle.
		/// </para>
		/// </remarks>
		/// <param name="scene">Current SceneGraph layer.</param>
		public override void FillSceneGraph(SceneGraph scene)
		{
			// Radar charts pass false, so SetStartAndEndPoints is not called for them here.
			FillSceneGraph(scene, this.ChartCore.ChartType != ChartType.RadarChart);
		}
		/// <param name="setStartAndEndPoints">when filling the scene graph for a polar chart we already set the start and end points</param>
		public void FillSceneGraph(SceneGraph scene, bool setStartAndEndPoints)
		{
			// Without an axis appearance nothing is drawn and the range settings are not touched.
			AxisAppearance axisApp = this.GetAppearance() as AxisAppearance;
            if (axisApp == null)
                return;

			if (axisApp.Visible)
			{
				// Must run before base.FillSceneGraph and the tick loops, because they read
				// startPoint, endPoint and the axis line points that it sets.
				if (setStartAndEndPoints)
					this.SetStartAndEndPoints(); // some of the children classes extend this axis and override the method; we want to make sure they get there locations as well

				// The base pass runs first. The tick and label passes below then add to the same
				// scene.
				base.FillSceneGraph(scene);


				// A fresh clone of the appearance's label style is taken on each pass. The label
				// Text primitives created later are built with this MajorLabelStyle.
				this.MajorLabelStyle = axisApp.Labels.LabelStyle.Clone( );
				

				// The window is rebuilt from the current range, scale and scroll right before any
				// tick value is computed, so every drawing path starts from the same window.
				this.CorrectWindowMinMax();


				// The log path handles both stacked and unstacked data. The stacked and
				// non-stacked paths apply only to linear rulers.
				if (this.RulerType == NumericAxisType.Logarithmic)
				{
					this.FillSceneGraphLog(scene, axisApp);
				}
				else
				{
					// stackIt selects the percentage-aware stacked drawing path.
					if (this.stackIt)
					{
						this.FillSceneGraphStacked(scene);
					}
					else
					{
						FillSceneGraphNonStacked(scene);
					}
				}
			}
			else
			{
				// A hidden axis draws nothing but still takes its range settings from the
				// appearance, so the custom-range check below sees current values.
				this.RangeType = axisApp.RangeType;
				this.RangeMin  = axisApp.RangeMin;
				this.RangeMax  = axisApp.RangeMax;
			}

			// This runs after drawing, so on a visible axis the custom range set here shapes the
			// window on the next pass rather than this one.
			if (
				(this.RangeType == AxisRangeType.Custom) && 
				(axisApp.TickmarkStyle	!= AxisTickStyle.Smart)
				)
			{
				this.Minimum  = this.RangeMin;
				this.Maximum = this.RangeMax;
			}

			// The axis line is added last, after the ticks, gridlines and labels. It is skipped
			// when rendering is delayed or when drawing into the scroll scene.
			if ((axisApp.Visible) && (!this.delayAxisLineRender) && scene != this.ChartCore.ScrollScene)
			{
				this.RenderAxisLine(scene, this.axisLineStart, this.axisLineEnd);
			}				
		}


		/// <summary>
		/// Chooses the step between major ticks. The first matching rule wins: item rows, item
		/// columns, a percentage style, an explicit tickInterval, and finally one tenth of the
		/// range.
		/// </summary>
		private double GetDataIncrement()
		{
			// One step per row gap. Example: range 0..9 with 10 rows gives 1.
			if (this.AxisType == LinearAxisType.ItemRowLabeling)
			{
				return Math.Abs((double)this.TotalRange) / (this.data.GetRowCount() - 1);
			}

			if (this.AxisType == LinearAxisType.ItemColumnLabeling)
			{
				// Column steps are rounded to whole units. Example: range 0..10 with 4 columns
				// gives round(3.33) = 3.
				return Math.Round((Math.Abs((double)this.TotalRange) / (this.data.GetColumnCount() - 1)));
			}

			// Example: 20 percent of a range 50 wide gives 10.
			if ((this.drawingStyle & DrawingStyles.MajorTickmarks_Percentage) > 0)
			{
				return this.tickPercentage * Math.Abs((double)this.TotalRange) / 100.0;
			}

			if (this.tickInterval != 0)
			{
				return this.tickInterval;
			}

			// Default: ten steps across the whole range.
			return Math.Abs((double)this.TotalRange) * 0.1;
		}

		#region FillSceneGraphNonStacked
		/// <summary>
		/// Generate a scene graph representing the ruler and the ruler ticks of a chart that is not stacked.
		/// </summary>
		/// <param name="scene">Current SceneGraph layer.</param>
		public void FillSceneGraphNonStacked(SceneGraph scene)
		{
			// Draws ticks, gridlines and labels for a linear, non-stacked axis. Labels are batched
			// so that composite charts can align them before they are added.
			AxisAppearance axisApp = this.GetAppearance() as AxisAppearance;
			if (axisApp == null)
				return;

			this.pc = this.component.GetChartAppearance(ChartAppearanceTypes.Probability) as ProbabilityChartAppearance;

			AxisLabelInfoCollection info = new AxisLabelInfoCollection();

			if ((this.drawingStyle & DrawingStyles.ItemLabels) > 0)
			{
				// A zero, negative or vanishingly small step could never advance the loops. The
				// method returns early, before ApplyLayoutBehaviors runs.
				double increment = this.GetDataIncrement();
				if (increment < 1.0E-323)
					return;

				double j = 0.0;
				TwoDGridLayer twoDGridLayer = this.ChartCore.GetGridLayer() as TwoDGridLayer;
				// When the grid is zero-aligned and the range straddles zero, ticks are shifted so
				// one lands on zero. Example: min −25, max 75 and step 10 give j = 5, so ticks run
				// −20, −10, 0, and so on.
				if (twoDGridLayer != null && twoDGridLayer.zeroAlign &&
					this.AxisType == LinearAxisType.NumericData && this._Minimum * this._Maximum < 0)
				{
					j = Math.Abs(this._Minimum) % increment;
				}

				// Major ticks start at the window start, not at the range start, so a scrolled
				// window labels its own visible values.
				double increment_major = (double)this.WindowMinimum + j;
				// Minor ticks sit halfway between majors.
				double increment_minor = increment_major + increment / 2;

				bool itemAxis = this.AxisType == LinearAxisType.ItemRowLabeling ||
					this.AxisType == LinearAxisType.ItemColumnLabeling;

				// On item axes the positions are floored so ticks fall on whole item indices.
				if (itemAxis)
				{
					increment_major = Math.Floor(increment_major);
					increment_minor = Math.Floor(increment_minor);
				}

				// Numeric axes let the loop run a quarter step past the window end, so a final
				// tick that floating-point drift pushes slightly beyond the edge is still drawn.
				// Example: window end 100 and step 10 give a limit of 102.5.
				double minimumedge = itemAxis ? 0.0 : Math.Abs(increment / 4.0);

				int n = 0;

				// an increment lost in the precision of the start value would never advance
				if (increment_major == increment_major + increment)
					increment = increment * 2;

				// This lookup-table branch draws only when the Vertical style flag is set. Without
				// it no ticks are emitted here.
				if (this._NormalDistribution && axisApp.TickmarkStyle == AxisTickStyle.Smart)
				{
					if ((this.drawingStyle & DrawingStyles.Vertical) > 0)
					{
						PrimitiveCollection majorLabels = new PrimitiveCollection();

						foreach (double tick in normalizedTicks)
						{
							// Each tick comes from the fixed fraction table. The step additions
							// further down change only increment_minor's meaning between
							// iterations, because increment_major is recomputed here each time.
							increment_major = tick * (double)this.WindowRange + (double)this.Minimum;
							Point p_i_tick = new Point(this.startPoint.X, (int)this.Map(increment_major));

							// Ticks outside the window are skipped, but n still advances, so
							// labelArray stays indexed by table position.
							if (this.ItemVisible(increment_major))
								this.DrawTickVertical(n, scene, p_i_tick, p_i_tick, increment_major, increment_minor, majorLabels, info);

							// Overwritten on the next iteration. The increment_minor passed to the
							// tick drawer keeps growing by one step per fraction.
							increment_major = increment_major + increment;
							increment_minor = increment_minor + increment;
							n++;
						}

						// Composite charts line up all labels on a shared x position. The first
						// loop measures the widest label, and the second moves every label.
						if (this.ChartCore.ChartType == ChartType.Composite)
						{
							double longest = double.MinValue;
							for (int i = 0; i < majorLabels.Count; i++)
							{
								if (majorLabels[i] != null)
								{
									Text t3 = (Text)majorLabels[i];
									SizeF size = Platform.GetLabelSizePixels(t3.GetTextString(), t3.labelStyle);
									longest = Math.Max(longest, (int)size.Width);
								}
							}

							double xpos;
							// Y-axis labels are right-aligned against the axis by backing off the
							// widest width. Other axes start at the axis plus LabelDx.
							if (this.axisNumber == AxisNumber.Y_Axis)
								xpos = this.startPoint.X - longest + this.LabelDx;
							else
								xpos = this.startPoint.X + this.LabelDx;

							for (int i = 0; i < majorLabels.Count; i++)
							{
								if (majorLabels[i] != null)
								{
									Text t3 = (Text)majorLabels[i];
									t3.bounds = new Rectangle((int)xpos, t3.bounds.Y, t3.bounds.Width, t3.bounds.Height);
								}
							}
						}

						// Labels are kept out of the scroll scene. The ticks and gridlines drawn
						// by DrawTickVertical were already added to it.
						if (scene != this.ChartCore.ScrollScene)
							scene.AddRange((Text[])majorLabels.ToArray(typeof(Text)));
					}
				}
				else
				{
					if ((this.drawingStyle & DrawingStyles.Horizontal) > 0)
					{
						PrimitiveCollection majorLabels = new PrimitiveCollection();
						n = 0;

						// The horizontal loop stops strictly below the limit, while the vertical
						// loop below also includes the limit.
						while (increment_major < (double)this.WindowMaximum + minimumedge)
						{
							Point p_i_min = new Point((int)this.Map(increment_minor), this.startPoint.Y);
							Point p_i_maj = new Point((int)this.Map(increment_major), this.startPoint.Y);

							// Bottom-aligned horizontal axes draw their ticks axisSpan pixels
							// above startPoint.
							if ((this.drawingStyle & DrawingStyles.Bottom) > 0)
							{
								p_i_min.Y = p_i_min.Y - this.axisSpan;
								p_i_maj.Y = p_i_maj.Y - this.axisSpan;
							}

							this.DrawTickHorizontal(n, scene, p_i_min, p_i_maj, increment_major, increment_minor, majorLabels, info);

							increment_major = increment_major + increment;
							increment_minor = increment_minor + increment;
							n++;
						}

						// Composite charts give horizontal labels a shared y position. The first
						// loop finds the tallest label height.
						if (this.ChartCore.ChartType == ChartType.Composite)
						{
							double tallest = double.MinValue;
							for (int i = 0; i < majorLabels.Count; i++)
							{
								if (majorLabels[i] != null)
								{
									Text t3 = (Text)majorLabels[i];
									SizeF size = Platform.GetLabelSizePixels(t3.GetTextString(), t3.labelStyle);
									tallest = Math.Max(tallest, (int)size.Height);
								}
							}

							double ypos;
							// The X axis places labels below its line. Other horizontal axes lift
							// them by the tallest height so they sit above the line.
							if (this.axisNumber == AxisNumber.X_Axis)
								ypos = this.startPoint.Y + this.LabelDy + this.lineThickness;
							else
								ypos = this.startPoint.Y - tallest + this.LabelDy + this.lineThickness;

							for (int i = 0; i < majorLabels.Count; i++)
							{
								if (majorLabels[i] != null)
								{
									Text t3 = (Text)majorLabels[i];
									t3.bounds = new Rectangle(t3.bounds.X, (int)ypos, t3.bounds.Width, t3.bounds.Height);
								}
							}
						}

						if (scene != this.ChartCore.ScrollScene)
							scene.AddRange((Text[])majorLabels.ToArray(typeof(Text)));
					}

					// The vertical pass continues from the current increment_major and n rather
					// than resetting them.
					if ((this.drawingStyle & DrawingStyles.Vertical) > 0)
					{
						PrimitiveCollection majorLabels = new PrimitiveCollection();

						// The loop includes the limit, up to a quarter step past the window end.
						while (increment_major <= (double)this.WindowMaximum + minimumedge)
						{
							Point p_i_min = new Point(this.startPoint.X, (int)this.Map(increment_minor));
							Point p_i_maj = new Point(this.startPoint.X, (int)this.Map(increment_major));

							this.DrawTickVertical(n, scene, p_i_min, p_i_maj, increment_major, increment_minor, majorLabels, info);

							increment_major = increment_major + increment;
							increment_minor = increment_minor + increment;
							n++;
						}

						if (this.ChartCore.ChartType == ChartType.Composite)
						{
							double widest = double.MinValue;
							for (int i = 0; i < majorLabels.Count; i++)
							{
								if (majorLabels[i] != null)
								{
									Text t3 = (Text)majorLabels[i];
									SizeF size = Platform.GetLabelSizePixels(t3.GetTextString(), t3.labelStyle);
									// Widths are rounded up so no label is clipped. Each label's
									// height is set from its measured size, which the next loop
									// uses for centring.
									widest = Math.Max(widest, (int)Math.Ceiling(size.Width));
									t3.bounds.Height = (int)size.Height;
								}
							}

							double xpos;
							if (this.axisNumber == AxisNumber.Y_Axis)
								xpos = this.startPoint.X - widest + this.LabelDx;
							else
								xpos = this.startPoint.X + this.LabelDx;

							for (int i = 0; i < majorLabels.Count; i++)
							{
								if (majorLabels[i] != null)
								{
									Text t3 = (Text)majorLabels[i];
									// Every label gets the same width and is centred on its tick
									// by moving up half its height.
									t3.bounds = new Rectangle((int)xpos, t3.bounds.Y - t3.bounds.Height / 2, (int)widest, t3.bounds.Height);
								}
							}
						}

						if (scene != this.ChartCore.ScrollScene)
							scene.AddRange((Text[])majorLabels.ToArray(typeof(Text)));
					}
				}
			}

			int scrollbarSpanSize;
			// A scroll-scale strip reserves span only when one is visible or when drawing into the
			// scroll scene itself.
			if (axisApp.ScrollScale.Visible || scene == this.ChartCore.ScrollScene)
				scrollbarSpanSize = GetScrollbarSpan(axisApp);
			else
				scrollbarSpanSize = 0;
			// Label collisions and layout are settled after all ticks have added their
			// AxisLabelInfo entries.
			ApplyLayoutBehaviors(GetLabelBounds(scrollbarSpanSize), axisApp, info, null);
		}

		/// <summary>
		/// Draws one horizontal-axis step: a minor tick, a major tick, a minor and a major
		/// gridline, and the major label. Each part is gated by its drawingStyle flag.
		/// </summary>
		private void DrawTickHorizontal(int itemNum, SceneGraph scene, Point p_i_min, Point p_i_maj, double increment_major, double increment_minor, PrimitiveCollection majorLabels, AxisLabelInfoCollection itemLabels)
		{
			// Minor ticks are checked against the data maximum, not the window end, so the last
			// half-step past _Maximum is dropped.
			if ((this.drawingStyle & DrawingStyles.MinorTickmarks) > 0 && increment_minor <= this._Maximum)
			{
				Point p_i_min_start = new Point(p_i_min.X, p_i_min.Y - minorTickWidth);
				Point p_i_min_end   = new Point(p_i_min.X, p_i_min.Y + minorTickWidth);
				Line tickMinor = new Line( p_i_min_start, p_i_min_end );
				tickMinor.Path = this.Path;
				scene.Add( tickMinor );
			}

			// Tick marks run vertically, majorTickWidth pixels each side of the axis point.
			if ((this.drawingStyle & DrawingStyles.MajorTickmarks) > 0)
			{
				Point p_i_maj_start = new Point(p_i_maj.X, p_i_maj.Y - majorTickWidth);
				Point p_i_maj_end   = new Point(p_i_maj.X, p_i_maj.Y + majorTickWidth);
				Line tickMajor = new Line( p_i_maj_start, p_i_maj_end );
				tickMajor.Path = this.Path;
				scene.Add( tickMajor );
			}

			// Radar charts get no gridlines from this method. A minor gridline also needs its
			// value inside the window.
			if ((this.drawingStyle & DrawingStyles.MinorGridlines) > 0 &&
				this.ItemVisible(increment_minor) &&
				this.Core.ChartType != ChartType.RadarChart)
			{
				Point p_i_minor_start = new Point(p_i_min.X, this.span_1);
				Point p_i_minor_end   = new Point(p_i_min.X, this.span_2);
				Line gridlineMinor = new Line(p_i_minor_start, p_i_minor_end);
				gridlineMinor.lineStyle	  = this.minorGridLineStyle;
				Color c=this.minorGridLineColor;
				gridlineMinor.PE.Stroke = c;
				gridlineMinor.PE.StrokeOpacity=c.A;
				gridlineMinor.PE.StrokeWidth = this.minorGridLineThickness;
				gridlineMinor.Path = this.Path;
				scene.Add( gridlineMinor );
			}

			if ((this.drawingStyle & DrawingStyles.MajorGridlines) > 0 &&
				this.ItemVisible(increment_major) &&
				this.Core.ChartType != ChartType.RadarChart)
			{
				// no gridline on top of the axis line itself
				if (p_i_maj.X != this.startPoint.X)
				{
					Point p_i_major_start = new Point(p_i_maj.X, this.span_1);
					Point p_i_major_end   = new Point(p_i_maj.X, this.span_2);
					scene.Add(this.GetGridline(p_i_major_start, p_i_major_end, true));
				}
			}

			// Labels are produced by loading values into the shared Environment and then expanding
			// itemLabelFormat. The keys must be set before replaceKeywords runs on each tick.
			if ((this.drawingStyle & DrawingStyles.MajorLabels) > 0)
			{
				// Supplies the DATA_VALUE placeholder with this tick's value.
				this.ChartCore.Environment["DATA_VALUE"] = increment_major;

				// An explicit labelArray overrides data labels for the first labelArray.Length
				// ticks. Later ticks fall back to the axis type.
				if (labelArray != null && labelArray.Length > itemNum)
				{
					this.ChartCore.Environment["ITEM_LABEL"] = labelArray[ itemNum ];
				}
				else
				{
					// Item axes label tick n with row or column n. Numeric axes clear ITEM_LABEL,
					// so a stale label from an earlier tick cannot leak in.
					switch (this.AxisType)
					{
						case LinearAxisType.ItemRowLabeling:
							this.ChartCore.Environment["ITEM_LABEL"] = this.data.GetRowLabel( itemNum );
							break;
						case LinearAxisType.ItemColumnLabeling:
							this.ChartCore.Environment["ITEM_LABEL"] = this.data.GetColumnLabel( itemNum );
							break;
						default:
							this.ChartCore.Environment["ITEM_LABEL"] = null;
							break;
					}
				}

				// Tags the label as rendered on the axis for the formatter.
				this.ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Axis;

				// Only ticks inside the window get a label and a layout entry.
				if (this.ItemVisible(increment_major))
				{
					Text text = null;

					switch (this.axisNumber)
					{
						case AxisNumber.X_Axis:
							// The X-axis label sits LabelDy below the tick, pulled back by the
							// line thickness.
							text = new Text( new Point( (int)Map( increment_major ) + LabelDx, p_i_maj.Y + LabelDy - this.lineThickness ),
								LabelFormatter.replaceKeywords(this.Core.Environment, itemLabelFormat),
								this.MajorLabelStyle );
							break;
						case AxisNumber.Y_Axis:
						case AxisNumber.Y2_Axis:
							text = new Text( new Point( p_i_maj.X + LabelDx, (int)Map( increment_major ) + LabelDy ),
								LabelFormatter.replaceKeywords(this.Core.Environment, itemLabelFormat),
								this.MajorLabelStyle );
							break;
						case AxisNumber.Z_Axis:
							break;
						case AxisNumber.X2_Axis:
							// The X2 axis adds the line thickness instead, pushing the label away
							// from its line in the opposite direction.
							text = new Text( new Point( (int)Map( increment_major ) + LabelDx, p_i_maj.Y + LabelDy + this.lineThickness ),
								LabelFormatter.replaceKeywords(this.Core.Environment, itemLabelFormat),
								this.MajorLabelStyle );
							break;
					}

					text.Path = this.Path;
					majorLabels.Add( text );

					AxisLabelInfo axisLabelInfo = new AxisLabelInfo();
					axisLabelInfo.ValueToMap = increment_major;
					axisLabelInfo.TextPrimitive = text;

					// Only visible labels are handed to layout.
					if (ItemVisible(axisLabelInfo.ValueToMap))
						itemLabels.Add(axisLabelInfo);
				}
			}
		}

		/// <summary>
		/// Builds a gridline in the major style, colour and thickness. The stroke opacity is taken
		/// from the colour's alpha.
		/// </summary>
		private Line GetGridline(Point p1, Point p2, bool major)
		{
			Line gridlineMajor = new Line(p1, p2);
			gridlineMajor.lineStyle = this.majorGridLineStyle;
			gridlineMajor.PE.Stroke = this.majorGridLineColor;
			gridlineMajor.PE.StrokeOpacity = this.majorGridLineColor.A;
			gridlineMajor.PE.StrokeWidth = this.majorGridLineThickness;
			gridlineMajor.Path = this.Path;
			return gridlineMajor;
		}

		/// <summary>
		/// Vertical-axis counterpart of DrawTickHorizontal. The ticks run horizontally, and the
		/// gridlines span span_1..span_2 across the plot.
		/// </summary>
		private void DrawTickVertical(int itemNum, SceneGraph scene, Point p_i_min, Point p_i_maj, double increment_major, double increment_minor, PrimitiveCollection majorLabels, AxisLabelInfoCollection itemLabels)
		{
			if ((this.drawingStyle & DrawingStyles.MinorTickmarks) > 0 && increment_minor <= this._Maximum)
			{
				Point p_i_min_start = new Point(p_i_min.X - minorTickWidth, p_i_min.Y);
				Point p_i_min_end   = new Point(p_i_min.X + minorTickWidth, p_i_min.Y);
				Line tickMinor = new Line( p_i_min_start, p_i_min_end );
				tickMinor.Path = this.Path;
				scene.Add( tickMinor );
			}

			if ((this.drawingStyle & DrawingStyles.MajorTickmarks) > 0)
			{
				Point p_i_maj_start = new Point(p_i_maj.X - majorTickWidth, p_i_maj.Y);
				Point p_i_maj_end   = new Point(p_i_maj.X + majorTickWidth, p_i_maj.Y);
				Line tickMajor = new Line( p_i_maj_start, p_i_maj_end );
				tickMajor.Path = this.Path;
				scene.Add( tickMajor );
			}

			// Unlike the horizontal version, this has no radar-chart check.
			if ((this.drawingStyle & DrawingStyles.MinorGridlines) > 0 && this.ItemVisible(increment_minor))
			{
				Point p_i_minor_start = new Point(this.span_1, p_i_min.Y);
				Point p_i_minor_end   = new Point(this.span_2, p_i_min.Y);
				Line gridlineMinor = new Line(p_i_minor_start, p_i_minor_end);
				gridlineMinor.lineStyle	  = this.minorGridLineStyle;
				Color c=this.minorGridLineColor;
				gridlineMinor.PE.Stroke = c;
				gridlineMinor.PE.StrokeOpacity=c.A;
				gridlineMinor.PE.StrokeWidth = this.minorGridLineThickness;
				gridlineMinor.Path = this.Path;
				scene.Add( gridlineMinor );
			}

			// On screen, y grows downward, so a major gridline is drawn only when its pixel lies
			// between endPoint.Y (the top) and startPoint.Y (the bottom).
			bool insideAxis = p_i_maj.Y <= this.startPoint.Y && p_i_maj.Y >= this.endPoint.Y;

			if ((this.drawingStyle & DrawingStyles.MajorGridlines) > 0 && insideAxis)
			{
				Point p_i_major_start = new Point(this.span_1, p_i_maj.Y);
				Point p_i_major_end   = new Point(this.span_2, p_i_maj.Y);
				scene.Add(this.GetGridline(p_i_major_start, p_i_major_end, true));
			}

			if ((this.drawingStyle & DrawingStyles.MajorLabels) > 0)
			{
				// Same Environment protocol as DrawTickHorizontal, which must be set before the
				// label text is expanded.
				this.ChartCore.Environment["DATA_VALUE"] = increment_major;

				if (labelArray != null && labelArray.Length > itemNum)
				{
					this.ChartCore.Environment["ITEM_LABEL"] = labelArray[ itemNum ];
				}
				else
				{
					switch (this.AxisType)
					{
						case LinearAxisType.ItemRowLabeling:
							this.ChartCore.Environment["ITEM_LABEL"] = this.data.GetRowLabel( itemNum );
							break;
						case LinearAxisType.ItemColumnLabeling:
							// Column labels are looked up by the rounded tick value here, not by
							// the tick counter used for rows.
							this.ChartCore.Environment["ITEM_LABEL"] = this.data.GetColumnLabel( (int)Math.Round(increment_major) );
							break;
						default:
							this.ChartCore.Environment["ITEM_LABEL"] = null;
							break;
					}
				}

				this.ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Axis;

				// tolerate rounding errors at the window edges
				double tolerance = Math.Abs(this.m_WindowMaximum - this.m_WindowMinimum) / 1e15;

				// The window test allows a tolerance of one part in 10^15 of the window width.
				// With a window of 0..1, a tick computed as 1.0000000000000002 still gets its
				// label.
				if (this.m_WindowMinimum - tolerance <= increment_major && this.m_WindowMaximum + tolerance >= increment_major)
				{
					Text text = null;

					switch (this.axisNumber)
					{
						case AxisNumber.X_Axis:
						case AxisNumber.X2_Axis:
							text = new Text( new Point( (int)Map( increment_major ) + LabelDx, p_i_maj.Y + LabelDy ),
								LabelFormatter.replaceKeywords(this.Core.Environment, itemLabelFormat),
								this.MajorLabelStyle );
							break;
						case AxisNumber.Y_Axis:
						case AxisNumber.Y2_Axis:
							text = new Text( new Point( p_i_maj.X + LabelDx, (int)Map( increment_major ) + LabelDy ),
								LabelFormatter.replaceKeywords(this.Core.Environment, itemLabelFormat),
								this.MajorLabelStyle );
							break;
						case AxisNumber.Z_Axis:
							break;
					}

					text.Path = this.Path;
					majorLabels.Add( text );

					AxisLabelInfo axisLabelInfo = new AxisLabelInfo();
					axisLabelInfo.ValueToMap = increment_major;
					axisLabelInfo.TextPrimitive = text;
					// Every label created here is passed to layout, since it already passed the
					// window test.
					itemLabels.Add(axisLabelInfo);
				}
			}
		}
		#endregion FillSceneGraphNonStacked

		#region FillSceneGraphStacked
		/// <summary>
		/// <item name="Description">Generate a scene graph representing the rult and the ruler Ticks.</item>
		/// <item name="RelatedTo">FillSceneGraph</item>
		/// <item name="RelatedTo">FillSceneGraphLog</item>
		/// </summary>
		/// <remarks>
		/// <para>
		/// Gridlines are generated in the SceneGraph according to the Ruler's DrawingStyle.<br/>
		/// </para>
		/// </remarks>
		/// <param name="scene">Current SceneGraph layer.</param>
		public void FillSceneGraphStacked(SceneGraph scene)
		{
			// Complete stacking shows percentages, so the range is forced: −100..100 for mixed
			// signs, 0..100 when nothing is negative, and −100..0 otherwise. Example: data max 0
			// and min −5 take the last case.
			if ( this.stackStyle == StackStyle.Complete )
			{
				// Minimum is set before Maximum, and each set rebuilds the window, so the first
				// rebuild briefly pairs the new minimum with the old maximum.
				if( this.data.GetDataMax( ) > 0 && this.data.GetDataMin( ) < 0 )
				{
					this.Minimum   = -100;

					this.Maximum = 100;
				}
				else if( this.data.GetDataMax( ) >= 0 && this.data.GetDataMin( ) >= 0 )
				{
					this.Minimum   = 0;

					this.Maximum = 100;
				}
				else
				{
					this.Minimum   = -100;

					this.Maximum = 0;
				}
			}

			// This null check comes after the percentage range has already been applied.
			AxisAppearance axisApp = this.GetAppearance() as AxisAppearance;
			if( axisApp == null )
				return;

			AxisLabelInfoCollection info = new AxisLabelInfoCollection( );

			// As in the non-stacked path, a degenerate step returns before layout.
			if( ( this.drawingStyle & DrawingStyles.ItemLabels ) > 0 )
			{
				double increment = this.GetDataIncrement();
				if ( (increment < 1.0E-323) )
					return;

				// Zero-aligned grids shift ticks onto zero when the range straddles it. Example:
				// min −25 and step 10 give j = 5.
				double j = 0.0;
				if (this.ChartCore.GetGridLayer() is TwoDGridLayer && ((TwoDGridLayer)this.ChartCore.GetGridLayer()).zeroAlign)
				{
					if (AxisType == LinearAxisType.NumericData && this._Minimum * this._Maximum < 0)
					{
						j = System.Math.Abs(this._Minimum) % increment;
					}
				}
				// Here increment_begin drives the major ticks, major gridlines and labels.
				double increment_begin = (double)this.WindowMinimum + j;
				// increment_major runs half a step ahead and drives only the minor ticks and minor
				// gridlines.
				double increment_major = increment_begin + increment / 2;

                // Lets the loop reach a quarter step past the window end to absorb rounding drift.
                double minimumedge = System.Math.Abs(increment / 4.0);

				int n = 0;

				// Vertical axes drawn into the scroll scene with continuous scrolling get no
				// labels. Their ticks and gridlines are still drawn.
				bool retainItemLabel = 
					(this.drawingStyle & DrawingStyles.Vertical) > 0
					&&
					this.ChartCore.ScrollType == ScrollType.Continuous
					&&
					this.ChartCore.ScrollScene == scene;

				AxisNumber axisNumber;
				// WindowMaximum is re-read on each pass. Nothing in the loop changes it.
				while(
					increment_begin < Convert.ToDouble(this.WindowMaximum) + minimumedge
				  )
				{
					int start = (int)this.Map( increment_begin );
					int end   = (int)this.Map( increment_major );

					Point p_i_min, p_i_maj;
					axisNumber = this.AxisNumber;

					// X-axis points are lifted by axisSpan, X2-axis points stay on startPoint.Y,
					// and every other axis draws vertically at startPoint.X.
					switch ( axisNumber ) 
					{
						case AxisNumber.X_Axis:
							p_i_min = new Point(end, this.startPoint.Y - this.axisSpan);
							p_i_maj = new Point(start, this.startPoint.Y - this.axisSpan);
							break;
						case AxisNumber.X2_Axis:
							p_i_min = new Point(end, this.startPoint.Y);
							p_i_maj = new Point(start, this.startPoint.Y);
							break;
						default:
							p_i_min = new Point(this.startPoint.X, end);
							p_i_maj = new Point(this.startPoint.X, start);
							break;
					}
						
					// The minor tick is checked against the data maximum at its half-step value.
					if ((this.drawingStyle & DrawingStyles.MinorTickmarks) > 0
						&& (increment_major <= this._Maximum))
					{
						Point p_i_min_start, p_i_min_end;

						switch ( axisNumber ) 
						{
							case AxisNumber.X_Axis:
							case AxisNumber.X2_Axis:
								p_i_min_start = new Point(p_i_min.X, p_i_min.Y - minorTickWidth);
								p_i_min_end   = new Point(p_i_min.X, p_i_min.Y + minorTickWidth);
								break;
							default:
								p_i_min_start = new Point(p_i_min.X - minorTickWidth, p_i_min.Y);
								p_i_min_end   = new Point(p_i_min.X + minorTickWidth, p_i_min.Y);
								break;
						}					

						Line tickMinor = new Line( p_i_min_start, p_i_min_end );
						tickMinor.Path = this.Path;
						scene.Add( tickMinor );
					}

					if ((this.drawingStyle & DrawingStyles.MajorTickmarks) > 0)
					{
						Point p_i_maj_start, p_i_maj_end;
						switch ( axisNumber ) 
						{
							case AxisNumber.X_Axis:
							case AxisNumber.X2_Axis:
								p_i_maj_start = new Point(p_i_maj.X, p_i_maj.Y - majorTickWidth);
								p_i_maj_end   = new Point(p_i_maj.X, p_i_maj.Y + majorTickWidth);
								break;
							default:
								p_i_maj_start = new Point(p_i_maj.X - majorTickWidth, p_i_maj.Y);
								p_i_maj_end   = new Point(p_i_maj.X + majorTickWidth, p_i_maj.Y);
								break;
						}	

						Line tickMajor = new Line( p_i_maj_start, p_i_maj_end );
						tickMajor.Path = this.Path;
						scene.Add( tickMajor );
					}

					// The minor gridline is checked against the window end instead.
					if ((this.drawingStyle & DrawingStyles.MinorGridlines) > 0
							&& (increment_major <= Convert.ToDouble(this.WindowMaximum)) )
					{
						Point p_i_minor_start, p_i_minor_end;

                            switch ( axisNumber ) 
                            {
                                case AxisNumber.X_Axis:
                                case AxisNumber.X2_Axis:
                                    p_i_minor_start = new Point(p_i_min.X, this.span_1);
                                    p_i_minor_end   = new Point(p_i_min.X, this.span_2);
                                    break;
                                default:
                                p_i_minor_start = new Point(this.span_1, p_i_min.Y);
                                p_i_minor_end   = new Point(this.span_2, p_i_min.Y);
                                break;
                        }
						Line gridlineMinor = new Line(p_i_minor_start, p_i_minor_end);
						gridlineMinor.lineStyle	  = this.minorGridLineStyle;
						Color c=this.minorGridLineColor;
						gridlineMinor.PE.Stroke = c;
						gridlineMinor.PE.StrokeOpacity=c.A;
						gridlineMinor.PE.StrokeWidth = this.minorGridLineThickness;
						gridlineMinor.Path = this.Path;
						scene.Add( gridlineMinor );
					}

					// Major gridlines stop once the tick passes the window end, even inside the
					// quarter-step allowance.
					if (
							(this.drawingStyle & DrawingStyles.MajorGridlines) > 0 
							&&
							increment_begin <= Convert.ToDouble(this.WindowMaximum) 
						)
					{
						Point p_i_major_start, p_i_major_end;
						if (this.AxisNumber == AxisNumber.X_Axis ||
								this.AxisNumber == AxisNumber.X2_Axis )
						{
							p_i_major_start = new Point( p_i_maj.X, this.span_1 );
							p_i_major_end   = new Point( p_i_maj.X, this.span_2 );
							

							#region Adjust Gridline
						
							// For X axes on a 2-D grid with a Y axis, the gridline runs between
							// that Y axis's line endpoints instead of span_1..span_2.
							if (this.ChartCore.GetGridLayer() is TwoDGridLayer)
							{
								TwoDGridLayer gridLayer = this.ChartCore.GetGridLayer() as TwoDGridLayer;

								if (gridLayer.Y != null)
								{
									p_i_major_start = new Point(p_i_maj.X, gridLayer.Y.axisLineEnd.Y);
									p_i_major_end   = new Point(p_i_maj.X, gridLayer.Y.axisLineStart.Y);
								}
							}
							#endregion Adjust Gridline

						}
						else 
						{
							p_i_major_start = new Point( this.span_1, p_i_maj.Y );
							p_i_major_end   = new Point( this.span_2, p_i_maj.Y );
						}

						Line gridlineMajor = new Line(p_i_major_start, p_i_major_end);
						gridlineMajor.lineStyle	  = this.majorGridLineStyle;
						Color c=this.majorGridLineColor;
						gridlineMajor.PE.Stroke = c;
						gridlineMajor.PE.StrokeOpacity=c.A;
						gridlineMajor.PE.StrokeWidth = this.majorGridLineThickness;
						gridlineMajor.Path = this.Path;
						scene.Add( gridlineMajor );
					}

					// Labels are skipped entirely when retainItemLabel is set.
					if (
						!retainItemLabel
						&&
						(this.drawingStyle & DrawingStyles.MajorLabels) > 0
						)
                    {

						this.ChartCore.Environment["DATA_VALUE"] = increment_begin;

						// labelArray overrides by tick count. Otherwise item axes use row or
						// column n, and numeric axes leave ITEM_LABEL unchanged.
						if (labelArray != null && labelArray.Length > n)
						{
							this.ChartCore.Environment["ITEM_LABEL"] = labelArray[ n ];
						}
						else 
						{
							if (this.AxisType == LinearAxisType.ItemRowLabeling)
							{
								this.ChartCore.Environment["ITEM_LABEL"] = this.data.GetRowLabel( n ) ;
							}
						    else if (this.AxisType == LinearAxisType.ItemColumnLabeling)
							{
								this.ChartCore.Environment["ITEM_LABEL"] = this.data.GetColumnLabel( n );
							}
						}

						this.ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Axis;

						// Starts from the inclusive window test on the tick value.
						bool visible = this.ItemVisible( increment_begin );
								
						AxisNumber axisNum = this.AxisNumber;

                        // For X axes the test is widened with a MathFunctions.BetweenOrEqualTo
                        // check of the tick's pixel X against MapMinimum and MapMaximum, so a
                        // label whose value fails the window test can still be drawn when its
                        // position lies on the axis.
                        if (axisNum == AxisNumber.X_Axis || axisNum == AxisNumber.X2_Axis)
						{
							visible |= MathFunctions.BetweenOrEqualTo( this.MapMinimum, this.MapMaximum, p_i_maj.X );
						}

						if( visible )
						{
							    Text text = null;

								switch ( axisNum ) 
								{
									case AxisNumber.X_Axis:
									case AxisNumber.X2_Axis:
										text = new Text( new Point( (int)Map( increment_begin ) + LabelDx, p_i_maj.Y + LabelDy ),
											LabelFormatter.replaceKeywords(this.ChartCore.Environment,itemLabelFormat),
											this.MajorLabelStyle );
										// Rotated X-axis labels are centred vertically on their
										// anchor.
										if (MajorLabelStyle.Orientation != TextOrientation.Horizontal)
										{
											text.labelStyle.VerticalAlign = StringAlignment.Center;
										}
										break;
									default:
										text = new Text( new Point( p_i_maj.X + LabelDx, (int)Map( increment_begin ) + LabelDy ),
											LabelFormatter.replaceKeywords(this.ChartCore.Environment,itemLabelFormat),
											this.MajorLabelStyle );
										break;
								}			


								text.Path = this.Path;
								// Stacked labels go straight into the scene with no
								// composite-chart alignment pass, unlike the non-stacked path.
								scene.Add( text );

								AxisLabelInfo axisLabelInfo = new AxisLabelInfo();
								axisLabelInfo.ValueToMap = increment_begin;
								axisLabelInfo.TextPrimitive = text;

								// Only add labels that are visible.
								if (visible)
									info.Add(axisLabelInfo);
							}
						}
					// Both counters advance one full step, so the half-step offset between them
					// holds throughout.
					increment_begin = increment_begin + increment;
					increment_major = increment_major + increment;
					n++;
				}
			}
			// Same scrollbar reservation and layout call as the non-stacked path, using the labels
			// collected in info.
			int scrollbarSpanSize;
			if (axisApp.ScrollScale.Visible || scene == this.ChartCore.ScrollScene)
				scrollbarSpanSize = GetScrollbarSpan(axisApp);
			else
				scrollbarSpanSize = 0;
			ApplyLayoutBehaviors(GetLabelBounds(scrollbarSpanSize), axisApp, info, null);
		}
		#endregion FillSceneGraphStacked

		#region ValidateDataForChart
		/// <summary>
		/// Internal method. Has the axis verify that its data is valid.
		/// </summary>
		protected override void ValidateDataForChart()
		{
			// Base validation runs first. The log-range check then applies only to custom ranges
			// on logarithmic axes.
			base.ValidateDataForChart ();

            // Validate the range of a logarithmic axis when the range type is custom.
            AxisAppearance aa = this.GetAppearance() as AxisAppearance;
            // Automatic ranges are not validated here.
            if ( null != aa && NumericAxisType.Logarithmic == aa.NumericAxisType && AxisRangeType.Custom == aa.RangeType )
                aa.validateRangeForLog();
		}

		#endregion
		/// <summary>
		/// Draws major ticks once per step of `increment` exponents and minor ticks between them,
		/// for a log ruler. All labels are collected and added to the scene in one batch.
		/// </summary>
		public void FillSceneGraphLog(SceneGraph scene, AxisAppearance axisApp)
		{


			// Logs of zero or negatives are undefined, so such a range draws nothing and also
			// skips ApplyLayoutBehaviors.
			if ((double)this.Maximum<=0 || (double)this.Minimum <=0)// for negative case, we will return.
				return;

			// Hard caps on work. The major loop runs at most 9999 times, and the minor budget is
			// shared across every cycle in this call, not reset per cycle.
			int maxLines = 10000;
			int minorlines = 1000;


			string majorformat="";
			string minorformat="";

			Match m;
			// A template may carry separate parts as atmajor(...) and atminor(...). The lazy match
			// stops at the first closing parenthesis, so "atmajor(<DATA_VALUE:0>)" yields
			// "<DATA_VALUE:0>".
			m = Regex.Match(itemLabelFormat, @"atmajor\((.+?)\)");
			if (m.Success)
			{
				majorformat = m.Groups[1].Value;
			}
			m = Regex.Match(itemLabelFormat, @"atminor\((.+?)\)");
			if (m.Success)
			{
				minorformat = m.Groups[1].Value;
			}
			// A template with neither marker is used whole for major labels, and minor labels get
			// an empty format.
			if (! Regex.Match(itemLabelFormat, @"atmajor\((.+?)\)").Success &&
				! Regex.Match(itemLabelFormat, @"atminor\((.+?)\)").Success)
			{
				majorformat = itemLabelFormat;
			}
			// Both formats are trimmed before being passed to MajorLineAt and MinorLineAt.
			minorformat = minorformat.Trim();
			majorformat = majorformat.Trim();


			double axis_LogBase = axisApp.LogBase;
			// The axis's LogBase is overwritten from the appearance on each pass, so logmap uses
			// the same base as these ticks.
			double logbase =(this.LogBase = axis_LogBase);

			// Only a negative base throws, and it does so before any logarithm is taken. Zero and
			// one pass through.
			if (logbase < 0)
				throw new Exception("invalid ticks_per_cycle");

			// These local exponents span the data range. They are clamped to double.Epsilon so a
			// zero bound cannot produce −infinity, and only the tick-step calculations use them.
			double exponent_min = Math.Log( Math.Max( this._Minimum, double.Epsilon ), LogBase );
			double exponent_max = Math.Log( Math.Max( this._Maximum, double.Epsilon ), LogBase );
			double exponent_range = exponent_max - exponent_min;

			double windowmin_value = (double)this.WindowMinimum;
			double windowmax_value = (double)this.WindowMaximum;

			// Window edges are forced positive for the same reason, and the end is nudged just
			// above the start when it is not positive.
			if (windowmin_value <= 0)
				windowmin_value = double.Epsilon;
			if (windowmax_value <= 0)
				windowmax_value = windowmin_value+LogBase*double.Epsilon;

			// Set before the tick loop, since logmap and logmapInverse read Exponent_min to place
			// every tick.
			this.Exponent_min = Math.Log( windowmin_value, LogBase );
			this.Exponent_max = Math.Log( windowmax_value, LogBase );


			double ref_value = windowmin_value;
			/***********************
			 * GENERATE MAIN TICKS
			 ***********************/
			double increment = 100;

			// The step is in exponent units. DataInterval uses TickmarkInterval directly,
			// Percentage takes that percent of the exponent span, and Smart takes one tenth of it.
			// Any other style keeps the default of 100.
			AxisTickStyle tickStyle = axisApp.TickmarkStyle;

			switch(tickStyle)
			{
				case AxisTickStyle.DataInterval: 
				{
					increment = axisApp.TickmarkInterval;
				} break;
				case AxisTickStyle.Percentage: 
				{
					increment = exponent_range * axisApp.TickmarkPercentage / 100;
				}break;
				case AxisTickStyle.Smart: 
				{
					increment = exponent_range / 10;
					
				} break;
			}

			// Majors start at the data minimum, not the window start. Steps below the window are
			// computed but not drawn, because of the window test further down.
			ref_value = this._Minimum;

			// Each major is the previous one times this factor. Example: base 10 with a step of 1
			// gives 10, so majors fall at 1, 10, 100, and so on.
			double multiplier     = Math.Pow(logbase, increment);

			PrimitiveCollection minorLabels = new PrimitiveCollection();
			AxisLabelInfoCollection axisLabelInfoCollection = new AxisLabelInfoCollection();

			// A zero or negative step would give a factor of 1 or less, so ref_value would never
			// climb past the window. Such steps draw no ticks at all.
			if (increment > 0)
			{
				// Stops past the window end or when the line cap runs out.
				while (ref_value <= windowmax_value && --maxLines > 0) // ref_value changing within the loop.
				{
					#region Major Ticks Start
					this.ChartCore.Environment["LOG_BASE"] = logbase;
					this.ChartCore.Environment["DATA_VALUE"] = ref_value;
					this.ChartCore.Environment["LOG_VALUE"] = Math.Log(ref_value, logbase);

					this.ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Axis;
					// Only majors inside the window are drawn. The label-info entry below is still
					// added for every step.
					if ((double)this.WindowMaximum >= ref_value && ref_value >= (double)this.WindowMinimum)
						MajorLineAt(minorLabels, ref_value, minorformat, majorformat);

					// TextPrimitive takes whatever primitive was added last, if any. That may come
					// from an earlier step when this major produced none.
					AxisLabelInfo axisLabelInfo = new AxisLabelInfo();				
					axisLabelInfo.ValueToMap = ref_value;

					if (minorLabels.Count>0)
						axisLabelInfo.TextPrimitive = minorLabels[ minorLabels.Count-1] as Text;				

					axisLabelInfoCollection.Add(axisLabelInfo);
					#endregion Major Ticks End
											
					// generate minor ticks on the fly...
					double nextref_value  = ref_value * multiplier;
									

					// Minor spacing is one base-th of the next major. Example: base 10 from 10 to
					// 100 gives a spacing of 10, with minors starting at 20.
					double task = nextref_value / logbase;
					double tempvar=0;
					double ref_value_new = ref_value + task;

					// The outer loop needs room for at least one more spacing before the next
					// major. After the inner run passes nextref_value, it ends.
					while((ref_value_new+task)<=nextref_value)
					{
						if(task>0)
						{
							// tempvar widens the bound by 1 percent of the current value when the
							// next value lies within 1 percent of nextref_value. In the example
							// this lets 100 through, so minors run 20, 30, … 100.
							while (((ref_value_new - tempvar) <= nextref_value) && (--minorlines) > 0)
							{
								#region Minor Ticks Start
								this.ChartCore.Environment["LOG_BASE"] = logbase;
								this.ChartCore.Environment["DATA_VALUE"] = ref_value_new;
								this.ChartCore.Environment["LOG_VALUE"] = Math.Log(ref_value_new, logbase);
								this.ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Axis;

								MinorLineAt(minorLabels, ref_value_new, minorformat, majorformat);
								ref_value_new = ref_value_new + task;

								// The tolerance is recomputed after each step and reset to zero
								// when the next value is not close to nextref_value.
								tempvar = Math.Abs(nextref_value - ref_value_new);
								if (tempvar < (ref_value_new * 0.01))
								{
									tempvar = ref_value_new*0.01;
								}
								else 
								{
									tempvar = 0;
								}

								#endregion Minor Ticks End
							}
						}

						// Once the shared minor budget is spent, minor generation stops for this
						// and every later cycle.
						if (minorlines <= 0)
							break;
					}

					// Moves to the next major. Multiplying rather than adding keeps majors evenly
					// spaced in exponent space.
					ref_value = nextref_value;
				}
			}
			// Composite charts align log labels. longest collects the widest label width and
			// shortest collects the tallest label height.
			if (this.ChartCore.ChartType == ChartType.Composite)
			{
				double longest  = double.MinValue;
				double shortest = double.MinValue;
				int cnt = minorLabels.Count;
				for (int j=0; j<cnt; j++)
				{
					if (minorLabels[j]!=null && minorLabels[j] is Text)
					{
						Text t3 = (Text)minorLabels[j];
						SizeF size = Platform.GetLabelSizePixels( t3.GetTextString(), t3.labelStyle );
						longest  = Math.Max( longest, (int)size.Width );
						shortest = Math.Max( shortest, (int)size.Height );
					}
				}

				double xpos = Double.NaN;
				double ypos = Double.NaN;
				// The Y axis right-aligns labels against the axis. The X axis gets a shared y
				// depending on orientation and alignment, and every other axis leaves both NaN, so
				// its labels keep their own positions.
				if (axisNumber == AxisNumber.Y_Axis)
				{
					xpos = startPoint.X - longest + LabelDx;
				}
				else 
					switch(axisNumber)
					{
						case AxisNumber.X_Axis:
							switch(this.MajorLabelStyle.Orientation)
							{
								case TextOrientation.VerticalLeftFacing:
								case TextOrientation.VerticalRightFacing:
									if (MajorLabelStyle.HorizontalAlign == StringAlignment.Near)
									{
										ypos = startPoint.Y + LabelDy + this.lineThickness + 1;
									}
									else 
										ypos = startPoint.Y + shortest + LabelDy;
									break;
								default:
									ypos = startPoint.Y + shortest + LabelDy;
									break;
							}
							
							break;
					}					

				// now correct for scrollbar
				for (int j=0; j<cnt; j++)
				{
					if (minorLabels[j] != null && minorLabels[j] is Text)
					{
						Text t3 = (Text)minorLabels[j];

						int finalxpos;
						int finalypos;
						// A NaN coordinate means that direction was not aligned, so the label's
						// own bounds are kept.
						if (Double.IsNaN(xpos))
							finalxpos = t3.bounds.X;
						else
							finalxpos = (int)xpos;
						if (Double.IsNaN(ypos))
							finalypos = t3.bounds.Y;
						else
							finalypos = (int)ypos;

						t3.bounds = new Rectangle(finalxpos, finalypos, t3.bounds.Width, t3.bounds.Height);
					}
				}
			}
			// All collected primitives are added in one batch, including into the scroll scene,
			// unlike the non-stacked path.
			scene.AddRange((Primitive[])minorLabels.ToArray(typeof(Primitive)));

			int scrollbarSpanSize;
			if (axisApp.ScrollScale.Visible || scene == this.ChartCore.ScrollScene)
				scrollbarSpanSize = GetScrollbarSpan(axisApp);
			else
				scrollbarSpanSize = 0;
			// Layout uses the entry list built for every major step, including steps outside the
			// window.
			ApplyLayoutBehaviors(GetLabelBounds(scrollbarSpanSize), axisApp, axisLabelInfoCollection, null);
		}

		#region cc_cvc
		/// <summary>
		/// Indicates if the numeric axis is integral Type i.e no decimals.
		/// </summary>
		public bool Integral
		{
			get
			{
				return this.integral;
			}
			set
			{
				this.integral = value;
			}
		}
		#endregion cc_cvc

		#region CalculateIntegral
		/// <summary>
		/// Returns an integer exponent for x in logBase. x = 1 and the bases 0 and 1 short-circuit
		/// to 0.
		/// </summary>
		private int CalculateIntegral(double logBase,double x)
		{
			// A value of exactly 1 has exponent 0 in any base.
			if(x==1)
				return 0;
			if(logBase==1)
				return 0;
			if(logBase==0)
				return 0;
			int ret=0;
			// Below 1, the exponent drops until base^ret is no longer above x, giving the largest
			// ret with base^ret ≤ x. Example: base 10 and x = 0.05 give −2. Above 1, it rises to
			// the smallest ret with base^ret ≥ x. Example: x = 250 gives 3.
			if(x<1){
				while(x<Math.Pow(logBase,ret))
					ret--;
			}
			else
			{
				while(x>Math.Pow(logBase,ret))
					ret++;
			}
			return ret;
		}
		#endregion
		#endregion FillSceneGraph

		/// <summary>
		/// Backing field for NormalDistribution, which Map and the Smart tick branch read.
		/// </summary>
		private bool _NormalDistribution;
		/// <summary>
		/// Written by the WindowInterval setter and the interval helpers. Only the WindowInterval
		/// setter caps it to the window width.
		/// </summary>
		private double m_WindowInterval = 0.0d;
		/// <summary>
		/// The visible window's lower edge in data units. It is kept in step with m_Scale and
		/// m_Scroll by CorrectWindowMinMax and CorrectScrollScale.
		/// </summary>
		private double m_WindowMinimum = 0.0d;
		/// <summary>
		/// The visible window's upper edge, maintained together with m_WindowMinimum.
		/// </summary>
		private double m_WindowMaximum = 0.0d;
		/// <summary>
		/// Lower end of the data range. Setting it through Minimum may divide it by LogBase on log
		/// axes.
		/// </summary>
		private double _Minimum = 0.0d;
		/// <summary>
		/// Upper end of the data range. Together with _Minimum it forms TotalRange.
		/// </summary>
		private double _Maximum;

		/// <summary>
		/// Backing field for AxisType, set by the constructor.
		/// </summary>
		private LinearAxisType _AxisType;
		/// <summary>
		/// Holds the probability chart appearance fetched at the start of each non-stacked pass.
		/// </summary>
		private ProbabilityChartAppearance pc;
	}
}
