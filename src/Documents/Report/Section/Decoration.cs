#region Using clauses

using System;

using Infragistics.Documents.Report.Text;

#endregion

namespace Infragistics.Documents.Report.Section
{
	/// <summary>
	/// Represents a report decoration holding other elements (e.g. images or text elements).
	/// </summary>
	/// <remarks>For the convenience of report creators, this class implements the IDecoration interface which contains only <b>public members</b>.</remarks>
	internal class Decoration : Panel, IDecoration
	{
		#region Member variables

		private bool				_rear = false;
		private MasterRange			_masterRange;
		private RangeCollection	_ranges;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="Decoration"/> and associates it with the specified <b>Report</b>.
		/// </summary>
		/// <param name="report">An associated <b>Report</b> object.</param>
		public Decoration( Report report )
			: base( report )
		{
			_masterRange = MasterRange.All;
			_ranges = new RangeCollection( );
		}

		#endregion

		#region Public members

		/// <summary>
		/// Specifies whether the decoration is displayed on all pages, on even pages or on odd pages (default is all pages).
		/// </summary>
		public MasterRange MasterRange
		{
			get { return _masterRange; }
			set { _masterRange = value; }
		}

		/// <summary>
		/// A collection of page ranges on which the decoration is displayed.
		/// </summary>
		public RangeCollection Ranges
		{
			get { return _ranges; }
		}

		/// <summary>
		/// Bool value specifying whether a decoration goes on top of a page content or at the back (default is false).
		/// </summary>
		public bool Rear
		{
			get { return _rear; }
			set { _rear = value; }
		}

		/// <summary>
		/// Adds a new range object to the ranges collection.
		/// </summary>
		/// <returns>A new range object.</returns>
		public IRange AddRange( )
		{
			Range range = new Range( );
			_ranges.Add( range );

			return range;
		}

		/// <summary>
		/// Adds a new range object to the ranges of this object.
		/// </summary>
		/// <param name="start">A start page number of the range.</param>
		/// <param name="end">An end page number (or -1 if value is undefined).</param>
		/// <returns>A new range object.</returns>
		public IRange AddRange( int start, int end )
		{
			Range range = new Range( start, end );
			_ranges.Add( range );

			return range;
		}

		/// <summary>
		/// Checks whether the decoration is displayed on the specified page.
		/// </summary>
		/// <param name="pageIndex">A page number.</param>
		/// <returns>True if the decoration is displayed on the page, false otherwise.</returns>
		public bool InRange( int pageIndex )
		{
			// pageIndex is zero-based, while ranges and even/odd use one-based page numbers. For
			// example, index 0 is page 1, which counts as odd.
			int current = pageIndex + 1;
			switch(_masterRange)
			{
				case MasterRange.All:
					break;
				case MasterRange.Even:
					if( ( current % 2 ) != 0 )
						return false;
					break;
				case MasterRange.Odd:
					if( ( current % 2 ) == 0 )
						return false;
					break;
			}

			// An empty range collection means every page that passes the even/odd filter shows the
			// decoration.
			if( _ranges.Count == 0 )
				return true;

			// Ranges are combined as a union: the first range that contains the page is enough.
			foreach( Range range in _ranges )
			{
				if( range.Contains( current ) )
					return true;
			}

			return false;
		}

		#endregion

		#region Protected members

		/// <summary>
		/// This method is used by the library internally. You should not call it directly.
		/// </summary>
		/// <param name="visitor">A <see cref="Visitor"/> object.</param>
		public override void Process( Visitor visitor )
		{
			visitor.Process( this );

			foreach( Element element in _content )
			{
				element.Process( visitor );
			}

			visitor.Exit( this );
		}

		/// <summary>
		/// This property is used by the library internally. You should not rely on it.
		/// </summary>
		public override ElementType Type
		{
			get { return ElementType.Decoration; }
		}

		#endregion
	}
}
