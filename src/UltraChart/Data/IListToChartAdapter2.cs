namespace Infragistics.UltraChart.Data
{
	using System;
	using System.Data;
	using System.Collections;
	
	using System.Runtime.InteropServices;
	using System.Security.Permissions;
	using Infragistics.Shared.Serialization;
	using Infragistics.UltraChart.Shared.Events;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Data.Series;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Core.Primitives;
	using System.ComponentModel;

	

	/// <summary>
	/// A object implementing the <see cref="Infragistics.UltraChart.Data.IChartDataAdapter"/> that transforms an object implementing the IList interface into a format usable by the charting engine.
	/// </summary>
	/// <remarks>
	/// <para class="body">Use this adapter to transform an object implementing the IList interface so that it can be used as the DataSource of a chart. Each non-null list item becomes a row, and its properties become the columns.</para>
	/// </remarks>
	[ComVisible(true)]
	public class IListToChartAdapter2 : ChartDataAdapter
	{
		/// <summary>
		/// One row per non-null list item, each holding that item's properties as name, type and
		/// value.
		/// </summary>
		private NTV[][] internalNTV;
		private int totalRows=0;
		/// <summary>
		/// Starts at 1024 and drops to the smallest non-empty property count found, so every column
		/// index exists in every row; with no rows or only empty rows it stays 1024.
		/// </summary>
		private int totalColumns = 1024;

		
		/// <summary>
		/// Creates a new instance of the IListToChartAdapter2 class.
		/// </summary>
		/// <param name="enumerable">An object that implements the IList interface.</param>
		public IListToChartAdapter2(IList enumerable)
		{
			object uoo=null;

			// First pass counts non-null items so the row array can be sized exactly; nulls are
			// skipped, so row numbers do not match list indexes once a null is present.
			for (int i=0; i<enumerable.Count; i++)
			{
				uoo = enumerable[i];
				if (uoo!=null)
					totalRows++;
			}

            // With an empty or all-null list internalNTV stays null, and any cell access then
            // throws.
            if ( totalRows > 0 )
            {
                internalNTV = new NTV[totalRows][];

                ITypedList itl = enumerable as ITypedList;

                PropertyDescriptorCollection pdc;
        
                if (itl != null) 
                {
                    // A typed list supplies one shared property set for every item; otherwise each
                    // item's own properties are read.
                    pdc = itl.GetItemProperties((PropertyDescriptor[])null);
                } 
                else 
                {
                    pdc = null;
                }
		
                uoo=null;
                int listIndex = 0;
                for (int i=0; i<enumerable.Count; i++)
                {
                    uoo = enumerable[i];
                    if (uoo!=null)
                    {
                        // listIndex advances only for non-null items, in step with the count from
                        // the first pass.
                        internalNTV[listIndex] = NTV.GetNTV(uoo, pdc);
                        // Rows with no properties are ignored when narrowing the column count.
                        if ((this.internalNTV[listIndex].Length > 0) && (this.internalNTV[listIndex].Length < this.totalColumns))
                            this.totalColumns = this.internalNTV[listIndex].Length;
                        listIndex++;
                    }
                }
            }
		}

		/// <summary>
		/// Returns the number of rows the underlying object returns.
		/// </summary>
		/// <returns>An integer indicating the total number of rows the underlying object returns.</returns>
		public override int GetRowCount()
		{
			return this.totalRows;
		}
		
		/// <summary>
		/// Returns the number of columns the underlying object returns.
		/// </summary>
		/// <returns>An integer indicating the total number of columns the underlying object returns.</returns>
		public override int GetColumnCount()
		{
			return this.totalRows > 0 ? this.totalColumns : 0;
		}
		
		/// <summary>
		/// Returns a numeric value for the specified cell in the underlying object.
		/// </summary>
		/// <param name="row">The row of the item whose value is required.</param>
		/// <param name="column">The column of the item whose value is required.</param>
		/// <returns>A double value at the specified row and column.</returns>
		public override double GetValue(int row, int column)
		{
			if (row < this.GetRowCount())
			{
				return Convert.ToDouble(this.internalNTV[row][column].Value);
			}
			else 
			{
				return 0.0;
			}
		}

		/// <summary>
		/// Returns an object for the specified cell in the underlying object.
		/// </summary>
		/// <param name="row">The row of the item whose value is required.</param>
		/// <param name="column">The column of the item whose value is required.</param>
		/// <returns>An object at the specified row and column.</returns>
		public override object GetObjectValue(int row, int column)
		{
			if (row < this.GetRowCount())
			{
				return this.internalNTV[row][column].Value;
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// Returns a string representation for the specified cell in the underlying object.
		/// </summary>
		/// <param name="row">The row of the item whose value is required.</param>
		/// <param name="column">The column of the item whose value is required.</param>
		/// <returns>A string representation of the object at the specified row and column.</returns>
		/// <exception cref="NullReferenceException">A null reference is encountered.</exception>
		public override string GetStringValue(int row, int column)
		{
			// No row check here, unlike GetObjectValue; an out-of-range row or null value throws.
			return this.internalNTV[row][column].Value.ToString();
		}

		/// <summary>
		/// Returns an object that represents the label of the specified row.
		/// </summary>
		/// <param name="row">The row of the label being required.</param>
		/// <returns>An object representing a row label at the specified index.</returns>
		/// <remarks>
		/// This method uses the first string column of the row, otherwise ROW followed by the index value.
		/// </remarks>
		public override object GetRowLabel(int row)
		{
			// The first string-typed property wins as the label; a null value there gives the text
			// "null".
			if (row < this.GetRowCount())
			{
				NTV[] currentNTVs = this.internalNTV[row];
				
				for (int column = 0; column < currentNTVs.Length; column++)
				{
					NTV currentNTV = currentNTVs[column];
					
					if (currentNTV.Type.Equals(typeof(System.String)))
					{
						return currentNTV.Value == null ? "null" : currentNTV.Value.ToString();
					}
				}

				// no string column was found - use the rowLabelColumns property if is set
				if (this.useRowLabel && this.rowLabelsColumn >= 0 && this.internalNTV.Length > 0 && this.rowLabelsColumn < this.internalNTV[0].Length
                    && this.internalNTV[row][this.rowLabelsColumn] != null && this.internalNTV[row][this.rowLabelsColumn].Value != null )
					return this.internalNTV[row][this.rowLabelsColumn].Value.ToString();
			}			
			// Used when the row is out of range, or has neither a string property nor a usable
			// label column.
			return "ROW" + row;			
		}

		/// <summary>
		/// Returns the label of the specified column.
		/// </summary>
		/// <param name="column">The column of the label being required.</param>
		/// <returns>A column label object.</returns>
		/// <remarks>
		/// This method uses the property name of the column.
		/// </remarks>
		public override object GetColumnLabel(int column)
		{
			// Names come from the first row only, assuming all rows share the same property order.
			return this.internalNTV[0][column].Name;
		}
		
		/// <summary>
		/// Determines whether the given column represents numeric data in underlying object.
		/// </summary>
		/// <param name="column">The column to analyze.</param>
		/// <returns>True if the column contains strictly numeric data.</returns>
		public override bool IsColumnNumeric(int column) 
		{
			bool result = false;
			// True as soon as any row has a numeric value or a numeric declared type in the
			// column; a null value falls back to the declared type.
			for (int row = 0; row < this.totalRows; row++ )
			{
				object o;
				{
					o = this.GetObjectValue(row,column);						
					if (o != null && Infragistics.UltraChart.Data.Util.NumericTypes.ContainsKey( o.GetType() ) )
						result = true;					
					else
						result = (((this.internalNTV != null) && (this.internalNTV.Length > 0) && (this.internalNTV[row] != null) && (this.internalNTV[row].Length > column) && (this.internalNTV[row][column] != null)) && Infragistics.UltraChart.Data.Util.NumericTypes.ContainsKey( this.internalNTV[row][column].Type) );					
				}	
				if (result) 
					break;
			}
			return result;
		}

		/// <summary>
		/// Determines whether the given column represents datetime data in underlying object.
		/// </summary>
		/// <param name="column">The column to analyze.</param>
		/// <returns>True if the column contains strictly DateTime data.</returns>
		public override bool IsColumnDateTime(int column)
		{
			// Either the first row's value or its declared type being DateTime qualifies, so a
			// null first value still counts when the property is DateTime.
			if ((this.GetObjectValue(0,column) is System.DateTime) || (((this.internalNTV != null) && (this.internalNTV.Length > 0) && (this.internalNTV[0] != null) && (this.internalNTV[0].Length > column) && (this.internalNTV[0][column] != null)) && (this.internalNTV[0][column].Type == typeof(System.DateTime))))
				return true;
			return false;
		}
		
		/// <summary>
		/// Determines whether the given column represents strings in underlying object.
		/// </summary>		
		/// <param name="column">The column to analyze.</param>
		/// <returns>True if the column contains strictly string data.</returns>
		public override bool IsColumnString(int column)
		{
			// Either the first row's value or its declared type being string qualifies, so a null
			// first value still counts when the property is string.
			if ((this.GetObjectValue(0,column) is System.String) || (((this.internalNTV != null) && (this.internalNTV.Length > 0) && (this.internalNTV[0] != null) && (this.internalNTV[0].Length > column) && (this.internalNTV[0][column] != null)) && (this.internalNTV[0][column].Type == typeof(System.String))))
				return true;
			return false;
		}

		/// <summary>
		/// Indicates if the given item is numeric.
		/// </summary>
		/// <param name="row">The row of the item to analyze.</param>
		/// <param name="column">The column of the item to analyze.</param>
		/// <returns>True if the item at the specified row and column is numeric.</returns>
		public override bool IsColumnNumeric(int row, int column) 
		{
			
			// Only the runtime type of the value is checked; a null value always counts as
			// non-numeric.
			object o = this.GetObjectValue(row,column);
			if (o != null)
				return (Infragistics.UltraChart.Data.Util.NumericTypes.ContainsKey( o.GetType()));
			return false;

			
		}
	}


	// this class simply extracts name, type and value information
	// from the properties of an object.
	internal class NTV 
	{
		private string _Name;
		private System.Type _Type;
		private object _Value;


		public string Name 
		{
			get	
			{
				return this._Name;
			}
			set	
			{
				this._Name = value;
			}
		}
		
		public System.Type Type 
		{
			get	
			{
				return this._Type;
			}
			set	
			{
				this._Type = value;
			}
		}
		
		public object Value 
		{
			get	
			{
				return this._Value;
			}
			set	
			{
				this._Value = value;
			}
		}
		
		public NTV(string name, System.Type type, object val) 
		{
			this.Name = name;
			this.Type = type;
			this.Value = val;
		}

		public static NTV[] GetNTV(object objectUnderObservation) 
		{
			return GetNTV(objectUnderObservation, null);
		}

        public static NTV[] GetNTV(object objectUnderObservation, PropertyDescriptorCollection props)
        {
            if (props == null)
            {
                // Without a shared property set, properties are taken from this object alone, so
                // rows of different types can differ in count and order.
                props = TypeDescriptor.GetProperties(objectUnderObservation);
            }
		
            NTV[] result = new NTV[props.Count];
            for (int i=0; i<props.Count; i++)
            {
                object oValue = props[i].GetValue(objectUnderObservation);
                // DBNull is turned into null so the adapters' null checks treat it as missing.
                if (oValue is DBNull)
                    oValue = null;

                result[i] = new NTV(props[i].Name,props[i].PropertyType,oValue);
            }
		
            return result;
        }
	}
}
