/*
 * Holds one box-plot data point: a label plus minimum, first quartile, median, third quartile and
 * maximum, stored as plain doubles with no ordering check. ToString lists them from Min to Max,
 * and Clone builds a new instance with the five values, label, a cloned PE, DataBound and Empty,
 * which OnClone returns for the base class.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinChart;
using Infragistics.UltraChart.Data.Series;
using Infragistics.Shared;
using Infragistics.UltraChart.Resources;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Resources.Appearance
{
	[ComVisible(true)]
	public class BoxSet : DataPointBase
	{
		#region Private Members
		private double _Max;
		private double _Min;
		private double _Q1;
		private double _Q2;
		private double _Q3;

		#endregion Private Members

		#region Constructor
		/// <summary>
		/// Arguments come in min, q1, median, q3, max order, and any values are accepted, so Min
		/// above Q1 is stored as given.
		/// </summary>
		public BoxSet(string label, double min, double q1, double median, double q3, double max)
			: base(label, false)
		{
			Min = min;
			Max = max;
			Q1 = q1;
			Q2 = median;
			Q3 = q3;
		}
		/// <summary>
		/// Chains to the full constructor with an empty label and all five values at 0.
		/// </summary>
		public BoxSet()
			: this("", 0, 0, 0, 0, 0)
		{ }
		#endregion Constructor

		#region Public Properties
		public double Max
		{
			get { return _Max; }
			set { _Max = value; }
		}
		public double Min
		{
			get { return _Min; }
			set { _Min = value; }
		}
		public double Q1
		{
			get { return _Q1; }
			set { _Q1 = value; }
		}
		public double Q2
		{
			get { return _Q2; }
			set { _Q2 = value; }
		}
		public double Q3
		{
			get { return _Q3; }
			set { _Q3 = value; }
		}
		#endregion Public Properties

		#region Public Methods
		public override string ToString()
		{
			return Label + ": [" +
				_Min + ", " +
				_Q1 + ", " +
				_Q2 + ", " +
				_Q3 + ", " +
				_Max + "]";
		}
		protected override DataPointBase OnClone()
		{
			return this.Clone();
		}
		public BoxSet Clone()
		{
			// Passes Q2 in the median slot so the constructor's argument order is kept.
			BoxSet rslt = new BoxSet(this.Label, this.Min, this.Q1, this.Q2, this.Q3, this.Max);
			rslt.PE = this.PE.Clone();
			rslt.DataBound = this.DataBound;
			rslt.Empty = this.Empty;
			rslt.Label = this.Label;
			return rslt;
		}
		#endregion Public Methods
	}
}
