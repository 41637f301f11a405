/*
 * Connects the Misc controls to the application styling system. MiscControlRole is the role
 * attached to each control: it fetches its role names on the first request and reuses them, and on
 * a style change it passes the notification to the control's own OnAppStyleChanged for the four
 * control kinds it checks. MiscAssemblyStyleInfo describes the assembly to the styling system. It
 * gathers role definitions from StyleUtils plus the desktop alert and navigation bar roles, and it
 * builds one component definition per single-bit ComponentType value from 1 to 2048, plus one each
 * for those two components.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Win.AppStyling;
using System.Runtime.InteropServices;
using Infragistics.Win;
using Infragistics.Win.AppStyling.Definitions;
using System.Drawing.Imaging;
using System.Collections;

namespace Infragistics.Win.Misc
{
    #region MiscControlRole Class

    [ComVisibleAttribute(true)]
    public class MiscControlRole : UltraControlRole
    {
        /// <summary>
        /// The base receives the component name that StyleUtils looks up for componentType. The
        /// type itself is kept so ComponentType can report it later.
        /// </summary>
        internal MiscControlRole(UltraControlBase ultraCtrl, StyleUtils.ComponentType componentType)
            : base(ultraCtrl, StyleUtils.GetComponentName(componentType))
        {
            this.componentType = componentType;
            this.PropertiesCacheCount = 21;
        }

        StyleUtils.ComponentType componentType;
        internal StyleUtils.ComponentType ComponentType
        {
            get { return componentType; }
        }

        string[] cachedRoleNames;
        /// <summary>
        /// StyleUtils is called only on the first request, and the same array is returned after
        /// that. The call takes no component type, so the names do not vary with componentType.
        /// </summary>
        protected override string[] GetRoleNames()
        {
            if (cachedRoleNames == null)
                cachedRoleNames = StyleUtils.GetSortedRoleNamesForCaching();

            return cachedRoleNames;
        }

        /// <summary>
        /// Base handling runs first. The type checks then run in order and stop at the first match,
        /// so a control that fits more than one test is handled only by the earliest. A component
        /// that is not an UltraControlBase, or that matches none of the four types, gets only the
        /// base handling.
        /// </summary>
        protected override void OnStyleChanged()
        {
            base.OnStyleChanged();

            UltraControlBase control = this.Component as UltraControlBase;
            if (control == null)
                return;

            if (control is UltraGroupBox)
            {
                ((UltraGroupBox)control).OnAppStyleChanged();
                return;
            }

            if (control is ControlBase)
            {
                ((ControlBase)control).OnAppStyleChanged();
                return;
            }

            if (control is FormattedLinkLabel.UltraFormattedLinkLabel)
            {
                ((FormattedLinkLabel.UltraFormattedLinkLabel)control).OnAppStyleChanged();
                return;
            }

            if (control is Printing.UltraPrintPreviewControlBase)
            {
                ((Printing.UltraPrintPreviewControlBase)control).OnAppStyleChanged();
                return;
            }
        }
    }
    #endregion //MiscControlRole Class

    #region AssemblyStyleInfo Class
    [ComVisibleAttribute(true)]
    public class MiscAssemblyStyleInfo : Infragistics.Win.AppStyling.Definitions.AssemblyStyleInfo
    {
        /// <summary>
        /// Concatenates three role sets in a fixed order: the StyleUtils roles for
        /// ComponentType.All, then the desktop alert roles, then the navigation bar roles.
        /// Duplicates across the sets are kept.
        /// </summary>
        public override Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[] GetRoles()
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            UIRoleDefinition[] miscRoles = StyleUtils.GetRoleDefinitions(StyleUtils.ComponentType.All);
            UIRoleDefinition[] desktopAlertRoles = Infragistics.Win.Misc.UltraWinDesktopAlert.UltraDesktopAlertRole.Roles.UIRoleDefinitions;
            list.AddRange(miscRoles);
            list.AddRange(desktopAlertRoles);

            UIRoleDefinition[] navigationBarRoles = Infragistics.Win.Misc.UltraWinNavigationBar.UltraNavigationBarRole.Roles.UIRoleDefinitions;
            list.AddRange(navigationBarRoles);
            // ToArray with a Type argument builds a UIRoleDefinition[] array, so the as cast
            // yields that array rather than null.
            return list.ToArray(typeof(UIRoleDefinition)) as UIRoleDefinition[];
        }

        /// <summary>
        /// Builds one component definition entirely from StyleUtils lookups. EditorType is assigned
        /// only when StyleUtils returns a type, so a null result leaves whatever value the
        /// constructor set.
        /// </summary>
        private ComponentRoleDefinition CreateComponentRoleDef(StyleUtils.ComponentType componentType)
        {
            Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition def = new ComponentRoleDefinition(StyleUtils.GetComponentName(componentType), StyleUtils.GetComponentType(componentType));
            Type edType = StyleUtils.GetComponentEditorType(componentType);
            if (edType != null)
                def.EditorType = edType;

            def.RelatedRoles = StyleUtils.GetRoleNames(componentType);
            def.CustomProperties = StyleUtils.GetCustomProperties(componentType);
            def.UsesScrollbars = StyleUtils.UseScrollbars(componentType);
            def.UsesToolTips = StyleUtils.UseToolTips(componentType);
            def.SupportedProperties = StyleUtils.GetSupportedProperties(componentType);
            return def;
        }
        public override Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition[] GetComponents()
        {
            ArrayList list = new ArrayList();

            // i doubles each pass through 1, 2, 4 and so on up to 2048, which is twelve
            // iterations. Enum values that are not one of these powers of two are never visited.
            for (int i = 1; i <= 2048; i = i << 1)
                list.Add(this.CreateComponentRoleDef((StyleUtils.ComponentType)i));

            // The two extra component definitions follow the twelve built above, so the returned
            // array has fourteen entries.
            list.Add(Infragistics.Win.Misc.UltraWinDesktopAlert.UltraDesktopAlertRole.GetComponentRoleDefinition());
            list.Add(Infragistics.Win.Misc.UltraWinNavigationBar.UltraNavigationBarRole.GetComponentRoleDefinition());
            return (ComponentRoleDefinition[])list.ToArray(typeof(ComponentRoleDefinition));
        }
    }
    #endregion //AssemblyStyleInfo Class
}
