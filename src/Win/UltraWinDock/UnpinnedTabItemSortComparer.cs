/*
 * Orders the tabs of one group by their pane's index in a saved UnpinnedTabGroupInfo, for the sort
 * in TabGroupsCollection.SortGroupsAndItems.
 */
namespace Infragistics.Win.UltraWinDock
{
    using System.Collections;

    internal class UnpinnedTabItemSortComparer : IComparer
    {
        private UnpinnedTabGroupInfo   tabGroupInfo;

        internal UnpinnedTabItemSortComparer( UnpinnedTabGroupInfo tabGroupInfo )
        {
            this.tabGroupInfo = tabGroupInfo;
        }

        int IComparer.Compare(object x, object y)
        {
            DockablePaneBase pane1 = x as DockablePaneBase;
            DockablePaneBase pane2 = y as DockablePaneBase;

            // For example, with saved order P2, P1, pane P1 gets 1 and P2 gets 0, so P2 comes
            // first. An unsaved pane gets 0 and ties with P2.
            int tabIndex1 = this.tabGroupInfo.GetPaneIndex( pane1 );
            int tabIndex2 = this.tabGroupInfo.GetPaneIndex( pane2 );

            if ( tabIndex1 < tabIndex2 )
                return -1;
            else if ( tabIndex1 > tabIndex2 )
                return 1;

            return 0;
        }
    }
}
