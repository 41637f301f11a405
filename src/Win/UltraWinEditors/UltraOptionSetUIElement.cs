using Infragistics.Win;
using Infragistics.Win.AppStyling;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// UltraOptionSetUIElement class.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
    public class UltraOptionSetUIElement : ControlUIElementBase
    {
        #region Constructor

        /// <summary>
        /// Creates a new instance of the UltraOptionSetUIElement class.
        /// </summary>
        /// <param name="control">The control to associate</param>
        public UltraOptionSetUIElement(UltraOptionSet control)
            : base(control, control)
        {
        }
        #endregion Constructor

        #region BorderStyle

        public override UIElementBorderStyle BorderStyle
        {
            get { return this.UltraOptionSetControl.BorderStyleResolved; }
        }
        #endregion //BorderStyle

        #region PositionChildElements
        protected override void PositionChildElements()
        {
			// The old children are kept so the existing embeddable element can be reused. The
			// collection is then cleared so it is rebuilt from scratch.
			UIElementsCollection oldChildElements = this.childElementsCollection;

			if ( this.childElementsCollection != null )
				this.childElementsCollection = null;

			// The existing element is passed to GetEmbeddableElement, which lets the editor reuse
			// it instead of creating a new one.
			OptionSetEmbeddableUIElement embeddableEditor = 
				(OptionSetEmbeddableUIElement)UIElement.ExtractExistingElement(
				oldChildElements, typeof( OptionSetEmbeddableUIElement ), true );

			EmbeddableUIElementBase embeddableUIElement = 
				this.UltraOptionSetControl.OptionSetEditor.GetEmbeddableElement(
                this, this.UltraOptionSetControl.OwnerInfo, this.UltraOptionSetControl, true, true, false, embeddableEditor );
             
            // The editor fills the whole area inside the control's borders.
            embeddableUIElement.Rect = this.RectInsideBorders;

			// Since we're not going through the editor's OnEnterEditMode, we need to make sure we check if we're 
			// already in edit mode so we don't needlessly enter edit mode again
			if (!this.UltraOptionSetControl.OptionSetEditor.IsInEditMode)
				this.UltraOptionSetControl.OptionSetEditor.EnterEditMode( embeddableUIElement );

			// The element becomes the only child and is added after edit mode has been entered.
			this.ChildElements.Add(embeddableUIElement);
        }

        #endregion //PositionChildElements

        #region InitAppearance

        /// <summary>
        /// Sets the appearance for the element.
        /// </summary>
        /// <param name="appearance">The appearance data to be filled in</param>
        /// <param name="requestedProps">The properties still to be resolved</param>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {


	        // Pass this off to OptionSet's overridden appearance handling.
	        //
	        this.UltraOptionSetControl.ResolveAppearance( ref appearance, ref requestedProps );

            // The control resolves first so its values take precedence, and the base class fills
            // only the properties still requested.
            base.InitAppearance(ref appearance, ref requestedProps);
        }
        #endregion //InitAppearance

        #region UIRole
        /// <summary>
        /// Returns the <b>UIRole</b> as UltraOptionSet.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                UIRole role = this.GetComponentRole();
                // The component's role is combined with the UltraOptionSet role.
                return StyleUtils.GetRole(role, StyleUtils.Role.UltraOptionSet);
            }
        }
        #endregion // UIRole

        #region Private Properties

        private UltraOptionSet UltraOptionSetControl
		{
			get { return this.Control as UltraOptionSet; }
		}
		#endregion //Private Properties

        #region OnPreMouseDown
        /// <summary>
        /// Called before handling the WM_LBUTTONDOWN message.
        /// </summary>
		protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{
            // On a non-right-button click, an enabled control that does not contain focus tries to
            // take focus first. This happens only at run time.
            if ( msgInfo.Buttons != MouseButtons.Right &&
                 this.Control.Enabled && 
                 this.Control.ContainsFocus == false )
            {
                if (false == this.UltraOptionSetControl.IsDesignMode)
                    EditorUtilities.FocusControl( this.Control );

                // If focus could not be taken at run time, true is returned, so the edit-mode
                // entry below is skipped for this click.
                if (this.Control.ContainsFocus == false && false == this.UltraOptionSetControl.IsDesignMode)
                    return true;
            }


			// Inform the option button element that the mouse was clicked.
			//
			OptionSetEmbeddableUIElement optionSetElement = 
				this.GetDescendant( typeof(OptionSetEmbeddableUIElement) ) as OptionSetEmbeddableUIElement;

			// Edit mode is entered only when not already active, and the owner is notified after
			// the editor has entered it.
			if ( optionSetElement != null && optionSetElement.Editor.IsInEditMode == false )
			{
				optionSetElement.Editor.EnterEditMode( optionSetElement );
				optionSetElement.Owner.OnEnterEditor( optionSetElement.Editor );
			}
			// Returning false lets normal mouse-down processing continue.
			return false;
		}
        #endregion //OnPreMouseDown
    }
}
