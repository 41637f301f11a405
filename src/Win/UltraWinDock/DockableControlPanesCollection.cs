namespace Infragistics.Win.UltraWinDock
{
	using System;
	using System.Collections;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using System.Windows.Forms;
	using Infragistics.Shared;

	/// <summary>
	/// Every <see cref="DockableControlPane"/> of an <see cref="UltraDockManager"/>, wherever it is
	/// docked. Removing a pane takes it out of its group and destroys its window.
	/// </summary>
	[Serializable]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class DockableControlPanesCollection : KeyedSubObjectsCollectionBase, ISerializable, IDeserializationCallback
	{
		[NonSerialized] private UltraDockManager manager;
		private DockableControlPane[] deserializedPanes;

		/// <summary>Raised before <see cref="Clear"/> removes the panes.</summary>
		public event EventHandler BeforeClear;

		/// <summary>Raised after <see cref="Clear"/> removed the panes.</summary>
		public event EventHandler AfterClear;

		internal DockableControlPanesCollection()
		{
		}

		/// <summary>Restores the panes written by <see cref="GetObjectData"/>.</summary>
		protected DockableControlPanesCollection(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				if (entry.Name == "ControlPanes")
					this.deserializedPanes = (DockableControlPane[])Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DockableControlPane[]), null);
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

		/// <summary>Always false: panes can be added and removed.</summary>
		public override bool IsReadOnly { get { return false; } }

		/// <summary>The number of panes.</summary>
		public new int Count
		{
			get
			{
				this.EnsureDeserialized();
				return base.Count;
			}
		}

		/// <summary>The pane at <paramref name="index"/>.</summary>
		public DockableControlPane this[int index] { get { this.EnsureDeserialized(); return (DockableControlPane)this.GetItem(index); } }

		/// <summary>The pane with <paramref name="key"/>.</summary>
		public DockableControlPane this[string key] { get { this.EnsureDeserialized(); return (DockableControlPane)this.GetItem(key); } }

		/// <summary>The number of panes written when the manager is saved.</summary>
		internal int SerializablePaneCount { get { return this.Count; } }

		/// <summary>Adds <paramref name="pane"/> at the end and returns its index.</summary>
		public int Add(DockableControlPane pane)
		{
			if (pane == null)
				throw new ArgumentNullException("pane");
			this.EnsureDeserialized();
			if (this.Contains(pane))
				return this.IndexOf(pane);

			int index = this.InternalAdd(pane);
			pane.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if (this.manager != null)
				pane.InitControl(this.manager);

			this.NotifyPropChange(PropertyIds.ControlPanes);
			return index;
		}

		/// <summary>Whether a pane holds <paramref name="control"/>.</summary>
		public bool Contains(Control control)
		{
			return this.PaneFromControl(control) != null;
		}

		/// <summary>Removes <paramref name="pane"/>.</summary>
		public void Remove(DockableControlPane pane)
		{
			this.EnsureDeserialized();
			int index = this.IndexOf(pane);
			if (index < 0)
				return;

			this.InternalRemove(index);
			pane.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if (this.manager != null)
				this.manager.ControlPaneRemoved(pane);

			this.NotifyPropChange(PropertyIds.ControlPanes);
		}

		/// <summary>Removes the pane that holds <paramref name="control"/>.</summary>
		public void Remove(Control control)
		{
			DockableControlPane pane = this.PaneFromControl(control);
			if (pane != null)
				this.Remove(pane);
		}

		/// <summary>Removes every pane.</summary>
		public void Clear()
		{
			if (this.BeforeClear != null)
				this.BeforeClear(this, EventArgs.Empty);

			for (int i = this.Count - 1; i >= 0; i--)
				this.Remove(this[i]);

			if (this.AfterClear != null)
				this.AfterClear(this, EventArgs.Empty);
		}

		/// <summary>Puts the panes back in the order they had when they were saved.</summary>
		internal void SortSerializedControlPanes()
		{
			this.EnsureDeserialized();
			DockableControlPane[] panes = new DockableControlPane[this.List.Count];
			this.List.CopyTo(panes);
			int[] keys = new int[panes.Length];
			for (int i = 0; i < panes.Length; i++)
				keys[i] = panes[i].SerializedControlPaneIndex < 0 ? int.MaxValue : panes[i].SerializedControlPaneIndex;
			// Array.Sort is not stable, so equal keys fall back to the current order.
			int[] order = new int[panes.Length];
			for (int i = 0; i < order.Length; i++)
				order[i] = i;
			Array.Sort(order, delegate(int x, int y) { int c = keys[x].CompareTo(keys[y]); return c != 0 ? c : x.CompareTo(y); });
			this.List.Clear();
			foreach (int i in order)
				this.List.Add(panes[i]);
		}

		/// <summary>Binds the collection and its panes to <paramref name="manager"/>.</summary>
		internal void InitControl(UltraDockManager manager)
		{
			this.manager = manager;
			this.EnsureDeserialized();
			foreach (DockableControlPane pane in this.List)
				pane.InitControl(manager);
		}

		private DockableControlPane PaneFromControl(Control control)
		{
			if (control == null)
				return null;
			this.EnsureDeserialized();
			foreach (DockableControlPane pane in this.List)
				if (pane.Control == control)
					return pane;
			return null;
		}

		/// <summary>Enumerates the panes.</summary>
		public override IEnumerator GetEnumerator()
		{
			this.EnsureDeserialized();
			return base.GetEnumerator();
		}

		/// <summary>Passes a change of one of the panes on, with the pane's change as its trigger.</summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(PropertyIds.ControlPanes, propChange);
		}

		/// <summary>Writes the panes.</summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			DockableControlPane[] panes = new DockableControlPane[this.Count];
			this.List.CopyTo(panes);
			Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "ControlPanes", panes);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}
	}
}
