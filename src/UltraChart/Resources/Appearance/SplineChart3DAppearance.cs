using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Resources.Appearance 
{
	/// <summary>
	/// SplineChart3DAppearance is an Appearance Object for SplineChart3D Chart.
	/// </summary>
	[ ComVisible(true) ]
	public class SplineChart3DAppearance : ChartTypeAppearance
	{
		/// <summary>
		/// SplineChart3DAppearance constructor.
		/// </summary>
		public SplineChart3DAppearance() : this (null)
		{
		}

		/// <summary>
		/// SplineChart3DAppearance constructor.
		/// </summary>
		/// <param name="chartComponent">A chart component.</param>
		public SplineChart3DAppearance(IChartComponent chartComponent) : base (chartComponent)
		{
		}

		/// <summary>
		/// The default 0.1f is shared with the DefaultValue attribute and the reset methods; keep
		/// them equal.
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
				// Flatness is restricted to 0.0 to 1.0; invalid input throws before the field is
				// changed.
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
			// The float is compared with the double 0.1, which differs from 0.1f after promotion.
			// So this reports a change even at the default, unlike ShouldSerializeFlatness.
			return Flatness != 0.1;
		}

		/// <summary>
		/// Resets the Appearance.
		/// </summary>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public virtual void Reset()
		{
			this.Flatness = 0.1f;
		}
	}
}
