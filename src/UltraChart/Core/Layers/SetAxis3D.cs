/*
 * Maps values through a movable window on the data range dataMin..dataMax. The window and the data
 * range are linked by m_Scale, the window's fraction of the total range, and m_Scroll, the window
 * start's position within the leftover range. Setting a window bound recomputes scale and scroll;
 * setting a data bound keeps them and rebuilds the window. Map and MapInverse convert between
 * values and the MapMinimum..MapRange span.
 */
using System;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Core.Primitives;

namespace Infragistics.UltraChart.Core.Layers
{
	#region SetAxis3D
	[System.Runtime.InteropServices.ComVisible(true)]
	/// <summary>
	/// Set axis supports a sliding axis window on a table of data indexed by 
	/// discrete values.
	/// </summary>
	public class SetAxis3D : Axis3D
	{
		private double m_WindowInterval;
		
		//The current view on the data set.
		//These values should always be within such that
		//dataMin <= m_WindowMinimum < m_WindowMaximum <= dataMax
		private double m_WindowMinimum;
		private double m_WindowMaximum;
		internal SetLabelAxisType axisType;

		#region Properties

		/// <summary>
		/// Values pass through double.Parse of their string form, so input that is not numeric
		/// throws FormatException.
		/// </summary>
		public override object Minimum
		{
			get{return dataMin;}
			set
			{dataMin = double.Parse(value.ToString());
				CorrectWindowMinMax();}
		}

		public override object Maximum
		{
			get{return dataMax;}
			set
			{dataMax = double.Parse(value.ToString());
				CorrectWindowMinMax();}
		}
		
		public override object WindowMinimum
		{
			get
			{return m_WindowMinimum;}
			set
			{
				m_WindowMinimum=double.Parse(value.ToString());				
				CorrectScrollScale();
			}
		}

		public override object WindowMaximum
		{
			get{return m_WindowMaximum;}
			set
			{
				m_WindowMaximum=double.Parse(value.ToString());
				CorrectScrollScale();
			}
		}

		/// <summary>
		/// This setter clamps to the window range, but the percentage and count helpers below write
		/// m_WindowInterval without clamping.
		/// </summary>
		public override object WindowInterval
		{
			get{return m_WindowInterval;}
			set
			{
				m_WindowInterval=double.Parse(value.ToString());
				if (m_WindowInterval>(double)WindowRange){
					m_WindowInterval=(double)WindowRange;
				}
			}
		}

		public override object WindowRange
		{
			get{return m_WindowMaximum-m_WindowMinimum;}
		}

		public override object TotalRange
		{
			get{return dataMax-dataMin;}
		}
		
		#endregion Properties

		public SetAxis3D(IChartComponent component, ChartCore core, AxisNumber axisNumber, SetLabelAxisType AxisTypePara) : base(component, core, axisNumber)
		{
			axisType = AxisTypePara;
		}
  
		public override double IntervalPercentageWindow
		{
			get
			{
				// A zero window or total range makes these double divisions yield infinity or NaN
				// rather than throw.
				return m_WindowInterval*100.0/(double)WindowRange;
			}
			set
			{
				m_WindowInterval=value*(double)WindowRange/100.0;
			}
		}

		public override double IntervalPercentageTotal
		{
			get
			{
				return m_WindowInterval*100.0/(double)TotalRange;
			}
			set
			{
				m_WindowInterval=value*(double)TotalRange/100.0;
			}
		}

		public override void IntervalCountWindow(int n)
		{
			m_WindowInterval=(double)WindowRange/n;
		}

		public override void IntervalCountTotal(int n)
		{
			m_WindowInterval=(double)TotalRange/n;
		}
		
		/// <summary>
		/// Example: total range 100, itemWidth 20, totalWidth 400 gives 5, which then passes
		/// through the WindowInterval clamp.
		/// </summary>
		public override void IntervalFit(double totalWidth, double itemWidth)
		{
			WindowInterval=(double)TotalRange*itemWidth/totalWidth;
		}

		/// <summary>
		/// Example: data 0..100 with window 20..60 gives scale 0.4 and scroll 20/(0.6*100)=0.333.
		/// When the window covers all the data, the denominator is 0 and scroll is forced to 0.
		/// </summary>
		private void CorrectScrollScale()
		{
			m_Scale=(double)WindowRange/(double)TotalRange; 
			m_Scroll=((1.0-m_Scale)*(double)TotalRange)==0 ? 0.0 : (double)(m_WindowMinimum-dataMin)/((1.0-m_Scale)*(double)TotalRange);
		}
		/// <summary>
		/// Inverse of CorrectScrollScale: scale 0.4 and scroll 0.333 on data 0..100 rebuild the
		/// window as 20..60.
		/// </summary>
		protected override void CorrectWindowMinMax()
		{
			m_WindowMinimum=dataMin+m_Scroll*(1.0-m_Scale)*(double)TotalRange;
			m_WindowMaximum=m_WindowMinimum+m_Scale*(double)TotalRange;
		}

		public override double Map(object d_i)
		{
			// Now map to area
			double info=double.Parse(d_i.ToString());
			double m_d_i = m_WindowMinimum;
			if(RulerType == NumericAxisType.Logarithmic){
				m_d_i=logmap(info);
			} else {
				m_d_i=linear(info);
			}
			return m_d_i;;
		}

		/// <summary>
		/// Example: window 20..60, MapMinimum 0, MapRange 400; the value 40 maps to
		/// 0+400*20/40=200.
		/// </summary>
		double linear(double d_i)
		{
			return MapMinimum+MapRange*(d_i-m_WindowMinimum)/(double)WindowRange;
		}

		/// <summary>
		/// Zero is treated as exponent 1.0 and negatives use their absolute value. Unlike linear,
		/// this ignores the window and scales by Exponent_min and Exponent_Range.
		/// </summary>
		double logmap(double d_i)
		{
			double m_d_i= d_i == 0 ? 1.0 : Math.Log(Math.Abs(d_i),LogBase);

			return MapMinimum+MapRange*((m_d_i-Exponent_min)/(Exponent_Range));
		}

		public override object MapInverse(double d_i)
		{
			object i;
			if(RulerType == NumericAxisType.Logarithmic)
			{
				i=logmapInverse(d_i);
			}
			else
			{
				i=linearInverse(d_i);
			}
			return i;
		}
		double linearInverse(double m_i)
		{
			return m_WindowMinimum+(m_i-MapMinimum)*(double)WindowRange/MapRange;
		}
		double logmapInverse(double d_i)
		{
			double m_d_i = Exponent_min+Exponent_Range*(d_i-MapMinimum)/MapRange;
			return Math.Pow(LogBase,m_d_i);
		}
  
		/// <summary>
		/// Both ends of the window are inclusive.
		/// </summary>
		public override bool ItemVisible(object d_i)
		{
			// Item is visible if in current view
			double info=double.Parse(d_i.ToString());
			return (info>=m_WindowMinimum)&&(info<=m_WindowMaximum);
		}
	}
	#endregion SetAxis3D
}
