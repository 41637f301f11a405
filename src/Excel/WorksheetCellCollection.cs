/*
 * Holds the cells of one worksheet row, addressed by column index, on top of the shared row/column
 * collection base. It supplies that base with four things: a factory that builds a cell from the
 * owning row's index and a column index, the workbook's column limit as its maximum count, the
 * exception raised past that limit, and a format-limit check that visits every cell.
 */
#region Using directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Text;

using Infragistics.Excel.Serialization;

using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Excel
{
	/// <summary>
	/// A collection of cells in a WorksheetRow.
	/// </summary>
	[ComVisible( true )]
	public class WorksheetCellCollection : RowColumnCollectionBase<WorksheetCell>
	{
		#region Member Variables

		/// <summary>
		/// The owning row; its Index is stamped into every cell this collection creates.
		/// </summary>
		private WorksheetRow			row;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new WorksheetCellCollection.
		/// </summary>
		/// <param name="row">Owning WorksheetRow.</param>
		internal WorksheetCellCollection( WorksheetRow row )
			: 
			base( row.Worksheet )
		{
			this.row = row;
		}

		#endregion // Constructor

		#region Base Class Overrides

		#region CreateValue

		internal override WorksheetCell CreateValue( int index )
		{
			// The column index is narrowed to short below, so anything above 32767
			// (short.MaxValue) returns null instead of wrapping to a negative column.
			if ( 32767 < index )
				return null;

			return new WorksheetCell( this.Worksheet, this.row.Index, (short)index );
		}

		#endregion // CreateValue

		#region MaxCount

		/// <summary>
		/// Gets the maximum number of cells that are allowed in the collection.
		/// </summary>
		protected override int MaxCount
		{
			get
			{
				return this.Worksheet.Workbook.MaxColumnCount;
			}
		}

		#endregion // MaxCount	
    
		#region ThrowIndexOutOfRangeException

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validation not required for 'Throw' methods.")]
		internal override void ThrowIndexOutOfRangeException( int index )
		{
			// The index argument is not used; the message reports the workbook's column limit, the
			// same value MaxCount returns.
			throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_MaxColumns", this.Worksheet.Workbook.MaxColumnCount ) );
		}
		
		#endregion // ThrowIndexOutOfRangeException

		#region VerifyFormatLimits

		internal override void VerifyFormatLimits(FormatLimitErrors limitErrors, WorkbookFormat testFormat)
		{
			foreach (WorksheetCell cell in this)
			{
				cell.VerifyFormatLimits(limitErrors, testFormat);
			}
		}
		#endregion //VerifyFormatLimits					

		#endregion // Base Class Overrides

		#region Indexer
		
		/// <summary>
		/// Returns a cell at a particular index.
		/// </summary>
		public WorksheetCell this[int index]
		{
			get { return this.InternalIndexer( index ); }
		}
		
		#endregion // Indexer		
	}
}
