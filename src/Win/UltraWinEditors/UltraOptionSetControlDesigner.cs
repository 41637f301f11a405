/*
 * Supplies design-time support for an UltraOptionSet: a smart-tag action list, a text baseline for
 * aligning the control with others, and a starter item for newly created controls. The designer
 * builds its action list collection on the first read of ActionLists and caches it in a field.
 * GetTextBaseLine picks the first item's font through a fallback chain and measures its height
 * inside the first option button's text area. The nested action list mirrors CheckedIndex,
 * DataSource and DataMember through named-property helpers, and offers an Items editor only while
 * the control has no DataSource.
 */
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.Design;

namespace Infragistics.Win.UltraWinEditors
{
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.InheritanceDemand, Name = "FullTrust")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class UltraOptionSetControlDesigner : UltraControlDesigner
    {
        #region Private Members

        /// <summary>
        /// Null until ActionLists is first read; after that it holds the single collection this
        /// designer hands out.
        /// </summary>
        private DesignerActionListCollection actionLists;

        #endregion //Private Members

        #region Constructor

        public UltraOptionSetControlDesigner()
            : base()
        {
        }

        #endregion //Constructor

        #region ActionLists

        /// <summary>
        /// For internal use only - do not call directly.
        /// </summary>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // Built once per designer, so the action list keeps whatever control was cast at
                // first access.
                if (this.actionLists == null)
                {
                    this.actionLists = new DesignerActionListCollection();
                    // The `as` cast passes null to the action list if Control is not an
                    // UltraOptionSet.
                    this.actionLists.Add(new UltraOptionSetActionList(this.Control as UltraOptionSet));
                }

                return this.actionLists;
            }
        }

        #endregion //ActionLists

        #region Private/Internal Methods

        /// <summary>
        /// Returns a DefaultableInteger structure containing the text baseline.
        /// </summary>
        /// <returns>A DefaultableInteger structure containing the text baseline.
        /// </returns>
        protected override DefaultableInteger GetTextBaseLine()
        {
            UltraOptionSet optionSet = this.Control as UltraOptionSet;

            // With no items there is no text to line up with, so Default means no baseline is
            // reported.
            if (optionSet.Items.Count == 0)
                return DefaultableInteger.Default;

            System.Drawing.Font optionSetFont = null;
            System.Drawing.Font itemAppearanceFont = null;
            System.Drawing.Font itemFont = null;

            optionSetFont = optionSet.Appearance.CreateFont(optionSet.Font);
            
            // CreateFont can return null, and the control's own Font is then used.
            if (null == optionSetFont)
                optionSetFont = optionSet.Font;

            itemAppearanceFont = optionSet.ItemAppearance.CreateFont(optionSet.Font);
            itemFont = optionSet.Items[0].Appearance.CreateFont(optionSet.Font);

            // Fallback order is the first item's appearance, then ItemAppearance, then the option
            // set font. For example, if only ItemAppearance sets a font, itemFont becomes
            // itemAppearanceFont.
            if (null == itemFont)
                if(null == itemAppearanceFont)
                    itemFont = optionSetFont;
                else
                    itemFont = itemAppearanceFont;

            // Takes the first option button element below the control's UI element. If none
            // exists, for example before layout, Default is returned.
            OptionSetOptionButtonUIElement elem = 
                optionSet.UIElement.GetDescendant (typeof(OptionSetOptionButtonUIElement), 0) 
                as OptionSetOptionButtonUIElement;

            if (null == elem)
                return DefaultableInteger.Default;

            TextUIElementBase textElem = elem.GetDescendant (typeof(TextUIElementBase)) as TextUIElementBase;

            if (null == textElem)
                return DefaultableInteger.Default;

            Rectangle textArea = textElem.TextArea;
            // The height of one text line is offset by the text area's top. For example, a top of
            // 4 and a height of 13 give a baseline of 17.
            int nHeight = Utilities.GetTextHeight(optionSet, ContentAlignment.TopLeft, itemFont);
            nHeight = nHeight + textArea.Top;

            // A baseline past the text area's bottom is rejected. With a bottom of 15, the 17
            // above returns Default.
            if (nHeight > textArea.Bottom)
                return DefaultableInteger.Default;

            DefaultableInteger d = new DefaultableInteger(nHeight);

            return d;
        }
        #endregion //Private/Internal Methods

        #region Base class overrides

        #region InitializeNewComponent
        public override void InitializeNewComponent(System.Collections.IDictionary defaultValues)
        {
            base.InitializeNewComponent(defaultValues);

            UltraOptionSet opset = this.Control as UltraOptionSet;

			// Runs after base initialization and adds the localized default item only when the
			// collection is still empty.
			if (opset.Items.Count == 0)
                opset.Items.Add (SR.GetString("LC_Default Item"));
        }
        #endregion //InitializeNewComponent

        #endregion Base class overrides

        #region UltraOptionSetActionList DesignerActionList

        /// <summary>
        /// Smart-tag list bound to one UltraOptionSet. Its properties read and write the product's
        /// properties by name through base-class helpers.
        /// </summary>
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.InheritanceDemand, Name = "FullTrust")]
        public class UltraOptionSetActionList : UltraActionListBase<UltraOptionSet>
        {
            #region Constructors

            public UltraOptionSetActionList(UltraOptionSet product)
                : base(product)
            {
            }
            #endregion //Constructors

            #region CreateActionItems


            protected override void CreateActionItems(DesignerActionItemCollection actionItems)
            {
                this.AddActionPropertyItem(actionItems,
                    "CheckedIndex", SR.GetString("UltraOptionSetActionList_P_CheckedIndex_DisplayName"), "CheckedIndex");

                // Only add the method if there is no DataSource.
                if (this.Product.DataSource == null)
                {
                    // EditItems is left out while a DataSource is set. The list is rebuilt each
                    // time CreateActionItems runs.
                    this.AddActionMethodItem(actionItems, this,
                        "EditItems", SR.GetString("UltraOptionSetActionList_M_EditItems_DisplayName"),
                        this.GetCategory("Items"), SR.GetString("UltraOptionSetActionList_M_EditItems_Description"));
                }

                this.AddActionPropertyItem(actionItems,
                    "DataSource", SR.GetString("UltraOptionSetActionList_P_DataSource_DisplayName"), "DataSource");

                this.AddActionPropertyItem(actionItems,
                    "DataMember", SR.GetString("UltraOptionSetActionList_P_DataMember_DisplayName"), "DataMember");
            }
            #endregion // CreateActionItems

            #region CheckedIndex

            public int CheckedIndex
            {
                // Reads the value-type property by name, so the string must match the product's
                // property name.
                get { return this.GetValueTypeValue<int>("CheckedIndex"); }
                set { this.SetValue("CheckedIndex", value); }
            }
            #endregion // CheckedIndex

            #region DataSource

            [AttributeProvider(typeof(IListSource))]
            public object DataSource
            {
                get { return this.GetReferenceTypeValue<object>("DataSource"); }
                // DataSource alone passes the extra true flag. Its value decides whether EditItems
                // is offered.
                set { this.SetValue("DataSource", value, true); }
            }
            #endregion // DataSource

            #region DataMember

            /// <summary>
            /// The editor type is named by string and resolved from System.Design when the property
            /// is edited.
            /// </summary>
            [Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Design", typeof(UITypeEditor))]
            public string DataMember
            {
                get { return this.GetReferenceTypeValue<string>("DataMember"); }
                set { this.SetValue("DataMember", value); }
            }
            #endregion // DataMember

            #region EditItems

            public void EditItems()
            {
                // Opens the Items editor, then refreshes the panel so the smart tag shows the
                // edited state.
                this.ShowUITypeEditor("Items");
                this.RefreshSmartTagPanel();
            }
            #endregion // EditItems
        }
        #endregion //UltraOptionSetActionList DesignerActionList
    }
}
