using System;

namespace Infragistics.Win.CalcEngine
{
	#region UltraCalcReferenceEventArgs

	/// <summary>
	/// Provides data for events that concern a reference.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class UltraCalcReferenceEventArgs : EventArgs
	{
		#region Private Members

		/// <summary>
		/// Set only in the constructor; the event args never change the reference they carry.
		/// </summary>
		private IUltraCalcReference	 reference;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Constructs a new instance of the UltraCalcReferenceEventArgs class.
		/// </summary>
		public UltraCalcReferenceEventArgs( IUltraCalcReference reference )
		{
			this.reference = reference;
		}

		#endregion Constructor
	
		#region Public Properties

		/// <summary>
		/// Will represent the IUltraCalcReference refenece that has changed.
		/// </summary>
		public IUltraCalcReference Reference
		{
			// May be null, since the constructor stores whatever it is given.
			get
			{
				return this.reference;
			}
		}

		#endregion Public Properties
 
	}

	#endregion UltraCalcReferenceEventArgs


}
