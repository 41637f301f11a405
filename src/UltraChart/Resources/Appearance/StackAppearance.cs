using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance 
{
	/// <summary>
	/// StackAppearance is an Appearance Object for Stack chart.
	/// </summary>
	[ ComVisible(true) ]
	public class StackAppearance : ChartTypeAppearance
	{
		private Infragistics.UltraChart.Shared.Styles.StackStyle stackStyle = Infragistics.UltraChart.Shared.Styles.StackStyle.Normal;

		/// <summary>
		/// StackAppearance constructor.
		/// </summary>
		public StackAppearance()
		{
		}

		/// <summary>
		/// StackAppearance constructor.
		/// </summary>
		/// <param name="component">A chart component.</param>
		public StackAppearance(IChartComponent component) : base (component)
		{
		}

		#region StackStyle
		/// <summary>
		/// Gets or sets a stack style.
		/// </summary>
		/// <value>The default is StackStyle.Normal.</value>
		/// <remarks>
		/// <para class="body">
		/// Setting this property to other value will overwrite an appearance of an assigned parent.
		/// </para>
		/// </remarks>
		[ NotifyParentProperty(true) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[ Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.Attribute ) ]
		public Infragistics.UltraChart.Shared.Styles.StackStyle StackStyle
		{
			get{ return this.stackStyle; }
			set
			{
				this.stackStyle = value;

				// Any enum value is accepted; there is no range check.
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Indicates whether the StackStyle has to be serialized.
		/// </summary>
		/// <returns>Returns true, if the value of StackStyle is not the same as the default value (StackStyle.Normal).</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected bool ShouldSerializeStackStyle() 
		{
			return this.stackStyle != Infragistics.UltraChart.Shared.Styles.StackStyle.Normal;
		}
		/// <summary>
		/// Resets the StackStyle.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Calling ResetStackStyle will set the StackStyle property to its default value (StackStyle.Normal).
		/// </para>
		/// </remarks>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public void ResetStackStyle()
		{
			// Writes the field directly, so unlike the setter no redraw follows.
			this.stackStyle = Infragistics.UltraChart.Shared.Styles.StackStyle.Normal;
		}
		#endregion StackStyle

		/// <summary>
		/// Determines if the Appearance object has been changed (that is, if it needs to be serialized).
		/// </summary>
		/// <returns>true if the object has changed from the default settings; otherwise, false.</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public override bool ShouldSerialize()
		{
			// StackStyle is the only setting this class checks.
			return ShouldSerializeStackStyle();
		}
	}
}
