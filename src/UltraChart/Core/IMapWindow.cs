namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// IMapWindow 
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IMapWindow
	{
		/// <summary>
		/// Turns an axis value into a position between MapMinimum and MapMaximum; call ItemVisible
		/// first for values that may lie outside the window.
		/// </summary>
		double Map(object d_i);
		/// <summary>
		/// Inverse of Map, turning a position back into an axis value of the axis type.
		/// </summary>
		object MapInverse(double m_i);
		/// <summary>
		/// Returns if the <paramref name="d_i"/> is within the <see cref="MapMinimum"/> and <see cref="MapMaximum"/>
		/// </summary>
		/// <remarks>Use this method before calling <see cref="IMapWindow.Map"/> on <paramref name="d_i"/>
		/// to see if <paramref name="d_i"/> is within the visible window.
		/// </remarks>
		/// <param name="d_i">Value on the IRuler</param>
		/// <returns>True if <paramref name="d_i"/> is within <see cref="MapMinimum"/> and <see cref="MapMaximum"/></returns>
		bool ItemVisible(object d_i);

		/// <summary>
		/// Ends of the output range, for example pixel coordinates; MapRange is the distance
		/// between them.
		/// </summary>
		double MapMinimum{get;set;}
		double MapMaximum{get;set;}
		/// <summary>
		/// MapMaximum minus MapMinimum; it may be negative when the axis runs in reverse.
		/// </summary>
		double MapRange{get;}
	}
}
