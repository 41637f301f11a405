namespace Infragistics.Win.UltraWinChart
{
	using System;
	using System.ComponentModel;

	public partial class UltraChart
	{
		// Handler lists of the Control events the chart hides (UltraChart.Persistence.cs). Subscribing
		// through the chart type stores the handler here instead of on the base Control event.
		private EventHandler tabIndexChangedHandler;
		private EventHandler tabStopChangedHandler;
		private EventHandler enterHandler;
		private EventHandler leaveHandler;
		private CancelEventHandler validatingHandler;
		private EventHandler validatedHandler;
		private EventHandler causesValidationChangedHandler;
		private EventHandler textChangedHandler;

		/// <summary>
		/// Puts every appearance back to its default, as on a new chart; used when a preset is
		/// loaded with reset.
		/// </summary>
		internal void ResetAppearance()
		{
			this.CreateAppearanceObjects();
		}
	}
}
