using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance 
{
	/// <summary>
	/// TimeAxisAppearance is an Appearance Object for TimeAxis in ChartArea.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// Gantt chart is the most typical example of using this object.
	/// </para>
	/// </remarks>
	[ ComVisible(true) ]
	public class TimeAxisAppearance : ChartTypeAppearance
	{
		/// <summary>
		/// The default Continuous also appears in the DefaultValue attribute and the
		/// ShouldSerialize/Reset methods.
		/// </summary>
		private Infragistics.UltraChart.Shared.Styles.RulerGenre timeAxisStyle = Infragistics.UltraChart.Shared.Styles.RulerGenre.Continuous;

		/// <summary>
		/// TimeAxisAppearance constructor.
		/// </summary>
		public TimeAxisAppearance()
		{
		}

		/// <summary>
		/// TimeAxisAppearance constructor.
		/// </summary>
		/// <param name="component">A chart component.</param>
		public TimeAxisAppearance(IChartComponent component) : base (component)
		{
		}

		#region TimeAxisStyle
		/// <summary>
		/// Gets or sets a RulerGenre to specify the visual style of the time axis.
		/// </summary>
		/// <value>The default is RulerGenre.Continuous.</value>
		/// <remarks>
		/// <para class="body">
		/// This object is only applied for TimeAxis.
		/// </para>
		/// <para class="body">
		/// Setting this property to other value will overwrite an appearance of an assigned parent.
		/// </para>
		/// </remarks>
		[ NotifyParentProperty(true) ]
		[ DefaultValue (Infragistics.UltraChart.Shared.Styles.RulerGenre.Continuous) ]
		[ LocalizedDescription("SR_259") ]
		public Infragistics.UltraChart.Shared.Styles.RulerGenre TimeAxisStyle
		{
			get { return timeAxisStyle; }
			set	
			{
				timeAxisStyle = value;

				// Any RulerGenre value is accepted, and the change triggers a redraw through
				// UpdateAll.
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Indicates whether the TimeAxisStyle has to be serialized.
		/// </summary>
		/// <returns>Returns true, if the value of TimeAxisStyle is not the same as the default value (RulerGenre.Continuous).</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected bool ShouldSerializeTimeAxisStyle() 
		{
			return timeAxisStyle != RulerGenre.Continuous;
		}

		/// <summary>
		/// Resets the TimeAxisStyle.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Calling ResetTimeAxisStyle will set the TimeAxisStyle property to its default value (RulerGenre.Continuous).
		/// </para>
		/// </remarks>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public void ResetTimeAxisStyle()
		{
			// Goes through the setter, so the reset also triggers a redraw.
			TimeAxisStyle = RulerGenre.Continuous;
		}
		#endregion TimeAxisStyle

		/// <summary>
		/// Determines if the Appearance object has been changed (that is, if it needs to be serialized).
		/// </summary>
		/// <returns>true if the object has changed from the default settings; otherwise, false.</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public override bool ShouldSerialize()
		{
			// TimeAxisStyle is the only setting this class checks.
			return ShouldSerializeTimeAxisStyle();
		}
	}
}
