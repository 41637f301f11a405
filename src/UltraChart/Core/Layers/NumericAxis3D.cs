/*
 * Maps numeric data values to positions along an axis, showing only a window of the full data
 * range. The window is stored two ways: as bounds, and as inherited scale and scroll fractions.
 * Changing the data bounds rebuilds the window bounds from those fractions through
 * CorrectWindowMinMax. Changing a window bound recomputes the fractions through
 * CorrectScrollScale. Map and MapInverse convert between data values and positions, using either a
 * linear or a logarithmic scale depending on RulerType.
 */
using System;
using Infragistics.Shared;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	[System.Runtime.InteropServices.ComVisibleAttribute( true )]
	public class NumericAxis3D : Axis3D
	{

		// member variables which only take effect when in the window
		private double m_WindowInterval;

		// in numeric axis, window is the same as the scroll bar(off the chart)
		private double m_WindowMinimum;

		private double m_WindowMaximum;

		private LinearAxisType axisType;

		#region normal

		public override object Minimum
		{
			get
			{
				return dataMin;
			}
			set
			{
				// Parsing the string form accepts a boxed number or numeric text, and anything
				// else throws. The window is then rebuilt from the stored fractions, so it keeps
				// its relative size and position within the new range.
				dataMin = Double.Parse( value.ToString() );
				this.CorrectWindowMinMax();
			}
		}

		public override object Maximum
		{
			get
			{
				return dataMax;
			}
			set
			{
				dataMax = Double.Parse( value.ToString() );
				this.CorrectWindowMinMax();
			}
		}

		#endregion normal

		#region window

		public override object WindowMinimum
		{
			get
			{
				return m_WindowMinimum;
			}
			set
			{
				// A window bound works the other way round from the data setters: it updates scale
				// and scroll from the new bounds.
				m_WindowMinimum = Double.Parse( value.ToString() );
				this.CorrectScrollScale();
			}
		}

		public override object WindowMaximum
		{
			get
			{
				return m_WindowMaximum;
			}
			set
			{
				m_WindowMaximum = Double.Parse( value.ToString() );
				this.CorrectScrollScale();
			}
		}

		public override object WindowInterval
		{
			get
			{
				return m_WindowInterval;
			}
			set
			{
				m_WindowInterval = Double.Parse( value.ToString() );
				// The interval is clamped so it never exceeds the visible span.
				if ( m_WindowInterval > (double)this.WindowRange )
					m_WindowInterval = (double)this.WindowRange;
			}
		}

		public override object WindowRange
		{
			get
			{
				return m_WindowMaximum - m_WindowMinimum;
			}
		}

		public override object TotalRange
		{
			get
			{
				return dataMax - dataMin;
			}
		}

		public override double IntervalPercentageWindow
		{
			get
			{
				return ( m_WindowInterval * 100.0 / (double)this.WindowRange );
			}
			set
			{
				// This writes the field directly, so the clamp in WindowInterval does not apply.
				// Example: window 20..70 at 10 percent gives an interval of 5.
				m_WindowInterval = ( ( value * (double)this.WindowRange ) / 100.0 );
			}
		}

		public override double IntervalPercentageTotal
		{
			get
			{
				return ( m_WindowInterval * 100.0 / (double)this.TotalRange );
			}
			set
			{
				m_WindowInterval = ( ( value * (double)this.TotalRange ) / 100.0 );
			}
		}

		public override void IntervalCountWindow( int n )
		{
			// The division is done in double, so n of 0 yields infinity rather than throwing.
			m_WindowInterval = (double)this.WindowRange / n;
		}

		public override void IntervalCountTotal( int n )
		{
			m_WindowInterval = (double)this.TotalRange / n;
		}

		public override void IntervalFit( double totalWidth, double itemWidth )
		{
			// This goes through the property, so the clamp applies. Example: total range 100, item
			// width 10 and total width 200 give 5.
			this.WindowInterval = ( (double)this.TotalRange * itemWidth / totalWidth );
		}

		#endregion window

		#region corrections

		private void CorrectScrollScale()
		{
			m_Scale = (double)this.WindowRange / (double)this.TotalRange;
			// Scroll is the window's offset as a fraction of the free travel. Example: data
			// 0..100, window 20..70 gives scale 0.5 and scroll 20/50 = 0.4. A full window makes
			// scale 1 and gives a scroll of 0.
			m_Scroll = m_Scale == 1.0 ? 0.0 : ( m_WindowMinimum - dataMin ) / ( ( 1.0 - m_Scale ) * (double)this.TotalRange );
		}

		protected override void CorrectWindowMinMax()
		{
			// Example: scroll 0.4 and scale 0.5 with data changed to 0..200 give a window of
			// 40..140.
			m_WindowMinimum = dataMin + m_Scroll * ( 1.0 - m_Scale ) * (double)this.TotalRange;
			m_WindowMaximum = m_WindowMinimum + m_Scale * (double)this.TotalRange;
		}

		#endregion corrections

		#region map

		/// <summary>
		/// returns the position of a value on the axis
		/// </summary>
		public override double Map( object d_i )
		{
			double val = Double.Parse( d_i.ToString() );
			double xval = m_WindowMinimum;

			// Any ruler type other than Logarithmic is mapped linearly.
			if ( this.RulerType == NumericAxisType.Logarithmic )
			{
				xval = logmap(val);
			}
			else
			{
				xval = linear(val);
			}

			return xval;
		}

		private double linear( double d_i )
		{
			// Example: MapMinimum 0, MapRange 400, window 20..70 and value 45 give 400*25/50 =
			// 200.
			return ( MapMinimum + MapRange * ( d_i - m_WindowMinimum ) / (double)this.WindowRange );
		}

		private double logmap( double d_i )
		{
			double expo;
			// The magnitude is used, so -100 and 100 map to the same position. Zero is given an
			// exponent of 1.0 because its logarithm is undefined.
			if (d_i != 0)
				expo = Math.Log(Math.Abs(d_i), LogBase);
			else
				expo = 1.0;

			// The exponent is placed within the inherited exponent span. Example: base 10, value
			// 1000, Exponent_min 0, Exponent_Range 4 and MapRange 400 give 300.
			return( MapMinimum + MapRange * ( ( expo - Exponent_min ) / Exponent_Range ) );
		}

		#endregion map

		#region inverse

		public override object MapInverse( double d_i )
		{
			object ret;
			if ( this.RulerType == NumericAxisType.Logarithmic )
			{
				ret = this.logmapInverse( d_i );
			}
			else
			{
				ret = this.linearInverse( d_i );
			}

			return ret;
		}

		private double linearInverse( double m_i )
		{
			// This reverses linear. With the numbers above, position 200 gives 20 + 200*50/400 =
			// 45.
			return ( (double)m_WindowMinimum + ( (double)m_i - MapMinimum ) * (double)this.WindowRange / MapRange );
		}

		private double logmapInverse( double d_i )
		{
			double expo = Exponent_min + ( d_i - MapMinimum ) * Exponent_Range / MapRange;

			// The result is a power of the base, so it is positive for a positive base, and any
			// sign dropped by logmap is not restored.
			return Math.Pow( LogBase, expo );
		}

		#endregion inverse

		public override bool ItemVisible( object d_i )
		{
			double val = Double.Parse( d_i.ToString() );

			// Both window bounds count as visible.
			if ( val >= m_WindowMinimum && val <= m_WindowMaximum )
				return true;

			return false;
		}

        #region Constructor
		public NumericAxis3D( Infragistics.UltraChart.Resources.IChartComponent component, ChartCore core, AxisNumber axisNumber )
			: base( component, core, axisNumber )
		{
			this.axisType = LinearAxisType.NumericData;

			// Only the X axis gets the X label style; every other axis number gets the Y style.
			if ( this.axisNumber == AxisNumber.X_Axis )
				this.labelStyle = DefaultConstants.D_AxisXLabelStyle;
			else
				this.labelStyle = DefaultConstants.D_AxisYLabelStyle;

			if ( this.axisType == LinearAxisType.ItemRowLabeling || this.axisType == LinearAxisType.ItemColumnLabeling )
				this.itemLabelFormat = "<ITEM_LABEL>";
			else
				this.itemLabelFormat = "<DATA_VALUE:00.##>";
            
		}

        #endregion Constructor 


    }
}
