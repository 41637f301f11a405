using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Design;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A class to bind an Editor to a UltraOptionSet
	/// </summary>
	/// <remarks>
	/// <para class="body"><see cref="UltraOptionSetControlOwnerInfo"/> defines the interface which a class can implement to allow an <see cref="EmbeddableEditorBase"/> to be embedded into a control.</para>
	/// </remarks>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class UltraOptionSetControlOwnerInfo : EmbeddableEditorOwnerBase
	{
		/// <summary>
		/// Every override reads its state from this control.
		/// </summary>
		private UltraOptionSet ultraOptionSet;
        /// <summary>
		/// Initializes a <see cref="UltraOptionSetControlOwnerInfo"/> instance
		/// </summary>
		/// <param name="optionSet"><see cref="UltraOptionSet"/> for which a <see cref="UltraOptionSetControlOwnerInfo"/> will be initialized</param>
        public UltraOptionSetControlOwnerInfo(UltraOptionSet optionSet)
        {
			this.ultraOptionSet = optionSet;
        }

        #region Base class overrides
        #region DesignMode
        /// <summary>
        /// Gets a value indicating whether the control is currently in design mode.
        /// </summary>
        public override bool DesignMode
        {
            get
            {
                return this.UltraOptionSet.IsDesignMode;
            }
        }
        #endregion //DesignMode

        #endregion //Base class overrides

		#region GetValueList
		/// <summary>
		/// Returns an IgValueList
		/// </summary>
		/// <returns><see cref="IValueList"/> which serves as the <see cref="EmbeddableEditorOwnerBase"/>'s IgValueList</returns>
		public override IValueList GetValueList(object ownerContext)
		{
			return this.UltraOptionSet.ValueList;
		}
		#endregion //GetValueList

		#region GetControl
		/// <summary>
		/// Returns this <see cref="EmbeddableEditorOwnerBase"/>'s control
		/// </summary>
		public override System.Windows.Forms.Control GetControl(object ownerContext) 
		{ 
			return this.UltraOptionSet; 
		}
		#endregion //GetControl

		#region GetDataType
		/// <summary>
		/// Returns the type which serves as the Owner's underlying DataType
		/// </summary>
		/// <returns><see cref="System.Object"/> is the overriden DataType</returns>
		public override System.Type GetDataType(object ownerContext) 
		{ 
            // The data type is reported as object because item DataValues are not restricted to
            // one type.
            return typeof(System.Object); 
		}
		#endregion //GetDataType

		#region GetFormatInfo
		/// <summary>
		/// Outlines the overriden format pattern and overriden <see cref="System.IFormatProvider"/>.  Returns nulls since the OptionSet doesn't possess a DataFormatString property.
		/// </summary>
		public override void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider) 
		{	
			// No format string or provider is supplied, so values are never formatted.
			format = null;
			provider = null;
		}
		#endregion //GetFormatInfo

		#region GetValue
		/// <summary>
		/// Returns the current value
		/// </summary>
		/// <returns><see cref="System.Object"/> the DataValue of the ValueListItem at the currently selected index</returns>
		public override object GetValue(object ownerContext) 
		{
			// Outside edit mode, and while edit mode is still being entered, the value comes from
			// the value list selection. Only once the control is fully in edit mode is the
			// editor's own value returned.
			if(!this.UltraOptionSet.OptionSetEditor.IsInEditMode || this.UltraOptionSet.OptionSetEditor.IsEnteringEditMode)
			{
				int index = this.UltraOptionSet.ValueList.SelectedIndex;
				// An index of -1 means no item is selected, which is reported as null.
				if( index == -1)
					return null;

				return this.UltraOptionSet.ValueList.ValueListItems[index].DataValue;
			}
			else
				return this.UltraOptionSet.OptionSetEditor.Value;
		}
		#endregion //GetValue

		#region IsEnabled
		/// <summary>
		/// Indicates whether editing is allowed, in other words whether the value of the editor can be changed.<seealso cref="IsDisplayEnabled"/> 
		/// </summary>
		/// <returns>True if the editor is enabled.</returns>
		/// <remarks>
		/// <p class="body">The editor's control is likely to be marked as disabled as well so this method will likely be redundant except in cases
		/// where you do not want to disable the control from view.</p>
		/// </remarks>
		public override bool IsEnabled(object ownerContext) 
		{ 
			return this.UltraOptionSet.Enabled; 
		}
		#endregion //IsEnabled
		#region ResolveAppearance
		/// <summary>
		/// Allows the caller to have the owner resolve the appearance for a given area and for a given <see cref="HotTracking"/> state.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> to be filled in.</param>
		/// <param name="requestedProps">A flag indicating unresolved properties.</param>
		/// <param name="area">Area for which the appearance should be resolved.</param>
		/// <param name="hotTracking">A flag indicating whether or not the editor is being hot tracked.</param>
		/// <param name="customArea">Custom area (specific to the owner) for which the appearance should be resolved.</param>
		public override bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
		{
			// Only the custom area named exactly "ItemAppearance" uses item appearance resolution.
			// Every other area, custom or not, uses the control's appearance.
			if(area == EmbeddableEditorArea.Custom && customArea == "ItemAppearance")
				this.UltraOptionSet.ResolveItemAppearance(ref appearance, ref requestedProps);
			else
			this.UltraOptionSet.ResolveAppearance(ref appearance, ref requestedProps);

			// True is returned whichever branch ran.
			return true;
		}
		#endregion //ResolveAppearance
		#region ShouldDrawFocus
		/// <summary>
		/// Indicates whether or not the focus state should determine a difference in appearance for this Owner's editors
		/// </summary>
		/// <returns><see cref="System.Boolean"/> if the control has focus</returns>
		public override bool ShouldDrawFocus(object ownerContext) 
		{ 
			// This checks Focused on the control itself, so focus held by a child control does not
			// count.
			return this.GetControl(ownerContext).Focused;                                                                      
		}
		#endregion //ShouldDrawFocus
		#region IsNullable
		/// <summary>
		/// Indicates whether the associated editor supports null values
		/// </summary>
		/// <returns><see cref="System.Boolean"/> is the value which indicates whether the associated editor currently supports DBNull values.</returns>
		public override bool IsNullable(object ownerContext) 
		{
			// Null is always accepted, which matches GetValue returning null when nothing is
			// selected.
			return true;
		}
		#endregion //IsNullable

		#region ShowHotkeyPrefix
		/// <summary>
		/// Returns the property if the prefix character should appear underlined.
		/// </summary>
		/// <returns><see cref="System.Boolean"/></returns>
		public override bool ShowHotkeyPrefix(object ownerContext) 
		{ 
			return this.UltraOptionSet.UseMnemonics;
		}
		#endregion //ShowHotkeyPrefix

		#region GetGlyphInfo
		/// <summary>Gets the glyph information to be used for a specific glyph type.</summary>
		/// <param name="glyphType">Glyph type for which to retrieve the settings.</param>
		/// <param name="glyphInfo">GlyphInfoBase object holding the settings.</param>
		/// <returns>Returns true if the owner defines a value for the requested glyph type otherwise false.</returns>
		/// <remarks>
		/// <p class="body">The glyph used for both items and groups when editing in place is the GlyphType.RadioButton glyph type. If this glyph is 
		/// not defined in the owner the <see cref="EmbeddableUIElementBase"/> will use the GlyphType.CheckBoxUnchecked.</p>
		/// </remarks>
		public override bool GetGlyphInfo(GlyphType glyphType, object ownerContext, out GlyphInfoBase glyphInfo)
		{
			switch( glyphType )
			{
				// The radio button glyph comes from the control. False is returned when the
				// control resolves none, and every other glyph type is left to the base class.
				case GlyphType.RadioButton:				
					glyphInfo = this.UltraOptionSet.GlyphInfoResolved;
					return glyphInfo != null;
				default:
					return base.GetGlyphInfo( glyphType, ownerContext, out glyphInfo );
			}
		}
		#endregion //GetGlyphInfo		

        #region ShowKeyboardCues
        public override bool ShowKeyboardCues(object ownerContext)
        {
            // If no control was supplied, the base class decides.
            if (this.UltraOptionSet != null)
                return this.UltraOptionSet.ShouldShowKeyboardCues;

            return base.ShowKeyboardCues(ownerContext);
        }
        #endregion //ShowKeyboardCues


        #region Private Properties

        private UltraOptionSet UltraOptionSet
		{
			get { return this.ultraOptionSet; }
		}

		#endregion //Private Properties

		#region Abstract Class Implementations
		#region GetEditor

		/// <summary> Gets a reference to the editor used by the owner.<seealso cref="EmbeddableEditorBase"/> </summary>
		/// <returns>Returns the EmbeddableEditorBase associated with the OptionSet.</returns>
		public override EmbeddableEditorBase GetEditor(object ownerContext)
		{
            return this.UltraOptionSet.Editor;		
		}

		#endregion //GetEditor

		#region GetImageTransparentColor
		/// <summary>Gets the transparent color to be used to make an image transparent.<seealso cref="Color"/> </summary>
		public override Color GetImageTransparentColor(object ownerContext)
		{		
			return this.UltraOptionSet.ImageTransparentColorResolved;
		}

		#endregion //GetImageTransparentColor

		#region GetEditorElement
		/// <summary>
		/// Returns the <see cref="EmbeddableUIElementBase"/> found within the control's main element.
		/// </summary>
		/// <returns><see cref="EmbeddableUIElementBase"/></returns>
		public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
		{
			// MainUIElement is reached through the IUltraControlElement interface. It can be null
			// before the control has built its element tree.
			UIElement element = ((IUltraControlElement)ultraOptionSet).MainUIElement;

			if (element == null)
				return null;

			// The first embeddable element found beneath the main element is returned, or null if
			// there is none.
			return element.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;			
		}	
		#endregion //GetEditorElement

		#region AccessibilityNotifyClients
		/// <summary>
		/// Notifies clients of an accessible event.
		/// </summary>
		/// <param name="eventId">An <see cref="System.Windows.Forms.AccessibleEvents"/> enum indicating the event that occurred.</param>
		public override void AccessibilityNotifyClients(object ownerContext, System.Windows.Forms.AccessibleEvents eventId)
		{
			this.ultraOptionSet.OnEditorAccessibleEventOccurred(eventId);
		}

		#endregion //AccessibilityNotifyClients		

		#endregion //Abstract Class Implementations
    }
}
