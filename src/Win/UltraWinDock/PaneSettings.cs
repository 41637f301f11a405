using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Reflection;
using Infragistics.Win.UltraWinDock;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// An object that specifies the default values for appearance, caption, pane, and tab elements for <see cref="DockableWindow"/> objects.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// Use <b>PaneSettings</b> objects to establish appearance and settings for <b>DockableWindow</b> objects. The <see cref="UltraDockManager.DefaultPaneSettings"/> 
	/// property provides a default <b>PaneSettings</b> object for all DockableWindows controlled by the UltraDockManager. You can also create <b>PaneSettings</b> 
	/// objects and assign them to individual DockableWindow panes using the <see cref="DockableWindow.Settings"/> property.
	/// </para>
	/// <para class="body">
	/// To determine the settings for a particular DockableWindow element, the element first checks its own settings property, such as the <see cref="DockableWindow.Settings"/> property. 
	/// If the settings property is set to <b>null</b>, the DockManager is queried for its <b>PaneSettings</b> object. The element then checks its own relevant property for the individual setting. 
	/// For example, for a DockableWindow element to obtain a border style, it first uses code similar to the following:
	/// <code>
	/// UIElementBorderStyle b = this.dwindow.Settings.BorderStylePane;
	/// </code>
	/// If the setting is <b>Default</b> or if the <b>Settings</b> property is unset, the element obtains the same setting from the DockManager as follows:
	/// <code>
	/// UIElementBorderStyle b = this.dwindow.DockManager.DefaultPaneSettings.BorderStylePane; 
	/// </code>
	/// If the border style is set to <b>Default</b> for the DockManager, the border style for the object becomes flat.
	/// </para>
	/// <para class="note"><b>Note:</b>
	/// Settings for the individual DockableWindow objects are not accessible through the TabbedMdiManager. The settings are accessible only through the UltraDockManager.
	/// </para>
	/// </remarks>
	/// <seealso cref="UltraDockManager.DefaultPaneSettings"/>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[ComVisible(true)]
	public class PaneSettings : SubObjectBase, ISerializable, IDeserializationCallback
	{
		/// <summary>
		/// -1 marks padding as unset. PaddingMinimum is also -1, so a setter accepts -1 and
		/// anything from 0 up, and throws for anything below -1.
		/// </summary>
		internal const int PaddingDefault = -1;
		private const int PaddingMinimum = -1;

		/// <summary>
		/// -1 marks the tab width as unset. TabWidthMinimum is also -1, so -1 is the lowest width
		/// the setter accepts.
		/// </summary>
		internal const int TabWidthDefault = -1;
		private const int TabWidthMinimum = -1;

		//  ---------------------------------------------------------------------
		// Property instance variables
		//  ---------------------------------------------------------------------
		private UltraDockManager	manager;
		/// <summary>
		/// Every appearance holder starts null. It is created the first time its property is read
		/// or set, so a settings object nobody styles allocates no holders.
		/// </summary>
		private AppearanceHolder    appearanceHolder;

		private AppearanceHolder		    activeCaptionAppearanceHolder;
		private AppearanceHolder		    activePaneAppearanceHolder;
		private AppearanceHolder		    activeTabAppearanceHolder;

		private DefaultableBoolean  allowPin = DefaultableBoolean.Default;
		private DefaultableBoolean  allowDragging = DefaultableBoolean.Default;
		private DefaultableBoolean  allowDockLeft = DefaultableBoolean.Default;
		private DefaultableBoolean  allowDockTop = DefaultableBoolean.Default;
		private DefaultableBoolean  allowDockRight = DefaultableBoolean.Default;
		private DefaultableBoolean  allowDockBottom = DefaultableBoolean.Default;
		private DefaultableBoolean  allowClose = DefaultableBoolean.Default;
		private DefaultableBoolean  allowFloating = DefaultableBoolean.Default;
		private DefaultableBoolean  allowMaximize = DefaultableBoolean.Default;
		private DefaultableBoolean  allowMinimize = DefaultableBoolean.Default;
		private DefaultableBoolean  allowResize = DefaultableBoolean.Default;

		private UIElementBorderStyle borderStylePane;
		private UIElementBorderStyle borderStyleCaption;

		private AppearanceHolder	    captionAppearanceHolder;
		private AppearanceHolder		    hotTrackingCaptionAppearanceHolder;
		private AppearanceHolder		    hotTrackingTabAppearanceHolder;
		private DefaultableBoolean  showCaption;
		private AppearanceHolder	    paneAppearanceHolder;
		private AppearanceHolder		    tabAppearanceHolder;

		private AppearanceHolder		    activeSlidingGroupAppearanceHolder;
		private AppearanceHolder		    hotTrackingSlidingGroupAppearanceHolder;
		private AppearanceHolder		    slidingGroupAppearanceHolder;

		private int					    paddingLeft = PaddingDefault;
		private int					    paddingRight = PaddingDefault;
		private int					    paddingTop = PaddingDefault;
		private int					    paddingBottom = PaddingDefault;
		private int					    tabWidth = TabWidthDefault;

		private PaneDoubleClickAction	doubleClickAction;
		private DefaultableBoolean	    canDisplayAsMdiChild = DefaultableBoolean.Default;

		private AppearanceHolder		    selectedTabAppearanceHolder;
		private AppearanceHolder		    selectedSlidingGroupAppearanceHolder;

		private DefaultableBoolean	    allowDockAsTab = DefaultableBoolean.Default;

		private CaptionGrabHandleStyle  grabHandleStyle;

		private AppearanceHolder horizontalCaptionGrabHandleAppearanceHolder;
		private AppearanceHolder verticalCaptionGrabHandleAppearanceHolder;

		/// <summary>
		/// Initializes a new instance of <see cref="PaneSettings"/>.
		/// </summary>
		public PaneSettings() : base()
		{
		}

		#region Base Class Overrides/Overloads

		/// <summary>
		/// Initializes a new instance of the <see cref="PaneSettings"/> class by deserializing the previously saved state of the object.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Serialization context.</param>
		protected PaneSettings(SerializationInfo info, StreamingContext context)
        {
			// Entries missing from the stream leave these at -1. This matches GetObjectData, which
			// writes padding and tab width only when they differ from -1.
			this.paddingLeft = PaddingDefault;
			this.paddingRight = PaddingDefault;
			this.paddingTop = PaddingDefault;
			this.paddingBottom = PaddingDefault;

			this.tabWidth = TabWidthDefault;

			// Entries are matched by name, so their order in the stream does not matter. Names
			// this switch does not know are skipped. If a name appears twice, the later entry
			// wins.
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					// These entry names must stay identical to the keys that GetObjectData writes.
					// A renamed key would make older saved data silently fall back to defaults.
					case "Appearance":
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.appearanceHolder );
						break;

					case "ActiveCaptionAppearance":
						this.activeCaptionAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.activeCaptionAppearanceHolder );
						break;

					case "ActivePaneAppearance":
						this.activePaneAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.activePaneAppearanceHolder );
						break;

					case "ActiveTabAppearance":
						this.activeTabAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.activeTabAppearanceHolder );
						break;

					case "AllowClose":
						this.allowClose = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowClose ); 
						break;

					case "AllowDockBottom":
						this.allowDockBottom = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowDockBottom ); 
						break;

					// The stored keys for the left, right and top docking flags are
					// "AllowDockingLeft", "AllowDockingRight" and "AllowDockingTop", not the
					// property names. The bottom flag is stored as "AllowDockBottom". Keep these
					// strings exactly as they are.
					case "AllowDockingLeft":
						this.allowDockLeft = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowDockLeft ); 
						break;

					case "AllowDockingRight":
						this.allowDockRight = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowDockRight ); 
						break;

					case "AllowDockingTop":
						this.allowDockTop = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowDockTop ); 
						break;

					case "AllowMinimize":
						this.allowMinimize = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowMinimize ); 
						break;

					case "AllowMaximize":
						this.allowMaximize = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowMaximize ); 
						break;

					case "AllowPin":
						this.allowPin = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowPin ); 
						break;

					case "AllowDragging":
						this.allowDragging = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowDragging ); 
						break;

					case "AllowFloating":
						this.allowFloating = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowFloating ); 
						break;

					case "AllowResize":
						this.allowResize = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowResize ); 
						break;

					case "ShowCaption":
						this.showCaption = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.showCaption ); 
						break;

					case "BorderStyleCaption":
						this.borderStyleCaption = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyleCaption ); 
						break;

					case "BorderStylePane":
						this.borderStylePane = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStylePane ); 
						break;

					case "CaptionAppearance":
						this.captionAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.captionAppearanceHolder );
						break;

					case "HorizontalCaptionGrabHandleAppearance":
						this.horizontalCaptionGrabHandleAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.horizontalCaptionGrabHandleAppearanceHolder );
						break;

					case "HotTrackingCaptionAppearance":
						this.hotTrackingCaptionAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.hotTrackingCaptionAppearanceHolder );
						break;

					case "HotTrackingTabAppearance":
						this.hotTrackingTabAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.hotTrackingTabAppearanceHolder );
						break;

					case "PaneAppearance":
						this.paneAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.paneAppearanceHolder );
						break;

					case "TabAppearance":
						this.tabAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.tabAppearanceHolder );
						break;

					case "VerticalCaptionGrabHandleAppearance":
						this.verticalCaptionGrabHandleAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.verticalCaptionGrabHandleAppearanceHolder );
						break;

					// The tag is stored under the name constant from the base class, and the base
					// class reads it back.
					case TagSerializationName:
						this.DeserializeTag(entry);
						break;

					// Padding values are read straight into the fields, without the minimum check
					// the property setters apply.
					case "PaddingBottom":
						this.paddingBottom = (int)Utils.DeserializeProperty( entry, typeof( int ), this.paddingBottom ); 
						break;

					case "PaddingLeft":
						this.paddingLeft = (int)Utils.DeserializeProperty( entry, typeof( int ), this.paddingLeft ); 
						break;

					case "PaddingRight":
						this.paddingRight = (int)Utils.DeserializeProperty( entry, typeof( int ), this.paddingRight ); 
						break;

					case "PaddingTop":
						this.paddingTop = (int)Utils.DeserializeProperty( entry, typeof( int ), this.paddingTop ); 
						break;

					case "TabWidth":
						this.tabWidth = (int)Utils.DeserializeProperty( entry, typeof( int ), this.tabWidth ); 
						break;

					case "ActiveSlidingGroupAppearance":
						this.activeSlidingGroupAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.activeSlidingGroupAppearanceHolder );
						break;

					case "HotTrackingSlidingGroupAppearance":
						this.hotTrackingSlidingGroupAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.hotTrackingSlidingGroupAppearanceHolder );
						break;

					case "SlidingGroupAppearance":
						this.slidingGroupAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.slidingGroupAppearanceHolder );
						break;

					case "DoubleClickAction":
						this.doubleClickAction = (PaneDoubleClickAction)Utils.DeserializeProperty(entry, typeof(PaneDoubleClickAction), this.doubleClickAction);
						break;

					case "CanDisplayAsMdiChild":
						this.canDisplayAsMdiChild = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.canDisplayAsMdiChild);
						break;

					case "SelectedSlidingGroupAppearance":
						this.selectedSlidingGroupAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.selectedSlidingGroupAppearanceHolder );
						break;

					case "SelectedTabAppearance":
						this.selectedTabAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.selectedTabAppearanceHolder );
						break;

					case "AllowDockAsTab":
						this.allowDockAsTab = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowDockAsTab ); 
						break;

					case "GrabHandleStyle":
						this.grabHandleStyle = (CaptionGrabHandleStyle)Utils.DeserializeProperty(entry, typeof(CaptionGrabHandleStyle), this.grabHandleStyle);
						break;
				}
			}
		}

		/// <summary>
		/// The LinkDemand requires callers of this explicit interface member to hold the
		/// serialization formatter permission.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// An appearance is written only when its holder exists, has an appearance, and reports
			// that it should serialize. Untouched holders add nothing to the stream.
			if (this.ShouldSerializeAppearance()  &&  null != this.appearanceHolder && this.appearanceHolder.HasAppearance)
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			if (this.ShouldSerializeActiveCaptionAppearance() && null != this.activeCaptionAppearanceHolder && this.activeCaptionAppearanceHolder.HasAppearance)
				Utils.SerializeProperty( info, "ActiveCaptionAppearance", this.activeCaptionAppearanceHolder );

			if (this.ShouldSerializeActivePaneAppearance() && null != this.activePaneAppearanceHolder && this.activePaneAppearanceHolder.HasAppearance)
				Utils.SerializeProperty( info, "ActivePaneAppearance", this.activePaneAppearanceHolder );

			if (this.ShouldSerializeActiveTabAppearance() && null != this.activeTabAppearanceHolder && this.activeTabAppearanceHolder.HasAppearance)
				Utils.SerializeProperty( info, "ActiveTabAppearance", this.activeTabAppearanceHolder );

			if (this.ShouldSerializeCaptionAppearance() && null != this.captionAppearanceHolder && this.captionAppearanceHolder.HasAppearance)
				Utils.SerializeProperty( info, "CaptionAppearance", this.captionAppearanceHolder );

			if (this.ShouldSerializeHotTrackingCaptionAppearance() && null != this.hotTrackingCaptionAppearanceHolder && this.hotTrackingCaptionAppearanceHolder.HasAppearance)
				Utils.SerializeProperty( info, "HotTrackingCaptionAppearance", this.hotTrackingCaptionAppearanceHolder );

			if (this.ShouldSerializeHotTrackingTabAppearance() && null != this.hotTrackingTabAppearanceHolder && this.hotTrackingTabAppearanceHolder.HasAppearance)
				Utils.SerializeProperty( info, "HotTrackingTabAppearance", this.hotTrackingTabAppearanceHolder );

			if (this.ShouldSerializePaneAppearance() && null != this.paneAppearanceHolder && this.paneAppearanceHolder.HasAppearance)
				Utils.SerializeProperty( info, "PaneAppearance", this.paneAppearanceHolder );

			if (this.ShouldSerializeTabAppearance() && null != this.tabAppearanceHolder && this.tabAppearanceHolder.HasAppearance)
				Utils.SerializeProperty( info, "TabAppearance", this.tabAppearanceHolder );

			// The null and HasAppearance checks are left out here because
			// ShouldSerializeHorizontalCaptionGrabHandleAppearance already returns false for a
			// missing or empty holder.
			if ( this.ShouldSerializeHorizontalCaptionGrabHandleAppearance() )
				Utils.SerializeProperty( info, "HorizontalCaptionGrabHandleAppearance", this.horizontalCaptionGrabHandleAppearanceHolder );

			if ( this.ShouldSerializeVerticalCaptionGrabHandleAppearance() )
				Utils.SerializeProperty( info, "VerticalCaptionGrabHandleAppearance", this.verticalCaptionGrabHandleAppearanceHolder );

			// The base class writes the tag here. It is read back in the constructor through
			// TagSerializationName.
			this.SerializeTag(info);

			// Every value-type setting is written only when it differs from its default. The
			// constructor then restores the default for any key that is absent.
			if (this.AllowClose != DefaultableBoolean.Default)
				Utils.SerializeProperty(info, "AllowClose", this.AllowClose);

			if (this.AllowDockBottom != DefaultableBoolean.Default)
				Utils.SerializeProperty(info, "AllowDockBottom", this.AllowDockBottom);

			// This writes the key "AllowDockingLeft", not "AllowDockLeft", to match the
			// deserializing constructor.
			if (this.AllowDockLeft != DefaultableBoolean.Default)
				Utils.SerializeProperty(info, "AllowDockingLeft", this.AllowDockLeft);

			if (this.AllowDockRight != DefaultableBoolean.Default)
				Utils.SerializeProperty(info, "AllowDockingRight", this.AllowDockRight);

			if (this.AllowDockTop != DefaultableBoolean.Default)
				Utils.SerializeProperty(info, "AllowDockingTop", this.AllowDockTop);
	
			if (this.AllowMinimize != DefaultableBoolean.Default)
				Utils.SerializeProperty(info, "AllowMinimize", this.AllowMinimize);
	
			if (this.AllowMaximize != DefaultableBoolean.Default)
				Utils.SerializeProperty(info, "AllowMaximize", this.AllowMaximize);
	
			if (this.AllowPin != DefaultableBoolean.Default)
				Utils.SerializeProperty(info, "AllowPin", this.AllowPin);

			if (this.AllowDragging != DefaultableBoolean.Default)
				Utils.SerializeProperty(info, "AllowDragging", this.AllowDragging);

			if (this.AllowFloating != DefaultableBoolean.Default)
				Utils.SerializeProperty(info, "AllowFloating", this.AllowFloating);

			if (this.AllowResize != DefaultableBoolean.Default)
				Utils.SerializeProperty(info, "AllowResize", this.AllowResize);
			
			if (this.ShowCaption != DefaultableBoolean.Default)
				Utils.SerializeProperty(info, "ShowCaption", this.ShowCaption);

			if (this.BorderStyleCaption != UIElementBorderStyle.Default)
				Utils.SerializeProperty(info, "BorderStyleCaption", this.BorderStyleCaption);

			if (this.BorderStylePane != UIElementBorderStyle.Default)
				Utils.SerializeProperty(info, "BorderStylePane", this.BorderStylePane);

			if (this.PaddingBottom != PaddingDefault)
				Utils.SerializeProperty(info, "PaddingBottom", this.PaddingBottom);

			if (this.PaddingLeft != PaddingDefault)
				Utils.SerializeProperty(info, "PaddingLeft", this.PaddingLeft);

			if (this.PaddingRight != PaddingDefault)
				Utils.SerializeProperty(info, "PaddingRight", this.PaddingRight);

			if (this.PaddingTop != PaddingDefault)
				Utils.SerializeProperty(info, "PaddingTop", this.PaddingTop);

			if (this.TabWidth != TabWidthDefault)
				Utils.SerializeProperty(info, "TabWidth", this.TabWidth);

			if ( this.ShouldSerializeActiveSlidingGroupAppearance() && null != this.activeSlidingGroupAppearanceHolder && this.activeSlidingGroupAppearanceHolder.HasAppearance )
				Utils.SerializeProperty( info, "ActiveSlidingGroupAppearance", this.activeSlidingGroupAppearanceHolder );

			if (this.ShouldSerializeHotTrackingSlidingGroupAppearance() && null != this.hotTrackingSlidingGroupAppearanceHolder && this.hotTrackingSlidingGroupAppearanceHolder.HasAppearance)
				Utils.SerializeProperty( info, "HotTrackingSlidingGroupAppearance", this.hotTrackingSlidingGroupAppearanceHolder );

			if (this.ShouldSerializeSlidingGroupAppearance() && null != this.slidingGroupAppearanceHolder && this.slidingGroupAppearanceHolder.HasAppearance)
				Utils.SerializeProperty( info, "SlidingGroupAppearance", this.slidingGroupAppearanceHolder );

			if (this.DoubleClickAction != PaneDoubleClickAction.Default)
				Utils.SerializeProperty( info, "DoubleClickAction", this.DoubleClickAction );

			// The property is compared but the field is written. Both hold the same value, because
			// the getter returns the field unchanged.
			if (this.CanDisplayAsMdiChild != DefaultableBoolean.Default)
				Utils.SerializeProperty(info, "CanDisplayAsMdiChild", this.canDisplayAsMdiChild);

			if (this.ShouldSerializeSelectedSlidingGroupAppearance() && null != this.selectedSlidingGroupAppearanceHolder && this.selectedSlidingGroupAppearanceHolder.HasAppearance)
				Utils.SerializeProperty( info, "SelectedSlidingGroupAppearance", this.selectedSlidingGroupAppearanceHolder );

			if ( this.ShouldSerializeSelectedTabAppearance() && null != this.selectedTabAppearanceHolder && this.selectedTabAppearanceHolder.HasAppearance)
				Utils.SerializeProperty( info, "SelectedTabAppearance", this.selectedTabAppearanceHolder );

			if (this.AllowDockAsTab != DefaultableBoolean.Default)
				Utils.SerializeProperty(info, "AllowDockAsTab", this.AllowDockAsTab);

			if (this.GrabHandleStyle != CaptionGrabHandleStyle.Default)
				Utils.SerializeProperty(info, "GrabHandleStyle", this.GrabHandleStyle);

			// Derived classes add their own entries through this virtual hook, after all of this
			// class's entries are written.
			this.GetObjectData( info, context );
		}

		/// <summary>
		/// Creates a copy of a <see cref="PaneSettings"/> .
		/// </summary>
		/// <remarks>
		/// <p class="body">Any member object in the source object is copied by reference to the cloned instance unless it implements the <b>ICloneable</b> interface.</p>
		/// <p class="body">However, this instance is expected to serve as a default for several instances of DockableWindows and is commonly not assigned to any individual 
		/// DockableWindow element.</p>
		/// </remarks>
		/// <returns>A <see cref="PaneSettings"/> object.</returns>
		public object Clone()
		{
			// The copy starts with no manager. It picks one up only when InitControl is called on
			// it.
			PaneSettings newPaneSettings = new PaneSettings();
			// InitializeFrom resets the new instance first and then copies every setting and
			// appearance from this one.
			newPaneSettings.InitializeFrom( this ); 
			return newPaneSettings;
		}
		#endregion // Base Class Overrides/Overloads

		#region SerializeAppearance
		
		/// <summary>
		/// Gets or sets the object that controls the overall appearance of the DockableWindow elements.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Use the <b>Appearance</b> property to come up with the distinctive look and feel that you 
		/// want to stamp on your <see cref="DockableWindow"/>.
		/// </para>
		/// <para class="body">
		/// You can specify values for the following properties of the <see cref="Appearance"/> property: 
		/// background and foreground colors, border styles, the picture to show as a background in the 
		/// element range, and how to display it.
		/// </para>
		/// </remarks>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="HasAppearance"/>
		/// <seealso cref="AppearanceBase.Reset"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PaneSettings_P_Appearance")]
		public AppearanceBase Appearance
		{
			// The getter never returns null. It creates and subscribes a holder on first access,
			// so reading this property alone is enough to allocate one.
			get
			{
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The holder is pointed at the manager's Appearances on every read. A holder
				// created before InitControl therefore picks up the manager's collection the next
				// time this property is read.
				if ( this.manager != null )
					this.appearanceHolder.Collection = this.manager.Appearances;

				return this.appearanceHolder.Appearance;
			}

			set
			{
				// The setter does nothing when the holder already holds this same appearance.
				// Assigning the current value again therefore raises no change notification.
				if ( this.appearanceHolder == null ||
					!this.appearanceHolder.HasAppearance ||
					 value != this.appearanceHolder.Appearance )
				{
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					// The collection is set before the appearance so that the holder can resolve
					// the value against the manager's appearances.
					if ( this.manager != null )
						this.appearanceHolder.Collection = this.manager.Appearances;

					this.appearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}
	
		/// <summary>
		/// Indicates if <see cref="Appearance"/> object has been allocated. (Read Only)
		/// </summary>
		/// <seealso cref="Appearance"/>
		[ Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearance
		{
			get
			{
				// This check never allocates a holder. It returns false while the holder is still
				// null.
				return null != this.appearanceHolder ? this.appearanceHolder.HasAppearance : false;
			}
		}

		/// <summary>
		/// Returns true if the Appearance object should be serialized.
		/// </summary>
		/// <returns>true or false depending on whether the Appearance object should be serialized.</returns>
		protected bool ShouldSerializeAppearance()
		{
			// This returns false without touching the holder when there is no appearance, so the
			// call cannot fail on a null holder.
			return this.HasAppearance ? this.appearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets Appearance to its default state.
		/// </summary>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="HasAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance()
		{
			// Only an allocated holder with an appearance is reset. Resetting an untouched
			// property raises no change notification.
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}
		#endregion SerializeAppearance

		#region SerializeActiveCaptionAppearance
		
		/// <summary>
		/// Gets or sets the appearance object for the caption of an active <see cref="DockableWindow"/>.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// In the Visual Studio .NET IDE, three default settings have been serialized for the <b>ActiveCaptionAppearance</b> property. 
		/// The default value for the <see cref="AppearanceData.BackColor"/> property is determined through the <b>VisualStudioCaption</b> 
		/// property; the default value of the <see cref="AppearanceData.ForeColor"/> property is determined through the <b>VisualStudioText</b> 
		/// property; and the gradient in the active caption is handled internally.
		/// </para>
		/// <para class="body">
		/// To return the <b>ActiveCaptionAppearance</b> property to its default value, which is opaque, call <b>ResetActiveCaptionAppearance</b>.
		/// </para>
		/// </remarks>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="HasActiveCaptionAppearance"/>
		/// <seealso cref="AppearanceBase.Reset"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PaneSettings_P_ActiveCaptionAppearance")]
		public AppearanceBase ActiveCaptionAppearance
		{
			// This follows the same lazy pattern as Appearance: the holder is created on first
			// read and re-pointed at the manager's Appearances on every read.
			get
			{
				if ( this.activeCaptionAppearanceHolder == null )
				{
					this.activeCaptionAppearanceHolder = new AppearanceHolder();
					this.activeCaptionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.manager != null )
					this.activeCaptionAppearanceHolder.Collection = this.manager.Appearances;

				return this.activeCaptionAppearanceHolder.Appearance;
			}

			set
			{
				// Notification happens only when the holder is new, empty, or receives a different
				// appearance.
				if ( this.activeCaptionAppearanceHolder == null ||
					!this.activeCaptionAppearanceHolder.HasAppearance ||
					 value != this.activeCaptionAppearanceHolder.Appearance )
				{
					if ( this.activeCaptionAppearanceHolder == null )
					{
						this.activeCaptionAppearanceHolder = new AppearanceHolder();
						this.activeCaptionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.manager != null )
						this.activeCaptionAppearanceHolder.Collection = this.manager.Appearances;

					this.activeCaptionAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.ActiveCaptionAppearance );
				}
			}
		}
	
		/// <summary>
		/// Indicates if <see cref="ActiveCaptionAppearance"/> object has been allocated. (Read Only)
		/// </summary>
		/// <seealso cref="ActiveCaptionAppearance"/>
		[ Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasActiveCaptionAppearance
		{
			get
			{
				return null != this.activeCaptionAppearanceHolder ? this.activeCaptionAppearanceHolder.HasAppearance : false;
			}
		}

		/// <summary>
		/// Returns true if the ActiveCaptionAppearance object should be serialized.
		/// </summary>
		/// <returns>true or false depending on whether the ActiveCaptionAppearance object should be serialized.</returns>
		protected bool ShouldSerializeActiveCaptionAppearance()
		{
			// A holder that is null or empty is never asked whether it should serialize.
			return this.HasActiveCaptionAppearance ? this.activeCaptionAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets ActiveCaptionAppearance to its default state.
		/// </summary>
		/// <seealso cref="ActiveCaptionAppearance"/>
		/// <seealso cref="HasActiveCaptionAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetActiveCaptionAppearance()
		{
			if ( this.HasActiveCaptionAppearance )
			{
				this.activeCaptionAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.ActiveCaptionAppearance );
			}
		}
		#endregion // SerializeActiveCaptionAppearance

		#region SerializeActivePaneAppearance
		
		/// <summary>
		/// Gets or sets the appearance object for the pane of an active <see cref="DockableWindow"/>.
		/// </summary>
		/// <remarks>
		/// To specify which window is active, click a caption bar that is on the pane.
		/// </remarks>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="HasActivePaneAppearance"/>
		/// <seealso cref="AppearanceBase.Reset"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PaneSettings_P_ActivePaneAppearance")]
		public AppearanceBase ActivePaneAppearance
		{
			get
			{
				if ( this.activePaneAppearanceHolder == null )
				{
					this.activePaneAppearanceHolder = new AppearanceHolder();
					this.activePaneAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.manager != null )
					this.activePaneAppearanceHolder.Collection = this.manager.Appearances;

				return this.activePaneAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.activePaneAppearanceHolder == null ||
					!this.activePaneAppearanceHolder.HasAppearance ||
					 value != this.activePaneAppearanceHolder.Appearance )
				{
					if ( this.activePaneAppearanceHolder == null )
					{
						this.activePaneAppearanceHolder = new AppearanceHolder();
						this.activePaneAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.manager != null )
						this.activePaneAppearanceHolder.Collection = this.manager.Appearances;

					this.activePaneAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.ActivePaneAppearance );
				}
			}
		}
	
		/// <summary>
		/// Indicates if <see cref="ActivePaneAppearance"/> object has been allocated. (Read Only)
		/// </summary>
		/// <seealso cref="ActivePaneAppearance"/>
		[ Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasActivePaneAppearance
		{
			get
			{
				return null != this.activePaneAppearanceHolder ? this.activePaneAppearanceHolder.HasAppearance : false;
			}
		}

		/// <summary>
		/// Returns true if the ActivePaneAppearance object should be serialized.
		/// </summary>
		/// <returns>true or false depending on whether the ActivePaneAppearance object should be serialized.</returns>
		protected bool ShouldSerializeActivePaneAppearance()
		{
			return this.HasActivePaneAppearance ? this.activePaneAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets ActivePaneAppearance to its default state.
		/// </summary>
		/// <seealso cref="ActivePaneAppearance"/>
		/// <seealso cref="HasActivePaneAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetActivePaneAppearance()
		{
			if ( this.HasActivePaneAppearance )
			{
				this.activePaneAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.ActivePaneAppearance );
			}
		}
		#endregion // SerializeActivePaneAppearance

		#region SerializeActiveTabAppearance
		
		/// <summary>
		/// Gets or sets the appearance object for the tab to the left of the active <see cref="DockableWindow"/>.
		/// </summary>
		/// <remarks>
		/// The tab that that formats with this appearance is physically to the left of the active DockableWindow.
		/// </remarks>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="HasActiveTabAppearance"/>
		/// <seealso cref="AppearanceBase.Reset"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PaneSettings_P_ActiveTabAppearance")]
		public AppearanceBase ActiveTabAppearance
		{
			get
			{
				if ( this.activeTabAppearanceHolder == null )
				{
					this.activeTabAppearanceHolder = new AppearanceHolder();
					this.activeTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.manager != null )
					this.activeTabAppearanceHolder.Collection = this.manager.Appearances;

				return this.activeTabAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.activeTabAppearanceHolder == null ||
					!this.activeTabAppearanceHolder.HasAppearance ||
					 value != this.activeTabAppearanceHolder.Appearance )
				{
					if ( this.activeTabAppearanceHolder == null )
					{
						this.activeTabAppearanceHolder = new AppearanceHolder();
						this.activeTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.manager != null )
						this.activeTabAppearanceHolder.Collection = this.manager.Appearances;

					this.activeTabAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.ActiveTabAppearance );
				}
			}
		}
	
		/// <summary>
		/// Indicates if <see cref="ActiveTabAppearance"/> object has been allocated. (Read Only)
		/// </summary>
		/// <seealso cref="ActiveTabAppearance"/>
		[ Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasActiveTabAppearance
		{
			get
			{
				return null != this.activeTabAppearanceHolder ? this.activeTabAppearanceHolder.HasAppearance : false;
			}
		}

		/// <summary>
		/// Returns true if the ActiveTabAppearance object should be serialized.
		/// </summary>
		/// <returns>true or false depending on whether the ActiveTabAppearance object should be serialized.</returns>
		protected bool ShouldSerializeActiveTabAppearance()
		{
			return this.HasActiveTabAppearance ? this.activeTabAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets ActiveTabAppearance to its default state.
		/// </summary>
		/// <seealso cref="ActiveTabAppearance"/>
		/// <seealso cref="HasActiveTabAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetActiveTabAppearance()
		{
			if ( this.HasActiveTabAppearance )
			{
				this.activeTabAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.ActiveTabAppearance );
			}
		}
		#endregion // SerializeActiveTabAppearance

		#region SerializeCaptionAppearance
		
		/// <summary>
		/// Gets or sets the appearance object for the captions of <see cref="DockableWindow"/> objects that are not active, pinned, and not at their original positions.
		/// </summary>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="HasCaptionAppearance"/>
		/// <seealso cref="AppearanceBase.Reset"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PaneSettings_P_CaptionAppearance")]
		public AppearanceBase CaptionAppearance
		{
			get
			{
				if ( this.captionAppearanceHolder == null )
				{
					this.captionAppearanceHolder = new AppearanceHolder();
					this.captionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.manager != null )
					this.captionAppearanceHolder.Collection = this.manager.Appearances;

				return this.captionAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.captionAppearanceHolder == null ||
					!this.captionAppearanceHolder.HasAppearance ||
					 value != this.captionAppearanceHolder.Appearance )
				{
					if ( this.captionAppearanceHolder == null )
					{
						this.captionAppearanceHolder = new AppearanceHolder();
						this.captionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.manager != null )
						this.captionAppearanceHolder.Collection = this.manager.Appearances;

					this.captionAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.CaptionAppearance );
				}
			}
		}
	
		/// <summary>
		/// Indicates if <see cref="CaptionAppearance"/> object has been allocated. (Read Only)
		/// </summary>
		/// <seealso cref="CaptionAppearance"/>
		[ Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasCaptionAppearance
		{
			get
			{
				return null != this.captionAppearanceHolder ? this.captionAppearanceHolder.HasAppearance : false;
			}
		}

		/// <summary>
		/// Returns true if the CaptionAppearance object should be serialized.
		/// </summary>
		/// <returns>true or false depending on whether the CaptionAppearance object should be serialized.</returns>
		protected bool ShouldSerializeCaptionAppearance()
		{
			return this.HasCaptionAppearance ? this.captionAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets CaptionAppearance to its default state.
		/// </summary>
		/// <seealso cref="CaptionAppearance"/>
		/// <seealso cref="HasCaptionAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCaptionAppearance()
		{
			if ( this.HasCaptionAppearance )
			{
				this.captionAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.CaptionAppearance );
			}
		}
		#endregion // SerializeCaptionAppearance

		#region SerializeHorizontalCaptionGrabHandleAppearance
		
		/// <summary>
		/// Gets or sets the appearance object for the horizontal grab handle of a <see cref="DockableWindow"/>.
		/// </summary>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="HasHorizontalCaptionGrabHandleAppearance"/>
		/// <seealso cref="AppearanceBase.Reset"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PaneSettings_P_HorizontalCaptionGrabHandleAppearance")]
		public AppearanceBase HorizontalCaptionGrabHandleAppearance
		{
			get
			{
				if ( this.horizontalCaptionGrabHandleAppearanceHolder == null )
				{
					this.horizontalCaptionGrabHandleAppearanceHolder = new AppearanceHolder();
					this.horizontalCaptionGrabHandleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.manager != null )
					this.horizontalCaptionGrabHandleAppearanceHolder.Collection = this.manager.Appearances;

				return this.horizontalCaptionGrabHandleAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.horizontalCaptionGrabHandleAppearanceHolder == null ||
					!this.horizontalCaptionGrabHandleAppearanceHolder.HasAppearance ||
					 value != this.horizontalCaptionGrabHandleAppearanceHolder.Appearance )
				{
					if ( this.horizontalCaptionGrabHandleAppearanceHolder == null )
					{
						this.horizontalCaptionGrabHandleAppearanceHolder = new AppearanceHolder();
						this.horizontalCaptionGrabHandleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.manager != null )
						this.horizontalCaptionGrabHandleAppearanceHolder.Collection = this.manager.Appearances;

					this.horizontalCaptionGrabHandleAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.HorizontalCaptionGrabHandleAppearance );
				}
			}
		}
	
		/// <summary>
		/// Indicates if <see cref="HorizontalCaptionGrabHandleAppearance"/> object has been allocated. (Read Only)
		/// </summary>
		/// <seealso cref="HorizontalCaptionGrabHandleAppearance"/>
		[ Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHorizontalCaptionGrabHandleAppearance
		{
			get
			{
				return null != this.horizontalCaptionGrabHandleAppearanceHolder ? this.horizontalCaptionGrabHandleAppearanceHolder.HasAppearance : false;
			}
		}

		/// <summary>
		/// Returns true if the HorizontalCaptionGrabHandleAppearance object should be serialized.
		/// </summary>
		/// <returns>true or false depending on whether the HorizontalCaptionGrabHandleAppearance object should be serialized.</returns>
		protected bool ShouldSerializeHorizontalCaptionGrabHandleAppearance()
		{
			return this.HasHorizontalCaptionGrabHandleAppearance ? this.horizontalCaptionGrabHandleAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets HorizontalCaptionGrabHandleAppearance to its default state.
		/// </summary>
		/// <seealso cref="HorizontalCaptionGrabHandleAppearance"/>
		/// <seealso cref="HasHorizontalCaptionGrabHandleAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHorizontalCaptionGrabHandleAppearance()
		{
			if ( this.HasHorizontalCaptionGrabHandleAppearance )
			{
				this.horizontalCaptionGrabHandleAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.HorizontalCaptionGrabHandleAppearance );
			}
		}
		#endregion // SerializeHorizontalCaptionGrabHandleAppearance

		#region SerializeHotTrackingCaptionAppearance
		
		/// <summary>
		/// Gets or sets the appearance object for the caption of a <see cref="DockableWindow"/> when the mouse cursor is over its caption.
		/// </summary>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="HasHotTrackingCaptionAppearance"/>
		/// <seealso cref="AppearanceBase.Reset"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PaneSettings_P_HotTrackingCaptionAppearance")]
		public AppearanceBase HotTrackingCaptionAppearance
		{
			get
			{
				if ( this.hotTrackingCaptionAppearanceHolder == null )
				{
					this.hotTrackingCaptionAppearanceHolder = new AppearanceHolder();
					this.hotTrackingCaptionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.manager != null )
					this.hotTrackingCaptionAppearanceHolder.Collection = this.manager.Appearances;

				return this.hotTrackingCaptionAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.hotTrackingCaptionAppearanceHolder == null ||
					!this.hotTrackingCaptionAppearanceHolder.HasAppearance ||
					 value != this.hotTrackingCaptionAppearanceHolder.Appearance )
				{
					if ( this.hotTrackingCaptionAppearanceHolder == null )
					{
						this.hotTrackingCaptionAppearanceHolder = new AppearanceHolder();
						this.hotTrackingCaptionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.manager != null )
						this.hotTrackingCaptionAppearanceHolder.Collection = this.manager.Appearances;

					this.hotTrackingCaptionAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.HotTrackingCaptionAppearance );
				}
			}
		}
	
		/// <summary>
		/// Indicates if <see cref="HotTrackingCaptionAppearance"/> object has been allocated. (Read Only)
		/// </summary>
		/// <seealso cref="HotTrackingCaptionAppearance"/>
		[ Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHotTrackingCaptionAppearance
		{
			get
			{
				return null != this.hotTrackingCaptionAppearanceHolder ? this.hotTrackingCaptionAppearanceHolder.HasAppearance : false;
			}
		}

		/// <summary>
		/// Returns true if the HotTrackingCaptionAppearance object should be serialized.
		/// </summary>
		/// <returns>true or false depending on whether the HotTrackingCaptionAppearance object should be serialized.</returns>
		protected bool ShouldSerializeHotTrackingCaptionAppearance()
		{
			return this.HasHotTrackingCaptionAppearance ? this.hotTrackingCaptionAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets HotTrackingCaptionAppearance to its default state.
		/// </summary>
		/// <seealso cref="HotTrackingCaptionAppearance"/>
		/// <seealso cref="HasHotTrackingCaptionAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHotTrackingCaptionAppearance()
		{
			if ( this.HasHotTrackingCaptionAppearance )
			{
				this.hotTrackingCaptionAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.HotTrackingCaptionAppearance );
			}
		}
		#endregion // SerializeHotTrackingCaptionAppearance

		#region SerializeHotTrackingTabAppearance
		
		/// <summary>
		/// Gets or sets the appearance object for the tab of a <see cref="DockableWindow"/> when the mouse cursor is over it.
		/// </summary>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="HasHotTrackingTabAppearance"/>
		/// <seealso cref="AppearanceBase.Reset"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PaneSettings_P_HotTrackingTabAppearance")]
		public AppearanceBase HotTrackingTabAppearance
		{
			get
			{
				if ( this.hotTrackingTabAppearanceHolder == null )
				{
					this.hotTrackingTabAppearanceHolder = new AppearanceHolder();
					this.hotTrackingTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.manager != null )
					this.hotTrackingTabAppearanceHolder.Collection = this.manager.Appearances;

				return this.hotTrackingTabAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.hotTrackingTabAppearanceHolder == null ||
					!this.hotTrackingTabAppearanceHolder.HasAppearance ||
					 value != this.hotTrackingTabAppearanceHolder.Appearance )
				{
					if ( this.hotTrackingTabAppearanceHolder == null )
					{
						this.hotTrackingTabAppearanceHolder = new AppearanceHolder();
						this.hotTrackingTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.manager != null )
						this.hotTrackingTabAppearanceHolder.Collection = this.manager.Appearances;

					this.hotTrackingTabAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.HotTrackingTabAppearance );
				}
			}
		}
	
		/// <summary>
		/// Indicates if <see cref="HotTrackingTabAppearance"/> object has been allocated. (Read Only)
		/// </summary>
		/// <seealso cref="HotTrackingTabAppearance"/>
		[ Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHotTrackingTabAppearance
		{
			get
			{
				return null != this.hotTrackingTabAppearanceHolder ? this.hotTrackingTabAppearanceHolder.HasAppearance : false;
			}
		}

		/// <summary>
		/// Returns true if the HotTrackingTabAppearance object should be serialized.
		/// </summary>
		/// <returns>true or false depending on whether the HotTrackingTabAppearance object should be serialized.</returns>
		protected bool ShouldSerializeHotTrackingTabAppearance()
		{
			return this.HasHotTrackingTabAppearance ? this.hotTrackingTabAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets HotTrackingTabAppearance to its default state.
		/// </summary>
		/// <seealso cref="HotTrackingTabAppearance"/>
		/// <seealso cref="HasHotTrackingTabAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHotTrackingTabAppearance()
		{
			if ( this.HasHotTrackingTabAppearance )
			{
				this.hotTrackingTabAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.HotTrackingTabAppearance );
			}
		}
		#endregion // SerializeHotTrackingTabAppearance

		#region SerializePaneAppearance
		
		/// <summary>
		/// Gets or sets the appearance object for panes of <see cref="DockableWindow"/> objects that are not active.
		/// </summary>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="HasPaneAppearance"/>
		/// <seealso cref="AppearanceBase.Reset"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PaneSettings_P_PaneAppearance")]
		public AppearanceBase PaneAppearance
		{
			get
			{
				if ( this.paneAppearanceHolder == null )
				{
					this.paneAppearanceHolder = new AppearanceHolder();
					this.paneAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.manager != null )
					this.paneAppearanceHolder.Collection = this.manager.Appearances;

				return this.paneAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.paneAppearanceHolder == null ||
					!this.paneAppearanceHolder.HasAppearance ||
					 value != this.paneAppearanceHolder.Appearance )
				{
					if ( this.paneAppearanceHolder == null )
					{
						this.paneAppearanceHolder = new AppearanceHolder();
						this.paneAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.manager != null )
						this.paneAppearanceHolder.Collection = this.manager.Appearances;

					this.paneAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.PaneAppearance );
				}
			}
		}
	
		/// <summary>
		/// Indicates if <see cref="PaneAppearance"/> object has been allocated. (Read Only)
		/// </summary>
		/// <seealso cref="PaneAppearance"/>
		[ Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasPaneAppearance
		{
			get
			{
				return null != this.paneAppearanceHolder ? this.paneAppearanceHolder.HasAppearance : false;
			}
		}

		/// <summary>
		/// Returns true if the PaneAppearance object should be serialized.
		/// </summary>
		/// <returns>true or false depending on whether the PaneAppearance object should be serialized.</returns>
		protected bool ShouldSerializePaneAppearance()
		{
			return this.HasPaneAppearance ? this.paneAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets PaneAppearance to its default state.
		/// </summary>
		/// <seealso cref="PaneAppearance"/>
		/// <seealso cref="HasPaneAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPaneAppearance()
		{
			if ( this.HasPaneAppearance )
			{
				this.paneAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.PaneAppearance );
			}
		}
		#endregion // SerializePaneAppearance

		#region SerializeTabAppearance
		
		/// <summary>
		/// Gets or sets the appearance object for tabs of <see cref="DockableWindow"/>s that are not adjacent to the active window.
		/// </summary>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="HasTabAppearance"/>
		/// <seealso cref="AppearanceBase.Reset"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PaneSettings_P_TabAppearance")]
		public AppearanceBase TabAppearance
		{
			get
			{
				if ( this.tabAppearanceHolder == null )
				{
					this.tabAppearanceHolder = new AppearanceHolder();
					this.tabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.manager != null )
					this.tabAppearanceHolder.Collection = this.manager.Appearances;

				return this.tabAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.tabAppearanceHolder == null ||
					!this.tabAppearanceHolder.HasAppearance ||
					 value != this.tabAppearanceHolder.Appearance )
				{
					if ( this.tabAppearanceHolder == null )
					{
						this.tabAppearanceHolder = new AppearanceHolder();
						this.tabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.manager != null )
						this.tabAppearanceHolder.Collection = this.manager.Appearances;

					this.tabAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.TabAppearance );
				}
			}
		}
	
		/// <summary>
		/// Indicates if <see cref="TabAppearance"/> object has been allocated. (Read Only)
		/// </summary>
		/// <seealso cref="TabAppearance"/>
		[ Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasTabAppearance
		{
			get
			{
				return null != this.tabAppearanceHolder ? this.tabAppearanceHolder.HasAppearance : false;
			}
		}

		/// <summary>
		/// Returns true if the TabAppearance object should be serialized.
		/// </summary>
		/// <returns>true or false depending on whether the TabAppearance object should be serialized.</returns>
		protected bool ShouldSerializeTabAppearance()
		{
			return this.HasTabAppearance ? this.tabAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets TabAppearance to its default state.
		/// </summary>
		/// <seealso cref="TabAppearance"/>
		/// <seealso cref="HasTabAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTabAppearance()
		{
			if ( this.HasTabAppearance )
			{
				this.tabAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.TabAppearance );
			}
		}
		#endregion // SerializeTabAppearance

		#region SerializeActiveSlidingGroupAppearance
		
		/// <summary>
		/// Gets or sets the appearance object for docked window in the active sliding group.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// You can specify values for the following properties: background and foreground colors, border styles, the picture to show as a 
		/// background in the element range, and how to display it. 
		/// <p class="body">
		/// The sliding group that formats with this object is active (the one that is displaying in a floating window).
		/// </p>
		/// </para>
		/// </remarks>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="HasActiveSlidingGroupAppearance"/>
		/// <seealso cref="AppearanceBase.Reset"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PaneSettings_P_ActiveSlidingGroupAppearance")]
		public AppearanceBase ActiveSlidingGroupAppearance
		{
			get
			{
				if ( this.activeSlidingGroupAppearanceHolder == null )
				{
					this.activeSlidingGroupAppearanceHolder = new AppearanceHolder();
					this.activeSlidingGroupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.manager != null )
					this.activeSlidingGroupAppearanceHolder.Collection = this.manager.Appearances;

				return this.activeSlidingGroupAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.activeSlidingGroupAppearanceHolder == null ||
					!this.activeSlidingGroupAppearanceHolder.HasAppearance ||
					 value != this.activeSlidingGroupAppearanceHolder.Appearance )
				{
					if ( this.activeSlidingGroupAppearanceHolder == null )
					{
						this.activeSlidingGroupAppearanceHolder = new AppearanceHolder();
						this.activeSlidingGroupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.manager != null )
						this.activeSlidingGroupAppearanceHolder.Collection = this.manager.Appearances;

					this.activeSlidingGroupAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.ActiveSlidingGroupAppearance );
				}
			}
		}
	
		/// <summary>
		/// Indicates if <see cref="ActiveSlidingGroupAppearance"/> object has been allocated. (Read Only)
		/// </summary>
		/// <seealso cref="ActiveSlidingGroupAppearance"/>
		[ Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasActiveSlidingGroupAppearance
		{
			get
			{
				return null != this.activeSlidingGroupAppearanceHolder ? this.activeSlidingGroupAppearanceHolder.HasAppearance : false;
			}
		}

		/// <summary>
		/// Returns true if the ActiveSlidingGroupAppearance object should be serialized.
		/// </summary>
		/// <returns>true or false depending on whether the ActiveSlidingGroupAppearance object should be serialized.</returns>
		protected bool ShouldSerializeActiveSlidingGroupAppearance()
		{
			return this.HasActiveSlidingGroupAppearance ? this.activeSlidingGroupAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets ActiveSlidingGroupAppearance to its default state.
		/// </summary>
		/// <seealso cref="ActiveSlidingGroupAppearance"/>
		/// <seealso cref="HasActiveSlidingGroupAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetActiveSlidingGroupAppearance()
		{
			if ( this.HasActiveSlidingGroupAppearance )
			{
				this.activeSlidingGroupAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.ActiveSlidingGroupAppearance );
			}
		}
		#endregion // SerializeActiveSlidingGroupAppearance

		#region SerializeHotTrackingSlidingGroupAppearance
		
		/// <summary>
		/// Gets or sets the appearance object for the <see cref="DockableWindow"/> objects in sliding groups when the cursor is over the tab.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// You can specify values for the following properties: background and foreground colors, border styles, the picture to show as a 
		/// background in the element range, and how to display it. 
		/// </p>
		/// </remarks>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="HasHotTrackingSlidingGroupAppearance"/>
		/// <seealso cref="AppearanceBase.Reset"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PaneSettings_P_HotTrackingSlidingGroupAppearance")]
		public AppearanceBase HotTrackingSlidingGroupAppearance
		{
			get
			{
				if ( this.hotTrackingSlidingGroupAppearanceHolder == null )
				{
					this.hotTrackingSlidingGroupAppearanceHolder = new AppearanceHolder();
					this.hotTrackingSlidingGroupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.manager != null )
					this.hotTrackingSlidingGroupAppearanceHolder.Collection = this.manager.Appearances;

				return this.hotTrackingSlidingGroupAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.hotTrackingSlidingGroupAppearanceHolder == null ||
					!this.hotTrackingSlidingGroupAppearanceHolder.HasAppearance ||
					 value != this.hotTrackingSlidingGroupAppearanceHolder.Appearance )
				{
					if ( this.hotTrackingSlidingGroupAppearanceHolder == null )
					{
						this.hotTrackingSlidingGroupAppearanceHolder = new AppearanceHolder();
						this.hotTrackingSlidingGroupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.manager != null )
						this.hotTrackingSlidingGroupAppearanceHolder.Collection = this.manager.Appearances;

					this.hotTrackingSlidingGroupAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.HotTrackingSlidingGroupAppearance );
				}
			}
		}
	
		/// <summary>
		/// Indicates if <see cref="HotTrackingSlidingGroupAppearance"/> object has been allocated. (Read Only)
		/// </summary>
		/// <seealso cref="HotTrackingSlidingGroupAppearance"/>
		[ Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHotTrackingSlidingGroupAppearance
		{
			get
			{
				return null != this.hotTrackingSlidingGroupAppearanceHolder ? this.hotTrackingSlidingGroupAppearanceHolder.HasAppearance : false;
			}
		}

		/// <summary>
		/// Returns true if the HotTrackingSlidingGroupAppearance object should be serialized.
		/// </summary>
		/// <returns>true or false depending on whether the HotTrackingSlidingGroupAppearance object should be serialized.</returns>
		protected bool ShouldSerializeHotTrackingSlidingGroupAppearance()
		{
			return this.HasHotTrackingSlidingGroupAppearance ? this.hotTrackingSlidingGroupAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets HotTrackingSlidingGroupAppearance to its default state.
		/// </summary>
		/// <seealso cref="HotTrackingSlidingGroupAppearance"/>
		/// <seealso cref="HasHotTrackingSlidingGroupAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHotTrackingSlidingGroupAppearance()
		{
			if ( this.HasHotTrackingSlidingGroupAppearance )
			{
				this.hotTrackingSlidingGroupAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.HotTrackingSlidingGroupAppearance );
			}
		}
		#endregion // SerializeHotTrackingSlidingGroupAppearance

		#region SerializeSlidingGroupAppearance
		
		/// <summary>
		/// Gets or sets the appearance object for <see cref="DockableWindow"/> objects in sliding groups.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// You can specify values for the following properties: background and foreground colors, border styles, the picture to show as a background 
		/// in the element range, and how to display it. 
		/// </para>
		/// <p class="body">
		/// The sliding group that formats with this object is not active (not displaying in a floating window), and the cursor is not over the tab.
		/// </p>
		/// </remarks>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="HasSlidingGroupAppearance"/>
		/// <seealso cref="AppearanceBase.Reset"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PaneSettings_P_SlidingGroupAppearance")]
		public AppearanceBase SlidingGroupAppearance
		{
			get
			{
				if ( this.slidingGroupAppearanceHolder == null )
				{
					this.slidingGroupAppearanceHolder = new AppearanceHolder();
					this.slidingGroupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.manager != null )
					this.slidingGroupAppearanceHolder.Collection = this.manager.Appearances;

				return this.slidingGroupAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.slidingGroupAppearanceHolder == null ||
					!this.slidingGroupAppearanceHolder.HasAppearance ||
					 value != this.slidingGroupAppearanceHolder.Appearance )
				{
					if ( this.slidingGroupAppearanceHolder == null )
					{
						this.slidingGroupAppearanceHolder = new AppearanceHolder();
						this.slidingGroupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.manager != null )
						this.slidingGroupAppearanceHolder.Collection = this.manager.Appearances;

					this.slidingGroupAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.SlidingGroupAppearance );
				}
			}
		}
	
		/// <summary>
		/// Indicates if <see cref="SlidingGroupAppearance"/> object has been allocated. (Read Only)
		/// </summary>
		/// <seealso cref="SlidingGroupAppearance"/>
		[ Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasSlidingGroupAppearance
		{
			get
			{
				return null != this.slidingGroupAppearanceHolder ? this.slidingGroupAppearanceHolder.HasAppearance : false;
			}
		}

		/// <summary>
		/// Returns true if the SlidingGroupAppearance object should be serialized.
		/// </summary>
		/// <returns>true or false depending on whether the SlidingGroupAppearance object should be serialized.</returns>
		protected bool ShouldSerializeSlidingGroupAppearance()
		{
			return this.HasSlidingGroupAppearance ? this.slidingGroupAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets SlidingGroupAppearance to its default state.
		/// </summary>
		/// <seealso cref="SlidingGroupAppearance"/>
		/// <seealso cref="HasSlidingGroupAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSlidingGroupAppearance()
		{
			if ( this.HasSlidingGroupAppearance )
			{
				this.slidingGroupAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.SlidingGroupAppearance );
			}
		}
		#endregion // SerializeSlidingGroupAppearance

		#region SerializeSelectedTabAppearance
		
		/// <summary>
		/// Gets or sets the appearance object for tabs in floating <see cref="DockableWindow"/>s that are active.
		/// </summary>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="HasSelectedTabAppearance"/>
		/// <seealso cref="AppearanceBase.Reset"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PaneSettings_P_SelectedTabAppearance")]
		public AppearanceBase SelectedTabAppearance
		{
			get
			{
				if ( this.selectedTabAppearanceHolder == null )
				{
					this.selectedTabAppearanceHolder = new AppearanceHolder();
					this.selectedTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.manager != null )
					this.selectedTabAppearanceHolder.Collection = this.manager.Appearances;

				return this.selectedTabAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.selectedTabAppearanceHolder == null ||
					!this.selectedTabAppearanceHolder.HasAppearance ||
					 value != this.selectedTabAppearanceHolder.Appearance )
				{
					if ( this.selectedTabAppearanceHolder == null )
					{
						this.selectedTabAppearanceHolder = new AppearanceHolder();
						this.selectedTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.manager != null )
						this.selectedTabAppearanceHolder.Collection = this.manager.Appearances;

					this.selectedTabAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.SelectedTabAppearance );
				}
			}
		}
	
		/// <summary>
		/// Indicates if <see cref="SelectedTabAppearance"/> object has been allocated. (Read Only)
		/// </summary>
		/// <seealso cref="SelectedTabAppearance"/>
		[ Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasSelectedTabAppearance
		{
			get
			{
				return null != this.selectedTabAppearanceHolder ? this.selectedTabAppearanceHolder.HasAppearance : false;
			}
		}

		/// <summary>
		/// Returns true if the SelectedTabAppearance object should be serialized.
		/// </summary>
		/// <returns>true or false depending on whether the SelectedTabAppearance object should be serialized.</returns>
		protected bool ShouldSerializeSelectedTabAppearance()
		{
			return this.HasSelectedTabAppearance ? this.selectedTabAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets SelectedTabAppearance to its default state.
		/// </summary>
		/// <seealso cref="SelectedTabAppearance"/>
		/// <seealso cref="HasSelectedTabAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSelectedTabAppearance()
		{
			if ( this.HasSelectedTabAppearance )
			{
				this.selectedTabAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.SelectedTabAppearance );
			}
		}
		#endregion // SerializeSelectedTabAppearance

		#region SerializeSelectedSlidingGroupAppearance
		
		/// <summary>
		/// Gets or sets the appearance object for <see cref="DockableWindow"/> objects in sliding groups that are active.
		/// </summary>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="HasSelectedSlidingGroupAppearance"/>
		/// <seealso cref="AppearanceBase.Reset"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PaneSettings_P_SelectedSlidingGroupAppearance")]
		public AppearanceBase SelectedSlidingGroupAppearance
		{
			get
			{
				if ( this.selectedSlidingGroupAppearanceHolder == null )
				{
					this.selectedSlidingGroupAppearanceHolder = new AppearanceHolder();
					this.selectedSlidingGroupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.manager != null )
					this.selectedSlidingGroupAppearanceHolder.Collection = this.manager.Appearances;

				return this.selectedSlidingGroupAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.selectedSlidingGroupAppearanceHolder == null ||
					!this.selectedSlidingGroupAppearanceHolder.HasAppearance ||
					 value != this.selectedSlidingGroupAppearanceHolder.Appearance )
				{
					if ( this.selectedSlidingGroupAppearanceHolder == null )
					{
						this.selectedSlidingGroupAppearanceHolder = new AppearanceHolder();
						this.selectedSlidingGroupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.manager != null )
						this.selectedSlidingGroupAppearanceHolder.Collection = this.manager.Appearances;

					this.selectedSlidingGroupAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.SelectedSlidingGroupAppearance );
				}
			}
		}
	
		/// <summary>
		/// Indicates if <see cref="SelectedSlidingGroupAppearance"/> object has been allocated. (Read Only)
		/// </summary>
		/// <seealso cref="SelectedSlidingGroupAppearance"/>
		[ Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasSelectedSlidingGroupAppearance
		{
			get
			{
				return null != this.selectedSlidingGroupAppearanceHolder ? this.selectedSlidingGroupAppearanceHolder.HasAppearance : false;
			}
		}

		/// <summary>
		/// Returns true if the SelectedSlidingGroupAppearance object should be serialized.
		/// </summary>
		/// <returns>true or false depending on whether the SelectedSlidingGroupAppearance object should be serialized.</returns>
		protected bool ShouldSerializeSelectedSlidingGroupAppearance()
		{
			return this.HasSelectedSlidingGroupAppearance ? this.selectedSlidingGroupAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets SelectedSlidingGroupAppearance to its default state.
		/// </summary>
		/// <seealso cref="SelectedSlidingGroupAppearance"/>
		/// <seealso cref="HasSelectedSlidingGroupAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSelectedSlidingGroupAppearance()
		{
			if ( this.HasSelectedSlidingGroupAppearance )
			{
				this.selectedSlidingGroupAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.SelectedSlidingGroupAppearance );
			}
		}
		#endregion // SerializeSelectedSlidingGroupAppearance

		#region SerializeVerticalCaptionGrabHandleAppearance
		
		/// <summary>
		/// Gets or sets the appearance object for the vertical grab handle of a <see cref="DockableWindow"/>.
		/// </summary>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="HasVerticalCaptionGrabHandleAppearance"/>
		/// <seealso cref="AppearanceBase.Reset"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PaneSettings_P_VerticalCaptionGrabHandleAppearance")]
		public AppearanceBase VerticalCaptionGrabHandleAppearance
		{
			get
			{
				if ( this.verticalCaptionGrabHandleAppearanceHolder == null )
				{
					this.verticalCaptionGrabHandleAppearanceHolder = new AppearanceHolder();
					this.verticalCaptionGrabHandleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.manager != null )
					this.verticalCaptionGrabHandleAppearanceHolder.Collection = this.manager.Appearances;

				return this.verticalCaptionGrabHandleAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.verticalCaptionGrabHandleAppearanceHolder == null ||
					!this.verticalCaptionGrabHandleAppearanceHolder.HasAppearance ||
					 value != this.verticalCaptionGrabHandleAppearanceHolder.Appearance )
				{
					if ( this.verticalCaptionGrabHandleAppearanceHolder == null )
					{
						this.verticalCaptionGrabHandleAppearanceHolder = new AppearanceHolder();
						this.verticalCaptionGrabHandleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.manager != null )
						this.verticalCaptionGrabHandleAppearanceHolder.Collection = this.manager.Appearances;

					this.verticalCaptionGrabHandleAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.VerticalCaptionGrabHandleAppearance );
				}
			}
		}
	
		/// <summary>
		/// Indicates if <see cref="VerticalCaptionGrabHandleAppearance"/> object has been allocated. (Read Only)
		/// </summary>
		/// <seealso cref="VerticalCaptionGrabHandleAppearance"/>
		[ Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasVerticalCaptionGrabHandleAppearance
		{
			get
			{
				return null != this.verticalCaptionGrabHandleAppearanceHolder ? this.verticalCaptionGrabHandleAppearanceHolder.HasAppearance : false;
			}
		}

		/// <summary>
		/// Returns true if the VerticalCaptionGrabHandleAppearance object should be serialized.
		/// </summary>
		/// <returns>true or false depending on whether the VerticalCaptionGrabHandleAppearance object should be serialized.</returns>
		protected bool ShouldSerializeVerticalCaptionGrabHandleAppearance()
		{
			return this.HasVerticalCaptionGrabHandleAppearance ? this.verticalCaptionGrabHandleAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets VerticalCaptionGrabHandleAppearance to its default state.
		/// </summary>
		/// <seealso cref="VerticalCaptionGrabHandleAppearance"/>
		/// <seealso cref="HasVerticalCaptionGrabHandleAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetVerticalCaptionGrabHandleAppearance()
		{
			if ( this.HasVerticalCaptionGrabHandleAppearance )
			{
				this.verticalCaptionGrabHandleAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.VerticalCaptionGrabHandleAppearance );
			}
		}
		#endregion // SerializeVerticalCaptionGrabHandleAppearance
		
		/// <summary>
		/// Gets or sets a value indicating whether the user is allowed to pin the <see cref="DockableWindow"/>.
		/// </summary>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_PaneSettings_P_AllowPin") ]
		[ DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean AllowPin
		{
			get
			{
				return this.allowPin;
			}

			set
			{
				// An unchanged value returns before validation. Assigning the current value again
				// never throws and never notifies.
				if ( this.allowPin == value )
					return;

				// Enum.IsDefined rejects integers cast to DefaultableBoolean that are not declared
				// members of the enum.
				if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

				// The field is stored before notification, so any listener that reads AllowPin
				// sees the new value.
				this.allowPin = value;

				this.NotifyPropChange( PropertyIds.AllowPin );
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the user is allowed to drag the <see cref="DockableWindow"/> to another position.
		/// </summary>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_PaneSettings_P_AllowDragging") ]
		[ DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean AllowDragging
		{
			get
			{
				return this.allowDragging;
			}

			set
			{
				if ( this.allowDragging == value )
					return;

				if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

				this.allowDragging = value;

				this.NotifyPropChange( PropertyIds.AllowDragging );
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the user is allowed to dock the <see cref="DockableWindow"/> to the left side of a group.
		/// </summary>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_PaneSettings_P_AllowDockLeft") ]
		[ DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean AllowDockLeft
		{
			get
			{
				return this.allowDockLeft;
			}

			set
			{
				if ( this.allowDockLeft == value )
					return;

				if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

				this.allowDockLeft = value;

				this.NotifyPropChange( PropertyIds.AllowDockLeft );
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the user is allowed to dock the <see cref="DockableWindow"/> to the top of a group.
		/// </summary>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_PaneSettings_P_AllowDockTop") ]
		[ DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean AllowDockTop
		{
			get
			{
				return this.allowDockTop;
			}

			set
			{
				if ( this.allowDockTop == value )
					return;

				if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

				this.allowDockTop = value;

				this.NotifyPropChange( PropertyIds.AllowDockTop );
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the user is allowed to dock the <see cref="DockableWindow"/> to the right side of a group.
		/// </summary>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_PaneSettings_P_AllowDockRight") ]
		[ DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean AllowDockRight
		{
			get
			{
				return this.allowDockRight;
			}

			set
			{
				if ( this.allowDockRight == value )
					return;

				if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

				this.allowDockRight = value;

				this.NotifyPropChange( PropertyIds.AllowDockRight );
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the user is allowed to dock the <see cref="DockableWindow"/> to the bottom of a group.
		/// </summary>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_PaneSettings_P_AllowDockBottom") ]
		[ DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean AllowDockBottom
		{
			get
			{
				return this.allowDockBottom;
			}

			set
			{
				if ( this.allowDockBottom == value )
					return;

				if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

				this.allowDockBottom = value;

				this.NotifyPropChange( PropertyIds.AllowDockBottom );
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the user is allowed to close the <see cref="DockableWindow"/>.
		/// </summary>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_PaneSettings_P_AllowClose") ]
		[ DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean AllowClose
		{
			get
			{
				return this.allowClose;
			}

			set
			{
				if ( this.allowClose == value )
					return;

				if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

				this.allowClose = value;

				this.NotifyPropChange( PropertyIds.AllowClose );
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the user is allowed to float the <see cref="DockableWindow"/>.
		/// </summary>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_PaneSettings_P_AllowFloating") ]
		[ DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean AllowFloating
		{
			get
			{
				return this.allowFloating;
			}

			set
			{
				if ( this.allowFloating == value )
					return;

				if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

				this.allowFloating = value;

				this.NotifyPropChange( PropertyIds.AllowFloating );
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the user is allowed to maximize the <see cref="DockableWindow"/>.
		/// </summary>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_PaneSettings_P_AllowMaximize") ]
		[ DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean AllowMaximize
		{
			get
			{
				return this.allowMaximize;
			}

			set
			{
				if ( this.allowMaximize == value )
					return;

				if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

				this.allowMaximize = value;

				this.NotifyPropChange( PropertyIds.AllowMaximize );
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the user is allowed to minimize the <see cref="DockableWindow"/>. 
		/// </summary>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_PaneSettings_P_AllowMinimize") ]
		[ DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean AllowMinimize
		{
			get
			{
				return this.allowMinimize;
			}

			set
			{
				if ( this.allowMinimize == value )
					return;

				if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

				this.allowMinimize = value;

				this.NotifyPropChange( PropertyIds.AllowMinimize );
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the user is allowed to resize the <see cref="DockableWindow"/>.
		/// </summary>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_PaneSettings_P_AllowResize") ]
		[ DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean AllowResize
		{
			get
			{
				return this.allowResize;
			}

			set
			{
				if ( this.allowResize == value )
					return;

				if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

				this.allowResize = value;

				this.NotifyPropChange( PropertyIds.AllowResize );
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the <see cref="DockableWindow"/> can be made an MDI child window when its <see cref="DockableWindow.DockState"/> is set to <b>Floating</b> and its parent is a <see cref="ControlContainerPane"/>.
		/// </summary>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_PaneSettings_P_CanDisplayAsMdiChild") ]
		[ DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean CanDisplayAsMdiChild
		{
			get
			{
				return this.canDisplayAsMdiChild;
			}

			set
			{
				if ( this.canDisplayAsMdiChild == value )
					return;

				if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

				this.canDisplayAsMdiChild = value;

				this.NotifyPropChange( PropertyIds.CanDisplayAsMdiChild );
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the <see cref="DockableWindow"/> can be docked as a tab.
		/// </summary>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_PaneSettings_P_AllowDockAsTab") ]
		[ DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean AllowDockAsTab
		{
			get
			{
				return this.allowDockAsTab;
			}

			set
			{
				if ( this.allowDockAsTab == value )
					return;

				if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

				this.allowDockAsTab = value;

				this.NotifyPropChange( PropertyIds.AllowDockAsTab );
			}
		}

		/// <summary>
		/// This property is hidden from the property grid and from IntelliSense. It exists only for
		/// the designer's serializer.
		/// </summary>
		[ Browsable( false )]
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		[ DefaultValue(false) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ForceSerialization
		{
			get
			{
				// This applies only at design time, and only when this object is the manager's
				// DefaultPaneSettings.
				if ( null != this.manager && this.manager.IsDesignMode && this == this.manager.DefaultPaneSettings )
				{
					InheritanceAttribute ia = Infragistics.Win.Utilities.GetInheritanceAttribute(this.manager);
					// This applies only when the manager comes from an inherited form. In that
					// case the property returns true exactly when nothing else in this object
					// would serialize. Because the value then differs from its DefaultValue of
					// false, the designer still emits code for this object.
					if(ia != null && ia.InheritanceLevel == InheritanceLevel.Inherited)
						return !this.ShouldSerialize();
				}

				return false;
			}

			// The setter ignores its value. It exists so that designer-generated code assigning
			// the property compiles and runs.
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the visibility of the <see cref="DockableWindow"/> caption.
		/// </summary>
		[ LocalizedCategory("LC_Appearance")]
		[ LocalizedDescription("LD_PaneSettings_P_ShowCaption") ]
		[ DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean ShowCaption
		{
			get
			{
				return this.showCaption;
			}

			set
			{
				if ( this.showCaption == value )
					return;

				if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

				this.showCaption = value;

				this.NotifyPropChange( PropertyIds.ShowCaption );
			}
		}

		/// <summary>
		/// Gets or sets the style of the pane border.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The default value is <b>UIElementBorderStyle.Default</b>, which causes the property in the <see cref="UltraDockManager.DefaultPaneSettings"/> 
		/// property to be used. If the value in the <b>DefaultPaneSettings</b> is <b>UIElementBorderStyle.Default</b>, the <b>BorderStylePane</b> 
		/// is <b>UIElementBorderStyle.Flat</b>.
		/// </para>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance")]
		[ LocalizedDescription("LD_PaneSettings_P_BorderStylePane") ]
		[ DefaultValue( UIElementBorderStyle.Default )]
		public UIElementBorderStyle BorderStylePane
		{
			get
			{
				return this.borderStylePane;
			}

			set
			{
				if ( this.borderStylePane == value )
					return;

				if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
					throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementBorderStyle));

				this.borderStylePane = value;

				this.NotifyPropChange( PropertyIds.BorderStylePane );
			}
		}

		
		/// <summary>
		/// Gets or sets the style of the caption border.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The default value is <b>UIElementBorderStyle.Default</b>, which causes the property in the <see cref="UltraDockManager.DefaultPaneSettings"/> 
		/// to be used. If the value in the <b>DefaultPaneSettings</b> is <b>UIElementBorderStyle.Default</b>, the <b>BorderStylePane</b> is <b>UIElementBorderStyle.Flat</b>.
		/// </para>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance")]
		[ LocalizedDescription("LD_PaneSettings_P_BorderStyleCaption") ]
		[ DefaultValue( UIElementBorderStyle.Default )]
		public UIElementBorderStyle BorderStyleCaption
		{
			get
			{
				return this.borderStyleCaption;
			}

			set
			{
				if ( this.borderStyleCaption == value )
					return;

				if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
					throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementBorderStyle));

				this.borderStyleCaption = value;

				this.NotifyPropChange( PropertyIds.BorderStyleCaption );
			}
		}
		
		/// <summary>
		/// Gets or sets the inset of the <see cref="DockableWindow"/> content from its left edge, in pixels.
		/// </summary>
		[ LocalizedCategory("LC_Appearance")]
		[ LocalizedDescription("LD_PaneSettings_P_PaddingLeft") ]
		[ DefaultValue( PaddingDefault )]
		public int PaddingLeft
		{
			get
			{
				return this.paddingLeft;
			}

			set
			{
				if ( this.paddingLeft == value )
					return;

				// -1 is allowed and means "use the default". 0 is a valid padding of no pixels. -2
				// and below throw.
				if ( value < PaddingMinimum )
					throw new System.ArgumentOutOfRangeException(string.Format(SR.GetString("LE_V2_Exception_38"), PaddingMinimum));

				// The getter returns this raw value, including -1. Whoever consumes it must map -1
				// to the real default.
				this.paddingLeft = value;

				this.NotifyPropChange( PropertyIds.PaddingLeft );
			}
		}

		/// <summary>
		/// Gets or sets the inset of the <see cref="DockableWindow"/> content from its right edge.
		/// </summary>
		[ LocalizedCategory("LC_Appearance")]
		[ LocalizedDescription("LD_PaneSettings_P_PaddingRight") ]
		[ DefaultValue( PaddingDefault )]
		public int PaddingRight
		{
			get
			{
				return this.paddingRight;
			}

			set
			{
				if ( this.paddingRight == value )
					return;

				if ( value < PaddingMinimum )
					throw new System.ArgumentOutOfRangeException( string.Format(SR.GetString("LE_V2_Exception_38"), PaddingMinimum) );

				this.paddingRight = value;

				this.NotifyPropChange( PropertyIds.PaddingRight );
			}
		}

		/// <summary>
		/// Gets or sets the inset of the <see cref="DockableWindow"/> content from its top edge.
		/// </summary>
		[ LocalizedCategory("LC_Appearance")]
		[ LocalizedDescription("LD_PaneSettings_P_PaddingTop") ]
		[ DefaultValue( PaddingDefault )]
		public int PaddingTop
		{
			get
			{
				return this.paddingTop;
			}

			set
			{
				if ( this.paddingTop == value )
					return;

				if ( value < PaddingMinimum )
					throw new System.ArgumentOutOfRangeException( string.Format(SR.GetString("LE_V2_Exception_38"), PaddingMinimum) );

				this.paddingTop = value;

				this.NotifyPropChange( PropertyIds.PaddingTop );
			}
		}

		/// <summary>
		/// Gets or sets the inset of the <see cref="DockableWindow"/> content from its bottom edge.
		/// </summary>
		[ LocalizedCategory("LC_Appearance")]
		[ LocalizedDescription("LD_PaneSettings_P_PaddingBottom") ]
		[ DefaultValue( PaddingDefault )]
		public int PaddingBottom
		{
			get
			{
				return this.paddingBottom;
			}

			set
			{
				if ( this.paddingBottom == value )
					return;

				if ( value < PaddingMinimum )
					throw new System.ArgumentOutOfRangeException( string.Format(SR.GetString("LE_V2_Exception_38"), PaddingMinimum) );

				this.paddingBottom = value;

				this.NotifyPropChange( PropertyIds.PaddingBottom );
			}
		}
		/// <summary>
		/// Gets or sets the width of the <see cref="DockableWindow"/> as a tab, in pixels.
		/// </summary>
		[ LocalizedCategory("LC_Appearance")]
		[ LocalizedDescription("LD_PaneSettings_P_TabWidth") ]
		[ DefaultValue( TabWidthDefault )]
		public int TabWidth
		{
			get
			{
				return this.tabWidth;
			}

			set
			{
				if ( this.tabWidth == value )
					return;

				// -1 means the tab width is unset. 0 and above are taken as given, and anything
				// below -1 throws.
				if ( value < TabWidthMinimum )
					throw new System.ArgumentOutOfRangeException( string.Format(SR.GetString("LE_V2_Exception_38"), TabWidthMinimum) );

				this.tabWidth = value;

				this.NotifyPropChange( PropertyIds.TabWidth );
			}
		}

		/// <summary>
		/// Gets or sets the result of double clicking a <see cref="DockableWindow"/>'s caption or when the <see cref="DockableWindow"/> is active, double clicking the tab.
		/// </summary>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_PaneSettings_P_DoubleClickAction") ]
		[ DefaultValue(PaneDoubleClickAction.Default) ]
		public PaneDoubleClickAction DoubleClickAction
		{
			get
			{
				return this.doubleClickAction;
			}

			set
			{
				if ( this.doubleClickAction == value )
					return;

				// Values outside the declared PaneDoubleClickAction members throw before the field
				// is touched.
				if ( !Enum.IsDefined( typeof( PaneDoubleClickAction ), value ) )
					throw new InvalidEnumArgumentException("value", (int)value, typeof(PaneDoubleClickAction));

				this.doubleClickAction = value;

				this.NotifyPropChange( PropertyIds.DoubleClickAction );
			}
		}

		/// <summary>
		/// Gets or sets whether the left window grab handle is displayed for tabs.
		/// </summary>
		/// <seealso cref="CaptionGrabHandleStyle"/>
		[ LocalizedCategory("LC_Behavior")]
	    [ LocalizedDescription("LD_PaneSettings_P_GrabHandleStyle") ]
		[ DefaultValue(CaptionGrabHandleStyle.Default) ]
		public CaptionGrabHandleStyle GrabHandleStyle
		{
			get
			{
				return this.grabHandleStyle;
			}

			set
			{
				if ( this.grabHandleStyle == value )
					return;

				if ( !Enum.IsDefined( typeof( CaptionGrabHandleStyle ), value ) )
					throw new InvalidEnumArgumentException("value", (int)value, typeof(CaptionGrabHandleStyle));

				this.grabHandleStyle = value;

				this.NotifyPropChange( PropertyIds.GrabHandleStyle );
			}
		}


		#region ShouldSerialize/Reset

		/// <summary>
		/// Determines if the properties of this instance are to be persisted.
		/// </summary>
		/// <returns>True if the properties of this instance are to be persisted</returns>
		public bool ShouldSerialize()
		{
			// A non-default tag alone is enough to make this object serializable.
			if ( this.ShouldSerializeTag() )
				return true;

			// This returns true when any setting differs from its default or any appearance would
			// serialize. It must list every field that GetObjectData can write, or the designer
			// may skip data that was changed.
			return this.allowClose != DefaultableBoolean.Default ||
				this.allowDockBottom != DefaultableBoolean.Default ||
				this.allowDockLeft != DefaultableBoolean.Default ||
				this.allowDockRight != DefaultableBoolean.Default ||
				this.allowDockTop != DefaultableBoolean.Default ||
				this.allowDragging != DefaultableBoolean.Default ||
				this.allowFloating != DefaultableBoolean.Default ||
				this.allowMaximize != DefaultableBoolean.Default ||
				this.allowMinimize != DefaultableBoolean.Default ||
				this.allowResize != DefaultableBoolean.Default ||
				this.allowPin != DefaultableBoolean.Default ||
				this.borderStyleCaption != UIElementBorderStyle.Default ||
				this.borderStylePane != UIElementBorderStyle.Default ||
				this.paddingBottom != PaddingDefault ||
				this.paddingLeft != PaddingDefault ||
				this.paddingRight != PaddingDefault ||
				this.paddingTop != PaddingDefault ||
				this.tabWidth != TabWidthDefault ||
				this.showCaption != DefaultableBoolean.Default ||
				this.doubleClickAction != PaneDoubleClickAction.Default ||
				(this.canDisplayAsMdiChild != DefaultableBoolean.Default) ||
				(this.allowDockAsTab != DefaultableBoolean.Default) ||
				(this.grabHandleStyle != CaptionGrabHandleStyle.Default) ||
				this.ShouldSerializeActiveCaptionAppearance() ||
				this.ShouldSerializeActivePaneAppearance() ||
				this.ShouldSerializeActiveTabAppearance() ||
				this.ShouldSerializeCaptionAppearance() ||
				this.ShouldSerializeHotTrackingCaptionAppearance() ||
				this.ShouldSerializeHotTrackingTabAppearance() ||
				this.ShouldSerializePaneAppearance() ||
				this.ShouldSerializeTabAppearance() ||
				this.ShouldSerializeActiveSlidingGroupAppearance() ||
				this.ShouldSerializeHotTrackingSlidingGroupAppearance() ||
				this.ShouldSerializeSlidingGroupAppearance() ||
				this.ShouldSerializeSelectedSlidingGroupAppearance() ||
				this.ShouldSerializeSelectedTabAppearance() || 
				this.ShouldSerializeHorizontalCaptionGrabHandleAppearance() ||
				this.ShouldSerializeVerticalCaptionGrabHandleAppearance() ||
				this.ShouldSerializeAppearance();
		}

		/// <summary>
		/// Resets to the default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void Reset()
		{
			// Each reset goes through the public Reset methods or property setters. Every setting
			// that actually changes raises its own change notification.
			this.ResetAppearance();
			this.ResetActiveCaptionAppearance();
			this.ResetActivePaneAppearance();
			this.ResetActiveTabAppearance();
			this.ResetCaptionAppearance();
			this.ResetHotTrackingCaptionAppearance();
			this.ResetHotTrackingTabAppearance();
			this.ResetPaneAppearance();
			this.ResetTabAppearance();
			this.ResetActiveSlidingGroupAppearance();
			this.ResetHotTrackingSlidingGroupAppearance();
			this.ResetSlidingGroupAppearance();
			this.ResetTag();
			this.ResetHorizontalCaptionGrabHandleAppearance();
			this.ResetVerticalCaptionGrabHandleAppearance();

			// Setting each property to its default is a no-op for values already at their default,
			// thanks to the equality check in each setter.
			this.AllowClose			= DefaultableBoolean.Default;
			this.AllowDockBottom	= DefaultableBoolean.Default;
			this.AllowDockLeft		= DefaultableBoolean.Default;
			this.AllowDockRight		= DefaultableBoolean.Default;
			this.AllowDockTop		= DefaultableBoolean.Default;
			this.AllowDragging		= DefaultableBoolean.Default;
			this.AllowFloating		= DefaultableBoolean.Default;
			this.AllowMaximize		= DefaultableBoolean.Default;
			this.AllowMinimize		= DefaultableBoolean.Default;
			this.AllowPin			= DefaultableBoolean.Default;
			this.AllowResize		= DefaultableBoolean.Default;
			this.ShowCaption		= DefaultableBoolean.Default;
			this.AllowDockAsTab		= DefaultableBoolean.Default;
			this.CanDisplayAsMdiChild	= DefaultableBoolean.Default;

			this.BorderStyleCaption	= UIElementBorderStyle.Default;
			this.BorderStylePane	= UIElementBorderStyle.Default;

			// PaddingDefault passes the setters' minimum check because it equals PaddingMinimum.
			this.PaddingBottom		= PaddingDefault;
			this.PaddingTop			= PaddingDefault;
			this.PaddingLeft		= PaddingDefault;
			this.PaddingRight		= PaddingDefault;

			this.TabWidth			= TabWidthDefault;

			this.DoubleClickAction	= PaneDoubleClickAction.Default;
			this.GrabHandleStyle	= CaptionGrabHandleStyle.Default;

			// The selected-tab and selected-sliding-group appearances are reset last, after the
			// value settings.
			this.ResetSelectedSlidingGroupAppearance( );
			this.ResetSelectedTabAppearance( );
			
		}

		#endregion // ShouldSerialize/Reset

		/// <summary>
		/// This only stores the manager. Existing holders are pointed at the manager's Appearances
		/// lazily, the next time each appearance property is read.
		/// </summary>
		internal void InitControl( UltraDockManager manager )
		{
			// Passing the current manager again changes nothing.
			if ( manager == this.manager )
				return;

			this.manager = manager;
		}

		/// <summary>
		/// Initializes this object with another <see cref="PaneSettings"/> instance.
		/// </summary>
		/// <param name="source"><see cref="PaneSettings"/> instance to initialize this object from.</param>
		protected internal void InitializeFrom( PaneSettings source )
		{
			// The reset happens before the null check, so a null source leaves this object at its
			// defaults.
			this.Reset( );

			if ( null == source )
				return;

			#region Appearance
			if ( source.HasAppearance )
			{
				// Reading the property allocates the holder before it is copied.
				//
				AppearanceBase appearance = this.Appearance;
				this.appearanceHolder.InitializeFrom(source.appearanceHolder);
			}
			else if (this.HasAppearance)
				this.appearanceHolder.Reset();
			#endregion //Appearance

			#region ActiveCaptionAppearance
			// Each block follows the same pattern: reading the property guarantees the holder
			// exists, and then the holder copies from the source's holder.
			if ( source.HasActiveCaptionAppearance )
			{
				// The local is unused. The read is there only to allocate and subscribe the
				// holder.
				AppearanceBase appearance = this.ActiveCaptionAppearance;
				this.activeCaptionAppearanceHolder.InitializeFrom(source.activeCaptionAppearanceHolder);
			}
			else if (this.HasActiveCaptionAppearance)
				this.activeCaptionAppearanceHolder.Reset();
			#endregion //ActiveCaptionAppearance

			#region ActivePaneAppearance
			if ( source.HasActivePaneAppearance )
			{
				AppearanceBase appearance = this.ActivePaneAppearance;
				this.activePaneAppearanceHolder.InitializeFrom(source.activePaneAppearanceHolder);
			}
			else if (this.HasActivePaneAppearance)
				this.activePaneAppearanceHolder.Reset();
			#endregion //ActivePaneAppearance

			#region ActiveSlidingGroupAppearance
			if ( source.HasActiveSlidingGroupAppearance )
			{
				AppearanceBase appearance = this.ActiveSlidingGroupAppearance;
				this.activeSlidingGroupAppearanceHolder.InitializeFrom(source.activeSlidingGroupAppearanceHolder);
			}
			else if (this.HasActiveSlidingGroupAppearance)
				this.activeSlidingGroupAppearanceHolder.Reset();
			#endregion //ActiveSlidingGroupAppearance

			#region ActiveTabAppearance
			if ( source.HasActiveTabAppearance )
			{
				AppearanceBase appearance = this.ActiveTabAppearance;
				this.activeTabAppearanceHolder.InitializeFrom(source.activeTabAppearanceHolder);
			}
			else if (this.HasActiveTabAppearance)
				this.activeTabAppearanceHolder.Reset();
			#endregion //ActiveTabAppearance

			#region CaptionAppearance
			if ( source.HasCaptionAppearance )
			{
				AppearanceBase appearance = this.CaptionAppearance;
				this.captionAppearanceHolder.InitializeFrom(source.captionAppearanceHolder);
			}
			else if (this.HasCaptionAppearance)
				this.captionAppearanceHolder.Reset();
			#endregion //CaptionAppearance

			#region HotTrackingCaptionAppearance
			if ( source.HasHotTrackingCaptionAppearance )
			{
				AppearanceBase appearance = this.HotTrackingCaptionAppearance;
				this.hotTrackingCaptionAppearanceHolder.InitializeFrom(source.hotTrackingCaptionAppearanceHolder);
			}
			else if (this.HasHotTrackingCaptionAppearance)
				this.hotTrackingCaptionAppearanceHolder.Reset();
			#endregion //HotTrackingCaptionAppearance

			#region HotTrackingSlidingGroupAppearance
			if ( source.HasHotTrackingSlidingGroupAppearance )
			{
				AppearanceBase appearance = this.HotTrackingSlidingGroupAppearance;
				this.hotTrackingSlidingGroupAppearanceHolder.InitializeFrom(source.hotTrackingSlidingGroupAppearanceHolder);
			}
			else if (this.HasHotTrackingSlidingGroupAppearance)
				this.hotTrackingSlidingGroupAppearanceHolder.Reset();
			#endregion //HotTrackingSlidingGroupAppearance

			#region HotTrackingTabAppearance
			if ( source.HasHotTrackingTabAppearance )
			{
				AppearanceBase appearance = this.HotTrackingTabAppearance;
				this.hotTrackingTabAppearanceHolder.InitializeFrom(source.hotTrackingTabAppearanceHolder);
			}
			else if (this.HasHotTrackingTabAppearance)
				this.hotTrackingTabAppearanceHolder.Reset();
			#endregion //HotTrackingTabAppearance

			#region PaneAppearance
			if ( source.HasPaneAppearance )
			{
				AppearanceBase appearance = this.PaneAppearance;
				this.paneAppearanceHolder.InitializeFrom(source.paneAppearanceHolder);
			}
			else if (this.HasPaneAppearance)
				this.paneAppearanceHolder.Reset();
			#endregion //PaneAppearance

			#region SlidingGroupAppearance
			if ( source.HasSlidingGroupAppearance )
			{
				AppearanceBase appearance = this.SlidingGroupAppearance;
				this.slidingGroupAppearanceHolder.InitializeFrom(source.slidingGroupAppearanceHolder);
			}
			else if (this.HasSlidingGroupAppearance)
				this.slidingGroupAppearanceHolder.Reset();
			#endregion //SlidingGroupAppearance

			#region TabAppearance
			if ( source.HasTabAppearance )
			{
				AppearanceBase appearance = this.TabAppearance;
				this.tabAppearanceHolder.InitializeFrom(source.tabAppearanceHolder);
			}
			else if (this.HasTabAppearance)
				this.tabAppearanceHolder.Reset();
			#endregion //TabAppearance

			#region SelectedSlidingGroupAppearance
			if ( source.HasSelectedSlidingGroupAppearance )
			{
				AppearanceBase appearance = this.SelectedSlidingGroupAppearance;
				this.selectedSlidingGroupAppearanceHolder.InitializeFrom(source.selectedSlidingGroupAppearanceHolder);
			}
			else if (this.HasSelectedSlidingGroupAppearance)
				this.selectedSlidingGroupAppearanceHolder.Reset();
			#endregion //SelectedSlidingGroupAppearance

			#region SelectedTabAppearance
			if ( source.HasSelectedTabAppearance )
			{
				AppearanceBase appearance = this.SelectedTabAppearance;
				this.selectedTabAppearanceHolder.InitializeFrom(source.selectedTabAppearanceHolder);
			}
			else if (this.HasSelectedTabAppearance)
				this.selectedTabAppearanceHolder.Reset();
			#endregion //SelectedTabAppearance

			#region HorizontalCaptionGrabHandleAppearance
			if ( source.HasHorizontalCaptionGrabHandleAppearance )
			{
				AppearanceBase appearance = this.HorizontalCaptionGrabHandleAppearance;
				this.horizontalCaptionGrabHandleAppearanceHolder.InitializeFrom(source.horizontalCaptionGrabHandleAppearanceHolder);
			}
			else if (this.HasHorizontalCaptionGrabHandleAppearance)
				this.horizontalCaptionGrabHandleAppearanceHolder.Reset();
			#endregion //HorizontalCaptionGrabHandleAppearance

			#region VerticalCaptionGrabHandleAppearance
			if ( source.HasVerticalCaptionGrabHandleAppearance )
			{
				AppearanceBase appearance = this.VerticalCaptionGrabHandleAppearance;
				this.verticalCaptionGrabHandleAppearanceHolder.InitializeFrom(source.verticalCaptionGrabHandleAppearanceHolder);
			}
			else if (this.HasVerticalCaptionGrabHandleAppearance)
				this.verticalCaptionGrabHandleAppearanceHolder.Reset();
			#endregion //VerticalCaptionGrabHandleAppearance


			// The fields are assigned directly, bypassing the setters. Values are copied without
			// validation and without a change notification for each one.
			this.allowClose			= source.AllowClose;
			this.allowPin			= source.AllowPin;
			this.allowDragging		= source.AllowDragging;
			this.allowFloating		= source.AllowFloating;
			this.allowMaximize		= source.AllowMaximize;
			this.allowMinimize		= source.AllowMinimize;
			this.allowResize		= source.AllowResize;

			this.allowDockBottom	= source.AllowDockBottom;
			this.allowDockLeft		= source.AllowDockLeft;
			this.allowDockRight		= source.AllowDockRight;
			this.allowDockTop		= source.AllowDockTop;

			this.showCaption		= source.ShowCaption;

			this.borderStyleCaption	= source.BorderStyleCaption;
			this.borderStylePane	= source.BorderStylePane;

			this.paddingBottom		= source.PaddingBottom;
			this.paddingLeft		= source.PaddingLeft;
			this.paddingTop			= source.PaddingTop;
			this.paddingRight		= source.PaddingRight;

			this.tabWidth			= source.TabWidth;

			this.doubleClickAction	= source.DoubleClickAction;
			// This copies from the source's field, which is what its CanDisplayAsMdiChild getter
			// returns.
			this.canDisplayAsMdiChild = source.canDisplayAsMdiChild;

			this.grabHandleStyle	= source.grabHandleStyle;

			this.allowDockAsTab		= source.AllowDockAsTab;

			// The tag is copied only when the source has one worth serializing. Otherwise it stays
			// as Reset left it.
			if (source.ShouldSerializeTag())
				this.tagValue = source.Tag;
		}

		// Unsubscribes from the given holder, resets it and nulls it out so it
		// can be recreated when needed.
		//
		private void DisposeAppearanceHolder( ref AppearanceHolder appearanceHolder )
		{
			// A null holder is left alone, so calling this twice on the same field is harmless.
			if ( null != appearanceHolder )
			{
				// Unsubscribing first means the Reset below cannot raise a notification back into
				// this object.
				appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				appearanceHolder.Reset( );
				// Nulling the field through the ref lets the property getter create a fresh holder
				// later.
				appearanceHolder = null;
			}
		}

		/// <summary>
		/// Called when a nested (sub) sub object's property has changed.
		/// </summary>
		/// <param name="propChange">PropChange Info.</param>
		protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange )
		{
			// The change is matched against each holder's root appearance, and the first match
			// decides which property id is reported. The Has checks keep null holders from being
			// dereferenced.
			if ( this.HasAppearance && propChange.Source == this.appearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
			else if ( this.HasActiveCaptionAppearance && propChange.Source == this.activeCaptionAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.ActiveCaptionAppearance, propChange );
			else if ( this.HasActivePaneAppearance && propChange.Source == this.activePaneAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.ActivePaneAppearance, propChange );
			else if ( this.HasActiveTabAppearance && propChange.Source == this.activeTabAppearanceHolder.RootAppearance )
				NotifyPropChange( PropertyIds.ActiveTabAppearance, propChange );
			else if ( this.HasCaptionAppearance && propChange.Source == this.captionAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.CaptionAppearance, propChange );
			else if ( this.HasHotTrackingCaptionAppearance && propChange.Source == this.hotTrackingCaptionAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.HotTrackingCaptionAppearance, propChange );
			else if ( this.HasHotTrackingTabAppearance && propChange.Source == this.hotTrackingTabAppearanceHolder.RootAppearance )
				NotifyPropChange( PropertyIds.HotTrackingTabAppearance, propChange );
			else if ( this.HasTabAppearance && propChange.Source == this.tabAppearanceHolder.RootAppearance )
				NotifyPropChange( PropertyIds.TabAppearance, propChange );
			else if ( this.HasPaneAppearance && propChange.Source == this.paneAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.PaneAppearance, propChange );
			else if ( this.HasActiveSlidingGroupAppearance && propChange.Source == this.activeSlidingGroupAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.ActiveSlidingGroupAppearance, propChange );
			else if ( this.HasHotTrackingSlidingGroupAppearance && propChange.Source == this.hotTrackingSlidingGroupAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.HotTrackingSlidingGroupAppearance, propChange );
			else if ( this.HasSlidingGroupAppearance && propChange.Source == this.slidingGroupAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.SlidingGroupAppearance, propChange );
			else if ( this.HasHorizontalCaptionGrabHandleAppearance && propChange.Source == this.horizontalCaptionGrabHandleAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.HorizontalCaptionGrabHandleAppearance, propChange );
			else if ( this.HasVerticalCaptionGrabHandleAppearance && propChange.Source == this.verticalCaptionGrabHandleAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.VerticalCaptionGrabHandleAppearance, propChange );

			// The base class is always called, whether or not one of this object's appearances
			// matched.
			base.OnSubObjectPropChanged ( propChange );
		}

		/// <summary>
		/// Called when the <see cref="PaneSettings"/> is disposed of.
		/// </summary>
		protected override void OnDispose()
		{
			// disconnect from the control
			//
			this.manager = null;

			// Each holder is unsubscribed before being reset, so resetting it does not call back
			// into this object while it is being disposed.
			if ( null != this.activeCaptionAppearanceHolder )
			{
				this.activeCaptionAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.activeCaptionAppearanceHolder.Reset();
				this.activeCaptionAppearanceHolder = null;
			}

			if ( null != this.activePaneAppearanceHolder )
			{
				this.activePaneAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.activePaneAppearanceHolder.Reset();
				this.activePaneAppearanceHolder = null;
			}

			if ( null != this.activeTabAppearanceHolder )
			{
				this.activeTabAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.activeTabAppearanceHolder.Reset();
				this.activeTabAppearanceHolder = null;
			}

			if ( null != this.captionAppearanceHolder )
			{
				this.captionAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.captionAppearanceHolder.Reset();
				this.captionAppearanceHolder = null;
			}

			if ( null != this.hotTrackingCaptionAppearanceHolder )
			{
				this.hotTrackingCaptionAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.hotTrackingCaptionAppearanceHolder.Reset();
				this.hotTrackingCaptionAppearanceHolder = null;
			}

			if ( null != this.hotTrackingTabAppearanceHolder )
			{
				this.hotTrackingTabAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.hotTrackingTabAppearanceHolder.Reset();
				this.hotTrackingTabAppearanceHolder = null;
			}

			if ( null != this.paneAppearanceHolder )
			{
				this.paneAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.paneAppearanceHolder.Reset();
				this.paneAppearanceHolder = null;
			}

			if ( null != this.tabAppearanceHolder )
			{
				this.tabAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.tabAppearanceHolder.Reset();
				this.tabAppearanceHolder = null;
			}

			if ( null != this.slidingGroupAppearanceHolder )
			{
				this.slidingGroupAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.slidingGroupAppearanceHolder.Reset();
				this.slidingGroupAppearanceHolder = null;
			}

			if ( null != this.activeSlidingGroupAppearanceHolder )
			{
				this.activeSlidingGroupAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.activeSlidingGroupAppearanceHolder.Reset();
				this.activeSlidingGroupAppearanceHolder = null;
			}

			if ( null != this.hotTrackingSlidingGroupAppearanceHolder )
			{
				this.hotTrackingSlidingGroupAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.hotTrackingSlidingGroupAppearanceHolder.Reset();
				this.hotTrackingSlidingGroupAppearanceHolder = null;
			}

			// The grab-handle holders go through DisposeAppearanceHolder, which performs the same
			// unsubscribe, reset and null sequence.
			this.DisposeAppearanceHolder( ref this.horizontalCaptionGrabHandleAppearanceHolder );
			this.DisposeAppearanceHolder( ref this.verticalCaptionGrabHandleAppearanceHolder );

			if ( null != this.appearanceHolder )
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder.Reset();
				this.appearanceHolder = null;
			}

			// Cleanup is finished by calling base.OnDispose, after the manager is cleared and the holders are released.
			base.OnDispose( );
		}

		/// <summary>
		/// Provides custom serialization for the <see cref="PaneSettings"/> instance.
		/// </summary>
		/// <param name="info">Serialization data for the PaneSettings object.</param>
		/// <param name="context">Serialization context for the PaneSettings object.</param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		/// <summary>
		/// Inheritors of this class should implement this method if there is any extra processing needed after deserialization of the object.
		/// </summary>
		/// <param name="sender">Deserialization context for the PaneSettings object.</param>
		protected virtual void OnDeserialization(object sender)
		{
		}

		/// <summary>
		/// Holders restored by the deserializing constructor were never subscribed, because that
		/// path bypasses the property getters. Here they are hooked up so that later appearance
		/// changes reach OnSubObjectPropChanged.
		/// </summary>
		void IDeserializationCallback.OnDeserialization(object sender)
		{
			// Holders that were absent from the stream stay null and are created later by their
			// property getters.
			if (null != this.activeCaptionAppearanceHolder)
				this.activeCaptionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			if (null != this.activePaneAppearanceHolder)
				this.activePaneAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			if (null != this.activeTabAppearanceHolder)
				this.activeTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			if (null != this.captionAppearanceHolder)
				this.captionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			if (null != this.hotTrackingCaptionAppearanceHolder)
				this.hotTrackingCaptionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			if (null != this.hotTrackingTabAppearanceHolder)
				this.hotTrackingTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			if (null != this.paneAppearanceHolder)
				this.paneAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			if (null != this.tabAppearanceHolder)
				this.tabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			if (null != this.slidingGroupAppearanceHolder)
				this.slidingGroupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			if (null != this.activeSlidingGroupAppearanceHolder)
				this.activeSlidingGroupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			if (null != this.hotTrackingSlidingGroupAppearanceHolder)
				this.hotTrackingSlidingGroupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if (null != this.appearanceHolder)
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if( this.selectedSlidingGroupAppearanceHolder != null )
				this.selectedSlidingGroupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			if( this.selectedTabAppearanceHolder != null )
				this.selectedTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			if ( null != this.horizontalCaptionGrabHandleAppearanceHolder )
				this.horizontalCaptionGrabHandleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			if ( null != this.verticalCaptionGrabHandleAppearanceHolder )
				this.verticalCaptionGrabHandleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// The virtual hook runs last, after every restored holder is subscribed, so derived
			// classes see a fully connected object.
			this.OnDeserialization(sender);
		}
	}
}
