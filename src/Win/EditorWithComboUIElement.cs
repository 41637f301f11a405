/*
 * Builds the UI element for a combo editor, keeping a typed reference to its EditorWithCombo and
 * using it for the drop-down button's alignment, default appearance and visibility. The reference
 * is set in the constructor and set again in Initialize, so a reused element follows whichever
 * editor it is reinitialized with. The drop-down button is reused from the old child elements when
 * one of the right type is there, and otherwise created new. Whether the button shows depends
 * first on the editor's ButtonDisplayStyle, then on the owner's active state, hot tracking and the
 * mouse or edit-mode state.
 */
#region Using directives

using Infragistics.Win.Layout;
using System;  


using System.Runtime.InteropServices;


#endregion // Using directives

namespace Infragistics.Win
{
	#region EditorWithComboUIElement

	/// <summary>
	/// Object that includes an EditText element and an EditDropDown element.
	/// </summary>
	[ ComVisible(true) ]
	public class EditorWithComboUIElement : EditorWithTextAndDropDownUIElementBase
    {

        #region Instance Variables

        /// <summary>
        /// Typed copy of the editor given to the base; ButtonAlignment and IncludeDropDownButton
        /// read it.
        /// </summary>
        private EditorWithCombo editorWithCombo;

        #endregion Instance Variables

        #region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public EditorWithComboUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, EditorWithCombo editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
			:
            base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
        {
            this.editorWithCombo = editor;
		}

        #endregion Constructor

        #region Base Overrides...

        #region Initialize

        /// <summary>
        /// Initializes the element.
        /// </summary>
        public override void Initialize(EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
        {
            base.Initialize(owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);

            // An editor that is not an EditorWithCombo makes this cast throw InvalidCastException,
            // after the base has already been initialized with it.
            this.editorWithCombo = (EditorWithCombo)editor;
        }

        #endregion //Initialize

        #region CreateDropDownButton
        /// <summary>
        /// Creates the drop down button
        /// </summary>
        /// <param name="oldElements">Old elements that can be reused. This is a reference to the actual array.</param>
        protected override EditorWithTextBaseDropDownButtonUIElement CreateDropDownButton(UIElementsCollection oldElements)
        {
            // Looks among the old elements for a button of exactly this element type, so it is
            // reused rather than rebuilt on each layout.
            EditorWithComboDropDownButtonUIElement dropDownButtonElement = (EditorWithComboDropDownButtonUIElement)UIElement.ExtractExistingElement(oldElements, typeof(EditorWithComboDropDownButtonUIElement), true);
            if (dropDownButtonElement == null)
			{
                // A new button, with this element as its parent, is made only when no reusable one
                // was found.
                dropDownButtonElement = new EditorWithComboDropDownButtonUIElement(this);
			}

            return dropDownButtonElement;
        }
        #endregion //CreateDropDownButton

        #region ButtonAlignment
        /// <summary>
        /// Gets the button align (left/right)
        /// </summary>
        protected internal override ButtonAlignment ButtonAlignment
        {
            get
            {
                return editorWithCombo.ButtonAlignment;
            }
        }
        #endregion //ButtonAlignment

        #region ApplyDefaultButtonAppearance

        /// <summary>
        /// Asks the UIElement to apply the default edit button appearance.
        /// </summary>
        protected override void ApplyDefaultButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            // Passes both arguments by ref to the static EditorWithCombo helper so it can update
            // them in place.
            EditorWithCombo.ApplyDefaultButtonAppearance(ref appData, ref requestedProps);
        }

        #endregion //ApplyDefaultButtonAppearance

        #region IncludeDropDownButton

        /// <summary>
        /// Gets a value indicating whether the drop down button should be visible
        /// </summary>
        protected override bool IncludeDropDownButton
        {
            get
            {
                // Explicit Never and Always settings decide before any owner state is consulted.
                if (this.editorWithCombo.ButtonDisplayStyle == Infragistics.Win.ButtonDisplayStyle.Never)
                    return false;

                if (this.editorWithCombo.ButtonDisplayStyle == Infragistics.Win.ButtonDisplayStyle.Always)
                    return true;

                // For other styles the owner decides: a definite True or False from DrawAsActive
                // settles it, and only Default falls through to the hot-tracking check.
                DefaultableBoolean isActive = this.Owner.DrawAsActive(this.OwnerContext);

                if (isActive == DefaultableBoolean.True)
                    return true;

                if (isActive == DefaultableBoolean.False)
                    return false;

                bool enableHotTracking = this.Owner.IsHotTrackingEnabled(this.OwnerContext);
                if (!enableHotTracking)
                    return false;

                // With hot tracking on, the button shows while the mouse is over the element or it
                // is in edit mode. For example, hovering outside edit mode returns true, and
                // neither state returns false.
                if (!this.IsMouseOver && !this.IsInEditMode)
                    return false;

                return true;
            }
        }
        #endregion //IncludeDropDownButton

        #endregion //Base Overrides...
    }

	#endregion // EditorWithComboUIElement
}
