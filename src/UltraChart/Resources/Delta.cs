namespace Infragistics.UltraChart.Resources{ 
	/// <summary>
	/// Delta is a representation of the engineering delta of objects in this case around ranges of row indexes
	/// Essentially when one collection is changed this delta is created.
	/// </summary>
	internal enum Delta
	{
		/// <summary>
		/// Kind of change between two collections of row indexes.
		/// </summary>
		Equal,
		Add,
		Remove						
	}
}
