/*
 * Models one worksheet column, adding a width, a collapse-indicator flag and a cached has-data
 * flag used when saving. InitSerializationCache must run before HasData is read, and it compares
 * each column with the column passed as previous. The format-limit check reports a column whose
 * index is past what a target format allows.
 */
#region Using directives

using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Text;
using Infragistics.Excel.Serialization;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Excel
{
	/// <summary>
	/// Represents a column in a worksheet.
	/// </summary>
	[DebuggerDisplay( "Column: Index - {Index}" )]
	[ComVisible( true )]
	public class WorksheetColumn : RowColumnBase
	{
		#region Member Variables

		private bool	hasCollapseIndicator;
		private bool	hasData;
		/// <summary>
		/// -1 means no width has been set; the setter clamps to 0..65535, so once set, the column
		/// cannot return to the unset state through Width.
		/// </summary>
		private int		width = -1;

		#endregion // Member Variables

		#region Constructor

		internal WorksheetColumn( Worksheet worksheet, int index )
			:
			base( worksheet, index )
		{
		}

		#endregion //Constructor

		#region Base Class Overrides

		#region HasDataIgnoreHidden
		
		internal override bool HasDataIgnoreHidden
		{
			get
			{
				if ( base.HasDataIgnoreHidden )
					return true;
				
				if (this.width >= 0)
					return true;

				if (this.hasCollapseIndicator)
					return true;

				return false;
			}
		}
		
		#endregion //HasDataIgnoreHidden

		#region VerifyFormatLimits
		internal override void VerifyFormatLimits(FormatLimitErrors limitErrors, WorkbookFormat testFormat)
		{
			base.VerifyFormatLimits(limitErrors, testFormat);

			// Turns the format's column count into the highest zero-based index; e.g. a count of
			// 256 gives 255, so a column with Index 256 is reported.
			int maxCount = Workbook.GetMaxColumnCount(testFormat) - 1;

			if (maxCount < this.Index)
			{
				limitErrors.AddError(string.Format(SR.GetString("LE_FormatLimitError_MaxColumnIndex"),
					this.Index, maxCount));
			}
		}
		#endregion //VerifyFormatLimits

		#endregion //Base Class Overrides	

		#region Serialization methods

		#region InitSerializationCache

		internal void InitSerializationCache( WorkbookSerializationManager serializationManager, WorksheetColumn previousColumn )
		{
			int previousOutlineLevel = 0;
			bool previousHidden = false;

			// Only an immediately adjacent previous column counts: previous Index 4 with this
			// Index 5 uses its values, but a gap (previous Index 3) keeps level 0 and not hidden.
			if ( previousColumn != null &&
				 previousColumn.Index + 1 == this.Index )
			{
				previousOutlineLevel = previousColumn.OutlineLevel;
				previousHidden = previousColumn.Hidden;
			}

			// Set before the next line reads HasDataIgnoreHidden, which returns true when this
			// flag is set; e.g. previous hidden at level 2 and this column at level 1 gives true.
			this.hasCollapseIndicator = 
				( ( previousHidden ) && ( this.OutlineLevel < previousOutlineLevel ) );

			// A hidden column always counts as having data.
			this.hasData = ( !this.Hidden ) ? this.HasDataIgnoreHidden : true; 

			if ( this.HasData )
			{
				serializationManager.AddFormat( this.CellFormatInternal.Element );
			}
		} 

		#endregion //InitSerializationCache  

		#endregion //Serialization methods

		#region Public Properties

		#region Width

		/// <summary>
		/// Gets/Sets the width of the column.
		/// </summary>
		public int Width
		{
			get
			{
				return this.width;
			}
			set
			{
				if (this.width != value)
				{
					if (value < 0)
						value = 0;

					if (65535 < value)
						value = 65535;

					this.width = value;
				}
			}
		} 
		#endregion //Width

		#region Internal Properties

		#region HasCollapseIndicator
		
		internal bool HasCollapseIndicator
		{
			get
			{
				return this.hasCollapseIndicator;
			}
		}

		#endregion //HasCollapseIndicator	
	
		#region HasData
        
		internal bool HasData
		{
			get
			{
				return this.hasData;
			}
		}
		
		#endregion //HasData

		#endregion //Internal Properties	
	
		#endregion //Public Properties	
	}
}
