using System;
using Infragistics.Shared;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using Infragistics.Excel.CalcEngine;
using Infragistics.Excel.Serialization;

namespace Infragistics.Excel
{
	#region IWorksheetCell

	/// <summary>
	/// What a cell and a merged region (acting as its top-left cell) have in common for formulas.
	/// </summary>
	internal interface IWorksheetCell
	{
		void DirtyReference();
		void InternalSetValue( object value );
		void SetFormulaOnCalcReference( bool canClearPreviouslyCalculatedValue );
		int ColumnIndex { get; }
		bool HasCellFormat { get; }
		bool IsOnWorksheet { get; }
		IWorksheetRegionBlockingValue RegionBlockingValue { get; }
		int RowIndex { get; }
		Worksheet Worksheet { get; }
	}

	/// <summary>
	/// A value that covers a whole region of cells (an array formula or a data table).
	/// </summary>
	internal interface IWorksheetRegionBlockingValue
	{
		WorksheetRegion Region { get; }
	}

	/// <summary>
	/// An owner told when the text of its formatted string changes.
	/// </summary>
	internal interface IFormattedStringOwner
	{
		void OnUnformattedStringChanged();
	}

	#endregion // IWorksheetCell

	#region WorksheetCell

	/// <summary>
	/// One cell of a worksheet: its value or formula and its format.
	/// </summary>
	[DebuggerDisplay( "Cell: {RowIndex}, {ColumnIndex}" )]
	[ComVisible( true )]
	public class WorksheetCell : IWorksheetCell, IFormattedStringOwner
	{
		#region Member Variables

		private Worksheet worksheet;
		private int rowIndex;
		private short columnIndex;
		private object value;
		private object calculatedValue;
		private int calculatedVersion = -1;
		private bool hasLoadedValue;
		private bool isCalculating;
		private WorksheetCellFormatProxy cellFormat;
		private WorksheetMergedCellsRegion mergedRegion;
		private WorksheetCellComment comment;
		private bool hasData;
		private WorksheetCellFormatData resolvedFormat;

		/// <summary>The number format dates are written with when their cell has none (built-in format 14).</summary>
		internal const string DefaultDateFormatString = "m/d/yyyy";

		#endregion // Member Variables

		#region Constructor

		internal WorksheetCell( Worksheet worksheet, int rowIndex, short columnIndex )
		{
			this.worksheet = worksheet;
			this.rowIndex = rowIndex;
			this.columnIndex = columnIndex;
		}

		#endregion // Constructor

		#region Public Properties

		/// <summary>Gets the format of the cell.</summary>
		public IWorksheetCellFormat CellFormat
		{
			get { return this.CellFormatInternal; }
		}

		/// <summary>Gets the zero-based column index.</summary>
		public int ColumnIndex
		{
			get { return this.columnIndex; }
		}

		/// <summary>Gets or sets the comment of the cell.</summary>
		public WorksheetCellComment Comment
		{
			get { return this.comment; }
			set
			{
				if ( this.comment == value )
					return;

				if ( this.comment != null )
					this.worksheet.CommentShapes.Remove( this.comment );

				this.comment = value;

				if ( value != null )
				{
					value.Cell = this;
					this.worksheet.CommentShapes.Add( value );
				}
			}
		}

		/// <summary>Gets the formula of the cell, or null.</summary>
		public Formula Formula
		{
			get { return this.value as Formula; }
		}

		/// <summary>Gets the zero-based row index.</summary>
		public int RowIndex
		{
			get { return this.rowIndex; }
		}

		/// <summary>
		/// Gets or sets the value of the cell. A cell with a formula gives the formula's result.
		/// </summary>
		public object Value
		{
			get
			{
				Formula formula = this.value as Formula;
				if ( formula == null )
					return this.value;

				// A result read from a file stands when the formula uses a function the engine lacks.
				if ( this.hasLoadedValue && formula.CanEvaluate( this.worksheet.Workbook ) == false )
					return this.calculatedValue;

				if ( this.calculatedVersion != this.worksheet.Workbook.CalcVersion && this.isCalculating == false )
				{
					this.isCalculating = true;
					try
					{
						this.calculatedValue = formula.Evaluate( this );
						this.calculatedVersion = this.worksheet.Workbook.CalcVersion;
					}
					finally
					{
						this.isCalculating = false;
					}
				}
				return this.calculatedValue;
			}
			set
			{
				if ( this.mergedRegion != null && ( this.mergedRegion.FirstRow != this.rowIndex || this.mergedRegion.FirstColumn != this.columnIndex ) )
					throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_SetValueOnMergedCell" ) );

				Formula formula = value as Formula;
				if ( formula != null )
				{
					formula.ApplyTo( this );
					return;
				}

				this.InternalSetValue( value );
			}
		}

		/// <summary>Gets the worksheet that owns the cell.</summary>
		public Worksheet Worksheet
		{
			get { return this.worksheet; }
		}

		#endregion // Public Properties

		#region Internal Properties

		internal object AssociatedDataTable
		{
			get { return null; }
		}

		internal IExcelCalcReference CalcReference
		{
			get { return new CellCalcReference( this ); }
		}

		internal WorksheetCellFormatProxy CellFormatInternal
		{
			get
			{
				if ( this.cellFormat == null )
				{
					this.cellFormat = new WorksheetCellFormatProxy( this.worksheet.Workbook.CellFormats, this.worksheet.Workbook );
					this.cellFormat.Style = false;
				}
				return this.cellFormat;
			}
		}

		internal bool HasCellFormat
		{
			get { return this.cellFormat != null; }
		}

		internal bool HasData
		{
			get { return this.hasData; }
		}

		internal object LastCalculatedValue
		{
			get { return this.calculatedValue; }
			set
			{
				this.calculatedValue = value;
				this.calculatedVersion = this.worksheet.Workbook.CalcVersion;
				this.hasLoadedValue = true;
			}
		}

		internal WorksheetCellFormatData ResolvedFormat
		{
			get
			{
				if ( this.resolvedFormat != null )
					return this.resolvedFormat;

				return this.HasCellFormat ? this.cellFormat.Element : this.worksheet.Workbook.CellFormats.DefaultElement;
			}
		}

		internal WorksheetRow Row
		{
			get { return this.worksheet.Rows[ this.rowIndex ]; }
		}

		internal object ValueInternal
		{
			get { return this.value; }
		}

		#endregion // Internal Properties

		#region Methods

		/// <summary>
		/// Parses a formula in A1 notation (starting with '=') and applies it to the cell.
		/// </summary>
		public void ApplyFormula( string formula )
		{
			Formula.Parse( formula, this.worksheet.Workbook.CellReferenceMode ).ApplyTo( this );
		}

		/// <summary>
		/// Gets the A1 address of the cell.
		/// </summary>
		public override string ToString()
		{
			return Utilities.GetColumnString( this.columnIndex ) + ( this.rowIndex + 1 ).ToString( CultureInfo.InvariantCulture );
		}

		internal void DirtyReference()
		{
			this.calculatedVersion = -1;
		}

		internal void InternalSetValue( object value )
		{
			this.InternalSetValue( value, true );
		}

		internal void InternalSetValue( object value, bool checkForBlockingValues )
		{
			if ( value is DBNull )
				value = null;

			if ( value is FormattedString )
				( (FormattedString)value ).Owner = this;

			this.value = value;
			this.calculatedVersion = -1;
			this.calculatedValue = null;
			this.hasLoadedValue = false;
			this.worksheet.Workbook.OnCellValueChanged();
		}

		/// <summary>
		/// Whether a value of a type the file formats have no cell type for is written as its text.
		/// </summary>
		internal static bool IsWrittenAsText( object value )
		{
			return value != null && ( value is string || value is FormattedString || value is bool || value is ErrorValue || value is Formula ||
				Infragistics.Excel.Serialization.BIFF8.BiffRecords.CellValueRecordBase.IsNumeric( value ) ) == false;
		}

		internal void SetFormulaOnCalcReference( bool canClearPreviouslyCalculatedValue )
		{
			if ( canClearPreviouslyCalculatedValue )
				this.calculatedVersion = -1;
		}

		internal void SetMergedCell( WorksheetMergedCellsRegion region )
		{
			this.mergedRegion = region;
		}

		internal void InitSerializationCache( WorkbookSerializationManager serializationManager, WorksheetCellFormatData rowFormatData, WorksheetCellFormatData defaultFormatData, ref bool hasShapes )
		{
			this.resolvedFormat = null;

			if ( this.mergedRegion != null && this.mergedRegion.HasCellFormat )
				this.resolvedFormat = this.mergedRegion.CellFormatInternal.Element;
			else if ( this.HasCellFormat )
				this.resolvedFormat = this.cellFormat.Element;
			else
				this.resolvedFormat = rowFormatData;

			// A date with no number format of its own is shown as a date.
			if ( this.value is DateTime && String.IsNullOrEmpty( this.resolvedFormat.FormatString ) )
			{
				WorksheetCellFormatData dateFormat = (WorksheetCellFormatData)this.resolvedFormat.CloneInternal();
				dateFormat.FormatString = WorksheetCell.DefaultDateFormatString;
				this.resolvedFormat = this.worksheet.Workbook.CellFormats.Resolve( dateFormat );
			}

			serializationManager.AddFormat( this.resolvedFormat );

			this.hasData = this.value != null || this.resolvedFormat != defaultFormatData;

			FormattedString formattedString = this.value as FormattedString;
			if ( formattedString != null )
				serializationManager.AddStringToSharedStringTable( formattedString );
			else if ( this.value is string )
				serializationManager.AddStringToSharedStringTable( new FormattedString( (string)this.value ) );
			else if ( WorksheetCell.IsWrittenAsText( this.value ) )
				serializationManager.AddStringToSharedStringTable( new FormattedString( this.value.ToString() ) );

			if ( this.comment != null )
				hasShapes = true;
		}

		internal void VerifyFormatLimits( FormatLimitErrors limitErrors, WorkbookFormat testFormat )
		{
			int maxColumnIndex = Workbook.GetMaxColumnCount( testFormat ) - 1;
			if ( maxColumnIndex < this.columnIndex )
				limitErrors.AddError( string.Format( SR.GetString( "LE_FormatLimitError_MaxColumnIndex" ), this.columnIndex, maxColumnIndex ) );
		}

		internal void OnCurrentFormatChanged()
		{
		}

		#endregion // Methods

		#region IWorksheetCell Members

		void IWorksheetCell.DirtyReference()
		{
			this.DirtyReference();
		}

		void IWorksheetCell.InternalSetValue( object value )
		{
			this.InternalSetValue( value );
		}

		void IWorksheetCell.SetFormulaOnCalcReference( bool canClearPreviouslyCalculatedValue )
		{
			this.SetFormulaOnCalcReference( canClearPreviouslyCalculatedValue );
		}

		bool IWorksheetCell.HasCellFormat
		{
			get { return this.HasCellFormat; }
		}

		bool IWorksheetCell.IsOnWorksheet
		{
			get { return true; }
		}

		IWorksheetRegionBlockingValue IWorksheetCell.RegionBlockingValue
		{
			get { return this.value as IWorksheetRegionBlockingValue; }
		}

		#endregion // IWorksheetCell Members

		#region IFormattedStringOwner Members

		void IFormattedStringOwner.OnUnformattedStringChanged()
		{
		}

		#endregion // IFormattedStringOwner Members
	}

	#endregion // WorksheetCell

	#region WorksheetRegion

	/// <summary>
	/// A rectangular block of cells on a worksheet.
	/// </summary>
	[ComVisible( true )]
	public class WorksheetRegion
	{
		private Worksheet worksheet;
		private int firstRow;
		private int firstColumn;
		private int lastRow;
		private int lastColumn;

		internal WorksheetRegion( Worksheet worksheet, int firstRow, int firstColumn, int lastRow, int lastColumn )
			: this( worksheet, firstRow, firstColumn, lastRow, lastColumn, true )
		{
		}

		internal WorksheetRegion( Worksheet worksheet, int firstRow, int firstColumn, int lastRow, int lastColumn, bool shouldVerify )
		{
			if ( shouldVerify && ( lastRow < firstRow || lastColumn < firstColumn ) )
				throw new ArgumentException( SR.GetString( "LE_ArgumentException_InvalidRegion" ) );

			this.worksheet = worksheet;
			this.firstRow = firstRow;
			this.firstColumn = firstColumn;
			this.lastRow = lastRow;
			this.lastColumn = lastColumn;
		}

		/// <summary>Gets the first column index.</summary>
		public int FirstColumn { get { return this.firstColumn; } }

		/// <summary>Gets the first row index.</summary>
		public int FirstRow { get { return this.firstRow; } }

		/// <summary>Gets the last column index.</summary>
		public int LastColumn { get { return this.lastColumn; } }

		/// <summary>Gets the last row index.</summary>
		public int LastRow { get { return this.lastRow; } }

		/// <summary>Gets the worksheet of the region.</summary>
		public Worksheet Worksheet { get { return this.worksheet; } }

		internal WorksheetCell TopLeftCell
		{
			get { return this.worksheet.Rows[ this.firstRow ].Cells[ this.firstColumn ]; }
		}

		internal virtual void ApplyFormulaToRegion( Formula formula, ref IWorksheetCell firstAppliedToCell )
		{
			for ( int r = this.firstRow; r <= this.lastRow; r++ )
			{
				for ( int c = this.firstColumn; c <= this.lastColumn; c++ )
				{
					WorksheetCell cell = this.worksheet.Rows[ r ].Cells[ c ];
					if ( firstAppliedToCell == null )
						firstAppliedToCell = cell;

					formula.ApplyTo( firstAppliedToCell, cell );
				}
			}
		}

		/// <summary>Gets the number of columns.</summary>
		public int Width { get { return this.lastColumn - this.firstColumn + 1; } }

		/// <summary>Gets the number of rows.</summary>
		public int Height { get { return this.lastRow - this.firstRow + 1; } }

		internal bool IsSingleCell
		{
			get { return this.firstRow == this.lastRow && this.firstColumn == this.lastColumn; }
		}

		internal IExcelCalcReference CalcReference
		{
			get
			{
				if ( this.IsSingleCell )
					return this.TopLeftCell.CalcReference;

				return new RegionCalcReference( this );
			}
		}

		/// <summary>Gets the A1 text of the region.</summary>
		public override string ToString()
		{
			return Utilities.GetColumnString( this.firstColumn ) + ( this.firstRow + 1 ) + ":" + Utilities.GetColumnString( this.lastColumn ) + ( this.lastRow + 1 );
		}
	}

	#endregion // WorksheetRegion


}
