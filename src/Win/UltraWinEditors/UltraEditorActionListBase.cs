using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Design;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	#region UltraEditorActionListBase class definition
	/// <summary>
	/// ActionList class for all the editor controls.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.InheritanceDemand, Name = "FullTrust")]
	[System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
	public abstract class UltraEditorActionListBase<ProductType> : UltraActionListBase<ProductType> where ProductType : Component
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="product">The control for which this action list applies.</param>
		public UltraEditorActionListBase( ProductType product ) : base( product )
		{
		}

		/// <summary>
		/// Called during initialization of the action list items to allow adding of derived items. 
		/// </summary>
		/// <param name="actionItems">List of items.</param>
		protected override void CreateActionItems( DesignerActionItemCollection actionItems )
		{
			// These items apply to every editor built on this base. Derived lists add their own
			// items after calling this method.
			AddActionPropertyItem( actionItems, "DisplayStyle", Shared.SR.GetString("UltraEditorActionListBase_P_DisplayStyle_DisplayName"), "DisplayStyle" );
			AddActionPropertyItem( actionItems, "ShowOverflowIndicator", Shared.SR.GetString("UltraEditorActionListBase_P_ShowOverflowIndicator_DisplayName"), "ShowOverflowIndicator" );

			// The button-editor entry is offered only when the product has a ButtonsLeft property.
			// Editors without it get no entry.
			if ( this.PropertyExists( "ButtonsLeft" ) )
				AddActionMethodItem( actionItems, this, "EditButtonsLeft", Shared.SR.GetString( "UltraEditorActionListBase_M_EditButtonsLeft_DisplayName" ), GetCategory( "ButtonsLeft" ), Shared.SR.GetString( "UltraEditorActionListBase_M_EditButtonsLeft_Description" ) );

			// This follows the same rule as above for ButtonsRight and EditButtonsRight.
			if ( this.PropertyExists( "ButtonsRight" ) )
				AddActionMethodItem( actionItems, this, "EditButtonsRight", Shared.SR.GetString( "UltraEditorActionListBase_M_EditButtonsRight_DisplayName" ), GetCategory( "ButtonsRight" ), Shared.SR.GetString( "UltraEditorActionListBase_M_EditButtonsRight_Description" ) );
		}

		#region Properties

		#region DisplayStyle

		/// <summary>
		/// This property allows you to set the control's style, which determines how the text of a control should be displayed when the control does not have the input focus. They are typically used to change an appearance of an editor's text when an editor is not active. (i.e. another editor has focus or there is no focus at all). The Yahoo! Messenger edit box style is an example of a custom display style.
		/// </summary>
		public EmbeddableElementDisplayStyle DisplayStyle
		{
			// The value goes through the product's property of the same name, so that property
			// must exist on every ProductType used here.
			get { return GetValueTypeValue<EmbeddableElementDisplayStyle>( "DisplayStyle" ); }
			set { SetValue( "DisplayStyle", value ); }
		}
		#endregion // DisplayStyle

		#region ShowOverflowIndicator

		/// <summary>
		/// Determines if the indicator is visible when content does not all fit an editor region. In all cases, the indicator will only show when the editing area is not active. Once a user activates the editing area by tabbing or clicking into the control, the indicator becomes hidden so the user can scroll through the entire contents of content. Additionally, when the content is short enough to fit inside the editor, the indicator is hidden.
		/// </summary>
		public bool ShowOverflowIndicator
		{
			get { return GetValueTypeValue<bool>( "ShowOverflowIndicator" ); }
			set { SetValue( "ShowOverflowIndicator", value ); }
		}
		#endregion //ShowOverflowIndicator 

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Method to toggle the ButtonsLeft property.
		/// </summary>
		public void EditButtonsLeft()
		{
			// This opens the UI type editor of the ButtonsLeft property. The property is edited
			// there, not flipped.
			ShowUITypeEditor( "ButtonsLeft" );
		}

		/// <summary>
		/// Method to toggle the ButtonsRight property.
		/// </summary>
		public void EditButtonsRight()
		{
			// This opens the UI type editor of the ButtonsRight property.
			ShowUITypeEditor( "ButtonsRight" );
		}

		#endregion // Methods
	}
	#endregion // UltraEditorActionListBase class definition
}
