/*
 * Adapts a typed list to CollectionContext so items can be added, counted and read back as plain
 * objects.
 */
using System;
using System.Collections.Generic;
using Infragistics.Excel;
using System.Drawing;

#region Infragistics Source Cleanup (Region)
using System.Collections;
#endregion // Infragistics Source Cleanup (Region)

namespace Infragistics.Excel.Serialization.Excel2007
{
	#region ListContext class
	internal class ListContext<T> : CollectionContext
	{
		System.Collections.Generic.IList<T> list;
		
		public ListContext(System.Collections.Generic.IList<T> list) : base()
		{
			this.list = list;
		}

		#region CollectionContext Overrides
		internal override void AddItem(object item)
		{
			// Items not of type T, null among them, are rejected with InvalidOperationException
			// instead of a failed cast.
			if (!(item is T))
				throw new InvalidOperationException();

			this.list.Add((T)item);
		}

		internal override int Count
		{
			get { return this.list.Count; }
		}

		internal override object GetItem(int index)
		{
			// An index at or past the end returns null.
			if (index >= this.list.Count)
				return null;

			return this.list[index];
		}
		#endregion	// CollectionContext Overrides
	}
	#endregion	// ListContext class

}
