using System;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Obsolete
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum EventType1
	{
		///<summary>Mouse Hover Event</summary>
		MouseHover=0,
		///<summary>Mouse Out Event</summary>
		MouseOut=1,
		///<summary>Item Selected Event</summary>
		ItemSelected=2,
		///<summary>Scroll or Scale Event</summary>
		Scroll=3
	}
}
