/*
 * Orders tab managers by their group's index in a saved UnpinnedTabAreaInfo, for the List.Sort
 * call in TabGroupsCollection.SortGroupsAndItems.
 */
namespace Infragistics.Win.UltraWinDock
{
    using System.Collections;

    internal class UnpinnedTabGroupSortComparer : IComparer
    {
        private UnpinnedTabAreaInfo     tabAreaInfo;

        internal UnpinnedTabGroupSortComparer( UnpinnedTabAreaInfo tabAreaInfo )
        {
            this.tabAreaInfo = tabAreaInfo;
        }

        int IComparer.Compare(object x, object y)
        {
            UnpinnedTabManager tab1 = x as UnpinnedTabManager;
            UnpinnedTabManager tab2 = y as UnpinnedTabManager;

            // For example, if the saved group ids are B then A, A's manager gets 1 and B's gets 0,
            // so B sorts first. A group not in the info gets 0.
            int tabIndex1 = this.tabAreaInfo.GetGroupIndex( tab1.Group );
            int tabIndex2 = this.tabAreaInfo.GetGroupIndex( tab2.Group );

            if ( tabIndex1 < tabIndex2 )
                return -1;
            else if ( tabIndex1 > tabIndex2 )
                return 1;

            return 0;
        }
    }
}
