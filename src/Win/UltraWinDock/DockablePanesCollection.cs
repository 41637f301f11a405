namespace Infragistics.Win.UltraWinDock
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using Infragistics.Shared;

	/// <summary>
	/// The child panes of a <see cref="DockableGroupPane"/>. Adding a pane makes the group its
	/// parent and binds it to the group's manager; removing it detaches it again.
	/// </summary>
	[Serializable]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class DockablePanesCollection : KeyedSubObjectsCollectionBase, ISerializable, IDeserializationCallback
	{
		private DockableGroupPane group;
		[NonSerialized] private UltraDockManager manager;
		private DockablePaneBase[] deserializedPanes;

		internal DockablePanesCollection(DockableGroupPane group)
		{
			this.group = group;
		}

		/// <summary>Restores the panes written by <see cref="GetObjectData"/>.</summary>
		protected DockablePanesCollection(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				if (entry.Name == "Panes")
					this.deserializedPanes = (DockablePaneBase[])Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DockablePaneBase[]), null);
				else if (entry.Name == "Group")
					this.group = (DockableGroupPane)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DockableGroupPane), null);
			}
		}

		// The formatter fills the restored array only after the constructor ran, so its panes
		// join the list on first use.
		private void EnsureDeserialized()
		{
			Utilities.JoinDeserializedPanes(ref this.deserializedPanes, this.List, this.SubObjectPropChangeHandler);
		}

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			this.EnsureDeserialized();
		}

		/// <summary>The number of panes.</summary>
		public new int Count
		{
			get
			{
				this.EnsureDeserialized();
				return base.Count;
			}
		}

		/// <summary>The group pane that owns the collection.</summary>
		public DockableGroupPane Group { get { return this.group; } }

		/// <summary>Always false: panes can be added and removed.</summary>
		public override bool IsReadOnly { get { return false; } }

		/// <summary>The pane at <paramref name="index"/>.</summary>
		public DockablePaneBase this[int index] { get { this.EnsureDeserialized(); return (DockablePaneBase)this.GetItem(index); } }

		/// <summary>The pane with <paramref name="key"/>.</summary>
		public DockablePaneBase this[string key] { get { this.EnsureDeserialized(); return (DockablePaneBase)this.GetItem(key); } }

		/// <summary>Adds <paramref name="pane"/> at the end and returns its index.</summary>
		public int Add(DockablePaneBase pane)
		{
			this.Insert(pane, this.Count);
			return this.Count - 1;
		}

		/// <summary>Adds each pane of <paramref name="panes"/> at the end.</summary>
		public void AddRange(DockablePaneBase[] panes)
		{
			if (panes == null)
				throw new ArgumentNullException("panes");
			foreach (DockablePaneBase pane in panes)
				this.Add(pane);
		}

		/// <summary>Inserts <paramref name="pane"/> at <paramref name="index"/>.</summary>
		public void Insert(DockablePaneBase pane, int index)
		{
			if (pane == null)
				throw new ArgumentNullException("pane");
			if (pane == this.group || pane is DockAreaPane)
				throw new ArgumentException("pane");
			this.EnsureDeserialized();
			if (this.Contains(pane))
				return;
			if (index < 0 || index > this.Count)
				throw new ArgumentOutOfRangeException("index");

			this.InternalInsert(index, pane);
			pane.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if (this.group != null)
				this.group.ItemAdded(pane);
			if (this.manager != null)
				this.manager.PaneAdded(pane);

			this.NotifyPropChange(PropertyIds.Panes);
		}

		/// <summary>Removes <paramref name="pane"/>.</summary>
		public void Remove(DockablePaneBase pane)
		{
			this.EnsureDeserialized();
			int index = this.IndexOf(pane);
			if (index < 0)
				return;
			this.RemoveAt(index);
		}

		/// <summary>Removes the pane at <paramref name="index"/>.</summary>
		public void RemoveAt(int index)
		{
			DockablePaneBase pane = this[index];

			if (this.group != null)
				this.group.ItemRemoving(pane);

			this.InternalRemove(index);
			pane.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if (this.group != null)
				this.group.ItemRemoved(pane);
			if (this.manager != null)
				this.manager.PaneRemoved(pane);

			this.NotifyPropChange(PropertyIds.Panes);
		}

		/// <summary>Removes every pane.</summary>
		public void Clear()
		{
			for (int i = this.Count - 1; i >= 0; i--)
				this.RemoveAt(i);
		}

		/// <summary>The number of panes that are visible.</summary>
		public int GetVisibleCount()
		{
			this.EnsureDeserialized();
			int count = 0;
			foreach (DockablePaneBase pane in this.List)
				if (pane.IsVisible)
					count++;
			return count;
		}

		/// <summary>Enumerates the panes.</summary>
		public new DockablePaneBaseEnumerator GetEnumerator()
		{
			this.EnsureDeserialized();
			return new DockablePaneBaseEnumerator(this.List);
		}

		/// <summary>Binds the collection and its panes to <paramref name="manager"/> and <paramref name="group"/>.</summary>
		internal void InitControl(UltraDockManager manager, DockableGroupPane group)
		{
			this.manager = manager;
			this.group = group;
			this.EnsureDeserialized();

			foreach (DockablePaneBase pane in this.List)
				pane.InitControl(manager);
		}

		/// <summary>Passes a change of one of the panes on, with the pane's change as its trigger.</summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(PropertyIds.Panes, propChange);
		}

		/// <summary>Writes the panes.</summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			DockablePaneBase[] panes = new DockablePaneBase[this.Count];
			this.List.CopyTo(panes);
			Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Panes", panes);
			Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Group", this.group);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}
	}
}
