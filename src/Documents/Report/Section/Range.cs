#region Using clauses

using System;

#endregion

namespace Infragistics.Documents.Report.Section
{
	/// <summary>
	/// A class representing an interval of consecutive pages from a document.
	/// </summary>
	/// <remarks>For the convenience of report creators, this class implements the IRange interface which contains only <b>public members</b>.</remarks>
	internal class Range : IRange
	{
		#region Member variables

		private int _start;
		private int _end;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="Range"/>.
		/// </summary>
		public Range( )
			: this( 1, -1 )
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Range"/>.
		/// </summary>
		/// <param name="start">A start page number of the range.</param>
		/// <param name="end">An end page number (or -1 if value is undefined).</param>
		public Range( int start, int end )
		{
			_start = start;
			_end = end;
		}

		#endregion

		#region Public members

		/// <summary>
		/// End page number of the range (-1 if undefined).
		/// </summary>
		public int End
		{
			get { return _end; }
			set { _end = value; }
		}

		/// <summary>
		/// Start page number of the range.
		/// </summary>
		public int Start
		{
			get { return _start; }
			set { _start = value; }
		}

		/// <summary>
		/// Checks whether specified page number is within this range.
		/// </summary>
		/// <param name="number">A page number.</param>
		/// <returns>True if number is within this range, false otherwise.</returns>
		public bool Contains( int number )
		{
			// Both bounds are inclusive and one-based. An end of -1 means the range is open-ended,
			// for example (3, -1) covers page 3 and every page after it. Any other end below start
			// matches no page.
			if( number >= _start )
			{
				if( _end == -1 )
					return true;

				if( number <= _end )
					return true;
			}

			return false;
		}

		#endregion
	}
}
