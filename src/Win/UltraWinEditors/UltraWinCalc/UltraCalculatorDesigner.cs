namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System.Security.Permissions;
    using Infragistics.Win.Design;

    /// <summary>
    /// Designer for the <see cref="UltraCalculator"/> control.
    /// </summary>
    [PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
    [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
    [System.Runtime.InteropServices.ComVisible(true)]    
    public class UltraCalculatorDesigner : UltraControlDesigner
    {
        #region Private Members

        // Actionlist designer collection
        private DesignerActionListCollection actionLists;

        #endregion Private Members

        /// <summary>
        /// Gets the design-time action list collection.
        /// </summary>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // Built once on first request and cached, so every later call returns the same
                // collection.
                if ( null == this.actionLists )
                {
                    this.actionLists = new DesignerActionListCollection();
                    // If the control is not an UltraCalculator, the cast yields null and the
                    // action list gets null as its product.
                    this.actionLists.Add( new UltraCalculatorActionList( this.Control as UltraCalculator ) );
                }

                return  this.actionLists;
            }
        }

        #region GetTextBaseLine

		// Returns the text baseline so the designer can align the control's text with
		// other controls' text.
		protected override DefaultableInteger GetTextBaseLine()
		{
			UltraCalculator ultraCalculator = this.Control as UltraCalculator;

			Font appFont = ultraCalculator.Appearance.CreateFont( ultraCalculator.Font );

			if ( null == appFont )
				appFont = ultraCalculator.Font;

			// A font from the edit appearance takes precedence over the one from the general
			// appearance.
			Font editFont = ultraCalculator.EditAppearance.CreateFont( ultraCalculator.Font );

			if ( null != editFont )
				appFont = editFont;

			// Without a text element there is no text area to measure, so the default value is
			// returned.
			CalculatorTextUIElement textElement = ultraCalculator.UIElement.GetDescendant( typeof( CalculatorTextUIElement ) ) as CalculatorTextUIElement;

			if ( null == textElement )
				return DefaultableInteger.Default;

			Rectangle textRectBorders = textElement.TextArea;
			int textHeight = Utilities.GetTextHeight( this.Control, System.Drawing.ContentAlignment.TopLeft, appFont );

			// The measured height is relative to the text area, so the area's top offset is added.
			// For example, a top of 3 and a text height of 13 give a baseline of 16.
			textHeight += textRectBorders.Top;

			// If the text height is more than the height of the text bounds, keep the
			// baseline inside the bounds.
			if ( textHeight > textRectBorders.Bottom )
				textHeight = textRectBorders.Bottom - 1;

			// Wrap the return of baseline in a defaultable integer type because
			// if the lines resolve to the same point it won't be serialized out
			DefaultableInteger baseLine = new DefaultableInteger( textHeight );
			return baseLine;
		}
        #endregion //GetTextBaseLine

        /// <summary>
        /// Represents an action list for the <see cref="UltraCalculatorDesigner"/>.
        /// </summary>
        [PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public class UltraCalculatorActionList : Infragistics.Win.Design.UltraActionListBase<UltraCalculator>
        {
            #region Constructor

            /// <summary>
            /// Constructor for the UltraCalculatorActionList.
            /// </summary>
            /// <param name="product"></param>
            public UltraCalculatorActionList( UltraCalculator product )
                : base( product )
            {
            }

            #endregion Constructor

            /// <summary>
            /// Adds items to DesignerActionItemCollection that will be used to build SmartTags for Calculator
            /// </summary>
            /// <param name="actionItems"></param>
            protected override void CreateActionItems( DesignerActionItemCollection actionItems )
			{
				// The first string names a property of this action list, so it must match one of
				// the properties below.
				this.AddActionPropertyItem(actionItems,"ShowCustomButtons", Infragistics.Shared.SR.GetString("UltraCalculatorActionList_P_ShowCustomButtons_DisplayName"), "ShowCustomButtons");
                this.AddActionPropertyItem(actionItems, "ShowMemoryButtons", Infragistics.Shared.SR.GetString("UltraCalculatorActionList_P_ShowMemoryButtons_DisplayName"), "ShowMemoryButtons");
                this.AddActionPropertyItem(actionItems, "SupportThemes", Infragistics.Shared.SR.GetString("UltraCalculatorActionList_P_SupportThemes_DisplayName"), "SupportThemes");
            }

            /// <summary>
            /// Gets or sets whether the calculator's custom buttons are shown.
            /// </summary>
            public bool ShowCustomButtons
			{
				get
                {
					// The property is read by name, so this string must stay in step with the
					// property name.
					return this.GetValueTypeValue<bool>("ShowCustomButtons");
				}
				set
                {
					this.SetValue("ShowCustomButtons", value);
				}
			}

			/// <summary>
			/// Gets or sets whether the calculator's memory buttons are shown.
			/// </summary>
			public bool ShowMemoryButtons
			{
				get
                {
					return this.GetValueTypeValue<bool>("ShowMemoryButtons");
				}
				set
                {
					this.SetValue("ShowMemoryButtons", value);
				}
			}

			/// <summary>
			/// Gets or sets whether the calculator supports themes.
			/// </summary>
			public bool SupportThemes
			{
				get
                {
					return this.GetValueTypeValue<bool>("SupportThemes");
				}
				set
                {
					this.SetValue("SupportThemes", value);
				}
			}
        }
    }
}
