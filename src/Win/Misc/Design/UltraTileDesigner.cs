/*
 * Provides the design-time behavior for an UltraTile that sits inside an UltraTilePanel. The
 * designer looks up the owning panel's designer lazily, on Initialize, on ParentChanged or on
 * first need, and caches it. Once the tile already holds a control, it hands tool creation,
 * parenting and some drops to that panel designer. It offers a smart-tag list and verbs: adding a
 * tile is handled by the panel designer, and removing this tile runs in a designer transaction
 * with change notifications for sibling tiles and associated components. It also draws a dashed
 * border when the tile has no border style, and it rewrites right-button hit testing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Win;
using Infragistics.Win.Design;

namespace Infragistics.Win.Misc.Design
{
    [System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust"), System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.InheritanceDemand, Name = "FullTrust")]
    internal class UltraTileDesigner : UltraParentControlDesigner
    {
        // tile actionlist that's hooked up to the UltraTile
        [System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust"), System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.InheritanceDemand, Name = "FullTrust")]
        public class UltraTileActionList : UltraActionListBase<UltraTile>
        {
            /// <summary>
            /// The owning designer; RemoveTile forwards to its private RemoveTile, which the nested
            /// class can reach.
            /// </summary>
            private UltraTileDesigner designer;

            public UltraTileActionList(UltraTile product, UltraTileDesigner designer)
                : base(product)
            {
                this.designer = designer;
            }

            /// <summary>
            /// The two property items bind by name to the Caption and Control properties declared
            /// below, and the method item binds by name to RemoveTile.
            /// </summary>
            protected override void CreateActionItems(DesignerActionItemCollection actionItems)
            {
                this.AddActionPropertyItem(actionItems, "Caption", SR.GetString("UltraTileActionList_P_Caption_DisplayName"), "Caption");
                this.AddActionPropertyItem(actionItems, "Control", SR.GetString("UltraTileActionList_P_Control_DisplayName"), "Control");
                this.AddActionMethodItem(actionItems, this, "RemoveTile", SR.GetString("DesignTime_RemoveTile"));
            }

			public void RemoveTile()
			{
				// This action list is passed as the sender; the designer's RemoveTile ignores
				// sender and e.
				this.designer.RemoveTile(this, EventArgs.Empty);
            }

            [System.ComponentModel.TypeConverter(typeof(ControlPropertyTypeConverter))]
            public System.Windows.Forms.Control Control
            {
                // Reads and writes go through the base helpers by property name, so the string
                // must match the UltraTile property.
                get { return GetReferenceTypeValue<System.Windows.Forms.Control>("Control"); }
                set { SetValue("Control", value); }
            }

            public string Caption
            {
                get { return GetReferenceTypeValue<string>("Caption"); }
                set { SetValue("Caption", value); }
            }
        }

        /// <summary>
        /// Message id for the synthetic non-client hit-test message that WndProc builds on
        /// right-button down.
        /// </summary>
        private const int WM_NCHITTEST = 0x0084;

        // designer action lists
        private System.ComponentModel.Design.DesignerActionListCollection actionLists;

        /// <summary>
        /// Stays null until the panel designer has been found, so the Verbs getter can add it
        /// later.
        /// </summary>
        private System.ComponentModel.Design.DesignerVerb addTileVerb;
		private System.ComponentModel.Design.IDesignerHost designerHost;
        private System.ComponentModel.Design.DesignerVerb removeTileVerb;
		/// <summary>
		/// Cached once resolved; no shown code clears it again.
		/// </summary>
		private UltraTilePanelDesigner tilePanelDesigner;
        /// <summary>
        /// Keeps the remove verb from being added to the base verb collection more than once.
        /// </summary>
        private bool verbsAdded;
		/// <summary>
		/// True between right-button down and up; while it is set, GetHitTest reports false.
		/// </summary>
		private bool isInRightClickOperation;
		/// <summary>
		/// Weak reference so that recording a dragged control in CanParent does not keep that
		/// control alive; OnDragDrop reads it back.
		/// </summary>
		private System.WeakReference lastCheckedCanParentControl;

        #region UltraTile

        private UltraTile tile;

        #endregion UltraTile

        public override bool CanParent(System.Windows.Forms.Control control)
        {
			// The control is recorded before deferring to the base class so OnDragDrop can later
			// compare it with tile.Control.
			this.lastCheckedCanParentControl = new WeakReference(control);
			return base.CanParent(control);
        }

		/// <summary>
		/// Associates the specified component with the tile if the component is parented somewhere in the 
		/// tile's container collection.
		/// </summary>
		void GetAssociatedComponents(IComponent component, List<IComponent> associatedComponents)
		{
			// Depth-first collection: if the tile's designer lists sited component A and A's
			// designer lists sited B, the list ends as [A, B]. An unsited component is skipped
			// together with everything below it, and a component without a ComponentDesigner ends
			// that branch.
			ComponentDesigner componentDesigner = this.designerHost.GetDesigner(component) as ComponentDesigner;

			if (componentDesigner == null)
				return;

			foreach (IComponent associatedComponent in componentDesigner.AssociatedComponents)
			{
				if (associatedComponent.Site != null)
				{
					associatedComponents.Add(associatedComponent);
					this.GetAssociatedComponents(associatedComponent, associatedComponents);
				}
			}
		}

		void OnTileParentChanged(object sender, EventArgs e)
		{
			// Attached in Initialize; VerifyTilePanelDesigner detaches it once an owner exists.
			this.VerifyTilePanelDesigner();
		}

		private void RemoveTile(object sender, EventArgs e)
		{
			// A tile with no owner is left alone and no transaction is opened.
			UltraTilePanel parentPanel = this.tile.Owner;
			if (parentPanel == null)
				return;

			DesignerTransaction transaction = null;
			try 
			{
				// The transaction is committed on success and cancelled in the catch block, so the
				// removal undoes as one unit.
				transaction = tile.Owner.CreateTransaction(SR.GetString("DesignTime_RemoveTile"));

				// ensure at least one tile is selected if there's another tile available
				ISelectionService selSvc = (ISelectionService)GetService(typeof(ISelectionService));

				// we need to notify VS of setting changes in the owner's collection and also to
				// the associated components
				IComponentChangeService changeService = (IComponentChangeService)this.GetService(typeof(IComponentChangeService));
				List<IComponent> associatedComponents = new List<IComponent>();
				if (changeService != null)
				{
					// Changing is raised for every tile in the owner, this one included, before
					// the collection is altered.
					for (int i = 0; i < this.tile.Owner.Tiles.Count; i++)
						changeService.OnComponentChanging(this.tile.Owner.Tiles[i], null);

					this.GetAssociatedComponents(this.tile, associatedComponents);
					for (int i = 0; i < associatedComponents.Count; i++)
						changeService.OnComponentChanging(associatedComponents[i], null);
				}

				// remove the tile from the appropriate collection
				parentPanel.Tiles.Remove(this.tile);

				if (changeService != null)
				{
					// After removal, Changed is raised for the removed tile, then for the
					// remaining tiles, then for the associated components gathered earlier.
					changeService.OnComponentChanged(this.tile, null, null, null);
					for (int i = 0; i < parentPanel.Tiles.Count; i++)
						changeService.OnComponentChanged(parentPanel.Tiles[i], null, null, null);
					for (int i = 0; i < associatedComponents.Count; i++)
						changeService.OnComponentChanged(associatedComponents[i], null, null, null);
				}

				// remove the control we are hooked up to
				this.designerHost.DestroyComponent(this.tile as IComponent);

				if (selSvc != null)
				{
					// The first remaining tile is selected; when no tiles remain, the panel itself
					// is selected.
					Control tileToSelect = parentPanel;
					if (parentPanel.Tiles.Count > 0)
						tileToSelect = parentPanel.Tiles[0];

					selSvc.SetSelectedComponents(new Control[] { tileToSelect }, SelectionTypes.Replace);
				}

				if (transaction != null)
				{
					transaction.Commit();
					transaction = null;
				}
			}
			catch (Exception ex)
			{
				// Any exception cancels the open transaction and is shown through IUIService when
				// that service exists; it is not rethrown.
				if (transaction != null) 
					transaction.Cancel();

				IUIService uiService = (IUIService)GetService(typeof(IUIService));
				if (uiService != null)
					uiService.ShowError(ex);
			}
		}

		private void VerifyTilePanelDesigner()
		{
			// Returns at once after the first successful lookup.
			if (this.tilePanelDesigner != null)
				return;

			// With no owner the field stays null and the ParentChanged handler stays attached, so
			// a later reparent retries. Once the owner is found the handler is removed, even if
			// GetDesigner returned something other than an UltraTilePanelDesigner.
			if (this.tile.Owner != null)
			{
				this.tilePanelDesigner = this.designerHost.GetDesigner(this.tile.Owner) as UltraTilePanelDesigner;
				this.tile.ParentChanged -= new EventHandler(OnTileParentChanged);
			}
		}

        #region Base Class Overrides

		/// <summary>
		/// Designer overrides.
		/// </summary>
		public override bool CanBeParentedTo( IDesigner parentDesigner )
		{
			// Only a tile or tile-panel designer can be the parent, and the base rules still apply
			// on top of that.
			if ( parentDesigner is UltraTileDesigner || parentDesigner is UltraTilePanelDesigner )
				return base.CanBeParentedTo( parentDesigner );

			return false;
		}

		/// <summary>
		/// Returns an action list collection for the UltraTile.
		/// </summary>
		public override System.ComponentModel.Design.DesignerActionListCollection ActionLists
		{
			get
			{
				// Built once and cached.
				if (this.actionLists == null)
				{
					this.actionLists = new DesignerActionListCollection();
					this.actionLists.Add(new UltraTileActionList(this.Control as UltraTile, this));
				}

				return this.actionLists;
			}
		}

		/// <summary>
		/// Returns a colleciton of designer verbs that will be displayed in the task pane for the control. 
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get
			{
				DesignerVerbCollection dv = base.Verbs;
				// AddTileVerb is null until the panel designer is known; the Contains check lets
				// it be added on a later call without duplicating it.
				DesignerVerb tileVerb = this.AddTileVerb;
				if (tileVerb != null && !dv.Contains(tileVerb))
					dv.Add(tileVerb);

                if (!this.verbsAdded && dv != null)
                {
                    dv.Add(this.RemoveTileVerb);
                    this.verbsAdded = true;
                }

				return dv;
			}
		}

		protected override System.ComponentModel.IComponent[] CreateToolCore(System.Drawing.Design.ToolboxItem tool, int x, int y, int width, int height, bool hasLocation, bool hasSize)
		{
			// A tile that already holds a control cannot take another, so the panel designer
			// creates the tool; otherwise the base class creates it inside the tile.
			if ( this.tile.Control != null )
			{
				this.VerifyTilePanelDesigner();

				if (this.tilePanelDesigner != null)
					return this.tilePanelDesigner.InternalCreateToolCore(tool, x, y, width, height, hasLocation, hasSize);
			}

			return base.CreateToolCore(tool, x, y, width, height, hasLocation, hasSize);
		}

		public override SelectionRules SelectionRules
		{
			get
			{
				// Visible only, so no move or resize handles are offered for the tile.
				return SelectionRules.Visible;
			}
		}

		protected override void OnDragDrop(DragEventArgs de)
		{
			// If this tile's has a Control set that doesn't match the earlier 
			// result of CanParentControl (because the drag moved off this tile)
			// then we need to forward the call to that tile's parent panel.
			//
			Control canParentControl = (Control)Utilities.GetWeakReferenceTarget(this.lastCheckedCanParentControl);

			// The drop is forwarded only when the tile has an owner and a control that differs
			// from the control last checked in CanParent. It is then replayed on the owner's
			// normal container panel designer as enter, drop and leave.
			if (this.tile.Owner != null && this.tile.Control != null && this.tile.Control != canParentControl)
			{
				TileContainerPanelDesigner panelDesigner = this.designerHost.GetDesigner(this.tile.Owner.TileContainerNormal) as TileContainerPanelDesigner;

				if (panelDesigner != null)
				{
					panelDesigner.InternalOnDragEnter(de);
					panelDesigner.InternalOnDragDrop(de);
					panelDesigner.InternalOnDragLeave(de);
					return;
				}
			}

			base.OnDragDrop(de);
		}

		protected override void OnPaintAdornments(PaintEventArgs pe)
		{
			// The border is drawn before the base adornments.
			this.DrawBorder(pe, Point.Empty);

			base.OnPaintAdornments(pe);
		}

		protected override void PreFilterProperties(IDictionary properties)
		{
			base.PreFilterProperties(properties);

			// we don't want to allow the design to lock a tile so remove it from the properties
			properties.Remove("Locked");
		}

		/// <summary>
		/// Called when the designer is first attached to an object
		/// </summary>
		public override void Initialize(IComponent component)
		{
			// The component must be sited, because the designer host is read from its Site.
			this.tile = component as UltraTile;

			base.Initialize(component);

			this.designerHost = (IDesignerHost)component.Site.GetService(typeof(IDesignerHost));

			this.tile.ParentChanged += new EventHandler(OnTileParentChanged);

			this.VerifyTilePanelDesigner();
		}

		/// <summary>
		/// Evaluates the hit test criteria.
		/// </summary>
		/// <param name="point">Point being evaluated in client coordinates</param>
		protected override bool GetHitTest(Point point)
		{
			if (this.isInRightClickOperation)
				return false;

            return true;
		}

		protected override System.Windows.Forms.Control GetParentForComponent(System.ComponentModel.IComponent component)
		{
			Control control = this.GetControl(component);

			// Forwards to the panel designer when the tile already holds a control or the
			// component being parented is itself a tile.
			if (this.tile.Control != null || control is UltraTile)
			{
				this.VerifyTilePanelDesigner();
				
				if (this.tilePanelDesigner != null)
					return this.tilePanelDesigner.InternalGetParentForComponent(component);
			}
			return base.GetParentForComponent(component);
		}

		/// <summary>
		/// Invoked by the TilePanel designer
		/// </summary>
		internal void DirtySelectionGlyphs()
		{
			UltraTilePanelDesigner.DirtySelectionGlyphs(this.tile.Owner, (ISelectionService)this.GetService(typeof(ISelectionService)));

			// Refresh repaints the tile, including the dashed border from OnPaintAdornments.
			this.tile.Refresh();
		}

		internal void DrawBorder(PaintEventArgs pe, Point borderOrigin)
		{
			// when border style is none, we use a dotted line
			if (this.tile.SettingsResolved.BorderStyle != UIElementBorderStyle.None)
				return;

				// select a pen to draw the dotted border with
			using (Pen borderPen = new Pen(this.BorderColor))
			{
				borderPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

				Rectangle borderRect = new Rectangle(borderOrigin, this.Control.ClientSize);

				// DrawRectangle covers width+1 by height+1 pixels, so a 100x50 client area becomes
				// a 99x49 rectangle whose edges land on pixels 0 and 99 horizontally.
				borderRect.Width -= 1;
				borderRect.Height -= 1;

				// draw the border
				pe.Graphics.DrawRectangle(borderPen, borderRect);
			}
		}

        /// <summary>
        /// Invoked from WndProc when a show message context menu command is received
        /// </summary>
        internal void InternalOnContentMenu(Point location)
        {
            // The point is passed unchanged to OnContextMenu.
            this.OnContextMenu(location.X, location.Y);
        }

		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case NativeWindowMessages.WM_RBUTTONDOWN:
                    // The flag is set before a synthetic WM_NCHITTEST with the same LParam goes to
                    // the base WndProc, and then the original message is processed. The flag is
                    // cleared only after the base has handled WM_RBUTTONUP.
                    this.isInRightClickOperation = true;
                    Message mNew = Message.Create(m.HWnd, WM_NCHITTEST, IntPtr.Zero, m.LParam);
                    base.WndProc(ref mNew);
                    break;
            }

            base.WndProc(ref m);

            switch (m.Msg)
            {
                case NativeWindowMessages.WM_RBUTTONUP:
                    this.isInRightClickOperation = false;
                    break;
            }
		}

        #endregion

        #region Private Methods

        private System.ComponentModel.Design.DesignerVerb AddTileVerb
        {
            get
            {
                if (this.addTileVerb == null)
                {
					// Created only once the panel designer exists, because the verb's handler is
					// that designer's AddTile.
					this.VerifyTilePanelDesigner();

					if (this.tilePanelDesigner != null)
						this.addTileVerb = new DesignerVerb(SR.GetString("DesignTime_AddTile"), new EventHandler(this.tilePanelDesigner.AddTile));
                }

                return this.addTileVerb;
            }
        }

        private Color BorderColor
        {
            get
            {
                Color backcolor = this.Control.BackColor;
                // Example: a black back color has brightness 0, which is below 0.5, so the lighter
                // color is used; a white back color gets the darker one. This keeps the dashed
                // border visible against the tile.
                if (backcolor.GetBrightness() < 0.5)
                {
                    return ControlPaint.Light(backcolor);
                }
                else
                {
                    return ControlPaint.Dark(backcolor);
                }
            }
        }

        private System.ComponentModel.Design.DesignerVerb RemoveTileVerb
        {
            get
            {
                // Created once, with the designer's RemoveTile as the handler, the same method the
                // smart-tag item reaches.
                if (this.removeTileVerb == null)
                    this.removeTileVerb = new DesignerVerb(SR.GetString("DesignTime_RemoveTile"), new EventHandler(this.RemoveTile));

                return this.removeTileVerb;
            }
        }
        #endregion
	}
}
