// Stand-in for the sub-object collection base of the absent control framework's shared library:
// an ordered list of items that the derived collection adds, inserts and removes.
using System;
using System.Collections;

namespace Infragistics.Shared
{
	[Serializable]
	public abstract class SubObjectsCollectionBase : SubObjectBase, ICollection
	{
		[NonSerialized] private ArrayList list;

		/// <summary>Whether the collection refuses changes from outside.</summary>
		public abstract bool IsReadOnly { get; }

		/// <summary>The capacity the list starts with.</summary>
		protected virtual int InitialCapacity { get { return 5; } }

		/// <summary>The items, in order.</summary>
		protected internal ArrayList List
		{
			get
			{
				if (this.list == null)
					this.list = new ArrayList(this.InitialCapacity);
				return this.list;
			}
		}

		public int Count { get { return this.list == null ? 0 : this.list.Count; } }

		/// <summary>The items as an array.</summary>
		public object[] All { get { return this.List.ToArray(); } }

		protected virtual object GetItem(int index)
		{
			return this.List[index];
		}

		public bool Contains(object item)
		{
			return this.list != null && this.list.Contains(item);
		}

		public int IndexOf(object item)
		{
			return this.list == null ? -1 : this.list.IndexOf(item);
		}

		protected virtual int InternalAdd(object item)
		{
			int index = this.Count;
			this.InternalInsert(index, item);
			return index;
		}

		protected virtual void InternalInsert(int index, object item)
		{
			this.List.Insert(index, item);
		}

		protected virtual void InternalRemove(object item)
		{
			int index = this.IndexOf(item);
			if (index >= 0)
				this.InternalRemove(index);
		}

		protected virtual void InternalRemove(int index)
		{
			this.List.RemoveAt(index);
		}

		protected virtual void InternalClear()
		{
			if (this.list != null)
				this.list.Clear();
		}

		public virtual IEnumerator GetEnumerator()
		{
			return this.List.GetEnumerator();
		}

		public void CopyTo(Array array, int index)
		{
			this.List.CopyTo(array, index);
		}

		bool ICollection.IsSynchronized { get { return false; } }

		object ICollection.SyncRoot { get { return this; } }
	}
}
