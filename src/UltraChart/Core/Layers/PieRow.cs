using System;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// PieRow 
	/// </summary>
	internal struct PieRow
	{// used in sectoring
		/// <summary>
		/// Y is the value, Number a count, and Index the position of the slice in the source.
		/// </summary>
		internal double Y;
		internal int Number;
		internal int Index;
	}

}
