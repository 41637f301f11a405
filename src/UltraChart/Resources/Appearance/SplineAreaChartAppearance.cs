using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance 
{
	/// <summary>
	/// This is an Appearance Object can be used to specify the appearance of SplineAreaChart.
	/// </summary>
	[ ComVisible(true) ]
	public class SplineAreaChartAppearance : AreaChartAppearance
	{
		/// <summary>
		/// Creates a SplineAreaChartAppearance instance.
		/// </summary>
		public SplineAreaChartAppearance()
		{
		}

		/// <summary>
		/// Creates a SplineAreaChartAppearance instance.
		/// </summary>
		/// <param name="component">A chart component.</param>
		public SplineAreaChartAppearance(IChartComponent component) : base (component)
		{
		}

		/// <summary>
		/// The default 0.3f is repeated in ShouldSerializeSplineTension and ResetSplineTension.
		/// </summary>
		private float splineTension = 0.3f;

		#region SplineTension

		/// <summary>
		/// Gets or sets the tension of a spline. The larger the tension, the more sharply
		/// curved the spline. A common value of 0.5f will result in a very curvy spline,
		/// whereas 0.2f will result in a spline that is more straightly defined.
		/// </summary>
		/// <value>The default is 0.3 .</value>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// <para class="body">
		/// The valid range of this property is from 0.0 to 0.5.
		/// </para>
		/// </exception>
		/// <remarks>
		/// <para class="body">
		/// Setting this property to other value will overwrite an appearance of an assigned parent.
		/// </para>
		/// <para class="code">
		/// How to specify the settings.<br />
		/// chart.ChartArea14.SplineAreaChartAppearance.SplineTension = 0.3
		/// </para>
		/// </remarks>
		[ LocalizedDescription("SR_213") ]
		[ NotifyParentProperty(true) ]
		public float SplineTension
		{
			get	{ return splineTension; }
			set	
			{ 
				// Tension must be within 0.0 to 0.5, checked before storing.
				ValidatePropertyDouble("SplineTension", value, 0.0, 0.5);

				this.splineTension = value;

				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Indicates whether the SplineTension has to be serialized.
		/// </summary>
		/// <returns>Returns true, if the value of SplineTension is not the same as the default value (0.3).</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected bool ShouldSerializeSplineTension() 
		{
			return this.splineTension != 0.3f;
		}

		/// <summary>
		/// Resets the SplineTension.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Calling ResetSplineTension will set the SplineTension property to its default value (0.3).
		/// </para>
		/// </remarks>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public void ResetSplineTension()
		{
			// Writes the field directly with no UpdateAll, so the chart is not redrawn by a reset.
			this.splineTension = 0.3f;
		}
		#endregion SplineTension

		#region ShouldSerialize & Reset

		/// <summary>
		/// Determines if the Appearance object has been changed (that is, if it needs to be serialized).
		/// </summary>
		/// <returns>true if the object has changed from the default settings; otherwise, false.</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public override bool ShouldSerialize()
		{
			// Adds tension to whatever the area-chart base already considers changed.
			return base.ShouldSerialize()
				|| this.ShouldSerializeSplineTension();
		}
		#endregion ShouldSerialize & Reset
	}
}
