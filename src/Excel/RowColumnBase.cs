using System;
using Infragistics.Shared;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Infragistics.Excel
{
	#region RowColumnBase

	/// <summary>
	/// What a row and a column have in common: owner, index, format, hidden state and outline level.
	/// </summary>
	[ComVisible( true )]
	public abstract class RowColumnBase
	{
		private Worksheet worksheet;
		private int index;
		private WorksheetCellFormatProxy cellFormat;
		private bool hidden;
		private int outlineLevel;

		internal RowColumnBase( Worksheet worksheet, int index )
		{
			this.worksheet = worksheet;
			this.index = index;
		}

		/// <summary>Gets the format of the row or column.</summary>
		public IWorksheetCellFormat CellFormat
		{
			get { return this.CellFormatInternal; }
		}

		/// <summary>Gets or sets whether the row or column is hidden.</summary>
		public bool Hidden
		{
			get { return this.hidden; }
			set { this.hidden = value; }
		}

		/// <summary>Gets the zero-based index.</summary>
		public int Index
		{
			get { return this.index; }
		}

		/// <summary>Gets or sets the outline (group) level, 0 to 7.</summary>
		public int OutlineLevel
		{
			get { return this.outlineLevel; }
			set
			{
				if ( value < 0 || 7 < value )
					throw new ArgumentOutOfRangeException( "value", value, SR.GetString( "LE_ArgumentOutOfRangeException_OutlineLevel" ) );

				this.outlineLevel = value;
			}
		}

		/// <summary>Gets the worksheet that owns the row or column.</summary>
		public Worksheet Worksheet
		{
			get { return this.worksheet; }
		}

		internal Workbook Workbook
		{
			get { return this.worksheet.Workbook; }
		}

		internal WorksheetCellFormatProxy CellFormatInternal
		{
			get
			{
				if ( this.cellFormat == null )
				{
					this.cellFormat = new WorksheetCellFormatProxy( this.Workbook.CellFormats, this.Workbook );
					this.cellFormat.Style = false;
				}
				return this.cellFormat;
			}
		}

		internal bool HasCellFormat
		{
			get { return this.cellFormat != null; }
		}

		internal virtual bool HasDataIgnoreHidden
		{
			get
			{
				if ( this.HasCellFormat && this.cellFormat.HasDefaultValue == false )
					return true;

				return this.outlineLevel != 0;
			}
		}

		internal virtual void VerifyFormatLimits( FormatLimitErrors limitErrors, WorkbookFormat testFormat )
		{
		}
	}

	#endregion // RowColumnBase

	#region RowColumnCollectionBase<T>

	/// <summary>
	/// A sparse, index-ordered collection whose items are created when first asked for.
	/// </summary>
	[ComVisible( true )]
	public abstract class RowColumnCollectionBase<T> : IEnumerable<T>, IEnumerable where T : class
	{
		private Worksheet worksheet;
		private SortedList<int, T> items = new SortedList<int, T>();

		internal RowColumnCollectionBase( Worksheet worksheet )
		{
			this.worksheet = worksheet;
		}

		internal abstract T CreateValue( int index );

		/// <summary>Gets the largest number of items allowed.</summary>
		protected abstract int MaxCount { get; }

		internal abstract void ThrowIndexOutOfRangeException( int index );

		internal abstract void VerifyFormatLimits( FormatLimitErrors limitErrors, WorkbookFormat testFormat );

		internal virtual void OnCurrentFormatChanged()
		{
		}

		/// <summary>Gets the number of items created so far.</summary>
		public int Count
		{
			get { return this.items.Count; }
		}

		internal Worksheet Worksheet
		{
			get { return this.worksheet; }
		}

		internal T GetIfCreated( int index )
		{
			T value;
			this.items.TryGetValue( index, out value );
			return value;
		}

		internal T InternalIndexer( int index )
		{
			if ( index < 0 || this.MaxCount <= index )
				this.ThrowIndexOutOfRangeException( index );

			T value;
			if ( this.items.TryGetValue( index, out value ) )
				return value;

			value = this.CreateValue( index );
			if ( value != null )
				this.items.Add( index, value );

			return value;
		}

		/// <summary>Gets an enumerator over the created items in index order.</summary>
		public IEnumerator<T> GetEnumerator()
		{
			return this.items.Values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.items.Values.GetEnumerator();
		}
	}

	#endregion // RowColumnCollectionBase<T>

	#region HiddenRowCollection / HiddenColumnCollection

	/// <summary>
	/// The rows hidden in a custom view.
	/// </summary>
	[ComVisible( true )]
	public class HiddenRowCollection : List<WorksheetRow>
	{
	}

	/// <summary>
	/// The columns hidden in a custom view.
	/// </summary>
	[ComVisible( true )]
	public class HiddenColumnCollection : List<WorksheetColumn>
	{
	}

	#endregion // HiddenRowCollection / HiddenColumnCollection
}
