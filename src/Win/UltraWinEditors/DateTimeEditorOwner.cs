using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    // <summary><para>Provides access to members which define how the UltraWinEditors control is owned and hosted.</para>
    //  </summary>
    // <seealso cref="Infragistics.Win.UltraWinEditors.UltraDateTimeEditor"/>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class DateTimeEditorOwner : EditorButtonControlBase.EditorButtonOwnerInfo
    {
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor control;
        private Infragistics.Win.UltraWinEditors.DateTimeEditor embeddableEditor;

        // Owner info is created per control, not per element, so we don't need to hold onto a physical
        // element or try to look it up.
        //
        public DateTimeEditorOwner(UltraDateTimeEditor control)
            : base(control)
        {
            // Every other member dereferences this.control without a check, so a null control is
            // rejected here. It raises ArgumentException, not ArgumentNullException.
            if (control == null)
                throw new System.ArgumentException(Shared.SR.GetString("LE_V2_Exception_3"));

            this.control = control;
            // This is captured once at construction. The members below read control.DateTimeEditor
            // on each call instead.
            this.embeddableEditor = control.DateTimeEditor;
        }

        // <summary>GetDataType (IOwnerInfo member)</summary>
        public override System.Type GetDataType(object ownerContext)
        {
            // The data type is always DateTime, whatever the owner context.
            return typeof(System.DateTime);
        }

        // <summary>GetFormatInfo (IOwnerInfo member)</summary>
        public override void GetFormatInfo(object ownerContext, out string format, out System.IFormatProvider provider)
        {
            format = this.control.FormatString;
            provider = this.control.FormatProvider;
        }

        // <summary>Retrieves any padding that should be used for drawing the editor.</summary>
        public override bool GetPadding(object ownerContext, out System.Drawing.Size size)
        {
            // Returns false with an empty size, so this owner supplies no padding.
            size = new Size(0, 0);
            return false;
        }

        // <summary>GetValue (IOwnerInfo member)</summary>
        public override object GetValue(object ownerContext)
        {
            return this.control.Value;
        }

        /// <summary>
        /// IsEditorAlwaysInEditMode
        /// </summary>
        public override bool IsEditorAlwaysInEditMode(Infragistics.Win.EmbeddableEditorBase editor)
        {
            // Only the control's own editor follows AlwaysInEditMode. Any other editor passed in
            // gets false.
            if (editor == this.control.Editor)
            {
                return this.control.AlwaysInEditMode;
            }

            return false;
        }

        // <summary>ResolveAppearance (IOwnerInfo member).</summary>
        // Area is an enum instead of a string so we don't have
        // to do any string comparisons during our drawing process.
        //
        public override bool ResolveAppearance(object ownerContext, 
            ref Infragistics.Win.AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, 
			EmbeddableEditorArea area, bool hotTracking, string customArea)
        {
            // Only the DropDown, Button and Editor areas are resolved, each by its own method on
            // the control. Any other area leaves the appearance untouched and returns false.
            // hotTracking and customArea are not consulted.
            bool retVal = false;

            if (area == EmbeddableEditorArea.DropDown)
            {
                this.control.ResolveDropDownAppearance( ref appearance, ref requestedProps );
                retVal = true;
            }

            // Add support for extra areas
            //
            else
                if (area == EmbeddableEditorArea.Button)
            {
                this.control.ResolveButtonAppearance( ref appearance, ref requestedProps );
                retVal = true;
            }
            else
            if (area == EmbeddableEditorArea.Editor )
            {
                this.control.ResolveAppearance( ref appearance, ref requestedProps );
                retVal = true;
            }

            return retVal;
        }

        // <summary>ShouldDrawFocus (IOwnerInfo member)</summary>
        public override bool ShouldDrawFocus(object ownerContext)
        {
            // The owner never asks for a focus rectangle.
            return false;
        }
        
        // <summary>GetMaxValue (IOwnerInfo member)</summary>
        public override object GetMaxValue(object ownerContext)
        {
            return this.control.MaxDate;
        }

        // <summary>GetMinValue (IOwnerInfo member)</summary>
        public override object GetMinValue(object ownerContext)
        {
            return this.control.MinDate;
        }

        // <summary>IsMultiLine (IOwnerInfo member)</summary>
        public override bool IsMultiLine(object ownerContext)
        {
            return false;
        }

        // <summary>IsReadOnly (IOwnerInfo member)</summary>
        public override bool IsReadOnly(object ownerContext)
        {
            return this.control.ReadOnly;
        }

        // <summary>Returns the 3D offset used when drawing the drop down list. (CalendarOffset (IOwnerInfo member))</summary>
        public override System.Drawing.Size GetDropDownListOffset(object ownerContext)
        {
            // The offset applies only to the Standard display style. Other styles get Size.Empty.
            if (this.control.DisplayStyleResolved != EmbeddableElementDisplayStyle.Standard)
                return System.Drawing.Size.Empty;

            Infragistics.Win.UIElementBorderWidths boundaries =
                Infragistics.Win.DrawUtility.CalculateBorderWidths(this.control.BorderStyleResolved,
                Border3DSide.All, this.control.UIElement);

            // The list is pulled left by the left border and down by the bottom border. With
            // 2-pixel borders the offset is (-2, 2).
            return new Size(boundaries.Left * -1, boundaries.Bottom);
        }

        // <summary>GetDisplayStyle (IOwnerInfo member)</summary>
        public override EmbeddableElementDisplayStyle GetDisplayStyle(object ownerContext)
        {
            return this.control.DisplayStyleResolved;
        }

        // <summary>GetButtonStyle (IOwnerInfo member)</summary>
        public override bool GetButtonStyle(object ownerContext, out Infragistics.Win.UIElementButtonStyle buttonStyle)
        {
            buttonStyle = this.control.ButtonStyleResolved;
            return true;
        }

        // <summary>Retrieves the border style to be applied around the element</summary>
        public override bool GetBorderStyle(object ownerContext, out Infragistics.Win.UIElementBorderStyle borderStyle)
        {
            borderStyle = this.control.BorderStyleResolved;
            return true;
        }

        // <summary>
        // Draw our borders with some emphasis.
        // </summary>
        // <param name="ownerContext">Not used</param>
        public override DefaultableBoolean DrawAsActive(object ownerContext)
        {
            // The checks run in priority order and each returns at once. Design mode wins, then
            // disabled, then an open drop-down, then the always-in-edit hover and focus rules,
            // then the active-form test, then edit mode.
            if ( this.DesignMode )
                return DefaultableBoolean.True;

            if ( !this.control.Enabled )
                return DefaultableBoolean.False;

            if ( this.control.DateTimeEditor.IsDroppedDown == true )
                return DefaultableBoolean.True;

            // For always-in-edit controls with a non-Standard style, focus or hover alone decides.
            // If the element is null, evaluation falls through to the checks below.
            if ( this.control.AlwaysInEditMode && 
                 this.control.DisplayStyleResolved != EmbeddableElementDisplayStyle.Standard )
            {
                if ( this.control.ContainsFocus )
                    return DefaultableBoolean.True;

                UltraDateTimeEditorUIElement element = this.control.UIElement;

                if (element != null)
                {
                    if( element.IsMouseOverElement )
                        return DefaultableBoolean.True;

                    return DefaultableBoolean.False;
                }
            }

            System.Windows.Forms.Form parentForm = TextEditorControlBase.GetParentForm(this.control);

            // if we dont have an element then there a display style has been set that doesnt require an element
            // like Borderless, so we need to test the form 
            if (this.control.DisplayStyleResolved != EmbeddableElementDisplayStyle.Standard)
            {
                // A non-Standard control that is not on the active form never draws as active,
                // even while in edit mode.
                if (!Infragistics.Win.Utilities.IsControlOnActiveForm(this.control))
                    return DefaultableBoolean.False;
            }

            if ( this.control.DateTimeEditor.IsInEditMode )
                return DefaultableBoolean.True;

            // Default leaves the decision to the caller's own resolution.
            return DefaultableBoolean.Default;
        }

        // Since the MaskEditor shares the element of this control, we need to return
        // the masked information.
        /// <summary>GetMaskInfo (IOwnerInfo member)</summary>
        public override bool GetMaskInfo(object ownerContext, out string mask, out Infragistics.Win.UltraWinMaskedEdit.MaskMode dataMode, out Infragistics.Win.UltraWinMaskedEdit.MaskMode displayMode, out Infragistics.Win.UltraWinMaskedEdit.MaskMode clipMode)
        {
            mask = this.control.MaskInput;
            dataMode = this.control.MaskDataMode;
            displayMode = this.control.MaskDisplayMode;
            clipMode = this.control.MaskClipMode;

            // Always true, so the control's mask properties are used as they stand.
            return true;
        }

        /// <summary>OnEnterEditor (IOwnerInfo member)</summary>
        public override void OnEnterEditor(Infragistics.Win.EmbeddableEditorBase editor)
        {
            // The guard keeps edit mode from being entered twice. Child elements are dirtied even
            // when no editor element was found yet.
            if (!this.control.DateTimeEditor.IsInEditMode)
            {
                DateTimeEditorUIElement element = this.control.UIElement.GetDescendant(typeof(DateTimeEditorUIElement)) as DateTimeEditorUIElement;

                if (element != null)
                    this.control.DateTimeEditor.EnterEditMode(element);

                this.control.UIElement.DirtyChildElements(true);
            }
        }

        /// <summary>OnLeaveEditor (IOwnerInfo member)</summary>
        public override void OnLeaveEditor(Infragistics.Win.EmbeddableEditorBase editor)
        {
            // With AlwaysInEditMode set, leaving the editor keeps it in edit mode.
            if (this.control.DateTimeEditor.IsInEditMode && !this.control.AlwaysInEditMode)
            {
                this.control.DateTimeEditor.ExitEditMode( false, true );

                // make sure the element exist in the element tree
                this.control.UIElement.DirtyChildElements(true);
            }
        }

        /// <summary>IsKeyMapped (IOwnerInfo member)</summary>
        public override bool IsKeyMapped(System.Windows.Forms.Keys keyData, Infragistics.Win.EmbeddableUIElementBase element)
        {
            // Keys are mapped by the control's own input-key test, so the control and the editor
            // agree on which keys they handle.
            return this.control.InternalIsInputKey( keyData );
        }

        /// <summary>The images to display in the editor field.</summary>
        public override System.Windows.Forms.ImageList GetImageList(object ownerContext)
        {
            return this.control.ImageList;
        }

        /// <summary>If not transparent, specifies the transparency color of associated images.</summary>
        public override System.Drawing.Color GetImageTransparentColor(object ownerContext)
        {
            return this.control.ImageTransparentColorResolved;
        }

        /// <summary>
        /// Determines whether the value can be null
        /// </summary>
        /// <param name="ownerContext">The associated owner context</param>
        /// <returns>True if the control allows null values; otherwise false</returns>
        public override bool IsNullable(object ownerContext)
        {
            UltraDateTimeEditor control = this.control;

			// Falls back to the base answer when no control is held.
			if (control == null)
				return base.IsNullable(ownerContext);

			return control.Nullable;
        }

        /// <summary>
        /// Determines whether the control will display null text when null
        /// </summary>
        /// <param name="ownerContext">The associated owner context</param>
        /// <param name="nullText">The default null text</param>
        /// <returns>True to indicate the editor should display null text when null; otherwise false</returns>
        public override bool GetNullText(object ownerContext, out string nullText)
        {
            UltraDateTimeEditor control = this.control;

			if (control == null)
				return base.GetNullText(ownerContext, out nullText);

			nullText = control.NullText;

			return true;
        }

        /// <summary>
        /// Determines the character to display in unfilled avaialble input positions.
        /// </summary>
        /// <param name="ownerContext">The associated owner context</param>
        /// <param name="promptChar">The character that should be used for unfilled available positions.</param>
        /// <returns>True if the container associated with the context has an explicit prompt char; otherwise false.</returns>
        public override bool GetPromptChar(object ownerContext, out char promptChar)
        {
            promptChar = this.control.PromptChar;
            // Always reports an explicit prompt char, taken from the control.
            return true;
        }

        /// <summary>Returns the context menu to display when the user right clicks in the editor area.</summary>
        public override System.Windows.Forms.ContextMenu GetContextMenu(object ownerContext)
        {
            // The control's own context menu takes precedence over the base menu.
            if (this.control.ContextMenu != null)
                return this.control.ContextMenu;

            return base.GetContextMenu(ownerContext);
        }
    }
}
