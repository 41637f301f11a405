/*
 * Adds a Repeat flag to a QuickTableRow and reports ElementType.QuickTableFooter, so code that
 * switches on Type can tell footers from body rows.
 */
using System;

namespace Infragistics.Documents.Report.QuickTable
{
	internal class QuickTableFooter : QuickTableRow, IQuickTableFooter
	{
		#region fields

		// private fields
		private bool _repeat;

		#endregion

		#region constructors

		public QuickTableFooter( Report report, QuickTable table ) : base( report, table )
		{
		}

		#endregion //constructors

		#region IQuickTableFooter (public properties)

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
		/// The visitor gets Process before the cells and Exit after them, so the footer's cells are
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
				return ElementType.QuickTableFooter;
			}
		}

		#endregion //Group (public methods)
	}
}
