using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance 
{
	/// <summary>
	/// This is an Appearance Object can be used to specify the appearance of SplineChart.
	/// </summary>
	[ ComVisible(true) ]
	public class SplineAppearance : AppearanceHelper
	{
		/// <summary>
		/// Creates a SplineAppearance instance.
		/// </summary>
		public SplineAppearance() : this((IChartComponent)null)
		{
		}

		/// <summary>
		/// Creates a SplineAppearance instance.
		/// </summary>
		/// <param name="chartComponent">A chart component.</param>
		public SplineAppearance(IChartComponent chartComponent)
		{
			// No parent is set here, unlike the internal constructor, so this object is bound only
			// to the component.
			this.component = chartComponent;
		}

		/// <summary>
		/// This constructor attaches to a parent appearance and property, so the setters'
		/// UpdateParentProperty calls have something to report to.
		/// </summary>
		internal SplineAppearance(ChartAppearance parent, string property) : base(parent, property)
		{
		}

		private Infragistics.UltraChart.Shared.Styles.LineDrawStyle drawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
		/// <summary>
		/// These defaults (Solid, 3, 0.3) are repeated as literals in the ShouldSerialize and Reset
		/// methods; keep them in step.
		/// </summary>
		private int lineThickness = 3;
		private float splineTension = 0.3f;

		#region Line Appearance Properties

		#region Thickness

		/// <summary>
		/// Gets or sets a thickness of a spline line segment specified in logical unit.
		/// </summary>
		/// <value>The default is 3.</value>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// <para class="body">
		/// The valid range of this property is from 0 to 100
		/// </para>
		/// </exception>
		/// <remarks>
		/// <para class="body">
		/// This property specifies a thickness of a spline line in pixel unit.
		/// </para>
		/// <para class="body">
		/// Setting this property to other value will overwrite an appearance of an assigned parent.
		/// </para>
		/// <para class="code">
		/// How to specify the settings.<br />
		/// chart.ChartArea14.Line1.LineAppearances(0).Thickness = 3
		/// </para>
		/// </remarks>
		[ NotifyParentProperty(true) ]
		[ LocalizedDescription("SR_0") ]
		public int Thickness
		{
			get	{ return this.lineThickness; }
			set	
			{ 
				// Thickness must be 0 to 100, and 0 is allowed; an out-of-range value throws
				// before the field changes.
				ValidatePropertyInt("Thickness", value, 0, 100);

				this.lineThickness = value;

				// Both the chart and the parent are notified, because the object may be owned
				// either way.
				UpdateAll(true, true);

				UpdateParentProperty();
			}
		}

		/// <summary>
		/// Indicates whether the Thickness has to be serialized.
		/// </summary>
		/// <returns>Returns true, if the value of Thickness is not the same as the default value (3).</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected bool ShouldSerializeThickness() 
		{
			return this.lineThickness != 3;
		}

		/// <summary>
		/// Resets the Thickness.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Calling ResetThickness will set the Thickness property to its default value (3).
		/// </para>
		/// </remarks>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public void ResetThickness()
		{
			this.Thickness = 3;
		}
		#endregion Thickness
		#region DrawStyle

		/// <summary>
		/// Gets or sets a draw style of a spline lines.
		/// </summary>
		/// <value>The default is LineDrawStyle.Solid.</value>
		/// <remarks>
		/// <para class="body">
		/// Setting this property to other value will overwrite an appearance of an assigned parent.
		/// </para>
		/// <para class="code">
		/// How to specify the settings.<br />
		/// chart.ChartArea14.Line1.LineAppearances(0).DrawStyle = Dash
		/// </para>
		/// </remarks>
		[ NotifyParentProperty(true) ]
		[ LocalizedDescription("SR_3") ]
		public LineDrawStyle DrawStyle
		{
			get	{ return this.drawStyle; }
			set	
			{ 
				this.drawStyle = value;

				UpdateAll(true, true);

				UpdateParentProperty();
			}
		}

		/// <summary>
		/// Indicates whether the DrawStyle has to be serialized.
		/// </summary>
		/// <returns>Returns true, if the value of DrawStyle is not the same as the default value (LineDrawStyle.Solid).</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected bool ShouldSerializeDrawStyle() 
		{
			return this.drawStyle != Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
		}

		/// <summary>
		/// Resets the DrawStyle.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Calling ResetDrawStyle will set the DrawStyle property to its default value (LineDrawStyle.Solid).
		/// </para>
		/// </remarks>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public void ResetDrawStyle()
		{
			this.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
		}
		#endregion DrawStyle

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
		/// chart.ChartArea14.SplineChartAppearances(0).SplineTension = 0.3
		/// </para>
		/// </remarks>
		[ LocalizedDescription("SR_213") ]
		[ NotifyParentProperty(true) ]
		public float SplineTension
		{
			get	{ return splineTension; }
			set	
			{ 
				// Tension must be 0.0 to 0.5. For example, 0.6 is rejected even though it fits in
				// a float.
				ValidatePropertyDouble("SplineTension", value, 0.0, 0.5);

				this.splineTension = value;

				UpdateAll(true, true);

				UpdateParentProperty();
			}
		}

		/// <summary>
		/// Indicates whether the SplineTension has to be serialized.
		/// </summary>
		/// <returns>Returns true, if the value of SplineTension is not the same as the default value (0.3).</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected bool ShouldSerializeSplineTension() 
		{
			// The float is compared exactly with 0.3f; the default stored is that same 0.3f
			// literal, so the comparison is stable.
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
			// Writes the field directly, so unlike ResetThickness and ResetDrawStyle no redraw or
			// parent notification happens.
			this.splineTension = 0.3f;
		}
		#endregion SplineTension

		#endregion Line Appearance Properties

		#region ShouldSerialize & Reset

		/// <summary>
		/// Determines if the Appearance object has been changed (that is, if it needs to be serialized).
		/// </summary>
		/// <returns>true if the object has changed from the default settings; otherwise, false.</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public bool ShouldSerialize()
		{
			// The object is persisted if any of its three properties differs from its default.
			return (this.ShouldSerializeDrawStyle()
				|| this.ShouldSerializeThickness()
				|| this.ShouldSerializeSplineTension());
		}
		#endregion ShouldSerialize & Reset
	}
}
