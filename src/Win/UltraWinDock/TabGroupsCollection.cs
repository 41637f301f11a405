/*
 * Holds the unpinned tab managers of one tab area, one per group pane. Add and Insert skip items
 * already present, and Remove skips items that are absent. SortGroupsAndItems reorders the
 * managers, and the tabs inside each one, from a saved UnpinnedTabAreaInfo, then restores each
 * group's saved selection.
 */
namespace Infragistics.Win.UltraWinDock
{
	using System;

	using Infragistics.Shared;

	/// <summary>
	/// A collection of <see cref="UnpinnedTabManager"/> instances.
	/// </summary>
	internal class TabGroupsCollection : SubObjectsCollectionBase
	{
		/// <summary>
		/// The parameterless constructor keeps this default of 3.
		/// </summary>
		private int initialCapacity = 3;


		#region Constructors

		internal TabGroupsCollection()
		{
		}
        
        internal TabGroupsCollection(int initialCapacity) : this()
		{
			this.initialCapacity = initialCapacity;
		}

		#endregion // Constructors

		public override bool IsReadOnly { get { return false; } }

		protected override int InitialCapacity { get { return this.initialCapacity; } }

		internal UnpinnedTabManager this[int index] { get { return this.GetItem(index) as UnpinnedTabManager; } }

		#region Methods

        internal void Add(UnpinnedTabManager info)
        {
            this.Insert(this.Count, info);
        }

        internal void Remove(UnpinnedTabManager info)
        {
            if (!this.Contains(info))
                return;

            this.InternalRemove(info);
        }

        internal void RemoveAt(int index)
        {
            this.Remove(this[index]);
        }

        internal void Clear()
        {
            this.InternalClear();
        }

        internal void Insert(int index, UnpinnedTabManager info)
        {
            // The duplicate check makes Add and Insert idempotent for the same manager.
            if (this.Contains(info))
                return;

            this.InternalInsert(index, info);
        }

		/// <summary>
		/// Finds the manager by comparing group references in a linear scan, and returns null when
		/// no manager holds that group.
		/// </summary>
		internal UnpinnedTabManager TabInfoFromPane(DockableGroupPane group)
		{
			if (group == null)
				throw new ArgumentNullException(SR.GetString("LE_V2_Exception_55"));

			foreach( UnpinnedTabManager tabInfo in this )
				if (tabInfo.Group == group)
					return tabInfo;

			return null;
		}

		internal void SortGroupsAndItems(UnpinnedTabAreaInfo tabAreaInfo)
		{
			if (tabAreaInfo == null)
				return;

			if (this.Count == 0)
				return;

			// Managers are ordered by their group's position in the saved info. A group missing
			// from the info gets index 0, so it sorts together with the first saved group.
			this.List.Sort(new UnpinnedTabGroupSortComparer(tabAreaInfo));

			foreach (UnpinnedTabManager tabInfo in this)
			{
				UnpinnedTabGroupInfo tabGroupInfo = tabAreaInfo.GetGroup(tabInfo.Group);
				if (tabGroupInfo != null)
				{
					// Tabs take their saved order, and the pane whose InternalId matches the saved
					// selection is reselected. If no pane matches, the current selection is kept.
					tabInfo.Tabs.Sort(new UnpinnedTabItemSortComparer(tabGroupInfo));
					foreach (DockablePaneBase controlPane in tabInfo.Tabs)
					{
                        if (controlPane.InternalId == tabGroupInfo.SelectedPaneId)
                        {
                            tabInfo.SelectedTabItem = controlPane;
                            break;
                        }
					}
				}
			}
		}

		#endregion // Methods
	}
}
