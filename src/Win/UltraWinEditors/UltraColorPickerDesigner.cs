#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel.Design;
using System.Windows.Forms;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Design;
using Infragistics.Win;
using System.Windows.Forms.Design;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.InheritanceDemand, Name = "FullTrust")]
	[System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
	public class UltraColorPickerDesigner : TextEditorControlBaseDesigner
	{
		//	NA 9.1 - SelectionRules

		/// <summary>
		/// Returns the rules that govern which editing handles can be shown and how objects can be sized in the designer
		/// </summary>
		public override System.Windows.Forms.Design.SelectionRules SelectionRules
		{ 
			get
			{
				// The cast is guarded, so a control that is not an UltraColorPicker gets the base
				// rules unchanged.
				UltraColorPicker asUltraColorPicker = this.Control as UltraColorPicker;
				if ( asUltraColorPicker != null && asUltraColorPicker.AutoSize == true )
					return base.SelectionRules & ~SelectionRules.TopSizeable & ~SelectionRules.BottomSizeable;

				return base.SelectionRules;
			}
		}

		private DesignerActionListCollection actionLists;
		/// <summary>
		/// Accessor method for the Action Lists property.
		/// </summary>
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				// The collection is built once on first access and cached for later calls.
				if (null == this.actionLists)
				{
					this.actionLists = new DesignerActionListCollection();
					// WTB1216
					this.actionLists.Add(new UltraColorPickerDesigner.UltraColorPickerActionList(this.Control as UltraColorPicker));
				}
				return this.actionLists;
			}
		}

		#region UltraColorPickerActionList class definition
		
		// WTB1216 - Added ActionList for editor
		/// <summary>
		/// ActionList class for the <see cref="UltraColorPicker"/> control designer.
		/// </summary>
		[System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
		[System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.InheritanceDemand, Name = "FullTrust")]
		public class UltraColorPickerActionList : UltraEditorActionListBase<UltraColorPicker>
		{
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="product">The control for which this action list applies.</param>
			public UltraColorPickerActionList( UltraColorPicker product ) : base( product )
			{
			}

			/// <summary>
			/// Called during initialization of the action list items to allow adding of derived items. 
			/// </summary>
			/// <param name="actionItems">List of items.</param>
			protected override void CreateActionItems( DesignerActionItemCollection actionItems )
			{
				// The base items go in first: DisplayStyle, ShowOverflowIndicator and the button
				// editors where the control has them. The color items come after them.
				base.CreateActionItems( actionItems );

				AddActionPropertyItem( actionItems, "Color", Shared.SR.GetString("UltraColorPickerActionList_P_Color_DisplayName"), "Color" );
				AddActionPropertyItem( actionItems, "DefaultColor", Shared.SR.GetString("UltraColorPickerActionList_P_DefaultColor_DisplayName"), "DefaultColor" );
			}

			#region Properties

			#region Color

			/// <summary>
			/// The value to be dislayed in the editor portion.
			/// </summary>
			public System.Drawing.Color Color
			{
				// These strings must match the picker's property names, because values are read
				// and written by name.
				get { return this.GetValueTypeValue<System.Drawing.Color>( "Color" ); }
				set { this.SetValue( "Color", value ); }
			}

			#endregion // Color

			#region DefaultColor

			/// <summary>
			/// The color that will be used when the editor is dislayed without a value.
			/// </summary>
			public System.Drawing.Color DefaultColor
			{
				get { return this.GetValueTypeValue<System.Drawing.Color>( "DefaultColor" ); }
				set { this.SetValue( "DefaultColor", value ); }
			}

			#endregion // DefaultColor

			#endregion // Properties
		}
		#endregion // UltraColorPickerActionList class definition

		// WTB1216
		#region InitializeNewComponent
		/// <summary>
		/// Called when a new component has been created so it can be initialized (e.g. with default properties).
		/// </summary>
		/// <param name="defaultValues">Indicates the values that were specifically set on the new compoonent (e.g. pasted from the context menu)</param>
		public override void InitializeNewComponent(System.Collections.IDictionary defaultValues)
		{
			// Base initialization runs first. The DefaultColor in effect after it is the one that
			// gets copied.
			base.InitializeNewComponent(defaultValues);

			UltraColorPicker ultraColorPicker = this.Control as UltraColorPicker;

			// initialize the color to the value currently dictated by the default color
			if (null != ultraColorPicker)
				ultraColorPicker.Color = ultraColorPicker.DefaultColor;
		}
		#endregion //InitializeNewComponent
	}
}
#pragma warning restore 1591
