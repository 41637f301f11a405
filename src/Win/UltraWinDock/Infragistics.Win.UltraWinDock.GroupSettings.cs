namespace Infragistics.Win.UltraWinDock
{

	#region Using directives

	using System;
	using System.ComponentModel;
	using Infragistics.Win;
	using System.Runtime.Serialization;
	using System.Reflection;
	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;

	#endregion

	/// <summary>
	/// Defines the Group defaults.
	/// </summary>
	[ TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) ) ]
	[System.Runtime.InteropServices.ComVisible(true)]
    [Serializable]
    public class GroupSettings : Infragistics.Shared.SubObjectBase, 
        ISerializable, IDeserializationCallback
	{
		#region constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="GroupSettings"/> class.
		/// </summary>
		public GroupSettings()
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupSettings"/> class and restores property values from the <paramref name="info">specified SerializationInfo</paramref>.
        /// </summary>
        /// <param name="info">A <see cref="System.Runtime.Serialization.SerializationInfo"/> containing the information required to serialize this instance.</param>
        /// <param name="context">A <see cref="System.Runtime.Serialization.StreamingContext"/> that indicates the source of this SerializationInfo.</param>
        protected GroupSettings(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
            // Only entries that GetObjectData wrote are present, since default values are skipped
            // when saving. Any field without an entry keeps its field initial value, which for
            // these enum fields is whatever member has the value zero.
            foreach (System.Runtime.Serialization.SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "CaptionLocation":

                        this.captionLocation = (Location)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Location), this.captionLocation);
                        break;
                    case "CloseButtonBehavior":

                        this.closeButtonBehavior = (CloseButtonBehavior)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(CloseButtonBehavior), this.closeButtonBehavior);
                        break;
                    case "PinButtonBehavior":

                        this.pinButtonBehavior = (PinButtonBehavior)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(PinButtonBehavior), this.pinButtonBehavior);
                        break;
                    case "TabAreaAppearance":

                        this.tabAreaAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearanceHolder), this.tabAreaAppearanceHolder);
                        break;
                    case TagSerializationName:

                        this.DeserializeTag(entry);
                        break;
                    // This entry name must stay identical to the one written in GetObjectData,
                    // even though it differs from the property name. Renaming it on only one side
                    // would silently drop the saved value when loading.
                    case "SlidingButtonGroupStyle":

                        this.slidingGroupButtonStyle = (UIElementButtonStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(UIElementButtonStyle), this.slidingGroupButtonStyle);
                        break;
                    case "SlidingGroupOrientation":

                        this.slidingGroupOrientation = (DefaultableOrientation)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DefaultableOrientation), this.slidingGroupOrientation);
                        break;
                    case "TabLocation":

                        this.tabLocation = (Location)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Location), this.tabLocation);
                        break;
                    case "TabSizing":

                        this.tabSizing = (Infragistics.Win.UltraWinTabs.TabSizing)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Infragistics.Win.UltraWinTabs.TabSizing), this.tabSizing);
                        break;
                    case "TabStyle":

                        this.tabStyle = (Infragistics.Win.UltraWinTabs.TabStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Infragistics.Win.UltraWinTabs.TabStyle), this.tabStyle);
                        break;
                    // Unknown entry names, including ones written by a derived class, are ignored
                    // here so that extra data never stops the base values from loading.
                    default:

                        break;
                }

            }
        }

		#endregion

		#region ISerializable Members

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			#region Serialize members

			// Each value is written only when it differs from Default. An instance with every
			// value at its default therefore produces no entries apart from what SerializeTag and
			// derived classes add.
			if (this.captionLocation != Location.Default)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "CaptionLocation", this.captionLocation);

			if (this.closeButtonBehavior != CloseButtonBehavior.Default)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "CloseButtonBehavior", this.closeButtonBehavior);

			if (this.pinButtonBehavior != PinButtonBehavior.Default)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "PinButtonBehavior", this.pinButtonBehavior);

            // The tab area appearance is written only when a holder exists and reports that it has
            // something to serialize. A holder that was created but left empty adds no entry.
            if (this.ShouldSerializeTabAreaAppearance())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "TabAreaAppearance", this.tabAreaAppearanceHolder);

			// The tag is always passed to SerializeTag, and the check for whether to write it
			// happens inside that call. The constructor reads it back under TagSerializationName.
			this.SerializeTag(info);

			if (this.slidingGroupButtonStyle != UIElementButtonStyle.Default)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "SlidingButtonGroupStyle", this.slidingGroupButtonStyle);

			if (this.slidingGroupOrientation != DefaultableOrientation.Default)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "SlidingGroupOrientation", this.slidingGroupOrientation);

			if (this.tabLocation != Location.Default)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "TabLocation", this.tabLocation);

			if (this.tabSizing != Infragistics.Win.UltraWinTabs.TabSizing.Default)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "TabSizing", this.tabSizing);

			if (this.tabStyle != Infragistics.Win.UltraWinTabs.TabStyle.Default)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "TabStyle", this.tabStyle);

			#endregion //Serialize members

			
			// Derived classes add their own entries here, after the base entries, through the
			// virtual GetObjectData. A derived entry must not reuse a name already written above,
			// because the deserializing constructor matches entries by name.
			this.GetObjectData(info, context);
		}

		#endregion //ISerializable Members

		#region Clone

		/// <summary>
		/// Creates a shallow copy of the current <see cref="GroupSettings"/>.
		/// </summary>
		public object Clone()
		{
			// The copy is made through InitializeFrom, which copies the enum values and the tag by
			// reference. It also copies the appearance settings into a new holder, and the manager
			// is not carried over.
			GroupSettings clonedSettings = new GroupSettings();

			clonedSettings.InitializeFrom(this);

			return clonedSettings;
		}

		#endregion //Clone

		#region Properties

		#region CaptionLocation

		/// <summary>
		/// Returns or sets a value the determines the location of the control relative to its caption.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property will not affect the use of the custom captions.</p>
		/// <p class="body">Valid values for this property are: Default, Left, Right, Bottom, Top.</p>
		/// </remarks>
		/// <seealso cref="CloseButtonBehavior"/>
		/// <seealso cref="PinButtonBehavior"/>
		[   LocalizedDescription("LD_GroupSettings_P_CaptionLocation")   ]
		[	LocalizedCategory("LC_Appearance")   ]
		[	DefaultValue(Location.Default)   ]
		public Location CaptionLocation 
		{
			get
			{
				return this.captionLocation;
			}
			set
			{
				// Validation happens only when the value changes. Assigning the current value
				// again neither throws nor notifies, even when that value is not a defined member
				// of the enum.
				if ( this.captionLocation != value )
				{
					// Values cast from integers that are not defined members of Location are
					// rejected with InvalidEnumArgumentException before the field is changed.
					if (!Enum.IsDefined(typeof(Location), value))
						throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(Location));

					this.captionLocation = value;

					this.NotifyPropChange( PropertyIds.CaptionLocation );
				}
			}
		}

		#endregion // CaptionLocation

		#region CloseButtonBehavior

		/// <summary>
		/// Returns or sets a value that determines how clicking the close control will affect the control and the user interface.
		/// </summary>
		/// <remarks>
		/// <p class="body">Valid values for this property are: Default, Hide, Remove.</p>
		/// </remarks>
		/// <seealso cref="CaptionLocation"/>
		/// <seealso cref="PinButtonBehavior"/>
		[	LocalizedCategory("LC_Behavior")   ]
		[	LocalizedDescription("LD_GroupSettings_P_CloseButtonBehavior")   ]
		[	DefaultValue(CloseButtonBehavior.Default)   ]
		public CloseButtonBehavior CloseButtonBehavior 
		{
			get
			{
				return this.closeButtonBehavior;
			}
			set
			{
				if ( this.closeButtonBehavior != value )
				{
					if (!Enum.IsDefined(typeof(CloseButtonBehavior), value))
						throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(CloseButtonBehavior));

					this.closeButtonBehavior = value;

					this.NotifyPropChange( PropertyIds.CloseButtonBehavior );
				}
			}
		}

		#endregion // CloseButtonBehavior

		#region ForceSerialization
		/// <summary>
		/// Determines if all values of the object should be serialized.
		/// </summary>
		/// <remarks>
		/// <p class="body">In some cases the object implements the ShouldSerialize methods to determine
		/// if any values have been changed from their defaults. For example, if this property is 
		/// set to default values on this object, the ShouldSerialize will return false. In some cases
		/// this behavior is unwanted. For example, if this object is the default manager groupsetting;
		/// ShouldSerialize is used to inform the designer if individual properties in code need to be 
		/// initialized. If the value(s) is returned as false, then they will not be reinitialized 
		/// when the designer re-serializes the code. In this particular case we do not want the ShouldSerialize
		/// method to return false if we have set one the object's properties to default, but the object's
		/// inherited Inheritable Member has had its value changed. For this to work properly we must set
		/// the ForceSerialization property to true, which will cause ShouldSerialize to return true
		/// regardless if all values are currently set to their default values.</p>
        /// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue(false)]
		public bool ForceSerialization
		{
			get
			{
				// ForceSerialization can only return true for the manager's own default group
				// settings, in design mode, on a manager whose inheritance level is Inherited. In
				// that case it is true exactly when every value is at its default, so the designer
				// still writes code for properties that were set back to default over an inherited
				// value.
				if (null != this.manager && 
					this.manager.IsDesignMode && 
					object.ReferenceEquals(this, this.manager.DefaultGroupSettings))
				{
					System.ComponentModel.InheritanceAttribute inheritanceAttribute = Infragistics.Win.Utilities.GetInheritanceAttribute(this.manager);
					if (inheritanceAttribute != null && inheritanceAttribute.InheritanceLevel == System.ComponentModel.InheritanceLevel.Inherited)
						return !this.ShouldSerialize();
				}

				return false;
			}
			// Values assigned through this setter are discarded, and the getter always works out
			// the result again from the current state.
			set
			{
			}
		}
		#endregion //ForceSerialization

		#region PinButtonBehavior

		/// <summary>
		/// Returns or sets a value that determines the relationship between the pin control and its associated control.
		/// </summary>
		/// <remarks>
		/// <p class="body">Valid values for this property are: Default, Unpinned, Pinned.</p>
		/// </remarks>
		/// <seealso cref="CaptionLocation"/>
		/// <seealso cref="CloseButtonBehavior"/>
		[	LocalizedCategory("LC_Behavior")   ]
		[	LocalizedDescription("LD_GroupSettings_P_PinButtonBehavior")   ]
		[	DefaultValue(PinButtonBehavior.Default)   ]
		public PinButtonBehavior PinButtonBehavior 
		{
			get
			{
				return this.pinButtonBehavior;
			}
			set
			{
				if ( this.pinButtonBehavior != value )
				{
					if (!Enum.IsDefined(typeof(PinButtonBehavior), value))
						throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(PinButtonBehavior));

					this.pinButtonBehavior = value;

					this.NotifyPropChange( PropertyIds.PinButtonBehavior );
				}
			}
		}

		#endregion // PinButtonBehavior

		#region SlidingGroupButtonStyle

		/// <summary>
		/// Returns or sets the border appearance for buttons in the flat button bar on the sliding group bar.
		/// </summary>
		/// <remarks>
		/// <p class="body">Valid values for this property are: Default, Button, Flat, Popup.</p>
		/// </remarks>
		/// <seealso cref="SlidingGroupOrientation"/>
		/// <seealso cref="TabStyle"/>
		[	LocalizedCategory("LC_Appearance")   ]
		[	LocalizedDescription("LD_GroupSettings_P_SlidingGroupButtonStyle")   ]
		[	DefaultValue(UIElementButtonStyle.Default)   ]
		public UIElementButtonStyle SlidingGroupButtonStyle 
		{
			get
			{
				return this.slidingGroupButtonStyle;
			}
			set
			{
				if ( this.slidingGroupButtonStyle != value )
				{
					if (!Enum.IsDefined(typeof(UIElementButtonStyle), value))
						throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(UIElementButtonStyle));

					this.slidingGroupButtonStyle = value;

					this.NotifyPropChange( PropertyIds.SlidingGroupButtonStyle );
				}
			}
		}

		#endregion // SlidingGroupButtonStyle

		#region SlidingGroupOrientation

		/// <summary>
		/// Gets or sets a value indicating what direction a SlidingGroup is oriented.
		/// </summary>
		/// <remarks>
		/// <p class="body">Valid values for this property are: Default, VerticalLeft, VerticalRight.</p>
		/// </remarks>
		/// <seealso cref="SlidingGroupButtonStyle"/>
		/// <seealso cref="TabStyle"/>
		[	LocalizedCategory("LC_Appearance")   ]
		[	LocalizedDescription("LD_GroupSettings_P_SlidingGroupOrientation")   ]
		[	DefaultValue(DefaultableOrientation.Default)   ]
		public DefaultableOrientation SlidingGroupOrientation 
		{
			get
			{
				return this.slidingGroupOrientation;
			}
			set
			{
				if ( this.slidingGroupOrientation != value )
				{
					if (!Enum.IsDefined(typeof(DefaultableOrientation), value))
						throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(DefaultableOrientation));

					this.slidingGroupOrientation = value;

					this.NotifyPropChange( PropertyIds.SlidingGroupOrientation );
				}
			}
		}

		#endregion // SlidingGroupOrientation

		#region TabAreaAppearance

		/// <summary>
		/// Returns or sets a value that determines the appearance of the tab area in this GroupSettings.
		/// </summary>
		[  LocalizedCategory("LC_Appearance")]
		[  LocalizedDescription("LD_GroupSettings_P_TabAreaAppearance")]
		[  DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase TabAreaAppearance
		{
			get
			{
				// The holder is created lazily the first time this property is read, and the
				// change handler is attached at that moment. As a result, reading
				// TabAreaAppearance makes HasTabAreaAppearance able to return true.
				if ( this.tabAreaAppearanceHolder == null )
				{
					this.tabAreaAppearanceHolder = new AppearanceHolder();
					this.tabAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The holder is rebound to the manager's appearance collection on every read, so
				// it picks up a manager attached after the holder was created. When there is no
				// manager, the collection is left unchanged.
				if ( this.manager != null )
					this.tabAreaAppearanceHolder.Collection = this.manager.Appearances;

				return this.tabAreaAppearanceHolder.Appearance;
			}
			set 
			{
				// The holder is created and the value assigned when there is no holder, when the
				// holder has no appearance yet, or when the value differs from the current one.
				// Setting the same appearance again therefore raises no notification.
				if ( this.tabAreaAppearanceHolder == null || !this.tabAreaAppearanceHolder.HasAppearance || value != this.tabAreaAppearanceHolder.Appearance )
				{
					if ( this.tabAreaAppearanceHolder == null )
					{
						this.tabAreaAppearanceHolder = new AppearanceHolder();
						this.tabAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.manager != null )
						this.tabAreaAppearanceHolder.Collection = this.manager.Appearances;

					this.tabAreaAppearanceHolder.Appearance = value;						

					this.NotifyPropChange( PropertyIds.TabAreaAppearance );	
				}
			}
		}
		
		/// <summary>
		/// Returns True if an Appearance object has been allocated to this GroupSettings.
		/// </summary>
		[  Browsable(false)]
		[  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasTabAreaAppearance
		{
			get
			{
				// This is false both when no holder exists and when the holder exists without an
				// allocated appearance. Checking it here avoids creating a holder the way the
				// TabAreaAppearance getter does.
				return this.tabAreaAppearanceHolder == null ? false : this.tabAreaAppearanceHolder.HasAppearance;
			}
		}
		
		/// <summary>
		/// Determines if the <see cref="TabAreaAppearance"/> should be serialized
		/// </summary>
		/// <returns>True if it should be serialized</returns>
		protected bool ShouldSerializeTabAreaAppearance()
		{
			if ( !this.HasTabAreaAppearance )
				return false;

			return this.tabAreaAppearanceHolder.ShouldSerialize();
		}
		
		/// <summary>
		/// Resets <see cref="TabAreaAppearance"/> to its default properties.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTabAreaAppearance()
		{
			// Resetting is skipped when no appearance is allocated, so no change notification is
			// raised for a tab area that was never set.
			if ( this.HasTabAreaAppearance )
			{
				this.tabAreaAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.TabAreaAppearance );
			}
		}

		#endregion //TabAreaAppearance

		#region TabLocation

		/// <summary>
		/// Returns or sets a value that determines the location of the tab area in a GroupControl relative to the client area of the GroupControl
		/// </summary>
		/// <remarks>
		/// <p class="body">Valid values for this property are: Default, Left, Right, Bottom, Top.</p>
		/// </remarks>
		/// <seealso cref="CaptionLocation"/>
		[	LocalizedCategory("LC_Appearance")   ]
		[	LocalizedDescription("LD_GroupSettings_P_TabLocation")   ]
		[	DefaultValue(Location.Default)   ]
		public Location TabLocation 
		{
			get
			{
				return this.tabLocation;
			}
			set
			{
				if ( this.tabLocation != value )
				{
					if (!Enum.IsDefined(typeof(Location), value))
						throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(Location));

					this.tabLocation = value;

					this.NotifyPropChange( PropertyIds.TabLocation );
				}
			}
		}

		#endregion // TabLocation

		#region TabSizing

		/// <summary>
		/// Returns or sets a value that determines whether GroupControls are resized to fit the width of its respective tabs or if each tab is sized to fit in a group area.
		/// </summary>
		/// <remarks>
		/// <p class="body">Valid values for this property are: Default, Fixed, Fill, ItemWidth, VisibleItems.</p>
		/// </remarks>
		[	LocalizedCategory("LC_Appearance")   ]
		[	LocalizedDescription("LD_GroupSettings_P_TabSizing")   ]
		[	DefaultValue(Infragistics.Win.UltraWinTabs.TabSizing.Default)   ]
		public Infragistics.Win.UltraWinTabs.TabSizing TabSizing 
		{
			get
			{
				return this.tabSizing;
			}
			set
			{
				if ( this.tabSizing != value )
				{
					if (!Enum.IsDefined(typeof(Infragistics.Win.UltraWinTabs.TabSizing), value))
						throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(Infragistics.Win.UltraWinTabs.TabSizing));

					this.tabSizing = value;

					this.NotifyPropChange( PropertyIds.TabSizing );
				}
			}
		}

		#endregion // TabSizing

		#region TabStyle

		/// <summary>
		/// Returns or sets a value that determines the appearance of the tabs in a GroupControl.
		/// </summary>
		/// <remarks>
		/// <p class="body">Valid values for this property are: Default, VisualStudio, Office2003.</p>
		/// </remarks>
		/// <seealso cref="SlidingGroupButtonStyle"/>
		/// <seealso cref="SlidingGroupOrientation"/>
		[	LocalizedCategory("LC_Appearance")   ]
		[	LocalizedDescription("LD_GroupSettings_P_TabStyle")   ]
		[	DefaultValue(Infragistics.Win.UltraWinTabs.TabStyle.Default)   ]
		public Infragistics.Win.UltraWinTabs.TabStyle TabStyle 
		{
			get
			{
				return this.tabStyle;
			}
			set
			{
				if ( this.tabStyle != value )
				{
					if (!Enum.IsDefined(typeof(Infragistics.Win.UltraWinTabs.TabStyle), value))
						throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(Infragistics.Win.UltraWinTabs.TabStyle));

					this.tabStyle = value;

					this.NotifyPropChange( PropertyIds.TabStyle );
				}
			}
		}

		#endregion // TabStyle

		#endregion // Properties

		#region Methods

		#region Public methods

		#region ShouldSerialize
		/// <summary>
		/// Determines whether any values have been changed from their defaults.
		/// </summary>
		/// <returns>Returns 'true' if any the values have been changed from their default values, otherwise 'false'.</returns>
		public bool ShouldSerialize()
		{
			// This returns true when any single value differs from Default or the tab area
			// appearance has content. The tag is not part of this check.
			return this.CaptionLocation != Location.Default ||
				this.CloseButtonBehavior != CloseButtonBehavior.Default ||
				this.PinButtonBehavior != PinButtonBehavior.Default ||
				this.SlidingGroupButtonStyle != UIElementButtonStyle.Default ||
				this.TabLocation != Location.Default ||
				this.TabSizing != Infragistics.Win.UltraWinTabs.TabSizing.Default ||
				this.ShouldSerializeTabAreaAppearance() ||
				this.SlidingGroupOrientation != DefaultableOrientation.Default ||
				this.TabStyle != Infragistics.Win.UltraWinTabs.TabStyle.Default;
		}
		#endregion ShouldSerialize

		#region Reset
		/// <summary>
		/// Resets all properties to their default values. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void Reset()
		{
			// Each setter below raises a notification only when its value actually changes.
			// Resetting an instance that is already at its defaults therefore raises none.
			this.ResetTabAreaAppearance();
			this.ResetTag();
			this.CaptionLocation = Location.Default;
			this.CloseButtonBehavior = Infragistics.Win.UltraWinDock.CloseButtonBehavior.Default;
			this.PinButtonBehavior = Infragistics.Win.UltraWinDock.PinButtonBehavior.Default;
			this.SlidingGroupButtonStyle = UIElementButtonStyle.Default;
			this.SlidingGroupOrientation = DefaultableOrientation.Default;
			this.TabLocation = Location.Default;
			this.TabSizing = Infragistics.Win.UltraWinTabs.TabSizing.Default;
			this.TabStyle = Infragistics.Win.UltraWinTabs.TabStyle.Default;
		}
		#endregion Reset

		#endregion // Public

		#region Internal methods

		#region InitControl
		internal void InitControl(UltraDockManager manager)
		{
			// Assigning the same manager again is a no-op. This method does not rebind an existing
			// tab area appearance holder, so the new collection is picked up on the next read or
			// write of TabAreaAppearance.
			if ( manager == this.manager )
				return;

			this.manager = manager;
		}
		#endregion InitControl

		#region InitializeFrom

		internal protected void InitializeFrom(GroupSettings source)
		{
			// Reset runs first so that anything the source leaves at its default, including the
			// tag, ends up at its default here as well. A null source therefore leaves this
			// instance fully reset.
			this.Reset();

			if (source == null)
				return;

			if (source.HasTabAreaAppearance)
			{
				// Reading the property is what creates the holder, subscribes to it and binds it
				// to the manager's appearances when there is no holder yet. The next line relies
				// on that, because the holder field may be null before this read.
				AppearanceBase appearance = this.TabAreaAppearance;
				this.tabAreaAppearanceHolder.InitializeFrom(source.tabAreaAppearanceHolder);
			}
			else if (this.HasTabAreaAppearance)
				this.tabAreaAppearanceHolder.Reset();

			// These assignments go to the fields and skip the property setters. As a result, no
			// per-property change notification is raised and the enum values are not validated
			// again.
			this.captionLocation = source.CaptionLocation;
			this.closeButtonBehavior = source.CloseButtonBehavior;
			this.pinButtonBehavior = source.PinButtonBehavior;
			this.slidingGroupButtonStyle = source.SlidingGroupButtonStyle;
			this.slidingGroupOrientation = source.SlidingGroupOrientation;
			this.tabLocation = source.TabLocation;
			this.tabSizing = source.TabSizing;
			this.tabStyle = source.TabStyle;

			// The tag is copied only when the source would serialize it, so a source that has no
			// tag leaves the tag cleared by Reset above.
			if (source.ShouldSerializeTag())
				this.tagValue = source.Tag;
		}
		#endregion InitializeFrom

		#endregion //Internal Methods

		#region Protected methods

		#region OnSubObjectPropChanged

		/// <summary>
		/// Processes messages from sub objects.
		/// </summary>
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
			// Only changes raised by the holder's root appearance are passed on, wrapped as a
			// TabAreaAppearance change. When there is no holder, every change is ignored.
			if ( this.HasTabAreaAppearance && propChange.Source == this.tabAreaAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.TabAreaAppearance, propChange );
		}

		#endregion //OnSubObjectPropChanged

		#region OnDispose

		/// <summary>
		/// Invoked while disposing the object
		/// </summary>
		protected override void OnDispose()
		{
			// The manager reference is cleared first. The handler is then detached before the
			// holder is reset, so the reset does not raise a change notification back into this
			// object while it is being disposed.
			this.manager = null;

			if ( this.tabAreaAppearanceHolder != null )
			{
				this.tabAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.tabAreaAppearanceHolder.Reset();
				this.tabAreaAppearanceHolder = null;
			}

			base.OnDispose();
		}

		#endregion //OnDispose

		#region GetObjectData
		///<summary>
		///Provides an extensiblility point that allows a class deriving from GroupSettings to add additional data to the serialized representation.
		///<seealso cref="System.Runtime.Serialization.ISerializable"/>
		///</summary>
        ///<param name="info">A <see cref="System.Runtime.Serialization.SerializationInfo"/> containing the information required to serialize this instance.</param>
        ///<param name="context">A <see cref="System.Runtime.Serialization.StreamingContext"/> that indicates the source of this SerializationInfo.</param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
		}
		#endregion GetObjectData
		
		#region OnDeserialization
		///<summary>
		///Provides an extensiblility point that allows a class deriving from GroupSettings to perform additional processing once the object has been deserialized.
		///<seealso cref="System.Runtime.Serialization.ISerializable"/>
		///</summary>
        ///<param name="sender">The object that initiates the callback. The functionality for this parameter is not yet implemented.</param>
		protected virtual void OnDeserialization(object sender)
		{
		}
		#endregion OnDeserialization
	
		#endregion //Protected methods

		#region Private methods

		#region IDeserializationCallback

		/// <summary>
		/// The constructor that restores from serialization assigns the holder field directly and
		/// never subscribes to it. This callback adds the change handler afterwards, so edits to a
		/// restored tab area appearance are still reported. It then calls the virtual hook for
		/// derived classes.
		/// </summary>
		void IDeserializationCallback.OnDeserialization(object sender)
		{
			if (this.tabAreaAppearanceHolder != null)
                this.tabAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.OnDeserialization(sender);
		}
		#endregion IDeserializationCallback

		#endregion // Private

		#endregion Methods

		#region Instance Variables

		private Location captionLocation;

        private CloseButtonBehavior closeButtonBehavior;
        private PinButtonBehavior pinButtonBehavior;

        private UltraDockManager manager;
		
		#region TabAreaAppearance
		
		private AppearanceHolder tabAreaAppearanceHolder;
		
		#endregion //TabAreaAppearance



		private DefaultableOrientation slidingGroupOrientation;



		#region TabLocation
		private Location tabLocation;
		#endregion //TabLocation

		#region TabStyle
		private Infragistics.Win.UltraWinTabs.TabStyle tabStyle;
		#endregion //TabStyle

		#region TabSizing
		private Infragistics.Win.UltraWinTabs.TabSizing tabSizing;
		#endregion //TabSizing

		#region SlidingGroupButtonStyle
		private UIElementButtonStyle slidingGroupButtonStyle ;
		#endregion //SlidingGroupButtonStyle

		#endregion // Instance Variables
	}
}
