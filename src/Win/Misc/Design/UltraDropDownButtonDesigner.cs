namespace Infragistics.Win.Misc.Design
{
	using System;
	using System.Collections;
	using System.Drawing.Design;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.ComponentModel.Design.Serialization;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using System.Security.Permissions;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The designer for the Infragistics.Win.Misc.UltraDropDownButton control.
	/// </summary>
	[PermissionSet( SecurityAction.LinkDemand, Name = "FullTrust" ),
	PermissionSet( SecurityAction.InheritanceDemand, Name = "FullTrust" )]	
	[ComVisible(true)]
	public class UltraDropDownButtonDesigner : Infragistics.Win.Misc.Design.AutoSizeControlBaseDesigner
	{
		/// <summary>
		/// Cached surrogate, shown in the property grid in place of the real PopupItem.
		/// </summary>
		private PopupItemSurrogate popupItem;
		/// <summary>
		/// Set while the setter runs so the getter does not rebuild the cache from half-written
		/// button values.
		/// </summary>
		private bool settingPopupItem;

		private System.ComponentModel.Design.DesignerActionListCollection actionLists = null;

		/// <summary>
		/// Initializes the designer for the given component.
		/// </summary>
		/// <param name="component"></param>
		public override void Initialize(IComponent component)
		{
			base.Initialize(component);
			// Hooked so the references can be cleared when the provider component is deleted.
			// Undone in Dispose.
			this.HookComponentChangeService();
		}		

		/// <summary>
		/// Disposes the designer when componet need to be disposed.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.UnhookComponentChangeService();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Replaces the PopupItem property with a design-time property that lets the user pick
		/// a popup item from the components on the design surface.
		/// </summary>
		/// <param name="properties"></param>
		protected override void PreFilterProperties(IDictionary properties)
		{
			base.PreFilterProperties(properties);

			// The real PopupItem is swapped for a designer property of type PopupItemSurrogate.
			// Reads and writes go to this designer's private PopupItem property, which stores a
			// provider and key on the button.
			PropertyDescriptor propInfo = (PropertyDescriptor)properties["PopupItem"];

			if (null != propInfo)
			{
				AttributeCollection attr = propInfo.Attributes;
				Attribute[] propAttrs = new Attribute[attr.Count + 2];
				// The original attributes go after the two new ones at index 0 and 1.
				attr.CopyTo(propAttrs, 2);

				propAttrs[0] = new EditorAttribute(typeof(PopupItemUITypeEditor), typeof(UITypeEditor));
				// The default is an empty surrogate. Equals compares provider and key, so "none
				// selected" counts as the default value.
				propAttrs[1] = new DefaultValueAttribute(new PopupItemSurrogate(null, null));

				properties["PopupItem"] = TypeDescriptor.CreateProperty(typeof(UltraDropDownButtonDesigner),
					"PopupItem", typeof(PopupItemSurrogate), propAttrs);
			}
		}

		private UltraDropDownButton Button
		{
			get { return Control as UltraDropDownButton; }
		}

		private PopupItemSurrogate PopupItem
		{
			get
			{
				if (!this.settingPopupItem)
					this.VerifyPopupItem();

				return this.popupItem;
			}
			set
			{
				UltraDropDownButton button = this.Button;
				if (null == button)
					return;

				this.settingPopupItem = true;

				try
				{
					// Values are set through property descriptors so the designer records the
					// change. A direct assignment is used only when no descriptor exists.
					PropertyDescriptorCollection props = TypeDescriptor.GetProperties(button);
					PropertyDescriptor pdProvider = null != props ? props["PopupItemProvider"] : null;
					PropertyDescriptor pdKey = null != props ? props["PopupItemKey"] : null;

					// Null clears both provider and key. The provider is always written before the
					// key.
					if (null == value)
					{
						if (null != pdProvider)
							pdProvider.SetValue(button, null);
						else
							button.PopupItemProvider = null;

						if (null != pdKey)
							pdKey.SetValue(button, null);
						else
							button.PopupItemKey = null;
					}
					else
					{
						if (null != pdProvider)
							pdProvider.SetValue(button, value.PopupItemProvider);
						else
							button.PopupItemProvider = value.PopupItemProvider;

						if (null != pdKey)
							pdKey.SetValue(button, value.Key);
						else
							button.PopupItemKey = value.Key;
					}

					// Cache the value just written so the getter returns this same instance.
					this.popupItem = value;
				}
				finally
				{
					this.settingPopupItem = false;
				}
			}
		}

		private void VerifyPopupItem()
		{
			// The provider may adjust the stored key or reject it. A null key also drops the
			// provider, so a stale reference shows as none selected.
			IPopupItemProvider provider = this.Button.PopupItemProvider;
			string key = this.Button.PopupItemKey;

			if (provider != null)
				key = provider.VerifyPopupItemKey(key);

			if (key == null)
				provider = null;

			// Replace the cached surrogate only when provider or key changed, so the grid keeps
			// one instance while nothing changes.
			if (this.popupItem == null ||
				this.popupItem.PopupItemProvider != provider ||
				this.popupItem.Key != key)
			{
				this.popupItem = new PopupItemSurrogate(provider, key);
			}
		}

		private void HookComponentChangeService()
		{
			IComponentChangeService svc = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (svc != null)
			{
				svc.ComponentRemoving += new ComponentEventHandler(this.OnComponentRemoving);
			}
		}

		private void UnhookComponentChangeService()
		{
			IComponentChangeService svc = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (svc != null)
			{
				svc.ComponentRemoving -= new ComponentEventHandler(this.OnComponentRemoving);
			}
		}

		private void OnComponentRemoving(object sender, ComponentEventArgs e)
		{
			UltraDropDownButton btn = this.Control as UltraDropDownButton;

			// Deleting the provider component clears both references on the button, so no
			// reference to a removed component is kept.
			if (btn.PopupItemProvider == e.Component)
			{
				PropertyDescriptorCollection props = TypeDescriptor.GetProperties(btn);
				PropertyDescriptor pdProvider = null != props ? props["PopupItemProvider"] : null;
				PropertyDescriptor pdKey = null != props ? props["PopupItemKey"] : null;

				if (null != pdProvider)
					pdProvider.SetValue(btn, null);
				else
					btn.PopupItemProvider = null;

				if (null != pdKey)
					pdKey.SetValue(btn, null);
				else
					btn.PopupItemKey = null;
			}
		}
		#region Design Class
		/// <summary>
		/// Pairs a provider with a key. This is the value type shown and edited in the grid.
		/// </summary>
		private class PopupItemSurrogate
		{
			private IPopupItemProvider provider;
			private string key;

			internal PopupItemSurrogate(IPopupItemProvider provider, string key)
			{
				this.provider = provider;
				this.key = key;
			}

			public IPopupItemProvider PopupItemProvider
			{
				get { return this.provider; }
			}

			public string Key
			{
				get { return this.key; }
			}

			public override string ToString()
			{
				if (this.provider == null)
				{
					// With no provider, the localized "no popup item selected" text is shown.
					return Shared.SR.GetString("UltraDropDownButtonNoPopupItemSelected");
				}

				Component component = this.provider as Component;
				// Shown as "key [name]". For example, key "Open" from a component sited as
				// "popup1" shows as "Open [popup1]". Without a site, the provider's own text
				// stands in for the name.
				if (component != null && component.Site != null)
					return String.Format("{0} [{1}]", this.key, component.Site.Name);

				return String.Format("{0} [{1}]", this.key, this.provider);
			}

			public override bool Equals(object obj)
			{
				PopupItemSurrogate other = obj as PopupItemSurrogate;
				if (other == null)
					return false;

				// Equal when they are the same provider instance and the same key text.
				if (
					this.provider == other.provider &&
					this.key == other.key)
				{
					return true;
				}

				return false;
			}

			public override int GetHashCode()
			{
				if (this.key == null)
					return base.GetHashCode();
				return this.key.GetHashCode();
			}
		}

		/// <summary>
		/// Defines a <see cref="UITypeEditor"/> type used for editing the popup item. The editor displays a drop list and allows the user to pick
		/// a popup item from the list.
		/// </summary>
		public class PopupItemUITypeEditor : UITypeEditor
		{
			/// <summary>
			/// Kept in a field so the list's Click handler can close the drop-down.
			/// </summary>
			IWindowsFormsEditorService edSvc;

			/// <summary>
			/// Displays a list of popup items for the user to choose from.
			/// </summary>
			/// <param name="context">A context for the control.</param>
			/// <param name="provider">A provider for the control.</param>
			/// <param name="value">The current popup item.</param>
			/// <returns>The selected popup item.</returns>
			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				// If there is something to display get its list of popup items.
				if (null != context && context.Instance != null && provider != null)
				{
					// Get an instance of the IWindowsFormsEditorService.
					edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

					if (null != edSvc)
					{
						object[] items = this.GetListItems(context, provider, value);

						// Create a new dropdown listbox.
						DropDownListBox list = new DropDownListBox(items, value, false);

						// Add the ListBox as a Controls to the IWindowsFormEditorService.DropDownControl.
						list.Click += new System.EventHandler(this.OnListClick);
						// Shrink the list to fit its items, but never grow it.
						if (list.PreferredHeight < list.Height)
							list.Height = list.PreferredHeight;

						// Blocks until the drop-down closes.
						edSvc.DropDownControl(list);

						list.Click -= new System.EventHandler(this.OnListClick);
						// The value changes only when an item was actually clicked. Dismissing the
						// list keeps the old value.
						if (list.SelectedItem != null && list.WasItemClicked)
							value = list.SelectedItem as PopupItemSurrogate;

						list.Dispose();
					}
				}

				// Return the value to the property grid.
				return value;
			}

			/// <summary>
			/// Returns the painting style for a property. Indicates that a property has a drop down list of selections.
			/// </summary>
			/// <param name="context">A context for the control.</param>
			/// <returns>The DropDown style UITypeEditorEditStyle.</returns>
			public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				// Return DropDown paint style UITypeEditorEditStyle.
				return UITypeEditorEditStyle.DropDown;
			}

			private object[] GetListItems(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				ArrayList al = new ArrayList();
				IContainer container = null;
				if (context != null)
				{
					// The context's container is preferred. The designer host is used only when
					// there is no context.
					container = context.Container;
				}
				else if (provider != null)
				{
					IDesignerHost host = provider.GetService(typeof(IDesignerHost)) as IDesignerHost;
					if (host != null)
					{
						container = host.Container;
					}
				}
				if (container != null)
				{
					foreach (IComponent component in container.Components)
					{
						IPopupItemProvider popupItemProvider = component as IPopupItemProvider;
						if (popupItemProvider != null)
						{
							string[] itemKeys = popupItemProvider.GetPopupList();
							if (itemKeys != null && itemKeys.Length > 0)
							{
								foreach (string itemKey in itemKeys)
								{
									// Null keys from a provider are skipped.
									if (itemKey != null)
										al.Add(new PopupItemSurrogate(popupItemProvider, itemKey));
								}
							}
						}
					}

					// The "none" entry goes last. It is added only when a container was found;
					// without one the list is empty.
					al.Add(new PopupItemSurrogate(null, null));
				}
				return (object[])al.ToArray(typeof(object));
			}

			private void OnListClick(object sender, System.EventArgs e)
			{
				if (edSvc != null)
				{
					edSvc.CloseDropDown();
				}
			}
		}
		#endregion

		/// <summary>
		/// Collection of action lists offered by this designer.
		/// </summary>
		public override System.ComponentModel.Design.DesignerActionListCollection ActionLists
		{
			get
			{
				// Built once, on first request, and reused afterwards.
				if ( null == this.actionLists )
				{
					this.actionLists = new System.ComponentModel.Design.DesignerActionListCollection();
					
					this.actionLists.Add( new Design.UltraDropDownButtonDesigner.UltraDropDownButtonActionList( this.Control as UltraDropDownButton ) );
				}

				return this.actionLists;
			}
		}

		#region UltraDropDownButtonActionList
		/// <summary>
		/// Provides action list for the <see cref="UltraDropDownButton"/>.
		/// </summary>		
		[ PermissionSet( SecurityAction.LinkDemand, Name = "FullTrust" ),
		PermissionSet( SecurityAction.InheritanceDemand, Name = "FullTrust" )]	
		public class UltraDropDownButtonActionList : Infragistics.Win.Design.UltraActionListBase<Infragistics.Win.Misc.UltraDropDownButton>
		{
			/// <summary>
			/// Initializes a new instance of the UltraDropDownButton's action list.
			/// </summary>
			/// <param name="product"></param>
			public UltraDropDownButtonActionList( UltraDropDownButton product ) : base(product)
			{
			}

			/// <summary>
			/// Creates list of <see cref="DesignerActionItem"/> objects for the Agent.
			/// </summary>
			/// <param name="actionItems"><see cref="DesignerActionItemCollection"/> to which to add the designer action items.</param>
			protected override void CreateActionItems( System.ComponentModel.Design.DesignerActionItemCollection actionItems )
			{
				this.AddActionPropertyItem( actionItems, "ButtonStyle", Shared.SR.GetString( "UltraDropDownButtonActionList_P_ButtonStyle_DisplayName" ), "ButtonStyle" );
                this.AddActionPropertyItem( actionItems, "DialogResult", Shared.SR.GetString( "UltraDropDownButtonActionList_P_DialogResult_DisplayName" ), "DialogResult" );
                this.AddActionPropertyItem( actionItems, "PopupItem", Shared.SR.GetString( "UltraDropDownButtonActionList_P_PopupItem_DisplayName" ), "PopupItem" );
                this.AddActionPropertyItem( actionItems, "Style", Shared.SR.GetString( "UltraDropDownButtonActionList_P_Style_DisplayName" ), "Style" );
				this.AddActionPropertyItem( actionItems, "SupportThemes", Shared.SR.GetString( "UltraDropDownButtonActionList_P_SupportThemes_DisplayName" ), "SupportThemes" );
                this.AddActionPropertyItem( actionItems, "Text", Shared.SR.GetString("UltraDropDownButtonActionList_P_Text_DisplayName"), "Text" );
            }

            /// <summary>
            /// Returns or indicates how the control looks.
            /// </summary>
            public UIElementButtonStyle ButtonStyle
            {
                get { return this.GetValueTypeValue<UIElementButtonStyle>( "ButtonStyle" ); }
                set { this.SetValue( "ButtonStyle", value ); }
            }

            /// <summary>
            /// The DialogResult to return when the button is clicked.
            /// </summary>
            public DialogResult DialogResult
            {
                get { return this.GetValueTypeValue<DialogResult>( "DialogResult" ); }
                set { this.SetValue( "DialogResult", value ); }
            }

            /// <summary>
            /// Gets or sets a <see cref="IPopupItem"/> that is used when the control is activated.
            /// </summary>            
			[ EditorAttribute( typeof( Infragistics.Win.Misc.Design.UltraDropDownButtonDesigner.PopupItemUITypeEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
            public object PopupItem
            {
                // The PopupItem descriptor replaced in PreFilterProperties yields a surrogate. It
                // is typed object here because the surrogate class is private and cannot appear in
                // a public signature.
                get { return this.GetReferenceTypeValue<PopupItemSurrogate>( "PopupItem" ); }
                set { this.SetValue( "PopupItem", value ); }
			}

			/// <summary>
			/// Returns or indicates if the drop down button is themed.
			/// </summary>
			public bool SupportThemes
			{
				get { return this.GetValueTypeValue<bool>( "SupportThemes" ); }
				set { this.SetValue( "SupportThemes", value ); }
			}

            /// <summary>
            /// Specifies whether the control is displayed as a SplitButton, with a seperate button that activates a drop down button.
            /// </summary>
            public SplitButtonDisplayStyle Style
            {
                get { return this.GetValueTypeValue<SplitButtonDisplayStyle>( "Style" ); }
                set { this.SetValue( "Style", value ); }
            }

            /// <summary>
            /// The text displayed on the control.
            /// </summary>
            public string Text
            {
                get { return this.GetReferenceTypeValue<string>( "Text" ); }
                set { this.SetValue( "Text", value ); }
			}
		}

        #endregion // UltraDropDownButtonActionList	
	}
}
