namespace Infragistics.UltraChart.Resources.Appearance
{
	using Infragistics.UltraChart.Shared.Styles;
	/// <summary>
	/// ITextOrientation adds orientation, angle and flipping to the text alignment contract.
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ITextOrientation : ITextAlignment
	{
		/// <summary>
		/// OrientationAngle is used when Orientation asks for a custom angle; Flip mirrors the
		/// text.
		/// </summary>
		TextOrientation Orientation {get;set;}
		int OrientationAngle {get;set;}
		bool Flip {get;set;}
	}
}
