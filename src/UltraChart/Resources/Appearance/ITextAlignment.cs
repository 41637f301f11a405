namespace Infragistics.UltraChart.Resources.Appearance
{
	using System.Drawing;
	/// <summary>
	/// ITextAlignment is a contract for four string alignment properties used for growing text.
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ITextAlignment
	{
		/// <summary>
		/// Alignment inside the text area.
		/// </summary>
		StringAlignment HorizontalAlign {get;set;}
		StringAlignment VerticalAlign {get;set;}
	}
}
