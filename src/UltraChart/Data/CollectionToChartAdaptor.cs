using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
#region NTV
internal sealed class NTV
{
	/// <summary>
	/// Reads every public instance field and property with its current value. An indexed property
	/// would throw here, because no index arguments are passed.
	/// </summary>
	internal static NTV[] GetNTV(object objectToElicitMembersFrom)
	{
		MemberInfo[] members = objectToElicitMembersFrom.GetType().FindMembers(MemberTypes.Field|MemberTypes.Property,
			BindingFlags.Instance|BindingFlags.Public, null, null);
		// Sized to the member count, and every slot is filled because each member is either a
		// property or a field.
		NTV[] Members = new NTV[members.Length];

		PropertyInfo pi;
		FieldInfo fi;
		int idx = 0;

		foreach (MemberInfo mi in members)
		{
			if (mi is PropertyInfo)
			{
				pi = (PropertyInfo) mi;
				Members[idx++] = 
					new NTV(mi.Name,pi.PropertyType,pi.GetValue((object) objectToElicitMembersFrom,null));
			}
			else
			{
				fi = (FieldInfo)mi;
				Members[idx++] =
					new NTV(mi.Name,fi.FieldType,fi.GetValue((object) objectToElicitMembersFrom));
			}
		}
		return Members;
	}

	internal NTV(string name, Type type, object val)
	{
		this.Name = name; this.Type = type; this.Value = val;
	}

	internal string Name;
	internal Type Type;
	internal object Value;
}
#endregion
namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// This class is responsible for adapting a collection of strongly type or weakly types ie:
	/// ICollection as a data provider for the chart.
	/// </summary>
	[ComVisible(true)]
	public class CollectionToChartAdapter : ChartDataAdapter, IDisposable
	{
		private DataTable		tableConnectedTo;
		private CollectionBase	collection;
		private bool			isStronglyTyped;

		// dispose method
		public void Dispose()
		{
			Dispose(true);
		}


		protected virtual void Dispose(bool disposing)
		{
			if(disposing) 
			{
				if(this.tableConnectedTo!=null) 
				{
					this.tableConnectedTo.Dispose();
					this.tableConnectedTo=null;
				}
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="connectTo">Collection to connect to</param>
		public CollectionToChartAdapter(CollectionBase connectTo)
		{
			collection = connectTo;

			// The invariant culture keeps conversions and comparisons of the copied values from
			// depending on the user's locale.
			tableConnectedTo = new DataTable();
            
            tableConnectedTo.Locale = CultureInfo.InvariantCulture;


			// The collection is copied once at construction, so later changes to it are not seen.
			FillTable();
		}

		private void FillTable()
		{
			// Create columns
			CreateTable();

			// fill columns with data
			FillData();
		}

		private void CreateTable()
		{
         
			// Column types are taken from the first item only. An empty collection adds no columns.
			IEnumerator enumerator = collection.GetEnumerator();
			enumerator.Reset();
			if (!enumerator.MoveNext())
				return;

			Array arr = enumerator.Current as Array;
			// An array item is treated as weakly typed: each element's runtime type decides the
			// column type, and elements of other types add no column.
			if (arr != null) // its weakly typed
			{
				foreach (var o in arr)
				{
					Type type = o.GetType();
					if (typeof(double) == type)
					{
						// Empty names make DataTable assign default column names, so the labels
						// come from the table.
						this.tableConnectedTo.Columns.Add("", typeof(double));
					}
					else if (typeof(int) == type)
					{
						this.tableConnectedTo.Columns.Add("", typeof(int));
					}
					else if (typeof(float) == type)
					{
						this.tableConnectedTo.Columns.Add("", typeof(float));
					}
					else if (typeof(DateTime) == type)
					{
						this.tableConnectedTo.Columns.Add("", typeof(DateTime));
					}
					else if (typeof(string) == type)
					{
						this.tableConnectedTo.Columns.Add("", typeof(string));
					}
				}
			}// weakly typed
			else
			{

				// For any other item, each public field and property becomes a column named after
				// the member.
				this.isStronglyTyped = true;
				// strongly typed item
				NTV[] names = NTV.GetNTV(enumerator.Current);
				foreach (NTV member in names)
				{
					this.tableConnectedTo.Columns.Add(member.Name, member.Type);
				}
			}// Strongly typed
					
		}

		

		private void FillData()
		{
			IEnumerator enumerator = collection.GetEnumerator();
			enumerator.Reset();

			// iterate through all items in collection
			while(enumerator.MoveNext())
			{
				DataRow row = tableConnectedTo.NewRow();

				// set values to properties
				if (this.isStronglyTyped)
				{
					NTV[] names = NTV.GetNTV(enumerator.Current);
					foreach (NTV member in names)
					{
						row[member.Name] = member.Value;
					}
				}
				else
				{
					// The array's element count and types must match the columns built from the
					// first item, or the assignment throws.
					Array items = (Array)enumerator.Current;
					object[] values = new object[items.Length];
					items.CopyTo(values, 0);
					row.ItemArray = values;
				}

				// insert row
				this.tableConnectedTo.Rows.Add(row);
			}// eos
		}

		public override int GetRowCount()
		{
			return this.tableConnectedTo.Rows.Count;
		}

		
		public override int GetColumnCount()
		{
			return this.tableConnectedTo.Columns.Count;
		}

		
		public override double GetValue(int row, int column)
		{
			double retVal = 0;
			// Negative indexes are not rejected here. A value that fails conversion, including
			// DBNull, yields 0.
			if (row < this.GetRowCount() && column < this.GetColumnCount() )
			{
				try
				{
					retVal = Convert.ToDouble(	this.tableConnectedTo.Rows[row][column]);
				}
				catch
				{

				}
			}
			return retVal;
		}

		/////////////////////////////////////////////////////////////////////////////
		/// <Events>
		/// ResetEvent  None
		/// </Events>
		/// <summary>
		/// Overrides <see cref="ChartCore.GetObjectValue"/>
		/// </summary>
		/// <param name="row">Specifies the row</param>
		/// <param name="column">Specifies the column</param>
		/// <returns>Returns the value at the given row and column, as an System.Object</returns>
		/////////////////////////////////////////////////////////////////////////////
		public override object GetObjectValue(int row, int column)
		{
			object retVal = null;
			if (row < this.GetRowCount() && column < this.GetColumnCount() )
			{
				retVal = this.tableConnectedTo.Rows[row][column];
			}
			return retVal;
		}
		/// <summary>
		/// This method returns the string value at the cell located at the row and column.
		/// </summary>
		/// <param name="row"></param>
		/// <param name="column"></param>
		/// <returns></returns>
		public override string GetStringValue(int row, int column)
		{
			if (this.IsColumnString(column))
			{
				// A DBNull in a string column yields null.
				return this.tableConnectedTo.Rows[row][column] as string;
			}
			else
			{
				double val = this.GetValue(row, column);
				return val.ToString();
			}
		}

		public override object GetRowLabel(int row)
		{
			object label = null;
			if (this.useRowLabel && rowLabelsColumn >=0 && rowLabelsColumn < this.tableConnectedTo.Columns.Count)
			{
				// The cell is read before the bounds check below, so an out-of-range row throws
				// before the fallback can apply.
				label = this.tableConnectedTo.Rows[row][this.rowLabelsColumn];
				if (row >= this.GetRowCount() || this.rowLabelsColumn >= this.GetColumnCount())
				{
					label = DataConstString.DemoRowLabel + row;
				}
			}
			else
			{
				label = DataConstString.DemoRowLabel + row.ToString();
			}
			return label;
		}

		public override Object GetColumnLabel(int column)
		{
			// Not sure if this will happen, but to be safe test for column out of range.
			if (column >= this.tableConnectedTo.Columns.Count) 
			{
				return DataConstString.DemoColLabel + column.ToString();
			}
			return this.tableConnectedTo.Columns[column].ColumnName;
		}

		public bool IsTableDataValid()
		{
			if (tableConnectedTo.DesignMode)
				return false;

			// At least two columns are needed, presumably one for labels and one for values, plus
			// one row.
			if (tableConnectedTo.Columns.Count < 2)
				return false;

			if (tableConnectedTo.Rows.Count < 1)
				return false;

			return true;
		}

		public override bool IsColumnNumeric(int column)
		{
			if (this.tableConnectedTo == null || column >= tableConnectedTo.Columns.Count)
				return false;

			Type columnType = tableConnectedTo.Columns[column].DataType;
			// Everything other than string and DateTime counts as numeric, including bool and
			// object.
			if (columnType == typeof(string) || columnType == typeof(DateTime))
				return false;

			return true;
		}

		public override bool IsColumnDateTime(int column)
		{
			if (this.tableConnectedTo == null || column >= this.tableConnectedTo.Columns.Count)
				return false;

			System.Type columnType = tableConnectedTo.Columns[column].DataType;
			if (columnType == typeof(DateTime))
				return true;

			return false;
		}
      

		public override bool IsColumnString(int column)
		{
			if (this.tableConnectedTo == null || column >= this.tableConnectedTo.Columns.Count)
				return false;

			System.Type columnType = tableConnectedTo.Columns[column].DataType;
			if (columnType == typeof(string))
				return true;

			return false;
		}

		public override bool IsColumnNumeric(int row, int column)
		{
			return this.IsColumnNumeric(column);
		}

	}
}
