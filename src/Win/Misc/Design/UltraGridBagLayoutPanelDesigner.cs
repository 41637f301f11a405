/*
 * Design-time support for UltraGridBagLayoutPanel. It adds a smart tag with two expand-to-fit
 * properties and, while the panel is selected, adds resize glyphs for each layout item's spans and
 * for each grid column and row. Drag and drop goes through a GridBagLayoutDragStrategy and a drag
 * manager: the first OnDragOver starts a drag, later ones move it, OnDragDrop ends it inside a
 * designer transaction, and OnDragLeave or a failure clears it. The dragStrategy field marks an
 * active drag, and lastControlCreatedInCreateToolCore carries a toolbox-created control from the
 * base drop to the end of the drag. ExternalControlLayoutItem presents a control from outside the
 * panel, or a pending toolbox item, as an ILayoutItem.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design.Behavior;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Collections.Generic;

using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.Design;
using Infragistics.Win.Misc;

#endregion // Using directives

namespace Infragistics.Win.Misc.Design
{
    [ComVisible(true)]
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.InheritanceDemand, Name = "FullTrust")]
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
    public class UltraGridBagLayoutPanelDesigner : Infragistics.Win.Design.UltraParentControlDesigner
    {
        #region Member variables

        // Added ability for grid bag layout panel to expand to fit width and height of the panel.
		private GridBagPanelSizingBehavior gridBagSizingBehavior;
		/// <summary>
		/// Created on first use by the GridBagPanelSpanResizingBehavior property and shared by
		/// every span-resizing glyph that GetGlyphs produces.
		/// </summary>
		private GridBagPanelSpanResizingBehavior gridBagPanelSpanResizingBehavior;

        /// <summary>
        /// Non-null only between StartDrag and ResetDragStrategy; OnDragOver, OnDragDrop,
        /// CreateToolCore and IsDragging test it to know whether a drag into or within the panel is
        /// in progress.
        /// </summary>
        private Infragistics.Win.Layout.GridBagLayoutDragStrategy dragStrategy;
        /// <summary>
        /// Created on first read of DragManager and kept afterwards; StartDrag and OnDragDrop
        /// re-initialize it with whichever item is being dragged at the time.
        /// </summary>
        private GridBagLayoutPanelDragManager dragManager;

        /// <summary>
        /// Set by CreateToolCore only while a drag is active, so OnDragDrop can find the control
        /// that the base drop created from a toolbox item; ResetDragStrategy clears it.
        /// </summary>
        private Control lastControlCreatedInCreateToolCore;

        /// <summary>
        /// Built on the first read of ActionLists and reused after that.
        /// </summary>
        private DesignerActionListCollection actionLists;

        #endregion // Member variables

        #region ActionLists

        // Added smart tag for the designer.
        //
        [System.Security.Permissions.PermissionSet(
            System.Security.Permissions.SecurityAction.LinkDemand,
            Name = "FullTrust"),
        System.Security.Permissions.PermissionSet(
            System.Security.Permissions.SecurityAction.InheritanceDemand,
            Name = "FullTrust")
        ]
        public class UltraGridBagLayoutPanelActionList
            : Infragistics.Win.Design.UltraActionListBase<UltraGridBagLayoutPanel>
        {
            #region Constructor

            public UltraGridBagLayoutPanelActionList(UltraGridBagLayoutPanel product)
                : base(product)
            {
            }

            #endregion // Constructor

            #region Base Class Overrides

            /// <summary>
            /// The member names passed here match the ExpandToFitWidth and ExpandToFitHeight
            /// properties below, and the display names come from localized resources.
            /// </summary>
            protected override void CreateActionItems(DesignerActionItemCollection actionItems)
            {
                this.AddActionPropertyItem(actionItems, "ExpandToFitWidth", SR.GetString("UltraGridBagLayoutPanelActionList_P_ExpandToFitWidth_DisplayName"), "ExpandToFitWidth");
                this.AddActionPropertyItem(actionItems, "ExpandToFitHeight", SR.GetString("UltraGridBagLayoutPanelActionList_P_ExpandToFitHeight_DisplayName"), "ExpandToFitHeight");
            }

            #endregion // Base Class Overrides

            #region Action list specific methods

            /// <summary>
            /// Reads and writes are forwarded by property name to the base class helpers
            /// GetValueTypeValue and SetValue.
            /// </summary>
            public bool ExpandToFitWidth
            {
                get { return this.GetValueTypeValue<bool>("ExpandToFitWidth"); }
                set { this.SetValue("ExpandToFitWidth", value); }
            }

            public bool ExpandToFitHeight
            {
                get { return this.GetValueTypeValue<bool>("ExpandToFitHeight"); }
                set { this.SetValue("ExpandToFitHeight", value); }
            }

            #endregion // Action list specific methods
        }

        #endregion // ActionLists

        #region Constructor

        public UltraGridBagLayoutPanelDesigner()
        {
        }

        #endregion // Constructor

        #region Base Class Overrides

        #region ActionLists

        // Added smart tag for the designer.
        //
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                if (null == this.actionLists)
                {
                    this.actionLists = new DesignerActionListCollection();
                    // Component is cast with as, so a component that is not an
                    // UltraGridBagLayoutPanel gives the action list a null product.
                    this.actionLists.Add(new UltraGridBagLayoutPanelActionList(this.Component as UltraGridBagLayoutPanel));
                }

                return this.actionLists;
            }
        }

        #endregion // ActionLists

        #region GetGlyphs

        /// <summary>
        /// Starts from the base glyphs. Only when the panel is selected and is not inherited
        /// read-only does it add two span-resizing glyphs per layout item element and one sizing
        /// glyph per grid column and per grid row.
        /// </summary>
        public override System.Windows.Forms.Design.Behavior.GlyphCollection GetGlyphs(System.Windows.Forms.Design.Behavior.GlyphSelectionType selectionType)
        {
            GlyphCollection glyphs = base.GetGlyphs(selectionType);

            UltraGridBagLayoutPanel gridBagLayoutPanel = this.Panel;
            if (gridBagLayoutPanel != null && selectionType != GlyphSelectionType.NotSelected
                // When the panel is in inherited read-only mode, we should not be adding glyphs
                // to resize the panel.
                // 
                && this.InheritanceAttribute != InheritanceAttribute.InheritedReadOnly)
            {
                // Computed once in adorner-window coordinates and passed to every glyph built
                // below.
                Rectangle controlBounds = this.GetControlBounds();

                // These glyphs are for row and col spans resizing.
                // 
                UIElement mainElement = ((IUltraControlElement)this.Panel).MainUIElement;
                if (null != mainElement)
                {
                    // Verified first so that ChildElements reflects the current layout before it
                    // is enumerated.
                    mainElement.VerifyChildElements();
                    foreach (UIElement element in mainElement.ChildElements)
                    {
                        LayoutItemUIElement itemElement = element as LayoutItemUIElement;
                        if (null != itemElement)
                        {
                            // Each item element gets one horizontal and one vertical glyph, and
                            // both share the same behavior instance.
                            GridBagPanelSpanResizingGlyph horGlyph = new GridBagPanelSpanResizingGlyph(
								this.GridBagPanelSpanResizingBehavior, 
								Orientation.Horizontal, 
								controlBounds,
                                itemElement );

                            GridBagPanelSpanResizingGlyph vertGlyph = new GridBagPanelSpanResizingGlyph(
								this.GridBagPanelSpanResizingBehavior, 
								Orientation.Vertical, 
								controlBounds,
                                itemElement );

                            glyphs.Add(horGlyph);
                            glyphs.Add(vertGlyph);
                        }
                    }
                }

                // These glyphs are for column and width resizing.
                //
                Infragistics.Win.Layout.GridBagLayoutManager gridBagLayoutManager =
                    gridBagLayoutPanel.GridBagLayoutManagerComponent.GridBagLayoutManager;

                // Got to take the container control padding into account.
                //
                controlBounds.X += gridBagLayoutPanel.Padding.Left;
                // Rectangle is a value type, so the span glyphs above keep the unpadded bounds.
                // For example, a 200x100 panel at (10, 10) with padding 5 on every side gives the
                // sizing glyphs bounds of (15, 15, 190, 90).
                controlBounds.Y += gridBagLayoutPanel.Padding.Top;
                controlBounds.Width -= gridBagLayoutPanel.Padding.Horizontal;
                controlBounds.Height -= gridBagLayoutPanel.Padding.Vertical;

                // Vertical glyphs are indexed by column and horizontal ones by row; the counts
                // come from the layout manager's current column width and row height arrays.
                int columns = gridBagLayoutManager.ColumnWidths.Length;
                for (int i = 0; i < columns; ++i)
                {
                    GridBagPanelSizingGlyph g = new GridBagPanelSizingGlyph(
                        this.GridBagSizingBehavior, Orientation.Vertical, controlBounds, i);

                    glyphs.Add(g);
                }

                int rows = gridBagLayoutManager.RowHeights.Length;
                for (int i = 0; i < rows; ++i)
                {
                    GridBagPanelSizingGlyph g = new GridBagPanelSizingGlyph(
                        this.GridBagSizingBehavior, Orientation.Horizontal, controlBounds, i);
                    glyphs.Add(g);
                }
            }

            return glyphs;
        }

        #endregion // GetGlyphs

        #region Initialize

        /// <summary>
        /// The change-service subscription made here is removed in Dispose.
        /// </summary>
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);

            this.HookComponentChangeService();
        }

        #endregion // Initialize

        #region OnDragLeave

        /// <summary>
        /// Clears the active drag so that the next OnDragOver starts a new one.
        /// </summary>
        protected override void OnDragLeave(EventArgs e)
        {
            this.ResetDragStrategy();

            base.OnDragLeave(e);
        }

        #endregion // OnDragLeave

        #region OnDragOver

        /// <summary>
        /// Screen coordinates from the event are converted to panel client coordinates. With no
        /// strategy yet, StartDrag may start one or may return without setting an effect; with a
        /// strategy, all effects are allowed and the drag feedback moves.
        /// </summary>
        protected override void OnDragOver(DragEventArgs de)
        {
            Point point = new Point(de.X, de.Y);
            point = this.Panel.PointToClient(point);

            if (this.dragStrategy == null)
                this.StartDrag(de, point);
            else
            {
                de.Effect = DragDropEffects.All;
                this.dragStrategy.DragMove(point);
            }

            base.OnDragOver(de);
        }

        #endregion // OnDragOver

        #region OnDragDrop

        /// <summary>
        /// Without an active strategy the drop goes straight to the base class. A drag that began
        /// outside the panel lets the base class create or reparent the control, registers it with
        /// the layout manager, then ends the drag to place it. A move within the panel only ends
        /// the drag. Each path runs in a designer transaction when a designer host is available.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs de)
        {
            if (null != this.dragStrategy)
            {
                Point point = new Point(de.X, de.Y);
                point = this.Panel.PointToClient(point);
                // This is the item the drag manager was initialized with in StartDrag.
                ILayoutItem layoutItem = ((Infragistics.Win.Layout.IGridBagLayoutDragManager)this.DragManager).ItemBeingDragged;

                
                IDesignerHost designerHost = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
                DesignerTransaction transaction = null;
                

                if (layoutItem is ExternalControlLayoutItem)
                {
                    if (null != designerHost)
                    {
                        transaction = designerHost.CreateTransaction(SR.GetString("UltraGridBagLayoutPanel_UndoAction_AddControlToPanel"));
                        // Each child of the panel is reported to the component change service
                        // inside the transaction before the layout changes.
                        this.DirtyAllControls();
                    }

                    try
                    {
                        // We need to suspend the auto creation of constraints because
                        // we explicity want the constraints (if any) from the layout item
                        //
                        bool origSuspendAutoCreationOfConstraints = this.Panel.GridBagLayoutManagerComponent.suspendAutoCreationOfConstraints;
                        // The previous value is restored in the finally block even if the base
                        // drop throws.
                        this.Panel.GridBagLayoutManagerComponent.suspendAutoCreationOfConstraints = true;
                        try
                        {
                        base.OnDragDrop(de);
                    }
                        finally { this.Panel.GridBagLayoutManagerComponent.suspendAutoCreationOfConstraints = origSuspendAutoCreationOfConstraints; }

                        Control controlBeingAdded;

                        // A toolbox drag has no control until the base drop creates it, and
                        // CreateToolCore captured that control. A control from elsewhere is the
                        // one the layout item wraps.
                        if (((ExternalControlLayoutItem)layoutItem).IsToolBoxItem)
                            controlBeingAdded = this.lastControlCreatedInCreateToolCore;
                        else
                            controlBeingAdded = ((ExternalControlLayoutItem)layoutItem).Control;

                        // Registered first so that the lookup on the next line finds the control's
                        // layout item.
                        this.Panel.GridBagLayoutManagerComponent.AddControlToList(controlBeingAdded);

                        ControlLayoutItem controlItem = this.Panel.GridBagLayoutManagerComponent.GetControlLayoutItem(controlBeingAdded, false);

                        // For a toolbox item, or a control that does not implement ILayoutItem,
                        // IsVisible is false, so the item stays out of the layout until DragEnd
                        // succeeds.
                        controlItem.IncludeInLayout = ((Infragistics.Win.Layout.ILayoutItem)layoutItem).IsVisible;

                        // Sizes are copied only when a control existed before the drop; a
                        // toolbox-created control keeps the sizes its new layout item already has.
                        if (((ExternalControlLayoutItem)layoutItem).Control != null)
                        {
                            controlItem.PreferredSize = (System.Drawing.Size)((Infragistics.Win.Layout.ILayoutItem)layoutItem).PreferredSize;
                            controlItem.MinimumSize   = (System.Drawing.Size)((Infragistics.Win.Layout.ILayoutItem)layoutItem).MinimumSize;
                        }

                        // The drag manager is switched from the temporary external item to the
                        // real control layout item, so DragEnd places the real item.
                        this.DragManager.Initialize(controlItem);

                        // Invalidated so that the layout is recomputed with the newly added item
                        // before the drag ends.
                        this.Panel.GridBagLayoutManagerComponent.GridBagLayoutManager.InvalidateLayout();

                        bool result = this.dragStrategy.DragEnd(point);

                        // On a successful drop the item is forced into the layout, the panel is
                        // laid out, and the selection glyphs are synchronized with the new
                        // positions.
                        if (result == true)
                        {
                            controlItem.IncludeInLayout = true;
                            this.Panel.PerformLayout();
                            base.BehaviorService.SyncSelection();
                        }

                        this.ResetDragStrategy();
                    }
                    catch
                    {
                        // On failure the transaction is cancelled and the drag is cleared before
                        // the exception is rethrown.
                        if (transaction != null)
                            transaction.Cancel();
                        this.ResetDragStrategy();
                        throw;
                    }
                    finally
                    {
                        if (transaction != null)
                            transaction.Commit();
                    }
                }
                else
                {
                    // A move within the panel records changes to every child in its own undo
                    // transaction.
                    if (null != designerHost)
                    {
                        transaction = designerHost.CreateTransaction(SR.GetString("UltraGridBagLayoutPanel_UndoAction_MoveControlWithinPanel"));
                        this.DirtyAllControls();
                    }

                    try
                    {
                        bool result = this.dragStrategy.DragEnd(point);

                        this.ResetDragStrategy();
                    }
                    catch
                    {
                        if (transaction != null)
                            transaction.Cancel();
                        this.ResetDragStrategy();
                        throw;
                    }
                    finally
                    {
                        if (transaction != null)
                            transaction.Commit();
                    }
                }
            }
            else
                base.OnDragDrop(de);
        }

        #endregion // OnDragDrop

        #region OnPaintAdornments

        /// <summary>
        /// Only the dashed design-time border is painted here; the base adornment painting is not
        /// called.
        /// </summary>
        protected override void OnPaintAdornments(PaintEventArgs pe)
        {
            this.DrawBorder(pe);
        }

        #endregion // OnPaintAdornments

        #region CreateToolCore

        /// <summary>
        /// During an active drag, records the single control created from a toolbox drop so
        /// OnDragDrop can register it. Results with several components, and creations outside a
        /// drag, pass through untouched.
        /// </summary>
        protected override IComponent[] CreateToolCore(System.Drawing.Design.ToolboxItem tool, int x, int y, int width, int height, bool hasLocation, bool hasSize)
        {
            IComponent[] created = base.CreateToolCore(tool, x, y, width, height, hasLocation, hasSize);

            if (created != null && created.Length == 1 && this.dragStrategy != null)
                this.lastControlCreatedInCreateToolCore = created[0] as Control;

            return created;
        }

        #endregion // CreateToolCore

        #region ParticipatesWithSnapLines

        /// <summary>
        /// Returning false keeps this panel out of snap line alignment.
        /// </summary>
        public override bool ParticipatesWithSnapLines
        {
            get
            {
                return false;
            }
        }

        #endregion // ParticipatesWithSnapLines

        #region Dispose

        /// <summary>
        /// The event handler is removed only on an explicit dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                this.UnhookComponentChangeService();

            base.Dispose(disposing);
        }

        #endregion // Dispose

		#endregion // Base Class Overrides

        #region Private Methods

        /// <summary>
        /// Builds the layout item and drag elements, then starts the strategy; it returns without
        /// starting when the drag is not a single control. A toolbox drag gets an empty
        /// ExternalControlLayoutItem and a placeholder element. A designer drag of a control
        /// already in this panel reuses its layout item and element, while a control from elsewhere
        /// is wrapped like a toolbox item.
        /// </summary>
        private void StartDrag(DragEventArgs de,
            Point pointInControlCoords)
        {
            ILayoutItem layoutItem;
            UIElement[] elements;
            ToolboxItem toolBoxItem = base.MouseDragTool;

            if (null != toolBoxItem)
            {
                // Resolved from the toolbox item's type and assembly names; IsAssignableFrom
                // returns false for a null type, so a type that does not resolve also returns
                // here.
                Type type = Type.GetType(toolBoxItem.TypeName + ", " + toolBoxItem.AssemblyName);

                if (false == typeof(Control).IsAssignableFrom(type))
                    return;

                // With no control yet, the item's preferred size is the fixed 10x10 placeholder.
                layoutItem = new ExternalControlLayoutItem(null);

                UIElement mainElement = ((IUltraControlElement)this.Panel).MainUIElement;
                {
                    LayoutItemUIElement element = new LayoutItemUIElement(mainElement);

                    // The placeholder element sits at the origin with the item's preferred size
                    // and is the single element handed to the strategy.
                    element.Rect = new Rectangle(Point.Empty, layoutItem.PreferredSize);

                    elements = new UIElement[] { element };
                }

                de.Effect = DragDropEffects.All;
                this.StartDrag(layoutItem, elements);
            }
            else
            {
                // Designer drags carry their components in the behavior data object; anything
                // other than exactly one component that is a Control is ignored.
                ICollection dragComponents = this.GetDraggedComponents(de);

                if (null == dragComponents || 1 != dragComponents.Count)
                    return;

                List<Control> controlList = this.GetDraggedControls(dragComponents);

                if (controlList == null || 1 != controlList.Count)
                    return;

                Control control = controlList[0];

                if (control.Parent == this.Panel)
                {
                    layoutItem = this.Panel.GridBagLayoutManagerComponent.GetControlLayoutItem(controlList[0], true);
                    elements = this.GetDraggedControlElements(controlList);
                }
                else
                {
                    layoutItem = new ExternalControlLayoutItem(control);

                    UIElement mainElement = ((IUltraControlElement)this.Panel).MainUIElement;
                    {
                        LayoutItemUIElement element = new LayoutItemUIElement(mainElement);

                        element.Rect = new Rectangle(Point.Empty, layoutItem.PreferredSize);

                        elements = new UIElement[] { element };
                    }
                }

                // Null here means the panel had no element for the control, because
                // GetDraggedControlElements returns null in that case.
                if (elements == null || 1 != elements.Length)
                    return;

                de.Effect = DragDropEffects.All;
                this.StartDrag(layoutItem, elements);
            }
        }

        /// <summary>
        /// The panel's location in adorner-window coordinates together with its full size, not
        /// adjusted for padding.
        /// </summary>
        private Rectangle GetControlBounds()
        {
            Point controlLocation = base.BehaviorService.ControlToAdornerWindow(this.Panel);
            Rectangle controlBounds = new Rectangle(controlLocation,
                this.Panel.Size);

            return controlBounds;
        }

        /// <summary>
        /// The behavior data object type and its DragComponents property are looked up by name
        /// through reflection and TypeDescriptor. Any step that fails, such as non-DataObject data,
        /// a different data object type or a missing property, returns null.
        /// </summary>
        private ICollection GetDraggedComponents(DragEventArgs de)
        {
            DataObject dataObject = de.Data as DataObject;
            if (dataObject == null)
                return null;

            Type t = Type.GetType("System.Windows.Forms.Design.Behavior.DropSourceBehavior+BehaviorDataObject, System.Design");
            if (t == null || !t.IsInstanceOfType(dataObject))
                return null;

            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(t);

            PropertyDescriptor dragComponentsProperty = properties.Find("DragComponents", false);
            if (dragComponentsProperty == null)
                return null;

         
            ICollection dragComponents = dragComponentsProperty.GetValue(dataObject) as ICollection;
            return dragComponents;
        }

        /// <summary>
        /// Combines GetDraggedComponents with the filtering overload below.
        /// </summary>
        private List<Control> GetDraggedControls(DragEventArgs de)
        {
            ICollection dragComponents = this.GetDraggedComponents(de);
            return this.GetDraggedControls(dragComponents);
        }

        /// <summary>
        /// Keeps only Control instances in enumeration order, so the result can be shorter than the
        /// input or empty; it returns null only for null input.
        /// </summary>
        private List<Control> GetDraggedControls(ICollection dragComponents)
        {
            if (dragComponents == null)
                return null;

            // Create a list of controls being dragged.
            List<Control> controlList = new List<Control>(dragComponents.Count);
            foreach (Object o in dragComponents)
            {
                Control c = o as Control;

                if (null != c)
                    controlList.Add(c);
            }

            return controlList;
        }

        private UIElement[] GetDraggedControlElements(ICollection dragComponents)
        {
            List<Control> controlList = this.GetDraggedControls(dragComponents);
            return this.GetDraggedControlElements(controlList);
        }

        private UIElement[] GetDraggedControlElements(DragEventArgs de)
        {
            List<Control> controlList = this.GetDraggedControls(de);
            return this.GetDraggedControlElements(controlList);
        }

        /// <summary>
        /// Maps each control to its LayoutItemUIElement under the panel's main element, index for
        /// index. It returns null for null or empty input, or as soon as one control is not a child
        /// of this panel or has no element, so callers get a complete array or nothing.
        /// </summary>
        private UIElement[] GetDraggedControlElements(List<Control> controlList)
        {
            if (controlList != null && controlList.Count > 0)
            {
                UIElement mainElement = ((IUltraControlElement)this.Panel).MainUIElement;
                UIElement[] elements = new UIElement[controlList.Count];
                for (int i = 0; i < controlList.Count; ++i)
                {
                    Control control = controlList[i];

                    if (control.Parent == this.Panel)
                    {
                        ControlLayoutItem layoutItem = this.Panel.GridBagLayoutManagerComponent.GetControlLayoutItem(control, true);
                        UIElement element = mainElement.GetDescendant(typeof(LayoutItemUIElement), layoutItem);

                        if (null != element)
                            elements[i] = element;
                        else
                            return null;
                    }
                    else
                        // If any of the control isn't from the same grid bag parent, then
                        // just return null.
                        //
                        return null;
                }
                return elements;
            }
            return null;
        }


        #endregion // Private Methods

        #region Private Read Only Properties

        /// <summary>
        /// Created on first use and shared by all sizing glyphs across GetGlyphs calls.
        /// </summary>
        private GridBagPanelSizingBehavior GridBagSizingBehavior
        {
            get
            {
                if (null == this.gridBagSizingBehavior)
                    this.gridBagSizingBehavior = new GridBagPanelSizingBehavior(this);

                return this.gridBagSizingBehavior;
            }
        }

        private GridBagPanelSpanResizingBehavior GridBagPanelSpanResizingBehavior
        {
            get
            {
                if (null == this.gridBagPanelSpanResizingBehavior)
                    this.gridBagPanelSpanResizingBehavior = new GridBagPanelSpanResizingBehavior(this);

                return this.gridBagPanelSpanResizingBehavior;
            }
        }

        #endregion // Private Read Only Properties

        #region Public Read Only Properties

        /// <summary>
        /// Null when the designed control is not an UltraGridBagLayoutPanel.
        /// </summary>
        public UltraGridBagLayoutPanel Panel
        {
            get
            {
                return this.Control as UltraGridBagLayoutPanel;
            }
        }

        #endregion // Public Read Only Properties

        #region DragManager

        /// <summary>
        /// Created on first read for the current panel and reused afterwards.
        /// </summary>
        internal GridBagLayoutPanelDragManager DragManager
        {
            get
            {
                if (this.dragManager == null)
                    this.dragManager = new GridBagLayoutPanelDragManager(this.Panel);

                return this.dragManager;
            }
        }

        #endregion // DragManager

        #region IDragManager
        
        /// <summary>
        /// Returns the field directly, so it is null until DragManager has been read once.
        /// </summary>
        internal Infragistics.Win.Layout.IGridBagLayoutDragManager IDragManager
        {
            get 
            { 
                return this.dragManager; 
            }
        }

		#endregion // IDragManager

        #region IsDragging

        /// <summary>
        /// True from StartDrag until ResetDragStrategy.
        /// </summary>
        internal bool IsDragging
        {
            get 
            { 
                return ! ( null == this.dragStrategy );
            }
        }

        #endregion // IsDragging

        #region RefreshSelectionManager

        /// <summary>
        /// Looks up the designer's SelectionManager service by type name and invokes its public
        /// Refresh method through reflection when both are found. The adorner window is invalidated
        /// whether or not they are found.
        /// </summary>
        internal void RefreshSelectionManager()
        {
            // Call Refresh() method on SelectionManager to repaint
            Type t = Type.GetType("System.Windows.Forms.Design.Behavior.SelectionManager, System.Design");
            object service = this.GetService(t);

            if (service != null)
            {
                MethodInfo refreshMethod = t.GetMethod("Refresh", BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy);
                if (refreshMethod != null)
                    refreshMethod.Invoke(service, null);
            }
            this.BehaviorService.Invalidate();
        }
        #endregion //RefreshSelectionManager

        #region Private Methods

        /// <summary>
        /// Raises a changing and changed pair, with no member, for each child control of the panel;
        /// it does nothing if the service is unavailable.
        /// </summary>
        private void DirtyAllControls()
        {
            IComponentChangeService svc = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            if (null != svc)
            {
                foreach (Control c in this.Panel.Controls)
                {
                    svc.OnComponentChanging(c, null);
                    svc.OnComponentChanged(c, null, null, null);
                }
            }
        }

        #region DrawBorder

        /// <summary>
        /// Nothing is drawn for a missing or hidden panel.
        /// </summary>
        private void DrawBorder(PaintEventArgs pe)
        {
            if (null == this.Panel || false == this.Panel.Visible)
                return;

            Graphics graphics = pe.Graphics;

            Rectangle rect = this.Panel.ClientRectangle;
            // DrawRectangle covers width plus one pixels, so for a 100x50 client area the
            // rectangle becomes 99x49 and its right and bottom edges land on the last pixel column
            // and row.
            rect.Width -= 1;
            rect.Height -= 1;

            // The pen is disposed in the finally block even if drawing throws.
            Pen pen = new System.Drawing.Pen(SystemColors.ControlDarkDark);
            try
            {
                pen.DashStyle = DashStyle.Dash;
                graphics.DrawRectangle(pen, rect);
            }
            finally
            {
                if (pen != null) pen.Dispose();
            }
        }

        #endregion // DrawBorder

        #region ResetDragStrategy

        /// <summary>
        /// Disposes and clears the strategy together with the captured toolbox control; with no
        /// active drag it does nothing.
        /// </summary>
        private void ResetDragStrategy()
        {
            if (this.dragStrategy != null)
            {
                this.dragStrategy.Dispose();
                this.dragStrategy = null;
                this.lastControlCreatedInCreateToolCore = null;
            }
        }

        #endregion // ResetDragStrategy

        #region StartDrag

        /// <summary>
        /// The drag manager is given the item before the strategy is created over it, and DragStart
        /// receives the elements with an empty offset point.
        /// </summary>
        private void StartDrag(Infragistics.Win.Layout.ILayoutItem itemBeingDragged, UIElement[] dragElements)
        {
            this.DragManager.Initialize(itemBeingDragged);

            this.dragStrategy = new Infragistics.Win.Layout.GridBagLayoutDragStrategy(this.DragManager, false );

            this.dragStrategy.DragStart(dragElements, Point.Empty);

            // After the drag starts, every layout item's constraint is synchronized with its
            // current computed position.
            this.ResolveLayoutContraints();
        }

        #endregion // StartDrag

        #region ResolveLayoutContraints

        /// <summary>
        /// Computes the current dimensions of the panel's items and copies each item's origin and
        /// span into its GridBagConstraint. For example, an item laid out at column 2, row 1 and
        /// spanning two columns gets OriginX 2, OriginY 1, SpanX 2 and SpanY 1. Items with no
        /// dimensions or no constraint are skipped.
        /// </summary>
        private void ResolveLayoutContraints()
        {

            Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection dimensions = 
                this.Panel.GridBagLayoutManagerComponent.GridBagLayoutManager.GetLayoutItemDimensions( this.Panel, null );

            foreach (ILayoutItem item in this.Panel.GridBagLayoutManagerComponent.GridBagLayoutManager.LayoutItems)
            {
                Infragistics.Win.Layout.GridBagLayoutItemDimensions dimens = dimensions[item];

                if (null != dimens)
                {
                    Infragistics.Win.Layout.GridBagConstraint constraint = null;

                    // A ControlLayoutItem supplies its Constraint if that is a GridBagConstraint;
                    // otherwise an ExternalControlLayoutItem supplies its own constraint, which is
                    // created on first read.
                    ControlLayoutItem clItem = item as ControlLayoutItem;

                    if ( clItem != null )
                        constraint = clItem.Constraint as Infragistics.Win.Layout.GridBagConstraint;

                    if ( constraint == null )
                    {
                        ExternalControlLayoutItem ecItem = item as ExternalControlLayoutItem;

                        if ( ecItem != null )
                            constraint = ecItem.GridBagConstraint;
                    }

                    if (null != constraint)
                    {
                        constraint.OriginX = dimens.OriginX;
                        constraint.OriginY = dimens.OriginY;
                        constraint.SpanX = dimens.SpanX;
                        constraint.SpanY = dimens.SpanY;
                    }

                }
            }

        }

        #endregion // ResolveLayoutContraints

        #region HookComponentChangeService

        /// <summary>
        /// Does nothing when the service is unavailable.
        /// </summary>
        private void HookComponentChangeService()
        {
            IComponentChangeService svc = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            if (null != svc)
                svc.ComponentChanged += new ComponentChangedEventHandler(changeService_ComponentChanged);
        }

        #endregion // HookComponentChangeService

        #region UnhookComponentChangeService

        private void UnhookComponentChangeService()
        {
            IComponentChangeService svc = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            if (null != svc)
                svc.ComponentChanged -= new ComponentChangedEventHandler(changeService_ComponentChanged);
        }

        #endregion // UnhookComponentChangeService

        #region changeService_ComponentChanged

        private void changeService_ComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            // If a property of the panel that affects the glyphs changes, 
            // refresh them at design time.
            //
            if (e.Component == this.Panel && null != e.Member)
            {
                // Properties that change the grid geometry invalidate the adorner window so that
                // the glyphs are repainted.
                if ( e.Member.Name == "ExpandToFitWidth" 
                    || e.Member.Name == "Padding" 
                    || e.Member.Name == "ExpandToFitHeight" )
                    this.BehaviorService.Invalidate();

                // BeginInvoke defers the refresh until the current change notification has
                // finished, running it later on the panel's thread.
                if (e.Member.Name == "Modifiers")				
                {
                    // this will ensure that the selection manager does not show stale items
                    this.Panel.BeginInvoke(
                        new MethodInvoker(this.RefreshSelectionManager));
                }
            }
        }

        #endregion // changeService_ComponentChanged
 
        #endregion // Private Methods

    }

    #region ExternalControlLayoutItem Class

    /// <summary>
    /// Presents a control that is not in the panel, or a toolbox item with no control yet (null),
    /// as an ILayoutItem for the drag strategy. Sizes and visibility come from the control, and the
    /// control's own ILayoutItem implementation is used first when it has one.
    /// </summary>
    class ExternalControlLayoutItem : Infragistics.Win.Layout.ILayoutItem
    {
        #region Constructor

        internal ExternalControlLayoutItem(Control control)
        {
            this.control = control;
        }

        #endregion // Constructor


        #region Public Methods

        Size Infragistics.Win.Layout.ILayoutItem.MinimumSize
        {
            get
            {
                Infragistics.Win.Layout.ILayoutItem layoutItem = this.control as Infragistics.Win.Layout.ILayoutItem;
                if (null != this.control)
                {
                    if (null != layoutItem)
                        return layoutItem.MinimumSize;
                    else
                        return this.control.MinimumSize;
                }

                // A toolbox item has no minimum size.
                return System.Drawing.Size.Empty;
            }
        }

        bool Infragistics.Win.Layout.ILayoutItem.IsVisible
        {
            get
            {
                // False unless the control itself implements ILayoutItem, so plain controls and
                // toolbox items report not visible.
                if (this.control is Infragistics.Win.Layout.ILayoutItem)
                    return ((Infragistics.Win.Layout.ILayoutItem)this.control).IsVisible;

                return false;
            }
        }

        System.Drawing.Size Infragistics.Win.Layout.ILayoutItem.PreferredSize
        {
            get
            {
                Infragistics.Win.Layout.ILayoutItem layoutItem = this.control as Infragistics.Win.Layout.ILayoutItem;

                // Falls back to the control's current Size, or to the shared 10x10 placeholder for
                // a toolbox item.
                if (null != this.control)
                {
                    if (null != layoutItem)
                        return layoutItem.PreferredSize;
                    else
                        return this.control.Size;
                }

                return toolBoxItemPreferedSize;
            }
        }

        #endregion // Public Methods

        #region Private Member Data

        /// <summary>
        /// Shared by every instance that has no control.
        /// </summary>
        static Size toolBoxItemPreferedSize = new Size(10, 10);

        private Control control;

        private Infragistics.Win.Layout.GridBagConstraint gridBagConstraint;

        #endregion // Private Member Data

        #region Internal Properties

        internal Control Control
        {
            get
            {
                return this.control;
            }
        }

        internal Infragistics.Win.Layout.GridBagConstraint GridBagConstraint
        {
            get
            {
                // Created on first read with Fill set to Both and kept, so ResolveLayoutContraints
                // writes into the same instance each time.
                if ( this.gridBagConstraint == null )
                {
                    this.gridBagConstraint = new Infragistics.Win.Layout.GridBagConstraint();
                    this.gridBagConstraint.Fill = FillType.Both;
                }

                return this.gridBagConstraint;
            }
        }

        internal bool IsToolBoxItem
        {
            // True exactly when the item was created without a control, as in a toolbox drag.
            get { return null == this.control; }
        }

        #endregion // Internal Properties
    }

    #endregion // ExternalControlLayoutItem Class

} // Infragistics.Win.Misc.Design
