#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Configuration;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;
#endregion Using directives

namespace Infragistics.Win.UltraWinDock
{
	#region UltraDockManager
	/// <summary>
	/// UltraDockManager provides the ability to manage an application's user interface by creating an editing layout of panes.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// The <b>UltraDockManager</b> is a component than manages editing and display of a collection of panes within a container window.  The panes
	/// are contained within the <see cref="DockAreaPane"/>s present in the <see cref="DockAreas"/> collection.  The <b>DockManager</b> uses a 
	/// NetAdvantage specific hierarchical layout engine that simulates the appearance and functioning of the layout system used by the main Visual Studio .NET Design Environment.
	/// </p>
	/// </remarks>
	public partial class UltraDockManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, ISerializable, IDeserializationCallback, IImageListProvider, IPersistComponentSettings
	{
		#region Methods

		#region Public Methods

		/// <summary>
		/// (For Internal Use) Docks the given controls to the host control.
		/// </summary>
		public DockAreaPane DockControls(Control[] controls, DockedLocation location, ChildPaneStyle paneStyle)
		{
			// An empty or null array returns null. Null entries are skipped, and if every entry is
			// null the result is also null.
			if (controls == null || controls.Length == 0)
			{
				return null;
			}
			if (this.HostControl == null)
			{
				throw new InvalidOperationException("Controls cannot be docked if the 'HostControl' has not been assigned.");
			}

			if (!Enum.IsDefined(typeof(ChildPaneStyle), paneStyle))
			{
				throw new InvalidEnumArgumentException("paneStyle", (int)paneStyle, typeof(ChildPaneStyle));
			}
			if (!Enum.IsDefined(typeof(DockedLocation), location))
			{
				throw new InvalidEnumArgumentException("location", (int)location, typeof(DockedLocation));
			}

			// Any control that is already docked throws before any pane is created, so a failed
			// call leaves no partial dock area.
			int numConatinedControls = 0;
			foreach (Control c in controls)
			{
				if (c != null)
				{
					if(this.ControlPanes.Contains(c))
					{
						throw new NotSupportedException("The 'CreateDockArea' method is only used with controls that are not already docked.");
					}

					numConatinedControls++;
				}
			}
			if (numConatinedControls == 0)
			{
				return null;
			}
			int index = 0;
			// The array is sized from the first pass, so it holds no null slots. Each pane takes
			// the control's Name.
			DockableControlPane[] tempPanes = new DockableControlPane[numConatinedControls];
			foreach (Control c in controls)
			{
				if (c != null)
				{
					tempPanes[index] = new DockableControlPane(null, c.Name, c);
					index++;
				}
			}
			DockAreaPane newArea = new DockAreaPane(location);
			newArea.ChildPaneStyle = paneStyle;
			newArea.Panes.AddRange(tempPanes);
			this.DockAreas.Add(newArea);
			return newArea;
		}

		#endregion Public Methods

		#region Internal Methods

		internal DockablePaneBase PaneFromId(Guid id)
		{
			return this.FindPaneWithCriteria(id.ToString(), new DoesPaneMeetCriteria(DoesPaneIdMatch));
		}


		internal void PaneAdded(DockablePaneBase pane)
		{
			// Do nothing if we are initializing
			if (this.IsInitializing)
				return;

			// Make sure to return if we are in the middle of repositioning the pane.
			// If a control is removed and re-added, then its pane still exists and
			// will be re-added. Then the collection changed event will be fired
			// two times by the grid. We must return the second time through.
			if (pane.IsBeingRepositioned)
				return;

			this.UpdatePanesCollection();

			// BeginUpdate/EndUpdate run only when no update is in progress, so a nested call does
			// not end an outer update early.
			bool wasUpdating = this.IsUpdating;

			if (!wasUpdating)
				this.BeginUpdate();

			this.SuspendIsInViewEvents();
			try
			{
				this.SuspendHostControlLayout();

				this.SetupPaneControl(pane);

				this.ResumeHostControlLayout();
			}
			finally
			{
				this.ResumeIsInViewEvents(true);
			}

			if (!wasUpdating)
				this.EndUpdate();

			// A pane being promoted to its parent group is not activated here.
			if (!pane.IsPromotingToParentGroup)
				this.EnsurePaneContainerHasActiveControl(pane);
		}

		private void EnsurePaneContainerHasActiveControl(DockablePaneBase pane)
		{
			Control paneContainer = pane.ContainingControl;

			// if no control is associated with the pane, we're done
			if ( paneContainer == null )
				return;

			try
			{
				// We need to give this permission if running from full trust.
				new UIPermission(UIPermissionWindow.AllWindows).Assert();

				Form activeForm = paneContainer.FindForm();

				IContainerControl containerControl = paneContainer.GetContainerControl();

				// Activation only happens when the pane's form is the active form and its
				// container has no active control yet.
				if ( containerControl != null &&
					// Use the active form for the pane's container, not the pane's container for the active form.
					activeForm == Form.ActiveForm &&
					// The container may not be the active control even if the active form has a contanier, so get the active
					// control from the container instead.
					containerControl.ActiveControl == null )
				{
					CodeAccessPermission.RevertAssert();

					pane.Activate();
				}
			}
			catch ( System.Security.SecurityException )
			{
				// We expect to get this exception if we don't have permissions to find the
				// active form. In this case, we should just do nothing.
			}
		}

		internal void PaneRemoved(DockablePaneBase pane)
		{
			// Do nothing if we are initializing
			if (this.IsInitializing)
				return;

			// Make sure to return if we are in the middle of repositioning the pane.
			// If a control is removed and re-added, then its pane still exists and
			// will be re-added. Then the collection changed event will be fired
			// two times by the grid. We must return the second time through.
			if (pane.IsBeingRepositioned)
				return;

			this.UpdatePanesCollection();        

			this.InternalPaneRemoved(pane);

			// Instead of initializing the control manager for the removed pane, we should
			// initialize the control manager for all of the other dock manager panes. If we
			// are removing a pane that is actually in a different dock manager at this point,
			// we don't want to mess up the pane of the other dock manager.
			if (false == (pane is DockableControlPane) || 
				false == this.ControlPanes.Contains(pane))
			{
				pane.InitControl(null);

				// Now go through all the remaining panes and make sure they
				// are in the correct dock manager.
				this.ResetControlPaneManager();
			}
		}

		private void ResetControlPaneManager()
		{
			foreach (DockableControlPane pane in this.ControlPanes)
			{
				pane.InitControl(this);
			}
		}


		private void RemoveDockAreaContainer(DockAreaPane dockArea)
		{
			WindowDockingArea container = dockArea.Container;

			if (container != null)
			{
				// The floating window is read before the container is destroyed, because its
				// parent cannot be found afterwards.
				FloatingWindowContainer fwc = Utilities.GetParent(container) as FloatingWindowContainer;

                // Both links are cleared before the container is destroyed, so neither object
                // points at a disposed control.
                container.DockAreaPane	= null;
                dockArea.Container		= null;

				// Clean up the container
				RemoveContextMenu(container);
				this.WindowDockingAreas.Remove(container);
				this.DestroyControl(container);

				// Dispose the floating window. It will no longer have any controls
				// in it, and a control cannot be removed from a parent and then
				// readded.
				if (fwc != null)
				{
					this.FloatingWindows.Remove(fwc);
					fwc.Dispose();
				}
			}
		}

		private void InternalPaneRemoved(DockablePaneBase pane)
		{
			if (pane is DockableGroupPane)
			{
				DockableGroupPane groupPane = (DockableGroupPane)pane;			
				
				// Remove each pane in the grouppane, so they are all put in the correct spot
				// when being moved to their new grouppanes and they go through all the proper clean up.
				foreach (DockablePaneBase paneToRemove in groupPane.Panes)
				{
					// Each child is detached from the parent list that matches the group's own
					// docked state.
					if (pane.DockedState == DockedState.Floating)
						paneToRemove.SetParentFloating(null);
					else
						paneToRemove.SetParentDocked(null);

					this.InternalPaneRemoved(paneToRemove);
				}

				// Clearing with IsBeingRepositioned set lets handlers that check the flag skip
				// these removals. The previous value is restored so that an outer repositioning
				// stays flagged.
				bool initializing = groupPane.IsBeingRepositioned;
				groupPane.IsBeingRepositioned = true;
				groupPane.Panes.Clear();
				groupPane.IsBeingRepositioned = initializing;

				if (pane is DockAreaPane)
				{
					this.RemoveDockAreaContainer((DockAreaPane)pane);		
				
					VerifyFillPane( false );
				}
			}
			else
			{
				DockableControlPane controlPane = pane as DockableControlPane;

				if (null != controlPane)
				{
					// Replace set ups 
					if (controlPane.Container != null)
					{
						// A control pane's container is parked, hidden, under AutoHideControl
						// rather than destroyed.
						this.ReparentControl(controlPane.Container, this.AutoHideControl);

						controlPane.Container.Visible = false;
					}
				}
			}
		}

		internal void ControlPaneRemoved(DockableControlPane pane)
		{
			// Do nothing if we are initializing
			if ( this.IsInitializing )
				return;

			if (initializingCollections)
			{
				return;
			}

			// The pane is pinned first, so its container leaves the auto-hide area before it is
			// removed and destroyed.
			if (pane.IsUnpinned)
			{
				pane.Pin();
			}

			if( pane.IsMdiChild )
				pane.IsMdiChild = false;

            if (pane.Parent != null)
            {
                pane.Parent.Panes.Remove(pane);
            }
            this.RemoveControlPaneContainer(pane);

			pane.SetParentDocked(null);
			pane.SetParentFloating(null);
			pane.InitControl(null);
		}

		private void RemoveControlPaneContainer(DockableControlPane pane)
		{
            DockableWindow container = pane.Container;

			// this should always be non-null, but there is a strange condition that happens
			if (container != null)
			{
				// Context menu needs to be removed.
				this.RemoveContextMenu(container);

				// The window is taken out of DockableWindows and off the pane before it is
				// destroyed.
				this.DockableWindows.Remove(container);
				pane.Container = null;
					
				this.DestroyControl(container);					
			}
		}

		internal void ShowFlyoutPane(DockableControlPane pane, bool forceFocus, bool slide, DefaultableBoolean honorActiveState)
		{
			if (pane == null)
			{
				throw new ArgumentNullException(SR.GetString("LE_V2_Exception_17"));
			}

			UnpinnedTabArea unpinnedTabArea = this.GetUnpinnedAreaForPane(pane);
			// Sliding only animates when AnimationEnabled is set. Otherwise the flyout appears at
			// once.
			this.AutoHideControl.ShowFlyoutPane(pane, unpinnedTabArea, slide ? this.AnimationEnabled : false, honorActiveState);

			// The pane is only activated if the auto-hide control really shows it after the call.
			if (forceFocus && IsFlyoutPane(pane))
			{
				pane.Activate();
			}
		}

		internal void ShowFlyoutPane(DockableControlPane pane, bool forceFocus, bool slide)
		{
			// Example: forceFocus gives True. Without it, a pane that is unpinned and already
			// active gives False. Every other case gives Default.
			DefaultableBoolean honor = forceFocus ? DefaultableBoolean.True : (pane.IsUnpinned && pane.IsActive) ? DefaultableBoolean.False : DefaultableBoolean.Default;

			this.ShowFlyoutPane(pane, forceFocus, slide, honor);
		}

		internal bool IsFlyoutPane(DockableControlPane pane)
		{
			if (this.AutoHideControl == null)
				return false;

			return this.AutoHideControl.IsPaneDisplayed(pane);
		}

		internal void HideFlyoutPane(bool slide)
		{
			if (this.AutoHideControl != null)
				this.AutoHideControl.HideFlyoutPane(slide ? this.AnimationEnabled : false);
		}

		internal void PinPane(DockableControlPane pane)
		{
			if (false == pane.IsUnpinned)
				return;

			// We do not bother resetting this since the only thing
			// on the other side is a flyout window and everything
			// will always pass here first.
			//
			this.isPinning = true;
			MdiTabStopHelper tabStopHelper = MdiTabStopHelper.PrepareTabStops(this.HostControl as Form);
			try
			{
				// The flyout is closed without animation before the container moves back under the
				// parent's control. pane.Parent must not be null here.
				this.HideFlyoutPane(false);

				ReparentControl(pane.Container, pane.Parent.ContainingControl);
				
				if (pane.Container != null)
				{
					pane.Container.Dock = DockStyle.None;

					// The dock area will already be visible if the containing control
					// is one of the dock areas
					pane.Container.Visible = pane.IsVisible;
				}

				UnpinnedTabArea unpinnedTabArea = this.GetUnpinnedAreaForPane(pane);

				// The unpinned tab is removed only after the container is back in the docked
				// layout.
				unpinnedTabArea.RemoveUnpinnedPane(pane);
			}
			finally
			{
				this.isPinning = false;
				if (tabStopHelper != null)
					tabStopHelper.Restore();
			}
		}

		internal void UnpinPane(DockableControlPane pane)
		{
			if (pane.IsUnpinned)
				return;
			
			// Floating panes cannot be unpinned, and this throws.
			if (pane.DockedState == DockedState.Floating)
			{
				throw new NotSupportedException( SR.GetString( "LE_V2_Exception_45" ) );
			}

			this.isUnpinning = true;

			MdiTabStopHelper tabStopHelper = MdiTabStopHelper.PrepareTabStops(this.HostControl as Form);

			// The earlier IsUnpinning value is saved and put back in finally, so nested unpins
			// leave the outer state as it was.
			bool resetPinning = pane.IsUnpinning;
			pane.IsUnpinning = true;
			
			try
			{
				UnpinnedTabArea unpinnedTabArea = this.GetUnpinnedAreaForPane(pane);
				unpinnedTabArea.AddUnpinnedPane(pane);

				if ( pane.Container != null )
				{
					bool active = pane.IsActive;

					// in case there resizing still taking or a control is not visible, don't show the window
					pane.Container.Visible = false;

					ReparentControl( pane.Container, this.AutoHideControl );

					// Reset the active state of the pane container after the reparenting occurs, so if we 
					// reparent the active pane, we can automatically re-show the window with the pane hidden.
					if ( !pane.Closed )
					{
						// During a group unpin, only the pane picked in BeginGroupUnpin is slid
						// out. Other panes hide the flyout, unless it already shows that pane.
						if ( pane == this.unpinnedPaneToDisplay || this.unpinnedPaneToDisplay == null )
							this.ShowFlyoutPane( pane, false, false );
						else if ( this.FlyoutPane != this.unpinnedPaneToDisplay )
							this.HideFlyoutPane( false );
					}
				}
			}
			finally
			{
				pane.IsUnpinning = resetPinning;

				this.isUnpinning = false;
                
				// restore the tabstops
				if ( tabStopHelper != null )
					tabStopHelper.Restore();
			}
		}

		/// <summary>
		/// Only the first call records a group, and nested calls return at once. EndGroupUnpin must
		/// be passed the same group, or layout stays suspended.
		/// </summary>
		internal void BeginGroupUnpin(DockableGroupPane group)
		{
			// Prevent recursive updates
			if (this.groupBeingUnpinned != null)
				return;

			// Suspend layout on the form
			this.SuspendHostControlLayout();

			// Setup members to restorte group to original state
			this.groupBeingUnpinned = group;
			if (group.IsActive)
				this.unpinnedPaneToDisplay = this.ActivePane;
			else
			{
				// Walks down the selected tabs to the deepest control pane. It is null if that
				// leaf is not a DockableControlPane.
				DockablePaneBase child = group.SelectedTabPane;
				while (child is DockableGroupPane)
					child = ((DockableGroupPane)child).SelectedTabPane;
				this.unpinnedPaneToDisplay = child as DockableControlPane;
			}
		}

		internal void EndGroupUnpin(DockableGroupPane group)
		{
			// Prevent recursive updates
			if (this.groupBeingUnpinned != group)
				return;

			// Activate to same member asthe group itself
			UnpinnedTabArea unpinnedTabArea = this.unpinnedPaneToDisplay == null ? null : this.GetUnpinnedAreaForPane(this.unpinnedPaneToDisplay);
			if (unpinnedTabArea != null)
				unpinnedTabArea.VerifyPaneIsSelected(this.unpinnedPaneToDisplay);

			this.groupBeingUnpinned = null;
			this.unpinnedPaneToDisplay = null;

			// Restore layout on the form
			this.ResumeHostControlLayout();
		}

		/// <summary>
		/// Records the pane in the flyout so it can be activated after the pin. IsInView events
		/// stay suspended until EndGroupPin is called with the same group.
		/// </summary>
		internal void BeginGroupPin(DockableGroupPane group)
		{
			// Prevent recursive updates
			if (this.groupBeingPinned != null)
				return;

			// Suspend layout on the form
			this.SuspendHostControlLayout();

			// Setup members to restorte group to original state
			this.groupBeingPinned = group;
			this.pinnedPaneToDisplay = this.FlyoutPane;
		
			this.SuspendIsInViewEvents();
		}

		internal void EndGroupPin(DockableGroupPane group)
		{
			// Prevent recursive updates
			if (this.groupBeingPinned != group)
				return;

			// The recorded flyout pane is activated only if it is still visible after the group is
			// pinned.
			if (this.pinnedPaneToDisplay != null && pinnedPaneToDisplay.IsVisible)
				pinnedPaneToDisplay.Activate();

			this.groupBeingPinned = null;
			this.pinnedPaneToDisplay = null;

			// Restore layout on the form
			this.ResumeHostControlLayout();
			
			this.ResumeIsInViewEvents(true);
		}

		internal PaneUIElement GetPaneUIElement(DockablePaneBase pane, bool ignoreControlPaneContainer)
		{
			if (pane == null)
			{
				throw new ArgumentNullException(SR.GetString("LE_V2_Exception_46"));
			}

			PaneUIElement elem = null;
			// For UltraControlElement panes, we store the non-null panes in the 
			// Context... for UltraDockControls, if they don't have at least a BaseElement, they 
			// need to be recreated.
			IUltraControlElement ctrlElem = null;
			if (pane is DockableControlPane && !ignoreControlPaneContainer)
				ctrlElem = pane.ContainingControl;
			else
			{
				DockAreaPane dap = pane.DockAreaPane;
				if (dap != null)
					ctrlElem = dap.ContainingControl;
			}

			if (ctrlElem != null)
			{
				// When a DockControlBase has no control UI element, MainUIElement is not read, and
				// the method returns null.
				ControlUIElementBase mainElem = ctrlElem is DockControlBase && !((DockControlBase)ctrlElem).HasControlUIElement ? null : ctrlElem.MainUIElement;
				if (mainElem != null)
				{
					elem = CustomGetDescendant(mainElem, typeof(PaneUIElement), pane) as PaneUIElement;
				}
			}

			return elem;
		}

		// Custom method that respects contexts when attempting
		// to locate an element by its context.
		//
		private UIElement CustomGetDescendant(UIElement element, Type type, object context)
		{
			Type elementType = element.GetType();

			// Searches depth first and returns the first element of the type whose context
			// matches. It returns null if none matches.
			if (type == elementType || elementType.IsSubclassOf(type))
			{
				if (element.HasContext(context, false))
					return element;
			}

			for (int i = 0; i < element.ChildElements.Count; i++)
			{
				UIElement child = this.CustomGetDescendant(element.ChildElements[i], type, context);

				if (child != null)
					return child;
			}

			return null;
		}



		
		internal void ResolveSplitterBarAppearance(ref AppearanceData appearance, 
						ref AppearancePropFlags requestedProps, Orientation orientation, StyleUtils.SplitterRole roleId)
		{
			WindowStyle windowStyle = this.WindowStyleResolved;
			bool isOffice2003 = windowStyle == WindowStyle.Office2003;
			bool isVS = windowStyle == WindowStyle.VisualStudio2005;
			bool isOffice2007 = windowStyle == WindowStyle.Office2007;
			bool isVS2008 = windowStyle == WindowStyle.VisualStudio2008;

			ResolutionOrderInfo resInfo;
			UIRole role = StyleUtils.GetRole(this, roleId, out resInfo);

			// The style role is applied before or after the control's own appearance, as the
			// resolution order says. Each default below only fills properties that are still
			// requested and unset.
			if ( resInfo.UseStyleBefore )
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if ( resInfo.UseControlInfo && this.HasSplitterBarAppearance )
				this.SplitterBarAppearance.MergeData(ref appearance, ref requestedProps);

			if ( resInfo.UseStyleAfter )
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && 0 != (requestedProps & AppearancePropFlags.BackColor) )
			{
				if ( isOffice2003 )
					appearance.BackColor = this.MSColors.OutlookNavPaneLabelItemGradientLight;
				else if ( isOffice2007 )
					appearance.BackColor = Office2007ColorTable.Colors.TabBorderColor;
				else
					appearance.BackColor = SystemColors.Control;

				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && 0 != (requestedProps & AppearancePropFlags.BorderColor) )
			{
				if ( isOffice2003 || isVS )	
				{
					appearance.BorderColor = this.MSColors.ToolBorder;
					requestedProps &= ~AppearancePropFlags.BorderColor;
				}
				else if ( isOffice2007 || isVS2008 )
				{
					// The border is a darker shade of the BackColor resolved above, so BackColor
					// must be resolved first. Other styles leave BorderColor unresolved here.
					appearance.BorderColor = Infragistics.Win.DrawUtility.Dark(appearance.BackColor);
					requestedProps &= ~AppearancePropFlags.BorderColor;
				}
			}

			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase) && 0 != (requestedProps & AppearancePropFlags.BorderColor3DBase) )
			{
				// Takes the resolved BackColor, so this must come after the BackColor step.
				appearance.BorderColor3DBase = appearance.BackColor;
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}


		}

		/// <summary>
		/// Resolves the appearance states
		/// </summary>
		internal void ResolveUnpinnedTabAreaAppearance( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, UnpinnedTabArea tabArea)
		{
			ResolutionOrderInfo resInfo;
			UIRole role = StyleUtils.GetRole(tabArea, out resInfo);

			if (resInfo.UseStyleBefore)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (resInfo.UseControlInfo && this.HasUnpinnedTabAreaAppearance)
				this.UnpinnedTabAreaAppearance.MergeData(ref appearance, ref requestedProps);

			if (resInfo.UseStyleAfter)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			// The VS2008 gradient is set before the generic BackColor default, so that default
			// does not replace it.
			if ( this.windowStyle == WindowStyle.VisualStudio2008 )
			{
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && AppearancePropFlags.BackColor == (requestedProps & AppearancePropFlags.BackColor) )
				{
					appearance.BackColor = VisualStudio2008ColorTable.Colors.DockManagerTabAreaGradientLight;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && AppearancePropFlags.BackColor2 == (requestedProps & AppearancePropFlags.BackColor2) )
				{
					appearance.BackColor2 = VisualStudio2008ColorTable.Colors.DockManagerTabAreaGradientDark;
					requestedProps &= ~AppearancePropFlags.BackColor2;
				}

				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && AppearancePropFlags.BackGradientStyle == (requestedProps & AppearancePropFlags.BackGradientStyle) )
				{
					appearance.BackGradientStyle = GradientStyle.Horizontal;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientAlignment) && AppearancePropFlags.BackGradientAlignment == (requestedProps & AppearancePropFlags.BackGradientAlignment) )
				{
					appearance.BackGradientAlignment  = GradientAlignment.Form;
					requestedProps &= ~AppearancePropFlags.BackGradientAlignment;
				}
			}

			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && 0 != (requestedProps & AppearancePropFlags.BackColor) )
			{
				Color color = SystemColors.Control;
				// Example: a brightness of 0.80 gives 0.85. A brightness of 0.95 would give about
				// 1.0096, so it is capped at 1.0.
				float lightness = Math.Min(color.GetBrightness() * 1.0627451f, 1.0f);
				appearance.BackColor = XPItemColor.ColorFromHLS(color.GetHue(), lightness, color.GetSaturation());

				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase) && 0 != (requestedProps & AppearancePropFlags.BorderColor3DBase) )
			{
				appearance.BorderColor3DBase = appearance.BackColor;
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}

			if ( this.windowStyle == WindowStyle.Office2003 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle) &&
				AppearancePropFlags.BackGradientStyle == (requestedProps & AppearancePropFlags.BackGradientStyle) )
			{
				appearance.BackGradientStyle = GradientStyle.None;
			}


		}


		internal Image GetPaneButtonImage(PaneButton button, DockablePaneBase pane)
		{
			string resourceName = "";
			PaneButtonImage bttnImg;
			switch (button)
			{
				case PaneButton.Minimize:
					if ( this.IsVCStyleCaption )
					{
						resourceName = "ExpandButtonVC.ico";
						bttnImg = pane.HasVerticalCaption ? PaneButtonImage.VCExpandLeft : PaneButtonImage.VCExpandUp;
					}
					else if (pane.Minimized)
					{
						resourceName = "RestoreButton.ico";

						bttnImg = PaneButtonImage.Restore;
					}
					else
					{
						bttnImg = PaneButtonImage.Minimize;
						resourceName = "MinimizeButton.ico";
					}
					break;
				case PaneButton.Maximize:
					if (pane.MaximizedResolved)
					{
						if ( this.IsVCStyleCaption )
						{
							resourceName = "ExpandButtonVC.ico";
							bttnImg = pane.HasVerticalCaption ? PaneButtonImage.VCExpandRight : PaneButtonImage.VCExpandDown;
						}
						else
						{
							resourceName = "RestoreButton.ico";

							bttnImg = PaneButtonImage.Restore;
						}
					}
					else if ( this.IsVCStyleCaption )
					{
						resourceName = "ExpandButtonVC.ico";
						bttnImg = pane.HasVerticalCaption ? PaneButtonImage.VCExpandLeft : PaneButtonImage.VCExpandUp;
					}
					else
					{
						bttnImg = PaneButtonImage.Maximize;
						resourceName = "MaximizeButton.ico";
					}
					break;
				case PaneButton.Pin:
					if (pane.IsUnpinned)
					{
						bttnImg = PaneButtonImage.Unpin;
						resourceName = "UnpinButton.ico";
					}
					else
					{
						bttnImg = PaneButtonImage.Pin;
						resourceName = "PinButton.ico";
					}
					break;
				case PaneButton.Close:
				default:
					if ( this.IsVCStyleCaption )
					{
						bttnImg = PaneButtonImage.VCClose;
						resourceName = "CloseButtonVC.ico";
					}
					else
					{
						bttnImg = PaneButtonImage.Close;

						// The Close slot is filled once. Whichever of "CloseButtonXP.ico" or
						// "CloseButton.ico" the theme state picks on the first call is the image
						// returned after that.
						if (	isXP && 
							Infragistics.Win.XPThemes.ThemesSupported &&							
							Infragistics.Win.XPThemes.AppControlsThemeThemed &&
							Infragistics.Win.XPThemes.IsThemeActive )
							resourceName = "CloseButtonXP.ico";
						else
							resourceName = "CloseButton.ico";
					}
					break;
				case PaneButton.Menu:
					bttnImg = PaneButtonImage.Menu;
					resourceName = "MenuButton.ico";
					break;
			}

			// Each PaneButtonImage value has its own cache slot, so "ExpandButtonVC.ico" can sit
			// in several slots, each rotated in its own way. The array length is the number of
			// enum values, and the enum value is used directly as the index.
			int index = (int)bttnImg;
			if (paneButtonImages == null)
			{
				int size = Enum.GetValues(typeof(PaneButtonImage)).Length;
				
				paneButtonImages = new Image[size];
				paneButtonImageStreams = new System.IO.Stream[size];
			}
			if( paneButtonImages[index] == null)
			{
				System.Reflection.Assembly assembly = typeof(UltraDockManager).Module.Assembly;
				System.IO.Stream s = assembly.GetManifestResourceStream(typeof(UltraDockManager), resourceName);
				paneButtonImageStreams[index] = s;
				// The stream is kept in paneButtonImageStreams and not closed, because GDI+ needs
				// the source stream to stay open for as long as an Image made by Image.FromStream
				// is used.
				paneButtonImages[index] = Image.FromStream(s);

				// The rotation is applied once, when the image is first loaded. Later calls get
				// back the image that was already rotated.
				switch (bttnImg)
				{
					case PaneButtonImage.Restore:
						break;
					case PaneButtonImage.VCExpandUp:
						paneButtonImages[index].RotateFlip(RotateFlipType.Rotate90FlipNone);
						break;
					case PaneButtonImage.VCExpandLeft:
						paneButtonImages[index].RotateFlip(RotateFlipType.Rotate180FlipX);
						break;
					case PaneButtonImage.VCExpandDown:
						paneButtonImages[index].RotateFlip(RotateFlipType.Rotate90FlipX);
						break;
				}
			}
			return paneButtonImages[index];
		}

		internal UIRole GetPaneButtonRole(PaneButton button, DockablePaneBase pane)
		{
			StyleUtils.Role roleEnum;
			switch (button)
			{
				case PaneButton.Minimize:
					roleEnum = pane.Minimized
						? StyleUtils.Role.PaneCaptionButtonRestore
						: StyleUtils.Role.PaneCaptionButtonMin;
					break;
				case PaneButton.Maximize:
					roleEnum = pane.MaximizedResolved
						? StyleUtils.Role.PaneCaptionButtonRestore
						: StyleUtils.Role.PaneCaptionButtonMax;
					break;
				case PaneButton.Pin:
					roleEnum = pane.IsUnpinned 
						? StyleUtils.Role.PaneCaptionButtonUnpin
						: StyleUtils.Role.PaneCaptionButtonPin;
					break;
				case PaneButton.Close:
				default:
					roleEnum = StyleUtils.Role.PaneCaptionButtonClose;
					break;
				case PaneButton.Menu:
					roleEnum = StyleUtils.Role.PaneCaptionButtonMenu;
					break;
			}

			return StyleUtils.GetRole(this, roleEnum);
		}

		#region RepositionPane, MovePanes

		internal void RepositionPane(DockablePaneBase paneToReposition, DockableGroupPane newParent, int index, bool flatten, bool removeUnused)
		{
			this.RepositionPane(paneToReposition, newParent, index, flatten, removeUnused, false);
		}

		internal DockableGroupPane RepositionPane(DockablePaneBase paneToReposition, DockableGroupPane newParent, int index, bool flatten, bool removeUnused, bool includeHiddenPanes)
		{
			// A dock area that is not flattened is wrapped in a new group that copies its
			// properties. The group is inserted at index, and it becomes the parent that is
			// returned.
			if (paneToReposition is DockAreaPane && flatten == false)
			{
				// Create a new group that will contain all the panes we are repositioning.
				DockableGroupPane newGroup = new DockableGroupPane();
				newGroup.InitializeFrom(paneToReposition, PropertyCategories.All);
				
				// Cast the paneToReposition to a DockAreaPane, because all dock panes contained in
				// a DockableGroupPane will be removed and placed into panes that are children of the grouppane.
				DockAreaPane dockAreaPane = (DockAreaPane)paneToReposition;

				// Reposition the new group pane.
				newParent.Panes.Insert(newGroup, index);
				
				// Loop through all of the panes contained in the dock area and reposition them to the new grouppane.
				// This code will recurse if the dock area contains a nested child grouppane.
				for (int i = dockAreaPane.Panes.Count - 1; i >= 0; i--)
				{
					DockablePaneBase childPaneToReposition = dockAreaPane.Panes[i];
					MovePanes(childPaneToReposition, newGroup, 0, flatten, includeHiddenPanes);
				}

				// Reset the parent to match that of the new group created.
				newParent = newGroup;
			}
			else
			{
				newParent = MovePanes(paneToReposition, newParent, index, flatten, includeHiddenPanes);
			}

			if (removeUnused)
			{
				RemoveUnreferencedDockAreas();
			}

			return newParent;
		}

		internal DockableGroupPane MovePanes(DockablePaneBase pane, DockableGroupPane newParent, int index, bool flatten)
		{
			return this.MovePanes(pane, newParent, index, flatten, false);
		}

		/// <summary>
		/// Returns null when the pane is skipped: closed, unpinned or an MDI child, unless
		/// includeHiddenPanes is set. A group with no control pane below it is left where it is,
		/// and newParent is returned.
		/// </summary>
		private DockableGroupPane MovePanes(DockablePaneBase pane, DockableGroupPane newParent, int index, bool flatten, bool includeHiddenPanes)
		{
			DockableGroupPane parent = newParent;

			if (!includeHiddenPanes )
			{
				// skip moving and closed/unpinned panes
				if (pane.Closed || pane.IsUnpinned)
					return null;
			}

			// Don't allow mdi child control panes to be added
			// to the docked areas.
			//
			if (!includeHiddenPanes && pane is DockableControlPane && ((DockableControlPane)pane).IsMdiChild)
				return null;

			// The size and floating state are read before the pane is removed, since both can
			// change once it has a new parent.
			Size childSize = pane.DisplaySize;
			bool parentFloating = pane.DockAreaPane != null && pane.DockedState == DockedState.Floating;
			DockableGroupPane parentWindow = pane.ParentFloating;

			// set to null. Must be before adding to new collection.  
			if ((null != pane.Parent) && (pane is DockableControlPane))
			{
				// The flag makes PaneRemoved return early during this removal, so the pane's
				// container is not torn down partway through a move.
				pane.IsBeingRepositioned = true;

				// Get the index first since we need it below. After removing the pane from the grouppane, we can't get the proper index.
				if ( index == -1 )
					index = pane.Parent.Panes.IndexOf( pane );

				pane.Parent.Panes.Remove(pane);

				pane.IsBeingRepositioned = false;
			}

			if (index == -1)
			{
				index = 0;
			}

			if (pane is DockableControlPane)
			{
				newParent.Panes.Insert(pane, index);

				// if we are moving a floating pane and has a Dock Area Parent then it has become a
				// tab in a DockableGroupPane of a FloatingWindow.  A bit of work will correct the size
				if ( parentFloating && pane.DockAreaPane != null &&
					pane.DockAreaPane.DockedState == DockedState.Docked )
				{
					// The floating parent and size saved before the move are restored, so the pane
					// keeps its floating layout.
					pane.Parent.SetParentFloating( parentWindow );
					parentWindow.Size = childSize;
				}
			}
			// Only reposition groups which have child control panes. DockableGroupPanes that
			// just have groups will be duplicated for every ControlPane.
			else if (pane is DockableGroupPane && ((DockableGroupPane)pane).HasChildControlPane(true ))
			{
				DockableGroupPane paneToAddChildrenTo;
				DockableGroupPane currentParent;

				// If we are flattening, we don't need to do any of the cloning stuff
				if (flatten)
				{
					currentParent = (DockableGroupPane)pane;
					paneToAddChildrenTo = newParent;
				}
				// If we are not flattening, we need to create a new DockableGroupPane at the position of
				// the pane being repositioned so all the panes will stay grouped together. That way if we move a
				// dock area pane from one manager to another, it will look the same as long as it has multiple panes.
				else
				{

					currentParent = (DockableGroupPane)pane;
					// The clone holds the moved children so they stay grouped. Every control pane
					// that pointed at the old group as its floating or docked parent is redirected
					// to the clone.
					paneToAddChildrenTo = ((ICloneable)pane).Clone() as DockableGroupPane;

					paneToAddChildrenTo.AutomaticallyGenerated = true;

					newParent.Panes.Insert(paneToAddChildrenTo, index);

					// We cloned the current parent pane, so we need to update all the child floating group references
					foreach (DockableControlPane pane2 in this.ControlPanes)
					{
						if (pane2.ParentFloating == currentParent)
							pane2.SetParentFloating(paneToAddChildrenTo);

						if (pane2.ParentDocked == currentParent)
							pane2.SetParentDocked(paneToAddChildrenTo);
					}
				}

				// do this backwards
				for (int i = currentParent.Panes.Count - 1; i >= 0; i--)
				{
					// The cloned group will have the same panes
					// in the same order as the older group it was cloned from.
					DockablePaneBase child = currentParent.Panes[i];
					
					this.MovePanes(child, paneToAddChildrenTo, 0, flatten, includeHiddenPanes);
				}

				parent = paneToAddChildrenTo;
			}

			return parent;
		}

		#endregion RepositionPane, MovePanes


		#endregion // Internal Methods
		#endregion Methods
	}
	#endregion UltraDockManager
}
