// Stand-in for this part's string lookups: SR looks a string up by key in the part's string resources
// (Infragistics.Win.strings, which the tree lacks, so no text is shipped); the localized category, description
// and display-name attributes read their text through it and keep the key when no string is found; plus the
// toolbox-name and component-name attributes of this part.
using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>String lookup by key in this part's string resources (Infragistics.Win.strings); a key with no
	/// string gives null, as the other resource lookups of the tree do.</summary>
	internal static class SR
	{
		private static readonly System.Resources.ResourceManager resources = new System.Resources.ResourceManager("Infragistics.Win.strings", typeof(SR).Assembly);

		public static string GetString(string name) { return GetString(name, null); }
		public static string GetString(string name, params object[] args)
		{
			string value;
			try { value = resources.GetString(name); }
			catch (System.Resources.MissingManifestResourceException) { value = null; }
			if (value != null && args != null && args.Length > 0) value = string.Format(value, args);
			return value;
		}
		public static object GetObject(string name)
		{
			try { return resources.GetObject(name); }
			catch (System.Resources.MissingManifestResourceException) { return null; }
		}
	}
}

namespace Infragistics.Win
{
	/// <summary>The same lookup for code of this part that names SR without a namespace.</summary>
	internal static class SR
	{
		public static string GetString(string name) { return Infragistics.Shared.SR.GetString(name); }
		public static string GetString(string name, params object[] args) { return Infragistics.Shared.SR.GetString(name, args); }
		public static object GetObject(string name) { return Infragistics.Shared.SR.GetObject(name); }
	}
}

namespace Infragistics.Shared
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute(string category) : base(category) { }
		protected override string GetLocalizedString(string value) { return SR.GetString(value) ?? value; }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private bool loaded;
		public LocalizedDescriptionAttribute(string description) : base(description) { }
		public override string Description
		{
			get { if (!loaded) { loaded = true; string s = SR.GetString(base.Description); if (s != null) this.DescriptionValue = s; } return base.Description; }
		}
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class LocalizedDisplayNameAttribute : DisplayNameAttribute
	{
		private bool loaded;
		public LocalizedDisplayNameAttribute(string displayName) : base(displayName) { }
		public override string DisplayName
		{
			get { if (!loaded) { loaded = true; string s = SR.GetString(base.DisplayName); if (s != null) this.DisplayNameValue = s; } return base.DisplayName; }
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class ToolboxItemNameAttribute : Attribute { public ToolboxItemNameAttribute(string name) { Name = name; } public string Name { get; private set; } }

	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class LocalizedToolboxItemAttribute : Attribute { public LocalizedToolboxItemAttribute(string name) { Name = name; } public string Name { get; private set; } }

	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class ComponentNameAttribute : Attribute { public ComponentNameAttribute(string name) { Name = name; } public string Name { get; private set; } }
}
