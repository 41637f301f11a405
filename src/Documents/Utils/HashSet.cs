using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Documents.Utils
{
	/// <summary>
	/// A set of distinct items that keeps the order they were added in (Items), so resources are
	/// listed in the order they were first used.
	/// </summary>
	internal class HashSet<T> : IEnumerable<T>
	{
		private System.Collections.Generic.HashSet<T> _set = new System.Collections.Generic.HashSet<T>();
		private List<T> _items = new List<T>();

		public HashSet()
		{
		}

		public HashSet(int capacity)
		{
			_items = new List<T>(capacity);
		}

		public int Count
		{
			get { return _items.Count; }
		}

		public List<T> Items
		{
			get { return _items; }
		}

		public bool Add(T item)
		{
			if (!_set.Add(item))
				return false;
			_items.Add(item);
			return true;
		}

		public bool Contains(T item)
		{
			return _set.Contains(item);
		}

		public IEnumerator<T> GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _items.GetEnumerator();
		}
	}
}
