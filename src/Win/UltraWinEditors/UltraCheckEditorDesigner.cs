/*
 * Design-time support for the check editor: a smart-tag action list, a text baseline for AutoSize
 * padding, and sizing rules. The action list collection is built on first request and then reused.
 * The baseline comes from the font the control would draw with and from the area of its text
 * element. The nested action list reads and writes five control properties by name through the
 * base class's generic accessors.
 */
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Win.Design;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// Designer implementation for the <see cref="UltraCheckEditor"/>.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
	[System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.InheritanceDemand, Name = "FullTrust")]
	[System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
	public class UltraCheckEditorDesigner : UltraControlDesigner
    {
        /// <summary>
        /// Cached action list collection; it stays null until ActionLists is first read.
        /// </summary>
        private DesignerActionListCollection actionLists;
		/// <summary>
		/// Returns the action lists for the designer.
		/// </summary>
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				// Built once on first access. Later reads return the same collection and list
				// instance.
				if ( null == actionLists )
				{
					actionLists = new DesignerActionListCollection();
					actionLists.Add( new UltraCheckEditorDesigner.UltraCheckEditorActionList( this.Control as UltraCheckEditor ) );
				}

				return actionLists;
			}
		}



		#region GetTextBaseline
		/// <summary>
		/// Returns the baseline used for UltraControlDesigner's AutoSize padding calculations.
		/// </summary>
		protected override DefaultableInteger GetTextBaseLine()
		{
			UltraCheckEditor ultraCheck = this.Control as UltraCheckEditor;

			// Font resolution order: the Appearance font, or the control's own Font when
			// CreateFont gives null. A non-null CheckedAppearance font then replaces either of
			// these.
			System.Drawing.Font activeFont = ultraCheck.Appearance.CreateFont( ultraCheck.Font );

			if ( null == activeFont )
				activeFont = ultraCheck.Font;

			System.Drawing.Font checkFont = ultraCheck.CheckedAppearance.CreateFont( ultraCheck.Font );

			if ( null != checkFont )
				activeFont = checkFont;

			// Returning Default when no text element is found leaves the baseline to the base
			// designer's default handling.
			TextUIElementBase textElement = ultraCheck.UIElement.GetDescendant( typeof( TextUIElementBase ) ) as TextUIElementBase;

			if ( null == textElement )
				return DefaultableInteger.Default;

			System.Drawing.Rectangle textArea = textElement.TextArea;


			// The height is measured for the chosen font, then shifted down by the text area's top
			// edge. Example: TextArea top 3, bottom 17, text height 13 gives a baseline of 16. A
			// height of 15 would give 18, which is past the bottom, so Default is returned.
			int textHeight = Utilities.GetTextHeight( this.Control, System.Drawing.ContentAlignment.TopLeft, activeFont );

			textHeight += textArea.Top;

			// we don't want to go below the bottom of the text area
			if ( textHeight > textArea.Bottom )
				return DefaultableInteger.Default;

			DefaultableInteger valueTypeResult = new DefaultableInteger( textHeight );
            
            return valueTypeResult;
		}
		#endregion //GetTextBaseline	

		// NA 9.1 - SelectionRules
		/// <summary>
		/// Returns the rules that govern which editing handles can be shown and how objects can be sized in the designer
		/// </summary>
		public override System.Windows.Forms.Design.SelectionRules SelectionRules
		{ 
			get
			{
				// With AutoSize on, XOR against AllSizeable flips the sizing bits. Resize handles
				// that the base rules grant are removed, since the control sets its own size.
				if ( this.Control.AutoSize == true )
					return base.SelectionRules ^ SelectionRules.AllSizeable;

				return base.SelectionRules;
			}
		}


		#region UltraCheckEditorActionList class definition
		/// <summary>
		/// ActionList class for the <see cref="UltraCheckEditor"/> control designer.
		/// </summary>
		[System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
		[System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.InheritanceDemand, Name = "FullTrust")]
		public class UltraCheckEditorActionList : UltraActionListBase<UltraCheckEditor>
		{
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="product">The control for which this action list applies.</param>
			public UltraCheckEditorActionList( UltraCheckEditor product ) : base( product )
			{
			}

			#region CreateActionItems
			/// <summary>
			/// Called during initialization of the action list items to allow adding of derived items. 
			/// </summary>
			/// <param name="actionItems">List of items.</param>
			protected override void CreateActionItems( System.ComponentModel.Design.DesignerActionItemCollection actionItems )
			{
				// Each property name passed here matches a property declared below on this list.
				// Display names come from the shared string resources.
				AddActionPropertyItem( actionItems, "Style", Shared.SR.GetString("UltraCheckEditorActionList_P_Style_DisplayName"), "Style" );
				AddActionPropertyItem( actionItems, "ButtonStyle", Shared.SR.GetString("UltraCheckEditorActionList_P_ButtonStyle_DisplayName"), "ButtonStyle" );
				AddActionPropertyItem( actionItems, "SupportThemes", Shared.SR.GetString("UltraCheckEditorActionList_P_SupportThemes_DisplayName"), "SupportThemes" );

				AddActionPropertyItem( actionItems, "CheckState", Shared.SR.GetString("UltraCheckEditorActionList_P_CheckState_DisplayName"), "CheckState" );

				// Text uses the display-name key shared with the other editor action lists, not
				// one specific to the check editor.
				AddActionPropertyItem( actionItems, "Text", Shared.SR.GetString("UltraEditorControlActionList_P_Text_DisplayName"), "Text" );
			}
			#endregion //CreateActionItems

			#region Properties

			#region Style

			/// <summary>
			/// Each property forwards by name to the base accessors, which read and set the
			/// same-named property on the UltraCheckEditor. The names must match the control's
			/// property names exactly.
			/// </summary>
			public EditCheckStyle Style
			{
				get { return GetValueTypeValue<EditCheckStyle>( "Style" ); }
				set { SetValue( "Style", value ); }
			}

			#endregion //Style

			#region ButtonStyle

			public UIElementButtonStyle ButtonStyle
			{
				get { return GetValueTypeValue<UIElementButtonStyle>( "ButtonStyle" ); }
				set { SetValue( "ButtonStyle", value ); }
			}
			#endregion // ButtonStyle

			#region SupportThemes

			public bool SupportThemes
			{
				get { return GetValueTypeValue<bool>("SupportThemes"); }
				set { SetValue("SupportThemes", value); }
			}
			#endregion //SupportThemes

			#region CheckState

			public System.Windows.Forms.CheckState CheckState
			{
				// CheckState is the three-state Windows Forms value, so the panel can offer
				// Checked, Unchecked and Indeterminate.
				get { return GetValueTypeValue<System.Windows.Forms.CheckState>("CheckState"); }
				set { SetValue("CheckState", value); }
			}
			#endregion //CheckState

			#region Text

			public string Text
			{
				// Text is a reference type, so it is read with GetReferenceTypeValue rather than
				// the value-type accessor used by the other properties.
				get { return GetReferenceTypeValue<string>("Text"); }
				set { SetValue("Text", value); }
			}

			#endregion //Text

			#endregion //Properties
		}
		#endregion // UltraCheckEditorActionList class definition
	}
}
