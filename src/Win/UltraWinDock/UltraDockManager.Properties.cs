#region Using directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Reflection;
using System.Resources;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinDock.Design;
using Infragistics.Win.AppStyling;
using System.Configuration;
using System.Text;
using System.Collections.ObjectModel;

#endregion

namespace Infragistics.Win.UltraWinDock
{
    public partial class UltraDockManager :   UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, ISerializable, IDeserializationCallback, IImageListProvider, IPersistComponentSettings
    {       
        #region Appearances Property

        /// <summary>
        /// Serialization routine for Appearances.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        protected bool ShouldSerializeAppearances()
        {
            // A manager that never created its appearances collection has nothing to serialize. An
            // empty collection is not serialized either.
            if ( this.appearances == null )
                return false;

            return this.appearances.Count > 0;
        }

        /// <summary>
        /// Resets the <see cref="UltraDockManager.Appearances"/> property.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        public void ResetAppearances()
        {
            if ( this.appearances != null )
            {
                // The handler is detached before the collection is dropped, so the discarded
                // collection no longer raises change notifications on this manager.
                this.appearances.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
                this.appearances = null;
                this.NotifyPropChange( PropertyIds.Appearances );
            }
        }

        #endregion // Appearances Property

        #region ActivePane Property
        /// <summary>
        /// Returns the currently active docking pane.
        /// </summary>
        [ Browsable( false ),
          DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
        ]    
        public DockableControlPane ActivePane
        {
            get
            {

                // A null active pane triggers a recheck first, so this read can return a pane that
                // the recheck has just assigned to the field.
                if (this.activePane == null)
                    this.NotifyPossibleActivePaneChange();


                return this.activePane;
            }
        }
        #endregion	// ActivePane

        #region AutoHideDelay

        /// <summary>
        /// Gets or sets the amount of time in milliseconds that the mouse pointer must be over a tab button before that tab's <see cref="DockableControlPane"/> is automatically redisplayed in auto hide mode.
        /// </summary>
        /// <value><para class="body">A <b>System.Int32</b> value greater than or equal to 0 that indicates the number of milliseconds that the mouse pointer must remain in the coordinates of a tab button before that pane is automatically redisplayed in auto hidden mode.</para>
        /// <para class="note"><b>Note:</b> Setting a value of 0 indicates displaying the pane without a delay once the mouse pointer is over a tab button.</para>
        /// </value>
        [ DefaultValue( AutoHideDelayDefault ) ]
        [ Shared.LocalizedDescription( "LD_UltraDockManager_P_AutoHideDelay" ) ]
        [ Shared.LocalizedCategory( "LC_Behavior" ) ]
        public int AutoHideDelay
        {
            get
            {
                return this.autoHideDelay;	
            }
            set
            {
                if ( this.autoHideDelay == value )
                    return;

                // Negative delays are stored as 0, which shows the pane without delay; for
                // example, setting -200 stores 0.
                this.autoHideDelay = Math.Max( 0, value );

                this.NotifyPropChange( PropertyIds.AutoHideDelay );
            }
        }

        #endregion // AutoHideDelay
 
        #region BorderStyleUnpinnedTabArea

        /// <summary>
        /// Returns or sets the border appearance of elements interacting with an unpinned tab area.
        /// </summary>
        /// <remarks>
        /// <p class="body">When a <see cref="UltraDockManager"/> is hosting unpinned tab areas, it is often desirable to separate these areas from the rest of the application using border effects. Applying a border effect will break up the area into discernable regions.</p>
        /// </remarks>
        /// <seealso cref="BorderStyleUnpinnedTabAreaResolved"/>
        /// <seealso cref="BorderStyleSplitterBars"/>
        /// <seealso cref="SplitterBarWidth"/>
        [ Shared.LocalizedDescription( "LD_UltraDockManager_P_BorderStyleUnpinnedTabArea" ) ]
        [ Shared.LocalizedCategory( "LC_Appearance" ) ]
        [ DefaultValue( UIElementBorderStyle.Default ) ]
        public UIElementBorderStyle BorderStyleUnpinnedTabArea
        {
            get
            {
                return this.borderStyleUnpinnedTabArea;
            }
            set
            {
                if ( borderStyleUnpinnedTabArea == value )
                    return;

                // Undefined enum values are rejected before the field changes, so the stored value
                // always stays a defined border style.
                if ( !Enum.IsDefined( typeof( Infragistics.Win.UIElementBorderStyle ), value ) )
                    throw new InvalidEnumArgumentException( "value", (int) value, typeof( Infragistics.Win.UIElementBorderStyle ) );

                this.borderStyleUnpinnedTabArea = value;

                // Invalidate all unpinned tab areas and cause the recalculation of the areas occupied by the unpinned tab area.
                this.InvalidateUnpinnedTabAreas( true, true );
				
				this.NotifyPropChange( PropertyIds.BorderStyleUnpinnedTabArea );
            }
        }

        /// <summary>
        /// Retrieves the resolved border style of an unpinned tab area.
        /// </summary>
        /// <remarks>
        /// <para class="body">Since the <see cref="UltraDockManager"/>.<see cref="BorderStyleUnpinnedTabArea"/> property can be set to default, the resolved border style will return the theme style that is being used by the application if the property is set to default.</para>
        /// </remarks>
        /// <seealso cref="UltraDockManager.BorderStyleUnpinnedTabArea"/>
        /// <seealso cref="UltraDockManager.BorderStyleSplitterBars"/>
        /// <seealso cref="UltraDockManager.SplitterBarWidth"/>
        [ Browsable( false ),
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public UIElementBorderStyle BorderStyleUnpinnedTabAreaResolved
        {
            get
            {
                object role;
                // The resolved style is computed once and cached under BorderUnpinnedTabArea.
                // Later reads take the cached value until the cache is dropped. None is the
                // fallback when neither the role nor the property supplies a style.
                if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.BorderUnpinnedTabArea, out role ) )
                    role = StyleUtils.CacheBorderStylePropertyValue( this, StyleUtils.CachedProperty.BorderUnpinnedTabArea, StyleUtils.Role.UnpinnedTabArea,
                        this.borderStyleUnpinnedTabArea, UIElementBorderStyle.None );

                // Both resolved border styles pass through the flat-mode adjustment, so the value
                // returned can differ from the cached or stored one.
                return DrawUtility.AdjustBorderStyle( (UIElementBorderStyle)role, this.UseFlatModeResolved );
            }
        }

        #endregion // BorderStyleUnpinnedTabArea
 
        #region BorderStyleSplitterBars

        /// <summary>
        /// Returns or sets the border appearance of splitter bars between <see cref="DockAreasCollection"/> 
        /// instances in the <see cref="DockAreas"/> collection and in <see cref="FloatingWindow"/> instances.
        /// </summary>
        /// <remarks>
        /// <para class="body">A splitter bar is always drawn between each consecutively parented pane in the same collection.</para>
        /// </remarks>
        /// <seealso cref="BorderStyleSplitterBarsResolved"/>
        /// <seealso cref="BorderStyleUnpinnedTabArea"/>
        /// <seealso cref="SplitterBarWidth"/>
        [ Shared.LocalizedDescription( "LD_UltraDockManager_P_BorderStyleSplitterBars" ) ]
        [ Shared.LocalizedCategory( "LC_Appearance" ) ]
        [ DefaultValue( UIElementBorderStyle.Default ) ]
        public UIElementBorderStyle BorderStyleSplitterBars
        {
            get
            {
                return this.borderStyleSplitterBars;
            }
            set
            {
                if ( borderStyleSplitterBars == value )
                    return;
				
				if ( !Enum.IsDefined( typeof( Infragistics.Win.UIElementBorderStyle ), value ) )
					throw new InvalidEnumArgumentException( "value", (int) value, typeof( Infragistics.Win.UIElementBorderStyle ) );
				
                this.borderStyleSplitterBars = value;

				// invalidate all splitter bar elements
				this.DirtyChildElements( );
				
				this.NotifyPropChange( PropertyIds.BorderStyleSplitterBars );
            }
        }

        /// <summary>
        /// Retrieves the resolved border style of a splitter bar.
        /// </summary>
        /// <remarks>
        /// <para class="body">Since the <see cref="UltraDockManager"/>.<see cref="BorderStyleSplitterBars"/> property can be set to default, the resolved border style will return the theme style that is being used by the application if the property is set to default.</para>
        /// </remarks>
        /// <seealso cref="UltraDockManager.BorderStyleSplitterBars"/>
        /// <seealso cref="UltraDockManager.BorderStyleUnpinnedTabArea"/>
        /// <seealso cref="UltraDockManager.SplitterBarWidth"/>
        [ Browsable( false ),
          DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden) ]
        public UIElementBorderStyle BorderStyleSplitterBarsResolved
        {
            get
            {
                // ComponentRole.ResolutionOrder decides whether the application-style role or the
                // property wins. UIElementBorderStyle.Default marks the property as unset, and
                // BorderStyleSplitterDefault is used when nothing else resolves.
                object role = StyleUtilities.CalculateResolvedValue( ComponentRole.ResolutionOrder,
                    StyleUtils.GetRoleBorderStyle( this, StyleUtils.Role.DockMgrSplitter ),
                    this.borderStyleSplitterBars,
                    UIElementBorderStyle.Default,
                    BorderStyleSplitterDefault );
                
                return DrawUtility.AdjustBorderStyle( (UIElementBorderStyle)role, this.UseFlatModeResolved );;
            }
        }

        /// <summary>
        /// This is the window-style-based splitter default. It is shared by the general splitter
        /// resolution and by the dock-area and group-pane roles in GetBorderStyleSplitterResolved.
        /// </summary>
        private UIElementBorderStyle BorderStyleSplitterDefault
        {
            get
            {                
                WindowStyle windowStyle = this.WindowStyleResolved;

                switch ( windowStyle )
                {                    
                    case WindowStyle.VisualStudio2005:
                    case WindowStyle.VisualStudio2008:
                        return UIElementBorderStyle.RaisedSoft;

                    case WindowStyle.Office2003:
                    case WindowStyle.VisualStudio:
                        return UIElementBorderStyle.Solid;
                    
                    case WindowStyle.Office2007:
                    case WindowStyle.Window7:
                        return UIElementBorderStyle.RaisedSoft;
                    
                    default:
                        break;
                }

                // An unlisted window style gets Dotted at design time and None at run time.
                return this.IsDesignMode
                    ? UIElementBorderStyle.Dotted : UIElementBorderStyle.None;
            }
        }

        /// <summary>
        /// The six splitter roles fall into three pairs, and each pair shares one cache entry. Any
        /// other role bypasses the cache and uses BorderStyleSplitterBarsResolved.
        /// </summary>
        internal UIElementBorderStyle GetBorderStyleSplitterResolved( StyleUtils.SplitterRole roleId )
        {
            StyleUtils.CachedProperty     prop;

            switch ( roleId )
            {
                case StyleUtils.SplitterRole.DockArea:
                case StyleUtils.SplitterRole.PaneArea:
                        prop = StyleUtils.CachedProperty.BorderDockAreaSplitter;
                        break;
                    
                    case StyleUtils.SplitterRole.Flyout:
                    case StyleUtils.SplitterRole.PaneAreaFlyout:
                        prop = StyleUtils.CachedProperty.BorderFlyoutSplitter;
                        break;

                    case StyleUtils.SplitterRole.GroupPane:
                    case StyleUtils.SplitterRole.PaneAreaGroup:
                        prop = StyleUtils.CachedProperty.BorderGroupPaneSplitter;
                        break;

                    default:
                        return this.BorderStyleSplitterBarsResolved;
            }

            object role;

            // The style role and the fallback are only worked out on a cache miss. A hit returns
            // the stored value directly.
            if ( !StyleUtils.GetCachedPropertyVal( this, prop, out role ) )
            {
                StyleUtils.Role         appRole;
                UIElementBorderStyle    borderDefault;

                // This switch repeats the pairing of the first one, so the default label is
                // reached only by roles already grouped with DockArea. It keeps appRole and
                // borderDefault definitely assigned for the compiler.
                switch ( roleId )
                {
                    default:
                    case StyleUtils.SplitterRole.DockArea:
                    case StyleUtils.SplitterRole.PaneArea:
                        appRole = StyleUtils.Role.DockAreaSplitter;
                        borderDefault = this.BorderStyleSplitterDefault;
                        break;
                    case StyleUtils.SplitterRole.Flyout:
                    case StyleUtils.SplitterRole.PaneAreaFlyout:
                        appRole = StyleUtils.Role.FlyoutPaneSplitter;
                        // Flyout splitters fall back to Raised whatever the window style. The
                        // other two pairs follow BorderStyleSplitterDefault.
                        borderDefault = UIElementBorderStyle.Raised;
                        break;
                    case StyleUtils.SplitterRole.GroupPane:
                    case StyleUtils.SplitterRole.PaneAreaGroup:
                        appRole = StyleUtils.Role.GroupPaneSplitter;
                        borderDefault = this.BorderStyleSplitterDefault;
                        break;
                }

                // The stored borderStyleSplitterBars value goes into every role's resolution, so
                // one property setting affects all three cached splitter kinds.
                role = StyleUtils.CacheBorderStylePropertyValue( this, prop, appRole,
                    this.borderStyleSplitterBars, borderDefault );
            }

            return DrawUtility.AdjustBorderStyle( (UIElementBorderStyle)role, this.UseFlatModeResolved );
        }

        #endregion // BorderStyleSplitterBars
		   
        #region ControlPanes

        /// <summary>
        /// Returns a <see cref="Infragistics.Win.UltraWinDock.DockableControlPanesCollection"/> instance that contains DockableControlPane objects.
        /// </summary>
        /// <value>An <see cref="Infragistics.Win.UltraWinDock.DockableControlPanesCollection"/> instance that contains DockableControlPane objects.</value>
        /// <remarks>Use the Add method of the <see cref="DockableControlPanesCollection"/> to add a control pane to the <see cref="UltraDockManager"/>. There is no restriction on the number of panes that can be attached to a <see cref="UltraDockManager"/>.</remarks>
        /// <seealso cref="DockAreasCollection"/>
        [ Shared.LocalizedCategory( "LC_Collection" ) ]
        [ Shared.LocalizedDescription( "LD_UltraDockManager_P_ControlPanes" ) ]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DockableControlPanesCollection ControlPanes
        {
            get 
            {
                if (this.controlPanes == null)
                {
                    this.controlPanes = new DockableControlPanesCollection();
                    // Before initialization the collection is created without being bound to this
                    // manager through InitControl.
                    if (this.IsInitialized)
                    {
                        this.controlPanes.InitControl(this);
                    }
                    this.controlPanes.SubObjectPropChanged += this.subObjectPropChangeHandler;
                }
                return this.controlPanes;
            }
        }

        /// <summary>
        /// Return serializable value of ControlPanes.
        /// </summary>
        protected bool ShouldSerializeControlPanes()
        {
            if (this.controlPanes != null)
            {
                // Only panes counted by SerializablePaneCount decide serialization, not the raw
                // number of panes.
                return this.controlPanes.SerializablePaneCount > 0;
            }
            return false;
        }

        /// <summary>
        /// Removes all <see cref="DockableControlPane"/> instances from the <see cref="ControlPanes"/> collection.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetControlPanes()
        {
            if (this.controlPanes != null)
            {
                this.controlPanes.Clear();
            }
        }

        #endregion // ControlPanes

        #region DefaultPaneSettings

        /// <summary>
        /// Returns the <see cref="Infragistics.Win.UltraWinDock.PaneSettings">PaneSettings</see>object defining the properties that should be used for all dynamic <see cref="Infragistics.Win.UltraWinDock.DockableControlPanesCollection">ControlPanes</see> associated with the <see cref="UltraDockManager"/>.
        /// </summary>
        /// <value>A <see cref="PaneSettings"/> value.</value>
        /// <remarks><para class="body">The properties assigned on the <see cref="PaneSettings"/> will be the default values assigned to all dynamic <see cref="DockableControlPane"/> objects when they are created.</para> 
        /// </remarks>
        [ Shared.LocalizedDescription( "LD_UltraDockManager_P_DefaultPaneSettings" ) ]
        [ Shared.LocalizedCategory( "LC_Appearance" ) ]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PaneSettings DefaultPaneSettings
        {

            get
            {
                if (this.defaultPaneSettings == null)
                {
                    this.defaultPaneSettings = new PaneSettings();
                    this.defaultPaneSettings.InitControl(this);
                    this.defaultPaneSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                return this.defaultPaneSettings;
            }
        }

        /// <summary>
        /// Gets value indicating whether the <see cref="DefaultPaneSettings"/> property needs to be serialized.
        /// </summary>
        /// <value>A value of type System.Boolean. If true, <see cref="DefaultPaneSettings"/> needs to be serialized.</value>
        [ EditorBrowsable( EditorBrowsableState.Advanced ), 
          Browsable(false),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasDefaultPaneSettings
        { 
            // This reads the field, so checking it never creates the settings object.
            get { return defaultPaneSettings != null; }
        }

        protected bool ShouldSerializeDefaultPaneSettings()
        {
            // Reading the property creates the settings object if it is missing, so the field read
            // on the next check is never null.
            if ( this.DefaultPaneSettings.ShouldSerialize( ) )
                return true;

            // ForceSerialization makes the settings serialize even when ShouldSerialize reports
            // nothing changed.
            if ( this.defaultPaneSettings.ForceSerialization )
                return true;

            return false;
        }

        /// <summary>
        /// Resets DefaultPaneSettings to its default.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetDefaultPaneSettings()
        {
            if ( !this.HasDefaultPaneSettings )
                return;

            // Reset clears the existing settings object in place. The instance and its change
            // subscription stay attached.
            this.defaultPaneSettings.Reset( );
        }

        #endregion // DefaultPaneSettings
 
        #region DefaultGroupSettings

        /// <summary>
        /// Returns the <see cref="GroupSettings">GroupSettings</see> object defining the properties that should be used for all <see cref="Infragistics.Win.UltraWinDock.DockAreasCollection">DockAreas</see> associated with the <see cref="UltraDockManager"/>, and the <see cref="ControlGroupPane">ControlGroupPanes</see> within those <see cref="Infragistics.Win.UltraWinDock.DockAreasCollection"/> objects.
        /// </summary>
        /// <value>A <see cref="GroupSettings"/> value.</value>
        /// <remarks><para class="body">The properties assigned on the <see cref="GroupSettings"/> will be the default values assigned to all <see cref="DockArea"/> and <see cref="ControlGroupPane"/> objects when they are created.</para> 
        /// </remarks>
        [ Shared.LocalizedDescription( "LD_UltraDockManager_P_DefaultGroupSettings" ) ]
        [ Shared.LocalizedCategory( "LC_Appearance" ) ]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GroupSettings DefaultGroupSettings
        {
            get
            {
                if (this.defaultGroupSettings == null)
                {
                    this.defaultGroupSettings = new GroupSettings();
                    this.defaultGroupSettings.InitControl(this);
                    this.defaultGroupSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                return this.defaultGroupSettings;
            }
        }

        /// <summary>
        /// Gets value indicating whether the <see cref="DefaultGroupSettings"/> property needs to be serialized.
        /// </summary>
        /// <value>A value of type System.Boolean. If true, <see cref="DefaultGroupSettings"/> needs to be serialized.</value>
        [ EditorBrowsable( EditorBrowsableState.Advanced ),
          Browsable(false),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
        public bool HasDefaultGroupSettings
        { 
            get { return defaultGroupSettings != null; }
        }

        protected bool ShouldSerializeDefaultGroupSettings()
        {
            // Reading the property creates the group settings if they are missing, which keeps the
            // field access below non-null.
            if ( this.DefaultGroupSettings.ShouldSerialize( ) )
                return true;
            
            if ( this.defaultGroupSettings.ForceSerialization )
                return true;

            return false;
        }

        /// <summary>
        /// Resets DefaultGroupSettings to its default.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetDefaultGroupSettings()
        {
            if ( !this.HasDefaultGroupSettings )
                return;

            // The settings object is reset in place rather than released.
            this.defaultGroupSettings.Reset( );
        }

        #endregion // DefaultGroupSettings

        #region DragWindowStyle

        /// <summary>
        /// Returns/Sets the appearance of an indicator window while a pane is being relocated.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>DragWindowStyle</b> property is used to determine how the indicator window drawn while a pane is being relocated will appear. The drawing technique used will vary depending on the operating system and the value of this setting.</p>
        /// </remarks>
        /// <seealso cref="DragWindowStyleResolved"/>
        [ Shared.LocalizedDescription( "LD_UltraDockManager_P_DragWindowStyle" ) ]
        [ Shared.LocalizedCategory( "LC_Appearance" ) ]
        [ DefaultValue( DragWindowStyle.Outline ) ]
        public DragWindowStyle DragWindowStyle
        {
            get
            {
                return this.dragWindowStyle;
            }
            set
            {
                if ( this.dragWindowStyle == value )
                    return;

                if ( !Enum.IsDefined( typeof( DragWindowStyle ), value ) )
                    throw new InvalidEnumArgumentException( "value", (int) value, typeof( DragWindowStyle ) );

                this.dragWindowStyle = value;

                this.NotifyPropChange( PropertyIds.DragWindowStyle );
            }
        }

        /// <summary>
        /// Returns the effective drag window style.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <see cref="DragWindowStyleResolved"/> property is a read only, run-time property that is based of the value of the <see cref="DragWindowStyle"/> property.</p>
        /// <p class="body">It takes into account whether layered windows are supported.</p>
        /// </remarks>
        /// <seealso cref="DragWindowStyle"/>
        [ Browsable( false ),
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public DragWindowStyle DragWindowStyleResolved
        {
            get
            {
                // When layered windows are unavailable, OutlineWithDefaultIndicators resolves to
                // Outline and LayeredWindowWithIndicators to OutlineWithIndicators.
                if ( !areLayeredWindowsSupported )
                {
                    switch ( this.dragWindowStyle )
                    {
                        case DragWindowStyle.OutlineWithDefaultIndicators:
                            return DragWindowStyle.Outline;
                        case DragWindowStyle.LayeredWindowWithIndicators:
                            return DragWindowStyle.OutlineWithIndicators;
                    }
                }

                return this.dragWindowStyle;
            }
        }

        #endregion // DragWindowStyle

        #region ImageList

        /// <summary>
        /// Returns or sets the ImageList associated with the <see cref="UltraDockManager"/>.
        /// </summary>
        /// <value>The ImageList to use for the <see cref="UltraWinDock.UltraDockManager"/> object.</value>
        /// <seealso cref="ImageSizeTab"/>
        /// <seealso cref="ImageSizeCaption"/>
        [ Shared.LocalizedDescription( "LD_UltraDockManager_P_ImageList" ) ]
        [ Shared.LocalizedCategory( "LC_Appearance" ) ]
        [ DefaultValue( (string)null ) ]
        public ImageList ImageList
        {
            get
            {
                return this.imageList;
            }
            set
            {
                if ( this.imageList == value )
                    return;

                this.imageList = value;
                
                this.DirtyChildElements();

                // Tab managers are only dirtied outside initialization. Child elements are dirtied
                // and the change is notified in both cases.
                if ( this.IsInitializing == false )
                    this.DirtyTabManagers( Utilities.GetTabChangeType( PropertyIds.ImageList ) );

                this.NotifyPropChange( PropertyIds.ImageList );
            }
        }

        #endregion // ImageList
    
        #region ImageSizeCaption

        /// <summary>
        /// Returns or sets the size of the image to display in the <see cref="DockableControlPane.Caption"/>.
        /// </summary>
        /// <value>A <see cref="Size"/> value that determines the size of the ImageList image to display in a <see cref="DockableControlPane"/> caption. The value may not be smaller than the minimum image size.</value>
        /// <seealso cref="ImageList"/>
        /// <seealso cref="DockableControlPane.ImageListIndex"/>
        /// <seealso cref="ImageSizeTab"/>
        [ Shared.LocalizedDescription( "LD_UltraDockManager_P_ImageSizeCaption" ) ]
        [ Shared.LocalizedCategory( "LC_Appearance" ) ]
        public Size ImageSizeCaption
        {
            get
            {
                return this.imageSizeCaption;
            }
            set
            {
                if ( this.imageSizeCaption == value )
                    return;
                
                // Both width and height must reach MinimumImageSize. A size that is large enough
                // in only one dimension throws.
                if ( value.Width < MinimumImageSize.Width || value.Height < MinimumImageSize.Height )
                    throw new ArgumentOutOfRangeException( string.Format( SR.GetString( "LE_V2_Exception_42" ), MinimumImageSize.ToString( ) ) );

                this.imageSizeCaption = value;

                this.InvalidateAutoHideControl( true, true );
                this.InvalidatePaneControls(true, false, true);
                this.DirtyChildElements();

                this.NotifyPropChange( PropertyIds.ImageSizeCaption );
            }
        }

        /// <summary>
        /// Determines whether <see cref="ImageSizeCaption"/> needs to be serialized.
        /// </summary>
        /// <returns>True if <b>ImageSizeCaption</b> needs to be serialized; false if default.</returns>
        protected bool ShouldSerializeImageSizeCaption()
        {
            // DefaultImageSize works as the "not set" marker. The resolved property replaces it
            // with DefaultImageSizeCaption, and only other sizes are written to designer code.
            return this.imageSizeCaption != DefaultImageSize;
        }

        /// <summary>
        /// Resets the imageSizeCaption to its default instance value.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetImageSizeCaption()
        {
            // The reset goes through the setter, so the minimum-size check, the invalidation and
            // the notification all run. If the two sizes are already equal, the setter returns
            // early and does nothing.
            this.ImageSizeCaption = DefaultImageSize;
        }

        /// <summary>
        /// Returns the resolved effective image size.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <see cref="ImageSizeCaptionResolved"/> property returns the effective image size to use within a <see cref="DockableControlPane"/> caption.</p>
        /// <p class="body">Since the <see cref="UltraDockManager.ImageSizeCaption"/> property can also be set to a default, this property takes into account the default value and returns the appropriate image size.</p>
        /// </remarks>
        /// <seealso cref="ImageSizeTabResolved"/>
        /// <seealso cref="ImageSizeCaption"/>
        /// <seealso cref="ImageSizeTab"/>
        /// <seealso cref="ScaleImages"/>
        [ Browsable( false ),
          DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public Size ImageSizeCaptionResolved
        {
            get
            {
                // Only the exact DefaultImageSize value maps to the caption default. Any other
                // size that passed the minimum check is used as given.
                return this.imageSizeCaption == DefaultImageSize ? DefaultImageSizeCaption : this.imageSizeCaption;
            }
        }

        #endregion // ImageSizeCaption

        #region ImageSizeTab

        /// <summary>
        /// Returns or sets the size of the image to display in the tabs of a <see cref="DockableControlPane"/>.
        /// </summary>
        /// <value>A <see cref="Size"/> value that determines the size of the <see cref="ImageList"/> image to display in the tabs. The value may not be smaller than the minimum image size.</value>
        /// <seealso cref="ImageList"/>
        /// <seealso cref="DockableControlPane.ImageListIndex"/>
        /// <seealso cref="ImageSizeCaption"/>
        /// <seealso cref="UnpinnedTabAreaAppearance"/>
        [ Shared.LocalizedDescription( "LD_UltraDockManager_P_ImageSizeTab" ) ]
        [ Shared.LocalizedCategory( "LC_Appearance" ) ]
        public Size ImageSizeTab
        {
            get
            {
                return this.imageSizeTab;
            }
            set
            {
                if ( this.imageSizeTab == value )
                    return;
                
                if ( value.Width < MinimumImageSize.Width || value.Height < MinimumImageSize.Height )
                    throw new ArgumentOutOfRangeException( string.Format( SR.GetString( "LE_V2_Exception_43" ), MinimumImageSize.ToString( ) ) );

                this.imageSizeTab = value;

                // During initialization only child elements are dirtied. The unpinned tab areas,
                // the pane controls and the tab managers are left until a later change.
                if (!this.IsInitializing)
                {
                    // Invalidate the unpinned tab areas since depending on the miminum tab label widths we may need
                    // to increase the width of the unpinned tab area and make room for the image.
                    this.InvalidateUnpinnedTabAreas( true, true );

                    this.InvalidatePaneControls(true, false, true);
                    this.DirtyTabManagers( Utilities.GetTabChangeType( PropertyIds.ImageSizeTab ) );
                }

                this.DirtyChildElements();

                this.NotifyPropChange( PropertyIds.ImageSizeTab );
            }
        }

        /// <summary>
        /// Determines whether <see cref="ImageSizeTab"/> needs to be serialized.
        /// </summary>
        /// <returns>True if <b>ImageSizeTab</b> needs to be serialized; false if default.</returns>
        protected bool ShouldSerializeImageSizeTab()
        {
            return this.imageSizeTab != DefaultImageSize;
        }

        /// <summary>
        /// Resets the imageSizeTab to its default instance value.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetImageSizeTab()
        {
            this.ImageSizeTab = DefaultImageSize;
        }

        /// <summary>
        /// Returns the resolved effective image size.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <see cref="ImageSizeTabResolved"/> property returns the effective image size to use for the tabs of a <see cref="DockableControlPane"/>.</p>
        /// <p class="body">Since the <see cref="UltraDockManager.ImageSizeTab"/> property can also be set to a default, this property takes into account the default value and returns the appropriate image size.</p>
        /// </remarks>
        /// <seealso cref="ImageSizeCaptionResolved"/>
        /// <seealso cref="ImageSizeCaption"/>
        /// <seealso cref="ImageSizeTab"/>
        /// <seealso cref="ScaleImages"/>
        [ Browsable( false ),
          DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public Size ImageSizeTabResolved
        {
            get
            {
                // The tab image falls back to DefaultResolvedImageSize, which is a different
                // default from the one the caption uses.
                return this.imageSizeTab == DefaultImageSize ? DefaultResolvedImageSize : this.imageSizeTab;
            }
        }

        #endregion // ImageSizeTab

        #region DockAreas

        /// <summary>
        /// Returns a <see cref="Infragistics.Win.UltraWinDock.DockAreasCollection"/> instance used to contain the DockArea instances.
        /// </summary>
        /// <value>A <see cref="Infragistics.Win.UltraWinDock.DockAreasCollection"/> instance that contains all the <see cref="DockArea"/> instances.</value>
        /// <seealso cref="DockableControlPanesCollection"/>
        /// <seealso cref="UltraDockManager.ShowFloatingWindows"/>
        /// <seealso cref="UltraDockManager.SplitterBarWidth"/>
        [ Shared.LocalizedDescription( "LD_UltraDockManager_P_DockAreas" ) ]
        [ Shared.LocalizedCategory( "LC_Collection" ) ]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DockAreasCollection DockAreas 
        { 
            get 
            {
                if (this.dockAreas == null)
                {
                    this.dockAreas = new DockAreasCollection();
                    if (this.IsInitialized)
                    {
                        this.dockAreas.InitControl(this);
                    }
                    this.dockAreas.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                return this.dockAreas;
            }
        }

        /// <summary>
        /// Return serializable value of DockAreas.
        /// </summary>
        protected bool ShouldSerializeDockAreas()
        {
            if (this.dockAreas != null)
            {
                // An empty dock-area collection is treated like an absent one and is not written
                // to designer code.
                return this.dockAreas.Count > 0;
            }
            return false;
        }
		#endregion // DockAreas

        #region ScaleImages

        /// <summary>
        /// Returns or sets the image scaling behavior.
        /// </summary>
        /// <remarks>
        /// <p class="body">By default, the value of this setting is <b>OnlyWhenNeeded</b>. </p>
        /// </remarks>
        /// <seealso cref="ImageList"/>
        /// <seealso cref="ImageSizeCaption"/>
        /// <seealso cref="ImageSizeTab"/>
        /// <seealso cref="Infragistics.Win.UltraWinDock.ScaleImage"/>
        [ Shared.LocalizedDescription( "LD_UltraDockManager_P_ScaleImages" ) ]
        [ Shared.LocalizedCategory( "LC_Appearance" ) ]
        [ DefaultValue( ScaleImage.OnlyWhenNeeded ) ]
        public ScaleImage ScaleImages
        {
            get
            {
                return this.scaleImages;
            }
            set
            {
                if ( this.scaleImages == value )
                    return;

                if ( !Enum.IsDefined( typeof( ScaleImage ), value ) )
                    throw new InvalidEnumArgumentException( "value", (int) value, typeof( ScaleImage ) );

                this.scaleImages = value;

                // As with ImageSizeTab, the heavier invalidation is skipped while initializing.
                // The element dirtying and the notification still always run.
                if (!this.IsInitializing)
                {
                    this.InvalidateUnpinnedTabAreas( true, true );

                    this.InvalidatePaneControls(true, false, true);

                    this.InvalidateAutoHideControl( true, true );

                    this.DirtyTabManagers( Utilities.GetTabChangeType( PropertyIds.ScaleImages ) );
                }

                this.DirtyChildElements();
                this.NotifyPropChange( PropertyIds.ScaleImages );
            }
        }

        #endregion // ScaleImages

        #region ShowPinButton

        /// <summary>
        /// Gets or sets a value that indicates whether to display the pin button on a pane's caption and tabs.
        /// </summary>
        /// <value><para class="body">A <b>System.Boolean</b> value that indicates whether to display the pin button on a pane's caption and tabs.</para>
        ///  </value>
        /// <seealso cref="UltraDockManager.ShowCloseButton"/>
        /// <seealso cref="UltraDockManager.ShowMaximizeButton"/>
        /// <seealso cref="UltraDockManager.ShowMenuButton"/>
        /// <seealso cref="UltraDockManager.ShowMinimizeButton"/>
        [ Shared.LocalizedDescription( "LD_UltraDockManager_P_ShowPinButton" ) ]
        [ Shared.LocalizedCategory( "LC_Appearance" ) ]
        [ DefaultValue(true) ]
        public bool ShowPinButton
        {
            get
            {
                return this.showPinButton;
            }
            set
            {
                if ( this.showPinButton == value )
                    return;

                this.showPinButton = value;

                // ShowUnpinnedTabAreasResolved follows ShowPinButton while ShowUnpinnedTabAreas is
                // Default, so the unpinned tab areas' visibility is rechecked here.
                this.ResetUnpinnedTabAreaVisibility( );

                this.DirtyChildElements();
				
				this.NotifyPropChange( PropertyIds.ShowPinButton );
            }
        }

        #endregion // ShowPinButton

        #region ShowCloseButton

        /// <summary>
        /// Returns or sets a value that determines if each pane's caption should display a close button.
        /// </summary>
        /// <value><para class="body">A <b>System.Boolean</b> value that indicates whether to display the close button in the <see cref="DockableControlPane"/> caption and its unpinned tab.</para>
        ///  </value>
        /// <seealso cref="UltraDockManager.ShowPinButton"/>
        /// <seealso cref="UltraDockManager.ShowMaximizeButton"/>
        /// <seealso cref="UltraDockManager.ShowMenuButton"/>
        /// <seealso cref="UltraDockManager.ShowMinimizeButton"/>
        [ DefaultValue(true) ]
        [ Shared.LocalizedCategory( "LC_Appearance" ) ]
        [ Shared.LocalizedDescription( "LD_UltraDockManager_P_ShowCloseButton" ) ]
        public bool ShowCloseButton
        {
            get
            {
                return this.showCloseButton;
            }
            set
            {
                if ( this.showCloseButton == value )
                    return;

                this.showCloseButton = value;

                this.DirtyChildElements();
                
                this.NotifyPropChange( PropertyIds.ShowCloseButton );
            }
        }

        #endregion // ShowCloseButton
 
        #region ShowMaximizeButton

        /// <summary>
        /// Returns or sets a value that determines if each pane's caption should display a maximize button.
        /// </summary>
        /// <value><para class="body">A <b>System.Boolean</b> value that indicates whether to display the maximize button on a <see cref="DockableControlPane"/> caption.</para></value>
        /// <seealso cref="UltraDockManager.ShowCloseButton" />
        /// <seealso cref="UltraDockManager.ShowPinButton" />
        /// <seealso cref="UltraDockManager.ShowMenuButton" />
        /// <seealso cref="UltraDockManager.ShowMinimizeButton" />
        [ Shared.LocalizedCategory( "LC_Appearance" ) ]
        [ Shared.LocalizedDescription( "LD_UltraDockManager_P_ShowMaximizeButton" ) ]
        [ DefaultValue( false ) ]
        public bool ShowMaximizeButton
        {
            get
            {
                return this.showMaximizeButton;
            }
            set
            {
                if ( this.showMaximizeButton == value )
                    return;

                this.showMaximizeButton = value;

                // refresh display of panes
                this.DirtyChildElements();

                this.NotifyPropChange( PropertyIds.ShowMaximizeButton );
            }
        }

        #endregion // ShowMaximizeButton

        #region ShowMenuButton

        /// <summary>
        /// Gets or sets a value that determines if each pane's caption should display a menu from which different dock positions can be selected.
        /// </summary>
        /// <value>A <b>DefaultableBoolean</b> value that indicates whether to display a menu in each pane's caption.</value>
        /// <seealso cref="UltraDockManager.ShowCloseButton" />
        /// <seealso cref="UltraDockManager.ShowMaximizeButton" />
        /// <seealso cref="UltraDockManager.ShowMinimizeButton" />
        /// <seealso cref="UltraDockManager.ShowPinButton" />
        [ Shared.LocalizedCategory( "LC_Appearance" ) ]
        [ Shared.LocalizedDescription( "LD_UltraDockManager_P_ShowMenuButton" ) ]
        [ DefaultValue( DefaultableBoolean.Default ) ]
        public DefaultableBoolean ShowMenuButton
        {
            get
            {
                return this.showMenuButton;
            }
            set
            {
                if ( this.showMenuButton == value )
                    return;

                this.showMenuButton = value; 
                
                // refresh display of panes
                this.DirtyChildElements();
                
                this.NotifyPropChange( PropertyIds.ShowMenuButton );
            }
        }

        /// <summary>
        /// Returns true if the menu button within the caption area is visible.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <see cref="ShowMenuButtonResolved"/> property is a read only, run-time property that is based of the value of the <see cref="ShowMenuButton"/> property.</p>
        /// <p class="body">This property is beneficial because it relates the <see cref="ShowMenuButton"/> property to the theme that is being used. </p>
        /// </remarks>
        /// <seealso cref="ShowMenuButton"/>
        [ Browsable( false ),
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public bool ShowMenuButtonResolved
        {
            get
            {
                // An explicit True or False wins. Only Default falls through to the window-style
                // rule.
                if ( this.ShowMenuButton != DefaultableBoolean.Default )
                    return this.ShowMenuButton == DefaultableBoolean.True ? true : false;

                // With Default, the menu button shows only for the VisualStudio2005 and
                // VisualStudio2008 window styles.
                switch ( this.WindowStyleResolved )
                {
                    case WindowStyle.VisualStudio2005:
                    case WindowStyle.VisualStudio2008:
                        return true;
                }

                return false;
            }
        }

        #endregion // ShowMenuButton

        #region ShowMinimizeButton

        /// <summary>
        /// Returns or sets a value that determines if each pane's caption should display a minimize button.
        /// </summary>
        /// <value><para class="body">A <b>System.Boolean</b> value that indicates whether to display the minimize button on each pane's caption.</para></value>
        /// <seealso cref="UltraDockManager.ShowCloseButton" />
        /// <seealso cref="UltraDockManager.ShowPinButton" />
        /// <seealso cref="UltraDockManager.ShowMenuButton" />
        /// <seealso cref="UltraDockManager.ShowMaximizeButton" />
        [ Shared.LocalizedCategory( "LC_Appearance" ) ]
        [ Shared.LocalizedDescription( "LD_UltraDockManager_P_ShowMinimizeButton" ) ]
        [ DefaultValue( false ) ]
        public bool ShowMinimizeButton
        {
            get
            {
                return this.showMinimizeButton;
            }
            set
            {
                if ( this.showMinimizeButton == value )
                    return;

                this.showMinimizeButton = value; 
                
                // refresh display of panes
                this.DirtyChildElements();
                
                this.NotifyPropChange( PropertyIds.ShowMinimizeButton );
            }
        }  
        
        #endregion // ShowMinimizeButton
        
        #region ShowFloatingWindows
        /// <summary>
        /// Returns or sets whether <see cref="FloatingWindow"/> instances are allowed to be shown. 
        /// </summary>
        /// <value>
        /// <para class="body">A <b>System.Boolean</b> value that indicates whether floating windows are allowed to be visually presented.</para>
        /// </value>
        /// <seealso cref="DockAreasCollection"/>
        [ Shared.LocalizedDescription( "LD_UltraDockManager_P_ShowFloatingWindows" ) ]
        [ Shared.LocalizedCategory( "LC_Appearance" ) ]
        [ Browsable( false ) ]
        [ DefaultValue(true) ]
        public bool ShowFloatingWindows
        {
            get
            {
                return this.showFloatingWindows;
            }
            set
            {
                if ( this.showFloatingWindows == value )
                    return;

                this.showFloatingWindows = value;

                bool visible = this.Visible;
                
                // Floating windows are shown or hidden immediately to match the new value.
                this.ResetFloatingWindowVisibility( value );
                
                this.NotifyPropChange( PropertyIds.ShowFloatingWindows );
            }
        }
        #endregion	ShowFloatingWindows

        #region ShowToolTips

        /// <summary>
        /// Returns or sets whether the panes in the <see cref="DockableControlPanesCollection"/> and their associated <see cref="FloatingWindow"/> instances, <see cref="DockArea"/> instances and <see cref="ControlContainerPane"/> instances can display tool tips.
        /// </summary>
        /// <value><b>System.Boolean</b> value. A true value indicates that ToolTips should be permitted, false indicates that they should be completely disabled.</value>
        /// <seealso cref="DockableControlPane"/>
        /// <seealso cref="FloatingWindow"/>
        /// <seealso cref="DockArea"/>
        /// <seealso cref="ControlContainerPane"/>
        /// <seealso cref="UltraDockManager.DefaultPaneSettings"/>
        [ Shared.LocalizedDescription( "LD_UltraDockManager_P_ShowToolTips" ) ]
        [ Shared.LocalizedCategory( "LC_Appearance" ) ]
        [ DefaultValue(true) ]
        public bool ShowToolTips
        {
            get
            {
                return this.showToolTips;
            }
            set
            {
                if ( this.showToolTips ==  value )
                    return;

				this.showToolTips = value;
				
				this.NotifyPropChange( PropertyIds.ShowToolTips );
            }
        }

        #endregion // ShowToolTips

        #region ShowUnpinnedTabAreas

        /// <summary>
        /// Returns or sets a value that determines whether unpinned tab areas are shown or hidden.
        /// </summary>
        /// <value>A <see cref="DefaultableBoolean"/> value. A True value indicates that unpinned tab areas should be visible, false indicates that they should be hidden.</value>
        /// <remarks><p class="body">If the ShowUnpinnedTabAreas property is not set, which it is by default, it will reflect the value of the <see cref="ShowPinButton"/> property.</p>
        /// <p class="body">If the ShowUnpinnedTabAreas property is non-defaulted, its value will specify if the unpinned tab areas are to be shown or not.</p>
        /// </remarks>
        /// <seealso cref="ShowPinButton"/>
        [ Shared.LocalizedDescription( "LD_UltraDockManager_P_ShowUnpinnedTabAreas" ) ]
        [ Shared.LocalizedCategory( "LC_Appearance" ) ]
        [ DefaultValue( DefaultableBoolean.Default ) ]
        public DefaultableBoolean ShowUnpinnedTabAreas
        {
            get
            {
                return this.showUnpinnedTabAreas;
            }
            set
            {
                if ( this.showUnpinnedTabAreas == value )
                    return;

                // Only defined DefaultableBoolean values are accepted. An undefined value throws
                // and leaves the stored value unchanged.
                if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
                    throw new InvalidEnumArgumentException( "value", (int) value, typeof( DefaultableBoolean ) );
                
				this.showUnpinnedTabAreas = value;
				
				// recheck visibility of unpinned tab areas based upon new
				// value for this property
                this.ResetUnpinnedTabAreaVisibility( );
				
				this.NotifyPropChange( PropertyIds.ShowUnpinnedTabAreas );
            }
        }

        /// <summary>
        /// Returns the resolved value of the <see cref="ShowUnpinnedTabAreas"/> property.
        /// </summary>
        /// <remarks>
        /// <p class="body">If <see cref="ShowUnpinnedTabAreas"/> is set to default, the value of the <see cref="ShowPinButton"/> property is used.</p>
        /// </remarks>
        /// <seealso cref="ShowUnpinnedTabAreas"/>
        [ Browsable( false ),
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public DefaultableBoolean ShowUnpinnedTabAreasResolved
        {
            get
            {
                if ( this.ShowUnpinnedTabAreas != DefaultableBoolean.Default )
                    return this.ShowUnpinnedTabAreas;

                // A Default value maps ShowPinButton onto True or False, so this property never
                // returns Default.
                return this.ShowPinButton ? DefaultableBoolean.True : DefaultableBoolean.False;
            }
        }
        
        #endregion // ShowUnpinnedTabAreas

        #region SplitterBarAppearance

        /// <summary>
        /// Returns or sets the attributes to apply to splitter bars.
        /// </summary>
        /// <value> An <see cref="AppearanceBase"/> instance.</value>
        /// <remarks><p class="body">A splitter bar is always drawn between each consecutively parented pane in the same collection.</p></remarks>
        /// <seealso cref="SplitterBarWidth"/>
        [ Shared.LocalizedDescription( "LD_UltraDockManager_P_SplitterBarAppearance" ) ]
        [ Shared.LocalizedCategory( "LC_Appearance" ) ]        
        [ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase SplitterBarAppearance 
        {
            get
            {
                if ( this.splitterBarAppearanceHolder == null )
                {	
                    this.splitterBarAppearanceHolder = new AppearanceHolder( );
                    this.splitterBarAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                // The holder's collection is reassigned on every read, so it always points at the
                // current Appearances collection, including one recreated after ResetAppearances.
                this.splitterBarAppearanceHolder.Collection = this.Appearances;	
                return this.splitterBarAppearanceHolder.Appearance;
            }

            set								 
            {
                // The value is assigned when there is no holder yet, when the holder has no
                // appearance, or when the reference differs. Assigning the same appearance again
                // changes nothing and raises no notification.
                if ( this.splitterBarAppearanceHolder == null || !this.splitterBarAppearanceHolder.HasAppearance || value != this.splitterBarAppearanceHolder.Appearance )
                {
                    if ( this.splitterBarAppearanceHolder == null )
                    {
                        this.splitterBarAppearanceHolder = new AppearanceHolder( );
                        this.splitterBarAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.splitterBarAppearanceHolder.Collection = this.Appearances;		
                    this.splitterBarAppearanceHolder.Appearance = value;

                    this.InvalidateControls();
                    					
                    this.NotifyPropChange( PropertyIds.SplitterBarAppearance );
                }
            }
        }
	
        /// <summary>
        /// Returns whether there is an appearance that has been assigned.
        /// </summary>
        /// <value>A <b>Boolean</b> value that determines if there is an appearance assigned.</value>
        /// <remarks><p class="body">This property is useful for determining whether there is an appearance associated with the <see cref="SplitterBarAppearance"/> property.</p></remarks>
        /// <seealso cref="ResetSplitterBarAppearance"/>
        /// <seealso cref="SplitterBarAppearance"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasSplitterBarAppearance
        {
            get
            {
                if ( this.splitterBarAppearanceHolder != null )
                    return this.splitterBarAppearanceHolder.HasAppearance;            

                return false; 
            }
        }

        protected bool ShouldSerializeSplitterBarAppearance() 
        {
            // Without an assigned appearance, the holder itself is never asked about
            // serialization.
            if ( this.HasSplitterBarAppearance )
                return this.splitterBarAppearanceHolder.ShouldSerialize( );

            return false; 
        }
        
        /// <summary>
        /// Resets the SplitterBarAppearance back to the default.
        /// </summary>
        /// <seealso cref="HasSplitterBarAppearance"/>
        /// <seealso cref="SplitterBarAppearance"/>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]		
        public void ResetSplitterBarAppearance() 
        {
            if ( !this.HasSplitterBarAppearance )
                return;

            // The holder is reset rather than released, so its change subscription stays in place.
            this.splitterBarAppearanceHolder.Reset( );

            this.InvalidateControls();

            this.NotifyPropChange( PropertyIds.SplitterBarAppearance );
        }

        #endregion // SplitterBarAppearance

        #region UnpinnedTabAreaAppearance

        /// <summary>
        /// Returns or sets the attributes for the unpinned tab area.
        /// </summary>
        /// <seealso cref="HasUnpinnedTabAreaAppearance"/>
        [ Shared.LocalizedDescription( "LD_UltraDockManager_P_UnpinnedTabAreaAppearance" ) ]
        [ Shared.LocalizedCategory( "LC_Appearance" ) ]        
        [ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase UnpinnedTabAreaAppearance 
        {
            get
            {
                if ( this.unpinnedTabAreaAppearanceHolder == null )
                {	
                    this.unpinnedTabAreaAppearanceHolder = new AppearanceHolder( );
                    this.unpinnedTabAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                this.unpinnedTabAreaAppearanceHolder.Collection = this.Appearances;	
                return this.unpinnedTabAreaAppearanceHolder.Appearance;
            }

            set								 
            {
                // This uses the same assignment rule as SplitterBarAppearance. Only the unpinned
                // tab areas are invalidated, with true and false as arguments, whereas the
                // border-style change passes true for both.
                if ( this.unpinnedTabAreaAppearanceHolder == null || !this.unpinnedTabAreaAppearanceHolder.HasAppearance || value != this.unpinnedTabAreaAppearanceHolder.Appearance )
                {
                    if ( this.unpinnedTabAreaAppearanceHolder == null )
                    {
                        this.unpinnedTabAreaAppearanceHolder = new AppearanceHolder( );
                        this.unpinnedTabAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.unpinnedTabAreaAppearanceHolder.Collection = this.Appearances;		
                    this.unpinnedTabAreaAppearanceHolder.Appearance = value;
                    
                    this.InvalidateUnpinnedTabAreas( true, false );
					
                    this.NotifyPropChange( PropertyIds.UnpinnedTabAreaAppearance );
                }
            }
        }
	
        /// <summary>
        /// Returns whether there is an appearance that has been assigned.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property is useful for determining whether there is an appearance associated with the <see cref="UnpinnedTabAreaAppearance"/> property.</p>
        /// </remarks>
        /// <seealso cref="UnpinnedTabAreaAppearance"/>
        /// <seealso cref="ResetUnpinnedTabAreaAppearance" />
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasUnpinnedTabAreaAppearance
        {
            get
            {
                if ( this.unpinnedTabAreaAppearanceHolder != null )
                    return this.unpinnedTabAreaAppearanceHolder.HasAppearance;            

                return false; 
            }
        }

		/// <summary>
		/// Returns true if the UnpinnedTabAreaAppearance has changed from its default values, false otherwise.
		/// </summary>
		/// <returns>True, if UnpinnedTabAreaAppearance needs to be serialized, otherwise false.</returns>
        protected bool ShouldSerializeUnpinnedTabAreaAppearance() 
        {
            if ( this.HasUnpinnedTabAreaAppearance )
                return this.unpinnedTabAreaAppearanceHolder.ShouldSerialize( );

            return false; 
        }
        
        /// <summary>
        /// Resets the UnpinnedTabAreaAppearance back to the default.
        /// </summary>
        /// <seealso cref="HasUnpinnedTabAreaAppearance"/>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetUnpinnedTabAreaAppearance() 
        {
            if ( !this.HasUnpinnedTabAreaAppearance )
                return;

            this.unpinnedTabAreaAppearanceHolder.Reset( );

            this.InvalidateUnpinnedTabAreas( true, false );

            this.NotifyPropChange( PropertyIds.UnpinnedTabAreaAppearance );
        }

        #endregion // UnpinnedTabAreaAppearance
        
        #region SplitterBarWidth
	
        /// <summary>
        /// Returns or sets the width of the splitter bars.
        /// </summary>
        /// <remarks><p class="body">A splitter bar is always drawn between each consecutively parented pane in the same collection.</p></remarks>
        /// <seealso cref="SplitterBarAppearance"/>
        [ Shared.LocalizedDescription( "LD_UltraDockManager_P_SplitterBarWidth" ) ]
        [ Shared.LocalizedCategory( "LC_Appearance" ) ]
        [ DefaultValue( SplitterBarWidthDefault ) ]
        public int SplitterBarWidth
        {
            get
            {
                return this.splitterBarWidth;
            }
            set
            {
                if ( this.splitterBarWidth == value )
                    return;
				
                // Negative widths are stored as 0; for example, setting -3 stores 0. The
                // comparison above uses the unclamped value.
                this.splitterBarWidth = Math.Max( 0, value );

                this.DirtyChildElements( );
				
                this.NotifyPropChange( PropertyIds.SplitterBarWidth );
            }
        }

        #endregion // SplitterBarWidth
	}
}
