using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// DockablePaneBase represents a pane that may be docked or undocked.
    /// </summary>
    /// <remarks>
    /// <p class="body">
    /// <see cref="T:Infragistics.Win.UltraWinDock.DockablePaneBase"/> is the abstract base class for panes which may be docked or undocked.
    /// These panes can reside within a parent pane, 
    /// which typically controls how that pane layouts its immediate children).
    /// The <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.ChildPaneStyle"/> property of the parent pane controls 
    /// the layout of child panes.
    /// </p>
    /// </remarks>
    /// <seealso cref="T:Infragistics.Win.UltraWinDock.DockAreaPane"/>
    /// <seealso cref="T:Infragistics.Win.UltraWinDock.UltraDockManager"/>
    [TypeConverterAttribute(typeof(PaneBaseConverter))]
    [Serializable]
    [ComVisible(true)]
    public abstract class DockablePaneBase : KeyedSubObjectBase, ISerializable, ICloneable, Infragistics.Win.UltraWinTabs.ITabItem, IDeserializationCallback
    {
        internal static readonly Size DefaultSize = Size.Empty;
        internal static readonly Size DefaultResolvedSize = new Size( 100, 100 );

        #region Private Variables

        // Constants
        //
        private const bool ClosedDefault = false;
        internal const int ParentIndexDefault = -1;
        private const bool MaximizedDefault = false;
        private const bool MinimizedDefault = false;

        // Serialized Fields
        //
        private UltraDockManager manager;
        private readonly Guid internalId;
        private string internalIdString = null;
        private bool closed = DockablePaneBase.ClosedDefault;
        private Guid serializedDockedParentId = Guid.Empty;
        private Guid serializedFloatingParentId = Guid.Empty;
        private DockableGroupPane parentDocked = null;
        private DockableGroupPane parentFloating = null;
        private int floatingParentIndex = DockablePaneBase.ParentIndexDefault;
        private int dockedParentIndex = DockablePaneBase.ParentIndexDefault;
        private bool maximized = DockablePaneBase.MaximizedDefault;
        private bool minimized = DockablePaneBase.MinimizedDefault;
        private string toolTipTab = null;
        private string toolTipCaption = string.Empty;
        private string text = string.Empty;
        private string textTab = null;
        private Size minimumSize = DockablePaneBase.DefaultSize;
        private Size maximumSize = DockablePaneBase.DefaultSize;
        private Size dockedSize = Size.Empty;
        private Size floatingSize = Size.Empty;
        private PaneSettings settings = null;
        private PaneSettingsResolved settingsResolved = null;
        private StylePropertyCache propertyCache = new StylePropertyCache( StyleUtils.PaneCachePropertyCount );
        private Size contentsAreaSize = Size.Empty;
        private Size size = DockablePaneBase.DefaultSize;
        private Size displaySize = DockablePaneBase.DefaultSize;

        // Non-serialized Fields
        //
        private PaneMetrics metrics;
        private bool initialized;
        private bool automaticallyGenerated;
        private bool isBeingRepositioned;
        private bool suspendPaneLayout;
        private bool shouldUpdateSizeField;
        private bool isInView;
        private bool isPromotingToParentGroup;
		private bool synchronizingPaneSize;
		private object tabItemTagValue;
        
        #endregion Private Variables		

        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="T:Infragistics.Win.UltraWinDock.DockablePaneBase"/> with the specified ids and parent indexes.
        /// </summary>
        /// <param name="internalId">The id of the pane. If empty, a new id is generated.</param>
        /// <param name="floatingParentId">The id of the floating parent group.</param>
        /// <param name="floatingIndex">The index within the floating parent group.</param>
        /// <param name="dockedParentId">The id of the docked parent group.</param>
        /// <param name="dockedIndex">The index within the docked parent group.</param>
        protected DockablePaneBase( Guid internalId, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex )
        {
            // An empty id is replaced with a fresh one, so every pane always has a non-empty
            // InternalId that parent lookups can key on.
            if ( internalId == Guid.Empty )
                this.internalId = Guid.NewGuid();
            else
                this.internalId = internalId;

            this.serializedFloatingParentId = floatingParentId;
            this.serializedDockedParentId = dockedParentId;
            this.floatingParentIndex = floatingIndex;
            this.dockedParentIndex = dockedIndex;
        }

        /// <summary>
        /// Initializes a new <see cref="T:Infragistics.Win.UltraWinDock.DockablePaneBase"/>
        /// </summary>
        /// <remarks>
        /// <p class="body">Initializes a new instance of the <see cref="T:Infragistics.Win.UltraWinDock.DockablePaneBase"/> class.</p>
        /// </remarks>
        protected DockablePaneBase( ) : this( (string)null ) { }

        /// <summary>
        /// Initializes a new <see cref="T:Infragistics.Win.UltraWinDock.DockablePaneBase"/> with a specified key.
        /// </summary>
        /// <param name="key">The key of the pane.</param>
        /// <remarks>
        /// <p class="body">Initializes a new instance of the <see cref="T:Infragistics.Win.UltraWinDock.DockablePaneBase"/> class specified with a <paramref name="key"/>.</p>
        /// </remarks>
        protected DockablePaneBase(string key) : base(key)
        {
            this.internalId = Guid.NewGuid();
        }

        /// <summary>
        /// Initializes a new <see cref="T:Infragistics.Win.UltraWinDock.DockablePaneBase"/> with a specified key and text.
        /// </summary>
        /// <param name="key">The key of the pane.</param>
        /// <param name="text">The initial text of the pane.</param>
        /// <remarks>
        /// <p class="body">Initializes a new instance of the <see cref="T:Infragistics.Win.UltraWinDock.DockablePaneBase"/> class specified with a <paramref name="key"/> and <paramref name="text"/>.</p>
        /// </remarks>
        protected DockablePaneBase(string key, string text)
            : this(key)
        {
            this.text = text;
        }

        /// <summary>
        /// Initializes a new <see cref="T:Infragistics.Win.UltraWinDock.DockablePaneBase"/> from serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo containing the serialized pane.</param>
        /// <param name="context">The Source for this deserialization.</param>
        /// <remarks>
        /// <p class="body">Initializes a new instance of the <see cref="T:Infragistics.Win.UltraWinDock.DockablePaneBase"/> class specified with serialized data.</p>
        /// <p class="body">This constructor supplied so a pane can be serialized.</p>
        /// </remarks>
        protected DockablePaneBase(SerializationInfo info, StreamingContext context)
        {
            // Entries are matched by name, so unknown names are skipped and missing ones keep
            // their field defaults. An "Id" entry replaces the generated id; if it is missing, the
            // id stays Guid.Empty.
            foreach ( SerializationEntry entry in info )
            {
                switch ( entry.Name )
                {
                    case TagSerializationName:
                        DeserializeTag(entry);
                        break;

                    case "Closed":
                        this.closed = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.closed );
                        break;

                    case "Settings":
                        this.settings = (PaneSettings)Utils.DeserializeProperty( entry, typeof(PaneSettings), this.settings );
                        break;

                    case "Maximized":
                        this.maximized = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.maximized );
                        break;

                    case "Minimized":
                        this.minimized = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.minimized );
                        break;

                    case "MaximumSize":
                        this.maximumSize = (Size)Utils.DeserializeProperty( entry, typeof(Size), this.maximumSize );
                        break;

                    case "MinimumSize":
                        this.minimumSize = (Size)Utils.DeserializeProperty( entry, typeof(Size), this.minimumSize );
                        break;

                    case "Text":
                        this.text = (string)Utils.DeserializeProperty( entry, typeof(string), this.text );
                        break;

                    case "TextTab":
                        this.textTab = (string)Utils.DeserializeProperty( entry, typeof(string), this.textTab );
                        break;

                    case "ToolTipCaption":
                        this.toolTipCaption = (string)Utils.DeserializeProperty( entry, typeof(string), this.toolTipCaption );
                        break;

                    case "ToolTipTab":
                        this.toolTipTab = (string)Utils.DeserializeProperty( entry, typeof(string), this.toolTipTab );
                        break;

                    case "Id":
                        // The readonly id can be assigned here because this is still the
                        // constructor.
                        this.internalId = (Guid)Utils.DeserializeProperty( entry, typeof(Guid), this.internalId );
                        break;

                    case "FloatingParentId":
                        this.serializedFloatingParentId = (Guid)Utils.DeserializeProperty( entry, typeof(Guid), this.serializedFloatingParentId );
                        break;

                    case "DockedParentId":
                        this.serializedDockedParentId = (Guid)Utils.DeserializeProperty( entry, typeof(Guid), this.serializedDockedParentId );
                        break;

                    case "Size":
                        this.size = (Size)Utils.DeserializeProperty( entry, typeof(Size), this.size );
                        break;

                    case "FloatingSize":
                        this.floatingSize = (Size)Utils.DeserializeProperty( entry, typeof(Size), this.floatingSize );
                        break;

                    case "DockedSize":
                        this.dockedSize = (Size)Utils.DeserializeProperty( entry, typeof(Size), this.dockedSize );
                        break;

                    case "Key":
                        this.Key = (String)Utils.DeserializeProperty( entry, typeof(String), this.Key );
                        break;
                }
            }
        }

        #endregion Constructors

        #region Properties (Public)

        #region Public Core

        /// <summary>
        /// Returns true if the pane is in view.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.IsActive"/> property can be used to determine if the pane is currently in view.
        /// The <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.IsVisible"/> property can be used to determine if the pane is considered visible by been un-closed.
        /// </p>
        /// </remarks>
        [Browsable( false )]
        public abstract bool IsActive { get; }

        /// <summary>
        /// Returns true if the pane is considered visible by been un-closed.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.IsActive"/> property can be used to determine if the pane is currently in view.
        /// The <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.IsVisible"/> property can be used to determine if the pane is considered visible by been un-closed.
        /// </p>
        /// <p class="body">If the pane or an ancestor pane has a true <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.Closed"/> value, then the pane will not be visible.</p>
        /// <p class="body">If the pane is unpinned on a side of the DockManager, it may be visible even if it is not in view for the location it is unpinned on.</p>
        /// </remarks>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public abstract bool IsVisible { get; }

        /// <summary>
        /// Displays this pane.
        /// </summary>
		/// <returns>True if the pane was successfully activated; otherwise false.</returns>
		/// <remarks>
		/// <p class="body">
		/// <see cref="M:Infragistics.Win.UltraWinDock.DockablePaneBase.Activate"/> displays this pane. All parents of the pane will also be made visible.
		/// </p>
		/// </remarks>
		public abstract bool Activate();

        /// <summary>
        /// Creates a new instance of the concrete class that derives from DockablePaneBase.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="M:Infragistics.Win.UltraWinDock.DockablePaneBase.CreateNewPane"/> allows for derivations from <see cref="T:Infragistics.Win.UltraWinDock.DockablePaneBase"/> so long as the <see cref="M:Infragistics.Win.UltraWinDock.DockablePaneBase.CreateNewPane"/> is properly overridden.
        /// </p>
        /// </remarks>
        protected internal abstract DockablePaneBase CreateNewPane();

        /// <summary>
        /// Instructs the pane to internally hide its controls.
        /// </summary>
        protected internal abstract void HideControls();

        /// <summary>
        /// Returns the control that holds this dock-able pane.
        /// </summary>
        protected internal abstract DockControlBase ContainingControl { get; }

        /// <summary>
        /// Whether this dock-able pane can be a parent to the dock-able pane provided.
        /// </summary>
        /// <param name="pane">The dock-able pane to test for parenting.</param>
        /// <remarks>
        /// <p class="body">The <see cref="M:Infragistics.Win.UltraWinDock.DockablePaneBase.CanParent"/> method control which dock-able panes
        /// this dock-able pane can parent that can be docked within the running application.</p>
        /// </remarks>
        protected internal abstract bool CanParent( DockablePaneBase pane );

        /// <summary>Gets an object representing the manager that contains this pane.</summary>
        /// <remarks>
        /// <p class="body">Gets an object representing the <see cref="T:Infragistics.Win.UltraWinDock.UltraDockManager"/> that contains this pane.</p>
        /// </remarks>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public UltraDockManager Manager
        {
            get
            {
                return this.manager;
            }
        }

        /// <summary>
        /// Gets or sets the closed state of the pane.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.Closed"/> property can be used to determine if the pane is not visible because it has
        /// been explicitly closed (this pane or an ancestor pane). You can also use the 
        /// <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.IsVisible"/> property which returns true when neither this pane or any ancestor pane
        /// is closed. The <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.IsActive"/> property can
        /// be used to determine if the pane is currently in view.
        /// </p>
        /// </remarks>
        [DefaultValue( DockablePaneBase.ClosedDefault )]
        [Infragistics.Shared.LocalizedDescription( "LD_DockablePaneBase_P_Closed" )]
        [Infragistics.Shared.LocalizedCategory( "LC_Appearance" )]
        [RefreshProperties( RefreshProperties.Repaint )]
        public virtual bool Closed
        {
            get
            {
                return this.closed;
            }
            set
            {
                // Setting the same value does nothing and raises no events.
                if ( this.closed == value )
                    return;

				UltraDockManager mgr = this.Manager;
				try
				{
					// Is-in-view change events are held until the whole close or show has been
					// applied, and they are resumed in the finally block even if a handler throws.
					if ( null != mgr )
						mgr.SuspendIsInViewEvents( );

					// Controls are hidden before the closed flag is set, so while they are being
					// hidden the pane still reads as open.
					if ( value )
					{
						// Hide the controls if the pane is being closed.
						// 
						this.HideControls( );						
					}

					// The flag must be set before UpdateControlPaneVisibility and OnPaneClosed
					// run, because they read the new state.
					this.closed = value;
					
					// Show the controls 
					// 
					if ( ! value && null != mgr )
						mgr.UpdateControlPaneVisibility( this );					

					// Fire the event to notify the manager that this pane has been closed.
					// 
					if ( null != mgr )
						mgr.OnPaneClosed( this );

                    // Verify the is in view state.
                    // 
					if ( this.closed )
						this.SetIsInView( false );
					else
					{
						// On reopening, in-view state is recomputed for the whole dock area,
						// because the pane's visibility affects its siblings; a pane with no dock
						// area checks only itself.
						DockAreaPane dockArea = this.DockAreaPane;
						if ( null != dockArea )
							dockArea.VerifyIsInViewState( true );
						else
							this.VerifyIsInViewState();
					}
				}
				finally
				{
					if ( null != mgr )
						mgr.ResumeIsInViewEvents( false );
				}

                // The property change is raised only after the in-view events have been resumed.
                this.PropertyChanged( PropertyIds.Closed );
            }
        }

        /// <summary>
        /// PaneSettings that can be used to set appearance and behavior for this pane and its descendants.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        [Infragistics.Shared.LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_DockablePaneBase_P_Settings")]
        public PaneSettings Settings
        {
            get
            {
                if ( this.settings == null )
                {
                    // Settings are created lazily. Reading this property on its own makes
                    // HasSettings true, but ShouldSerializeSettings stays false until a value is
                    // changed.
                    this.settings = new PaneSettings();
                    if ( this.Manager != null )
                        this.settings.InitControl( this.Manager );

                    // This hookup is made only when the settings are first created; settings
                    // restored by deserialization are hooked up in OnDeserializationCallback.
                    this.settings.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                return this.settings;
            }
        }

		/// <summary>
		/// Returns true if Settings property has been set.
		/// </summary>
		/// <seealso cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.Settings"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasSettings
		{
			get
			{
				return null != this.settings;
			}
		}

		/// <summary>
		/// Returns true if any of the properties in the <see cref="T:Infragistics.Win.UltraWinDock.PaneSettings"/> need to be serialized.
		/// </summary>
		protected bool ShouldSerializeSettings( )
		{
			if ( null != this.settings )
				return this.settings.ShouldSerialize( );

			return false;
		}

		/// <summary>
		/// Resets all the properties exposed by this object to their default values.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <see cref="M:Infragistics.Win.UltraWinDock.DockablePaneBase.ResetSettings"/> method can be used to<br/>
		/// restore all the properties on this object to their default values.
		/// </p> 
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSettings( )
		{
			if ( null != this.settings )
				this.settings.Reset( );
		}		

        /// <summary>
        /// A read-only object containing all the values of the settings that apply to this pane.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public PaneSettingsResolved SettingsResolved
        {
            get
            {
                if ( this.settingsResolved == null )
                    this.settingsResolved = new PaneSettingsResolved(this);

                return this.settingsResolved;
            }
        }

        /// <summary>
        /// The dock area pane that contains this pane.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public DockAreaPane DockAreaPane
        {
            get
            {
                if (this is DockAreaPane)
                    return (DockAreaPane) this;

                return Parent == null ? null : Parent.DockAreaPane;
            }
        }

        /// <summary>
        /// The position or index of this pane within its parent's collection of child panes.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public int Index
        {
            get
            {
                DockableGroupPane parent = Parent;
                // When the pane is not in its parent's collection, -1 (ParentIndexDefault) is
                // returned.
                return parent != null && parent.Panes.Contains(this) ? 
					parent.Panes.IndexOf( this ) : (int) DockablePaneBase.ParentIndexDefault;
            }
        }

        /// <summary>
        /// The current parent <see cref="T:Infragistics.Win.UltraWinDock.DockableGroupPane"/>.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public DockableGroupPane Parent
        {
            get
            {
                // The parent is found through the owning collection, so a pane held in any other
                // collection type reports no parent.
                DockablePanesCollection panes = this.PrimaryCollection as DockablePanesCollection;
                return panes != null ? panes.Group : null;
            }
        }

        /// <summary>
        /// The element associated with the pane, if created.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public PaneUIElement Element
        {
            get
            {
                return this.Manager == null ? null : this.Manager.GetPaneUIElement(this, false);
            }
        }

        /// <summary>
        /// Gets or sets whether the pane is selected and active in its parent docked or floating group.
        /// </summary>
        /// <remarks>
        /// <p>Note: <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.IsSelectedTab"/> returns false for unpinned panes. You will need to activate the pane
        /// if you wish to set the SelectedTab/IsSelectedTab properties.</p>
        /// </remarks>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool IsSelectedTab
        {
            get
            {
                return Parent != null && Parent.SelectedTabPane == this;
            }

            set
            {
                // Setting this on an unpinned pane is ignored, so the getter can still return
                // false afterward.
                if ( this.IsUnpinned )
                    return;

                DockableGroupPane group = this.Parent;
                if ( group == null )
                    throw new NotSupportedException( SR.GetString("LE_V2_Exception_8") );

                // Clearing the selection of the selected pane moves it to the first visible pane,
                // or to the next visible one when this pane is itself first. Clearing it on a pane
                // that is not selected does nothing.
                if ( value )
                    group.SelectedTabPane = this;
                else if ( this != group.SelectedTabPane )
                    return;

                else if ( this != group.FirstVisiblePane )
                    group.SelectedTabPane = group.FirstVisiblePane;

                else
                    group.SelectedTabPane = group.GetNextVisiblePane( this );
            }
        }

        /// <summary>
        /// Sets the minimum resizable size of this pane.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.MinimumSize"/> property can be used to set the
        /// minimum size of a pane. A resize operation will not make the pane smaller than the
        /// <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.MinimumSize"/> value.
        /// </p>
        /// <p class="body">
        /// A dock-able pane starts with an empty <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.MinimumSize"/>.
        /// </p>
        /// </remarks>
        [Infragistics.Shared.LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_DockablePaneBase_P_MinimumSize")]
        public Size MinimumSize
        {
            get
            {
                return this.minimumSize;
            }
            set
            {
                if ( this.minimumSize == value )
                    return;
                // With DefaultSize at 0x0, negative dimensions are rejected and 0 is the smallest
                // value allowed.
                if ( value.Width < DockablePaneBase.DefaultSize.Width || value.Height < DockablePaneBase.DefaultSize.Height )
                    throw new ArgumentOutOfRangeException( string.Format( SR.GetString("LE_V2_Exception_9"), DockablePaneBase.DefaultSize ) );

                this.minimumSize = value;
                this.PropertyChanged( PropertyIds.MinimumSize );
            }
        }

        /// <summary>
        /// Returns true if the <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.MinimumSize"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeMinimumSize( )
        {
            return this.minimumSize != DockablePaneBase.DefaultSize;
        }

        /// <summary>
        /// Resets the minimum resizable size of the pane to its default value.
        /// </summary>
        /// <seealso cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.MinimumSize"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetMinimumSize( )
        {
            this.MinimumSize = DockablePaneBase.DefaultSize;
        }

        /// <summary>
        /// Sets the maximum resizable size of this pane.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.MaximumSize"/> property can be used to set the
        /// maximum size of a pane. A resize operation will not make the pane larger than the
        /// <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.MaximumSize"/> value.
        /// </p>
        /// <p class="body">
        /// A dock-able pane will always start with a <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.MaximumSize"/> of
        /// 0 pixels by 0 pixels which will allow it to grow without limit.
        /// </p>
        /// </remarks>
        [Infragistics.Shared.LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_DockablePaneBase_P_MaximumSize")]
        public Size MaximumSize
        {
            get
            {
                return this.maximumSize;
            }
            set
            {
                if ( this.maximumSize == value )
                    return;
                if ( value.Width < DockablePaneBase.DefaultSize.Width || value.Height < DockablePaneBase.DefaultSize.Height )
                    throw new ArgumentOutOfRangeException( string.Format( SR.GetString("LE_V2_Exception_10"), DockablePaneBase.DefaultSize ) );
                
                this.maximumSize = value;
                this.PropertyChanged( PropertyIds.MaximumSize );
            }
        }

        /// <summary>
        /// Returns true if the <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.MaximumSize"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeMaximumSize( )
        {
            return this.maximumSize != DockablePaneBase.DefaultSize;
        }

        /// <summary>
        /// Resets the maximum resizable size of the pane to its default value.
        /// </summary>
        /// <seealso cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.MaximumSize"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetMaximumSize()
        {
            this.MaximumSize = DockablePaneBase.DefaultSize;
        }

        /// <summary>
        /// Returns the minimum size of the pane where that size is resolved using various caption height and sliding group height restrictions.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public virtual Size MinimumSizeResolved
        {
            get
            {
                Size minimumSizeResolved = this.ActualMinimumSize;
				
                // The caption or sliding-group size raises the minimum only when ShowCaption
                // resolves to True.
                if ( this.SettingsResolved.ShowCaption != DefaultableBoolean.True )
                    return minimumSizeResolved;

                // A sliding-group button or caption sets the minimum only along its own thickness:
                // width when it is vertical, height when it is horizontal.
                if ( this.PaneStyle == ChildPaneStyle.SlidingGroup )
                {
                    Size size = this.Metrics.SlidingGroupSize;
                    
                    if ( this.HasVerticalSlidingGroupButton )
                    {
                        if ( minimumSizeResolved.Width < size.Width )
                            minimumSizeResolved.Width = size.Width;
                    }
                    else
                    {
                        if ( minimumSizeResolved.Height < size.Height )
                            minimumSizeResolved.Height = size.Height;
                    }
                }
                else
                {
                    Size size = this.Metrics.CaptionSize;
                    if ( this.HasVerticalCaption )
                    {
                        if ( minimumSizeResolved.Width < size.Width )
                            minimumSizeResolved.Width = size.Width;
                    }
                    else
                    {
                        if ( minimumSizeResolved.Height < size.Height )
                            minimumSizeResolved.Height = size.Height;                        
                    }

                }

                return minimumSizeResolved;
            }
        }

        /// <summary>
        /// Returns the maximum size of the pane.
        /// </summary>
        /// <remarks>
        /// <p>Gets a value indicating the maximum size of the control pane.   This  property is read-only.</p>
        /// </remarks>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public virtual Size MaximumSizeResolved
        {
            get
            {
                return this.ActualMaximumSize;
            }
        }

        /// <summary>
        /// Returns the minimum size of the area where the child control is shown.
        /// </summary>
        /// <remarks>
        /// <p>Gets a value indicating the <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.ActualMinimumSize"/> of the control pane.   This property is read-only.</p>
        /// <p class="note"><b>Note: </b> The <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.MinimumSizeResolved"/>
        /// property additionally takes the caption and sliding group sizes into account.</p>
        /// </remarks>
        protected internal virtual Size ActualMinimumSize
        {
            get
            {
                return this.MinimumSize;
            }
        }

        /// <summary>
        /// Returns the maximum size of the area where the child control is shown.
        /// </summary>
        /// <remarks>
        /// <p>Gets a value indicating the <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.ActualMaximumSize"/> of the control pane.   This property is read-only.</p>
        /// </remarks>
        protected internal virtual Size ActualMaximumSize
        {
            get
            {
                return this.MaximumSize;
            }
        }

        /// <summary>
        /// The text tied to this pane.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.Text"/> is used in many places in the <see cref="T:Infragistics.Win.UltraWinDock.UltraDockManager"/>.
        /// The value is retrieved and displayed in the caption of the pane, in the tab of the pane (see <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.TextTab"/> for the
        /// exception) and in the window menu of the child control (see <see cref="P:Infragistics.Win.UltraWinDock.DockableControlPane.WindowMenuText"/> to
        /// override the value for just the window menu).
        /// </p>
        /// </remarks>
        [Infragistics.Shared.LocalizedCategory("LC_Appearance")]
        [Localizable( true )]
        [DefaultValue("")]
        [LocalizedDescription("LD_DockablePaneBase_P_Text")]
        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                if ( this.text == value )
                    return;

                this.text = value;

                if ( this.Manager != null )
                {
                    TabManagerBase tabInfo = this.Manager.GetOwningTabInfo( this );
                    if ( tabInfo != null )
                        tabInfo.DirtyTabItem( this, true, true, false );
                }

                this.PropertyChanged( PropertyIds.Text );
            }
        }

        /// <summary>
        /// The text that should appear on the tab; ignores null strings.
        /// </summary>
        /// <remarks>
        /// <p>Gets or sets a value indicating the <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.TextTab"/> of the control pane.</p>
        /// <p>This value determines text about the "<b>Tab</b>" of the control pane. When it is null, the
        /// <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.Text"/> is used instead.</p>
        /// </remarks>
        [Infragistics.Shared.LocalizedCategory("LC_Appearance")]
        [Localizable( true )]
        [DefaultValue( (string)null )]
        [LocalizedDescription("LD_DockablePaneBase_P_TextTab")]
        public string TextTab
        {
            get
            {
                return this.textTab;
            }
            set
            {
                if ( this.textTab == value )
                    return;

                this.textTab = value;

                if ( this.Manager != null )
                {
                    TabManagerBase tabInfo = this.Manager.GetOwningTabInfo( this );
                    if ( tabInfo != null )
                        tabInfo.DirtyTabItem( this, true, true, false );
                }

                this.PropertyChanged( PropertyIds.TextTab );
            }
        }

        /// <summary>
        /// The <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.TextTab"/> or <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.Text"/> depending on which is set.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public string TextTabResolved
        {
            get
            {
                // Only null falls back to Text; an empty TextTab is shown as empty.
                return this.TextTab == null ? this.Text : this.TextTab;
            }
        }

        /// <summary>
        /// The tooltip that should appear when the user hovers over a tab belonging to this pane and the
        /// text would be clipped; ignored if null; by default, ToolTipCaption is used.
        /// </summary>
        /// <remarks>
        /// <p>Gets or sets the <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.ToolTipTab"/> of the control pane.</p>
        /// </remarks>
        [Infragistics.Shared.LocalizedCategory("LC_Appearance")]
        [Localizable( true )]
        [DefaultValue( (string)null )]
        [LocalizedDescription("LD_DockablePaneBase_P_ToolTipTab")]
        public string ToolTipTab
        {
            get
            {
                return this.toolTipTab;
            }
            set
            {
                if ( this.toolTipTab == value )
                    return;

                this.toolTipTab = value;
                this.PropertyChanged( PropertyIds.ToolTipTab );
            }
        }

        /// <summary>
        /// The text to be retrieved and displayed when a caption is rendered and <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.Text"/> is empty.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// If the <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.Text"/> is an empty string ("") and the pane shows a caption when this 
        /// property has a value, the value gets used.
        /// </p>
        /// </remarks>
        [DefaultValue( "" )]
        [Infragistics.Shared.LocalizedCategory( "LC_Appearance" )]
        [LocalizedDescription( "LD_DockablePaneBase_P_ToolTipCaption" )]
        [Localizable( true )]
        public string ToolTipCaption
        {
            get
            {
                return this.toolTipCaption;
            }
            set
            {
                if ( this.toolTipCaption == value )
                    return;

                this.toolTipCaption = value;
                this.PropertyChanged( PropertyIds.ToolTipCaption );
            }
        }

        /// <summary>
        /// Gets an object indicating whether this pane is docked or floating.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.DockedState"/> property can be used to determine whether the pane is docked
        /// to the <see cref="T:Infragistics.Win.UltraWinDock.UltraDockManager"/> or floating where it can be docked or<br/>
        /// hidden by the user or program.
        /// </p>
        /// </remarks>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public DockedState DockedState
        {
            get
            {
                DockAreaPane dap = this.DockAreaPane;
                // Panes outside any dock area have no docked state, and reading this property
                // throws for them.
                if ( dap == null )
                    throw new NotSupportedException( SR.GetString("LE_V2_Exception_11") );

                return dap.DockedLocation == DockedLocation.DockedFloating ?
                    DockedState.Floating : DockedState.Docked;
            }
        }

        /// <summary>
        /// The maximized state of the pane.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.Maximized"/> property can be used to determine if this pane is in the maximized
        /// state or if the maximized state should take immediately take effect. When a pane is in
        /// the maximized state it will try and allow other members of the parent <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.ParentDocked"/> to
        /// minimize themselves so this pane can be maximized as much as possible.
        /// </p>
        /// <seealso cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.Minimized"/>
        /// </remarks>
        [Infragistics.Shared.LocalizedCategory("LC_Appearance")]
        [DefaultValue( DockablePaneBase.MaximizedDefault )]
        [LocalizedDescription("LD_DockablePaneBase_P_Maximized")]
        public bool Maximized
        {
            get
            {
                return this.maximized;
            }
            set
            {
                if ( this.maximized == value )
                    return;

                this.maximized = value;
                
                // Maximizing clears the minimized state. The reverse is not done, so a pane can be
                // both Minimized and Maximized; ProcessButtonClickImpl handles that case.
                if ( value && this.minimized )
                    this.minimized = false;

                if ( this.Parent != null )
                    this.Parent.VerifyIsInViewState( true );

                this.PropertyChanged( PropertyIds.Maximized );
            }
        }

        /// <summary>
        /// Determines whether the pane should be displayed maximized. 
        /// </summary>
        /// <remarks>
        /// <p>Split panes are never resolved as maximized, and a pane that is resolved as minimized
        /// is not resolved as maximized. Otherwise the <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.Maximized"/> value is used.
        /// </p>
        /// </remarks>
        /// <seealso cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.MaximizedResolved"/>
        /// <seealso cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.Minimized"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public bool MaximizedResolved
        {
            get
            {
                switch ( this.PaneStyle )
                {
                    case ChildPaneStyle.HorizontalSplit:
                    case ChildPaneStyle.VerticalSplit:
                        return false;

                    default:
                        // A pane resolved as minimized never resolves as maximized, even when both
                        // flags are set.
                        return this.MinimizedResolved ? false : this.Maximized;
                }
            }
        }

        /// <summary>
        /// The minimized state of the pane.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.Minimized"/> property can be used to determine if this pane is in the minimized
        /// state or if the minimized state should take immediately take effect. When a pane is in
        /// the minimized state its smallest size will be set to be the size of its caption.
        /// </p>
        /// <seealso cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.Maximized"/>
        /// </remarks>
        [Infragistics.Shared.LocalizedCategory("LC_Appearance")]
        [DefaultValue( DockablePaneBase.MinimizedDefault )]
        [LocalizedDescription("LD_DockablePaneBase_P_Minimized")]
        public bool Minimized
        {
            get
            {
                return this.minimized;
            }
            set
            {
                if ( this.minimized == value )
                    return;

                this.minimized = value;

                if ( this.Parent != null )
                    this.Parent.VerifyIsInViewState( true );

                this.PropertyChanged( PropertyIds.Minimized );
            }
        }

        /// <summary>
        /// Determines whether the pane should be displayed minimized. 
        /// </summary>
        /// <remarks>
        /// <p>Split panes are never resolved as minimized. Otherwise the parent group decides whether
        /// the pane is minimized; without a parent the <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.Minimized"/> value is used.
        /// </p>
        /// </remarks>
        /// <seealso cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.MinimizedResolved"/>
        /// <seealso cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.Maximized"/>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public bool MinimizedResolved
        {
            get
            {
                switch ( this.PaneStyle )
                {
                    case ChildPaneStyle.HorizontalSplit:
                    case ChildPaneStyle.VerticalSplit:
                        return false;

                    default:
                        DockableGroupPane group = this.Parent;
                        // The parent group decides whether the pane is minimized; the pane's own
                        // flag is used only when it has no parent.
                        return null != group ? group.IsPaneMinimized( this ) : this.Minimized;
                }
            }
        }

        /// <summary>
        /// The level or nesting of this pane.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.NestDepth"/> property can be used to determine how deeply nested this pane
        /// is in the parent/child hierarchy. A pane which had no parents would return zero (0)
        /// from this property, a pane with one parent would return one (1), and so forth.
        /// </p>
        /// </remarks>
        [Browsable( false )]
        public int NestDepth
        {
            get
            {
                return this.Parent == null ? 0 : this.Parent.NestDepth + 1;
            }
        }

        /// <summary>
        /// Returns the current size of the pane.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public Size ActualSize
        {
            get
            {
                UIElement elem = this.Element;
                return elem != null ? elem.Rect.Size : Size.Empty;
            }
        }

        /// <summary>
        /// The <see cref="T:Infragistics.Win.UltraWinDock.DockableGroupPane"/> parent in which the docked state of this pane will be maintained.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="T:Infragistics.Win.UltraWinDock.DockableGroupPane"/> returned may be of the <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.ChildPaneStyle"/>
        /// value of <b>HorizontalSplit</b>, <b>VerticalSplit</b>, or <b>TabGroup</b>.
        /// </p>
        /// </remarks>
        [Browsable( false )]
        public DockableGroupPane ParentDocked
        {
            get
            {
                // The parent is resolved by id only on first use after deserialization and then
                // cached. This needs Manager to be set, or it throws a NullReferenceException
                // whenever a stored id exists.
                if ( this.parentDocked == null && this.ParentDockedId != Guid.Empty )
                    this.parentDocked = this.Manager.PaneFromId( this.ParentDockedId ) as DockableGroupPane;

                return this.parentDocked;
            }
        }

        /// <summary>
        /// The <see cref="T:Infragistics.Win.UltraWinDock.DockableGroupPane"/> parent in which the floating state of this pane will be maintained.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="T:Infragistics.Win.UltraWinDock.DockableGroupPane"/> returned may be of the <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.ChildPaneStyle"/>
        /// value of <b>HorizontalSplit</b>, <b>VerticalSplit</b>, or <b>TabGroup</b>.
        /// </p>
        /// </remarks>
        [Browsable( false )]
        public DockableGroupPane ParentFloating
        {
            get
            {
                if ( this.parentFloating == null && this.ParentFloatingId != Guid.Empty )
                    this.parentFloating = this.Manager.PaneFromId( this.ParentFloatingId ) as DockableGroupPane;

                return this.parentFloating;
            }
        }
        
        #endregion Public Core

        #endregion Properties (Public)

        #region Properties (Internal)

        protected internal Guid InternalId 
        {
            get
            {
                return this.internalId;
            }
        }

        internal string InternalIdString
        {
			get
			{
				if ( this.internalIdString == null )
					this.internalIdString = this.internalId.ToString();

				return this.internalIdString;
			}
		}

        internal int ParentDockedIndex
        {
            get
            {
                return this.dockedParentIndex;
            }
        }

        internal int ParentFloatingIndex
        {
            get
            {
                return this.floatingParentIndex;
            }
        }

        internal Guid ParentDockedId
        {
            get
            {
                // The live parent's id takes precedence; the serialized id is used only until the
                // parent object has been resolved.
                return this.parentDocked != null ? this.parentDocked.InternalId : this.serializedDockedParentId;
            }
        }

        internal Guid ParentFloatingId
        {
            get
            {
                return this.parentFloating != null ? this.parentFloating.InternalId : this.serializedFloatingParentId;
            }
        }

        internal void SetParentFloating(DockableGroupPane pane)
        {
            this.parentFloating = pane;
            // The object reference and the serialized id are kept in step, so GetObjectData writes
            // whichever parent is current, and Guid.Empty when there is none.
            if ( null == pane )
                this.serializedFloatingParentId = Guid.Empty;
            else
                this.serializedFloatingParentId = pane.InternalId;
        }

        internal void SetParentDocked(DockableGroupPane pane)
        {
            this.parentDocked = pane;
            if ( null == pane )
                this.serializedDockedParentId = Guid.Empty;
            else
                this.serializedDockedParentId = pane.InternalId;
        }

        internal bool HasParent
        {
            get
            {
                return this.Parent != null;
            }
        }

        /// <summary>
        /// Whether the pane is an unpinned pane or not.
        /// </summary>
        protected internal virtual bool IsUnpinned
        {
            get
            {
                return false;
            }
        }

        internal ChildPaneStyle PaneStyle
        {
            get
            {
                // Unpinned and MDI-child panes are laid out as vertical splits no matter what
                // their parent's style is.
                if ( this.IsUnpinned )
                    return ChildPaneStyle.VerticalSplit;

                if ( this.IsVisibleInMdiChild )
                    return ChildPaneStyle.VerticalSplit;

                return this.Parent == null ? ChildPaneStyle.HorizontalSplit : this.Parent.ChildPaneStyle;
            }		
        }

        internal Location CaptionLocation
        {
            get
            {
                GroupSettingsResolved parentGroupSettings = this.ParentGroupSettingsResolved;

                if ( parentGroupSettings == null )
                    return Location.Default;

                // The dock area at the top level uses its group's caption location directly.
                if ( this.Parent == null )
                    return parentGroupSettings.CaptionLocation;					
				
                if ( this.IsUnpinned )
                    return Location.Top;

                switch ( this.PaneStyle )
                {
                    case ChildPaneStyle.HorizontalSplit:
                        // Minimized panes in a split keep the caption on the edge that stays
                        // visible: top in a horizontal split, left in a vertical one.
                        if ( this.MinimizedResolved )
                            return Location.Top;

                        break;
				
                    case ChildPaneStyle.VerticalSplit:
                        if ( this.MinimizedResolved )
                            return Location.Left;
						
                        break;
                }

				return parentGroupSettings.CaptionLocation;				
            }
        }

        protected internal virtual GroupSettingsResolved ParentGroupSettingsResolved
        {
            get
            {
                return this.Parent != null ? this.Parent.GroupSettingsResolved : null;
            }
        }

        /// <summary>
        /// An object that is used to obtain size information for this pane.
        /// </summary>
        protected internal virtual PaneMetrics Metrics
        {
            get
            {
                if ( null == this.metrics )
                    this.metrics = new PaneMetrics( this );

                return this.metrics;
            }
        }

        internal bool HasVerticalCaption
        {
            get
            {
                Location captionLocation;

                if ( this.SettingsResolved.ShowCaption == DefaultableBoolean.False )
                    return false;

                captionLocation = this.CaptionLocation;
                return captionLocation == Location.Left || captionLocation == Location.Right;				
            }
        }

        internal bool HasVerticalSlidingGroupButton
        {
            get
            {
                GroupSettingsResolved parentGroupSettings;
                if ( this.PaneStyle != ChildPaneStyle.SlidingGroup )
                    return false;

                parentGroupSettings = this.ParentGroupSettingsResolved;
                if ( null == parentGroupSettings )
                    return false;

                return parentGroupSettings.SlidingGroupOrientation == DefaultableOrientation.Vertical;
            }
        }

        internal Infragistics.Win.UltraWinTabs.ITabItem Tab
        {
            get
            {
                return this;
            }
        }

        internal bool IsAncestorClosed
        {
            get
            {
                for ( DockableGroupPane parent = this.Parent; parent != null; parent = parent.Parent )
                {
                    if ( parent.Closed )
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Tells whether the pane is being repositioned within group panes.
        /// </summary>
        /// <seealso cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.IsPromotingToParentGroup"/>
        internal bool IsBeingRepositioned
        {
            get
            {
                return this.isBeingRepositioned;
            }
            set
            {
                this.isBeingRepositioned = value;
            }
        }

        /// <summary>
        /// Tells whether the pane is being promoted to its parent group meaning that as
        /// a result of panes being closed inside the tab group the parents are being removed
        /// and adopted by their parents.
        /// </summary>
        internal bool IsPromotingToParentGroup
        {
            get
            {
                return this.isPromotingToParentGroup;
            }
            set
            {
                this.isPromotingToParentGroup = value;
            }
        }

        internal Size DockedSize
        {
            get
            {
                return this.dockedSize;
            }
        }

        internal Size FloatingSize
        {
            get
            {
                return this.floatingSize;
            }
            set
            {
                this.floatingSize = value;
            }
        }
        #region IsVisibleXXX
        
        internal bool IsVisibleInUnpinnedTabArea
        {
            get
            {
                // This reads true only when the unpinned pane is open.
                return this.IsUnpinned && !this.IsVisibleInMdiChild && !this.Closed;
            }
        }
        
        internal bool IsVisibleInDockArea
        {
            get
            {
				
                return !this.IsUnpinned && 
					( ! this.Closed && ! this.IsAncestorClosed ) &&
					! this.IsVisibleInMdiChild;
            }
        }

        internal bool IsVisibleInMdiChild
        {
            get
            {
                DockableControlPane pane = this as DockableControlPane;
                return pane != null && pane.IsMdiChild && ! this.Closed;
            }
        }
        #endregion // IsVisibleXXX

        internal bool ShouldUpdateSizeField
        {
            get
            {
                return this.shouldUpdateSizeField;
            }
            set
            {
                this.shouldUpdateSizeField = value;
            }
        }

        internal void SetIsInView( bool isInView )
        {
            if ( this.isInView != isInView )
            {				
                this.isInView = isInView;
                this.OnIsInViewChanged( );
            }
        }

        internal virtual void OnIsInViewChanged( )
        {
        }

        internal virtual bool CalculateIsInView( )
        {
            DockableGroupPane parentGroup;

            if ( this.closed )
                return false;

            // Closed, minimized, or manager-hidden panes are never in view; after that, a
            // maximized sibling takes precedence.
            if ( this.MinimizedResolved )
                return false;

            if ( null == this.Manager || ! this.Manager.Visible )
				return false;

            parentGroup = this.Parent;
            if ( null != parentGroup )
            {
                if ( null != parentGroup.MaximizedChild && parentGroup.MaximizedChild != this )
                    return false;

                switch ( parentGroup.ChildPaneStyle )
                {
                    case ChildPaneStyle.HorizontalSplit:
                    case ChildPaneStyle.VerticalSplit:
                        return parentGroup.IsInViewInternal;

                    case ChildPaneStyle.TabGroup:
                    case ChildPaneStyle.SlidingGroup:
                        // In a tab or sliding group, only the selected pane of a group that is in
                        // view is itself in view.
                        return parentGroup.IsInViewInternal ?
                             this == parentGroup.SelectedTabPane : false;
                }
            }

            // A pane with no parent, or with a parent of any other style, falls back to IsVisible.
            return this.IsVisible;
        }

        internal void VerifyIsInViewState( )
        {
	        this.VerifyIsInViewState( false );
        }

        internal void VerifyIsInViewState( bool recursive )
        {
            this.SetIsInView( this.CalculateIsInView( ) );

            // A recursive call checks this pane before its children, so each child reads its
            // parent's updated IsInViewInternal.
            if ( recursive && this is DockableGroupPane )
            {
                DockableGroupPane group = this as DockableGroupPane;
                for ( int i = 0, count = group.Panes.Count; i < count; i++ )
                    group.Panes[i].VerifyIsInViewState( recursive );
            }
        }

		internal bool IsInViewInternal
		{
			get
			{
				return this.isInView;
			}
		}

        /// <summary>
        /// Whether the pane has been initialized.
        /// </summary>
        [Browsable( false )]
        public bool IsInitialized
        {
            get
            {
                return this.initialized;
            }
        }

        internal void Initialized( )
        {
            this.initialized = true;
        }

        /// <summary>
        /// Resolved UIRole for the pane.
        /// </summary>
        protected internal virtual UIRole UIRole
        {
            get
            {
                return StyleUtils.GetRole( this.manager, StyleUtils.Role.DockMgrPane );
            }
        }

        /// <summary>
        /// Resolved UIRole for the pane's content area.
        /// </summary>
        protected internal virtual UIRole UIRoleContentArea
        {
            get
            {
                return StyleUtils.GetRole( this.manager, StyleUtils.Role.DockMgrPaneContent );
            }
        }

        /// <summary>
        /// Resolved UIRole for the pane's caption.
        /// </summary>
        internal UIRole UIRoleCaption
        {
            get
            {
                // Captions of floating dock areas have their own styling roles, separate from
                // those of docked captions.
                bool floatingCaption = null != this.manager && this.manager.IsFloatingDockAreaCaption( this ),
                    isVertical = this.HasVerticalCaption;
                StyleUtils.Role role =
                    ! floatingCaption
                    ? ( ! isVertical ? StyleUtils.Role.DockMgrPaneCaptionHorz : StyleUtils.Role.DockMgrPaneCaptionVert )
                    : ( ! isVertical ? StyleUtils.Role.DockMgrPaneCaptionHorzFloating : StyleUtils.Role.DockMgrPaneCaptionVertFloating );
                return StyleUtils.GetRole( this.manager, role );
            }
        }

        /// <summary>
        /// Resolved UIRole for the pane's sliding group header.
        /// </summary>
        internal UIRole UIRoleSlidingGroupHeader
        {
            get
            {
                return null == this.Parent ? 
                    StyleUtils.GetRole( this, StyleUtils.Role.SlidingGroupHeader ) :
                    this.Parent.UIRoleChildSlidingGroupHeader;
            }
        }


        internal StyleUtils.CachedProperty PropContentAreaBorder
        {
            get
            {
                if ( this is DockableControlPane )
                    return StyleUtils.CachedProperty.BorderControlPane;
                if ( this is DockAreaPane )
                    return StyleUtils.CachedProperty.BorderDockArea;
                return StyleUtils.CachedProperty.BorderGroupPane;
            }
        }

        internal StyleUtils.CachedProperty PropCaptionBorder
        {
            get
            {
				// A floating caption area uses its own borders.
				// 
                bool hasVerticalCaption = this.HasVerticalCaption,
					isFloatingCaptionArea = null != this.manager && this.manager.IsFloatingDockAreaCaption( this );
                return ! isFloatingCaptionArea 
					? ( ! hasVerticalCaption ? StyleUtils.CachedProperty.BorderCaptionHorz : StyleUtils.CachedProperty.BorderCaptionVert )
					: ( ! hasVerticalCaption ? StyleUtils.CachedProperty.BorderFloatingCaptionHorz : StyleUtils.CachedProperty.BorderFloatingCaptionVert );
            }
        }

        internal bool IsTabVertical
        {
            get
            {
                bool isVertical = false;
                if ( this.IsUnpinned )
                {
                    DockAreaPane dockArea = this.DockAreaPane;
                    if ( null != dockArea )
                    {
                        DockedLocation location = dockArea.DockedLocation;
                        isVertical = location == DockedLocation.DockedLeft || location == DockedLocation.DockedRight;
                    }
                }
                else if ( this is DockableControlPane && ( (DockableControlPane)this ).IsMdiChild )
                {
                    isVertical = false;
                }
                else
                {
                    GroupSettingsResolved groupSettingsResolved = this.ParentGroupSettingsResolved;
                    if ( null != groupSettingsResolved )
                    {
                        Location loc = this.ParentGroupSettingsResolved.TabLocation;
                        isVertical = loc == Location.Left || loc == Location.Right;
                    }
                }
                return isVertical;
            }
        }

        internal StylePropertyCache PropertyCache
        {
            get { return this.propertyCache; }
        }

        internal DockAreaPane TopLevelParent
        {
            get
            {
                DockAreaPane dockArea = this.DockAreaPane;
                DockableGroupPane parentGroup = null;
                // This climbs through nested dock areas to the outermost one. It assumes a dock
                // area exists; a pane without one throws here.
                while ( true )
                {
                    parentGroup = dockArea.Parent;
                    if ( null == parentGroup )
                        break;

                    dockArea = parentGroup.DockAreaPane;
                }

                return dockArea;
            }
        }

        #endregion Properties (Internal)

        #region Methods (Public)

        #region Public - Core

        
        /// <summary>
        /// Resets all the properties to their default value.
        /// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <see cref="M:Infragistics.Win.UltraWinDock.DockablePaneBase.Reset"/> method can be used to<br/>
		/// restore all the properties on this object to their default values.
		/// </p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public virtual void Reset( )
        {
            // Size is reset through its setter, so the layout runs before the Closed and Maximized
            // setters raise their own updates.
            this.ResetMaximumSize();
            this.ResetMinimumSize();
            this.ResetSettings();
            this.ResetTag();
            this.ResetKey();
            this.ResetSize();
            
            this.Closed = DockablePaneBase.ClosedDefault;
            this.Maximized = DockablePaneBase.MaximizedDefault;
            this.Minimized = DockablePaneBase.MinimizedDefault;
            this.Text = string.Empty;
            this.TextTab = null;
            this.ToolTipCaption = string.Empty;
            this.ToolTipTab = null;            
        }

        /// <summary>
        /// Indicates whether the object should be serialized 
        /// </summary>
		/// <remarks>
		/// Always returns true for a pane.
		/// </remarks>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public virtual bool ShouldSerialize()
        {
            return true;
        }

        /// <summary>
        /// Returns the data needed to serialize the object into a <see cref="T:SerializationInfo"/> instance.
        /// </summary>
        /// <param name="info">The SerializationInfo to be populated with data.</param>
        /// <param name="context">The Source for this serialization.</param>
        [SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if ( info == null )
                throw new ArgumentNullException( SR.GetString("LE_V2_Exception_12" ));

            if ( this.closed != DockablePaneBase.ClosedDefault )
                Utils.SerializeProperty( info, "Closed", this.closed );

            if ( this.ShouldSerializeSettings() )
                Utils.SerializeProperty( info, "Settings", this.settings );

            if ( this.maximized != DockablePaneBase.MaximizedDefault )
                Utils.SerializeProperty( info, "Maximized", this.maximized );

            if ( this.minimized != DockablePaneBase.MinimizedDefault )
                Utils.SerializeProperty( info, "Minimized", this.minimized );

            if ( this.ShouldSerializeMaximumSize() )
                Utils.SerializeProperty( info, "MaximumSize", this.maximumSize );

            if ( this.ShouldSerializeMinimumSize() )
                Utils.SerializeProperty( info, "MinimumSize", this.minimumSize );

            // string.Empty.Equals on a null value is false, so null TextTab and ToolTipTab are
            // still written as null entries.
            if ( !string.Empty.Equals(this.Text) )
                Utils.SerializeProperty( info, "Text", this.Text );
			
            if ( ! string.Empty.Equals(this.TextTab) )
                Utils.SerializeProperty( info, "TextTab", this.TextTab );

            if ( ! string.Empty.Equals(this.ToolTipCaption) )
                Utils.SerializeProperty( info, "ToolTipCaption", this.ToolTipCaption );

            if ( ! string.Empty.Equals(this.ToolTipTab) )
                Utils.SerializeProperty( info, "ToolTipTab", this.toolTipTab );

			this.SerializeTag(info);

            if ( this.ShouldSerializeSize() )
                Utils.SerializeProperty( info, "Size", this.size );

            // The id and both parent ids are always written, even when they are empty, so the
            // layout tree can be rebuilt.
            Utils.SerializeProperty( info, "Id", this.internalId );
            Utils.SerializeProperty( info, "DockedParentId", this.ParentDockedId );
            Utils.SerializeProperty( info, "FloatingParentId", this.ParentFloatingId );
            if ( ! this.FloatingSize.IsEmpty )
                Utils.SerializeProperty( info, "FloatingSize", this.FloatingSize );
            if ( ! this.DockedSize.IsEmpty )
                Utils.SerializeProperty( info, "DockedSize", this.DockedSize );

            if ( this.ShouldSerializeKey() )
                Utils.SerializeProperty(info, "Key", this.Key);
        }

        #endregion Public - Core

        #region Public - Behavior
        
        /// <summary>
        /// Closes the pane by setting the Closed property to true.
        /// </summary>
        public void Close( )
        {
            this.Close( false );
        }

        /// <summary>
        /// Closes the pane by setting the Closed property to true.
        /// </summary>
        /// <param name="closeChildPane">The pane to be closed is a child pane.</param>
        public virtual void Close(bool closeChildPane)
        {
            this.Closed = true;
        }

        /// <summary>
        /// Shows the pane by making the Closed property false.
        /// </summary>
        public virtual void Show( )
        {
            // Make sure the pane is not a hidden tab
            if ( this.IsUnpinned )
                return;

            this.Closed = false;

            // Show the parent group as well
            if (Parent != null)
                Parent.Show();
        }

        /// <summary>
        /// Toggle the pane between floating and docking.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="M:Infragistics.Win.UltraWinDock.DockablePaneBase.ToggleDockState"/> method can be called to switch a floating pane to a docked pane or
        /// it can be called to switch a docked pane to a floating pane.
        /// </p>
        /// </remarks>
        public void ToggleDockState( )
        {
            if ( this.Manager != null )
            {
                // BeforeToggleDockState can cancel the toggle before any layout is suspended.
                CancelablePaneEventArgs e = new CancelablePaneEventArgs( this );
                this.Manager.FireEvent( DockManagerEventIds.BeforeToggleDockState, e );
                if ( e.Cancel )
                    return;
            }

            UltraDockManager mgr = this.Manager;
			
			if ( null != mgr )
				mgr.SuspendLayout( );

            switch ( this.DockedState )
            {
                case DockedState.Floating:
                    //SEMI-HACK SO THAT WE MAINTAIN CORRECT SIZE EQUALS DOCKED SIZE BEFORE CALLING DOCK SO THAT THIS LOGIC ISN'T LOST
                    if ( this is DockableControlPane && ! this.DockedSize.IsEmpty )
                        this.size = this.DockedSize;

                    this.Dock( true );
                    break;

                case DockedState.Docked:
                    //SEMI-HACK SO THAT WE MAINTAIN CORRECT SIZE EQUALS FLOATING SIZE BEFORE CALLING FLOAT SO THAT THIS LOGIC ISN'T LOST
                    if ( this is DockableControlPane && ! this.FloatingSize.IsEmpty )
                        this.size = this.FloatingSize;

                    this.Float( true );
                    break;
            }

			// Layout resumes before Activate, so activation sees the pane already in its new
			// place.
			if ( null != mgr )
				mgr.ResumeLayout( );

            this.Activate();

            if ( this.Manager != null )
            {
                PaneEventArgs args = new PaneEventArgs( this );
                this.Manager.FireEvent( DockManagerEventIds.AfterToggleDockState, args );
            }
        }

        /// <summary>
        /// Toggles the pane to the docked state on a specific side.
        /// </summary>
        /// <param name="side">The location to which to dock this pane.</param>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="M:Infragistics.Win.UltraWinDock.DockablePaneBase.Dock(Infragistics.Win.UltraWinDock.DockedSide)"/> method can be called to programmatically show a floating pane.
        /// </p>
        /// </remarks>
        public DockAreaPane Dock( DockedSide side )
        {
            if ( this.Manager == null )
                throw new ArgumentNullException( SR.GetString("LE_V2_Exception_13") );

            return this.Manager.DockPane( this, false, side, this.DisplaySize );
        }

        /// <summary>
        /// Toggles the pane to its last known docked location.
        /// </summary>
        /// <param name="maintainPreviousState">Attempts to maintain the size and location as close to its previous location (maximized, minimized, etc.).</param>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="M:Infragistics.Win.UltraWinDock.DockablePaneBase.Dock"/> method can be called to programmatically show a floating pane.
        /// If the parameter <paramref name="maintainPreviousState"/> is specified to true the <see cref="T:Infragistics.Win.UltraWinDock.UltraDockManager"/>
        /// will attempt to restore all properties about the pane including: <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.Maximized"/>, 
        /// <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.Minimized"/>.
        /// </p>
        /// </remarks>
        public void Dock( bool maintainPreviousState )
        {
            if ( this.Manager == null )
                throw new ArgumentNullException( SR.GetString("LE_V2_Exception_13") );

            UltraDockManager manager = this.Manager;
            DockableControlPane activePane = manager.ActivePane;
            
            // The default side is Right when the pane is floating or has no dock area; otherwise
            // the current dock area's side is kept.
            DockedSide side = DockedSide.Right;

            if ( this.DockAreaPane != null && this.DockAreaPane.DockedState != DockedState.Floating )
            {
            	 side = DockAreaPane.DockedLocationToDockedSide( this.DockAreaPane.DockedLocation );
            } 
            
            this.Manager.DockPane( this, maintainPreviousState, side, this.DisplaySize );

            // Docking can change the active pane, so the previous one is activated again if it
            // still belongs to the manager.
            if ( activePane != null && manager.ControlPanes.Contains( activePane ) )
                activePane.Activate();
        }

        /// <summary>
        /// Toggles the pane to the floating state.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="M:Infragistics.Win.UltraWinDock.DockablePaneBase.Float"/> method can be called to programmatically show a docked pane.
        /// </p>
        /// </remarks>        
        public void Float( )
        {
            Float(false);
        }

        /// <summary>
        /// Toggles the pane to the floating state.
        /// </summary>
        /// <param name="maintainPreviousState">Attempts to maintain the size and location as close to its previous location (maximized, minimized, etc.).</param>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="M:Infragistics.Win.UltraWinDock.DockablePaneBase.Float(System.Boolean)"/> method can be called to programmatically show a docked pane.
        /// If the <paramref name="maintainPreviousState"/> is specified to true the <see cref="T:Infragistics.Win.UltraWinDock.UltraDockManager"/>
        /// will attempt to restore all properties about the pane including: <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.Maximized"/>, 
        /// <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.Minimized"/>.
        /// </p>
        /// </remarks>        
        public void Float(bool maintainPreviousState)
        {
            this.Float( maintainPreviousState, DockAreaPane.FloatingLocationDefault );
        }

        /// <summary>
		/// Toggles the pane to the floating state and displays it at a specific location and size.
        /// </summary>
		/// <param name="maintainPreviousState">Attempts to maintain the size and location as close to its previous location (maximized, minimized, etc.).</param>
        /// <param name="point">The <see cref="T:System.Windows.Forms.Form"/> container location at which to display the pane when floated.</param>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="M:Infragistics.Win.UltraWinDock.DockablePaneBase.Float(System.Boolean, System.Drawing.Point)"/> method can be called to programmatically show a docked pane.
        /// If the <paramref name="maintainPreviousState"/> is specified to true the <see cref="T:Infragistics.Win.UltraWinDock.UltraDockManager"/>
        /// will attempt to restore all properties about the pane including: <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.Maximized"/>, 
		/// <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.Minimized"/> and size information.
        /// </p>
        /// </remarks>        
        public void Float( bool maintainPreviousState, Point point )
        {
            Size size = this.DisplaySize;
            // Only group panes use FloatingSize here; control panes have it swapped in by
            // ToggleDockState instead.
            if ( this is DockableGroupPane && ! this.FloatingSize.IsEmpty )
                size = this.FloatingSize;

            Size minSize = this.MinimumSizeResolved;
            // The floating rectangle is never smaller than the resolved minimum, which includes
            // the caption.
            if ( size.Height < minSize.Height )
                size.Height = minSize.Height;
            if ( size.Width < minSize.Width )
                size.Width = minSize.Width;

            this.Float( maintainPreviousState, new Rectangle( point, size ) );
        }

        /// <summary>
		/// Toggles the pane to the floating state and displays it at a specific location and size.
        /// </summary>
		/// <param name="maintainPreviousState">Attempts to maintain the size and location as close to its previous location (maximized, minimized, etc.).</param>
        /// <param name="rect">The <see cref="T:System.Windows.Forms.Form"/> location and size at which to display the pane when floated.</param>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="M:Infragistics.Win.UltraWinDock.DockablePaneBase.Float(System.Boolean, System.Drawing.Rectangle)"/> method can be called to programmatically show a docked pane.
        /// If the <paramref name="maintainPreviousState"/> is specified to true the <see cref="T:Infragistics.Win.UltraWinDock.UltraDockManager"/>
        /// will attempt to restore all properties about the pane including: <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.Maximized"/>, 
		/// <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.Minimized"/>.
        /// </p>
        /// </remarks>        
        public void Float( bool maintainPreviousState, Rectangle rect )
        {
	        if (Manager == null)
                throw new ArgumentNullException( SR.GetString("LE_V2_Exception_14") );

		    UltraDockManager mgr = this.Manager;
		    DockableControlPane activePane = mgr.ActivePane;

		    mgr.FloatPane( this, maintainPreviousState, rect );
		    if ( activePane != null && mgr.ControlPanes.Contains( activePane ) )
			    activePane.Activate();
        }

        /// <summary>
        /// Toggles the pane to a pinned state.
        /// </summary>
        public virtual void Pin( )
        {
            // The base class only rejects floating panes. Reading DockedState also throws for a
            // pane outside any dock area.
            if ( this.DockedState == DockedState.Floating )
                throw new NotSupportedException( SR.GetString("LE_V2_Exception_15") );
        }

        /// <summary>
        /// Toggles the pane to an unpinned state.
        /// </summary>
        public virtual void Unpin( )
        {
            if ( this.DockedState == DockedState.Floating )
                throw new NotSupportedException( SR.GetString("LE_V2_Exception_15") );
        }

        /// <summary>
        /// Places this pane at the specified <see cref="T:Infragistics.Win.UltraWinDock.DockableGroupPane"/>.
        /// </summary>
        /// <remarks>
		/// <p class="note"><b>Note:</b> This method has been replaced by the <see cref="M:Infragistics.Win.UltraWinDock.DockablePaneBase.RepositionToGroup(Infragistics.Win.UltraWinDock.DockableGroupPane)"/> method and the <see cref="M:Infragistics.Win.UltraWinDock.DockablePaneBase.RepositionToPane(Infragistics.Win.UltraWinDock.DockablePaneBase, Infragistics.Win.UltraWinDock.PanePosition)"/> method. This method will be removed in a future version of the control.</p>
        /// </remarks>
        [EditorBrowsable( EditorBrowsableState.Never )]
		[Obsolete("When option explicit is off, using this method causes an overload resolution failure in VB.Net. This method has been replaced by the RepositionToGroup method. This method will be removed in a future version of the control. The new method is 'RepositionToGroup( DockableGroupPane )'.", false)]
		public void Reposition( DockableGroupPane newGroup )
        {
            // A null group throws NullReferenceException here; RepositionToGroup checks for null
            // and throws an argument error.
            this.RepositionToGroup(newGroup, newGroup.Panes.Count);
        }

        /// <summary>
        /// Places this pane at the specified <see cref="T:Infragistics.Win.UltraWinDock.DockableGroupPane"/> and specified index.
        /// </summary>
        /// <remarks>
		/// <p class="note"><b>Note:</b> This method has been replaced by the <see cref="M:Infragistics.Win.UltraWinDock.DockablePaneBase.RepositionToGroup(Infragistics.Win.UltraWinDock.DockableGroupPane, System.Int32)"/> method and the <see cref="M:Infragistics.Win.UltraWinDock.DockablePaneBase.RepositionToPane(Infragistics.Win.UltraWinDock.DockablePaneBase, Infragistics.Win.UltraWinDock.PanePosition)"/> method. This method will be removed in a future version of the control.</p>
        /// </remarks>
        [EditorBrowsable( EditorBrowsableState.Never )]
        [Obsolete("When option explicit is off, using this method causes an overload resolution failure in VB.Net. This method has been replaced by the RepositionToGroup method. This method will be removed in a future version of the control. The new method is 'RepositionToGroup( DockableGroupPane, Integer )'.", false)]
        public void Reposition( DockableGroupPane newGroup, int newIndex )
        {
            this.RepositionToGroup(newGroup, newIndex);
        }

        /// <summary>
        /// Places this pane as specified relative to another <see cref="T:Infragistics.Win.UltraWinDock.DockablePaneBase"/>.
        /// </summary>
        /// <remarks>
		/// <p class="note"><b>Note:</b> This method has been replaced by the <see cref="M:Infragistics.Win.UltraWinDock.DockablePaneBase.RepositionToPane(Infragistics.Win.UltraWinDock.DockablePaneBase, Infragistics.Win.UltraWinDock.PanePosition)"/> method. This method will be removed in a future version of the control.</p>
        /// </remarks>
        [EditorBrowsable( EditorBrowsableState.Never )]
        [Obsolete("When option explicit is off, using this method causes an overload resolution failure in VB.Net. This method has been replaced by the RepositionToPane method. This method will be removed in a future version of the control. The new method is 'RepositionToPane( DockablePaneBase, PanePosition )'.", false)]
        public void Reposition( DockablePaneBase relativePane, PanePosition relationship )
        {
			this.RepositionToPane(relativePane, relationship);
		}

		/// <summary>
		/// Places this pane within the specified <see cref="P:Infragistics.Win.UltraWinDock.DockableGroupPane"/>.
		/// </summary>
		/// <param name="newGroup">The new <see cref="P:Infragistics.Win.UltraWinDock.DockableGroupPane"/> this pane should be placed in.</param>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="M:Infragistics.Win.UltraWinDock.DockablePaneBase.RepositionToGroup(Infragistics.Win.UltraWinDock.DockableGroupPane)"/> method replaces the <see cref="M:Infragistics.Win.UltraWinDock.DockablePaneBase.Reposition(Infragistics.Win.UltraWinDock.DockableGroupPane)"/> method (now obsolete).
		/// </p>
		/// </remarks>
		public void RepositionToGroup(DockableGroupPane newGroup)
		{
			if ( newGroup == null )
				throw new ArgumentNullException( SR.GetString("LE_V2_Exception_58") );

			this.RepositionToGroup( newGroup, newGroup.Panes.Count );
		}
		
		/// <summary>
		/// Places this pane within the specified <see cref="P:Infragistics.Win.UltraWinDock.DockableGroupPane"/> and specified index.
		/// </summary>
		/// <param name="newGroup">The new <see cref="P:Infragistics.Win.UltraWinDock.DockableGroupPane"/> this pane should be placed in.</param>
		/// <param name="newIndex">The new index among the sibling collection.</param>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="M:Infragistics.Win.UltraWinDock.DockablePaneBase.RepositionToGroup(Infragistics.Win.UltraWinDock.DockableGroupPane, System.Int32)"/> method replaces the <see cref="M:Infragistics.Win.UltraWinDock.DockablePaneBase.Reposition(Infragistics.Win.UltraWinDock.DockableGroupPane, System.Int32)"/> method (now obsolete).
		/// </p>
		/// </remarks>
		public void RepositionToGroup(DockableGroupPane newGroup, int newIndex)
		{
            if ( this is DockAreaPane )
                throw new NotSupportedException( SR.GetString("LE_V2_Exception_59") );

			if ( newGroup == null )
				throw new ArgumentNullException( SR.GetString("LE_V2_Exception_58") );

			if ( !this.CanParentTo( newGroup ) )
				throw new NotSupportedException( SR.GetString("LE_V2_Exception_60") );

            UltraDockManager manager = this.Manager;
            if ( manager == null )
                throw new ArgumentNullException( SR.GetString("LE_V2_Exception_13") );

			// MovePanes runs with layout suspended, and the finally block resumes layout even if
			// the move throws.
			manager.SuspendLayout();
			try
			{
        	    manager.MovePanes( this, newGroup, newIndex, false );
			}
			finally
			{
				manager.ResumeLayout();
			}            
		}

		/// <summary>
		/// Places this pane on a specified dock side of another <see cref="T:Infragistics.Win.UltraWinDock.DockablePaneBase"/>.
		/// </summary>
		/// <param name="relativePane">A <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase"/> that will be your reference point for the new position.</param>
		/// <param name="relationship">The <see cref="P:Infragistics.Win.UltraWinDock.DockAreaPaneBase.DockedLocation"/> of the <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase"/> in relation to the <paramref name="relativePane"/>.</param>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="M:Infragistics.Win.UltraWinDock.DockablePaneBase.RepositionToPane(Infragistics.Win.UltraWinDock.DockablePaneBase, Infragistics.Win.UltraWinDock.PanePosition)"/> method replaces the <see cref="M:Infragistics.Win.UltraWinDock.DockablePaneBase.Reposition(Infragistics.Win.UltraWinDock.DockablePaneBase, Infragistics.Win.UltraWinDock.PanePosition)"/> method (now obsolete).
		/// </p>
		/// </remarks>
		public void RepositionToPane( DockablePaneBase relativePane, PanePosition relationship )
		{
			if ( relativePane == null )
				throw new ArgumentNullException( SR.GetString("LE_V2_Exception_61") );

			// handle the contains case, the pane will no matter
			// what go to the specific relative pane
			//
			if ( relationship == PanePosition.Contains )
			{
				if ( !( relativePane is DockableGroupPane ) )
					throw new NotSupportedException( SR.GetString("LE_V2_Exception_62") );
				
				this.RepositionToGroup((DockableGroupPane)relativePane);
				return;
			}

			// validate to ensure dock areas are not involved since they should be docked using
			// the docking api
			// 
            else if ( relativePane is DockAreaPane || this is DockAreaPane )
                throw new NotSupportedException( SR.GetString("LE_V2_Exception_63") );

			// get the pane parent and try to perform the reposition. if there is no parent the
			// api determines how to handle the condition.
			//
			DockableGroupPane parent = relativePane.Parent;
			if ( parent == null )
				throw new NotSupportedException( SR.GetString("LE_V2_Exception_64") );

			// use the appropriate reposition call
			//
			switch ( relationship )
			{
				case PanePosition.First:
					this.RepositionToGroup(parent, 0);
					break;

				case PanePosition.Last:
					this.RepositionToGroup(parent);
					break;

				case PanePosition.Previous:
				case PanePosition.Next:
				{
					int idx = parent.Panes.IndexOf( relativePane );

					// Removing the pane first shifts the indexes, so Next adds 1 only when the
					// pane comes from another group or already sits at or after the relative pane.
					// For example, moving from index 0 to after index 3 in the same group targets
					// index 3.
					if ( relationship == PanePosition.Next )
						if ( this.Parent != parent || this.Index >= idx )
							idx++;

                    this.RepositionToGroup( parent, idx );
					break;
				}
			}
		}


        /// <summary>
        /// Initializes this pane's properties from the specified pane.
        /// </summary>
        /// <param name="source">The <see cref="T:Infragistics.Win.UltraWinDock.DockablePaneBase"/> that should act as the source.</param>
        /// <param name="categories">The categories of properties to copy.</param>
        #region InitBasedOnSource

        internal protected virtual void InitializeFrom( DockablePaneBase source, PropertyCategories categories )
        { 
            // Handle the none case
            //
            if ( categories == PropertyCategories.None )
                return;

            // Handle all of the Settings related properties
            //
            if ( (categories & PropertyCategories.Settings) != PropertyCategories.None )
            {
                // Settings are copied only when the source has some to serialize; otherwise any
                // settings on this pane are reset to match.
                if ( source.HasSettings && source.ShouldSerializeSettings( ) )
                    this.Settings.InitializeFrom( source.Settings );

				// If the source has no settings, get rid of the settings on this pane.
				// 
				else if ( this.ShouldSerializeSettings( ) )
					this.settings.Reset( );
            }


            // Handle all of the general properties
            //
            if ( (categories & PropertyCategories.General) != PropertyCategories.None )
            {
                // Fields are copied directly, bypassing the setters, so no property-change, layout
                // or in-view updates are raised.
                this.closed = source.closed;
                this.maximized = source.maximized;
                this.maximumSize = source.maximumSize;
                this.minimized = source.minimized;
                this.minimumSize = source.minimumSize;
                this.size = source.size;
                this.text = source.text;
                this.textTab = source.textTab;
                this.toolTipCaption = source.toolTipCaption;
                this.toolTipTab = source.toolTipTab;
				this.displaySize = source.displaySize;
                this.floatingSize = source.floatingSize;

				if ( source.ShouldSerializeTag( ) )
					this.tagValue = source.Tag;
            }
        }
        #endregion InitBasedOnSource

        #endregion Public - Behavior

        #region Internal

        internal void ProcessButtonClick( PaneButton button, PaneCaptionButtonUIElement buttonElem )
        {
			// The button click is processed with the is-in-view events suspended.
			// 
			UltraDockManager mgr = this.Manager;
			CancelablePaneButtonEventArgs beforeEvent = new CancelablePaneButtonEventArgs( this, button );
			mgr.FireEvent( DockManagerEventIds.BeforePaneButtonClick, beforeEvent );
			// A BeforePaneButtonClick handler may dispose the pane or manager, so processing stops
			// there as well as on cancel.
			if ( beforeEvent.Cancel || this.Disposed || mgr.IsDisposing )
				return;

			try
			{
				mgr.SuspendIsInViewEvents( );
				this.ProcessButtonClickImpl( button, buttonElem );
			}
			finally
			{
				// Passing true lets the is-in-view changes built up by the click be raised now.
				mgr.ResumeIsInViewEvents( true );
			}

			PaneButtonEventArgs args = new PaneButtonEventArgs( this, button );
			mgr.FireEvent( DockManagerEventIds.AfterPaneButtonClick, args );
		}

		private void ProcessButtonClickImpl( PaneButton button, PaneCaptionButtonUIElement buttonElem )
        {
			switch ( button )
			{
				case PaneButton.Minimize:
					this.Minimized = !this.Minimized;
					break;

				case PaneButton.Maximize:
					// A pane that is both minimized and maximized is restored by clearing
					// Minimized; Maximized is left set.
					if ( this.Minimized && this.Maximized )
						this.Minimized = false;
					else
						this.Maximized = !this.Maximized;
					break;

				case PaneButton.Pin:
					DockablePaneBase targetPane;
					// With PinTabGroup or CloseTabGroup behavior, the button acts on the whole tab
					// or sliding group instead of just this pane.
					if ( this.Parent != null && ( this.Parent.ChildPaneStyle == ChildPaneStyle.TabGroup 
						|| this.Parent.ChildPaneStyle == ChildPaneStyle.SlidingGroup ) 
						&& null != this.ParentGroupSettingsResolved 
						&& this.ParentGroupSettingsResolved.PinButtonBehavior == PinButtonBehavior.PinTabGroup )
						targetPane = this.Parent;
					else
						targetPane = this;

					// The pin state is read from this pane even when the action targets the
					// parent.
					if ( this.IsUnpinned )
						targetPane.Pin();
					else
					switch ( this.DockedState )
					{
						case DockedState.Floating:
							throw new NotSupportedException( SR.GetString("LE_V2_Exception_16" ));

						case DockedState.Docked:
							targetPane.Unpin();
							break;
					}
					break;

				case PaneButton.Close:
                    DockablePaneBase targetPaneClose;
                    if ( this.Parent != null && ( this.Parent.ChildPaneStyle == ChildPaneStyle.TabGroup 
                            || this.Parent.ChildPaneStyle == ChildPaneStyle.SlidingGroup ) 
                            && null != this.ParentGroupSettingsResolved 
                            && this.ParentGroupSettingsResolved.CloseButtonBehavior == CloseButtonBehavior.CloseTabGroup )
                        targetPaneClose = this.Parent;
                    else
                        targetPaneClose = this;

                    targetPaneClose.Close( true );
					break;

				case PaneButton.Menu:
				{
					if ( buttonElem != null && buttonElem.Control != null && this.Manager != null && 
						this.Manager.ContextMenu != null && ! this.Manager.IsDisposing )
					{
						// The context menu opens under the button's bottom-left corner.
						this.Manager.ContextMenu.Show( buttonElem.Control, new Point( buttonElem.Rect.Left, buttonElem.Rect.Bottom ) );
					}
					break;
				}
			}
		}

        /// <summary>
        /// Used to initialize the pane with a reference to the manager.
        /// </summary>
        /// <param name="manager">The manager object to init the control.</param>
        /// <remarks>This is called right after the pane is created.</remarks>
        protected internal virtual void InitControl(UltraDockManager manager) 
        {
            // Calling this again with the same manager does nothing, so settings are not
            // initialized twice.
            if ( manager == this.manager )
                return;

            this.manager = manager;

            if ( this.settings != null )
                this.settings.InitControl( this.manager );
        }

        internal bool CanParentTo( DockableGroupPane pane )
        {
            return pane != null && pane.CanParent(this);
        }

        /// <summary>
        /// Whether this pane displays any buttons.
        /// </summary>
        internal bool DisplaysButtons
        {
            get
            {
                if ( this.IsUnpinned )
                    return this.ShowButton( PaneButton.Close ) || this.ShowButton( PaneButton.Pin );

                switch ( this.DockedState )
                {
                    case DockedState.Floating:
                        return this is DockAreaPane ? this.ShowButton( PaneButton.Close ) :
                            this.ShowButton( PaneButton.Close ) || this.ShowButton( PaneButton.Maximize ) || this.ShowButton( PaneButton.Minimize );

                    case DockedState.Docked:
                        return this.ShowButton( PaneButton.Close ) || this.ShowButton( PaneButton.Maximize ) || this.ShowButton( PaneButton.Minimize ) || this.ShowButton( PaneButton.Pin );
                }

                return false;
            }
        }

        internal bool ShowButton( PaneButton button )
        {
            if ( this.Manager == null )
                return false;

            if ( this.PaneStyle == ChildPaneStyle.SlidingGroup )
                return false;

            // Disabled buttons are hidden unless the manager shows disabled buttons.
            if ( ! this.Manager.ShowDisabledButtons && ! this.IsButtonEnabled( button ) )
                return false;

            switch ( button )
            {
                case PaneButton.Minimize:
                    return this.Manager.ShowMinimizeButton && !this.IsUnpinned;

                case PaneButton.Maximize:
                    return this.Manager.ShowMaximizeButton && ! this.IsUnpinned;

                case PaneButton.Pin:
                    return this.Manager.ShowPinButton && this.DockedState != DockedState.Floating;

                case PaneButton.Close:
                    return this.Manager.ShowCloseButton;

                case PaneButton.Menu:
                    return this.Manager.ShowMenuButtonResolved && this.DockedState != DockedState.Floating;
            }

            return false;
        }

        internal bool IsButtonEnabled( PaneButton button )
        {
            if ( manager == null )
                return false;

            switch ( button )
            {
                case PaneButton.Minimize:
                {
                    DockableGroupPane parentPane = this.Parent;
                    if ( parentPane == null )
                        return false;

                    // At least 2 visible panes are needed
                    if ( parentPane.Panes.GetVisibleCount() < 2 )
                        return false;

                    if ( this.PaneStyle == ChildPaneStyle.TabGroup )
                        return false;

                    if ( this.SettingsResolved.AllowMinimize != DefaultableBoolean.True )
                        return false;

                    // You can't minimize if the group has any maximized viewable panes
                    foreach ( DockablePaneBase pane in parentPane.Panes )
                        if ( pane != this && pane.IsVisibleInDockArea && pane.Maximized )
                            return false;

                    // You can minimize if another visible pane isn't minimized
                    if ( !this.Minimized )
                    {
                        // A pane can be minimized only while another visible sibling stays
                        // unminimized; a minimized pane stays enabled so that it can be restored.
                        foreach ( DockablePaneBase pane in parentPane.Panes )
                            if ( pane != this && pane.IsVisibleInDockArea && !pane.Minimized )
                                return true;
                    }

                    // If this pane is minimized then make it enabled so that the user can restore
                    return this.Minimized;
                }

                case PaneButton.Maximize:
                {
                    DockableGroupPane parentPane = this.Parent;
                    if ( parentPane == null )
                        return false;

                    if ( this.SettingsResolved.AllowMaximize == DefaultableBoolean.False )
                        return false;

                    // An already maximized pane is always enabled, so that it can be restored.
                    if ( this.Maximized )
                        return true;

                    if ( ! parentPane.CanMaximizePane( this ) )
                        return false;

                    // You can maximize only if another visible pane isn't minimized
                    foreach ( DockablePaneBase pane in parentPane.Panes )
                        if ( pane != this && pane.IsVisibleInDockArea && !pane.Minimized )
                            return true;

                    return false;
                }

                case PaneButton.Pin:
                    return this.DockedState != DockedState.Floating && this.SettingsResolved.AllowPin == DefaultableBoolean.True;

                case PaneButton.Close:
                    return this.SettingsResolved.AllowClose == DefaultableBoolean.True;
                
                case PaneButton.Menu:
                    return (this.Manager != null && this.Manager.ContextMenu != null);
            }

            return false;
        }

        internal bool IsHotTracking( HotTrackPaneArea area )
        {
            return this.manager == null ? false : this.Manager.IsHotTracking( this, area );
        }

        internal bool AutomaticallyGenerated
        {
            get
            {
                return this.automaticallyGenerated;
            }
            set
            {
                this.automaticallyGenerated = value;
            }
        }

        internal void StoreCurrentIndexes()
        {
            // store the index and size for the floating location, but only
            // if it is stored in a dock area that is floating
            //
            if ( this.DockAreaPane != null && this.DockedState == DockedState.Floating )
            {
                floatingParentIndex = this.Index;
                floatingSize = this.size;
            }
            else if ( this.Parent != null)
            {
                dockedParentIndex = this.Index;
                dockedSize = this.size;
            }

            if ( this is DockableGroupPane )
            {
				foreach ( DockablePaneBase pane in ( (DockableGroupPane)this ).Panes )
					pane.StoreCurrentIndexes( );
			}
        }

        internal bool IsMnemonic( char charCode )
		{
			// Closed panes never match. Unpinned panes match even when they are not visible,
			// because their tab shows.
			if (this.Closed || (!this.IsVisible && !this.IsUnpinned))
				return false;

			if ( this.IsUnpinned )
			{
                return Control.IsMnemonic(charCode, this.TextTabResolved);
            }

			if ( this.PaneStyle == ChildPaneStyle.TabGroup )
			{
                return Control.IsMnemonic(charCode, this.TextTabResolved);
            }

			if ( this.PaneStyle == ChildPaneStyle.SlidingGroup )
			{
                return Control.IsMnemonic(charCode, this.Text);
            }

			return false;
		} 

        internal bool ProcessMnemonic( char charCode )
		{
			if ( !this.IsMnemonic( charCode ) )
				return false;

			this.Activate();
			return true;
		}

        internal void SuspendPaneLayout()
        {
            this.suspendPaneLayout = true;
        }

        internal void ResumePaneLayout()
        {
            this.suspendPaneLayout = false;
        }

        internal void DirtyContainingTabInfo( PropertyIds property,  PropChangeInfo propChange )
		{
			if ( this.Manager == null )
				return;

			// The change type is always worked out as a Settings change, whatever the property
			// argument is.
			Utilities.TabManagerChangeType changeType = Utilities.GetTabChangeType( PropertyIds.Settings, propChange );
			if ( Utilities.TabManagerChangeType.None == changeType )
				return;

			if ( null != this.Parent )
				this.Parent.DirtyTabInfo( changeType, false );

			// In case of a hidden tab, the tab info applies to the pane, so dirty it.
			if ( this.IsUnpinned )
			{
				TabManagerBase tabInfo = this.Manager.GetOwningTabInfo( this );
				if ( null != tabInfo )
                    tabInfo.DirtyTabInfo( changeType );
            }
		}

        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {           
            // Settings changes clear the cached style values before the tab info is dirtied and
            // the change notification goes out, so listeners read fresh values.
            if (propChange.Source == this.Settings)
            {
                this.PropertyCache.ClearCachedPropertyValues( );

                this.DirtyContainingTabInfo( PropertyIds.Settings, propChange );                

                this.NotifyPropChange(PropertyIds.Settings, propChange );
                this.InvalidateUIElement();
            }

            base.OnSubObjectPropChanged (propChange);
        }

        protected virtual void PropertyChanged( PropertyIds propId )
        {
            this.NotifyPropChange( propId );
        }

        protected internal virtual void DirtyUIElement( )
        {
            UIElement element = this.Element;
            if ( element != null )
                element.DirtyChildElements( true );
        }

        protected internal virtual void InvalidateUIElement( )
        {
            UIElement element = this.Element;
            if ( element != null )
                element.Invalidate( );
        }

        protected override void OnRemovedFromCollection(Infragistics.Shared.KeyedSubObjectsCollectionBase primaryCollection)
        {
            // Only collections of panes set the primary collection, which the Parent property
            // relies on.
            if ( primaryCollection is DockablePanesCollection )
                base.OnRemovedFromCollection(primaryCollection);
        }

        protected override void OnAddedToCollection(Infragistics.Shared.KeyedSubObjectsCollectionBase primaryCollection)
        {
            if ( primaryCollection is DockablePanesCollection )
                base.OnAddedToCollection(primaryCollection);
        }

        protected internal virtual void DeserializationCallback( DockableGroupPane parentPane )
        {
            if ( parentPane != null )
                this.OnAddedToCollection( parentPane.Panes );
        }        
        
        /// <summary>
        /// Returns a copy of this <see cref="T:Infragistics.Win.UltraWinDock.DockablePaneBase"/>.
        /// </summary>
        /// <returns>A new <see cref="T:Infragistics.Win.UltraWinDock.DockablePaneBase"/> with the same property values as this <see cref="T:Infragistics.Win.UltraWinDock.DockablePaneBase"/></returns>
        object System.ICloneable.Clone()
        {
            DockablePaneBase newPane = this.CreateNewPane();
            
            // The clone starts from CreateNewPane, so it gets a new id and is not part of any
            // collection or manager.
            PropertyCategories categories = 
                  PropertyCategories.General 
                | PropertyCategories.Settings
                | PropertyCategories.GroupSettings
                | PropertyCategories.DefaultPaneSettings;

            newPane.InitializeFrom( this, categories );
            return newPane;
        }

		#endregion Non-Private Methods

		#region Private/Internal

		#region Size Related Methods/Props

        /// <summary>
        /// Returns true if layout of this pane should be suspended.
        /// </summary>
        protected bool IsLayoutSuspended
        {
            get
            {
                // A pane with no manager always counts as layout-suspended, and the suspension is
                // inherited from any ancestor.
                if ( this.Manager == null )
                    return true;

                if ( this.Manager.IsLayoutSuspended )
                    return true;

                if ( this.suspendPaneLayout )
                    return true;

                return this.Parent != null ? this.Parent.IsLayoutSuspended : false;
            }
        }

        /// <summary>
        /// Gets the default pane size for this pane or the Size of the content if applicable.
        /// </summary>
        protected virtual Size DefaultPaneSize
        {
            get
            {
                return DefaultResolvedSize;
            }
        }

        /// <summary>
        /// Gets or sets the size of the pane.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// A dimension that has not been set returns the corresponding dimension of the default pane size.
        /// </p>
        /// </remarks>

        [Browsable( false )]
        public Size Size
        {
            get
            {
                Size size = this.size;
                // A zero dimension means "not set" (DefaultSize is 0x0), and that dimension alone
                // falls back to DefaultPaneSize. For example, a stored 0x250 reads back as 100x250
                // with the base default.
                if ( size.Width == DockablePaneBase.DefaultSize.Width )
                    size.Width = this.DefaultPaneSize.Width;
                if ( size.Height == DockablePaneBase.DefaultSize.Height )
                    size.Height = this.DefaultPaneSize.Height;

                return size;
            }
            set
            {
                // Widths or heights of -1 and 0 are let through as they are; anything below -1
                // becomes 0. So -5 is stored as 0, while -1 is kept.
                if ( value.Width < -1 )
                    value.Width = 0;
                if ( value.Height < -1 )
                    value.Height = 0;

				// The update flag is raised only for the length of this call, so ProcessPaneSize
				// writes the size field, and is then restored so that nested or later layout
				// passes behave as before.
				bool prevShouldUpdateSizeField = this.ShouldUpdateSizeField;
				this.ShouldUpdateSizeField = true;
				this.ProcessPaneSize( true, value );
				this.ShouldUpdateSizeField = prevShouldUpdateSizeField;
                this.PropertyChanged( PropertyIds.Size );
            }
        }

        /// <summary>
        /// Returns true if the <see cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.Size"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeSize( )
        {
            // The check uses the resolved Size, which replaces zero dimensions with the default
            // pane size. With a nonzero DefaultPaneSize this never equals 0x0, so Size is then
            // always serialized.
            return this.Size != DockablePaneBase.DefaultSize;
        }

        /// <summary>
        /// Resets the size of the pane or control to its default value.
        /// </summary>
        /// <seealso cref="P:Infragistics.Win.UltraWinDock.DockablePaneBase.Size"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetSize( )
        {
            this.Size = DockablePaneBase.DefaultSize;
        }

        protected virtual Size EnforceMinMax(Size requestedSize)
        {
            bool width = true;
            bool height = true;

            // Only the dimension that the split runs along is clamped: a vertical split clamps
            // width and a horizontal split clamps height. Tab and sliding groups are returned
            // unclamped.
            switch ( this.PaneStyle )
            {
                case ChildPaneStyle.VerticalSplit:
                    height = false;
                    break;

                case ChildPaneStyle.HorizontalSplit:
                    width = false;
                    break;

                default:
                    return requestedSize;
            }

            return this.EnforceMinMax( requestedSize, width, height );
        }

        protected Size EnforceMinMax( Size requestedSize, bool width, bool height )
        {
            Size displaySize = requestedSize;
            Size minimumSize = this.MinimumSize;
            Size maximumSize = this.MaximumSize;

            // A negative minimum or maximum dimension turns off that bound.
            if ( width && minimumSize.Width >= 0 && displaySize.Width < minimumSize.Width )
                displaySize.Width = minimumSize.Width;
            // The maximum applies only when it is larger than the minimum. With the default 0
            // maximum, a 0 minimum makes 0 > 0 false, so a zero maximum means there is no upper
            // limit.
            if ( width && maximumSize.Width >= 0 && maximumSize.Width > minimumSize.Width && displaySize.Width > maximumSize.Width )
                displaySize.Width = maximumSize.Width;

            if ( height && minimumSize.Height >= 0 && displaySize.Height < minimumSize.Height )
                displaySize.Height = minimumSize.Height;
            if ( height && maximumSize.Height >= 0 && maximumSize.Height > minimumSize.Height && displaySize.Height > maximumSize.Height )
                displaySize.Height = maximumSize.Height;

            return displaySize;
        }

        protected internal virtual Margins ContentsMargins
        {
            get
            {
                // The margins add up the caption or sliding-group size on one side, the pane
                // borders on all sides, and the padding.
                Margins frameMargins = new Margins( 0, 0, 0, 0 );
                PaneSettingsResolved resolved = this.SettingsResolved;

                if ( resolved.ShowCaption == DefaultableBoolean.True )
                {
                    if ( this.PaneStyle == ChildPaneStyle.SlidingGroup )
                    {
                        Size size = this.Metrics.SlidingGroupSize;

                        if ( this.HasVerticalSlidingGroupButton ) 
                            frameMargins.Left += size.Width; 
                        else
                            frameMargins.Top += size.Height;
                    }
                    else
                    {
                        Size size = this.Metrics.CaptionSize;

                        switch ( this.CaptionLocation )
                        {
                            case Location.Top:
                                frameMargins.Top += size.Height;
                                break;

                            case Location.Bottom:
                                frameMargins.Bottom += size.Height;
                                break;

                            case Location.Left:
                                frameMargins.Left += size.Width;
                                break;

                            case Location.Right:
                                frameMargins.Right += size.Width;
                                break;
                        }
                    }
                }

                UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(resolved.BorderStylePane);
                frameMargins.Inflate( borderWidths, Border3DSide.All );

                frameMargins.Left += resolved.PaddingLeft;
                frameMargins.Right += resolved.PaddingRight;
                frameMargins.Top += resolved.PaddingTop;
                frameMargins.Bottom += resolved.PaddingBottom;

                return frameMargins;
            }
        }

        /// <summary>
        /// The actual size (area) of the container contents.
        /// </summary>
        internal Size ContentsAreaSize
        {
            get
            {
                return this.contentsAreaSize;
            }
        }

        /// <summary>
        /// The display size of the pane, this is the size that the pane should be laid out at.
        /// </summary>
        /// <remarks>
        /// Be careful when setting the display size so that the pane will not resize itself to
        /// the smallest size it can layout.
        /// </remarks>
        protected internal Size DisplaySize 
        {
            get
            {
                return this.displaySize;
            }
            internal set
            {
                this.displaySize = value;
            }
        }

        protected internal void SyncPaneSize( )
        {
			// Guard against recursion.
			// 
			if ( this.synchronizingPaneSize )
				return;

			try 
			{
				this.synchronizingPaneSize = true;
            	// Passing false re-lays out at the current sizes without clamping them to the
            	// min/max again.
            	this.InternalProcessPaneSize(false, this.Size, this.DisplaySize);
			}
			finally
			{
				this.synchronizingPaneSize = false;
			}
        }

        protected internal void ProcessPaneSize( bool enforceMinMax, Size newSize )
        {
            // Only a caller that raised ShouldUpdateSizeField (such as the Size setter) may
            // overwrite the stored size; layout passes that only change DisplaySize leave the
            // persisted size alone.
            if ( this.shouldUpdateSizeField )
                this.size = newSize;

            this.displaySize = newSize;
            this.contentsAreaSize = newSize;

            if ( this.IsLayoutSuspended )
                return;

            // A child's size is resolved by its parent group, so the whole parent is laid out
            // again using the parent's own sizes rather than the child's new size.
            if ( this.Parent != null )
                this.Parent.InternalProcessPaneSize( enforceMinMax, this.Parent.Size, this.Parent.DisplaySize );
            else
                this.InternalProcessPaneSize( enforceMinMax, newSize, newSize );
        }

        protected internal virtual void InternalProcessPaneSize( bool enforceMinMax, Size newSize, Size displaySize )
        {
            this.displaySize = displaySize;
            this.contentsAreaSize = displaySize;

            // While layout is suspended, the display and contents sizes keep the raw value and no
            // min/max, margin or child adjustment is done; the stored size is still updated when
            // allowed, so the request is not lost.
            if ( this.IsLayoutSuspended )
            {
                if ( this.shouldUpdateSizeField )
                    this.size = newSize;

                return;
            }

            if ( enforceMinMax )
            {
                // With min/max enforcement on, the stored size takes the clamped value, not the
                // requested one. For example, a request of 50 wide with a MinimumSize width of 80
                // in a vertical split is stored as 80.
                this.displaySize = this.EnforceMinMax( newSize );
                
                if ( this.shouldUpdateSizeField )
                    this.size = this.displaySize;
            }
            else if ( this.shouldUpdateSizeField )
                this.size = newSize;

            // Adjust the content area for frame adornments
            //
            Margins frameMarigns = this.ContentsMargins;
            // The contents area is the display size less the caption, borders and padding. For
            // example, 200x150 with a 20-pixel top caption, 1-pixel borders and no padding gives
            // 198x128. The result can go negative if the margins are larger than the pane.
            this.contentsAreaSize.Width -= frameMarigns.Left + frameMarigns.Right;
            this.contentsAreaSize.Height -= frameMarigns.Bottom + frameMarigns.Top;

            this.AdjustChildPaneSize();
        }

        protected virtual void AdjustChildPaneSize()
        {
        }

        internal void InitializeSize( Size size )
        {
            this.size = size;
        }

		#endregion // Size Related Methods/Props

		#endregion Private/Internal

		#endregion Methods

		#region INTERFACES

		#region ISerializable Interface

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) 
        {
            this.GetObjectData( info, context );
        }
		#endregion ISerializable Interface

		#region ITabItem Interface

        bool Infragistics.Win.UltraWinTabs.ITabItem.AllowMoving { get { return false; } }
        bool Infragistics.Win.UltraWinTabs.ITabItem.Enabled { get { return true; } }
        int Infragistics.Win.UltraWinTabs.ITabItem.FixedWidth { get { return this.SettingsResolved.TabWidth; } }
        bool Infragistics.Win.UltraWinTabs.ITabItem.HotTrack { get { return true; } }

        Size Infragistics.Win.UltraWinTabs.ITabItem.ImageSize
        {
            get
            {
                // When there is no manager, a 16x16 image size is assumed for tabs that have an
                // image.
                return this.SettingsResolved.HasTabImage ?
                    this.Manager != null ? this.Manager.ImageSizeTabResolved : new Size( 16, 16 ) :
                    Size.Empty;
            }
        }

        int Infragistics.Win.UltraWinTabs.ITabItem.Index
        { 
            get 
            {
                if ( this.Manager != null )
                {
                    TabManagerBase tabInfo = this.Manager.GetOwningTabInfo( this );
                    if ( null != tabInfo )
                        return tabInfo.Tabs.IndexOf( this );
                }
                return 0;
            }
        }

        object Infragistics.Win.UltraWinTabs.ITabItem.Tag 
		{
			get
			{
				return this.tabItemTagValue;
			}
			set
			{
				this.tabItemTagValue = value;
			}
		}

		internal void ResetTabItemTag() 
		{			
			this.tabItemTagValue = null;
		}

		string Infragistics.Win.UltraWinTabs.ITabItem.Text { get { return this.TextTabResolved; } }
        
		string Infragistics.Win.UltraWinTabs.ITabItem.ToolTipText 
        {
            // A null ToolTipTab falls back to ToolTipCaption, which defaults to an empty string
            // rather than null.
            get { return this.ToolTipTab == null ? this.ToolTipCaption : this.ToolTipTab; }
        }
        bool Infragistics.Win.UltraWinTabs.ITabItem.Visible 
        {
            get 
            {
                // An unpinned pane shows a tab only when it is a control pane that is not closed;
                // unpinned group panes never show one.
                if ( this.IsUnpinned )
                    return this is DockableControlPane ? ! this.Closed : false;

                return this.IsVisible;
            }
        }

        void Infragistics.Win.UltraWinTabs.ITabItem.ResolveAppearance(Infragistics.Win.UltraWinTabs.TabState state, ref Infragistics.Win.AppearanceData appearance, ref AppearancePropFlags requestedProps) 
        {
            this.SettingsResolved.ResolveTabAppearance(ref appearance, ref requestedProps, state, true);
        }

        AccessibleObject ITabItem.AccessibilityObject
        {
            get
            {
				return null; 
            }
        }

        void IDeserializationCallback.OnDeserialization(Object sender)
        {
            this.OnDeserializationCallback();
        }

        protected virtual void OnDeserializationCallback()
        {
            // The event hookup made lazily in the Settings getter is never run for deserialized
            // settings, so it is attached here; without it, changes to restored settings would not
            // clear the style cache or repaint the pane.
            if ( this.settings != null )
                this.settings.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

            // After deserialization the layout size starts equal to the restored Size field;
            // DisplaySize is not serialized, so without this it would stay empty until the first
            // layout pass.
            this.displaySize = this.size;
        }

        #endregion ITabItem Interface

		#endregion //INTERFACES

        #region PaneMetrics

        /// <summary>
        /// Calculates the caption and sliding group sizes of a pane.
        /// </summary>
        protected internal class PaneMetrics
        {
            internal static readonly int GRAB_HANDLE_PADDING = 5;

            private DockablePaneBase pane;
            private SizeInfo captionSizeInfo;
            private SizeInfo groupSizeInfo;

            /// <summary>
            /// Initializes a new <see cref="T:Infragistics.Win.UltraWinDock.DockablePaneBase.PaneMetrics"/> for the specified pane.
            /// </summary>
            /// <param name="pane">The pane whose sizes are calculated.</param>
            public PaneMetrics( DockablePaneBase pane )
            {
                if ( pane == null )
                    throw new ArgumentNullException( SR.GetString("LE_V2_Exception_17") );

                this.pane = pane;
                this.captionSizeInfo = new SizeInfo();
                this.groupSizeInfo = new SizeInfo();
                // The metrics listen to the pane's own changes and mark their cached sizes dirty.
                // The handlers are removed when the pane is disposed.
                this.pane.SubObjectDisposed += new Infragistics.Shared.SubObjectDisposedEventHandler( this.OnSubObjectDisposed );
                this.pane.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChange );
            }

            /// <summary>
            /// The total size of the pane's caption.
            /// </summary>
            public Size CaptionSize
            {
                get
                {
                    // Sizes are measured again on every read; the dirty flag is set but does not
                    // skip the work.
                    this.UpdateSizeInformation();
                    return this.captionSizeInfo.TotalSize;
                }
            }

            /// <summary>
            /// The total size of the pane's sliding group button.
            /// </summary>
            public Size SlidingGroupSize
            {
                get
                {
                    this.UpdateSizeInformation();
                    return this.groupSizeInfo.TotalSize;
                }
            }

            private void OnSubObjectDisposed( SubObjectBase notifier )
            {
                this.pane.SubObjectDisposed -= new Infragistics.Shared.SubObjectDisposedEventHandler( this.OnSubObjectDisposed );
                this.pane.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChange );
            }

            private void OnSubObjectPropChange( PropChangeInfo propChange )
            {
                this.captionSizeInfo.IsDirty = true;
                this.groupSizeInfo.IsDirty = true;
            }

            private void UpdateSlidingGroupSizeInfo()
            {
                GroupSettingsResolved parentGroupSettings = this.pane.ParentGroupSettingsResolved;
                bool isVertical = this.pane.HasVerticalSlidingGroupButton;

                AppearanceData appearance = new AppearanceData();
                AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;
                this.pane.SettingsResolved.ResolveSlidingGroupAppearance( ref appearance, ref requestedProps, false, false, false, false );

                Image image = appearance.GetImage( this.pane.Manager.ImageList );
                Size imageSize = ImageAndTextUIElement.CalculateImageSize( image, this.pane.Manager.ScaleImages, this.pane.Manager.ImageSizeCaptionResolved, false );

                string text = this.pane.Text;
                // Empty text is measured as "Wj" so that the caption keeps a full line height with
                // ascenders and descenders.
                if ( text == null || text.Length == 0 )
                    text = "Wj";

                Control control = this.GetAssociatedControl();
                // Without a control to measure with, the earlier size stays as it was.
                if ( control == null )
                    return;

                Size textSize = ImageAndTextUIElement.CalculateTextSize( text, System.Drawing.Text.HotkeyPrefix.None, isVertical, control, ref appearance );
                ContentAlignment imageAlignment = AppearanceData.ContentAlignmentFromHVAlign( appearance.ImageHAlign, appearance.ImageVAlign );

                UIElementButtonStyle buttonStyle = parentGroupSettings != null ? parentGroupSettings.SlidingGroupButtonStyle : UIElementButtonStyle.Button3D;

                Size totalSize = ImageAndTextUIElement.CalculateButtonImageAndTextSize( imageSize, textSize, Size.Empty, Size.Empty, Size.Empty, isVertical, buttonStyle, UIElementButtonType.PushButton, Border3DSide.All, imageAlignment );

                this.groupSizeInfo.TextSize = textSize;
                this.groupSizeInfo.ImageSize = imageSize;
                this.groupSizeInfo.TotalSize = totalSize;
            }

            private void UpdateCaptionSizeInfo()
            {
                Location captionLocation = this.pane.CaptionLocation;
                bool isVertical = captionLocation == Location.Left || captionLocation == Location.Right;

                AppearanceData appearance = new AppearanceData();
                AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;
                this.pane.SettingsResolved.ResolveCaptionAppearance( ref appearance, ref requestedProps, false, false );

                Image image = appearance.GetImage( this.pane.Manager.ImageList );

                string text = this.pane.Text;
                if ( text == null || text.Length == 0 )
                    text = "Wj";

                Control control = this.GetAssociatedControl();
                if ( control == null )
                    return;

                Size imageSize = ImageAndTextUIElement.CalculateImageSize( image, this.pane.Manager.ScaleImages, this.pane.Manager.ImageSizeCaptionResolved, false );
                Size textSize = ImageAndTextUIElement.CalculateTextSize( text, System.Drawing.Text.HotkeyPrefix.None, isVertical, control, ref appearance );

                UltraDockManager manager = this.pane.Manager;

                // Leave room for the grab handle.
                if ( manager != null && manager.CaptionStyleResolved == CaptionStyle.Office2003 )
                {
                    if ( isVertical )
                        textSize.Width += GRAB_HANDLE_PADDING * 2;
                    else
                        textSize.Height += GRAB_HANDLE_PADDING * 2;
                }

                CaptionStyle captionStyle = manager == null ? default( CaptionStyle ) : manager.CaptionStyleResolved;

                if ( manager != null && this.pane != null && this.pane.DockedState == DockedState.Docked )
                {
                    // Docked VisualStudio2005 and VisualStudio2008 captions add 4 pixels of
                    // thickness.
                    if ( captionStyle == CaptionStyle.VisualStudio2005 || captionStyle == CaptionStyle.VisualStudio2008 )
                    {
                        if ( isVertical )
                            textSize.Width += 4;
                        else
                            textSize.Height += 4;
                    }
                }

                ContentAlignment imageAlignment = AppearanceData.ContentAlignmentFromHVAlign( appearance.ImageHAlign, appearance.ImageVAlign );

                Size totalSize = ImageAndTextUIElement.CalculateImageAndTextSize( imageSize, textSize, Size.Empty, Size.Empty, Size.Empty, isVertical, this.pane.SettingsResolved.BorderStyleCaption, Border3DSide.All, imageAlignment );

                Size minimumSize = this.pane.Manager == null ? UltraDockManager.DefaultImageSizeCaption : this.pane.Manager.ImageSizeCaptionResolved;

                // A caption is never thinner than the caption image size, even when it has no
                // image.
                if ( isVertical && totalSize.Width < minimumSize.Width )
                    totalSize.Width = minimumSize.Width;
                else if ( ! isVertical && totalSize.Height < minimumSize.Height )
                    totalSize.Height = minimumSize.Height;

                this.captionSizeInfo.TextSize = textSize;
                this.captionSizeInfo.ImageSize = imageSize;
                this.captionSizeInfo.TotalSize = totalSize;
            }

            /// <summary>
            /// The measuring control is looked up in order: the pane's own control, then the dock
            /// area container, then the manager's auto-hide control.
            /// </summary>
            private Control GetAssociatedControl()
            {
                Control control = this.pane.ContainingControl;
                if ( control != null )
                    return control;

                if ( this.pane.DockAreaPane != null && this.pane.DockAreaPane.Container != null )
                    return this.pane.DockAreaPane.Container;

                if ( this.pane.Manager != null )
                    return this.pane.Manager.AutoHideControl;

                return null;
            }

            private void UpdateSizeInformation()
            {
                // Nothing is measured for a disposed pane or one without a manager; the measuring
                // code below uses the manager without checking it.
                if ( this.pane == null || this.pane.Disposed || this.pane.Manager == null )
                    return;

                // Both the sliding-group size and the caption size are measured on every update,
                // whatever the pane style is.
                this.UpdateSlidingGroupSizeInfo();
                this.UpdateCaptionSizeInfo();
            }

            /// <summary>
            /// Holds the text, image and total sizes of a measured area.
            /// </summary>
            protected struct SizeInfo
            {
                private Size textSize;
                private Size imageSize;
                private Size totalSize;
                private bool dirty;

                public Size TotalSize
                {
                    get { return this.totalSize; }
                    set { this.totalSize = value; }
                }

                public Size TextSize
                {
                    get { return this.textSize; }
                    set { this.textSize = value; }
                }

                public Size ImageSize
                {
                    get { return this.imageSize; }
                    set { this.imageSize = value; }
                }

                public bool IsDirty
                {
                    get { return this.dirty; }
                    set { this.dirty = value; }
                }
            }
        }

        #endregion PaneMetrics
    }
}
