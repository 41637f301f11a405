/*
 * Provides design-time support for the tile panel. It adds an Add Tile verb and a smart-tag action
 * list. It sends toolbox drops and tool creation to the designer of the normal tile container. It
 * wraps controls placed on the panel in new tiles inside a designer transaction. It listens to
 * component-change notifications so that removing a tile is bracketed by changing/changed notices
 * for every tile and for the Tiles property, plus a BeginUpdate/EndUpdate pair. It hooks the undo
 * engine in Initialize, or on the first host activation if the engine is not yet available, to
 * wrap undo in BeginInit/EndInit.
 */
using Infragistics.Win.Layout;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using Infragistics.Win.Design;
using System.ComponentModel.Design;
using Infragistics.Win.Misc.CommonControls;
using Infragistics.Win;
using System.Drawing.Design;
using Infragistics.Shared;
using System.ComponentModel;

namespace Infragistics.Win.Misc.Design
{
	#region UltraTilePanelDesigner
	/// <summary>
	/// Designer for the <see cref="UltraTilePanel"/>.
	/// </summary>
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.InheritanceDemand, Name = "FullTrust")]
    internal class UltraTilePanelDesigner : UltraParentControlDesigner
	{
		#region Private Members

		/// <summary>
		/// Built on the first read of ActionLists and reused on every later read.
		/// </summary>
		private DesignerActionListCollection actionLists;
		/// <summary>
		/// Created on first use by AddTileVerb; the same instance is added to Verbs once.
		/// </summary>
		private DesignerVerb addTileVerb;
		private IComponentChangeService componentChangeService;
		private IDesignerHost designerHost;
		/// <summary>
		/// The undo engine whose Undoing/Undone events are subscribed; it stays null until
		/// HookUndoEngine finds the service, and UnhookUndoEngine uses it to detach.
		/// </summary>
		private UndoEngine hookedUndoEngine;
		/// <summary>
		/// A tile supplied from outside; CreateTile returns it once instead of creating a new
		/// component, and then clears it.
		/// </summary>
		private UltraTile preCreatedTile;
		/// <summary>
		/// Designers of the two inner tile containers, fetched by VerifyClientAreaDesigner from the
		/// designer host rather than set at construction.
		/// </summary>
		private TileContainerPanelDesigner tileContainerLargeDesigner;
		private TileContainerPanelDesigner tileContainerNormalDesigner;
		private UltraTilePanel tilePanel;
		/// <summary>
		/// Keeps the Add Tile verb from being appended again on each read of Verbs.
		/// </summary>
		private bool verbsAdded;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraTilePanelDesigner"/>
		/// </summary>
		public UltraTilePanelDesigner() { }
		#endregion //Constructor

		#region Properties

		#region Public Properties

		#region ActionLists

		/// <summary>
		/// Returns the DesignerActionLists supported by this designer.
		/// </summary>
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				if (this.actionLists == null)
				{
					this.actionLists = new DesignerActionListCollection();
					this.actionLists.Add(new UltraTilePanelDesigner.UltraTilePanelActionList(this.Control as UltraTilePanel, this));
				}

				return this.actionLists;
			}
		}

		#endregion ActionLists

		#endregion Public Properties

		#region Internal Properties

		internal DesignerVerb AddTileVerb
		{
			get 
			{ 
				// The verb runs AddTile(object, EventArgs), which adds an empty tile and selects
				// it.
				if (this.addTileVerb == null)
					this.addTileVerb = new DesignerVerb(SR.GetString("DesignTime_AddTile"),
														this.AddTile);
				return this.addTileVerb;
			}
		}

        private Color BorderColor
        {
            get
            {
                // Picks a contrasting shade so the dashed design-time outline stays visible: a
                // dark back color (brightness below 0.5) is lightened, and any other color is
                // darkened.
                Color controlColor = this.Control.BackColor;
                if (controlColor.GetBrightness() < 0.5)
                    return System.Windows.Forms.ControlPaint.Light(controlColor);
                else
                    return System.Windows.Forms.ControlPaint.Dark(controlColor);
            }
        }

		/// <summary>
		/// Privides the tile that is precreated by the UltraTilePanel designer and used to create a new tile in VS Creation Mode.
		/// </summary>
		internal UltraTile PreCreatedTile
		{
			get { return this.preCreatedTile; }
			set { this.preCreatedTile = value; }
		}
		#endregion Internal Properties

		#endregion //Properties

		#region Base class overrides

		#region CreateToolCore

		/// <summary>
		/// Creates the part of a multi-step drag that occurs outside of the component's client area (if any).
		/// </summary>
        protected override System.ComponentModel.IComponent[] CreateToolCore(System.Drawing.Design.ToolboxItem tool, int x, int y, int width, int height, bool hasLocation, bool hasSize)
		{
			// Makes sure the container designers have been fetched; when the normal container has
			// one, tool creation goes through it so new components land in the normal tile
			// container.
			this.VerifyClientAreaDesigner();

			if (this.tileContainerNormalDesigner != null)
				return this.tileContainerNormalDesigner.InternalCreateToolCore(tool, x, y, width, height, hasLocation, hasSize);
            
            return base.CreateToolCore(tool, x, y, width, height, hasLocation, hasSize);
		}

		#endregion //CreateToolCore	
    
		#region Dispose

		/// <summary>
		/// Disposes the designer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Detaches the undo-engine and component-change handlers so the designer no longer
				// reacts to host events once it is disposed.
				this.UnhookUndoEngine();

				if (this.componentChangeService != null)
				{
					this.componentChangeService.ComponentRemoving -= this.OnComponentRemoving;
					this.componentChangeService.ComponentRemoved -= this.OnComponentRemoved;
					this.componentChangeService = null;
				}
			}

			base.Dispose(disposing);
		}

		#endregion //Dispose

		#region GetParentForComponent

		/// <summary>
		/// Returns the parent control for a component placed on the <see cref="UltraTilePanel"/>, wrapping it in an <see cref="UltraTile"/> when needed.
		/// </summary>
        protected override System.Windows.Forms.Control GetParentForComponent(System.ComponentModel.IComponent component)
		{
			System.Windows.Forms.Control control = this.GetControl(component);

			// Components that are not controls get the base behavior.
			if (control == null)
				return base.GetParentForComponent(component);

			// An existing tile is reset to the normal state and default position, then added to
			// Tiles and parented to its own tile container; LayoutTiles is posted with BeginInvoke
			// so it runs after the current operation.
			UltraTile tile = control as UltraTile;
			if (tile != null)
			{
				tile.State = TileState.Normal;
				tile.ResetPosition();

				this.tilePanel.Tiles.Add(tile);
				this.tilePanel.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.tilePanel.LayoutTiles));
				return tile.ParentTileContainer;
			}

			// Any other control is wrapped in a new tile; if AddTile fails (it shows the error and
			// returns null), the base parent is used instead.
			tile = this.AddTile(control);

			if (tile == null)
				return base.GetParentForComponent(component);

			// PreventSyncOfControl stays set while the control is parented to the returned tile;
			// it is cleared later by a ResetPreventSyncOfControl call posted through BeginInvoke.
			tile.PreventSyncOfControl = true;
			this.tilePanel.BeginInvoke(new System.Windows.Forms.MethodInvoker(tile.ResetPreventSyncOfControl));

			return tile;
		}

		#endregion //GetParentForComponent

		#region Initialize

		/// <summary>
		/// Initializes the designer for the object.
		/// </summary>
		/// <param name="component">component being designed</param>
		public override void Initialize(IComponent component)
		{
			base.Initialize(component);

			// Either service may be missing; the change events are only subscribed when the change
			// service exists.
			this.designerHost = (IDesignerHost)component.Site.GetService(typeof(IDesignerHost));
            this.componentChangeService = (IComponentChangeService)component.Site.GetService(typeof(IComponentChangeService));

			if (this.componentChangeService != null)
			{
				this.componentChangeService.ComponentRemoving += this.OnComponentRemoving;
				this.componentChangeService.ComponentRemoved += this.OnComponentRemoved;
			}

			this.tilePanel = component as UltraTilePanel;

			// Makes the two inner containers designable under these names, so controls can be
			// designed onto them directly.
			this.EnableDesignMode(tilePanel.TileContainerNormal, "TileContainerNormal");
			this.EnableDesignMode(tilePanel.TileContainerLarge, "TileContainerLarge");

			// When no undo engine is available yet, the host's Activated event is used to retry;
			// OnDesignerHostActivated unsubscribes itself after one attempt.
			this.HookUndoEngine();

			if ( this.hookedUndoEngine == null && this.designerHost != null )
				this.designerHost.Activated += this.OnDesignerHostActivated;
		}

		#endregion //Initialize	
    
		#region OnDragDrop

		/// <summary>
		/// Called when a drag-and-drop operation from the Toolbox completes.
		/// </summary>
        protected override void OnDragDrop(System.Windows.Forms.DragEventArgs de)
		{
			// The drop is replayed on the normal container's designer as a complete
			// enter/drop/leave sequence, so that designer handles it as a full drag operation.
			this.VerifyClientAreaDesigner();

			if (this.tileContainerNormalDesigner != null)
			{
				this.tileContainerNormalDesigner.InternalOnDragEnter(de);
				this.tileContainerNormalDesigner.InternalOnDragDrop(de);
				this.tileContainerNormalDesigner.InternalOnDragLeave(de);
            }
			else
				base.OnDragDrop(de);
		}
		#endregion //OnDragDrop

		#region OnPaintAdornments

		/// <summary>
		/// Allows the designer to draw adornments on the component
		/// at design time. Primarily this is done to set opaque backcolor to a designer
		/// that packs an <see cref="Infragistics.Win.Appearance"/> object
		/// which supports transparent backcolor.
		/// </summary>
		/// <param name="pe">
		/// Provides the <see cref="System.Drawing.Graphics"/> used to paint. 
		/// The System.Drawing.Graphics used to paint the background
		/// should be set to a default background color.
		/// <br /><br />The System.Drawing.Graphics used to paint the background should be set to a 
		/// default background color.
		/// </param>
		protected override void OnPaintAdornments(System.Windows.Forms.PaintEventArgs pe)
		{
			// The dashed outline is drawn first at the panel origin, and the base adornments are
			// painted over it.
			this.DrawBorder(pe, Point.Empty);
			base.OnPaintAdornments(pe);
		}
		#endregion //OnPaintAdornments

		#region Verbs

		/// <summary>
		/// Returns the DesignerVerbs from the UltraTilePanelDesigner.
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get 
			{
				DesignerVerbCollection verbs = base.Verbs;

				// The verb is appended only on the first read that finds base.Verbs non-null;
				// later reads return the collection unchanged.
				if (!this.verbsAdded && verbs != null)
				{
					verbs.Add(this.AddTileVerb);
					this.verbsAdded = true;
				}

				return verbs;
			}
		}
		#endregion //Verbs
	
		#endregion //Base class overrides	

		#region Methods

		#region Internal Methods

		/// <summary>
		/// Verb handler that adds an empty tile and, on success, makes it the only selected
		/// component.
		/// </summary>
		internal void AddTile(object sender, EventArgs e)
		{
			UltraTile tile = this.AddTile(null);

			if (tile == null)
				return;

			ISelectionService selSvc = (ISelectionService)this.GetService(typeof(ISelectionService));

			if (selSvc != null)
				selSvc.SetSelectedComponents(new System.Windows.Forms.Control[] { tile },
											 SelectionTypes.Replace);
		}

		/// <summary>
		/// Adds one tile inside a single designer transaction. It creates the tile, optionally
		/// assigns tileContent as its Control, adds it to Tiles and sets its caption. On any
		/// exception it cancels the transaction, shows the error through IUIService if available,
		/// and returns null.
		/// </summary>
		internal UltraTile AddTile(System.Windows.Forms.Control tileContent)
		{
			DesignerTransaction transaction = null;

			try
			{
				transaction = tilePanel.CreateTransaction(SR.GetString("DesignTime_AddTile"));

				UltraTile tile = this.CreateTile();
				// Values are set through property descriptors so the host gets change
				// notifications and records them in the transaction; direct assignment is the
				// fallback when no descriptor exists.
				PropertyDescriptorCollection props = TypeDescriptor.GetProperties(tile);

				if (tileContent != null)
				{
					PropertyDescriptor pi = props["Control"];
					if (pi != null)
						pi.SetValue(tile, tileContent);
					else
						tile.Control = tileContent;            
				}

				this.tilePanel.Tiles.Add(tile);

				// The caption comes from the content's name, or else the tile's site name. For
				// example, a dropped control named button1 gives the caption button1, and an empty
				// tile gets its own site name.
				string name = null;
				if (tileContent != null)
					name = tileContent.Name;
				else if (tile.Site != null)
					name = tile.Site.Name;

				if (name != null)
				{
					PropertyDescriptor pd = props["Caption"];
					if (pd != null)
						pd.SetValue(tile, name);
					else
						tile.Caption = name;
				}
				      
				if (transaction != null)
					transaction.Commit();

				// Resets the selection so its glyphs are redrawn at the tiles' new bounds after
				// the layout change.
				this.DirtySelectionGlyphs();

				return tile;
			}
			catch (Exception e)
			{
				if (transaction != null)
					transaction.Cancel();

				System.Windows.Forms.Design.IUIService uiSvc = (System.Windows.Forms.Design.IUIService)this.GetService(typeof(System.Windows.Forms.Design.IUIService));
				if (uiSvc != null)
					uiSvc.ShowError(e);
			}
			return null;
		}

		/// <summary>
		/// Returns the pre-created tile if one is set. Otherwise it creates a sited component of
		/// the panel's DefaultTileType through the designer host, and falls back to the panel's own
		/// CreateTile plus adding it to the host container. The finally block clears preCreatedTile
		/// on every path, so a pre-created tile is used by exactly one call.
		/// </summary>
		internal UltraTile CreateTile()
		{
			try
			{
				if (preCreatedTile != null)
					return this.preCreatedTile;

				UltraTile tile = null;
				if (this.designerHost != null)
					tile = this.designerHost.CreateComponent(this.tilePanel.DefaultTileType) as UltraTile;

				if (tile == null)
				{
					tile = this.tilePanel.CreateTile();
					this.designerHost.Container.Add(tile);
				}

				return tile;
			}
			finally
			{
				preCreatedTile = null;
			}
		}

		/// <summary>
		/// Refreshes the selection glyphs for this designer's panel and then repaints the panel.
		/// </summary>
		internal void DirtySelectionGlyphs()
		{
			UltraTilePanelDesigner.DirtySelectionGlyphs(
				this.tilePanel,
				(ISelectionService)this.GetService(typeof(ISelectionService))
			);
            tilePanel.Refresh();
		}

		/// <summary>
		/// When any selected component is a tile owned by tilePanel, the selection is emptied and
		/// restored with the same components, so the selection service rebuilds its glyphs. This
		/// happens once, however many tiles match. It does nothing when either argument is null or
		/// nothing is selected.
		/// </summary>
		internal static void DirtySelectionGlyphs(UltraTilePanel tilePanel, ISelectionService selectionService)
		{
			if (tilePanel == null || selectionService == null)
				return;
            
            ICollection selectedComps = selectionService.GetSelectedComponents();
            if (selectedComps == null || selectedComps.Count == 0)
                return;

			foreach (object selectedComp in selectedComps)
			{
				UltraTile tile = selectedComp as UltraTile;
				if (tile != null && tile.Owner == tilePanel)
				{
					selectionService.SetSelectedComponents(new object[0], SelectionTypes.Replace);
					selectionService.SetSelectedComponents(selectedComps, SelectionTypes.Replace);
					break;
				}
			}
		}

		/// <summary>
		/// Draws a dashed outline only when the resolved border style is None, so a borderless
		/// panel's edge is visible at design time.
		/// </summary>
		internal void DrawBorder(System.Windows.Forms.PaintEventArgs pe, Point borderOrigin)
		{
			// only draw border if the border style is none
            if (tilePanel.BorderStyleResolved != UIElementBorderStyle.None)
                return;
            
            Pen pen = new Pen(this.BorderColor);
            try
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

				Rectangle r = new Rectangle(borderOrigin, this.Control.ClientSize);
				// Shrinking by one keeps the right and bottom edges inside the client area; for a
				// 200x100 client area the outline runs from the origin to (199, 99).
				r.Width -= 1; r.Height -= 1;
				pe.Graphics.DrawRectangle(pen, r);
            }
            finally
            {
                if (pen != null)
                    pen.Dispose();
            }
		}

		private void HookUndoEngine()
		{
			// The service can be unavailable early in loading; Initialize then retries on host
			// activation.
			this.hookedUndoEngine = (UndoEngine)this.GetService(typeof(UndoEngine));
			if (this.hookedUndoEngine == null)
				return;

			this.hookedUndoEngine.Undoing += this.OnUndoEngineUndoing;
			this.hookedUndoEngine.Undone += this.OnUndoEngineUndone;
		}
		/// <summary>
		/// Exposes the protected override so code outside this class can delegate tool creation to
		/// this designer.
		/// </summary>
		internal IComponent[] InternalCreateToolCore(System.Drawing.Design.ToolboxItem tool, int x, int y, int width, int height, bool hasLocation, bool hasSize)
		{
			return this.CreateToolCore(tool, x, y, width, height, hasLocation, hasSize);
		}

		/// <summary>
		/// Exposes the protected GetParentForComponent to other code.
		/// </summary>
		internal System.Windows.Forms.Control InternalGetParentForComponent(IComponent component)
		{
			return this.GetParentForComponent(component);
		}
		#endregion //Internal Methods	

		#region Private Methods


		/// <summary>
		/// Completes the notices begun in OnComponentRemoving. After the tile leaves Tiles, it
		/// raises a changed notice for each remaining tile and for the Tiles property, then calls
		/// EndUpdate to match the earlier BeginUpdate. It only runs for tiles still in this panel's
		/// collection.
		/// </summary>
		private void OnComponentRemoved(object sender, ComponentEventArgs e)
		{
			UltraTile tile = e.Component as UltraTile;
			if (tile != null && this.tilePanel.Tiles.Contains(tile))
			{
				this.tilePanel.Tiles.Remove(tile);

				// The changing notices of OnComponentRemoving are paired with changed notices.
				for (int i = 0; i < this.tilePanel.Tiles.Count; i++)
				{
					this.componentChangeService.OnComponentChanged(this.tilePanel.Tiles[i], null, null, null);
				}

				this.componentChangeService.OnComponentChanged(this.tilePanel,
															   TypeDescriptor.GetProperties(this.tilePanel)["Tiles"], null, null);
				this.tilePanel.EndUpdate();
			}
		}

		/// <summary>
		/// Before one of this panel's tiles is removed, it raises a changing notice for every tile,
		/// including the one being removed, and for the Tiles property, so the host can capture
		/// their state. Panel updates are suspended until OnComponentRemoved.
		/// </summary>
		private void OnComponentRemoving(object sender, ComponentEventArgs e)
		{
			UltraTile tile = e.Component as UltraTile;
			if (tile != null && this.tilePanel.Tiles.Contains(tile))
			{
				for (int i = 0; i < this.tilePanel.Tiles.Count; i++)
				{
					this.componentChangeService.OnComponentChanging(this.tilePanel.Tiles[i], null);
				}

				this.componentChangeService.OnComponentChanging(this.tilePanel,
																TypeDescriptor.GetProperties(this.tilePanel)["Tiles"]);
				this.tilePanel.BeginUpdate();
			}
		}

		/// <summary>
		/// Runs once: it detaches from the host's Activated event and retries hooking the undo
		/// engine.
		/// </summary>
		void OnDesignerHostActivated(object sender, EventArgs e)
		{
			IDesignerHost host = sender as IDesignerHost;
			if (host != null)
				host.Activated -= this.OnDesignerHostActivated;
		
			this.HookUndoEngine();
		}
		/// <summary>
		/// Ends the initialization begun in OnUndoEngineUndoing so the panel applies the restored
		/// state. Then, if the primary selection is a tile of this panel whose bounds are not fully
		/// inside the client rectangle, it scrolls that tile into view in its container and
		/// refreshes the selection glyphs.
		/// </summary>
		private void OnUndoEngineUndone(object sender, EventArgs e)
		{
			((System.ComponentModel.ISupportInitialize)this.tilePanel).EndInit();

			ISelectionService selSvc = (ISelectionService)this.GetService(typeof(ISelectionService));
			if (selSvc != null)
			{
				UltraTile tile = selSvc.PrimarySelection as UltraTile;

				if (tile != null && this.tilePanel.Tiles.Contains(tile))
				{
					Rectangle visibleRect = this.tilePanel.ClientRectangle;

					if (!visibleRect.Contains(tile.Bounds))
					{
						tile.ParentTileContainer.ScrollControlIntoView(tile);
						this.DirtySelectionGlyphs();
					}
				}
			}
		}

		/// <summary>
		/// Puts the panel into initialization for the length of the undo; OnUndoEngineUndone ends
		/// it.
		/// </summary>
		void OnUndoEngineUndoing(object sender, EventArgs e)
		{
			((System.ComponentModel.ISupportInitialize)this.tilePanel).BeginInit();
		}

		private void UnhookUndoEngine()
		{
			if (this.hookedUndoEngine == null)
				return;

			this.hookedUndoEngine.Undoing -= this.OnUndoEngineUndoing;
			this.hookedUndoEngine.Undone -= this.OnUndoEngineUndone;
		}

		/// <summary>
		/// Looks the designers up from the host once and caches them; if no normal-container
		/// designer is returned, the lookup repeats on the next call.
		/// </summary>
		private void VerifyClientAreaDesigner()
		{
			if (this.tileContainerNormalDesigner != null)
				return;

			this.tileContainerNormalDesigner = (TileContainerPanelDesigner)this.designerHost.GetDesigner(this.tilePanel.TileContainerNormal);
			this.tileContainerLargeDesigner = (TileContainerPanelDesigner)this.designerHost.GetDesigner(this.tilePanel.TileContainerLarge);
		}
		#endregion //Private Methods	
    
		#endregion //Methods
	
		#region UltraTilePanelActionList class

		/// <summary>
		/// ActionItems for the <see cref="UltraTilePanel"/>.
		/// </summary>
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.InheritanceDemand, Name = "FullTrust")]
        public class UltraTilePanelActionList : Infragistics.Win.Design.UltraActionListBase<UltraTilePanel>
		{
			/// <summary>
			/// Designer whose AddTile the smart-tag Add Tile item calls.
			/// </summary>
			private UltraTilePanelDesigner designer;

			/// <summary>
			/// Creates an instance of UltraTilePanelActionList.
			/// </summary>
			/// <param name="product"><see cref="UltraTilePanel"/>Product</param>
			/// <param name="designer"><see cref="UltraTilePanelDesigner"/> that is used to create this ActionList.</param>
			public UltraTilePanelActionList(UltraTilePanel product, UltraTilePanelDesigner designer)
				: base(product)
			{
				this.designer = designer;
			}


			/// <summary>
			/// LargeTileoOrientation.
			/// </summary>
			public TileOrientation LargeTileOrientation
			{
				get { return this.GetValueTypeValue<TileOrientation>("LargeTileOrientation"); }
				set { this.SetValue("LargeTileOrientation", value); }
			}

			/// <summary>
			/// Large tile position.
			/// </summary>
			public LargeTilePosition LargeTilePosition
			{
				get { return this.GetValueTypeValue<LargeTilePosition>("LargeTilePosition"); }
				set { this.SetValue("LargeTilePosition", value); }
			}

			/// <summary>
			/// Maximum visible large tiles.
			/// </summary>
			public int MaximumVisibleLargeTiles
			{
				get { return this.GetValueTypeValue<int>("MaximumVisibleLargeTiles"); }
				set { this.SetValue("MaximumVisibleLargeTiles", value); }
			}

			/// <summary>
			/// Creates and adds DesignerActionItems for the UltraTilePanel.
			/// </summary>
			/// <param name="actionItems">Collection to which DesignerActionItems should be added.</param>
            protected override void CreateActionItems(System.ComponentModel.Design.DesignerActionItemCollection actionItems)
			{
				// Large tile orientation.
                this.AddActionPropertyItem(actionItems, "LargeTileOrientation", SR.GetString("UltraTileActionList_P_LargeTileOrientation_DisplayName"), "LargeTileOrientation");

				// Large tile position.
                this.AddActionPropertyItem(actionItems, "LargeTilePosition", SR.GetString("UltraTileActionList_P_LargeTilePosition_DisplayName"), "LargeTilePosition");

				// Maximum visible large tiles.
                this.AddActionPropertyItem(actionItems, "MaximumVisibleLargeTiles", SR.GetString("UltraTileActionList_P_MaximumVisibleLargeTiles_DisplayName"), "MaximumVisibleLargeTiles");

				// Add tile.
                this.AddActionMethodItem(actionItems, this, "AddTile", SR.GetString("DesignTime_AddTile"), null, null);

                // The item's caption matches what ChangeDock will do: offer docking when the panel
                // is not Fill, and undocking when it is.
                string dockDesc = this.Product.Dock != System.Windows.Forms.DockStyle.Fill ?
                    SR.GetString("UltraTilePanelActionList_M_ChangeDock_DisplayName_Dock") : SR.GetString("UltraTilePanelActionList_M_ChangeDock_DisplayName_Undock");

                this.AddActionMethodItem(actionItems, this, "ChangeDock", dockDesc, null, null);
			}

			/// <summary>
            /// Invokes the designer's AddTile method.
			/// </summary>
			public void AddTile()
			{
				this.designer.AddTile(null);
			}

			/// <summary>
			/// Changes the dock style to Fill or None depending on the UltraTilePanel
			/// current dock style.
			/// </summary>
			public void ChangeDock()
			{
				// Toggles the dock style: Fill becomes None, and any other style, for example Top,
				// becomes Fill. Reading and writing through the property descriptor lets the host
				// see the change.
				System.Windows.Forms.DockStyle dock = (System.Windows.Forms.DockStyle)this.GetPropertyDescriptor("Dock").GetValue(this.Product);
				System.Windows.Forms.DockStyle newDock = dock == System.Windows.Forms.DockStyle.Fill ?
					System.Windows.Forms.DockStyle.None : System.Windows.Forms.DockStyle.Fill;

				this.GetPropertyDescriptor("Dock").SetValue(Product, newDock);
                
				// some properties were changed above so refresh the smart tag panel
				this.RefreshSmartTagPanel();
			}
		}
		#endregion //UltraTilePanelActionList class
	}
	#endregion //UltraTilePanelDesigner
}
