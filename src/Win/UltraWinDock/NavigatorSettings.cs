#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Layout;

#endregion // Using directives

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// Class providing settings related to the display of a <see cref="Infragistics.Win.UltraWinDock.NavigatorDialog"/>.
    /// </summary>
    /// <remarks>
    /// <para class="body">This class contains various properties for controlling the display of a <see cref="Infragistics.Win.UltraWinDock.NavigatorDialog"/>.</para>
    /// <seealso cref="UltraDockManager.NavigatorSettings"/>
    /// <seealso cref="Infragistics.Win.UltraWinDock.NavigatorDialog"/>
    /// </remarks>
    [ Serializable() ]
    [ TypeConverter( typeof( ExpandableObjectConverter ) ) ]
    [ ComVisible(true) ]
    public class NavigatorSettings : SubObjectBase, ISerializable, IDeserializationCallback
    {
        #region Constants

        /// <summary>
        /// The flags cover the back colour, the second back colour, the gradient style and the
        /// background image. The constant is internal, so it is visible to the rest of the
        /// assembly.
        /// </summary>
        internal const AppearancePropFlags AppearancePropsToIgnoreInChildElements = AppearancePropFlags.BackColor | AppearancePropFlags.ImageBackground | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle;

        /// <summary>
        /// These defaults are shared by the DefaultValue attributes, the serialization checks,
        /// Reset and the deserializing constructor. Changing one alters what counts as "unchanged"
        /// and is therefore omitted from layouts. Old layouts that omitted the value would then
        /// load with the new default.
        /// </summary>
        private const bool DEFAULT_ENABLED = true;
        /// <summary>
        /// The mdi list and the pane list share this limit of 4 columns.
        /// </summary>
        private const int DEFAULT_MAXCOLUMNS = 4;
        private const int DEFAULT_MAXITEMSPERCOLUMN = 15;        
        private const bool DEFAULT_SHOWDESCRIPTIONAREA = true;

        #endregion Constants

        #region Private Members

        /// <summary>
        /// The manager is set by InitControl and cleared on dispose. While it is null, appearances
        /// are not attached to any collection and the style resolves without the manager.
        /// </summary>
        private UltraDockManager manager;
        private AppearanceHolder appearanceHolder;
        private AppearanceHolder footerAreaAppearanceHolder;
        private AppearanceHolder headerAreaAppearanceHolder;
        private AppearanceHolder hotTrackedItemAreaAppearanceHolder;
        /// <summary>
        /// This starts as the enum's zero value, which Reset and the serialization checks compare
        /// against DefaultableBoolean.Default.
        /// </summary>
        private DefaultableBoolean isItemIconVisibleInHeader;
        private DefaultableBoolean isPreviewVisible;
        private AppearanceHolder itemAppearanceHolder;
        private AppearanceHolder itemDescriptionAreaAppearanceHolder;
        private AppearanceHolder itemDescriptionBodyAppearanceHolder;
        private AppearanceHolder itemDescriptionHeaderAppearanceHolder;
        /// <summary>
        /// This starts as the enum's zero value. Reset sets
        /// NavigatorItemDescriptionLocation.Default, and the serialization check compares against
        /// it.
        /// </summary>
        private NavigatorItemDescriptionLocation itemDescriptionLocation;
        private AppearanceHolder listHeaderAppearanceHolder;
        /// <summary>
        /// Null here stands for the localized default caption. The same applies to paneListCaption.
        /// </summary>
        private string mdiListCaption;
        private NavigatorStyle navigatorStyle;
        private string paneListCaption;
        private AppearanceHolder selectedItemAppearanceHolder;

        /// <summary>
        /// These initializers apply to instances built by the public constructor. The deserializing
        /// constructor assigns the same defaults explicitly before reading entries.
        /// </summary>
        private bool enabled = DEFAULT_ENABLED;
        private int maxItemsPerColumn = DEFAULT_MAXITEMSPERCOLUMN;
        private int mdiListMaxColumns = DEFAULT_MAXCOLUMNS;
        private int paneListMaxColumns = DEFAULT_MAXCOLUMNS;

        #endregion // Private Members

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="NavigatorSettings"/> instance.
        /// </summary>
        public NavigatorSettings()
        {
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="NavigatorSettings"/> class and initializes it from the specified serialization info.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context"></param>        
        protected NavigatorSettings( SerializationInfo info, StreamingContext context )
        {
            // Set some defaults first, in case we are loading an older layout
            this.enabled = DEFAULT_ENABLED;
            // Only values that differed from their defaults were written, so any entry missing
            // from the layout has to resolve to the same default as the one the writer compared
            // against.
            this.maxItemsPerColumn = DEFAULT_MAXITEMSPERCOLUMN;
            this.mdiListMaxColumns = DEFAULT_MAXCOLUMNS;
            this.paneListMaxColumns = DEFAULT_MAXCOLUMNS;

            // Entries are matched by name, not position, so a layout may hold any subset of
            // properties in any order. A name that appears twice ends with the last value read.
            SerializationInfoEnumerator enumerator = info.GetEnumerator( );

            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;

                switch ( entry.Name ) 
                {
                    case "Appearance":
                        // The current field is passed as the fallback value, which for a freshly
                        // constructed instance is null.
                        this.appearanceHolder = (AppearanceHolder)Serialization.Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.appearanceHolder );
                        break;
                    case "Enabled":
                        // Here the fallback is the default already assigned above, so an
                        // unreadable entry leaves the default in place.
                        this.enabled = (bool)Serialization.Utils.DeserializeProperty( entry, typeof(bool), this.enabled );
                        break;
                    case "FooterAreaAppearance":
                        this.footerAreaAppearanceHolder = (AppearanceHolder)Serialization.Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.footerAreaAppearanceHolder );
                        break;
                    case "HeaderAreaAppearance":
                        this.headerAreaAppearanceHolder = (AppearanceHolder)Serialization.Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.headerAreaAppearanceHolder );
                        break;
                    case "HotTrackedItemAreaAppearance":
                        this.hotTrackedItemAreaAppearanceHolder = (AppearanceHolder)Serialization.Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.hotTrackedItemAreaAppearanceHolder );
                        break;
                    case "IsItemIconVisibleInHeader":
                        this.isItemIconVisibleInHeader = (DefaultableBoolean)Serialization.Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.isItemIconVisibleInHeader );
                        break;
                    case "IsPreviewVisible":
                        this.isPreviewVisible = (DefaultableBoolean)Serialization.Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.isPreviewVisible );
                        break;
                    case "ItemAppearance":
                        this.itemAppearanceHolder = (AppearanceHolder)Serialization.Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.itemAppearanceHolder );
                        break;
                    case "ItemDescriptionAreaAppearance":
                        this.itemDescriptionAreaAppearanceHolder = (AppearanceHolder)Serialization.Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.itemDescriptionAreaAppearanceHolder );
                        break;
                    case "ItemDescriptionBodyAppearance":
                        this.itemDescriptionBodyAppearanceHolder = (AppearanceHolder)Serialization.Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.itemDescriptionBodyAppearanceHolder );
                        break;
                    case "ItemDescriptionHeaderAppearance":
                        this.itemDescriptionHeaderAppearanceHolder = (AppearanceHolder)Serialization.Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.itemDescriptionHeaderAppearanceHolder );
                        break;
                    case "ItemDescriptionLocation":
                        this.itemDescriptionLocation = (NavigatorItemDescriptionLocation)Serialization.Utils.DeserializeProperty( entry, typeof( NavigatorItemDescriptionLocation ), this.itemDescriptionLocation );
                        break;
                    case "ListHeaderAppearance":
                        this.listHeaderAppearanceHolder = (AppearanceHolder)Serialization.Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.listHeaderAppearanceHolder );
                        break;
                    case "MaxItemsPerColumn":
                        this.maxItemsPerColumn = (int)Serialization.Utils.DeserializeProperty( entry, typeof(int), this.maxItemsPerColumn );
                        break;
                    case "MdiListCaption":
                        // The value is read with "as", so a value that is not a string yields
                        // null. That null is treated as the default caption.
                        this.mdiListCaption = Serialization.Utils.DeserializeProperty( entry, typeof(string), this.mdiListCaption ) as string;
                        break;
                    case "MdiListMaxColumns":
                        this.mdiListMaxColumns = (int)Serialization.Utils.DeserializeProperty( entry, typeof(int), this.mdiListMaxColumns );
                        break;
                    case "NavigatorStyle":
                        this.navigatorStyle = (NavigatorStyle)Serialization.Utils.DeserializeProperty( entry, typeof( NavigatorStyle ), this.navigatorStyle );
                        break;
                    case "PaneListCaption":
                        this.paneListCaption = Serialization.Utils.DeserializeProperty( entry, typeof(string), this.paneListCaption ) as string;
                        break;
                    case "PaneListMaxColumns":
                        this.paneListMaxColumns = (int)Serialization.Utils.DeserializeProperty( entry, typeof(int), this.paneListMaxColumns );
                        break;
                    case "SelectedItemAppearance":
                        this.selectedItemAppearanceHolder = (AppearanceHolder)Serialization.Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.selectedItemAppearanceHolder );
                        break;
                    #pragma warning disable 612, 618 // disable 'obsolete' warning
                    case "ShowDescriptionArea":
                        // The current ShowDescriptionArea value is passed as the fallback, and it
                        // is derived from itemDescriptionLocation as read so far. Only a stored
                        // false has an effect, forcing the location to None. A stored true leaves
                        // the location alone. Entries are processed in stored order, so an
                        // ItemDescriptionLocation entry that comes after this one overwrites the
                        // None set here.
                        bool showDescriptionArea = (bool)Serialization.Utils.DeserializeProperty( entry, typeof(bool), this.ShowDescriptionArea );

                        // If ShowDescriptionArea was false, then for the current implementation set the ItemDescriptionLocation to None
                        if (showDescriptionArea == false)
                            this.itemDescriptionLocation = NavigatorItemDescriptionLocation.None;

                        break;
                    #pragma warning restore 612, 618 // restore 'obsolete' warning

                    // Entry names that are not recognised, apart from the tag, are skipped
                    // silently. A layout that carries extra entries still loads.
                    default:
                        if ( entry.Name == TagSerializationName )
                            this.DeserializeTag( entry );
                        break;
                }	
            }
        }

        #endregion // Constructor

        #region Methods

        #region Public

		/// <summary>
		/// Get object data.
		/// </summary>
		/// <param name="info">Serializetion info.</param>
		/// <param name="context"></param>		
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
            if ( this.ShouldSerializeAppearance( ) )
                Serialization.Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			// Each property is written only when it differs from its default. The constructor's
			// defaults stand in for everything omitted, so the default constants must match on
			// both sides.
			if ( !this.Enabled )
				Serialization.Utils.SerializeProperty( info, "Enabled", this.enabled );

            if ( this.ShouldSerializeFooterAreaAppearance( ) )
                Serialization.Utils.SerializeProperty( info, "FooterAreaAppearance", this.footerAreaAppearanceHolder );

            if ( this.ShouldSerializeHeaderAreaAppearance( ) )
                Serialization.Utils.SerializeProperty( info, "HeaderAreaAppearance", this.headerAreaAppearanceHolder );

            if ( this.ShouldSerializeHotTrackedItemAreaAppearance( ) )
                Serialization.Utils.SerializeProperty( info, "HotTrackedItemAreaAppearance", this.hotTrackedItemAreaAppearanceHolder );

			// Default is the unset state. It is resolved later against the navigator style, so it
			// is never stored.
			if ( DefaultableBoolean.Default != this.IsItemIconVisibleInHeader )
				Serialization.Utils.SerializeProperty( info, "IsItemIconVisibleInHeader", this.isItemIconVisibleInHeader );

			if ( DefaultableBoolean.Default != this.IsPreviewVisible )
				Serialization.Utils.SerializeProperty( info, "IsPreviewVisible", this.isPreviewVisible );

            if ( this.ShouldSerializeItemAppearance( ) )
                Serialization.Utils.SerializeProperty( info, "ItemAppearance", this.itemAppearanceHolder );

            if ( this.ShouldSerializeItemDescriptionAreaAppearance( ) )
                Serialization.Utils.SerializeProperty( info, "ItemDescriptionAreaAppearance", this.itemDescriptionAreaAppearanceHolder );

            if ( this.ShouldSerializeItemDescriptionBodyAppearance( ) )
                Serialization.Utils.SerializeProperty( info, "ItemDescriptionBodyAppearance", this.itemDescriptionBodyAppearanceHolder );

            if ( this.ShouldSerializeItemDescriptionHeaderAppearance( ) )
                Serialization.Utils.SerializeProperty( info, "ItemDescriptionHeaderAppearance", this.itemDescriptionHeaderAppearanceHolder );

			if ( NavigatorItemDescriptionLocation.Default != this.ItemDescriptionLocation )
				Serialization.Utils.SerializeProperty( info, "ItemDescriptionLocation", this.itemDescriptionLocation );

            if ( this.ShouldSerializeListHeaderAppearance( ) )
                Serialization.Utils.SerializeProperty( info, "ListHeaderAppearance", this.listHeaderAppearanceHolder );

			if ( DEFAULT_MAXITEMSPERCOLUMN != this.MaxItemsPerColumn )
				Serialization.Utils.SerializeProperty( info, "MaxItemsPerColumn", this.maxItemsPerColumn );

			// A caption counts as set whenever its field is non-null, and that includes an empty
			// string. The localized default text is never stored.
			if ( this.ShouldSerializeMdiListCaption( ) )
				Serialization.Utils.SerializeProperty( info, "MdiListCaption", this.mdiListCaption );

			if ( DEFAULT_MAXCOLUMNS != this.MdiListMaxColumns )
				Serialization.Utils.SerializeProperty( info, "MdiListMaxColumns", this.mdiListMaxColumns );

			if ( NavigatorStyle.Default != this.NavigatorStyle )
				Serialization.Utils.SerializeProperty( info, "NavigatorStyle", this.navigatorStyle );

            if ( this.ShouldSerializePaneListCaption( ) )
                Serialization.Utils.SerializeProperty( info, "PaneListCaption", this.paneListCaption );

			if ( DEFAULT_MAXCOLUMNS != this.PaneListMaxColumns )
				Serialization.Utils.SerializeProperty( info, "PaneListMaxColumns", this.paneListMaxColumns );

            if ( this.ShouldSerializeSelectedItemAppearance( ) )
                Serialization.Utils.SerializeProperty( info, "SelectedItemAppearance", this.selectedItemAppearanceHolder );

            #pragma warning disable 612, 618 // disable 'obsolete' warning
            // The legacy entry is written only when the location is None. The location itself is
            // written too, since None differs from Default. When both are read back, each of them
            // yields None, whichever comes first.
            if ( !this.ShowDescriptionArea )
				Serialization.Utils.SerializeProperty( info, "ShowDescriptionArea", this.ShowDescriptionArea );
            #pragma warning restore 612, 618 // restore 'obsolete' warning
        
            if ( this.ShouldSerializeTag( ) )
                this.SerializeTag( info );

            // The virtual hook runs after the base entries, so a derived class can add its own
            // entries. Their names must not collide with the names used above, because the
            // deserializing constructor would treat them as base properties.
            this.GetObjectData( info, context );
        }

		/// <summary>
		/// Called when deserialization has been completed.
		/// </summary>
		/// <param name="sender">Sender object.</param>        
		void IDeserializationCallback.OnDeserialization( Object sender )
        {
            // A holder missing from the layout stays null here and is created later on demand by
            // its property getter.
            if( this.appearanceHolder != null )
                this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if ( this.footerAreaAppearanceHolder != null )
                this.footerAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if ( this.headerAreaAppearanceHolder != null )
                this.headerAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if ( this.hotTrackedItemAreaAppearanceHolder != null )
                this.hotTrackedItemAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if ( this.itemAppearanceHolder != null )
                this.itemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if ( this.itemDescriptionAreaAppearanceHolder != null )
                this.itemDescriptionAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if ( this.itemDescriptionBodyAppearanceHolder != null )
                this.itemDescriptionBodyAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if ( this.itemDescriptionHeaderAppearanceHolder != null )
                this.itemDescriptionHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if ( this.listHeaderAppearanceHolder != null )
                this.listHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if ( this.selectedItemAppearanceHolder != null )
                this.selectedItemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            // Holders created by the deserializing constructor were never subscribed, so the
            // handler is attached here, once the object graph is complete. Without it, changes to
            // a loaded appearance would not be forwarded as property changes. This must run only
            // once per deserialized instance, or the handler is attached twice. The virtual hook
            // runs last so that derived classes see holders that are already wired up.
            this.OnDeserialization( sender );
        }

        /// <summary>
        /// Returns a boolean value indicating whether any new properties have been set.
        /// </summary>
        /// <remarks>
        /// <para class="body">This method is used to determine whether a new <see cref="NavigatorSettings"/> instance has any propertys that differ from its defaults.</para>
        /// </remarks>
        public bool ShouldSerialize()
        {
            // This condition list mirrors the write conditions in GetObjectData, so the two must
            // be kept in step when a property is added. ShowDescriptionArea is left out because
            // its state is fully covered by ItemDescriptionLocation.
            return
                this.ShouldSerializeAppearance( )
                || false == this.Enabled
                || this.ShouldSerializeFooterAreaAppearance( )
                || this.ShouldSerializeHeaderAreaAppearance( )
                || this.ShouldSerializeHotTrackedItemAreaAppearance( )
                || DefaultableBoolean.Default != this.IsItemIconVisibleInHeader
                || DefaultableBoolean.Default != this.IsPreviewVisible
                || this.ShouldSerializeItemAppearance( )
                || this.ShouldSerializeItemDescriptionAreaAppearance( )
                || this.ShouldSerializeItemDescriptionBodyAppearance( )
                || this.ShouldSerializeItemDescriptionHeaderAppearance( )
                || NavigatorItemDescriptionLocation.Default != this.ItemDescriptionLocation
                || this.ShouldSerializeListHeaderAppearance( )
                || DEFAULT_MAXITEMSPERCOLUMN != this.MaxItemsPerColumn
                || this.ShouldSerializeMdiListCaption( )
                || DEFAULT_MAXCOLUMNS != this.MdiListMaxColumns
                || NavigatorStyle.Default != this.NavigatorStyle
                || this.ShouldSerializePaneListCaption( )
                || DEFAULT_MAXCOLUMNS != this.PaneListMaxColumns
                || this.ShouldSerializeSelectedItemAppearance( )
                || this.ShouldSerializeTag( )
                ;
        }

        /// <summary>
        /// Restores the default state.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void Reset( )
        {
            // Each property is reset through its public setter or reset method. Only values that
            // actually change raise a notification, so resetting an instance that is already at
            // defaults raises none. The tag is cleared as well.
            this.ResetAppearance( );
            this.Enabled = DEFAULT_ENABLED;
            this.ResetFooterAreaAppearance( );
            this.ResetHeaderAreaAppearance( );
            this.ResetHotTrackedItemAreaAppearance( );
            this.IsItemIconVisibleInHeader = DefaultableBoolean.Default;
            this.IsPreviewVisible = DefaultableBoolean.Default;
            this.ResetItemAppearance( );
            this.ResetItemDescriptionAreaAppearance( );
            this.ResetItemDescriptionBodyAppearance( );
            this.ResetItemDescriptionHeaderAppearance( );
            this.ItemDescriptionLocation = NavigatorItemDescriptionLocation.Default;
            this.ResetListHeaderAppearance( );
            this.MaxItemsPerColumn = DEFAULT_MAXITEMSPERCOLUMN;
            this.ResetMdiListCaption( );
            this.MdiListMaxColumns = DEFAULT_MAXCOLUMNS;
            this.NavigatorStyle = NavigatorStyle.Default;
            this.ResetPaneListCaption( );
            this.PaneListMaxColumns = DEFAULT_MAXCOLUMNS;
            this.ResetSelectedItemAppearance( );
            this.ResetTag( );
        }

        #endregion Public

        #region Protected & Internal

		/// <summary>
		/// Called when the object has been disposed.
		/// </summary>
        protected override void OnDispose( )
        {
            // The manager reference is dropped so that no holder is given its appearance
            // collection again during or after disposal.
            this.manager = null;

            if ( this.appearanceHolder != null )
            {
                // Unsubscribing before Reset keeps the holder's own reset from being forwarded
                // back as a property change of an object that is being disposed. The field is then
                // nulled, so a later read of the property would create a fresh,
                // unsubscribed-to-manager holder.
                this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.appearanceHolder.Reset( );
                this.appearanceHolder = null;
            }

            if ( this.footerAreaAppearanceHolder != null )
            {
                this.footerAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.footerAreaAppearanceHolder.Reset( );
                this.footerAreaAppearanceHolder = null;
            }

            if ( this.headerAreaAppearanceHolder != null )
            {
                this.headerAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.headerAreaAppearanceHolder.Reset( );
                this.headerAreaAppearanceHolder = null;
            }

            if ( this.hotTrackedItemAreaAppearanceHolder != null )
            {
                this.hotTrackedItemAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.hotTrackedItemAreaAppearanceHolder.Reset( );
                this.hotTrackedItemAreaAppearanceHolder = null;
            }

            if ( this.itemAppearanceHolder != null )
            {
                this.itemAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.itemAppearanceHolder.Reset( );
                this.itemAppearanceHolder = null;
            }

            if ( this.itemDescriptionAreaAppearanceHolder != null )
            {
                this.itemDescriptionAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.itemDescriptionAreaAppearanceHolder.Reset( );
                this.itemDescriptionAreaAppearanceHolder = null;
            }

            if ( this.itemDescriptionBodyAppearanceHolder != null )
            {
                this.itemDescriptionBodyAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.itemDescriptionBodyAppearanceHolder.Reset( );
                this.itemDescriptionBodyAppearanceHolder = null;
            }

            if ( this.itemDescriptionHeaderAppearanceHolder != null )
            {
                this.itemDescriptionHeaderAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.itemDescriptionHeaderAppearanceHolder.Reset( );
                this.itemDescriptionHeaderAppearanceHolder = null;
            }

            if ( this.listHeaderAppearanceHolder != null )
            {
                this.listHeaderAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.listHeaderAppearanceHolder.Reset( );
                this.listHeaderAppearanceHolder = null;
            }

            if ( this.selectedItemAppearanceHolder != null )
            {
                this.selectedItemAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.selectedItemAppearanceHolder.Reset( );
                this.selectedItemAppearanceHolder = null;
            }

            // Cleanup is finished by calling base.OnDispose.
            base.OnDispose( );
        }

		/// <summary>
		/// Get serializable data.
		/// </summary>
		/// <param name="info">Serializetion info.</param>
		/// <param name="context"></param>		
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
        {
        }

		/// <summary>
		/// Initializes this instance from the specified source.
		/// </summary>
		/// <param name="source">Source from which to initialize.</param>		
        protected internal virtual void InitializeFrom( NavigatorSettings source )
        {
            // Reset runs first so that anything the source does not carry falls back to its
            // default. With a null source the instance simply ends up at defaults. Reset goes
            // through the setters and reset methods, so it can raise change notifications before
            // any copying starts.
            this.Reset( );

            if ( source == null )
                return;

            if ( source.HasAppearance )
            {
                // Reading the property is what makes this branch work: the getter creates the
                // holder if needed, subscribes to its changes and attaches the manager's
                // appearance collection. Without it, the next line could run on a null holder. The
                // local is never read.
                AppearanceBase tmp = this.Appearance;

                this.appearanceHolder.InitializeFrom( source.appearanceHolder );
            }
            else if ( this.HasAppearance )
                this.appearanceHolder.Reset( );

            if ( source.HasFooterAreaAppearance )
            {
                AppearanceBase tmp = this.FooterAreaAppearance;

                this.footerAreaAppearanceHolder.InitializeFrom( source.footerAreaAppearanceHolder );
            }
            else if ( this.HasFooterAreaAppearance )
                this.footerAreaAppearanceHolder.Reset( );

            if ( source.HasHeaderAreaAppearance )
            {
                AppearanceBase tmp = this.HeaderAreaAppearance;

                this.headerAreaAppearanceHolder.InitializeFrom( source.headerAreaAppearanceHolder );
            }
            else if ( this.HasHeaderAreaAppearance )
                this.headerAreaAppearanceHolder.Reset( );

            if ( source.HasHotTrackedItemAreaAppearance )
            {
                AppearanceBase tmp = this.HotTrackedItemAreaAppearance;

                this.hotTrackedItemAreaAppearanceHolder.InitializeFrom( source.hotTrackedItemAreaAppearanceHolder );
            }
            else if ( this.HasHotTrackedItemAreaAppearance )
                this.hotTrackedItemAreaAppearanceHolder.Reset( );

            if ( source.HasItemAppearance )
            {
                AppearanceBase tmp = this.ItemAppearance;

                this.itemAppearanceHolder.InitializeFrom( source.itemAppearanceHolder );
            }
            else if ( this.HasItemAppearance )
                this.itemAppearanceHolder.Reset( );

            if ( source.HasItemDescriptionAreaAppearance )
            {
                AppearanceBase tmp = this.ItemDescriptionAreaAppearance;

                this.itemDescriptionAreaAppearanceHolder.InitializeFrom( source.itemDescriptionAreaAppearanceHolder );
            }
            else if ( this.HasItemDescriptionAreaAppearance )
                this.itemDescriptionAreaAppearanceHolder.Reset( );

            if ( source.HasItemDescriptionBodyAppearance )
            {
                AppearanceBase tmp = this.ItemDescriptionBodyAppearance;

                this.itemDescriptionBodyAppearanceHolder.InitializeFrom( source.itemDescriptionBodyAppearanceHolder );
            }
            else if ( this.HasItemDescriptionBodyAppearance )
                this.itemDescriptionBodyAppearanceHolder.Reset( );

            if ( source.HasItemDescriptionHeaderAppearance )
            {
                AppearanceBase tmp = this.ItemDescriptionHeaderAppearance;

                this.itemDescriptionHeaderAppearanceHolder.InitializeFrom( source.itemDescriptionHeaderAppearanceHolder );
            }
            else if ( this.HasItemDescriptionHeaderAppearance )
                this.itemDescriptionHeaderAppearanceHolder.Reset( );

            if ( source.HasListHeaderAppearance )
            {
                AppearanceBase tmp = this.ListHeaderAppearance;

                this.listHeaderAppearanceHolder.InitializeFrom( source.listHeaderAppearanceHolder );
            }
            else if ( this.HasListHeaderAppearance )
                this.listHeaderAppearanceHolder.Reset( );

            if ( source.HasSelectedItemAppearance )
            {
                AppearanceBase tmp = this.SelectedItemAppearance;

                this.selectedItemAppearanceHolder.InitializeFrom( source.selectedItemAppearanceHolder );
            }
            else if ( this.HasSelectedItemAppearance )
                this.selectedItemAppearanceHolder.Reset( );

            // The simple values are written straight to the fields, not through the setters. That
            // means no change notification is raised for them and the enum and range checks in the
            // setters do not run. The source is assumed to hold values that already passed those
            // checks.
            this.enabled = source.enabled;
            this.isItemIconVisibleInHeader = source.isItemIconVisibleInHeader;
            this.isPreviewVisible = source.isPreviewVisible;
            this.itemDescriptionLocation = source.itemDescriptionLocation;
            this.maxItemsPerColumn = source.maxItemsPerColumn;
            this.mdiListCaption = source.mdiListCaption;
            this.mdiListMaxColumns = source.mdiListMaxColumns;
            this.navigatorStyle = source.navigatorStyle;
            this.paneListCaption = source.paneListCaption;
            this.paneListMaxColumns = source.paneListMaxColumns;
            
            // The tag is copied only when the source has one. Otherwise the value cleared by Reset
            // stays.
            if ( source.ShouldSerializeTag( ) )
                this.tagValue = source.Tag;
        }

		/// <summary>
		/// Called when the object has been deserialized.
		/// </summary>
		/// <param name="sender">Sender object.</param>        
        protected virtual void OnDeserialization( Object sender )
        {
        }

        /// <summary>
		/// Called when a sub object is being modified.
		/// </summary>
		/// <param name="propChange">Modifications being made.</param>		
        protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange )
        {
            // The source of a change is compared by reference against each holder's root
            // appearance to find out which property changed. The first match wins, and only one
            // notification is raised. The Has check guards against a null holder or an empty one.
            // Changes that match no holder, such as those from the tag, are passed to the base
            // class.
            if ( this.HasAppearance && object.ReferenceEquals( this.appearanceHolder.RootAppearance, propChange.Source ) )
                this.NotifyPropChange( PropertyIds.NavigatorAppearance );
            else if ( this.HasFooterAreaAppearance && object.ReferenceEquals( this.footerAreaAppearanceHolder.RootAppearance, propChange.Source ) )
                this.NotifyPropChange( PropertyIds.NavigatorFooterAreaAppearance );
            else if ( this.HasHeaderAreaAppearance && object.ReferenceEquals( this.headerAreaAppearanceHolder.RootAppearance, propChange.Source ) )
                this.NotifyPropChange( PropertyIds.NavigatorHeaderAreaAppearance );
            else if ( this.HasHotTrackedItemAreaAppearance && object.ReferenceEquals( this.hotTrackedItemAreaAppearanceHolder.RootAppearance, propChange.Source ) )
                this.NotifyPropChange( PropertyIds.NavigatorHotTrackedItemAreaAppearance );
            else if ( this.HasItemAppearance && object.ReferenceEquals( this.itemAppearanceHolder.RootAppearance, propChange.Source ) )
                this.NotifyPropChange( PropertyIds.NavigatorItemAppearance );
            else if ( this.HasItemDescriptionAreaAppearance && object.ReferenceEquals( this.itemDescriptionAreaAppearanceHolder.RootAppearance, propChange.Source ) )
                this.NotifyPropChange( PropertyIds.NavigatorItemDescriptionAreaAppearance );
            else if ( this.HasItemDescriptionBodyAppearance && object.ReferenceEquals( this.itemDescriptionBodyAppearanceHolder.RootAppearance, propChange.Source ) )
                this.NotifyPropChange( PropertyIds.NavigatorItemDescriptionBodyAppearance );
            else if ( this.HasItemDescriptionHeaderAppearance && object.ReferenceEquals( this.itemDescriptionHeaderAppearanceHolder.RootAppearance, propChange.Source ) )
                this.NotifyPropChange( PropertyIds.NavigatorItemDescriptionHeaderAppearance );
            else if ( this.HasListHeaderAppearance && object.ReferenceEquals( this.listHeaderAppearanceHolder.RootAppearance, propChange.Source ) )
                this.NotifyPropChange( PropertyIds.NavigatorListHeaderAppearance );
            else if ( this.HasSelectedItemAppearance && object.ReferenceEquals( this.selectedItemAppearanceHolder.RootAppearance, propChange.Source ) )
                this.NotifyPropChange( PropertyIds.NavigatorSelectedItemAppearance );
            else
				base.OnSubObjectPropChanged( propChange );
        }

        /// <summary>
        /// Initializes the control.
        /// </summary>
        /// <param name="manager"></param>
        internal void InitControl( UltraDockManager manager )
        {
            // Once a manager is set, every appearance getter and setter attaches the holders to
            // the manager's appearance collection. It also changes how NavigatorStyleResolved
            // resolves Default.
            this.manager = manager;
        }

        #endregion Protected & Internal

        #endregion Methods

        #region Properties

        #region Public Properties

        #region Appearance

		/// <summary>
		/// Returns or sets the foreground and background colors, text rendering mode, image, text horizontal alignment, and text vertical alignment for a control's interface elements. 
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>Appearance</b> object allows you to set or get the various properties of an object that affect the paint sequence of the specified interface element.</para>
		/// </remarks>
        [LocalizedDescription("LD_NavigatorSettings_P_Appearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        public AppearanceBase Appearance
        {
            get
            {
                // The holder is created lazily on first read and subscribed right away. A bare
                // read can therefore allocate a holder even when nothing is ever assigned, but
                // HasAppearance stays false until an appearance is actually held.
                if ( this.appearanceHolder == null )
                {
                    this.appearanceHolder = new AppearanceHolder( );
                    this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                // The collection is reassigned on every read, so the holder follows whatever
                // appearance collection the manager currently exposes. Before InitControl, or with
                // no manager, the holder keeps whatever collection it last had.
                if ( this.manager != null )
                    this.appearanceHolder.Collection = this.manager.Appearances;

                return this.appearanceHolder.Appearance;
            }

            set
            {
                // Assigning the same appearance again does nothing and raises no notification. A
                // holder that is missing or empty always takes the value, even when the value is
                // null.
                if ( this.appearanceHolder == null || !this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance )
                {
                    if ( this.appearanceHolder == null )
                    {
                        this.appearanceHolder = new AppearanceHolder( );
                        this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    if ( this.manager != null )
                        this.appearanceHolder.Collection = this.manager.Appearances;

                    // Assigning the collection before the appearance lets the holder resolve the
                    // value against the manager's appearances at the moment it is set.
                    this.appearanceHolder.Appearance = value;

                    this.NotifyPropChange( PropertyIds.NavigatorAppearance );
                }
            }
        }

		/// <summary>
		/// Returns true if the specified interface has an associated <see cref="Infragistics.Win.Appearance"/> instance.
		/// </summary>
		/// <remarks>
		/// <para>Use this method to determine if the component has an associated <see cref="Infragistics.Win.Appearance"/> instance for the given interface element.</para>
		/// </remarks>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool HasAppearance
        {
            get
            {
                // Unlike the Appearance getter, this check never creates a holder, so it is the
                // form to use when creating one as a side effect must be avoided.
                return this.appearanceHolder == null
                    ? false
                    : this.appearanceHolder.HasAppearance;
            }
        }

        /// <summary>
		/// Returns true if the Appearance property should be serialized.
		/// </summary>
        protected bool ShouldSerializeAppearance( )
        {
            // An empty holder is never written. A holder with an appearance is written only when
            // the holder itself reports something worth storing.
            if ( !this.HasAppearance )
                return false;

            return this.appearanceHolder.ShouldSerialize( );
        }

        /// <summary>
        /// Resets the appearance to default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetAppearance( )
        {
            // The notification is raised only when an appearance was actually held, so resetting
            // an unset appearance stays silent.
            if ( this.HasAppearance )
            {
                this.appearanceHolder.Reset( );

                this.NotifyPropChange( PropertyIds.NavigatorAppearance );
            }
        }

        #endregion Appearance

        #region Enabled

		/// <summary>
		/// Determines whether a <see cref="Infragistics.Win.UltraWinDock.NavigatorDialog"/> can be opened via a user interface action.
		/// </summary>
		/// <remarks>
		/// <para class="body">By default, the <b>Enabled</b> property is set to <b>true</b> allowing the end-user to open the <see cref="Infragistics.Win.UltraWinDock.NavigatorDialog"/>. If the <b>Enabled</b> property is set to <b>false</b> the <see cref="Infragistics.Win.UltraWinDock.NavigatorDialog"/> cannot be opened via a user interface action (a keystroke combination or window menu selection), but can still be displayed by using the <see cref="UltraDockManager.ShowNavigator()"/> method.</para>
		/// </remarks>
        [LocalizedDescription("LD_NavigatorSettings_P_Enabled")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue( DEFAULT_ENABLED )]
        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                // The notification is raised only on an actual change.
                if ( this.enabled != value )
                {
                    this.enabled = value;

                    this.NotifyPropChange( PropertyIds.NavigatorEnabled );
                }
            }
        }

        #endregion Enabled

        #region FooterAreaAppearance

		/// <summary>
		/// Returns or sets the foreground and background colors, text rendering mode, image, text horizontal alignment, and text vertical alignment for a control's interface elements. 
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>Appearance</b> object allows you to set or get the various properties of an object that affect the paint sequence of the specified interface element.</para>
		/// </remarks>
        [LocalizedDescription("LD_NavigatorSettings_P_FooterAreaAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase FooterAreaAppearance
        {
            get
            {
                if ( this.footerAreaAppearanceHolder == null )
                {
                    this.footerAreaAppearanceHolder = new AppearanceHolder( );
                    this.footerAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( this.manager != null )
                    this.footerAreaAppearanceHolder.Collection = this.manager.Appearances;

                return this.footerAreaAppearanceHolder.Appearance;
            }

            set
            {
                // The same no-op rule applies to this setter: a repeated assignment of the current
                // appearance raises nothing.
                if ( this.footerAreaAppearanceHolder == null || !this.footerAreaAppearanceHolder.HasAppearance || value != this.footerAreaAppearanceHolder.Appearance )
                {
                    if ( this.footerAreaAppearanceHolder == null )
                    {
                        this.footerAreaAppearanceHolder = new AppearanceHolder( );
                        this.footerAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    if ( this.manager != null )
                        this.footerAreaAppearanceHolder.Collection = this.manager.Appearances;

                    this.footerAreaAppearanceHolder.Appearance = value;

                    this.NotifyPropChange( PropertyIds.NavigatorFooterAreaAppearance );
                }
            }
        }

		/// <summary>
		/// Returns true if the specified interface has an associated <see cref="Infragistics.Win.Appearance"/> instance.
		/// </summary>
		/// <remarks>
		/// <para>Use this method to determine if the component has an associated <see cref="Infragistics.Win.Appearance"/> instance for the given interface element.</para>
		/// </remarks>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool HasFooterAreaAppearance
        {
            get
            {
                // This reports false for both a missing holder and an empty one, and it creates
                // nothing.
                return this.footerAreaAppearanceHolder == null
                    ? false
                    : this.footerAreaAppearanceHolder.HasAppearance;
            }
        }

        /// <summary>
		/// Returns true if the FooterAreaAppearance property should be serialized.
		/// </summary>
        protected bool ShouldSerializeFooterAreaAppearance( )
        {
            if ( !this.HasFooterAreaAppearance )
                return false;

            return this.footerAreaAppearanceHolder.ShouldSerialize( );
        }

        /// <summary>
        /// Resets the appearance to default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetFooterAreaAppearance( )
        {
            if ( this.HasFooterAreaAppearance )
            {
                this.footerAreaAppearanceHolder.Reset( );

                this.NotifyPropChange( PropertyIds.NavigatorFooterAreaAppearance );
            }
        }

        #endregion FooterAreaAppearance

        #region HeaderAreaAppearance

		/// <summary>
		/// Returns or sets the foreground and background colors, text rendering mode, image, text horizontal alignment, and text vertical alignment for a control's interface elements. 
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>Appearance</b> object allows you to set or get the various properties of an object that affect the paint sequence of the specified interface element.</para>
		/// </remarks>
        [LocalizedDescription("LD_NavigatorSettings_P_HeaderAreaAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase HeaderAreaAppearance
        {
            get
            {
                if ( this.headerAreaAppearanceHolder == null )
                {
                    this.headerAreaAppearanceHolder = new AppearanceHolder( );
                    this.headerAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( this.manager != null )
                    this.headerAreaAppearanceHolder.Collection = this.manager.Appearances;

                return this.headerAreaAppearanceHolder.Appearance;
            }

            set
            {
                // The same no-op rule applies to this setter: a repeated assignment of the current
                // appearance raises nothing.
                if ( this.headerAreaAppearanceHolder == null || !this.headerAreaAppearanceHolder.HasAppearance || value != this.headerAreaAppearanceHolder.Appearance )
                {
                    if ( this.headerAreaAppearanceHolder == null )
                    {
                        this.headerAreaAppearanceHolder = new AppearanceHolder( );
                        this.headerAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    if ( this.manager != null )
                        this.headerAreaAppearanceHolder.Collection = this.manager.Appearances;

                    this.headerAreaAppearanceHolder.Appearance = value;

                    this.NotifyPropChange( PropertyIds.NavigatorHeaderAreaAppearance );
                }
            }
        }

		/// <summary>
		/// Returns true if the specified interface has an associated <see cref="Infragistics.Win.Appearance"/> instance.
		/// </summary>
		/// <remarks>
		/// <para>Use this method to determine if the component has an associated <see cref="Infragistics.Win.Appearance"/> instance for the given interface element.</para>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false )]
        public bool HasHeaderAreaAppearance
        {
            get
            {
                return this.headerAreaAppearanceHolder == null
                    ? false
                    : this.headerAreaAppearanceHolder.HasAppearance;
            }
        }

        /// <summary>
		/// Returns true if the HeaderAreaAppearance property should be serialized.
		/// </summary>
        protected bool ShouldSerializeHeaderAreaAppearance( )
        {
            if ( !this.HasHeaderAreaAppearance )
                return false;

            return this.headerAreaAppearanceHolder.ShouldSerialize( );
        }

        /// <summary>
        /// Resets the appearance to default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetHeaderAreaAppearance( )
        {
            if ( this.HasHeaderAreaAppearance )
            {
                this.headerAreaAppearanceHolder.Reset( );

                this.NotifyPropChange( PropertyIds.NavigatorHeaderAreaAppearance );
            }
        }

        #endregion HeaderAreaAppearance

        #region HotTrackedItemAreaAppearance

        /// <summary>
        /// Returns or sets the foreground and background colors, text rendering mode, image, text horizontal alignment, and text vertical alignment for a control's interface elements. 
        /// </summary>
        /// <remarks>
        /// <para class="body">The <b>Appearance</b> object allows you to set or get the various properties of an object that affect the paint sequence of the specified interface element.</para>
        /// </remarks>
        [LocalizedDescription("LD_NavigatorSettings_P_HotTrackedItemAreaAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase HotTrackedItemAreaAppearance
        {
            get
            {
                if ( this.hotTrackedItemAreaAppearanceHolder == null )
                {
                    this.hotTrackedItemAreaAppearanceHolder = new AppearanceHolder( );
                    this.hotTrackedItemAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( this.manager != null )
                    this.hotTrackedItemAreaAppearanceHolder.Collection = this.manager.Appearances;

                return this.hotTrackedItemAreaAppearanceHolder.Appearance;
            }

            set
            {
                // The same no-op rule applies to this setter: a repeated assignment of the current
                // appearance raises nothing.
                if ( this.hotTrackedItemAreaAppearanceHolder == null || !this.hotTrackedItemAreaAppearanceHolder.HasAppearance || value != this.hotTrackedItemAreaAppearanceHolder.Appearance )
                {
                    if ( this.hotTrackedItemAreaAppearanceHolder == null )
                    {
                        this.hotTrackedItemAreaAppearanceHolder = new AppearanceHolder( );
                        this.hotTrackedItemAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    if ( this.manager != null )
                        this.hotTrackedItemAreaAppearanceHolder.Collection = this.manager.Appearances;

                    this.hotTrackedItemAreaAppearanceHolder.Appearance = value;

                    this.NotifyPropChange( PropertyIds.NavigatorHotTrackedItemAreaAppearance );
                }
            }
        }

        /// <summary>
        /// Returns true if the specified interface has an associated <see cref="Infragistics.Win.Appearance"/> instance.
        /// </summary>
        /// <remarks>
        /// <para>Use this method to determine if the component has an associated <see cref="Infragistics.Win.Appearance"/> instance for the given interface element.</para>
        /// </remarks>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false )]
        public bool HasHotTrackedItemAreaAppearance
        {
            get
            {
                return this.hotTrackedItemAreaAppearanceHolder == null
                    ? false
                    : this.hotTrackedItemAreaAppearanceHolder.HasAppearance;
            }
        }

        /// <summary>
        /// Returns true if the HotTrackedItemAreaAppearance property should be serialized.
        /// </summary>
        protected bool ShouldSerializeHotTrackedItemAreaAppearance( )
        {
            if ( !this.HasHotTrackedItemAreaAppearance )
                return false;

            return this.hotTrackedItemAreaAppearanceHolder.ShouldSerialize( );
        }
        
        /// <summary>
        /// Resets the appearance to default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetHotTrackedItemAreaAppearance( )
        {
            if ( this.HasHotTrackedItemAreaAppearance )
            {
                this.hotTrackedItemAreaAppearanceHolder.Reset( );

                this.NotifyPropChange( PropertyIds.NavigatorHotTrackedItemAreaAppearance );
            }
        }

        #endregion HotTrackedItemAreaAppearance

        #region IsItemIconVisibleInHeader

		/// <summary>
		/// Determines if the item icon is displayed in the header area of the <see cref="Infragistics.Win.UltraWinDock.NavigatorDialog"/>.
		/// </summary>
		/// <exception cref="ArgumentException"><paramref name="value"/> is not a valid member of the <see cref="DefaultableBoolean"/> enumeration.</exception>
		/// <remarks>
		/// <p class="body">The present visual design of the <see cref="Infragistics.Win.UltraWinDock.NavigatorDialog"/> does not display the item icon. This property has been implemented to provide support for future visual designs.</p>
		/// </remarks>
        [DefaultValue( DefaultableBoolean.Default )]
        [LocalizedDescription("LD_NavigatorSettings_P_IsItemIconVisibleInHeader")]
        [LocalizedCategory("LC_Appearance")]
        public DefaultableBoolean IsItemIconVisibleInHeader
        {
            get
            {
                return this.isItemIconVisibleInHeader;
            }
            set
            {
                // The equality test comes before validation, so assigning the current value
                // returns early even in the unlikely case that it is undefined.
                if ( this.isItemIconVisibleInHeader == value )
                    return;

                // Enum.IsDefined rejects numeric values outside the declared members, for example
                // a value cast from an integer.
                if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
                    throw new InvalidEnumArgumentException("value", (int)value, typeof( DefaultableBoolean ) );

                this.isItemIconVisibleInHeader = value;

                this.NotifyPropChange( PropertyIds.NavigatorIsItemIconVisibleInHeader );
            }
        }
		/// <summary>
		/// Resolved value for <see cref="Infragistics.Win.UltraWinDock.NavigatorSettings.IsItemIconVisibleInHeader"/>.
		/// </summary>
		/// <remarks>
		/// <para class="body">Returns the value of <see cref="Infragistics.Win.UltraWinDock.NavigatorSettings.IsItemIconVisibleInHeader"/> if <see cref="Infragistics.Win.UltraWinDock.NavigatorSettings.IsItemIconVisibleInHeader"/> is not <see cref="Infragistics.Win.DefaultableBoolean.Default"/>, otherwise it returns <b>false</b> if <see cref="Infragistics.Win.UltraWinDock.NavigatorSettings.NavigatorStyleResolved"/> is <see cref="Infragistics.Win.UltraWinDock.NavigatorStyle.Dialog"/> or <b>true</b> otherwise.</para>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false )]
        public bool IsItemIconVisibleInHeaderResolved
        {
            get
            {
                // An explicit True or False wins. Only Default is resolved, through the style.
                if ( DefaultableBoolean.Default != this.isItemIconVisibleInHeader )
                    return DefaultableBoolean.True == this.isItemIconVisibleInHeader;

                // With Default, the icon is hidden for the Dialog style and shown for every other
                // resolved style.
                switch ( this.NavigatorStyleResolved )
                {
                    case NavigatorStyle.Dialog:
                        return false;

                    default:
                        return true;
                }
            }
        }

        #endregion IsItemIconVisibleInHeader

        #region IsPreviewVisible

		/// <summary>
		/// Determines if the preview of a selected item is displayed in the <see cref="Infragistics.Win.UltraWinDock.NavigatorDialog"/>.
		/// </summary>
		/// <remarks>
		/// <para class="body"><see cref="Infragistics.Win.UltraWinDock.NavigatorDialog"/> does not display preview of items.</para>
		/// </remarks>
        [ LocalizedDescription("LD_NavigatorSettings_P_IsPreviewVisible") ]
        [ LocalizedCategory("LC_Appearance" ) ]
        [ DefaultValue( DefaultableBoolean.Default ) ]
        public DefaultableBoolean IsPreviewVisible
        {
            get
            {
                return this.isPreviewVisible;
            }

            set
            {
                if ( this.isPreviewVisible == value )
                    return;

                if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
                    throw new InvalidEnumArgumentException("value", (int)value, typeof( DefaultableBoolean ) );

                this.isPreviewVisible = value;

                this.NotifyPropChange( PropertyIds.NavigatorIsPreviewVisible );
            }
        }

		/// <summary>
		/// Resolved value for <see cref="Infragistics.Win.UltraWinDock.NavigatorSettings.IsPreviewVisible"/>.
		/// </summary>
		/// <remarks>
		/// <para class="body">Returns the value of <see cref="Infragistics.Win.UltraWinDock.NavigatorSettings.IsPreviewVisible"/> if <see cref="Infragistics.Win.UltraWinDock.NavigatorSettings.IsPreviewVisible"/> is not <see cref="Infragistics.Win.DefaultableBoolean.Default"/>, otherwise it returns <b>false</b> if <see cref="Infragistics.Win.UltraWinDock.NavigatorSettings.NavigatorStyleResolved"/> is <see cref="Infragistics.Win.UltraWinDock.NavigatorStyle.Dialog"/> or <b>true</b> otherwise.</para>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false )]
        public bool IsPreviewVisibleResolved
        {
            get
            {
                // The resolution is the same as for the header icon: an explicit value wins, and
                // with Default, Dialog resolves to false and every other style to true.
                if ( DefaultableBoolean.Default != this.isPreviewVisible )
                    return DefaultableBoolean.True == this.isPreviewVisible;

                switch ( this.NavigatorStyleResolved )
                {
                    case NavigatorStyle.Dialog:
                        return false;

                    default:
                        return true;
                }
            }
        }

        #endregion IsPreviewVisible

        #region ItemAppearance

		/// <summary>
		/// Returns or sets the foreground and background colors, text rendering mode, image, text horizontal alignment, and text vertical alignment for a control's interface elements. 
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>Appearance</b> object allows you to set or get the various properties of an object that affect the paint sequence of the specified interface element.</para>
		/// </remarks>
        [LocalizedDescription("LD_NavigatorSettings_P_ItemAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        public AppearanceBase ItemAppearance
        {
            get
            {
                if ( this.itemAppearanceHolder == null )
                {
                    this.itemAppearanceHolder = new AppearanceHolder( );
                    this.itemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( this.manager != null )
                    this.itemAppearanceHolder.Collection = this.manager.Appearances;

                return this.itemAppearanceHolder.Appearance;
            }

            set
            {
                // The same no-op rule applies to this setter: a repeated assignment of the current
                // appearance raises nothing.
                if ( this.itemAppearanceHolder == null || !this.itemAppearanceHolder.HasAppearance || value != this.itemAppearanceHolder.Appearance )
                {
                    if ( this.itemAppearanceHolder == null )
                    {
                        this.itemAppearanceHolder = new AppearanceHolder( );
                        this.itemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    if ( this.manager != null )
                        this.itemAppearanceHolder.Collection = this.manager.Appearances;

                    this.itemAppearanceHolder.Appearance = value;

                    this.NotifyPropChange( PropertyIds.NavigatorItemAppearance );
                }
            }
        }

		/// <summary>
		/// Returns true if the specified interface has an associated <see cref="Infragistics.Win.Appearance"/> instance.
		/// </summary>
		/// <remarks>
		/// <para>Use this method to determine if the component has an associated <see cref="Infragistics.Win.Appearance"/> instance for the given interface element.</para>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false )]
        public bool HasItemAppearance
        {
            get
            {
                return this.itemAppearanceHolder == null
                    ? false
                    : this.itemAppearanceHolder.HasAppearance;
            }
        }

        /// <summary>
		/// Returns true if the ItemAppearance property should be serialized.
		/// </summary>
        protected bool ShouldSerializeItemAppearance( )
        {
            if ( !this.HasItemAppearance )
                return false;

            return this.itemAppearanceHolder.ShouldSerialize( );
        }

        /// <summary>
        /// Resets the appearance to default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetItemAppearance( )
        {
            if ( this.HasItemAppearance )
            {
                this.itemAppearanceHolder.Reset( );

                this.NotifyPropChange( PropertyIds.NavigatorItemAppearance );
            }
        }

        #endregion ItemAppearance

        #region ItemDescriptionAreaAppearance

		/// <summary>
		/// Returns or sets the foreground and background colors, text rendering mode, image, text horizontal alignment, and text vertical alignment for a control's interface elements. 
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>Appearance</b> object allows you to set or get the various properties of an object that affect the paint sequence of the specified interface element.</para>
		/// </remarks>
        [LocalizedDescription("LD_NavigatorSettings_P_ItemDescriptionAreaAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        public AppearanceBase ItemDescriptionAreaAppearance
        {
            get
            {
                if ( this.itemDescriptionAreaAppearanceHolder == null )
                {
                    this.itemDescriptionAreaAppearanceHolder = new AppearanceHolder( );
                    this.itemDescriptionAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( this.manager != null )
                    this.itemDescriptionAreaAppearanceHolder.Collection = this.manager.Appearances;

                return this.itemDescriptionAreaAppearanceHolder.Appearance;
            }

            set
            {
                // The same no-op rule applies to this setter: a repeated assignment of the current
                // appearance raises nothing.
                if ( this.itemDescriptionAreaAppearanceHolder == null || !this.itemDescriptionAreaAppearanceHolder.HasAppearance || value != this.itemDescriptionAreaAppearanceHolder.Appearance )
                {
                    if ( this.itemDescriptionAreaAppearanceHolder == null )
                    {
                        this.itemDescriptionAreaAppearanceHolder = new AppearanceHolder( );
                        this.itemDescriptionAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    if ( this.manager != null )
                        this.itemDescriptionAreaAppearanceHolder.Collection = this.manager.Appearances;

                    this.itemDescriptionAreaAppearanceHolder.Appearance = value;

                    this.NotifyPropChange( PropertyIds.NavigatorItemDescriptionAreaAppearance );
                }
            }
        }

		/// <summary>
		/// Returns true if the specified interface has an associated <see cref="Infragistics.Win.Appearance"/> instance.
		/// </summary>
		/// <remarks>
		/// <para>Use this method to determine if the component has an associated <see cref="Infragistics.Win.Appearance"/> instance for the given interface element.</para>
		/// </remarks>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool HasItemDescriptionAreaAppearance
        {
            get
            {
                return this.itemDescriptionAreaAppearanceHolder == null
                    ? false
                    : this.itemDescriptionAreaAppearanceHolder.HasAppearance;
            }
        }

        /// <summary>
		/// Returns true if the ItemDescriptionAreaAppearance property should be serialized.
		/// </summary>
        protected bool ShouldSerializeItemDescriptionAreaAppearance( )
        {
            if ( !this.HasItemDescriptionAreaAppearance )
                return false;

            return this.itemDescriptionAreaAppearanceHolder.ShouldSerialize( );
        }

        /// <summary>
        /// Resets the appearance to default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetItemDescriptionAreaAppearance( )
        {
            if ( this.HasItemDescriptionAreaAppearance )
            {
                this.itemDescriptionAreaAppearanceHolder.Reset( );

                this.NotifyPropChange( PropertyIds.NavigatorItemDescriptionAreaAppearance );
            }
        }

        #endregion ItemDescriptionAreaAppearance

        #region ItemDescriptionBodyAppearance

		/// <summary>
		/// Returns or sets the foreground and background colors, text rendering mode, image, text horizontal alignment, and text vertical alignment for a control's interface elements. 
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>Appearance</b> object allows you to set or get the various properties of an object that affect the paint sequence of the specified interface element.</para>
		/// </remarks>
        [LocalizedDescription("LD_NavigatorSettings_P_ItemDescriptionBodyAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        public AppearanceBase ItemDescriptionBodyAppearance
        {
            get
            {
                if ( this.itemDescriptionBodyAppearanceHolder == null )
                {
                    this.itemDescriptionBodyAppearanceHolder = new AppearanceHolder( );
                    this.itemDescriptionBodyAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( this.manager != null )
                    this.itemDescriptionBodyAppearanceHolder.Collection = this.manager.Appearances;

                return this.itemDescriptionBodyAppearanceHolder.Appearance;
            }

            set
            {
                // The same no-op rule applies to this setter: a repeated assignment of the current
                // appearance raises nothing.
                if ( this.itemDescriptionBodyAppearanceHolder == null || !this.itemDescriptionBodyAppearanceHolder.HasAppearance || value != this.itemDescriptionBodyAppearanceHolder.Appearance )
                {
                    if ( this.itemDescriptionBodyAppearanceHolder == null )
                    {
                        this.itemDescriptionBodyAppearanceHolder = new AppearanceHolder( );
                        this.itemDescriptionBodyAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    if ( this.manager != null )
                        this.itemDescriptionBodyAppearanceHolder.Collection = this.manager.Appearances;

                    this.itemDescriptionBodyAppearanceHolder.Appearance = value;

                    this.NotifyPropChange( PropertyIds.NavigatorItemDescriptionBodyAppearance );
                }
            }
        }

		/// <summary>
		/// Returns true if the specified interface has an associated <see cref="Infragistics.Win.Appearance"/> instance.
		/// </summary>
		/// <remarks>
		/// <para>Use this method to determine if the component has an associated <see cref="Infragistics.Win.Appearance"/> instance for the given interface element.</para>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false )]
        public bool HasItemDescriptionBodyAppearance
        {
            get
            {
                return this.itemDescriptionBodyAppearanceHolder == null
                    ? false
                    : this.itemDescriptionBodyAppearanceHolder.HasAppearance;
            }
        }

        /// <summary>
		/// Returns true if the ItemDescriptionBodyAppearance property should be serialized.
		/// </summary>
        protected bool ShouldSerializeItemDescriptionBodyAppearance( )
        {
            if ( !this.HasItemDescriptionBodyAppearance )
                return false;

            return this.itemDescriptionBodyAppearanceHolder.ShouldSerialize( );
        }

        /// <summary>
        /// Resets the appearance to default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetItemDescriptionBodyAppearance( )
        {
            if ( this.HasItemDescriptionBodyAppearance )
            {
                this.itemDescriptionBodyAppearanceHolder.Reset( );

                this.NotifyPropChange( PropertyIds.NavigatorItemDescriptionBodyAppearance );
            }
        }

        #endregion ItemDescriptionBodyAppearance

        #region ItemDescriptionHeaderAppearance

		/// <summary>
		/// Returns or sets the foreground and background colors, text rendering mode, image, text horizontal alignment, and text vertical alignment for a control's interface elements. 
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>Appearance</b> object allows you to set or get the various properties of an object that affect the paint sequence of the specified interface element.</para>
		/// </remarks>
        [LocalizedDescription("LD_NavigatorSettings_P_ItemDescriptionHeaderAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        public AppearanceBase ItemDescriptionHeaderAppearance
        {
            get
            {
                if ( this.itemDescriptionHeaderAppearanceHolder == null )
                {
                    this.itemDescriptionHeaderAppearanceHolder = new AppearanceHolder( );
                    this.itemDescriptionHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( this.manager != null )
                    this.itemDescriptionHeaderAppearanceHolder.Collection = this.manager.Appearances;

                return this.itemDescriptionHeaderAppearanceHolder.Appearance;
            }

            set
            {
                // The same no-op rule applies to this setter: a repeated assignment of the current
                // appearance raises nothing.
                if ( this.itemDescriptionHeaderAppearanceHolder == null || !this.itemDescriptionHeaderAppearanceHolder.HasAppearance || value != this.itemDescriptionHeaderAppearanceHolder.Appearance )
                {
                    if ( this.itemDescriptionHeaderAppearanceHolder == null )
                    {
                        this.itemDescriptionHeaderAppearanceHolder = new AppearanceHolder( );
                        this.itemDescriptionHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    if ( this.manager != null )
                        this.itemDescriptionHeaderAppearanceHolder.Collection = this.manager.Appearances;

                    this.itemDescriptionHeaderAppearanceHolder.Appearance = value;

                    this.NotifyPropChange( PropertyIds.NavigatorItemDescriptionHeaderAppearance );
                }
            }
        }

		/// <summary>
		/// Returns true if the specified interface has an associated <see cref="Infragistics.Win.Appearance"/> instance.
		/// </summary>
		/// <remarks>
		/// <para>Use this method to determine if the component has an associated <see cref="Infragistics.Win.Appearance"/> instance for the given interface element.</para>
		/// </remarks>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool HasItemDescriptionHeaderAppearance
        {
            get
            {
                return this.itemDescriptionHeaderAppearanceHolder == null
                    ? false
                    : this.itemDescriptionHeaderAppearanceHolder.HasAppearance;
            }
        }

        /// <summary>
		/// Returns true if the ItemDescriptionHeaderAppearance property should be serialized.
		/// </summary>
        protected bool ShouldSerializeItemDescriptionHeaderAppearance( )
        {
            if ( !this.HasItemDescriptionHeaderAppearance )
                return false;

            return this.itemDescriptionHeaderAppearanceHolder.ShouldSerialize( );
        }

        /// <summary>
        /// Resets the appearance to default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetItemDescriptionHeaderAppearance( )
        {
            if ( this.HasItemDescriptionHeaderAppearance )
            {
                this.itemDescriptionHeaderAppearanceHolder.Reset( );

                this.NotifyPropChange( PropertyIds.NavigatorItemDescriptionHeaderAppearance );
            }
        }

        #endregion ItemDescriptionHeaderAppearance

        #region ItemDescriptionLocation

        /// <summary>
        /// Determines the location of the item description.
        /// </summary>
        /// <remarks>
        /// <p class="body">Default value for this property when set to <see cref="Infragistics.Win.UltraWinDock.NavigatorItemDescriptionLocation.Default"/> will depend on 
        /// the <see cref="Infragistics.Win.UltraWinDock.NavigatorStyle"/>. When style is<see cref="Infragistics.Win.UltraWinDock.NavigatorStyle.Dialog"/> 
        /// default value of this property is <see cref="Infragistics.Win.UltraWinDock.NavigatorItemDescriptionLocation.BelowLists"/>. For all 
        /// other styles item description is displayed in the header and footer area with default value of 
        /// <see cref="Infragistics.Win.UltraWinDock.NavigatorItemDescriptionLocation.HeaderAndFooter"/>.</p>
        /// </remarks>
        /// <exception cref="ArgumentException">
        /// <paramref name="value"/> is not a valid member of the <see cref="Infragistics.Win.UltraWinDock.NavigatorItemDescriptionLocation"/> enumeration.</exception>
        [LocalizedDescription( "LD_NavigatorSettings_P_ItemDescriptionLocation" )]
		[LocalizedCategory("LC_Appearance")]
        [ DefaultValue( NavigatorItemDescriptionLocation.Default ) ]
        public NavigatorItemDescriptionLocation ItemDescriptionLocation
        {
            get
            {
                return this.itemDescriptionLocation;
            }

            set
            {
                if ( this.itemDescriptionLocation == value )
                    return;

                // The value is validated only after the equality test, so reassigning the current
                // value never throws.
                if ( !Enum.IsDefined( typeof( NavigatorItemDescriptionLocation ), value ) )
                    throw new InvalidEnumArgumentException( "value", (int)value, typeof( NavigatorItemDescriptionLocation ) );

                this.itemDescriptionLocation = value;

                this.NotifyPropChange( PropertyIds.NavigatorItemDescriptionLocation );
            }
        }

        /// <summary>
        /// Indicates where the item description should be displayed.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false )]
        public NavigatorItemDescriptionLocation ItemDescriptionLocationResolved
        {
            get
            {
                // Any explicit value is returned unchanged, including None.
                if ( NavigatorItemDescriptionLocation.Default != this.itemDescriptionLocation )
                    return this.itemDescriptionLocation;

                // For Default, the three Visual Studio styles put the description in the header
                // and footer. Every other resolved style, Dialog included, puts it below the
                // lists.
                switch ( this.NavigatorStyleResolved )
                {
                    case NavigatorStyle.VisualStudio2005:
                    case NavigatorStyle.VisualStudio2008XP:
                    case NavigatorStyle.VisualStudio2008Vista:
                        return NavigatorItemDescriptionLocation.HeaderAndFooter;

                    default:
                        return NavigatorItemDescriptionLocation.BelowLists;
                }
            }
        }

        #endregion ItemDescriptionLocation

        #region ListHeaderAppearance

		/// <summary>
		/// Returns or sets the foreground and background colors, text rendering mode, image, text horizontal alignment, and text vertical alignment for a control's interface elements. 
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>Appearance</b> object allows you to set or get the various properties of an object that affect the paint sequence of the specified interface element.</para>
		/// </remarks>
        [LocalizedDescription("LD_NavigatorSettings_P_ListHeaderAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        public AppearanceBase ListHeaderAppearance
        {
            get
            {
                if ( this.listHeaderAppearanceHolder == null )
                {
                    this.listHeaderAppearanceHolder = new AppearanceHolder( );
                    this.listHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( this.manager != null )
                    this.listHeaderAppearanceHolder.Collection = this.manager.Appearances;

                return this.listHeaderAppearanceHolder.Appearance;
            }

            set
            {
                // The same no-op rule applies to this setter: a repeated assignment of the current
                // appearance raises nothing.
                if ( this.listHeaderAppearanceHolder == null || !this.listHeaderAppearanceHolder.HasAppearance || value != this.listHeaderAppearanceHolder.Appearance )
                {
                    if ( this.listHeaderAppearanceHolder == null )
                    {
                        this.listHeaderAppearanceHolder = new AppearanceHolder( );
                        this.listHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    if ( this.manager != null )
                        this.listHeaderAppearanceHolder.Collection = this.manager.Appearances;

                    this.listHeaderAppearanceHolder.Appearance = value;

                    this.NotifyPropChange( PropertyIds.NavigatorListHeaderAppearance );
                }
            }
        }

		/// <summary>
		/// Returns true if the specified interface has an associated <see cref="Infragistics.Win.Appearance"/> instance.
		/// </summary>
		/// <remarks>
		/// <para>Use this method to determine if the component has an associated <see cref="Infragistics.Win.Appearance"/> instance for the given interface element.</para>
		/// </remarks>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool HasListHeaderAppearance
        {
            get
            {
                return this.listHeaderAppearanceHolder == null
                    ? false
                    : this.listHeaderAppearanceHolder.HasAppearance;
            }
        }

        /// <summary>
		/// Returns true if the ListHeaderAppearance property should be serialized.
		/// </summary>
        protected bool ShouldSerializeListHeaderAppearance( )
        {
            if ( !this.HasListHeaderAppearance )
                return false;

            return this.listHeaderAppearanceHolder.ShouldSerialize( );
        }

        /// <summary>
        /// Resets the appearance to default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetListHeaderAppearance( )
        {
            if ( this.HasListHeaderAppearance )
            {
                this.listHeaderAppearanceHolder.Reset( );

                this.NotifyPropChange( PropertyIds.NavigatorListHeaderAppearance );
            }
        }

        #endregion ListHeaderAppearance

        #region MaxItemsPerColumn

		/// <summary>
		/// Determines the maximum number of items to display per column in a list of items in the <see cref="Infragistics.Win.UltraWinDock.NavigatorDialog"/>.
		/// </summary>
		/// <remarks>
		/// <para class="body">The default value of the <b>MaxItemsPerColumn</b> property is 15.</para>
		/// </remarks>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="value"/> is less than one.<br /></exception>
        [LocalizedDescription("LD_NavigatorSettings_P_MaxItemsPerColumn")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue( DEFAULT_MAXITEMSPERCOLUMN )]
        public int MaxItemsPerColumn
        {
            get
            {
                return this.maxItemsPerColumn;
            }
            set
            {
                if ( this.maxItemsPerColumn == value )
                    return;

                // The value must be at least 1. For example, 0 or -3 throws, while 1 is accepted.
                // The equality test runs first, so reassigning the current value never throws.
                if ( value < 1 )
                    throw new System.ArgumentOutOfRangeException("MaxItemsPerColumn", SR.GetString("LE_NavigatorSettings_MaxItemsPerColumn_OutOfRange") );

                this.maxItemsPerColumn = value;

                this.NotifyPropChange( PropertyIds.NavigatorMaxItemsPerColumn );
            }
        }

        #endregion MaxItemsPerColumn

        #region MdiListCaption

		/// <summary>
		/// Determines the text used in the item list that corresponds to the <see cref="Infragistics.Win.UltraWinDock.UltraDockManager.MdiWindowsGroup"/> group.
		/// </summary>
		/// <remarks>
		/// <para class="body">The default value of the <b>MdiListCaption</b> property is "MDI Windows".</para>
		/// <p class="body">The <see cref="Infragistics.Win.UltraWinDock.NavigatorDialog"/> dialog will not contain the list corresponding to the <see cref="Infragistics.Win.UltraWinDock.UltraDockManager.MdiWindowsGroup"/> group if there are no MDI windows in the hosting <see cref="UltraDockManager"/>.</p>
		/// <seealso cref="Infragistics.Win.UltraWinDock.UltraDockManager.MdiWindowsGroup"/>
		/// </remarks>
        [LocalizedDescription("LD_NavigatorSettings_P_MdiListCaption")]
        [LocalizedCategory("LC_Behavior")]
        public string MdiListCaption
        {
            get
            {
                // A null field means "use the localized default". Callers therefore never receive
                // null from this getter, even after ResetMdiListCaption.
                if ( null == this.mdiListCaption )
                    return SR.GetString( "NavigatorDefaultMdiListCaption" );
                else
                    return this.mdiListCaption;
            }
            set
            {
                if ( this.mdiListCaption == value )
                    return;

                // Null is accepted here and is what restores the default text. Any non-null
                // string, even an empty one, is stored and serialized.
                this.mdiListCaption = value;
                this.NotifyPropChange( PropertyIds.NavigatorMdiListCaption );
            }
        }

        /// <summary>
		/// Returns true if the MdiListCaption property should be serialized.
		/// </summary>
        protected bool ShouldSerializeMdiListCaption( )
        {
            // The field, not the getter, decides this, so the localized default text is never
            // written to a layout.
            return null != this.mdiListCaption;
        }

        /// <summary>
        /// Resets the MdiListCaption to default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetMdiListCaption( )
        {
            // The reset goes through the setter so that a change notification is raised when a
            // custom caption was set.
            this.MdiListCaption = null;
        }

        #endregion MdiListCaption

        #region MdiListMaxColumns

		/// <summary>
		/// Determines the maximum number of columns to display a list of MDI documents in the <see cref="Infragistics.Win.UltraWinDock.NavigatorDialog"/>.
		/// </summary>
		/// <remarks>
		/// <para class="body">The default value of the <b>MdiListMaxColumns</b> property is 4.</para>
		/// </remarks>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="value"/> is less than one.<br /></exception>
        [LocalizedDescription("LD_NavigatorSettings_P_MdiListMaxColumns")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue( DEFAULT_MAXCOLUMNS )]
        public int MdiListMaxColumns
        {
            get
            {
                return this.mdiListMaxColumns;
            }
            set
            {
                if ( this.mdiListMaxColumns == value )
                    return;

                // The value must be at least 1. For example, 0 throws, while 1 is accepted.
                if ( value < 1 )
                    throw new System.ArgumentOutOfRangeException("MdiListMaxColumns", SR.GetString("LE_NavigatorSettings_MdiListMaxColumns_OutOfRange") );

                this.mdiListMaxColumns = value;

                this.NotifyPropChange( PropertyIds.NavigatorMdiListMaxColumns );
            }
        }

        #endregion MdiListMaxColumns
        
        #region NavigatorStyle

        /// <summary>
        /// Determines the display style of the <see cref="NavigatorDialog"/>.
        /// </summary>
        [LocalizedDescription( "LD_NavigatorSettings_P_NavigatorStyle" )]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue( NavigatorStyle.Default )]
        public NavigatorStyle NavigatorStyle 
        {
            get
            {
                return this.navigatorStyle;
            }
            set
            {
                if ( this.navigatorStyle == value )
                    return;

                // An undefined numeric value throws before anything is stored.
                if ( !Enum.IsDefined( typeof( NavigatorStyle ), value ) )
                    throw new InvalidEnumArgumentException( "value", (int)value, typeof( NavigatorStyle ) );

                this.navigatorStyle = value;

                this.NotifyPropChange( PropertyIds.NavigatorStyle );
            }
        }

        /// <summary>
        /// Returns the resolved <see cref="NavigatorStyle"/> value.
        /// </summary>
		/// <remarks>
		/// <para class="body">If <see cref="Infragistics.Win.UltraWinDock.NavigatorSettings.NavigatorStyle"/> is not <see cref="Infragistics.Win.UltraWinDock.NavigatorStyle.Default"/>, then returns <see cref="Infragistics.Win.UltraWinDock.NavigatorSettings.NavigatorStyle"/>, otherwise it depends on the <see cref="Infragistics.Win.UltraWinDock.WindowStyle"/> value of the hosting <see cref="Infragistics.Win.UltraWinDock.UltraDockManager"/> object and the operating system. This property returns <see cref="Infragistics.Win.UltraWinDock.NavigatorStyle.VisualStudio2005"/> if hosting <see cref="Infragistics.Win.UltraWinDock.UltraDockManager"/> is <b>null</b> or its <see cref="Infragistics.Win.UltraWinDock.WindowStyle"/> value is <see cref="Infragistics.Win.UltraWinDock.WindowStyle.VisualStudio2005"/>. If <see cref="Infragistics.Win.UltraWinDock.WindowStyle"/> is <see cref="Infragistics.Win.UltraWinDock.WindowStyle.VisualStudio2008"/> then this property returns based on operating running in. If operating system is earlier than Windows Vista then <see cref="Infragistics.Win.UltraWinDock.NavigatorStyle.VisualStudio2008XP"/> is returned and if the operating system is Vista or later then <see cref="Infragistics.Win.UltraWinDock.NavigatorStyle.VisualStudio2008Vista"/> is returned.</para>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false )]
        public NavigatorStyle NavigatorStyleResolved
        {
            get
            {
                // An explicit style always wins over the manager's window style.
                if ( NavigatorStyle.Default != this.navigatorStyle )
                    return this.navigatorStyle;

                // With no manager attached yet, for example before InitControl, Default resolves
                // to VisualStudio2005.
                if ( null == this.manager )
                    return NavigatorStyle.VisualStudio2005;

                // Only VisualStudio2008 maps to a different navigator style. Every other window
                // style, including Default and any style not listed, maps to VisualStudio2005.
                switch ( this.manager.WindowStyleResolved )
                {
                    case WindowStyle.VisualStudio2005:
                    case WindowStyle.TypeGuide:
                    case WindowStyle.ExplorerBar:
                    case WindowStyle.Office2003:
                    case WindowStyle.Dialog:
                    case WindowStyle.SimpleDialog:
                        return NavigatorStyle.VisualStudio2005;

                    case WindowStyle.VisualStudio2008:
                    {
                        // Within the VisualStudio2008 window style, the operating system check
                        // picks between the Vista and XP variants.
                        if ( UltraDockManager.IsVistaOS )
                        {
                            return NavigatorStyle.VisualStudio2008Vista;
                        }
                        else
                        {
                            return NavigatorStyle.VisualStudio2008XP;
                        }
                    }
                    case WindowStyle.Default:
                    default:
                        return NavigatorStyle.VisualStudio2005;
                }
            }
        }



        #endregion NavigatorStyle

        #region PaneListCaption

		/// <summary>
		/// Determines the text used in the item list that corresponds to the <see cref="Infragistics.Win.UltraWinDock.UltraDockManager.PanesGroup"/> group.
		/// </summary>
        /// <remarks>
        /// <para class="body">The default value of the <b>PaneListCaption</b> property is "Document Windows", in 
        /// <see cref="Infragistics.Win.UltraWinDock.NavigatorStyle.Dialog"/> navigator style, and "Tabbed Documents", in all other 
        /// <see cref="Infragistics.Win.UltraWinDock.NavigatorStyle"/>s.</para>
        /// <para class="body">The <see cref="Infragistics.Win.UltraWinDock.NavigatorDialog"/> dialog will not contain the list corresponding to the <see cref="Infragistics.Win.UltraWinDock.UltraDockManager.PanesGroup"/> group if there are no <see cref="Infragistics.Win.UltraWinDock.DockableControlPane"/> objects in the hosting <see cref="UltraDockManager"/> object.</para>
        /// <para class="body">The <see cref="Infragistics.Win.UltraWinDock.NavigatorDialog"/> dialog will contain the list corresponding 
        /// to the <see cref="Infragistics.Win.UltraWinDock.UltraDockManager.PanesGroup"/> group even if 
        /// <see cref="Infragistics.Win.UltraWinDock.UltraDockManager.PaneSplitGroupCaptionMode"/> is <see cref="Infragistics.Win.UltraWinDock.PaneSplitGroupCaptionMode.Hidden"/>.</para>
        /// <seealso cref="Infragistics.Win.UltraWinDock.UltraDockManager.PanesGroup"/>
        /// <seealso cref="Infragistics.Win.UltraWinDock.UltraDockManager.PaneSplitGroupCaptionMode"/>
        /// </remarks>
        [LocalizedDescription("LD_NavigatorSettings_P_PaneListCaption")]
        [LocalizedCategory("LC_Behavior")]
        public string PaneListCaption
        {
            get
            {
                // A null field means "use the localized default". Callers never receive null from
                // this getter.
                if ( null == this.paneListCaption )
                    return SR.GetString( NavigatorStyle.Dialog == this.NavigatorStyleResolved
                        ? "NavigatorDefaultPaneListCaptionDialog" : "NavigatorDefaultPaneListCaption" );
                else
                    return this.paneListCaption;
            }
            set
            {
                if ( this.paneListCaption == value )
                    return;

                // Null is accepted and restores the default text. Any non-null string, even an
                // empty one, is stored and serialized.
                this.paneListCaption = value;
                this.NotifyPropChange( PropertyIds.NavigatorPaneListCaption );
            }
        }

        /// <summary>
		/// Returns true if the PaneListCaption property should be serialized.
		/// </summary>
        protected bool ShouldSerializePaneListCaption( )
        {
            // The field, not the getter, decides this, so the default text is never written to a
            // layout.
            return null != this.paneListCaption;
        }

        /// <summary>
        /// Resets the PaneListCaption to default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetPaneListCaption( )
        {
            // The reset goes through the setter so that a change notification is raised when a
            // custom caption was set.
            this.PaneListCaption = null;
        }

        #endregion PaneListCaption

        #region PaneListMaxColumns

		/// <summary>
		/// Determines the maximum number of columns to display a list of documents in the <see cref="Infragistics.Win.UltraWinDock.NavigatorDialog"/> corresponding to the <see cref="DockableControlPane"/> panes.
		/// </summary>
		/// <remarks>
		/// <para class="body">The default value of the <b>PaneListMaxColumns</b> property is 4.</para>
		/// </remarks>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="value"/> is less than one.<br /></exception>
        [LocalizedDescription("LD_NavigatorSettings_P_PaneListMaxColumns")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue( DEFAULT_MAXCOLUMNS )]
        public int PaneListMaxColumns
        {
            get
            {
                return this.paneListMaxColumns;
            }
            set
            {
                if ( this.paneListMaxColumns == value )
                    return;

                // The value must be at least 1. For example, 0 throws, while 1 is accepted.
                if ( value < 1 )
                    throw new System.ArgumentOutOfRangeException("PaneListMaxColumns", SR.GetString("LE_NavigatorSettings_PaneListMaxColumns_OutOfRange") );

                this.paneListMaxColumns = value;

                this.NotifyPropChange( PropertyIds.NavigatorPaneListMaxColumns );
            }
        }

        #endregion PaneListMaxColumns

        #region SelectedItemAppearance

        /// <summary>
        /// Returns or sets the foreground and background colors, text rendering mode, image, text horizontal alignment, and text vertical alignment for a control's interface elements. 
        /// </summary>
        /// <remarks>
        /// <para class="body">The <b>Appearance</b> object allows you to set or get the various properties of an object that affect the paint sequence of the specified interface element.</para>
        /// </remarks>
        [LocalizedDescription("LD_NavigatorSettings_P_SelectedItemAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        public AppearanceBase SelectedItemAppearance
        {
            get
            {
                if ( this.selectedItemAppearanceHolder == null )
                {
                    this.selectedItemAppearanceHolder = new AppearanceHolder( );
                    this.selectedItemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( this.manager != null )
                    this.selectedItemAppearanceHolder.Collection = this.manager.Appearances;

                return this.selectedItemAppearanceHolder.Appearance;
            }

            set
            {
                // The same no-op rule applies to this setter: a repeated assignment of the current
                // appearance raises nothing.
                if ( this.selectedItemAppearanceHolder == null || !this.selectedItemAppearanceHolder.HasAppearance || value != this.selectedItemAppearanceHolder.Appearance )
                {
                    if ( this.selectedItemAppearanceHolder == null )
                    {
                        this.selectedItemAppearanceHolder = new AppearanceHolder( );
                        this.selectedItemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    if ( this.manager != null )
                        this.selectedItemAppearanceHolder.Collection = this.manager.Appearances;

                    this.selectedItemAppearanceHolder.Appearance = value;

                    this.NotifyPropChange( PropertyIds.NavigatorSelectedItemAppearance );
                }
            }
        }

        /// <summary>
        /// Returns true if the specified interface has an associated <see cref="Infragistics.Win.Appearance"/> instance.
        /// </summary>
        /// <remarks>
        /// <para>Use this method to determine if the component has an associated <see cref="Infragistics.Win.Appearance"/> instance for the given interface element.</para>
        /// </remarks>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false )]
        public bool HasSelectedItemAppearance
        {
            get
            {
                return this.selectedItemAppearanceHolder == null
                    ? false
                    : this.selectedItemAppearanceHolder.HasAppearance;
            }
        }

        /// <summary>
        /// Returns true if the SelectedItemAppearance property should be serialized.
        /// </summary>
        protected bool ShouldSerializeSelectedItemAppearance( )
        {
            if ( !this.HasSelectedItemAppearance )
                return false;

            return this.selectedItemAppearanceHolder.ShouldSerialize( );
        }

        /// <summary>
        /// Resets the appearance to default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetSelectedItemAppearance( )
        {
            if ( this.HasSelectedItemAppearance )
            {
                this.selectedItemAppearanceHolder.Reset( );

                this.NotifyPropChange( PropertyIds.NavigatorSelectedItemAppearance );
            }
        }

        #endregion SelectedItemAppearance

        #region ShowDescriptionArea

        /// <summary>
        /// Returns or sets a value indicating whether the description area is displayed.
        /// </summary>
        [Obsolete("ShowDescriptionArea has been superseded by ItemDescriptionLocation.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowDescriptionArea
        {
            get
            {
                // Default and every location other than None count as shown. The getter therefore
                // returns true for a fresh instance.
                return NavigatorItemDescriptionLocation.None != this.ItemDescriptionLocation;
            }

            set
            {
                // Comparing against the derived value makes assigning true a no-op whenever the
                // location is anything other than None. An explicit HeaderAndFooter, for instance,
                // is kept.
                if (value == this.ShowDescriptionArea)
                {
                    return;
                }

                if (false == value)
                {
                    // Assigning through the property raises the location's own notification as
                    // well as the ShowDescriptionArea one below.
                    this.ItemDescriptionLocation = NavigatorItemDescriptionLocation.None;
                }
                else
                {
                    // Turning the area back on sets BelowLists explicitly rather than Default.
                    // After this, the location no longer follows the navigator style.
                    this.ItemDescriptionLocation = NavigatorItemDescriptionLocation.BelowLists;
                }

                this.NotifyPropChange(PropertyIds.NavigatorShowDescriptionArea);
            }
        }

        #endregion ShowDescriptionArea

        #endregion Public Properties

        #region Internal Properties

        /// <summary>
        /// This is true only for the two Visual Studio 2008 variants after resolution, so it also
        /// depends on the manager's window style and the operating system when the style is
        /// Default.
        /// </summary>
        internal bool IsVisualStudio2008StyleDialog
        {
            get
            {
                // The check goes through NavigatorStyleResolved, so an explicit NavigatorStyle set
                // on this instance takes precedence over the manager.
                switch ( this.NavigatorStyleResolved )
                {
                    case NavigatorStyle.VisualStudio2008XP:
                    case NavigatorStyle.VisualStudio2008Vista:
                        return true;

                    default:
                        return false;
                }
            }
        }

        #endregion Internal Properties

        #endregion Properties
    }
}
