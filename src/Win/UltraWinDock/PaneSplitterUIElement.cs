namespace Infragistics.Win.UltraWinDock
{
	#region Using directives

	using System;
	
	using Infragistics.Shared;

    using Infragistics.Win.AppStyling;
    using Infragistics.Win;
	using System.Drawing;
	#endregion Using directives

	#region PaneSplitterUIElement class

	/// <summary>
	/// A UIElement derived class used to display the resize bar in a <see cref="DockableGroupPane"/>.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PaneSplitterUIElement : PaneSplitterUIElementBase
	{
		/// <summary>
		/// Set once in Initialize; both panes are non-null, distinct and share one parent.
		/// </summary>
		private DockablePaneBase paneBefore;
		private DockablePaneBase paneAfter;

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="PaneSplitterUIElement"/> object.
		/// </summary>
		/// <param name="parent">The parent <see cref="PaneUIElement"/>.</param>
		/// <param name="verticalSplit">Specifies if the splitter resizes vertically.</param>
		/// <param name="paneBefore">The pane that is before the splitter.</param>
		/// <param name="paneAfter">The pane that is after the splitter.</param>
		public PaneSplitterUIElement(UIElement parent,
			bool verticalSplit,
			DockablePaneBase paneBefore,
			DockablePaneBase paneAfter) : base(parent, verticalSplit)
		{
			this.Initialize(paneBefore, paneAfter);
		}

		#endregion // Constructor

		#region Public Properties

		#region PaneBefore

		/// <summary>
		/// Returns the pane that is before this splitter.
		/// </summary>
		public DockablePaneBase PaneBefore
		{
			get { return this.paneBefore; }
		}
		#endregion // PaneBefore

		#region PaneAfter

		/// <summary>
		/// Returns the pane that is after this splitter.
		/// </summary>
		public DockablePaneBase PaneAfter
		{
			get { return this.paneAfter; }
		}
		#endregion // PaneAfter

		#region GroupPane

		/// <summary>
		/// Returns the <see cref="DockableGroupPane"/> associated with this splitter.
		/// </summary>
		public DockableGroupPane GroupPane
		{
			get
			{
				// Resolved from the element's context, so this is null when the splitter is not
				// inside a group pane.
				return this.GetContext(typeof(DockableGroupPane)) as DockableGroupPane;
			}
		}
		#endregion // GroupPane


		#endregion // Public Properties

		#region Protected Properties

		#region Panes

		/// <summary>
		/// Helper method for getting the DockablePaneBases from which the splitter is created.
		/// </summary>
		protected override DockablePaneBase[] Panes
		{
			get
			{
				// A new array on every call: index 0 is the pane before, index 1 the pane after.
				DockablePaneBase[] result = new DockablePaneBase[2];

				result[0] = this.PaneBefore;
				result[1] = this.PaneAfter;

				return result;
			}
		}
		#endregion // Panes

		#region Role

		/// <summary>
		/// The role follows the bar's orientation and picks the vertical or horizontal group
		/// splitter styling.
		/// </summary>
		internal override StyleUtils.SplitterRole Role
		{
			get
			{
				return this.IsVerticalSplitterBar
					? StyleUtils.SplitterRole.GroupPaneSplitterVert
						: StyleUtils.SplitterRole.GroupPaneSplitterHorz;
			}
		}

		#endregion // Role

		#endregion // Protected Properties

		#region Private Methods

		#region Initialize

		internal void Initialize(DockablePaneBase paneBefore, DockablePaneBase paneAfter)
		{
			// Rules: neither pane may be null, they may not be the same pane, and both must have
			// the same parent group.
			if (paneBefore == null || paneAfter == null)
				throw new ArgumentNullException(Shared.SR.GetString("LE_V2_Exception_39"));

            if (paneBefore == paneAfter)
                throw new System.ArgumentException(Shared.SR.GetString("LE_V2_Exception_40"));
            

			if (paneBefore.Parent != paneAfter.Parent)
				throw new NotSupportedException(Shared.SR.GetString("LE_V2_Exception_41"));

			// Both fields are assigned only after every check has passed, so a failed call leaves
			// the earlier panes in place.
			this.paneAfter = paneAfter;
			this.paneBefore = paneBefore;
		}
		#endregion // Initialize

		#endregion // Private Methods

		#region Base class Overrides

		#region GetAdjustmentRange

		/// <summary>
		/// Gets the range within which the splitter can be dragged.
		/// </summary>
		/// <param name="point">The initial position of the mouse cursor when starting the dragging operation.</param>
		/// <param name="range">Contains the range constraints.</param>
		public override void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range )
		{
			// call the base implementation which will pass default values for the adjustment bar sizes
			base.GetAdjustmentRange( point, out range );

			Rectangle rect = this.Rect;

			// the associated DockableGroupPane class implements the logic
			// to determine how far to the left/right (above/below) the
			// splitter can be dragged
			DockableGroupPane groupPane = this.GroupPane;
			int deltaBeforeLimit, deltaAfterLimit;
			// The group pane decides how far the bar may travel toward each pane. The "before"
			// limit maps to left or up, the "after" limit to right or down. groupPane is used here
			// without a null check.
			groupPane.GetSplitterRange(this.paneBefore, this.paneAfter, out deltaBeforeLimit, out deltaAfterLimit);

			if (this.IsVerticalSplitterBar)
			{
				// for a vertical splitter bar just return the width of the bar as
				// the adjustable bar width
				range.leftRightAdjustmentBar.Width = this.Rect.Width;

				// set the delta for moving the bar to the left and right
				range.maxDeltaLeft = deltaBeforeLimit;
				range.maxDeltaRight = deltaAfterLimit;
			}
			else
			{
				// for a horizontal splitter bar just return the height of the bar as
				// the adjustable bar height
				range.upDownAdjustmentBar.Height = Rect.Height;

				// set the delta for moving the bar up or down
				range.maxDeltaUp = deltaBeforeLimit;
				range.maxDeltaDown = deltaAfterLimit;
			}
		}
		#endregion // GetAdjustmentRange
		
		#region ApplyAdjustment

		/// <summary>
		/// Applies the adjustment to the pane sizes.
		/// </summary>
		/// <param name="delta">The movement of the splitter bar.</param>
		public override void ApplyAdjustment(
			Point delta)
		{
			DockableGroupPane groupPane = this.GroupPane;

			if (null == groupPane)
				return;

			// Sizes are changed first, then the elements are dirtied and the pane controls are
			// repositioned to match. Reversing this order would lay out against the old sizes.
			groupPane.SplitterBarMoved(this.PaneBefore, this.PaneAfter, delta );
			
			// dirty the control element's children since the panes were re-arranged.
			if(this.ControlElement != null)
			{
				this.ControlElement.DirtyChildElements();
			}

			// verify the pane control elements are positoned properly.
			//
			this.UltraDockManager.VerifyPaneControlElements( this.Control );

			base.ApplyAdjustment (delta);
		}
		#endregion // ApplyAdjustment

		#region Adjustable

		/// <summary>
		/// Indicates whether the splitter can be resized.
		/// </summary>
		public override bool Adjustable
		{
			get
			{
				DockableGroupPane groupPane = this.GroupPane;

				if (null == groupPane)
					return false;

				// Any minimized or maximized pane on either side locks the bar.
				if (this.PaneAfter.MinimizedResolved ||
					this.PaneAfter.MaximizedResolved ||
					this.PaneBefore.MinimizedResolved ||
					this.PaneBefore.MaximizedResolved)
					return false;

				// An explicit AllowResize of False on either pane disables dragging; Default does
				// not.
				if (this.PaneBefore.SettingsResolved.AllowResize == DefaultableBoolean.False ||
					this.PaneAfter.SettingsResolved.AllowResize == DefaultableBoolean.False)
					return false;

				return base.Adjustable;
			}
		}

		#endregion // Adjustable

		#region OnDoubleClick

		/// <summary>
		/// Called when double-clicking the mouse on the element.
		/// </summary>
		/// <param name="adjustableArea">True if within an adjustable region of a UIElement</param>
		protected override void OnDoubleClick(bool adjustableArea)
		{
			DockableGroupPane groupPane = this.GroupPane;

			if (null != groupPane)
			{
				UltraDockManager manager = groupPane.Manager;

				if (null != manager)
				{
					// Listeners receive both panes, before first and after second.
					DockablePaneBase[] panes = new DockablePaneBase[] { this.PaneBefore, this.PaneAfter };
					PanesEventArgs e = new PanesEventArgs(panes);

					// fire the event to the listeners
					manager.FireEvent(DockManagerEventIds.DoubleClickSplitterBar, e);
				}
			}

			// Call the base class for its double-click behavior.
			base.OnDoubleClick(adjustableArea);
		}
		#endregion // OnDoubleClick

		#endregion // Base class Overrides

	}
	#endregion // PaneSplitterUIElement class
}
