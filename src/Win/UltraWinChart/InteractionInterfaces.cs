namespace Infragistics.Win.UltraWinChart
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Gets the chart type when it is needed instead of storing a copy, so the caller always
	/// receives the current value.
	/// </summary>
	internal delegate Infragistics.UltraChart.Shared.Styles.ChartType ChartTypeAccessor();

	/// <summary>
	/// Calculates the delay between repetitions.
	/// </summary>
	[ComVisible(true)]
	public interface ICalculateDelay
	{
		/// <summary>
		/// Returns the delay for the given elapsed time.
		/// </summary>
		int GetDelay(double timeElapsed);
	}

	/// <summary>
	/// A tool that handles user interaction with the chart.
	/// </summary>
	[ComVisible(true)]
	public interface IInteractionTool
	{
		/// <summary>
		/// Returns whether the tool can start.
		/// </summary>
		bool CanStart();
		/// <summary>
		/// Starts the tool.
		/// </summary>
		void Start();
		/// <summary>
		/// Handles a key press.
		/// </summary>
		void KeyDown();
		/// <summary>
		/// Handles a mouse button press.
		/// </summary>
		void MouseDown();
		/// <summary>
		/// Handles a mouse move.
		/// </summary>
		void MouseMove();
		/// <summary>
		/// Handles a mouse button release.
		/// </summary>
		void MouseUp();
		/// <summary>
		/// Handles the mouse wheel.
		/// </summary>
		void MouseWheel();
		/// <summary>
		/// Stops the tool.
		/// </summary>
		void Stop();
	}

	/// <summary>
	/// Repeatedly invokes a function.
	/// </summary>
	[ComVisible(true)]
	public interface IRepeat : IDisposable
	{
		/// <summary>
		/// Whether the function is being repeated.
		/// </summary>
		bool Repeating { get; set; }
		/// <summary>
		/// The function to repeat.
		/// </summary>
		Delegate Function { get; set; }
		/// <summary>
		/// Calculates the delay between repetitions.
		/// </summary>
		ICalculateDelay DelayClass { get; set; }
	}

	/// <summary>
	/// How a chart property is written out: as an attribute, or as a nested inner element.
	/// </summary>
	internal enum PersistenceMode
	{
		/// <summary>
		/// The value is written as an attribute of the owning element.
		/// </summary>
		Attribute,
		/// <summary>
		/// The value is written as a child element, which suits complex values.
		/// </summary>
		InnerProperty,
	}

	/// <summary>
	/// A delegate invoked on each repetition.
	/// </summary>
	[ComVisible(true)]
	public delegate void RepeaterHandler();
}
