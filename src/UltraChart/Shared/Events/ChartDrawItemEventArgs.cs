using System;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// Summary description for ChartDrawItemEventArgs.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
    public class ChartDrawItemEventArgs : EventArgs
	{

		/// <summary>
		/// Get a primitive
		/// </summary>
		public Primitive Primitive
		{
			get
			{
				return _Primitive;
			}
            set
            {
                _Primitive = value;
            }
		}

		/// <summary>
		/// default constructor
		/// </summary>
		public ChartDrawItemEventArgs()
		{
		}

		/// <summary>
		/// Construct with a primitive
		/// </summary>
		/// <param name="primitive"></param>
		public ChartDrawItemEventArgs( Primitive primitive ) : this()
		{
			// Chains to the default constructor, which does nothing else.
			this._Primitive = primitive;
		}

		/// <summary>
		/// Get if this Primitive came from a Grid
		/// </summary>
		public bool HasData
		{
			get 
			{
				// True when the primitive is graphed or a container; throws if no primitive was
				// given.
				return ( ( this._Primitive.Caps & (PCaps.Graphed | PCaps.Container ) ) > 0 );
			}
		}

		#region implementation

		private Primitive _Primitive;
		#endregion implementation
	}
}
