using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// Smart tag action list for the masked editor controls.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.InheritanceDemand, Name = "FullTrust")]
	[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
	public class UltraWinEditorMaskedControlBaseActionList<ProductType> : UltraEditorActionListBase<ProductType>, IEditType
		where ProductType : UltraWinEditorMaskedControlBase, IEditType
    {
        #region UltraWinEditorMaskedControlBaseActionList

        /// <summary>
        /// Initializes a new action list for the specified control.
        /// </summary>
        public UltraWinEditorMaskedControlBaseActionList( ProductType maskedEditorControl )
            : base( maskedEditorControl )
        {
        }

        #endregion //UltraWinEditorMaskedControlBaseActionList

		#region CreateActionItems

		/// <summary>
		/// Adds the items shown on the smart tag panel.
		/// </summary>
		/// <param name="actionItems"></param>
		protected override void CreateActionItems( DesignerActionItemCollection actionItems )
		{
			// Always call the base class's method first so the control's properties will
			// show up on the top of the smart tag.
			base.CreateActionItems( actionItems );

			// Add properties that we wish to include on the smart tag panel
			// FormatProvider
			AddActionPropertyItem( actionItems,
				"FormatProvider",
                Shared.SR.GetString( "UltraWinEditorMaskedControlBaseActionList_P_FormatProvider_DisplayName" ),
				"FormatProvider" );


			// MaskDisplayMode
			AddActionPropertyItem( actionItems,
				"MaskDisplayMode",
                Shared.SR.GetString( "UltraWinEditorMaskedControlBaseActionList_P_MaskDisplayMode_DisplayName" ),
				"MaskDisplayMode" );

			// MaskInput
			AddActionPropertyItem( actionItems,
				"MaskInput",
                Shared.SR.GetString( "UltraWinEditorMaskedControlBaseActionList_P_MaskInput_DisplayName" ),
				"MaskInput" );

			// Add any methods
			AddActionMethodItem( actionItems,
				this,
				"ResetFormatProvider",
                Shared.SR.GetString( "UltraWinEditorMaskedControlBaseActionList_M_ResetFormatProvider_DisplayName" ),
				this.GetCategory( "FormatProvider" ),
                Shared.SR.GetString( "UltraWinEditorMaskedControlBaseActionList_M_ResetFormatProvider_Description" ) );

            // Spin button items appear only for numeric, currency and date-time editors. They come
            // after the base and mask items in the panel.
            if (this.Product is UltraNumericEditor ||
                this.Product is UltraCurrencyEditor||
                this.Product is UltraDateTimeEditor)
            {
                AddActionPropertyItem(actionItems,
                    "SpinButtonDisplayStyle",
                    Shared.SR.GetString("UltraWinEditorMaskedControlBaseActionList_P_SpinButtonDisplayStyle_DisplayName"),
                    "SpinButtonDisplayStyle");

                AddActionPropertyItem(actionItems,
                    "SpinButtonAlignment",
                    Shared.SR.GetString("UltraWinEditorMaskedControlBaseActionList_P_SpinButtonAlignment_DisplayName"),
                    "SpinButtonAlignment");
            }
		}

		#endregion //CreateActionItems

		#region Properties and methods

        /// <summary>
        /// Controls how the text is formatted.
        /// </summary>
        [TypeConverter(typeof(FormatProviderTypeConverter))]
        [Editor(typeof(FormatProviderEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public System.IFormatProvider FormatProvider
        {
            // Values are read and written through the product's property by name. Each string must
            // match the control's property name exactly.
            get { return this.GetReferenceTypeValue<System.IFormatProvider>("FormatProvider"); }
            set { this.SetValue("FormatProvider", value); }
        }
        /// <summary>
        /// Resets the <see cref="FormatProvider"/> property to its default value.
        /// </summary>
        public void ResetFormatProvider()
        {
            // Null is the default value here. The panel is refreshed so it shows the reset value
            // immediately.
            this.SetValue("FormatProvider", null);
            this.RefreshSmartTagPanel();
        }

        /// <summary>
        /// Determines what masking rules are applied to the display when the control is in edit mode.
        /// Applies only if a <see cref="MaskInput"/> is specified.
        /// </summary>
        public Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskDisplayMode
        {
            get { return this.GetValueTypeValue<Infragistics.Win.UltraWinMaskedEdit.MaskMode>("MaskDisplayMode"); }
            // The setter writes through to the control by name, like the other properties in this
            // list.
            set { this.SetValue("MaskDisplayMode", value); }
        }

        /// <summary>
        /// Indicates the mask used to constrain user input.
        /// </summary>
        [TypeConverter(typeof(MaskTypeConverter))]
        [Editor(typeof(MaskUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string MaskInput
        {
            get { return this.GetReferenceTypeValue<string>("MaskInput"); }
            set { this.SetValue("MaskInput", value); }
        }

        /// <summary>
        /// Specifies the extent to which the spin button(s) are displayed.
        /// </summary>
        /// <remarks>
        /// <para class="body">The SpinButtonDisplayStyle property determines when the Spin Button appears in the editor.</para>
        /// </remarks>
        public ButtonDisplayStyle SpinButtonDisplayStyle
        {
            get { return this.GetValueTypeValue<ButtonDisplayStyle>("SpinButtonDisplayStyle"); }
            set { this.SetValue("SpinButtonDisplayStyle", value); }
        }

        /// <summary>
        /// Indicates the alignment of spin buttons.
        /// </summary>
        public ButtonAlignment SpinButtonAlignment
        {
            get { return this.GetValueTypeValue<ButtonAlignment>("SpinButtonAlignment"); }
            set { this.SetValue("SpinButtonAlignment", value); }
        }
		#endregion //Properties and methods

        #region IEditType

        System.Type IEditType.EditType 
        {
            get 
            {
				// ProductType is constrained to IEditType, so the edit type is read straight from
				// the designed control.
				ProductType control = this.Product;
				return  control.EditType; 
		    }
        }
        #endregion //IEditType
	}
}
