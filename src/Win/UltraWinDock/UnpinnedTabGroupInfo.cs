/*
 * Records one tab group as ids: the group's InternalId, the InternalId of each tab in its current
 * order, and the selected pane's id. Sorting and reselection match live panes against these ids by
 * value, so no references to panes are kept.
 */
namespace Infragistics.Win.UltraWinDock
{
    using System;

    [Serializable]
    internal class UnpinnedTabGroupInfo
    {
        private Guid            groupPaneId;
        private Guid[]          controlPaneOrder;
		private Guid			selectedPaneId;


		internal UnpinnedTabGroupInfo( UnpinnedTabManager tabGroup )
        {
            this.groupPaneId = tabGroup.Group.InternalId;
            // Every tab is cast to DockablePaneBase, so the order array has exactly one id per
            // tab.
            this.controlPaneOrder = new Guid[ tabGroup.Tabs.Count ];
            for ( int i = 0; i < this.controlPaneOrder.Length; i++ )
            {
                DockablePaneBase controlPane = (DockablePaneBase)tabGroup.Tabs[i];
                this.controlPaneOrder[i] = controlPane.InternalId;
			}

			// When nothing is selected, the first tab is recorded instead. When there are no tabs
			// at all, selectedPaneId keeps its default.
			if ( tabGroup.SelectedTabItem != null )
                    this.selectedPaneId = ((DockablePaneBase)tabGroup.SelectedTabItem).InternalId;
			else if ( tabGroup.Tabs.Count > 0 )
                    this.selectedPaneId = ((DockablePaneBase)tabGroup.Tabs[0]).InternalId;

        }

        private UnpinnedTabGroupInfo()
        {
        }

        internal Guid GroupId
        {
            get 
            {
                return this.groupPaneId;
            }
        }

		internal Guid SelectedPaneId
		{
			get 
			{
				return this.selectedPaneId;
			}
		}

		/// <summary>
		/// Returns the saved position of the pane's id, using a linear scan.
		/// </summary>
		internal int GetPaneIndex( DockablePaneBase pane )
        {
            for ( int i = 0; i < this.controlPaneOrder.Length; i++ )
            {
                if ( pane.InternalId == this.controlPaneOrder[ i ] )
                    return i;
            }
            // An unknown pane gets 0, which ties it with the first saved tab.
            return 0;
        }
    }
}
