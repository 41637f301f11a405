/*
 * Exercises the dock manager on live Windows Forms windows with xunit facts covering docking
 * controls onto edges, floating, pinning, saving and loading layouts, sizing, caption placement,
 * splitter appearance, drag-and-drop onto docking indicators, the pane menu, flyouts and the
 * navigator. Most facts get a shown form with three controls from Host, dock some of them, pump
 * messages with Application.DoEvents so layout and child windows catch up, then assert on pane
 * state. Drags begin through the manager's drag manager and continue by raising protected mouse
 * handlers through reflection, pumping messages between steps so indicator forms appear and react.
 * The pane menu is opened by setting private menu state and raising Popup through reflection
 * instead of calling Show.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Xunit;

namespace Tests.Dock
{
	public class DockManagerTests
	{
		// A shown form (an MDI parent when asked) with a tree, a log and a list, and a dock manager
		// hosted on it. As in designer code, the tests dispose the manager before its form.
		static UltraDockManager Host(out Form form, out Control[] controls, bool mdi = false)
		{
			// A fixed location and client size keep the screen and client coordinates that later
			// facts compute from these windows repeatable; the form is an MDI container only when
			// mdi is true.
			form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), ClientSize = new Size(500, 380), IsMdiContainer = mdi };
			// Facts refer to these by index: 0 is the tree, 1 the log and 2 the list.
			controls = new Control[] { new TreeView { Name = "tree" }, new TextBox { Name = "log", Multiline = true }, new ListBox { Name = "list" } };
			form.Controls.AddRange(controls);
			UltraDockManager manager = new UltraDockManager();
			// The host must be set before docking: without one, DockControls throws
			// InvalidOperationException, as DockControlsNeedsAHostControl checks.
			manager.HostControl = form;
			form.Show();
			// Pumps pending messages so the form's handles and first layout exist before any fact
			// docks a control.
			Application.DoEvents();
			return manager;
		}

		[Fact]
		public void DockControlsPutsTheControlInAPaneDockedOnTheGivenSide()
		{
			Form form; Control[] controls;
			UltraDockManager manager = Host(out form, out controls);
			using (form)
			using (manager)
			{
				// DockControls returns the area it creates, so the fact can check that the pane
				// found for the control belongs to that same area.
				DockAreaPane area = manager.DockControls(new[] { controls[0] }, DockedLocation.DockedLeft, ChildPaneStyle.TabGroup);
				Application.DoEvents();

				DockableControlPane pane = manager.PaneFromControl(controls[0]);
				Assert.NotNull(pane);
				Assert.Same(area, pane.DockAreaPane);
				Assert.Equal(DockedLocation.DockedLeft, area.DockedLocation);
				Assert.Equal(DockedState.Docked, pane.DockedState);
				// Docking reparents the control out of the form into a window the manager owns.
				Assert.NotSame(form, controls[0].Parent);
			}
		}

		[Fact]
		public void FloatMovesThePaneIntoAFloatingArea()
		{
			Form form; Control[] controls;
			UltraDockManager manager = Host(out form, out controls);
			using (form)
			using (manager)
			{
				manager.DockControls(new[] { controls[2] }, DockedLocation.DockedRight, ChildPaneStyle.TabGroup);
				DockableControlPane pane = manager.PaneFromControl(controls[2]);

				// Float runs straight after docking without pumping messages; the new state is
				// checked only after DoEvents.
				pane.Float();
				Application.DoEvents();

				Assert.Equal(DockedState.Floating, pane.DockedState);
				Assert.Equal(DockedLocation.Floating, pane.DockAreaPane.DockedLocation);
			}
		}

		[Fact]
		public void UnpinHidesThePaneInTheTabStripAndPinRestoresIt()
		{
			Form form; Control[] controls;
			UltraDockManager manager = Host(out form, out controls);
			using (form)
			using (manager)
			{
				manager.DockControls(new[] { controls[0] }, DockedLocation.DockedLeft, ChildPaneStyle.TabGroup);
				DockableControlPane pane = manager.PaneFromControl(controls[0]);

				// Unpinning changes only the pinned flag here; the pane's area is checked after
				// re-pinning to confirm it came back to the left edge.
				pane.Unpin();
				Application.DoEvents();
				Assert.False(pane.Pinned);

				pane.Pin();
				Application.DoEvents();
				Assert.True(pane.Pinned);
				Assert.Equal(DockedLocation.DockedLeft, pane.DockAreaPane.DockedLocation);
			}
		}

		[Fact]
		public void LayoutSavedAsXmlLoadsIntoANewManagerWithThePanesInTheSamePlaces()
		{
			// Two independent hosts are built the same way, so the controls at equal indexes in
			// controls and copied have the same type and name.
			Form form, copy; Control[] controls, copied;
			UltraDockManager manager = Host(out form, out controls);
			UltraDockManager loaded = Host(out copy, out copied);
			using (form)
			using (copy)
			using (manager)
			using (loaded)
			{
				manager.DockControls(new[] { controls[0] }, DockedLocation.DockedLeft, ChildPaneStyle.TabGroup);
				manager.DockControls(new[] { controls[1] }, DockedLocation.DockedBottom, ChildPaneStyle.TabGroup);
				manager.DockControls(new[] { controls[2] }, DockedLocation.DockedRight, ChildPaneStyle.TabGroup);
				// The saved layout mixes three states: the tree docked left and pinned, the list
				// floating, and the log docked at the bottom but unpinned.
				manager.PaneFromControl(controls[2]).Float();
				manager.PaneFromControl(controls[1]).Unpin();

				MemoryStream xml = new MemoryStream();
				manager.SaveAsXML(xml);
				// Rewinds the stream after writing; loading from the end position would find
				// nothing to read.
				xml.Position = 0;
				loaded.LoadFromXML(xml);
				Application.DoEvents();

				for (int i = 0; i < controls.Length; i++)
				{
					DockableControlPane before = manager.PaneFromControl(controls[i]);
					DockableControlPane after = loaded.PaneFromControl(copied[i]);
					Assert.NotNull(after);
					// Each pair is compared on its area's location, its docked state and its
					// pinned flag, so all three states in the layout must survive the round trip.
					Assert.Equal(before.DockAreaPane.DockedLocation, after.DockAreaPane.DockedLocation);
					Assert.Equal(before.DockedState, after.DockedState);
					Assert.Equal(before.Pinned, after.Pinned);
				}
			}
		}

		[Fact]
		public void DockedPanesTakeTheirControlsSizesOnTheirSidesAndAFloatedPaneKeepsItsSize()
		{
			Form form; Control[] controls;
			UltraDockManager manager = Host(out form, out controls);
			using (form)
			using (manager)
			{
				// Widths are set before docking because each side area takes its width from its
				// control; the asserted ranges leave about 10 pixels of slack for borders around
				// 150 and 160.
				controls[0].Width = 150;
				controls[2].Width = 160;
				manager.DockControls(new[] { controls[0] }, DockedLocation.DockedLeft, ChildPaneStyle.TabGroup);
				manager.DockControls(new[] { controls[2] }, DockedLocation.DockedRight, ChildPaneStyle.TabGroup);
				manager.DockControls(new[] { controls[1] }, DockedLocation.DockedBottom, ChildPaneStyle.TabGroup);
				Application.DoEvents();
				Control tree = manager.PaneFromControl(controls[0]).DockAreaPane.Container;
				DockableControlPane list = manager.PaneFromControl(controls[2]);
				Size docked = list.Container.Size;

				// The last area, the log's, fills what the tree and the list leave.
				Assert.InRange(tree.Width, 140, 160);
				Assert.InRange(docked.Width, 150, 170);
				Control log = manager.PaneFromControl(controls[1]).DockAreaPane.Container;
				// The log's area is docked last at the bottom, so its left edge meets the tree
				// area's right edge and its right edge meets the list area's left edge.
				Assert.Equal(tree.Right, log.Left);
				Assert.Equal(list.DockAreaPane.Container.Left, log.Right);

				list.Float();
				Application.DoEvents();
				// Floating keeps the pane container's size; the floating form's width, checked as
				// 150 to 180, is that width of about 160 plus its frame.
				Assert.Equal(docked, list.Container.Size);
				Assert.InRange(list.Container.FindForm().Width, 150, 180);
			}
		}

		[Fact]
		public void VC6CaptionsSitOnTopOfPanesDockedOnASideAndOnTheLeftOfPanesDockedAtTheBottom()
		{
			Form form; Control[] controls;
			UltraDockManager manager = Host(out form, out controls);
			using (form)
			using (manager)
			{
				// The caption style is set before docking so both areas resolve their group
				// settings under VC6.
				manager.CaptionStyle = CaptionStyle.VC6;
				DockAreaPane left = manager.DockControls(new[] { controls[0] }, DockedLocation.DockedLeft, ChildPaneStyle.TabGroup);
				DockAreaPane bottom = manager.DockControls(new[] { controls[1] }, DockedLocation.DockedBottom, ChildPaneStyle.TabGroup);
				Application.DoEvents();

				// On a side area the caption is on top and the tabs at the bottom; on a bottom
				// area the caption moves to the left.
				Assert.Equal(Location.Top, left.GroupSettingsResolved.CaptionLocation);
				Assert.Equal(Location.Bottom, left.GroupSettingsResolved.TabLocation);
				Assert.Equal(Location.Left, bottom.GroupSettingsResolved.CaptionLocation);
			}
		}

		[Fact]
		public void ASplitterBarsAppearanceLeavesWhatNothingSetRequestedForTheCallersDefaults()
		{
			Form form; Control[] controls;
			UltraDockManager manager = Host(out form, out controls);
			using (form)
			using (manager)
			{
				DockAreaPane area = manager.DockControls(new[] { controls[0] }, DockedLocation.DockedLeft, ChildPaneStyle.TabGroup);
				manager.DockControls(new[] { controls[1] }, DockedLocation.DockedBottom, ChildPaneStyle.TabGroup);
				Application.DoEvents();
				// Docking two areas produces a splitter bar between them;
				// VerifyChildElements(true) builds the element tree so GetDescendant can find the
				// splitter element.
				UIElement main = ((IUltraControlElement)area.Container).MainUIElement;
				main.VerifyChildElements(true);
				UIElement splitter = main.GetDescendant(typeof(WindowDockingAreaSplitterUIElement));

				AppearanceData appearance = new AppearanceData();
				// ResolveAppearance clears the bits of the properties it fills from requested:
				// BackColor | Image | Cursor goes in, BackColor gets set, and Image | Cursor is
				// left in requested for the caller to supply defaults.
				AppearancePropFlags requested = AppearancePropFlags.BackColor | AppearancePropFlags.Image | AppearancePropFlags.Cursor;
				splitter.ResolveAppearance(ref appearance, ref requested);

				Assert.True(appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor));
				Assert.False(appearance.HasPropertyBeenSet(AppearancePropFlags.Image | AppearancePropFlags.Cursor));
				Assert.Equal(AppearancePropFlags.Image | AppearancePropFlags.Cursor, requested);
			}
		}

		[Fact]
		public void DockControlsRefusesAControlThatIsAlreadyDocked()
		{
			Form form; Control[] controls;
			UltraDockManager manager = Host(out form, out controls);
			using (form)
			using (manager)
			{
				manager.DockControls(new[] { controls[0] }, DockedLocation.DockedLeft, ChildPaneStyle.TabGroup);

				// The second call asks for a different edge, so the refusal comes from the control
				// already being docked and not from a repeated location.
				Assert.Throws<NotSupportedException>(() => manager.DockControls(new[] { controls[0] }, DockedLocation.DockedTop, ChildPaneStyle.TabGroup));
			}
		}

		[Fact]
		public void APaneGivenANewControlStillCountsAsRepositionedWhileItMovesTheControlIn()
		{
			Form form; Control[] controls;
			UltraDockManager manager = Host(out form, out controls);
			using (form)
			using (manager)
			{
				manager.DockControls(new[] { controls[0] }, DockedLocation.DockedLeft, ChildPaneStyle.TabGroup);
				DockableControlPane pane = manager.PaneFromControl(controls[0]);
				// The replacement gets a parent on the form first, so assigning it to the pane
				// moves it from the form into the pane's container.
				Control replacement = new TreeView { Name = "replacement" };
				form.Controls.Add(replacement);
				bool flagged = false;
				// Records IsBeingRepositioned at the moment the replacement's parent becomes the
				// pane's container; the later assert shows the flag is cleared again once the
				// assignment returns.
				replacement.ParentChanged += (s, e) => { if (replacement.Parent == pane.Container) flagged = pane.IsBeingRepositioned; };

				pane.Control = replacement;

				Assert.Same(pane.Container, replacement.Parent);
				Assert.True(flagged);
				Assert.False(pane.IsBeingRepositioned);
			}
		}

		[Fact]
		public void DockControlsNeedsAHostControl()
		{
			// No HostControl is set and nothing is shown; DockControls fails before touching the
			// control.
			UltraDockManager manager = new UltraDockManager();

			Assert.Throws<InvalidOperationException>(() => manager.DockControls(new Control[] { new TreeView() }, DockedLocation.DockedLeft, ChildPaneStyle.TabGroup));
		}

		[Fact]
		public void AFloatingPaneCannotBeUnpinned()
		{
			Form form; Control[] controls;
			UltraDockManager manager = Host(out form, out controls);
			using (form)
			using (manager)
			{
				manager.DockControls(new[] { controls[2] }, DockedLocation.DockedRight, ChildPaneStyle.TabGroup);
				DockableControlPane pane = manager.PaneFromControl(controls[2]);
				// No messages are pumped between Float and Unpin; the refusal depends only on the
				// pane's floating state.
				pane.Float();

				Assert.Throws<NotSupportedException>(() => pane.Unpin());
			}
		}
	
		// Presses the pane's caption (a floating dock area's own caption for a dock area) as its
		// element does, moves the pointer over the middle of another pane (when given), then onto
		// the portion of the indicator at the given position, and releases it there.
		static void DragCaptionOntoIndicator(UltraDockManager manager, DockablePaneBase pane, DockableControlPane over, DockingIndicatorPosition position, DockingIndicatorPortion portion)
		{
			// A dock area is dragged by its own container, the floating window, and a control pane
			// by its pane container; either way the caption element is found inside that window.
			Control window = pane is DockAreaPane ? (Control)((DockAreaPane)pane).Container : ((DockableControlPane)pane).Container;
			UIElement caption = ((IUltraControlElement)window).MainUIElement.GetDescendant(typeof(PaneCaptionUIElement));
			// The press lands in the middle of the caption rectangle, in the window's client
			// coordinates.
			Point start = new Point(caption.Rect.Left + caption.Rect.Width / 2, caption.Rect.Top + caption.Rect.Height / 2);
			// The real cursor is moved as well, so the pointer position and the event coordinates
			// name the same screen point.
			Cursor.Position = window.PointToScreen(start);
			// ProcessMouseDown returns true when the drag manager takes the press on the caption;
			// the helper fails the fact otherwise.
			Assert.True(manager.DragManager.ProcessMouseDown(caption, new MouseEventArgs(MouseButtons.Left, 1, start.X, start.Y, 0)));

			// OnMouseMove is protected on Control, so it is raised through reflection with the
			// left button held and zero clicks.
			MethodInfo move = typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance);
			// With no target pane the pointer moves 40 pixels right and down from the press, far
			// enough to start a drag; with a target it moves to the middle of that pane's
			// container, which brings up the center indicator over it.
			Point away = over == null ? window.PointToScreen(new Point(start.X + 40, start.Y + 40))
				: over.Container.PointToScreen(new Point(over.Container.Width / 2, over.Container.Height / 2));
			Cursor.Position = away;
			// The events are raised on the dragged window, so screen points are turned back into
			// its client coordinates.
			away = window.PointToClient(away);
			move.Invoke(window, new object[] { new MouseEventArgs(MouseButtons.Left, 0, away.X, away.Y, 0) });
			Application.DoEvents();

			// Single fails the fact unless exactly one indicator form at that position is open.
			DockingIndicatorFormUntrusted indicator = Application.OpenForms.OfType<DockingIndicatorFormUntrusted>().Single(f => f.Position == position);
			Point target = indicator.PointToScreen(new Point(indicator.Width / 2, indicator.Height / 2));
			// Only the center indicator has portions; the pointer is shifted a third of its size
			// from the middle, so an indicator 90 pixels wide with the Left portion is aimed 30
			// pixels left of center.
			if (position == DockingIndicatorPosition.Center && portion != DockingIndicatorPortion.Center)
				target.Offset(portion == DockingIndicatorPortion.Left ? -indicator.Width / 3 : portion == DockingIndicatorPortion.Right ? indicator.Width / 3 : 0,
					portion == DockingIndicatorPortion.Top ? -indicator.Height / 3 : portion == DockingIndicatorPortion.Bottom ? indicator.Height / 3 : 0);
			Cursor.Position = target;
			Point client = window.PointToClient(target);
			move.Invoke(window, new object[] { new MouseEventArgs(MouseButtons.Left, 0, client.X, client.Y, 0) });
			Application.DoEvents();

			// The release is raised at the same point as the last move, with one click, and the
			// final pump lets the drop finish.
			typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(window, new object[] { new MouseEventArgs(MouseButtons.Left, 1, client.X, client.Y, 0) });
			Application.DoEvents();
		}

		[Fact]
		public void ALayeredDragWindowFallsBackToAnOutlineWithIndicatorsWhereLayeredWindowsAreMissing()
		{
			using (UltraDockManager manager = new UltraDockManager())
			{
				manager.DragWindowStyle = DragWindowStyle.LayeredWindowWithIndicators;

				// The resolved style depends only on the static AreLayeredWindowsSupported, so
				// this fact needs no host or shown form.
				Assert.Equal(UltraDockManager.AreLayeredWindowsSupported ? DragWindowStyle.LayeredWindowWithIndicators : DragWindowStyle.OutlineWithIndicators,
					manager.DragWindowStyleResolved);
			}
		}

		[Fact]
		public void AFloatingPaneDroppedOnAnEdgeIndicatorDocksOnThatEdge()
		{
			Form form; Control[] controls;
			UltraDockManager manager = Host(out form, out controls);
			using (form)
			using (manager)
			{
				// The outline style keeps the drag independent of layered window support.
				manager.DragWindowStyle = DragWindowStyle.OutlineWithIndicators;
				manager.DockControls(new[] { controls[2] }, DockedLocation.DockedRight, ChildPaneStyle.TabGroup);
				Application.DoEvents();
				DockableControlPane pane = manager.PaneFromControl(controls[2]);
				pane.Float();
				Application.DoEvents();

				DragCaptionOntoIndicator(manager, pane, null, DockingIndicatorPosition.Left, DockingIndicatorPortion.Left);

				Assert.Equal(DockedLocation.DockedLeft, pane.DockAreaPane.DockedLocation);
				Assert.Equal(DockedState.Docked, pane.DockedState);
				// After the drop no indicator form remains open.
				Assert.Empty(Application.OpenForms.OfType<DockingIndicatorFormUntrusted>());
			}
		}

		[Fact]
		public void AFloatingWindowOfTwoPanesDroppedOnAnEdgeIndicatorDocksBothInOrderOnThatEdge()
		{
			Form form; Control[] controls;
			UltraDockManager manager = Host(out form, out controls);
			using (form)
			using (manager)
			{
				manager.DragWindowStyle = DragWindowStyle.OutlineWithIndicators;
				// Both controls go into one vertically split area, and the returned area is
				// floated at once, making a single floating window holding two panes.
				manager.DockControls(new[] { controls[0], controls[2] }, DockedLocation.DockedRight, ChildPaneStyle.VerticalSplit).Float();
				Application.DoEvents();
				DockableControlPane tree = manager.PaneFromControl(controls[0]);
				DockableControlPane list = manager.PaneFromControl(controls[2]);

				// Dragging the area's own caption moves both panes together.
				DragCaptionOntoIndicator(manager, tree.DockAreaPane, null, DockingIndicatorPosition.Left, DockingIndicatorPortion.Left);

				Assert.Equal(DockedLocation.DockedLeft, tree.DockAreaPane.DockedLocation);
				// Both panes stay under one parent and keep their order, tree first at index 0 and
				// list at index 1.
				Assert.Same(tree.Parent, list.Parent);
				Assert.Equal(0, tree.Parent.Panes.IndexOf(tree));
				Assert.Equal(1, tree.Parent.Panes.IndexOf(list));
			}
		}

		[Fact]
		public void AStreamThatIsNoLayoutFailsToLoadAndTheHostIsRedrawnAgain()
		{
			Form form; Control[] controls;
			UltraDockManager manager = Host(out form, out controls);
			using (form)
			using (manager)
			{
				MemoryStream binary = new MemoryStream();
				// A serialized list holding one string is valid binary formatter data but is not a
				// layout, so the load must fail while reading it.
				new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(binary, new System.Collections.ArrayList { "not a layout" });
				binary.Position = 0;
				bool repainted = false;
				// Only an invalidation covering the whole client rectangle counts; the
				// or-assignment keeps the flag true once it is set.
				form.Invalidated += (s, e) => repainted |= e.InvalidRect == form.ClientRectangle;

				// Any exception type is accepted; the fact cares only that the load fails.
				Assert.ThrowsAny<Exception>(() => manager.LoadFromBinary(binary));

				// Redraw, switched off for the load, is switched on again and the whole host repainted.
				Assert.True(repainted);
			}
		}

		[Fact]
		public void ALayoutLoadedFromXmlKeepsTheDefaultThatPanesMayNotDockAsTabs()
		{
			Form form, copy; Control[] controls, copied;
			UltraDockManager manager = Host(out form, out controls);
			UltraDockManager loaded = Host(out copy, out copied);
			using (form)
			using (copy)
			using (manager)
			using (loaded)
			{
				// Only the default pane settings are changed, so the saved layout holds no panes
				// and the loaded value can come only from the stream.
				manager.DefaultPaneSettings.AllowDockAsTab = DefaultableBoolean.False;

				MemoryStream xml = new MemoryStream();
				manager.SaveAsXML(xml);
				xml.Position = 0;
				loaded.LoadFromXML(xml);

				Assert.Equal(DefaultableBoolean.False, loaded.DefaultPaneSettings.AllowDockAsTab);
			}
		}

		// Opens the pane menu over the pane's caption. Mono's ContextMenu.Show runs a modal loop
		// of its own; the menu is opened as Show does before that loop: its source control is set
		// and Popup raised.
		static ContextMenu OpenPaneMenu(DockableControlPane pane)
		{
			// The cursor goes 5 pixels in from the caption's left edge at its vertical middle, so
			// the menu is opened as if over the caption.
			DockableWindow window = pane.Container;
			UIElement caption = ((IUltraControlElement)window).MainUIElement.GetDescendant(typeof(PaneCaptionUIElement));
			Cursor.Position = window.PointToScreen(new Point(caption.Rect.Left + 5, caption.Rect.Top + caption.Rect.Height / 2));

			ContextMenu menu = window.ContextMenu;
			// Sets the menu's private source-control field to the pane window, the state the menu
			// would hold before its own modal loop, then raises Popup so the menu builds its
			// items.
			typeof(ContextMenu).GetField("src_control", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(menu, window);
			typeof(ContextMenu).GetMethod("OnPopup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { EventArgs.Empty });
			return menu;
		}

		[Fact]
		public void ThePaneMenuOfAnMdiParentsPaneNamesDockableHideFloatingAndAutoHide()
		{
			Form form; Control[] controls;
			// The host form is an MDI container here, which adds the Dockable item at the head of
			// the menu.
			UltraDockManager manager = Host(out form, out controls, true);
			using (form)
			using (manager)
			{
				manager.DockControls(new[] { controls[2] }, DockedLocation.DockedRight, ChildPaneStyle.TabGroup);
				Application.DoEvents();

				ContextMenu menu = OpenPaneMenu(manager.PaneFromControl(controls[2]));

				// Compares item texts in order; on this MDI parent there are four items.
				Assert.Equal(new[] { "Dockable", "Hide", "Floating", "Auto Hide" }, menu.MenuItems.Cast<MenuItem>().Select(i => i.Text));
			}
		}

		[Fact]
		public void ThePaneMenuOverACaptionOffersHideFloatingAndAutoHideAndFloatsThePane()
		{
			Form form; Control[] controls;
			UltraDockManager manager = Host(out form, out controls);
			using (form)
			using (manager)
			{
				manager.DockControls(new[] { controls[2] }, DockedLocation.DockedRight, ChildPaneStyle.TabGroup);
				Application.DoEvents();
				DockableControlPane pane = manager.PaneFromControl(controls[2]);
				ContextMenu menu = OpenPaneMenu(pane);

				// Outside an MDI parent the menu has three items, with Floating at index 1,
				// unchecked while the pane is docked; clicking it floats the pane.
				Assert.Equal(3, menu.MenuItems.Count);
				Assert.False(menu.MenuItems[1].Checked);
				menu.MenuItems[1].PerformClick();
				Application.DoEvents();

				Assert.Equal(DockedState.Floating, pane.DockedState);
			}
		}

		[Fact]
		public void AnEdgeThePaneMayNotDockOnLetsItFloatInstead()
		{
			Form form; Control[] controls;
			UltraDockManager manager = Host(out form, out controls);
			using (form)
			using (manager)
			{
				manager.DragWindowStyle = DragWindowStyle.OutlineWithIndicators;
				manager.DockControls(new[] { controls[2] }, DockedLocation.DockedRight, ChildPaneStyle.TabGroup);
				Application.DoEvents();
				DockableControlPane pane = manager.PaneFromControl(controls[2]);
				// Left docking is refused only for this pane; dropping it on the left indicator
				// then leaves it floating, although it started docked on the right.
				pane.Settings.AllowDockLeft = DefaultableBoolean.False;

				DragCaptionOntoIndicator(manager, pane, null, DockingIndicatorPosition.Left, DockingIndicatorPortion.Left);

				Assert.Equal(DockedState.Floating, pane.DockedState);
			}
		}

		[Fact]
		public void APaneDroppedOnTheCenterIndicatorJoinsTheTargetPane()
		{
			Form form; Control[] controls;
			UltraDockManager manager = Host(out form, out controls);
			using (form)
			using (manager)
			{
				manager.DragWindowStyle = DragWindowStyle.OutlineWithIndicators;
				// The tree's area uses a vertical split, yet the center drop at the next step
				// leaves the tree and list in a tab group.
				manager.DockControls(new[] { controls[0] }, DockedLocation.DockedLeft, ChildPaneStyle.VerticalSplit);
				manager.DockControls(new[] { controls[2] }, DockedLocation.DockedRight, ChildPaneStyle.TabGroup);
				manager.DockControls(new[] { controls[1] }, DockedLocation.DockedBottom, ChildPaneStyle.TabGroup);
				Application.DoEvents();
				DockableControlPane tree = manager.PaneFromControl(controls[0]);
				DockableControlPane list = manager.PaneFromControl(controls[2]);
				DockableControlPane log = manager.PaneFromControl(controls[1]);

				// Over the tree: the middle makes a tab beside it.
				DragCaptionOntoIndicator(manager, list, tree, DockingIndicatorPosition.Center, DockingIndicatorPortion.Center);
				Assert.Same(tree.Parent, list.Parent);
				Assert.Equal(ChildPaneStyle.TabGroup, list.Parent.ChildPaneStyle);

				// The lower arrow puts the log under them, in a split that takes the tabs' place.
				DragCaptionOntoIndicator(manager, log, tree, DockingIndicatorPosition.Center, DockingIndicatorPortion.Bottom);
				// The log ends up in the tree's left area, at index 1 of a horizontal split, which
				// places it below the tabs.
				Assert.Equal(DockedLocation.DockedLeft, log.DockAreaPane.DockedLocation);
				Assert.Equal(ChildPaneStyle.HorizontalSplit, log.Parent.ChildPaneStyle);
				Assert.Equal(1, log.Parent.Panes.IndexOf(log));
			}
		}

		[Fact]
		public void AFlyoutSizeSetWhileTheFlyoutIsShownIsKept()
		{
			Form form; Control[] controls;
			UltraDockManager manager = Host(out form, out controls);
			using (form)
			using (manager)
			{
				// Animation is off so the flyout opens and resizes within the following message
				// pumps.
				manager.AnimationEnabled = false;
				manager.DockControls(new[] { controls[0] }, DockedLocation.DockedLeft, ChildPaneStyle.TabGroup);
				DockableControlPane pane = manager.PaneFromControl(controls[0]);
				pane.Unpin();
				pane.Flyout(false);
				Application.DoEvents();

				// Only the width changes while the flyout is shown; the height is passed back
				// unchanged.
				pane.FlyoutSize = new Size(180, pane.FlyoutSize.Height);
				Application.DoEvents();

				Assert.Equal(180, pane.FlyoutSize.Width);
			}
		}

		[Fact]
		public void TheNavigatorOverAUserControlHostIsCenteredOnItAndStaysOpenWhileCtrlIsHeld()
		{
			// This fact builds its own form: a user control offset to (400, 300) inside a 900 by
			// 700 form hosts the manager, so a navigator centered on the form would differ from
			// one centered on the host.
			Form form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), ClientSize = new Size(900, 700) };
			UserControl host = new UserControl { Location = new Point(400, 300), Size = new Size(480, 380) };
			form.Controls.Add(host);
			Control[] controls = new Control[] { new TreeView { Name = "tree" }, new ListBox { Name = "list" } };
			host.Controls.AddRange(controls);
			UltraDockManager manager = new UltraDockManager();
			manager.HostControl = host;
			form.Show();
			using (form)
			using (manager)
			{
				manager.DockControls(controls, DockedLocation.DockedLeft, ChildPaneStyle.TabGroup);
				manager.ShowNavigator();
				Application.DoEvents();
				// Single fails the fact unless exactly one navigator form is open.
				NavigatorForm navigator = Application.OpenForms.OfType<NavigatorForm>().Single();

				// The navigator's middle point must fall inside the host's client area in screen
				// coordinates.
				Assert.True(host.RectangleToScreen(host.ClientRectangle).Contains(navigator.Left + navigator.Width / 2, navigator.Top + navigator.Height / 2));

				// Holding Ctrl (as after Ctrl+Tab) repeats its key-down in the list.
				Control list = Descendants(navigator).OfType<NavigatorList>().First();
				// OnKeyDown is protected, so it is raised through reflection with ControlKey and
				// the Control modifier, as a repeating key-down while Ctrl is held.
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new KeyEventArgs(Keys.ControlKey | Keys.Control) });
				Application.DoEvents();

				// The navigator must still be open after the repeated key; the fact then closes it
				// itself.
				Assert.False(navigator.IsDisposed);
				navigator.Close();
			}
		}

		[Fact]
		public void ThePaneListCaptionDefaultsToDocumentWindowsInTheDialogStyleAndTabbedDocumentsOtherwise()
		{
			// With no caption set, the default text follows the navigator style: "Tabbed
			// Documents" under the default style and "Document Windows" under the dialog style.
			NavigatorSettings settings = new NavigatorSettings();
			Assert.Equal("Tabbed Documents", settings.PaneListCaption);

			settings.NavigatorStyle = NavigatorStyle.Dialog;
			Assert.Equal("Document Windows", settings.PaneListCaption);
		}

		/// <summary>
		/// Lazily walks the control tree depth first, yielding each child before its own children
		/// and never the starting control; for navigator, panel and list it yields panel, then
		/// list.
		/// </summary>
		static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
		{
			foreach (Control child in control.Controls)
			{
				yield return child;
				foreach (Control grandchild in Descendants(child))
					yield return grandchild;
			}
		}
	}
}
