#region Using directives

using System;
using System.Runtime.InteropServices;

using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Data.Series;
#endregion // Using directives

namespace Infragistics.UltraChart.Core
{
	#region LabelAxisBase (abstract)

	/// <summary>
	/// LabelAxisBase: manages the distant cousin of LabelAxis, HierarchicalAxis.  Has limited
	///  functionality compared to LabelAxis - doesn't do scale zoom.
	/// </summary>
	/// <remarks>
	/// Hierarchical axes can make full use of the scrolling and interval settings.
	/// Can not be zoomed via scale.
	/// </remarks>
	[ComVisible(true)]
	public abstract class LabelAxisBase: Axis
	{
		/// <summary>
		/// The interval between labels in the visible window.
		/// </summary>
		private double m_WindowInterval;

		/// <summary>
		/// The minimum value of the visible window.
		/// </summary>
		private double m_WindowMinimum;

		/// <summary>
		/// The maximum value of the visible window.
		/// </summary>
		private double m_WindowMaximum;

		/// <summary>
		/// The minimum value of the axis.
		/// </summary>
		private double _Minimum;

		/// <summary>
		/// The maximum value of the axis.
		/// </summary>
		private double _Maximum;

		/// <summary>
		/// Converts the specified value to a number; returns MapMinimum if it can't be converted.
		/// </summary>
		public override double NumericOf(object d_i)
		{
			double ret;
			
			try
			{
				ret = Convert.ToDouble(d_i);
			}
			catch
			{
				// Values that cannot be converted fall back to the map minimum, which is a screen
				// position rather than a data value.
				ret = MapMinimum;
			}

			return ret;
		}
		/// <summary>
		/// The InverseNumericOf method.
		/// </summary>
		/// <param name="d_i">Numeric value.</param>
		/// <returns>The numeric value itself.</returns>
		public override object InverseNumericOf(double d_i)
		{
			return d_i;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="component">Is the object that owns this layer.</param>
		/// <param name="core">Core chart component.</param>
		/// <param name="axisNumber">Axis number. Could be X, X2, Y, or Y2.</param>
		protected LabelAxisBase(IChartComponent component, ChartCore core, AxisNumber axisNumber)
			: base( component, core, axisNumber)
		{
		}
			
		#region Properties

		/// <summary>
		/// Minimum value of the axis.
		/// </summary>
		public override object Minimum
		{
			get
			{
				return _Minimum;
			}
			set
			{
				// Parsing goes through ToString, so the value must format to a string that
				// double.Parse reads under the current culture.
				this._Minimum = double.Parse(value.ToString());
				this.CorrectWindowMinMax();
			}
		}

		/// <summary>
		/// Maximum value of the axis.
		/// </summary>
		public override object Maximum
		{
			get
			{
				return _Maximum;
			}
			set
			{
				this._Maximum = double.Parse(value.ToString());
				this.CorrectWindowMinMax();
			}
		}


		/// <summary>
		/// Minimum value of the visible window.
		/// </summary>
		public override object WindowMinimum
		{
			get
			{
				return m_WindowMinimum;
			}
			set
			{
				m_WindowMinimum = double.Parse(value.ToString());

				CorrectScrollScale();
			}
		}

		/// <summary>
		/// Maximum value of the visible window.
		/// </summary>
		public override object WindowMaximum
		{
			get
			{
				return m_WindowMaximum;
			}
			set
			{
				m_WindowMaximum = double.Parse(value.ToString());

				CorrectScrollScale();
			}
		}

		/// <summary>
		/// Interval between labels in the visible window; never larger than the window range.
		/// </summary>
		public override object WindowInterval
		{
			get
			{
				return m_WindowInterval;
			}
			set
			{
				this.m_WindowInterval = double.Parse(value.ToString());
				// The interval is capped so that at least one interval fits in the window.
				if(m_WindowInterval > (double)WindowRange)
				{
					m_WindowInterval = (double)WindowRange;
				}
			}
		}

		private void CorrectScrollScale()
		{
			m_Scale = (double)WindowRange / (double)TotalRange;
			// The scroll is the window's offset as a fraction of the free travel. For example, an
			// axis of 0 to 100 with a window of 20 to 40 gives a scale of 0.2 and a scroll of
			// 20/80 = 0.25. When the window covers the whole axis the divisor is zero.
			double travel = (1 - m_Scale)*(double)TotalRange;
			m_Scroll = travel == 0 ? 0 : (m_WindowMinimum - _Minimum) / travel;
		}
				
		/// <summary>
		/// Recalculates the window minimum and maximum from the scroll and scale.
		/// </summary>
		protected override void CorrectWindowMinMax()
		{
			// This is the inverse of CorrectScrollScale. The minimum is placed at the scroll
			// fraction of the free travel, and the window width follows from the scale.
			m_WindowMinimum = this._Minimum + m_Scroll*(1-m_Scale)*(double)TotalRange;
			m_WindowMaximum = m_WindowMinimum + m_Scale*(double)TotalRange;
		}

		/// <summary>
		/// Sets the window interval so that the window holds the specified number of intervals.
		/// </summary>
		/// <param name="n">Number of intervals.</param>
		public override void IntervalCountWindow(int n)
		{
			// Zero gives infinity and a negative count gives a negative interval.
			m_WindowInterval = (double)WindowRange/n;
		}

		/// <summary>
		/// Sets the window interval so that the whole axis holds the specified number of intervals.
		/// </summary>
		/// <param name="n">Number of intervals.</param>
		public override void IntervalCountTotal(int n)
		{
			m_WindowInterval = (double)TotalRange/n;
		}

		/// <summary>
		/// Sets the window interval so that items of the specified width fit into the total width.
		/// </summary>
		/// <param name="totalWidth">Total width.</param>
		/// <param name="itemWidth">Width of an item.</param>
		public override void IntervalFit(double totalWidth, double itemWidth)
		{
			WindowInterval = (double)TotalRange*itemWidth/totalWidth;
		}

		/// <summary>
		/// Range of the visible window.
		/// </summary>
		public override object WindowRange
		{
			get
			{
				return m_WindowMaximum-m_WindowMinimum;
			}
		}

		/// <summary>
		/// Range of the whole axis.
		/// </summary>
		public override object TotalRange
		{
			get
			{
				return _Maximum-_Minimum;
			}
		}




		/// <summary>
		/// Window interval as a percentage of the window range.
		/// </summary>
		public override double IntervalPercentageWindow
		{
			get
			{
				return m_WindowInterval*100/(double)WindowRange;// double
			}
			set
			{
				m_WindowInterval = value*(double)WindowRange/100;// double
			}
		}

		/// <summary>
		/// Window interval as a percentage of the total range.
		/// </summary>
		public override double IntervalPercentageTotal
		{
			get
			{
				return m_WindowInterval*100/(double)TotalRange;	// double
			}
			set
			{
				m_WindowInterval = value*(double)TotalRange/100;// double
			}
		}


		#endregion // Properties
		#region PublicMethods

		/// <summary>
		/// Calculates the map position of the specified data value.
		/// </summary>
		/// <param name="d_i">Data value.</param>
		/// <returns>Map position.</returns>
		public override double Map(object d_i)
		{
			double ld_d_i = double.Parse(d_i.ToString());

			double ret= this.m_WindowMinimum;

			if (RulerType == NumericAxisType.Logarithmic)
				ret = logmap(ld_d_i);
			else
				ret = linear(ld_d_i);

			return ret;
		}

		private double linear(double d_i)
		{
			// A zero-width axis would divide by zero, so every value maps to the start of the
			// screen range.
			if (Minimum is Double && Maximum is Double && ((Math.Abs((double)Maximum - (double)Minimum) < 1e-323)))
				return MapMinimum;

			return MapMinimum+MapRange*(d_i-m_WindowMinimum)/(double)WindowRange;
		}

		private double logmap(double d_i)
		{
			// Zero has no logarithm, so it is given exponent 1. Negative values use their
			// magnitude, so -100 and 100 map to the same place.
			double dd_i  = d_i == 0 ? 1 : Math.Log(Math.Abs(d_i), LogBase);
			return MapMinimum+ MapRange * ((dd_i - Exponent_min)/Exponent_Range);
		}

		/// <summary>
		/// Calculates in view map position of the view value, 0-1.
		/// </summary>
		/// <param name="d_i">Data value.</param>
		/// <returns>Map position.</returns>
		public override object MapInverse(double d_i)
		{
			object ret;
			
			if (RulerType == NumericAxisType.Logarithmic)
				ret = logmapInverse(d_i);
			else
				ret = linearInverse(d_i);

			return ret;
		}

		/// <summary>
		/// Calculates the data value of a map position on a linear axis.
		/// </summary>
		/// <param name="m_i">Map position.</param>
		/// <returns>Data value.</returns>
		private double linearInverse(double m_i)
		{
			return m_WindowMinimum + (m_i-MapMinimum)*(double)WindowRange/MapRange;
		}

		/// <summary>
		/// Calculates the data value of a map position on a logarithmic axis.
		/// </summary>
		/// <param name="m_i">Map position.</param>
		/// <returns>Data value.</returns>
		private double logmapInverse(double m_i)
		{
			// This inverts logmap's linear step over exponents. A position at MapMinimum gives
			// LogBase raised to Exponent_min.
			return  System.Math.Pow(this.LogBase, ((m_i-MapMinimum)*Exponent_Range/MapRange)+Exponent_min);
		}
		#endregion // PublicMethods

		/// <summary>
		/// The ItemVisible method.
		/// </summary>
		/// <param name="d_i">Data value.</param>
		/// <returns>True if the value lies within the visible window.</returns>
		public override bool ItemVisible(object d_i)
		{
			double value = double.Parse(d_i.ToString());
			// Both window ends count as visible.
			if (((value >= this.m_WindowMinimum) && (value <= (m_WindowMaximum))))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}
	#endregion // LabelAxisBase (abstract)
}
