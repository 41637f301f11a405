/*
 * Adds an Inner flag to a QuickTableRow and reports ElementType.QuickTableDivider, so code that
 * switches on Type can tell dividers from ordinary rows.
 */
using System;

namespace Infragistics.Documents.Report.QuickTable
{
	internal class QuickTableDivider : QuickTableRow, IQuickTableDivider
	{
		#region fields

		// private fields
		private bool _inner;

		#endregion // fields

		#region constructors

		public QuickTableDivider( Report report, QuickTable table ) : base( report, table )
		{
		}
		
		#endregion //constructors

		#region IQuickTableDivider (public properties)

		public bool Inner
		{
			get
			{
				return _inner;
			}
			set
			{
				_inner = value;
			}
		}

		#endregion

		#region Group (public methods)
		
		public override ElementType Type
		{
			get
			{
				return ElementType.QuickTableDivider;
			}
		}

		/// <summary>
		/// The visitor gets Process before the cells and Exit after them, so the divider's cells
		/// are visited nested inside it.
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

		#endregion //Group (public methods)
	}
}
