// Stand-in for the sparse array of the absent control framework's shared library; only its name is
// used here, by ISparseArrayItem.
namespace Infragistics.Shared
{
	/// <summary>An array that keeps its <see cref="ISparseArrayItem"/> items with owner data.</summary>
	public class SparseArray
	{
	}
}
