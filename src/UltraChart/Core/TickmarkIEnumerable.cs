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
		RulerBase _Ruler;
		TickType _Type;

		/// <summary>
		/// Initializes a new instance of the <see cref="TickmarkIEnumerable"/> class.
		/// </summary>
		/// <param name="ruler">The ruler.</param>
		/// <param name="type">The type.</param>
		public TickmarkIEnumerable(RulerBase ruler, TickType type)
		{
			// The ruler and type are kept so that every GetEnumerator call gets its own
			// enumerator, starting from the first tick.
			_Ruler = ruler;
			_Type = type;
		}

		#region IEnumerable Members

		/// <summary>
		/// Returns the tick mark enumerator.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return new TickmarkEnumerator(_Ruler,_Type);
		}

		#endregion
	}
}
