namespace Infragistics.Win.UltraWinDock
{
	#region Using directives

	using System;
	
	using Infragistics.Win;
	using System.Windows.Forms;
	#endregion Using directives

	#region PaneSlidingGroupUIElement Class
	/// <summary>
	/// Represents the element that encompasses the sliding group header on an unpinned DockablePaneBase instance.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PaneSlidingGroupUIElement : ImageAndTextButtonUIElement
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PaneSlidingGroupUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent element for the caption element.</param>
		public PaneSlidingGroupUIElement(UIElement parent) : base(parent)
		{
			// Track the rendered characters so that clipped text can be shown in the tooltip
			this.ImageAndTextElement.TextElement.TrackCharactersRendered = true;
		}

		#region WantsMouseHoverNotification

		/// <summary>
		/// Returns true to indicate that the sliding group element wants notificaton when the mouse hovers over the element area.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			// Hover notification drives OnMouseHover, which shows the tooltip for the sliding
			// group header.
			get { return true; }
		}

		#endregion //WantsMouseHoverNotification

		#region Pane

		/// <summary>
		/// Returns the associated <see cref="DockablePaneBase"/> passed in the constructor.
		/// </summary>
		public DockablePaneBase Pane
		{
			get
			{
				// Walks up the element chain for a DockablePaneBase context, so this is null when
				// no ancestor carries a pane.
				return this.GetContext(typeof(DockablePaneBase), true) as DockablePaneBase;
			}
		}

		#endregion //Pane

		#region DockManager

		private UltraDockManager DockManager
		{
			// Null when the owning control is not an UltraDockManager; callers must check before
			// use.
			get { return this.ControlElement.UltraControl as UltraDockManager; }
		}

		#endregion //DockManager

		#region ButtonStyle

		/// <summary>
		/// Returns the button style used for the sliding group header.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				// Falls back to the base style when there is no pane or no parent group settings,
				// so the header still draws.
				DockablePaneBase pane = this.Pane;

				if (null == pane)
					return base.ButtonStyle;

				GroupSettingsResolved groupSettings = pane.ParentGroupSettingsResolved;
				if (null == groupSettings)
					return base.ButtonStyle;

				return groupSettings.SlidingGroupButtonStyle;
			}
		}
		#endregion //ButtonStyle

		#region UIRole

		/// <summary>
		/// <para>Returns or sets the UIRole for the element.</para>
		///	<para><b>Note:</b> See <see cref="Infragistics.Win.AppStyling.RoleState"/> for a list of valid role states any UIElement can have.</para>
		///	<para><b>Requirements:</b> Role based colors (as per the role states and the UIElement.States) are only applicable to elements that are derived from <see cref="Infragistics.Win.LabelUIElementBase"/> or <see cref="ButtonUIElementBase"/>.</para>
		///	<para><b>Note:</b> For UIElements that are not derived from the above, only the core element states resolution (ie. disabled, mousehover, etc.) is supported via the existing appearance properties in the object model.</para>
		///	</summary>
		/// <remarks>
		/// <seealso cref="UIElement.ResolveUIRoleAppearance"/>
		/// <seealso cref="Infragistics.Win.AppStyling.UIRole"/>
		/// <seealso cref="Infragistics.Win.AppStyling.RoleState"/> 
		/// </remarks>
		public override AppStyling.UIRole UIRole
		{
			get
			{
				// A header with no pane has no role, so no role-based appearance is resolved for
				// it.
				if (this.Pane == null)
					return null;

				return this.Pane.UIRoleSlidingGroupHeader;
			}
		}
		#endregion //UIRole

		#region OnMouseHover

		/// <summary>
		/// Called when the mouse has hovered over this element for the SystemInformation.MouseHoverTime milliseconds.
		/// </summary>
		protected override void OnMouseHover()
		{
			// Both manager and pane are needed to show a tooltip; otherwise only the base hover
			// handling runs.
			UltraDockManager dockManager = this.DockManager;
			DockablePaneBase pane		= this.Pane;

			if (dockManager != null && pane != null)
			{
				// show the tooltip (either text or the pane tooltip)
				//
				string toolTipText = pane.ToolTipCaption;

				// An explicit pane tooltip wins; the header text is used only when it is empty and
				// was clipped, as tracked in the constructor.
				if (toolTipText == null || toolTipText.Length == 0)
				{
					TextUIElementBase textElement = this.ImageAndTextElement.TextElement;

					// For example, a 20 character caption of which only 12 characters fit is shown
					// in full in the tooltip.
					if (textElement.Text != null && textElement.Text.Length > textElement.CharactersRendered)
						toolTipText = textElement.Text;

					// Mnemonic markers are removed so the tooltip does not show the ampersand used
					// for access keys.
					if (toolTipText != null && toolTipText.Length > 2)
						toolTipText = Utilities.StripMnemonics( toolTipText );
				}

				// Called even when the text is still null or empty, which hands the manager an
				// empty tooltip.
				dockManager.ShowToolTip(this, toolTipText, false);
			}

			base.OnMouseHover();
		}
		#endregion //OnMouseHover

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2116:AptcaMethodsShouldOnlyCallAptcaMethods", Justification = "UIElement inherits from Object")] 
		#region InitAppearance
		/// <summary>
		/// Initializes an appearance structure and a property setting structure with the values for this element.
		/// </summary>
		/// <param name="appearance">An appearance structure to set.</param>
		/// <param name="requestedProps">A flag indicating which property values are already set. This value contains one or more AppearanceProps enumeration values.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			DockablePaneBase pane = this.Pane;

			if (pane != null)
			{
				// Keeps the element text in step with the pane text before the appearance is
				// resolved, so renames show on the next paint.
				if (String.Compare(pane.Text, this.Text, false, System.Globalization.CultureInfo.CurrentCulture) != 0)
					this.Text = pane.Text;

				pane.SettingsResolved.ResolveSlidingGroupAppearance( ref appearance, ref requestedProps, true );
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion InitAppearance

		#region OnClick
		/// <summary>
		/// Called when the element is clicked (activates the pane)
		/// </summary>
		protected override void OnClick()						
		{ 
			// Only a left-button click selects and activates the pane; lastMouseDownButton also
			// covers the case where leftButtonDown is already cleared.
			if ( this.leftButtonDown || this.lastMouseDownButton == MouseButtons.Left )
			{
				DockablePaneBase pane = this.Pane;

				if ( null != pane )
				{
					// The pane is made the selected tab first; only control panes are then
					// activated.
					pane.IsSelectedTab = true;
					DockableControlPane dcp = pane as DockableControlPane;
					if (null != dcp)
						dcp.Activate();
				}

			}   
			
			base.OnClick();
		}
		#endregion OnClick

		#region CanClickButton

		/// <summary>
		/// Returns true if the button should be clicked when the mouse is pressed down.
		/// </summary>
		protected override bool CanClickButton
		{
			get
			{
				// return false if there are no visible panes in the group
				//
				DockablePaneBase pane = this.Pane;

				// A pane with no parent group, or a group with no visible panes, cannot be
				// clicked.
				if (pane != null && pane.Parent != null)
					return (pane.Parent.Panes.GetVisibleCount() > 0);

				return false;
			}
		}
		#endregion CanClickButton

		#region OnDoubleClick
		/// <summary>
		/// Called when double-clicking the mouse on the element.
		/// </summary>
		/// <param name="adjustableArea">True if within an adjustable region of a UIElement</param>
		protected override void OnDoubleClick (bool adjustableArea)
		{
			// Allow ui element to first double click behavior
			base.OnDoubleClick (adjustableArea);

			// Make sure Pane is valid and the cursor has been pressed down on this element
			DockablePaneBase pane = this.Pane;
			// Ignores double-clicks that did not begin with a left press on this element.
			if (pane == null || !this.leftButtonDown)
				return;

			// Perform the behavior based on the DoubleClickAction property setting
			if (pane.SettingsResolved.DoubleClickAction == PaneDoubleClickAction.ToggleDockedState)
				pane.ToggleDockState();
		}
		#endregion OnDoubleClick

		#region Sliding groupTab has intermittent double-click related drag-drop problem
		/// <summary>
		/// Records the button of the most recent press for OnClick, whatever button it was.
		/// </summary>
		private MouseButtons lastMouseDownButton = MouseButtons.None;
		#endregion Sliding groupTab has intermittent double-click related drag-drop problem

		#region OnMouseDown
		/// <summary>
		/// Called when the left mouse button is pressed down over the element
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data</param>
		/// <param name="adjustableArea">True if within an adjustable region of a UIElement</param>
		/// <param name="captureMouseForElement">Reference for returning the element to capture the mouse.</param>
		/// <returns>True if handled, otherwise false</returns>
		protected override bool OnMouseDown (MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			this.lastMouseDownButton = e.Button;

			if ( (e.Button & System.Windows.Forms.MouseButtons.Left) == MouseButtons.Left )
			{
				DockablePaneBase pane = this.Pane;
				// Pinned panes, or a header with no pane, start dragging through the drag manager.
				// For unpinned panes the press goes straight to the base class. DockManager is not
				// null-checked here.
				if ( pane == null || !pane.IsUnpinned )
				{
					if (this.DockManager.DragManager.ProcessMouseDown(this, e))
						return true;
				}
			}
			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}
		#endregion OnMouseDown

		#region OnMouseEnter
		/// <summary>
		/// Called when the mouse has entered the element.
		/// </summary>
		protected override void OnMouseEnter()
		{
			// The parent's children are dirtied so sibling elements redraw their hot-tracking
			// state as well.
			base.OnMouseEnter();

			// Dirty the parent's child elements so they are redrawn.
			this.Parent.DirtyChildElements( false );
		}
		#endregion OnMouseEnter

		#region OnMouseLeave
		/// <summary>
		/// Called when the mouse has left the element.
		/// </summary>
		protected override void OnMouseLeave()
		{
			base.OnMouseLeave();

			// Dirty the parent's child elements so they are redrawn.
			this.Parent.DirtyChildElements( false );
		}
		#endregion OnMouseLeave
	}
	#endregion //PaneSlidingGroupUIElement Class
}
