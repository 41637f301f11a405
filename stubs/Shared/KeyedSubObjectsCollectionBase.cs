// Stand-in for the keyed sub-object collection base of the absent control framework's shared
// library: a list of keyed items that can also be found by key (keys compare without case), and
// that tells each item when it joins or leaves the collection.
using System;

namespace Infragistics.Shared
{
	[Serializable]
	public abstract class KeyedSubObjectsCollectionBase : SubObjectsCollectionBase
	{
		/// <summary>Whether the key of each item must be unique in the collection.</summary>
		protected virtual bool AllowDuplicateKeys { get { return true; } }

		/// <summary>The item with <paramref name="key"/>; throws when there is none.</summary>
		protected virtual KeyedSubObjectBase GetItem(string key)
		{
			int index = this.IndexOf(key);
			if (index < 0)
				throw new ArgumentException("key");
			return (KeyedSubObjectBase)this.List[index];
		}

		/// <summary>Whether an item has <paramref name="key"/>.</summary>
		public bool Exists(string key)
		{
			return this.IndexOf(key) >= 0;
		}

		/// <summary>The index of the item with <paramref name="key"/>, or -1.</summary>
		public int IndexOf(string key)
		{
			if (key == null || key.Length == 0)
				return -1;
			for (int i = 0; i < this.Count; i++)
			{
				KeyedSubObjectBase item = this.List[i] as KeyedSubObjectBase;
				if (item != null && string.Equals(item.Key, key, StringComparison.OrdinalIgnoreCase))
					return i;
			}
			return -1;
		}

		protected override void InternalInsert(int index, object item)
		{
			KeyedSubObjectBase keyed = item as KeyedSubObjectBase;
			if (keyed != null && !this.AllowDuplicateKeys && keyed.Key != null && keyed.Key.Length > 0 && this.Exists(keyed.Key))
				throw new ArgumentException("key");
			base.InternalInsert(index, item);
			if (keyed != null)
				keyed.OnAddedToCollection(this);
		}

		protected override void InternalRemove(int index)
		{
			KeyedSubObjectBase keyed = this.List[index] as KeyedSubObjectBase;
			base.InternalRemove(index);
			if (keyed != null)
				keyed.OnRemovedFromCollection(this);
		}

		protected override void InternalClear()
		{
			object[] items = this.All;
			base.InternalClear();
			foreach (object item in items)
			{
				KeyedSubObjectBase keyed = item as KeyedSubObjectBase;
				if (keyed != null)
					keyed.OnRemovedFromCollection(this);
			}
		}
	}
}
