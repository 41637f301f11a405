using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// Interface that must be implemented by items to be stored in SparseArrays.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface ISparseArrayItem 
	{
		#region SetOwnerData
		/// <summary>
		/// Sets owner information for the item.
		/// </summary>
		/// <param name="ownerData">Object representation/value of the owner.</param>
		/// <param name="context">SparseArray that owns the object.</param>
		void SetOwnerData(object ownerData, SparseArray context);
		#endregion //SetOwnerData

		#region GetOwnerData

		/// <summary>
		/// Gets owner information for the item.
		/// </summary>
		/// <param name="context">SparseArray that owns the object.</param>
		/// <returns>The owner object.</returns>
		object GetOwnerData(SparseArray context);
		#endregion //GetOwnerData
	}

	/// <summary>
	/// Interface that must be implemented by items to be stored in SparseArrays that may have multiple values at one index.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface ISparseArrayMultiItem : ISparseArrayItem	
	{
		#region ScrollCount

		/// <summary>
		/// Number of items in this item.
		/// </summary>
		int ScrollCount { get; }

		#endregion //ScrollCount

		#region GetItemAtScrollIndex
		/// <summary>
		/// Returns the instance of the item stored within it at the indicated index position.
		/// </summary>
		/// <param name="scrollIndex">Index of the item to be returned from the call.</param>
		/// <returns>Item stored at the given <i>index</i>.</returns>
		object GetItemAtScrollIndex(int scrollIndex );
		#endregion //GetItemAtScrollIndex
	}
}
