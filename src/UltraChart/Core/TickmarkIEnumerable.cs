using System.Collections;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// Returns an enumerator object.
	/// </summary>
	[ComVisible(true)]
	public class TickmarkIEnumerable : IEnumerable
	{
		TickmarkEnumerator _TickmarkEnumerator;

		/// <summary>
		/// Initializes a new instance of the <see cref="TickmarkIEnumerable"/> class.
		/// </summary>
		/// <param name="ruler">The ruler.</param>
		/// <param name="type">The type.</param>
		public TickmarkIEnumerable(RulerBase ruler, TickType type)
		{
			// One enumerator is made per enumerable and shared by every GetEnumerator call. A
			// second foreach on the same enumerable continues from where the last one stopped,
			// because Reset is not called.
			_TickmarkEnumerator = new TickmarkEnumerator(ruler,type);
		}

		#region IEnumerable Members

		/// <summary>
		/// Returns the tick mark enumerator.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return _TickmarkEnumerator;
		}

		#endregion
	}
}
