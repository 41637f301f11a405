namespace Infragistics.Win.UltraWinDock
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// A delegate used after the navigator has been closed.
	/// </summary>
	[ComVisible(true)]
	public delegate void AfterNavigatorClosedHandler(object sender, AfterNavigatorClosedEventArgs e);

	/// <summary>
	/// The speed of an animation relative to the standard speed.
	/// </summary>
	[ComVisible(true)]
	public enum AnimationSpeed
	{
		/// <summary>
		/// Five steps slower than standard.
		/// </summary>
		StandardSpeedMinus5 = 0,
		/// <summary>
		/// Four steps slower than standard.
		/// </summary>
		StandardSpeedMinus4 = 1,
		/// <summary>
		/// Three steps slower than standard.
		/// </summary>
		StandardSpeedMinus3 = 2,
		/// <summary>
		/// Two steps slower than standard.
		/// </summary>
		StandardSpeedMinus2 = 3,
		/// <summary>
		/// One step slower than standard.
		/// </summary>
		StandardSpeedMinus1 = 4,
		/// <summary>
		/// The standard speed.
		/// </summary>
		StandardSpeed = 5,
		/// <summary>
		/// One step faster than standard.
		/// </summary>
		StandardSpeedPlus1 = 6,
		/// <summary>
		/// Two steps faster than standard.
		/// </summary>
		StandardSpeedPlus2 = 7,
		/// <summary>
		/// Three steps faster than standard.
		/// </summary>
		StandardSpeedPlus3 = 8,
		/// <summary>
		/// Four steps faster than standard.
		/// </summary>
		StandardSpeedPlus4 = 9,
		/// <summary>
		/// Five steps faster than standard.
		/// </summary>
		StandardSpeedPlus5 = 10,
	}

	/// <summary>
	/// A delegate used before the dock state changes.
	/// </summary>
	[ComVisible(true)]
	public delegate void BeforeDockChangeEventHandler(object sender, BeforeDockChangeEventArgs e);

	/// <summary>
	/// A delegate used before the navigator is displayed.
	/// </summary>
	[ComVisible(true)]
	public delegate void BeforeNavigatorDisplayedHandler(object sender, BeforeNavigatorDisplayedEventArgs e);
}
