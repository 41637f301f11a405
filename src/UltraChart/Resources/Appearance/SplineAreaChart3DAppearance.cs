using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Resources.Appearance 
{
	/// <summary>
	/// SplineAreaChart3DAppearance is an Appearance Object for SplineAreaChart3D Chart.
	/// </summary>
	[ ComVisible(true) ]
	public class SplineAreaChart3DAppearance : ChartTypeAppearance
	{
		/// <summary>
		/// SplineAreaChart3DAppearance constructor.
		/// </summary>
		public SplineAreaChart3DAppearance() : this (null)
		{
		}

		/// <summary>
		/// SplineAreaChart3DAppearance constructor.
		/// </summary>
		/// <param name="chartComponent">A chart component.</param>
		public SplineAreaChart3DAppearance(IChartComponent chartComponent) : base (chartComponent)
		{
		}

		/// <summary>
		/// The default 0.1f appears again in the DefaultValue attribute, ShouldSerializeFlatness,
		/// ResetFlatness and Reset; all must match.
		/// </summary>
		private float _Flatness = 0.1f;

		#region Flatness
		/// <summary>
		/// Gets or sets a value indicating the level of detail provided when drawing recursive curves.
		/// </summary>
		/// <value>The default is 0.1.</value>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// <para class="body">
		/// The valid range of this property is from 0.0 to 1.0.
		/// </para>
		/// </exception>
		/// <remarks>
		/// <para class="body">
		/// Smaller values for Flatness produce curves that look smooth, but they can take longer to draw.<br />
		/// You should calculate the Flatness by using the case that the curves are calculated for its final size
		/// in the final scaled coordinate system.
		/// </para>
		/// <para class="body">
		/// Setting this property to other value will overwrite an appearance of an assigned parent.
		/// </para>
		/// <para class="body">
		/// This simply specify the value of System.Drawing.Drawing2D.GraphicsPath.Flatten() method parameter, <c>flatness</c>.
		/// </para>
		/// <para class="code">
		/// How to specify the settings.<br />
		/// chart.ChartArea14.SplineChart3DAppearances(0).Flatness = 0.1
		/// </para>
		/// </remarks>
		[ NotifyParentProperty(true) ]
		[ DefaultValue (0.1f) ]
		[ Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.Attribute ) ]
		public virtual float Flatness
		{
			get { return _Flatness; }
			set 
			{ 
				// Flatness must be within 0.0 to 1.0; an out-of-range value throws and nothing is
				// stored.
				ValidatePropertyDouble("Flatness", value, 0.0, 1.0);
			
				_Flatness = value;

				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Indicates whether the Flatness has to be serialized.
		/// </summary>
		/// <returns>Returns true, if the value of Flatness is not the same as the default value (0.1).</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected virtual bool ShouldSerializeFlatness()
		{
			return Flatness != 0.1f;
		}

		/// <summary>
		/// Resets the Flatness.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Calling ResetFlatness will set the Flatness property to its default value (0.1).
		/// </para>
		/// </remarks>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public virtual void ResetFlatness()
		{
			this.Flatness = 0.1f;
		}
		#endregion Flatness

		/// <summary>
		/// Determines if the Appearance object has been changed (that is, if it needs to be serialized).
		/// </summary>
		/// <returns>true if the object has changed from the default settings; otherwise, false.</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public override bool ShouldSerialize()
		{
			// Here the float is compared with the float 0.1f, so this returns false at the default,
			// like ShouldSerializeFlatness.
			return Flatness != 0.1f;
		}

		/// <summary>
		/// Resets the Appearance.
		/// </summary>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public virtual void Reset()
		{
			// Goes through the setter, so a redraw follows.
			this.Flatness = 0.1f;
		}
	}
}
