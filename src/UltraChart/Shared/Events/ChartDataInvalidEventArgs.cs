using System;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// Summary description for ChartDataInvalidEventArgs.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
    public class ChartDataInvalidEventArgs : EventArgs {

		/// <summary>
		/// Get/Set the message
		/// </summary>
		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}

		/// <summary>
		/// Get/Set the label style
		/// </summary>
		public LabelStyle LabelStyle
		{
			get
			{
				return labelStyle;
			}
			set
			{
				labelStyle = value;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="invalidDataMessage"></param>
		/// <param name="style"></param>
		public ChartDataInvalidEventArgs( string invalidDataMessage, LabelStyle style )
		{
			// Both values can be changed by handlers through the setters.
			text = invalidDataMessage;
			labelStyle = style;
		}

		private string text;
		private LabelStyle labelStyle;

	}
}
