namespace Infragistics.Win.UltraWinDock
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using Infragistics.Shared;

	/// <summary>
	/// The dock areas of an <see cref="UltraDockManager"/>. Adding an area binds it to the
	/// manager, which then creates its window; removing it takes the window down again.
	/// </summary>
	[Serializable]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class DockAreasCollection : KeyedSubObjectsCollectionBase, ISerializable, IDeserializationCallback
	{
		/// <summary>The id that marks the end of the collection (no neighbouring area).</summary>
		public static readonly Guid SentinalEnd = new Guid("ffffffff-ffff-ffff-ffff-ffffffffffff");

		[NonSerialized] private UltraDockManager manager;
		private DockablePaneBase[] deserializedPanes;

		internal DockAreasCollection()
		{
		}

		/// <summary>Restores the panes written by <see cref="GetObjectData"/>.</summary>
		protected DockAreasCollection(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				if (entry.Name == "DockAreas")
					this.deserializedPanes = (DockablePaneBase[])Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DockablePaneBase[]), null);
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

		/// <summary>Always false: panes can be added and removed.</summary>
		public override bool IsReadOnly { get { return false; } }

		/// <summary>The pane at <paramref name="index"/>.</summary>
		public DockAreaPane this[int index] { get { this.EnsureDeserialized(); return (DockAreaPane)this.GetItem(index); } }

		/// <summary>The pane with <paramref name="key"/>.</summary>
		public DockAreaPane this[string key] { get { this.EnsureDeserialized(); return (DockAreaPane)this.GetItem(key); } }

		/// <summary>Adds <paramref name="pane"/> at the end and returns its index.</summary>
		public int Add(DockAreaPane pane)
		{
			this.Insert(pane, this.Count);
			return this.Count - 1;
		}

		/// <summary>Adds each pane of <paramref name="panes"/> at the end.</summary>
		public void AddRange(DockAreaPane[] panes)
		{
			if (panes == null)
				throw new ArgumentNullException("panes");
			foreach (DockAreaPane pane in panes)
				this.Add(pane);
		}

		/// <summary>Inserts <paramref name="pane"/> at <paramref name="index"/>.</summary>
		public void Insert(DockAreaPane pane, int index)
		{
			if (pane == null)
				throw new ArgumentNullException("pane");
			this.EnsureDeserialized();
			if (this.Contains(pane))
				return;
			if (index < 0 || index > this.Count)
				throw new ArgumentOutOfRangeException("index");

			this.InternalInsert(index, pane);
			pane.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if (this.manager != null)
			{
				pane.InitControl(this.manager);
				this.manager.PaneAdded(pane);
			}

			this.NotifyPropChange(PropertyIds.DockAreas);
		}

		/// <summary>Removes <paramref name="pane"/>.</summary>
		public void Remove(DockAreaPane pane)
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
			DockAreaPane pane = this[index];

			this.InternalRemove(index);
			pane.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if (this.manager != null)
				this.manager.PaneRemoved(pane);

			this.NotifyPropChange(PropertyIds.DockAreas);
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

		/// <summary>Binds the collection and its areas to <paramref name="manager"/>.</summary>
		internal void InitControl(UltraDockManager manager)
		{
			this.manager = manager;
			this.EnsureDeserialized();

			foreach (DockablePaneBase pane in this.List)
				pane.InitControl(manager);
		}

		/// <summary>Passes a change of one of the panes on, with the pane's change as its trigger.</summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(PropertyIds.DockAreas, propChange);
		}

		/// <summary>Writes the panes.</summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			DockablePaneBase[] panes = new DockablePaneBase[this.Count];
			this.List.CopyTo(panes);
			Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "DockAreas", panes);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}
	}
}
