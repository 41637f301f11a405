/*
 * Serializable snapshot of a tab area: its docked side, plus one saved entry per tab group in the
 * area's current group order. GetGroupIndex supplies the saved position used to sort groups.
 * GetGroup returns a live group's saved tab order and selection by matching InternalId rather than
 * object references.
 */
namespace Infragistics.Win.UltraWinDock
{
    using Infragistics.Win;
    using System;

    [Serializable]
    internal class UnpinnedTabAreaInfo
    {
        private UnpinnedTabGroupInfo[] tabGroups;
        private Infragistics.Win.UltraWinDock.DockedSide tabAreaSide;

        internal UnpinnedTabAreaInfo(UnpinnedTabArea tabArea)
        {
            this.tabAreaSide = UltraDockManager.DockStyleToDockedSide(tabArea.Dock);
            // The array length is the group count at capture time, so groups added later have no
            // entry.
            this.tabGroups = new UnpinnedTabGroupInfo[tabArea.TabGroups.Count];
            for (int i = 0; i < this.tabGroups.Length; i++)
            {
                this.tabGroups[i] = new UnpinnedTabGroupInfo(tabArea.TabGroups[i]);
            }
        }

        internal Infragistics.Win.UltraWinDock.DockedSide TabAreaSide
        {
            get
            {
                return this.tabAreaSide;
            }
        }

        internal int GetGroupIndex(DockableGroupPane group)
        {
            for (int i = 0; i < this.tabGroups.Length; i++)
            {
                if ( group.InternalId == this.tabGroups[i].GroupId )
                    return i;
            }
            // An unknown group yields 0, the same index as the first saved group, so sorting
            // cannot tell the two apart.
            return 0;
        }

        internal UnpinnedTabGroupInfo GetGroup(DockableGroupPane group)
        {
            for (int i = 0; i < this.tabGroups.Length; i++)
            {
                if ( group.InternalId == this.tabGroups[i].GroupId )
                    return this.tabGroups[i];
            }
            // A null result makes SortGroupsAndItems leave that group's tabs in their current
            // order.
            return null;
        }
    }
}
