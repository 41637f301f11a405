#region Using directives

using System;
using System.Drawing;
using System.Runtime.InteropServices;

using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Core;

using System.Windows.Forms;

#endregion // Using directives

namespace Infragistics.Win.UltraWinChart
{
	#region Repeater Classes
    /// <summary>
    /// A simple linear decaying delay.  Going from the
    /// StartDecay to EndDecay points.  Or going from the
    /// milisecondsElapsed of zero at 300 miliseconds delay
    /// to milisecondsElaped of 2 seconds at a 50 miliseconds delay.
    /// </summary>
    [ComVisible(true)]
    public class LinearDecay : ICalculateDelay
    {
        /// <summary>
        /// Points are (elapsed ms, delay ms): 300 ms delay until 300 ms elapsed, falling linearly
        /// to 50 ms at 2000 ms.
        /// </summary>
        Point P1 = new Point(300, 300);
        Point P2 = new Point(2000, 50);

        /// <summary>
        /// Sets or returns the starting
        /// decay point P1.
        /// </summary>
        public Point StartDecay
        {
            get
            {
                return P1;
            }
            set
            {
                P1 = value;
            }
        }

        /// <summary>
        /// Sets or Returns the ending
        /// decay point
        /// </summary>
        public Point EndDecay
        {
            get
            {
                return P2;
            }
            set
            {
                P2 = value;
            }
        }

        /// <summary>
        /// Example with the defaults: 1150 ms elapsed gives 300 - 250 * 850 / 1700 = 175 ms.
        /// </summary>
        public int GetDelay(double millisecondsElapsed)
        {
            int delay = int.MaxValue;

            if (millisecondsElapsed < P1.X)
            {
                delay = P1.Y;
            }
            else if (millisecondsElapsed < P2.X)
            {
                delay = (int)((P1.Y - (P1.Y - P2.Y) * (millisecondsElapsed - P1.X) / (P2.X - P1.X)));
            }
            else if (millisecondsElapsed > P2.X)
            {
                delay = P2.Y;
            }
            return delay;
        }
    }
	/// <summary>
	/// A simple exponential decay class
	/// starting out at a 100 millisecond delay
	/// and ending at a 10 milisecond delay.
	/// </summary>
    [ComVisible(true)]
	public class ExpDecay : ICalculateDelay
	{
		/// <summary>
		/// Get the delay based on miliseconds
		/// elapsed
		/// </summary>
		/// <param name="millisecondsElapsed">
		/// The number of miliseconds that
		/// transpired while the repeater has
		/// been on.
		/// </param>
		/// <returns>The delay time in milliseconds</returns>
		public int GetDelay(double millisecondsElapsed)
		{
			// Example: 0 ms gives 100, 1000 ms gives about 36, and from about 2303 ms on the 10 ms
			// floor applies.
			double fDelay = 100*Math.Exp(-0.001*millisecondsElapsed);
			if (fDelay <10) fDelay = 10;  // a minimum of 10 miliseconds
			return (int)fDelay;
		}
	}

	/// <summary>
	/// A class that repeats with variable rate
	/// the delegate\object passed to it.
	/// </summary>
	[ComVisible(true)]
	public class Repeater : IRepeat, IDisposable
	{
		#region Private Variables

		/// <summary>
		/// A windows form timer is used
		/// to do the timing chores.
		/// </summary>
		System.Windows.Forms.Timer timer;

		/// <summary>
		/// A class\interface that calulates delay
		/// based on miliseconds elapsed.
		/// </summary>
		ICalculateDelay delay;

		/// <summary>
		/// Used to calculate how many miliseconds
		/// have elapsed from the starting point.
		/// </summary>
		System.DateTime then;

		/// <summary>
		/// A reference to function delegate
		/// to repeat
		/// </summary>
		System.Delegate function;

		/// <summary>
		/// An array of parameters provided within the delegate
		/// to the function parameter.
		/// </summary>
		object [] param;

		#endregion Private Variables

		#region Constructor
        /// <summary>
		/// Initializes an instance of <see cref="Repeater"/>
        /// </summary>
        public Repeater() 
		{
			timer = new System.Windows.Forms.Timer();

			// disable by default
			this.timer.Interval = int.MaxValue;
			
			// timer delegate messaging wiring
			this.timer.Tick += new System.EventHandler(this.RepeatingHandler);
		}
		#endregion Constructor
		#region Dispose
        /// <summary>
		/// Disposes of the instance
        /// </summary>
        public void Dispose() 
		{
			this.function = null;
			if (timer != null) 
				timer.Dispose();
		}
		#endregion Dispose
		#region RepeatingHandler
        /// <summary>
        /// Handles the repeating timer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void RepeatingHandler(object sender, System.EventArgs e) 
		{
			System.DateTime now = System.DateTime.Now;

			// calculate the delta milliseconds
			System.TimeSpan totalElapsed = now.Subtract(this.then);
		
			// caluate the delay in milliseconds
			if (delay != null)
				timer.Interval = delay.GetDelay(totalElapsed.TotalMilliseconds);
			
			// invoke the function
			if (function != null)
				function.DynamicInvoke(this.param);
		}
		#endregion RepeatingHandler

        #region Repeating
        /// <summary>
        /// Enables or disables the repeat.
        /// </summary>
        public bool Repeating  
        {
            get { return this.timer.Enabled; }
            set 
            {
                if (value)
                {
                    // Without a delay class the repeater never starts.
                    if (this.delay != null)
                    {
                        this.timer.Interval = this.delay.GetDelay(0);
                        // Elapsed time is measured from each start, so the decay restarts on every
                        // press.
                        this.then = System.DateTime.Now;
                        this.timer.Start();
                    }
                }
                else
                {
                    this.timer.Stop();
                }
            }
        }
        #endregion Repeating

        #region Function
        /// <summary>
        /// Sets or gets the function delegate to call.
        /// </summary>
        public Delegate Function
        {
            get
            {
                return this.function;
            }
            set
            {
                this.function = value;
            }
        }
        #endregion Function

        #region Parameters

        public object[] Parameters 
        {
            get { return this.param; }
            set { this.param = value; }
        }

        #endregion Parameters

        #region DelayClass

        /// <summary>
        /// Sets or returns an <see cref="ICalculateDelay"/> class.
        /// </summary>
        public ICalculateDelay DelayClass 
        {
            get { return this.delay; }
            set { this.delay = value; }
        }

        #endregion DelayClass
	}
	#endregion Repeater Classes
} // namespace Infragistics.Win.UltraWinChart
