/*
 * Adds a Repeat flag to a QuickTableRow and reports ElementType.QuickTableHeader, so code that
 * switches on Type can tell headers from body rows.
 */
using System;

namespace Infragistics.Documents.Report.QuickTable
{
	internal class QuickTableHeader : QuickTableRow, IQuickTableHeader
	{
		#region fields

		// private fields
		private bool _repeat;

		#endregion

		#region constructors

		public QuickTableHeader( Report report, QuickTable table ) : base( report, table )
		{
		}

		#endregion //constructors

		#region IQuickTableHeader (public properties)

		public bool Repeat
		{
			get
			{
				return _repeat;
			}
			set
			{
				_repeat = value;
			}
		}

		#endregion

		#region Group (public methods)

		/// <summary>
		/// The visitor gets Process before the cells and Exit after them, so the header's cells are
		/// visited nested inside it.
		/// </summary>
		public override void Process( Visitor visitor )
		{
			visitor.Process( this );
			foreach ( QuickTableCell cell in _cells )
			{
				cell.Process( visitor );
			}
			visitor.Exit( this );
		}
		
		public override ElementType Type
		{
			get
			{
				return ElementType.QuickTableHeader;
			}
		}

		#endregion //Group (public methods)
	}
}
