using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.CodeDom;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.Design;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// Designer for the <see cref="UltraDateTimeEditor"/>.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.InheritanceDemand, Name = "FullTrust")]
    public class UltraDateTimeEditorDesigner : UltraControlDesigner
    {
        private DesignerActionListCollection actionLists;

		#region SelectionRules
		/// <summary>
		/// Gets the selection rules for the UltraWinEditors
		/// </summary>
		public override System.Windows.Forms.Design.SelectionRules SelectionRules
		{
			get
			{
				// If the control is set to AutoSize, then the user shouldn't be able to 
				// resize it vertically because the control will set its Height.
				UltraDateTimeEditor ultraDateTimeEditor = this.Control as UltraDateTimeEditor;
				// AutoSize removes only the top and bottom sizing handles. Width and move rules
				// stay as the base gives them.
				if (ultraDateTimeEditor != null && ultraDateTimeEditor.AutoSize)
					return base.SelectionRules & ~System.Windows.Forms.Design.SelectionRules.TopSizeable & ~System.Windows.Forms.Design.SelectionRules.BottomSizeable;

				return base.SelectionRules;
			}
		}
		#endregion //SelectionRules

        #region ActionLists

        /// <summary>
        /// A collection of DesignerActionLists that are associated with the designer.
        /// </summary>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // The collection is built on first access and cached. Later calls return the same
                // instance.
                if ( null == this.actionLists )
                {
                    this.actionLists = new System.ComponentModel.Design.DesignerActionListCollection();
                    this.actionLists.Add( new UltraWinEditorMaskedControlBaseActionList<UltraDateTimeEditor>( this.Control as UltraDateTimeEditor ) );
                }

                return this.actionLists;
            }
        }

        #endregion //ActionLists

        #region GetTextBaseLine
        /// <summary>
        /// Returns the baseline of the text displayed in the control.
        /// </summary>
        protected override DefaultableInteger GetTextBaseLine()
        {
            UltraDateTimeEditor uc = this.Control as UltraDateTimeEditor;
			Font controlFont = uc.Appearance.CreateFont( uc.Font );
			// CreateFont can return null, for example when the appearance sets no font. In that
			// case the control's font is used.
			if ( null == controlFont ) controlFont = uc.Font;

			// Code adapted from LabelControlUIElement.GetBaseline
			//
			Infragistics.Win.UltraWinMaskedEdit.MaskedEditUIElement maskedEditUIElement = uc.UIElement.GetDescendant( typeof(Infragistics.Win.UltraWinMaskedEdit.MaskedEditUIElement) ) as Infragistics.Win.UltraWinMaskedEdit.MaskedEditUIElement;

			// Before the element tree holds a masked edit element there is no baseline to report,
			// so Default is returned.
			if ( null == maskedEditUIElement ) return DefaultableInteger.Default;

			TextUIElementBase textUIElement = maskedEditUIElement.GetDescendant( typeof( TextUIElementBase ) ) as TextUIElementBase;

			if ( null == textUIElement ) return DefaultableInteger.Default;

			Rectangle rectClientArea = textUIElement.TextArea;

			int heightCap = Infragistics.Win.Utilities.GetTextHeight(this.Control, ContentAlignment.TopLeft, controlFont);

			// The subtraction is integer division before it becomes a double. For a text area 20
			// high at top 3 with a cap height of 13: padding is 3 (3.5 truncated), and the
			// baseline is 13 + 3 + 3 = 19.
			double padding = (rectClientArea.Height - heightCap) / 2;
			heightCap = heightCap + rectClientArea.Top + (int)Math.Round(padding);

			DefaultableInteger retValue = new DefaultableInteger(heightCap);
            return retValue;
        }	
        #endregion //GetTextBaseLine

    }
}
