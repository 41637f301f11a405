using System;
using System.Collections;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// Enumerates tick marks used by an axis.
	/// </summary>
	[ComVisible(true)]
	public class TickmarkEnumerator : System.Collections.IEnumerator
	{
		RulerBase _Ruler;
		TickType _Type;
		//The change between display ticks interval step size.
		object _Tick;
		//Minor tick step size.
		object _HalfTick;
		object _Remainder;
		bool _FirstTime = true;
		//log interval
		double _Logtick;

		object _Current;

		/// <summary>
		/// Initializes a new instance of the <see cref="TickmarkEnumerator"/> class.
		/// </summary>
		/// <param name="ruler">The ruler.</param>
		/// <param name="type">The type.</param>
		public TickmarkEnumerator(RulerBase ruler, TickType type)
		{
			_Ruler = ruler;
			_Type = type;
			Reset();
		}

		#region IEnumerator Members

		/// <summary>
		/// Reset this enumerator.
		/// </summary>
		public void Reset()
		{
			// The tick settings are captured here. Changes to the ruler made after this point are
			// not seen until Reset is called.
			_Tick = _Ruler.TickIntervalResolved;
			_Logtick = _Ruler.LogTickIntervalResolved;
			_Remainder = _Ruler.TickAlignResolved;
			_HalfTick = null;
			
			if (_Type == TickType.Minor)
			{
				if (_Ruler.RulerType == NumericAxisType.Linear)
				{
					_HalfTick = _Ruler.Divide(_Tick, 2);
					// On a linear ruler the minor ticks use half the major interval, and an
					// alignment offset larger than that half is reduced modulo it. MoveNext
					// steps by _HalfTick.
					if(_Ruler.Compare(_HalfTick, _Remainder) < 0)
					{
						_Remainder = _Ruler.InverseNumericOf(
							System.Math.Abs(_Ruler.NumericOf(_Remainder)) % _Ruler.NumericOf(_HalfTick));
					}
			}	}
			_FirstTime = true;
		}

		/// <summary>
		/// Obtain the current type for this enumerator. Object must be cast using the 
		/// External T for our mapper.
		/// </summary>
		public object Current
		{
			get
			{
				return _Current;
			}
		}

		/// <summary>
		/// Moves the enumerator to the next value in the typed sequence of tick marks.
		/// </summary>
		/// <returns><b>true</b> if more ticks in sequence, <b>false</b> otherwise.</returns>
		public bool MoveNext()
		{
			if (_FirstTime)
			{
				//the Remainder is always affected by the window attributes.
				_Current = _Ruler.Add(_Remainder, _Ruler.WindowMinimum);
				//we would set this variable when we move or first get a window.
				_FirstTime = false;
			}
			else
			{
				_Current = _Ruler.Add(_Current, _HalfTick != null ? _HalfTick : _Tick);
			}
			// WindowMaximum is inclusive: a tick landing exactly on it is still produced.
			return _Ruler.Compare(_Current, _Ruler.WindowMaximum) <= 0;
		}

		#endregion
	}
}
