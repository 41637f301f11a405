/*
 * Holds a worksheet's rows and builds each one through CreateValue when it is first requested. The
 * number of rows is capped at the workbook's maximum row count. Format changes, format-limit
 * checks and hidden-state imports are passed on to every row the collection enumerates.
 */
using System.Runtime.InteropServices;
using Infragistics.Shared;








namespace Infragistics.Excel
{
	/// <summary>
	/// A collection of rows within a worksheet
	/// </summary>
    [ComVisible(true)]
	public class WorksheetRowCollection : RowColumnCollectionBase<WorksheetRow>
	{
		internal WorksheetRowCollection(Worksheet parentWorksheet) : base(parentWorksheet)
		{
		}

		internal override WorksheetRow CreateValue(int index)
		{
			// use the default hide state
			WorksheetRow row = new WorksheetRow(this.Worksheet, index);
			// A new row starts with the worksheet's default hidden state instead of being visible.
			row.Hidden = this.Worksheet.DefaultRowHidden;
			return row;
		}

		protected override int MaxCount
		{
			get { return this.Worksheet.Workbook.MaxRowCount; }
		}



		internal override void OnCurrentFormatChanged()
		{
			// The base handling runs first, and then each row passes the change on to its own
			// cells.
			base.OnCurrentFormatChanged();

			foreach (WorksheetRow row in this)
			{
				row.OnCurrentFormatChanged();
			}
		}

		internal override void ThrowIndexOutOfRangeException(int index)
		{
            // Going past the limit raises InvalidOperationException rather than an index
            // exception, and the message includes the workbook's maximum row count.
            throw new System.InvalidOperationException(SR.GetString("LE_InvalidOperationException_MaxRows", this.Worksheet.Workbook.MaxRowCount));
		}

        internal override void VerifyFormatLimits(FormatLimitErrors limitErrors, WorkbookFormat testFormat)
        {
            foreach (WorksheetRow row in this)
            {
                row.VerifyFormatLimits(limitErrors, testFormat);
            }
        }

        internal void InitializeFrom(HiddenRowCollection hiddenRows)
        {
            foreach (WorksheetRow row in this)
            {
                // Hidden is overwritten on every enumerated row, so any row missing from
                // hiddenRows becomes visible.
                row.Hidden = hiddenRows.Contains(row);
            }
        }


		/// <summary>
		/// Returns the row at the specified index
		/// </summary>
		public WorksheetRow this[int index]
		{
			get { return this.InternalIndexer(index); }
		}
	}
}
