using System.ComponentModel;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// Summary description for ChartScrollScaleEventArgs.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
    public class ChartScrollScaleEventArgs : CancelEventArgs 
	{

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="oldValue">the old scale value</param>
		/// <param name="newValue">the new scale value</param>
		/// <param name="eventType">the type of event where the scrolling occured, max, min or range</param>
		/// <param name="axis">axis of scrolling</param>
		public ChartScrollScaleEventArgs(double oldValue, double newValue, ScrollScaleEventType eventType, Axis axis) {
			// Handlers can cancel the change through the CancelEventArgs base.
			this.oldValue = oldValue;
			this.newValue = newValue;
			this.eventType = eventType;
			this._Axis = axis;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="oldValue">the old scale value</param>
		/// <param name="newValue">the new scale value</param>
		/// <param name="eventType">the type of event where the scrolling occured, max, min or range</param>
		public ChartScrollScaleEventArgs(double oldValue, double newValue, ScrollScaleEventType eventType) : this(oldValue, newValue, eventType, null) 
		{
		}

		/// <summary>
		/// Get the old axis min or max value as defined from the user.
		/// </summary>
		/// <returns>maxValue</returns>
		public double OldValue {
			get {
				return oldValue;
			}
		}

		/// <summary>
		/// Gets the new axis min or max value as determined by the user. 
		/// </summary>
		public double NewValue {
			get {
				return newValue;
			}
		}

		/// <summary>
		/// Specifies the type of scroll event having 3 possible choices max, min or range.
		/// </summary>
		public ScrollScaleEventType EventType {
			get { 
				return eventType; 
			}
		}

		/// <summary>
		/// Get a reference to the associated axis
		/// </summary>
		public virtual Axis Axis
		{
			get
			{
				return _Axis;
			}
		}

		/// <summary>
		/// Get the associated axis number
		/// </summary>
		public virtual AxisNumber AxisNumber
		{
			get
			{
				// Without an axis this reports the Z2 axis rather than throwing.
				if ( _Axis != null )
					return _Axis.AxisNumber;
				else
					return AxisNumber.Z2_Axis;
			}
		}

		#region implementation

		private double oldValue;
		private double newValue;
		private ScrollScaleEventType eventType;
		private Axis _Axis;

		#endregion implementation
	}
}
