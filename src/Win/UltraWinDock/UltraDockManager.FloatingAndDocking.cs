using System;
using System.Collections;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using DrawImage = System.Drawing.Image;
using DrawColorMap = System.Drawing.Imaging.ColorMap;

namespace Infragistics.Win.UltraWinDock
{
    public partial class UltraDockManager : UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, System.ComponentModel.ISupportInitialize, System.Runtime.Serialization.ISerializable, System.Runtime.Serialization.IDeserializationCallback, IImageListProvider, IPersistComponentSettings
    {
        #region Private/Public Methods

		/// <summary>
		/// Toggles the pane into/out of either a floating or into tabs when docked to a tabbed dock area.
		/// </summary>
		/// <param name="pane"></param>
		/// <param name="floatPane">If true; pane will be floated (uses ParentFloating, otherwise uses ParentDocked)</param>
		private void TogglePanes(DockablePaneBase pane, bool floatPane)
		{
			// Closed and unpinned panes keep their current placement. Toggling them would move a
			// pane that is not shown in a dock area.
			if ( pane.Closed || pane.IsUnpinned )
				return;

			// This remembers whether a caller had already suspended layout. The resume at the end
			// then happens only at the level that did the suspending.
			bool layoutWasSuspended = this.IsLayoutSuspended;

			// Suspend layout so that we don't have to keep moving the 
			// panes. We will resume at the end
			//
			if ( !layoutWasSuspended )
				this.SuspendLayout();
			
			// Make sure to suspend the isInView events - they
			// will get correctly called at the end of this method. 
			// Otherwise, we could end up with multiple docked/floating 
			// events getting raised.
			//
			this.SuspendIsInViewEvents( );
			try
			{
				DockableGroupPane groupPane = pane as DockableGroupPane;
			
				// handle groups
				//
				if ( null != groupPane )
				{
					// only worry about groups with pane's with parents
					//
					if (   (  floatPane && groupPane.HasControlPaneWithDockedParent ) ||
						!(   floatPane )  && groupPane.HasControlPaneWithFloatingParent )
					{
						// Toggle all the containing groups backwards, since the list
						// may change as each pane changes
						//
						int i = 0;
						// The loop runs once per child counted at the start, but it reads from
						// index i rather than j. Each toggled control pane leaves this group, so
						// the next one slides down to index i. A nested group may stay in place,
						// so i moves past it to reach the next child.
						for (int j = groupPane.Panes.Count - 1; j >= 0; j--)
						{
							DockablePaneBase paneChild = groupPane.Panes[i];

							// if this is a group then we we many continually get 
							// back the same child, so increment the pointer
							//
							if ( paneChild is DockableGroupPane )
								i++;

							// The recursion goes down to control panes. Only those are actually
							// moved between their docked and floating parents.
							this.TogglePanes( paneChild, floatPane );
						}
					}
				}
				else if ( pane is DockableControlPane )
				{
					if (   floatPane && null != pane.ParentFloating )
					{
						// The pane goes back to the floating parent and index recorded for it. The
						// last argument is false in every move call in this file.
						this.MovePanes(pane, pane.ParentFloating, pane.ParentFloatingIndex, false);
					}
					else if ( ! floatPane && null != pane.ParentDocked )
					{
						// The size is captured before the move because moving the pane can change
						// its display size.
						Size displaySize = pane.DisplaySize;
						this.MovePanes(pane, pane.ParentDocked, pane.ParentDockedIndex, false);

						// keep the floating size set when moved, so the moved pane will 
						// have the same size when toggled back.
						//
						pane.Parent.FloatingSize = displaySize;
					}
				}

				if ( !layoutWasSuspended )
					this.ResumeLayout();
			}
			finally
			{ 
				// This runs even if a move throws. Passing true lets the docked and floating
				// events queued during the toggle fire once.
				this.ResumeIsInViewEvents( true );
			}
		}

		/// <summary>
		/// A pane never counts as sharing a floating parent with itself. The object argument must
		/// be a DockablePaneBase or the cast throws.
		/// </summary>
		private bool DoesPaneHaveFloatingParent( DockablePaneBase paneToCheck, object pane )
		{
			if ( (object)paneToCheck == pane )
				return false;

			// This is also true when both panes have no floating parent, since null equals null.
			return paneToCheck.ParentFloating == ((DockablePaneBase)pane).ParentFloating;
		}

		internal void FloatPane(DockablePaneBase pane, bool toggleState, Rectangle bounds)
		{
			if ( pane.Closed || pane.IsUnpinned )
				return;

			// A floated pane cannot stay an MDI child, so that state is cleared before any move.
			if (pane is DockableControlPane && ((DockableControlPane)pane).IsMdiChild)
				((DockableControlPane)pane).IsMdiChild = false;
	
			DockableGroupPane groupPane = pane as DockableGroupPane;

			// The current indexes are stored before anything moves. A later toggle can then return
			// the pane to the same position.
			pane.StoreCurrentIndexes();

			// make sure this group has a child
			//
			if ( null != groupPane && !groupPane.HasChildControlPane( true ) )
				throw new NotSupportedException( SR.GetString( "LE_V2_Exception_47" ) );
		
			// we can only toggle when it is possible and that we are not 
			// toggling a group which has no pane's with floating parents
			//
			if ( toggleState && null != groupPane )
			{
				// A group with no control pane that has a floating parent has nowhere to toggle
				// back to. It is floated as a new area instead.
				if ( !groupPane.HasControlPaneWithFloatingParent )
					toggleState = false;
			}

			// A pane that has never floated has no floating parent to return to, so a new floating
			// dock area is built for it.
			if ( pane.ParentFloating == null )
				toggleState = false;

			// Make sure to suspend the isInView events - they
			// will get correctly called at the end of this method. 
			// Otherwise, we could end up with multiple docked/floating 
			// events getting raised.
			//
			this.SuspendIsInViewEvents( );
			try
			{
				// first toggle the pane, if we can
				//
				if ( toggleState )
				{
					DockAreaPane dockAreaPane = pane as DockAreaPane;
					DockablePaneBase derivedPane;
				
					if ( null != dockAreaPane && dockAreaPane.ParentFloating != null )
					{
						DockableGroupPane parentFloating = dockAreaPane.ParentFloating;

						// First we need to find all the re-floatable panes
						// and float them back up to the parent floating
						int programmableIndex = dockAreaPane.Panes.Count - 1;
						// This walks backwards because each toggle or move takes a pane out of
						// dockAreaPane.Panes.
						while (programmableIndex >= 0)
						{
							derivedPane = dockAreaPane.Panes[programmableIndex];
							DockableGroupPane derivedPaneParentFloating = derivedPane.ParentFloating;

							// Children that last floated in the same floating window are toggled
							// back there. The others are moved into the parent floating group at
							// index 0.
							if (derivedPaneParentFloating != null && derivedPaneParentFloating.TopLevelParent == parentFloating.TopLevelParent)
							{
								this.TogglePanes(derivedPane, true);
							}
							else
								this.MovePanes(derivedPane, parentFloating, 0, false);

							programmableIndex--;
						}
					}
					else
						this.TogglePanes( pane, true );
				}
			
				// if we are not toggling or the group has panes without floating parents
				if (  ! toggleState || null != groupPane && groupPane.HasControlPaneWithoutFloatingParent )
				{
					DockAreaPane dockAreaPane;
					if (null != groupPane)
					{
						dockAreaPane = new DockAreaPane(DockedLocation.Floating);
						dockAreaPane.InitializeFrom(pane, PropertyCategories.All);
						dockAreaPane.AutomaticallyGenerated = true;

						// move all child pane's of group to the new group
						//
						DockablePaneBase paneToMove;
					
						// This goes in reverse and always inserts at 0, so the original child
						// order is kept. For example, children A, B, C move as C, then B at 0,
						// then A at 0, giving A, B, C.
						for (int i = groupPane.Panes.Count - 1; i >= 0; i--)
						{
							paneToMove = groupPane.Panes[i];
							this.MovePanes( paneToMove, dockAreaPane, 0, false  );
						}
					}
					else
					{
						dockAreaPane = new DockAreaPane(DockedLocation.Floating);
						dockAreaPane.AutomaticallyGenerated = true;

						// The new area copies its settings from the current parent when there is
						// one. Otherwise it keeps its defaults.
						if ( pane.Parent != null )
						{
							dockAreaPane.InitializeFrom(pane.Parent, PropertyCategories.All);
						}
											
						this.MovePanes( pane, dockAreaPane, 0, false  );
					}

					// set the size and add the dockareapane at the end
					//
					dockAreaPane.FloatingLocation = bounds.Location;
					dockAreaPane.Size = bounds.Size;
					this.DockAreas.Add(dockAreaPane);
				}
				else
				{
					// When the pane was toggled back into an existing floating group, only its
					// size is applied. The bounds location is not used in that case.
					pane.Size = bounds.Size;
				}

				// now remove any unreferenced dockareas
				//
				this.RemoveUnreferencedDockAreas();
			}
			finally
			{
				this.ResumeIsInViewEvents( true );
			}
		}
        #endregion Private/Public Methods

		/// <summary>
		/// This overload always builds a new dock area on the given side and inserts it at the
		/// given index. It does not try to toggle back to a previous docked parent.
		/// </summary>
		internal void DockPane(DockablePaneBase pane, DockedSide side, int index, Size size)
		{
			DockAreaPane dockAreaPane = null;
			DockableGroupPane groupPane = pane as DockableGroupPane;
			// The side is converted to the docked location that the new DockAreaPane needs.
			DockedLocation dockedLocation = DockAreaPane.DockedSideToDockedLocation( side );

			pane.StoreCurrentIndexes();

			this.SuspendIsInViewEvents();
			try
			{
				if (null != groupPane)
				{
					dockAreaPane = new DockAreaPane( dockedLocation );
					dockAreaPane.InitializeFrom(pane, PropertyCategories.All);

					dockAreaPane.AutomaticallyGenerated = true;

					// move all child pane's of group to the new group
					//
					int i, count = groupPane.Panes.Count;
					DockablePaneBase paneToMove;
					
					// This goes in reverse and always inserts at 0, so the group's child order is
					// kept in the new dock area.
					for ( i = count - 1; i >= 0; i-- )
					{
						paneToMove = groupPane.Panes[i];
						this.MovePanes( paneToMove, dockAreaPane, 0, false  );
					}
				}
				else
				{
					dockAreaPane = new DockAreaPane( dockedLocation );
					dockAreaPane.AutomaticallyGenerated = true;

					if ( pane.Parent != null )
					{
						dockAreaPane.InitializeFrom(pane.Parent, PropertyCategories.All);
					}
										
					// For a single pane, index is used both as the position inside the new area
					// and as the position of the area in DockAreas.
					this.MovePanes( pane, dockAreaPane, index, false  );
				}

				// set the size and insert the dockareapane at the requested index
				//
				dockAreaPane.Size = size;
				this.DockAreas.Insert(dockAreaPane, index);

				// now remove any unreferenced dockareas
				//
				this.RemoveUnreferencedDockAreas();

				// Access the main UIElement so that it gets created
				UIElement mainUIElement = ((IUltraControlElement)dockAreaPane.Container).MainUIElement;
			}
			finally
			{
				this.ResumeIsInViewEvents( true );
			}
		}

		/// <summary>
		/// This returns the newly created dock area, or null when the pane was only toggled back to
		/// its docked parent or was skipped.
		/// </summary>
		internal DockAreaPane DockPane(DockablePaneBase pane, bool toggleState, DockedSide side, Size size)
		{
			// bail out for unpinned pane's
			//	
			if ( pane.Closed || pane.IsUnpinned )
				return null;
		
			pane.StoreCurrentIndexes();

			// make sure this group has a child
			//
			DockableGroupPane groupPane = pane as DockableGroupPane;
			if ( null != groupPane && !groupPane.HasChildControlPane( true ) )
				throw new NotSupportedException( SR.GetString( "LE_V2_Exception_47" ) );
		
			// we can only toggle when it is possible and that we are not 
			// toggling a group which has no pane's with docked parents
			//
			if ( toggleState && null != groupPane )
			{
				// The toggle is dropped for a group that has no control pane with a docked parent.
				// The group is docked as a new area instead.
				if ( !groupPane.HasControlPaneWithDockedParent )
					toggleState = false;
			}

			// The ParentDocked check applies only to control panes. For a group, the child-level
			// check above decides.
			if (pane is DockableControlPane && pane.ParentDocked == null)
				toggleState = false;
			
			// keep track of the new dockarea created
			DockAreaPane dockAreaPane = null;

			this.SuspendIsInViewEvents();
			try
			{
				// first toggle the pane, if we can
				//
				if ( toggleState )
					this.TogglePanes( pane, false );
			
				// if we are not toggling or the group has panes without docked parents
				if (  ! toggleState || null != groupPane && groupPane.HasControlPaneWithoutDockedParent )
				{
					DockedLocation dockedLocation = DockAreaPane.DockedSideToDockedLocation( side );

					if (null != groupPane)
					{
						dockAreaPane = new DockAreaPane( dockedLocation );
						dockAreaPane.InitializeFrom(pane, PropertyCategories.All);

						dockAreaPane.AutomaticallyGenerated = true;

						// move all child pane's of group to the new group
						//
						int i, count = groupPane.Panes.Count;
						DockablePaneBase paneToMove;

						// This goes in reverse and always inserts at 0, so the group's child
						// order is kept in the new dock area.
						for ( i = count - 1; i >= 0; i-- )
						{
							paneToMove = groupPane.Panes[i];
							this.MovePanes( paneToMove, dockAreaPane, 0, false  );
						}
					}
					else
					{
						dockAreaPane = new DockAreaPane( dockedLocation );
						dockAreaPane.AutomaticallyGenerated = true;

						if ( pane.Parent != null )
						{
							dockAreaPane.InitializeFrom(pane.Parent, PropertyCategories.All);
						}
											
						this.MovePanes( pane, dockAreaPane, 0, false  );
					}

					// set the size and add the dockareapane
					//
					dockAreaPane.Size = size;
					this.DockAreas.Add(dockAreaPane);

					// The second argument is true here. The single-argument overload at the end of
					// this file passes false.
					this.VerifyPaneControlElements(dockAreaPane.Container, true);
				}

				// now remove any unreferenced dockareas
				//
				this.RemoveUnreferencedDockAreas();
			}
			finally
			{
				this.ResumeIsInViewEvents( true );
			}
			
			return dockAreaPane;
		}

        /// <summary>
        /// Removes only the required unreferenced group panes.
        /// </summary>
        /// <returns></returns>
        private bool RemoveUnreferencedGroupPanes()
        {
            // Nothing is removed while unhooking, while layout is suspended, while disposing in
            // design mode, or while loading from a stream. The layout is still in flux in those
            // cases.
            if (this.IsUnhooking || this.IsLayoutSuspended || (this.IsDesignMode && this.IsDisposing) || this.isLoadingFromStream == true)
                return false;

            // The version is bumped and the panes collection rebuilt, so the snapshot below
            // includes every current group.
            this.IncrementPanesCollectionVersion();
            this.UpdatePanesCollection( );

            // SuspendLayout returns whether layout was already suspended. Only the outermost call
            // resumes it.
            bool wasLayoutSuspended = this.SuspendLayout();
        
            bool anyDockAreasRemoved = false;
        
            // create a copy since the list might change while iterating
            DictionaryEntry[] entries = new DictionaryEntry[ this.panesCollection.Count ];
            this.panesCollection.CopyTo( entries, 0 );

            foreach ( DictionaryEntry entry in entries )
            {
                DockableGroupPane groupPane = entry.Value as DockableGroupPane;

                if (groupPane != null && !groupPane.Disposed)
                {
                    bool isDockAreaPane = groupPane is DockAreaPane;
                    DockableGroupPane parent = groupPane.Parent;

                    if (parent != null || isDockAreaPane)
                    {
                        int numControlPanesWithGroupPaneAsParent = 0;
                        // This counts the control panes that still use this group as their docked
                        // or floating parent to return to. Those references are what keep an
                        // otherwise redundant group alive.
                        foreach (DockableControlPane pane in this.ControlPanes)
                        {
                            if (pane.ParentDocked == groupPane || pane.ParentFloating == groupPane)
                                numControlPanesWithGroupPaneAsParent++;
                        }

                        // need to either toggle the dockareapane if it has a 
                        // parent (i.e. floating) or a group pane if they are similar
                        // and either are in a state not needed.

                        if (numControlPanesWithGroupPaneAsParent < 2 ||
                            (!isDockAreaPane && groupPane.ChildPaneStyle == groupPane.Parent.ChildPaneStyle))
                        {
                            if (!isDockAreaPane)
                            {
                                // there is just one pane in this group and control pane is referencing it:
                                //
                                if (groupPane.Panes.Count == 1 && numControlPanesWithGroupPaneAsParent == 1 &&
                                    groupPane.Panes[0] is DockableControlPane)
                                {
                                    // A group with a key is kept even when it holds only one pane.
                                    if (String.IsNullOrEmpty(groupPane.Key))
                                    {
                                        // use the same set index as this group pane

                                        int groupPaneParentIndex = groupPane.Parent.Panes.IndexOf(groupPane);
                                        // The lone child takes the group's place at the same index
                                        // in the parent before the group is removed.
                                        this.MovePanes(groupPane.Panes[0], parent,
                                            groupPaneParentIndex, false, true);

                                        groupPane.Parent.Panes.Remove(groupPane);

                                        this.FixUnpinnedAreasForRemovedGroup(groupPane);

                                        anyDockAreasRemoved = true;
                                    }
                                }
                                else if (groupPane.Panes.Count == 0 && numControlPanesWithGroupPaneAsParent == 1)
                                {
                                    // Control panes whose current docked state differs from the
                                    // group's still point to this group as their way back. Those
                                    // references are moved to the parent before the group goes
                                    // away.
                                    DockedState groupPaneState = groupPane.DockedState;
                                    foreach (DockableControlPane pane in this.ControlPanes)
                                    {
                                        if (pane.DockAreaPane != null &&
                                            groupPaneState != pane.DockedState)
                                        {
                                            if (groupPaneState == DockedState.Docked)
                                            {
                                                if (pane.ParentDocked == groupPane)
                                                {
                                                    pane.SetParentDocked(parent);
                                                }
                                            }
                                            else
                                            {
                                                if (pane.ParentFloating == groupPane)
                                                {
                                                    pane.SetParentFloating(parent);
                                                }
                                            }
                                        }
                                    }

                                    groupPane.Parent.Panes.Remove(groupPane);

                                    this.FixUnpinnedAreasForRemovedGroup(groupPane);

                                    anyDockAreasRemoved = true;
                                }
                                else if (groupPane.Panes.Count == 0 && numControlPanesWithGroupPaneAsParent == 0)
                                {
                                    groupPane.Parent.Panes.Remove(groupPane);
                                    this.FixUnpinnedAreasForRemovedGroup(groupPane);
                                    anyDockAreasRemoved = true;
                                }
                                else if (groupPane.ChildPaneStyle == groupPane.Parent.ChildPaneStyle &&
                                    groupPane.ChildPaneStyle != ChildPaneStyle.TabGroup &&
                                    groupPane.ChildPaneStyle != ChildPaneStyle.SlidingGroup)
                                {
                                    // tab and sliding groups cannot be removed since they 
                                    // influence the unpinning behavior of the panes.
                                    // promote the panes singly as to not promote other
                                    // similar parents (only promote the toplevel group)

                                    int index = parent.Panes.IndexOf(groupPane);

                                    // Pane layout is suspended so the parent lays out once after
                                    // all the children have moved.
                                    parent.SuspendPaneLayout();
                                    for (int i = groupPane.Panes.Count - 1; i >= 0; i--)
                                    {
                                        DockablePaneBase pane = groupPane.Panes[i];

                                        // The flag marks the move as a promotion while it runs,
                                        // and is cleared right after.
                                        pane.IsPromotingToParentGroup = true;
                                        this.MovePanes(pane, parent, index, false, true);
                                        pane.IsPromotingToParentGroup = false;
                                    }
                                    parent.ResumePaneLayout();

                                    // ok, now update any control pane's that are going to reference the
                                    // promoted group pane as a parent
                                    bool isDocked = groupPane.DockedState == DockedState.Docked;

                                    foreach (DockableControlPane pane in this.ControlPanes)
                                    {
                                        if (pane.DockAreaPane != null)
                                        {
                                            bool isPaneDocked =
                                                pane.DockedState == DockedState.Docked;

                                            // Only control panes in the state opposite to the group are relinked.
                                            // Their stored parent for the other state is moved
                                            // from the removed group to its parent.
                                            if (!isDocked && isPaneDocked && pane.ParentFloating == groupPane)
                                            {
                                                pane.SetParentFloating(parent);
                                            }
                                            else if (isDocked && !isPaneDocked && pane.ParentDocked == groupPane)
                                            {
                                                pane.SetParentDocked(parent);
                                            }
                                        }
                                    }

                                    parent.Panes.Remove(groupPane);
                                    this.FixUnpinnedAreasForRemovedGroup(groupPane);
                                    anyDockAreasRemoved = true;
                                }
                            }
                            else if (isDockAreaPane && numControlPanesWithGroupPaneAsParent == 0)
                            {
                                // this case happens if a dock area pane is being floated
                                // within another dock area pane.. the group pane will in this case
                                // just get carried over.
                                if (groupPane.Panes.Count == 1 && groupPane.Panes[0] is DockableGroupPane)
                                {
                                    DockableGroupPane otherGroup = groupPane.Panes[0] as DockableGroupPane;

									// Keep the size of the dock area, since initializing
									// from the other group would change it.
									Size size = groupPane.Size;

									groupPane.InitializeFrom(otherGroup, PropertyCategories.All);

									groupPane.SuspendPaneLayout();

									groupPane.Size = size;
									
                                    for (int i = otherGroup.Panes.Count - 1; i >= 0; i--)
                                    {
                                        DockablePaneBase pane = otherGroup.Panes[i];

                                        pane.IsPromotingToParentGroup = true;
										// Inserting at 0 in reverse keeps the inner group's child
										// order inside the dock area.
										this.MovePanes(pane, groupPane, 0, false, true);
                                        pane.IsPromotingToParentGroup = false;
                                    }

                                    // set parent floating to that of after the group was
                                    // initialized since we always want to promote the floating state
                                    // of the initializing group
                                    if (otherGroup.ParentFloating != null)
                                        groupPane.SetParentFloating(otherGroup.ParentFloating);

									groupPane.ResumePaneLayout();

                                    // ok, now update any control pane's that are going to reference the
                                    // promoted group pane as a parent
                                    bool isDocked = groupPane.DockedState == DockedState.Docked;

                                    foreach (DockableControlPane pane in this.ControlPanes)
                                    {
                                        if (pane.DockAreaPane != null)
                                        {
                                            bool isPaneDocked =
                                                pane.DockedState == DockedState.Docked;

                                            // References that pointed to the inner group are moved
                                            // to the dock area that now holds its children.
                                            if (!isDocked && isPaneDocked && pane.ParentFloating == otherGroup)
                                            {
                                                pane.SetParentFloating(groupPane);
                                            }
                                            else if (isDocked && !isPaneDocked && pane.ParentDocked == otherGroup)
                                            {
                                               pane.SetParentDocked(groupPane);
                                            }
                                        }
                                    }

                                    // The inner group is now empty and is taken out of the dock
                                    // area.
                                    groupPane.Panes.Remove(otherGroup);

									this.FixUnpinnedAreasForRemovedGroup(otherGroup);

									anyDockAreasRemoved = true;
                                }
                            }
                        }
                    }
                }
            }

            if ( !wasLayoutSuspended )
                this.ResumeLayout();

            return anyDockAreasRemoved;
        }

        /// <summary>
        /// This function is called to remove any of the unreferenced dock areas
        /// that are required to be removed, then throw any other unreferenced 
        /// dock areas away.
        /// </summary>
        internal void RemoveUnreferencedDockAreas()
        {
            // Prevent re-entrant dock area removals
            if (this.isRemovingUnreferencedDockAreas)
                return;

            try
            {
                this.isRemovingUnreferencedDockAreas = true;

                this.RemoveUnreferencedDockAreasHelper();
            }
            finally
            {
                this.isRemovingUnreferencedDockAreas = false;
            }
        }


        /// <summary>
        /// This function is called to remove any of the unreferenced dock areas
        /// that are required to be removed, then throw any other unreferenced 
        /// dock areas away.
        /// </summary>
        private void RemoveUnreferencedDockAreasHelper()
        {
            if (this.IsUnhooking || this.IsLayoutSuspended || this.IsDesignMode && this.IsDisposing)
                return;

            if (!this.IsDisposing)
            {
                // Group cleanup repeats until a pass removes nothing, so nested leftovers collapse
                // one level at a time. This is skipped while disposing.
                while (RemoveUnreferencedGroupPanes())
                    ;
            }

            // The version is bumped because the group removals above may have changed the panes.
            this.IncrementPanesCollectionVersion();

            // Check every dock area for a control pane that references it
            // directly or through its parent chain; remove the ones that
            // are not referenced.
            DoesPaneMeetCriteria doesDockAreaHaveControlPaneReferenced
                = new DoesPaneMeetCriteria(this.DoesDockAreaHaveControlPaneReferenced);

            // This goes in reverse because DockAreas.Remove shifts the later entries.
            for (int i = this.DockAreas.Count - 1; i >= 0; i -= 1)
            {
                DockAreaPane dockArea = this.DockAreas[i];
                DockablePaneBase pane = null;

                // A dock area with no manager is treated as unreferenced and is removed.
                if (dockArea.Manager != null)
                    pane = this.FindPaneWithCriteria(dockArea, doesDockAreaHaveControlPaneReferenced);

                if (pane == null)
                    this.DockAreas.Remove(dockArea);
            }
        }

		private bool DoesDockAreaHaveControlPaneReferenced(DockablePaneBase pane, object dockArea)
		{
			if (pane is DockAreaPane )
				return false;

            DockAreaPane dockAreaPane = (DockAreaPane)dockArea;
            // Id comparisons also count as references, so a parent that is recorded only by
            // InternalId still keeps its dock area.
            if (pane.ParentDocked == dockAreaPane ||
                pane.ParentDockedId == dockAreaPane.InternalId ||
                pane.ParentFloating == dockAreaPane ||
                pane.ParentFloatingId == dockAreaPane.InternalId)
            {
                return true;
            }

			// A reference to any group inside the dock area also keeps the area alive.
			if ((pane.ParentDocked != null && pane.ParentDocked.DockAreaPane == dockAreaPane) ||
				(pane.ParentFloating != null && pane.ParentFloating.DockAreaPane == dockAreaPane))
			{
				return true;
			}

			return false;
		}

		private void FixUnpinnedAreasForRemovedGroup(DockableGroupPane oldGroup)
		{
			foreach (UnpinnedTabArea unpinnedTabArea in this.UnpinnedTabAreas)
			{
				if (unpinnedTabArea != null)
				{
					// Once one unpinned tab area reports that it handled the removed group, the
					// rest are skipped.
					if (unpinnedTabArea.ProcessRemovedGroupPane(oldGroup) == true)
						break;
				}
			}
		}

		internal void AfterDragChange()
		{
			foreach (FloatingWindowContainer floatingWindow in this.FloatingWindows)
				floatingWindow.EnsureCaptionIsVisible();
		}

		internal void ResolveCaptionButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			DockablePaneBase pane, UIElementButtonState state)
		{
			CaptionStyle captionStyle								= this.CaptionStyleResolved;
			bool isVC6CaptionStyle									= captionStyle == CaptionStyle.VC6;
			bool isWindowsCaptionStyle								= captionStyle == CaptionStyle.Windows;
			bool isVisualStudio2008CaptionStyle						= captionStyle == CaptionStyle.VisualStudio2008;
			bool paneIsActive										= pane.IsActive;

			// A value is filled in only when the appearance has not set it and the caller asked
			// for it. The flag is then cleared so later resolution does not overwrite it.
			if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
				(0 != (requestedProps & AppearancePropFlags.BackColor)))
			{
				if (isVC6CaptionStyle || isWindowsCaptionStyle)
				{
					appearance.BackColor = SystemColors.Control;
				}
				else if (isVisualStudio2008CaptionStyle)
				{
					switch (state)
					{
						case UIElementButtonState.MouseOver:
						case UIElementButtonState.MouseDown:
							if (paneIsActive)
								appearance.BackColor = VisualStudio2008ColorTable.Colors.DockManagerActiveCaptionButtonActive;
							else
								appearance.BackColor = VisualStudio2008ColorTable.Colors.DockManagerCaptionButtonActive;

							break;

						// Both flags set together means the pressed state, which uses the pressed
						// colour whether or not the pane is active.
						case UIElementButtonState.MouseOver | UIElementButtonState.MouseDown:
							appearance.BackColor = VisualStudio2008ColorTable.Colors.DockManagerActiveCaptionButtonPressed;
							break;
						default:
							appearance.BackColor = Color.Transparent;
							break;
					}
				}
				else
				{
					appearance.BackColor = Color.Transparent;
				}

				// The BackColor bit is cleared through a cast to long so the mask works across all
				// the flag values of the enum.
				requestedProps = (AppearancePropFlags)((long)requestedProps & ~((long)AppearancePropFlags.BackColor));
			}

			if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) &&
				(0 != (requestedProps & AppearancePropFlags.ForeColor)))
			{

				// Only the VC6 and Windows styles supply a fore colour. Other styles leave the
				// flag set for further resolution.
				if (isVC6CaptionStyle || isWindowsCaptionStyle)
				{
					appearance.ForeColor = SystemColors.ControlText;
					requestedProps = (AppearancePropFlags)((long)requestedProps & ~((long)AppearancePropFlags.ForeColor));
				}
			}


			if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase) &&
				(0 != (requestedProps & AppearancePropFlags.BorderColor3DBase)))
			{

				if (isVC6CaptionStyle || isWindowsCaptionStyle)
				{
					// The 3D border base follows the back colour resolved above, or the one the
					// appearance already had.
					appearance.BorderColor3DBase = appearance.BackColor;
					requestedProps = (AppearancePropFlags)((long)requestedProps & ~((long)AppearancePropFlags.BorderColor3DBase));
				}

			}

			if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) &&
				(0 != (requestedProps & AppearancePropFlags.BorderColor)))
			{

				if (isVisualStudio2008CaptionStyle)
				{
					switch (state)
					{
						case UIElementButtonState.MouseOver:
						case UIElementButtonState.MouseDown:
							if (paneIsActive)
								appearance.BorderColor = VisualStudio2008ColorTable.Colors.DockManagerActiveCaptionButtonActiveBorder;
							else
								appearance.BorderColor = VisualStudio2008ColorTable.Colors.DockManagerCaptionButtonActiveBorder;

							break;

						case UIElementButtonState.MouseOver | UIElementButtonState.MouseDown:
							appearance.BorderColor = VisualStudio2008ColorTable.Colors.DockManagerActiveCaptionButtonPressedBorder;
							break;

						default:
							appearance.BorderColor = System.Drawing.Color.Transparent;
							break;
					}
						
					requestedProps = (AppearancePropFlags)((long)requestedProps & ~((long)AppearancePropFlags.BorderColor));
				}
			}
		}

		/// <summary>
		/// The caption image and text are drawn for all styles except VC6. For VC6 they are drawn
		/// only on floating dock area captions.
		/// </summary>
		internal bool DrawCaptionImageAndText(DockablePaneBase pane)
		{
			if (pane == null)
				return false;

			if (this.CaptionStyleResolved != CaptionStyle.VC6)
				return true;

			return this.IsFloatingDockAreaCaption(pane);
		}

		internal bool IsFloatingDockAreaCaption(DockablePaneBase pane)
		{
			DockAreaPane dap = pane as DockAreaPane;

			// if this is a dockareapane then we just need to look at the dockedstate
			if (dap != null && dap.DockAreaPane.DockedState == DockedState.Floating)
				return true;

			DockAreaPane dockArea = pane.DockAreaPane;

			// The floating caption appearance is not utilized if the pane is not contained
			// within any dock area
			//
			if (dockArea == null)
				return false;

			if (dockArea.DockedState == DockedState.Docked)
				return false;

			// When the dock area shows its own caption, its inner panes do not use the floating
			// caption appearance.
			if (dockArea.SettingsResolved.ShowCaption == DefaultableBoolean.True)
				return false;

			if ( dockArea.FirstVisiblePane == pane)
				return true;

			// account for nested pane structures so that the same caption
			// appearance is used for nested panes as well
			//
			if ( this.IsFirstVisiblePaneWithCaption( dockArea, pane ) )
				return true;

            return false;
        }

		private bool IsFirstVisiblePaneWithCaption(DockableGroupPane group, DockablePaneBase pane)
		{
			bool isTabGroup = group.ChildPaneStyle == ChildPaneStyle.TabGroup;

			DockablePaneBaseEnumerator panes = group.Panes.GetEnumerator();
			while (panes.MoveNext())
			{
				DockablePaneBase pnl = panes.Current;

				// want to get the first visible pane (or selected tab if tabbedgroup pane)
				if (pane.IsVisible &&
					(false == isTabGroup || pnl == group.SelectedTabPane))
				{
					// The first candidate that shows a caption decides the result, whether or not
					// it is the given pane.
					if (pnl.SettingsResolved.ShowCaption == DefaultableBoolean.True)
						return pnl == pane;

					DockableGroupPane panelAsGroup = pnl as DockableGroupPane;
					if (panelAsGroup != null && this.IsFirstVisiblePaneWithCaption(panelAsGroup, pane))
						return true;
				}
			}

			return false;
		}

		internal DrawColorMap[] GetImageColorMapTable(object appearanceImage)
		{
			Color transparentColor = this.ImageTransparentColor;
			
			// The image list's transparent colour replaces the manager's colour only when the
			// image is an index or key into the list, not an Image object.
			if (this.ImageList != null && 
                 this.ImageList.TransparentColor != Color.Transparent &&
				(appearanceImage != null &&
                 (appearanceImage is DrawImage) == false))
			{
				transparentColor = this.ImageList.TransparentColor;
			}
			
			// Null is returned when there is no colour to map, so callers draw without a colour
			// remap.
			if ( Color.Transparent == transparentColor || Color.Empty == transparentColor )
				return null;

			// The map turns the chosen transparent colour into fully transparent pixels.
			ColorMap mapColor = new ColorMap();
			mapColor.NewColor = Color.Transparent;
			mapColor.OldColor = transparentColor;

			return new ColorMap[] { mapColor };
		}

		internal TabManagerBase GetOwningTabInfo(DockablePaneBase pane)
		{
			DockableControlPane controlPane = pane as DockableControlPane;

			// The tab info from the unpinned area applies only while the pane is unpinned or a pin
			// or unpin is in progress, and only for a docked dock area.
			if (controlPane != null && (pane.IsUnpinned || this.isPinning == true || this.isUnpinning == true))
			{
				DockAreaPane dockArea = controlPane.DockAreaPane;

				if (dockArea != null && dockArea.DockedState == DockedState.Docked)
				{
					DockableGroupPane parent = pane.Parent;

					// first, check the TemporaryUnpinnedTabInfo, since that would have occurred after
					// the TabGroups were verified
					//
					if (parent.TemporaryUnpinnedTabInfo != null)
						return parent.TemporaryUnpinnedTabInfo;

					UnpinnedTabArea[] unpinnedTabAreas = this.UnpinnedTabAreas;
					for (int i = 0; i < unpinnedTabAreas.Length; i++)
					{
						UnpinnedTabArea unpinnedTabArea = unpinnedTabAreas[i];

						if (unpinnedTabArea != null && unpinnedTabArea.TabGroups != null)
						{
							TabManagerBase infoFromZone = unpinnedTabArea.TabGroups.TabInfoFromPane(parent);

							if (infoFromZone != null)
							{
								if (infoFromZone.Tabs.Contains(pane))
									return infoFromZone;
							}
						}
					}
				}
			}

			// In all other cases the tab info comes from the parent group, or is null for a pane
			// with no parent.
			return pane.Parent != null ? pane.Parent.TabInfo : null;
		}

		internal bool ToggleMdiChildState(DockableControlPane pane, bool newState)
		{
			// The previous flag value is restored in finally, so nested toggles keep the outer
			// state.
			bool tempIsTogglingMdiChildState = this.isTogglingMdiChildState;
			this.isTogglingMdiChildState = true;

			try
			{
				this.SuspendIsInViewEvents();

				if (newState)
				{
					bool oldIsUpdating = this.IsUpdating;

					// Updates are batched only if the caller had not already begun an update.
					if (!oldIsUpdating)
						this.BeginUpdate();

					// A floating pane is docked first because an MDI child is set up from a docked
					// pane.
					if (pane.DockedState == DockedState.Floating)
						pane.Dock(true);

					this.SetupMdiChildPane(pane);

					if (!oldIsUpdating)
						this.EndUpdate();

					return true;
				}
				else
				{
					// The MDI child form is captured before the container is reparented away from
					// it. After that it can no longer be found from the container.
					System.Windows.Forms.Form form = Utilities.GetParent(pane.Container) as MdiChildFormBase;
					
					this.ReparentControl(pane.Container, pane.Parent.ContainingControl);

					if (pane.Container != null)
					{
						pane.Container.Dock = DockStyle.None;
                        pane.Container.Visible = pane.IsVisible;
					}

					if (form != null)
					{
						this.MdiChildForms.Remove(form);
						// The form has been emptied, so it is taken out of the tracked list and
						// disposed.
						form.Dispose();
					}

					return false;
				}
			}
			finally
			{
				this.isTogglingMdiChildState = tempIsTogglingMdiChildState;
				pane.VerifyIsInViewState();
				// Passing false resumes the events without firing the queued ones.
				// VerifyIsInViewState above has already updated this pane.
				this.ResumeIsInViewEvents( false );
			}
		}

		internal void UpdateControlPaneVisibility( DockablePaneBase pane )
		{
			if (pane is DockableControlPane)
			{
				DockableControlPane controlPane = pane as DockableControlPane;

				if (controlPane.IsMdiChild)
				{
					this.SetupMdiChildPane(controlPane);
				}
				else
				{
					controlPane.DirtyUIElement();
				}
			}
			else if (pane is DockableGroupPane)
			{
				foreach (DockablePaneBase individualPane in ((DockableGroupPane)pane).Panes)
				{
					this.UpdateControlPaneVisibility(individualPane);
				}
			}
		}

		internal bool IsSplitterBarRequired(DockAreaPane dockArea)
		{
			if (this.IsFillPane(dockArea))
				return false;

			// The fill area and floating areas never get a splitter bar.
			return dockArea.DockedLocation != DockedLocation.Floating;
		}

		internal bool IsFillPane(DockAreaPane dockArea)
		{
			return this.FillPane == dockArea;
		}

		internal void VerifyFillPane(bool reset)
		{
			if (this.IsDisposing)
				return;

			// When reset is true, dock styles are fixed up even with no layout style, because
			// FillPane is then null.
			if (reset == false && this.LayoutStyle == DockAreaLayoutStyle.None)
				return;

			DockAreaPane fillPane = this.FillPane;
			bool anyDockStyleChanged = false;

			for (int i = this.DockAreas.Count - 1; i >= 0; i--)
			{
				// Floating areas are skipped, so this default is never applied to them.
				DockStyle newDockStyle = DockStyle.Fill;
				DockAreaPane dockArea = this.DockAreas[i];

				if (dockArea.DockedState != DockedState.Floating)
				{
					if (dockArea == fillPane)
						newDockStyle = DockStyle.Fill;
					else
						newDockStyle = DockAreaPane.DockedLocationToDockStyle(dockArea.DockedLocation);

					// make certain that we don't set Dock on a control that's
					// in the process of being disposed.
					//
					if (dockArea.Container != null && !dockArea.Container.IsDisposed && !dockArea.Container.Disposing
						&& dockArea.Container.Dock != newDockStyle)
					{
						anyDockStyleChanged = true;

						// If it's filling, cache off the previous size first
						if (newDockStyle == DockStyle.Fill && this.InitializingComponent == false)
							dockArea.UnfilledSize = dockArea.Container.Size;

						dockArea.Container.Dock = newDockStyle;

						if (newDockStyle != DockStyle.Fill)
						{
							dockArea.Container.Size = dockArea.UnfilledSize;
							dockArea.ResetUnfilledSize();
						}
					}
				}
			}

			if (anyDockStyleChanged)
				this.InvalidatePaneControls(true, false, false);
		}

		internal DockAreaPane FillPane
		{
			get
			{
				if (this.LayoutStyle == DockAreaLayoutStyle.None)
					return null;

				if (this.DoesHostControlHaveFilledControl)
					return null;

				// The last visible, non-floating area in DockAreas is the one that fills the
				// remaining space.
				for (int i = this.DockAreas.Count - 1; i >= 0; i--)
				{
					DockAreaPane dockArea = this.DockAreas[i];

					if (dockArea.DockedState != DockedState.Floating && dockArea.IsVisible )
						return dockArea;
				}

				return null;
			}
		}

		private bool DoesHostControlHaveFilledControl
		{
			get
			{
				// Determines whether the host control already has another
				// control that fills it.
				if (this.HostControl == null)
					return false;

				// MDI parent forms are assumed to have a fill control
				//
				if (this.HostControl is Form && ((Form)this.HostControl).IsMdiContainer)
					return true;

				foreach (Control control in this.HostControl.Controls)
				{
					// The dock manager's own dock controls are ignored. Only another control set
					// to Fill stops an area from filling.
					if (control is DockControlBase == false)
					{
						if (control.Dock == DockStyle.Fill)
							return true;
					}
				}

				return false;
			}
		}

		internal void VerifyPaneControlElements( Control control )
		{
			this.VerifyPaneControlElements( control, false );
		}
    }
}
