// Stand-in for the value list of the absent Infragistics.Win control framework: items pairing a data value
// with a display text, looked up by value or by text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>One entry of a value list.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ValueListItem
	{
		private string displayText;
		private Infragistics.Win.Appearance appearance;

		public ValueListItem() { }
		public ValueListItem(object dataValue) { DataValue = dataValue; }
		public ValueListItem(object dataValue, string displayText) { DataValue = dataValue; this.displayText = displayText; }

		public object DataValue { get; set; }
		public string DisplayText { get { return displayText ?? (DataValue == null ? string.Empty : DataValue.ToString()); } set { displayText = value; } }
		public CheckState CheckState { get; set; }
		public object Tag { get; set; }
		public bool Enabled { get; set; } = true;
		public object Key { get; set; }
		public Infragistics.Win.Appearance Appearance { get { if (appearance == null) appearance = new Infragistics.Win.Appearance(); return appearance; } set { appearance = value; } }
		public bool HasAppearance { get { return appearance != null; } }
		public ValueList ValueList { get; internal set; }
		public int Index { get { return ValueList == null ? -1 : ValueList.ValueListItems.IndexOf(this); } }
		public override string ToString() { return this.DisplayText; }
	}

	/// <summary>The items of a value list.</summary>
	public class ValueListItemsCollection : IEnumerable, IList
	{
		private readonly List<ValueListItem> items = new List<ValueListItem>();
		private readonly ValueList owner;

		public ValueListItemsCollection() { }
		internal ValueListItemsCollection(ValueList owner) { this.owner = owner; }

		public event EventHandler Changed;

		public int Count { get { return items.Count; } }
		public ValueListItem this[int index] { get { return items[index]; } }
		public ValueListItem Add(object dataValue) { return Add(new ValueListItem(dataValue)); }
		public ValueListItem Add(object dataValue, string displayText) { return Add(new ValueListItem(dataValue, displayText)); }
		public ValueListItem Add(ValueListItem item) { item.ValueList = owner; items.Add(item); OnChanged(); return item; }
		public void AddRange(ValueListItem[] range) { foreach (ValueListItem i in range) { i.ValueList = owner; items.Add(i); } OnChanged(); }
		public void Insert(int index, ValueListItem item) { item.ValueList = owner; items.Insert(index, item); OnChanged(); }
		public void Remove(ValueListItem item) { items.Remove(item); OnChanged(); }
		public void RemoveAt(int index) { items.RemoveAt(index); OnChanged(); }
		public void Clear() { items.Clear(); OnChanged(); }
		public int IndexOf(ValueListItem item) { return items.IndexOf(item); }
		public bool Contains(ValueListItem item) { return items.Contains(item); }
		public ValueListItem[] All { get { return items.ToArray(); } }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
		private void OnChanged() { EventHandler h = Changed; if (h != null) h(this, EventArgs.Empty); }

		// IList for designer serialization
		int IList.Add(object value) { Add((ValueListItem)value); return items.Count - 1; }
		bool IList.Contains(object value) { return items.Contains(value as ValueListItem); }
		int IList.IndexOf(object value) { return items.IndexOf(value as ValueListItem); }
		void IList.Insert(int index, object value) { Insert(index, (ValueListItem)value); }
		void IList.Remove(object value) { Remove(value as ValueListItem); }
		bool IList.IsFixedSize { get { return false; } }
		bool IList.IsReadOnly { get { return false; } }
		object IList.this[int index] { get { return items[index]; } set { items[index] = (ValueListItem)value; } }
		void ICollection.CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return this; } }
	}

	/// <summary>A list of data values with display texts.</summary>
	public class ValueList : IValueList, IDisposable
	{
		private readonly ValueListItemsCollection items;

		public ValueList() { items = new ValueListItemsCollection(this); }
		public ValueList(int key) : this() { }

		public ValueListItemsCollection ValueListItems { get { return items; } }
		public string Key { get; set; }
		public object Tag { get; set; }
		public int SelectedIndex { get; set; } = -1;
		public ValueListItem SelectedItem { get { return SelectedIndex >= 0 && SelectedIndex < items.Count ? items[SelectedIndex] : null; } }

		/// <summary>The display text of the item whose data value equals <paramref name="dataValue"/>; index is set to its position or -1.</summary>
		public string GetText(object dataValue, ref int index)
		{
			for (int i = 0; i < items.Count; i++)
				if (Equals(items[i].DataValue, dataValue)) { index = i; return items[i].DisplayText; }
			index = -1;
			return null;
		}

		/// <summary>The data value of the first item from <paramref name="index"/> on whose display text equals <paramref name="text"/> (case-insensitively); index is set to its position or -1.</summary>
		public object GetValue(string text, ref int index)
		{
			for (int i = Math.Max(0, index); i < items.Count; i++)
				if (string.Equals(items[i].DisplayText, text, StringComparison.CurrentCultureIgnoreCase)) { index = i; return items[i].DataValue; }
			index = -1;
			return null;
		}

		public ValueListItem FindByDataValue(object dataValue) { int i = -1; GetText(dataValue, ref i); return i >= 0 ? items[i] : null; }

		public void Dispose() { }
	}
}
