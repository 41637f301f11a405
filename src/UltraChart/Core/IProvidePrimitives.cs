using System;
using Infragistics.UltraChart.Core.Primitives;
namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// IProvidePrimitives gets the Primitive at the distinct row,column value in the appropriate graphics device.
	/// <seealso cref="Primitive"/>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IProvidePrimitives
	{
		/// <summary>
		/// Lets callers find the drawn primitive for a data cell; primitiveType narrows which kind
		/// is returned.
		/// </summary>
		Primitive GetPrimitiveFromRowColumn(int row, int column, Type primitiveType);
	}
}
