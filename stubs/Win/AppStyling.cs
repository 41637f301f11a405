// Stand-in for the application-styling layer (Infragistics.Win.AppStyling) of the absent control framework.
// No style library is loaded here, so every role resolves nothing and the controls keep their own appearances.
using System;
using System.ComponentModel;

namespace Infragistics.Win.AppStyling
{
	/// <summary>A named styling role of a UI element; with no style library it adds nothing to an appearance.</summary>
	public class UIRole
	{
		public UIRole(string name) { this.Name = name; }
		public string Name { get; private set; }
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) { }
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state) { }
		public UIElementButtonStyle ButtonStyle { get { return UIElementButtonStyle.Default; } }
		public UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.Default; } }
	}

	[Flags]
	public enum RoleState { Normal = 0, HotTracked = 1, Pressed = 2, Disabled = 4, Focused = 8, Active = 16, Selected = 32 }

	public enum ResolutionOrder { Default = 0, ApplicationOnly, ControlOnly, ApplicationThenControl, ControlThenApplication }

	/// <summary>The styling role of a component; it names the component and finds its UI roles (none here).</summary>
	public class ComponentRole
	{
		public ComponentRole(object component, string componentName) { this.Component = component; this.ComponentName = componentName; }
		public object Component { get; private set; }
		public string ComponentName { get; private set; }
		public int PropertiesCacheCount { get; set; }
		public UIRole GetRole(string roleName) { return null; }
		protected virtual string[] GetRoleNames() { return new string[0]; }
		protected virtual void OnStyleChanged() { }
		public event EventHandler StyleChanged;
		public void Dispose() { }
		public ResolutionOrder ResolutionOrder { get { return ResolutionOrder.Default; } }
		/// <summary>The resolution order of a role; without a role only the control's own values count.</summary>
		public static ResolutionOrderInfo GetResolutionOrderInfo(ComponentRole role) { ResolutionOrderInfo i = new ResolutionOrderInfo(); i.UseControlInfo = true; return i; }
		/// <summary>A component role used where a UI role is expected resolves nothing, as no style library is loaded.</summary>
		public static implicit operator UIRole(ComponentRole role) { return null; }
	}

	/// <summary>The role of an UltraControlBase.</summary>
	public class UltraControlRole : ComponentRole
	{
		public UltraControlRole(UltraControlBase control, string componentName) : base(control, componentName) { }
		public UltraControlRole(object component, string componentName) : base(component, componentName) { }
	}

	/// <summary>Resolves appearances through roles; nothing to resolve here.</summary>
	public abstract class RoleResolverBase
	{
	}
}

namespace Infragistics.Win.AppStyling.Definitions
{
	public class UIRoleDefinition
	{
		public UIRoleDefinition(string name) { this.Name = name; }
		public UIRoleDefinition(string name, string parentName) { this.Name = name; this.ParentName = parentName; }
		public string Name { get; private set; }
		public string ParentName { get; private set; }
	}

	public class ComponentRoleDefinition
	{
		public ComponentRoleDefinition(string name, Type componentType) { this.Name = name; this.ComponentType = componentType; }
		public string Name { get; private set; }
		public Type ComponentType { get; private set; }
		public Type EditorType { get; set; }
		public string[] RelatedRoles { get; set; }
		public object[] CustomProperties { get; set; }
		public bool UsesScrollbars { get; set; }
		public bool UsesToolTips { get; set; }
		public object SupportedProperties { get; set; }
	}

	public abstract class AssemblyStyleInfo
	{
		public abstract UIRoleDefinition[] GetRoles();
		public abstract ComponentRoleDefinition[] GetComponents();
	}
}
