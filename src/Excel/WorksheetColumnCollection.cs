/*
 * Holds a worksheet's columns on top of the shared row/column collection base. It supplies a
 * column factory, the workbook's column limit, the exception raised past that limit and a
 * per-column format-limit check. InitializeFrom copies hidden state from a separate hidden-column
 * collection onto the columns held here.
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
	/// A collection of columns in a worksheet.
	/// </summary>
	[ComVisible( true )]
	public class WorksheetColumnCollection : RowColumnCollectionBase<WorksheetColumn>
	{
		#region Constructor

		internal WorksheetColumnCollection( Worksheet parentWorksheet )
			: 
			base( parentWorksheet )
		{ 
		}
		#endregion //Constructor

		#region Base Class Overrides
		
		#region CreateValue
		/// <summary>
		/// Unlike the cell collection, there is no upper guard here; the index is passed through
		/// unchanged as an int.
		/// </summary>
		internal override WorksheetColumn CreateValue( int index )
		{
			return new WorksheetColumn( this.Worksheet, index );
		} 
		#endregion //CreateValue

		#region MaxCount

		/// <summary>
		/// Gets the maximum number of columns that are allowed in the collection.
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
			// The index argument is not used; the message reports the workbook's column limit.
			throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_MaxColumns", this.Worksheet.Workbook.MaxColumnCount ) );
		}
		
		#endregion // ThrowIndexOutOfRangeException

		#region VerifyFormatLimits
		internal override void VerifyFormatLimits(FormatLimitErrors limitErrors, WorkbookFormat testFormat)
		{
			foreach (WorksheetColumn column in this)
			{
				column.VerifyFormatLimits(limitErrors, testFormat);
			}
		} 
		#endregion //VerifyFormatLimits

		#endregion //Base Class Overrides	
    
		#region Indexer
		/// <summary>
		/// Returns a column at a particular index.
		/// </summary>
		public WorksheetColumn this[int index]
		{
			get { return this.InternalIndexer( index ); }
		}
		#endregion //Indexer		
        
		#region InitializeFrom
		internal void InitializeFrom( HiddenColumnCollection hiddenColumns )
		{
			// Every column yielded here is overwritten: one not contained in hiddenColumns becomes
			// visible, so earlier Hidden values are not kept. Columns present only in
			// hiddenColumns are not created or touched.
			foreach ( WorksheetColumn c in this )
			{
				c.Hidden = hiddenColumns.Contains( c );
			}
		} 
		#endregion //InitializeFrom
	}
}
