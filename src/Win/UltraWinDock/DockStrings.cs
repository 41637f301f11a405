// The string lookups of this part: they read the part's resources (AssemblyRef.BaseResourceName,
// which hold only the pane menu's and caption buttons' tooltip texts and the navigator's default
// pane list captions) by key, customized texts first. A key with no string gives an empty
// string, as the other resource lookups of the tree (Shared's ResourceLoader, ExportStrings) do.
namespace Infragistics.Shared
{
	using System;
	using System.ComponentModel;
	using System.Resources;

	/// <summary>Looks up the strings of this part by key.</summary>
	internal static class SR
	{
		private static readonly ResourceManager resources = new ResourceManager(AssemblyRef.BaseResourceName, typeof(SR).Assembly);

		public static string GetString(string name)
		{
			return GetString(name, null);
		}

		public static string GetString(string name, params object[] args)
		{
			string value = DockResourceCustomizer.Customizer.GetCustomizedString(name);
			if (value == null)
				value = GetUncustomizedString(name);
			if (args != null && args.Length > 0)
				value = string.Format(value, args);
			return value;
		}

		internal static string GetUncustomizedString(string name)
		{
			try { return resources.GetString(name) ?? string.Empty; }
			catch (MissingManifestResourceException) { return string.Empty; }
		}

		public static object GetObject(string name)
		{
			try { return resources.GetObject(name); }
			catch (MissingManifestResourceException) { return null; }
		}
	}

	/// <summary>A category looked up by key in this part's strings.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute(string category) : base(category) { }

		protected override string GetLocalizedString(string value)
		{
			return SR.GetUncustomizedString(value);
		}
	}

	/// <summary>A description looked up by key in this part's strings.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private bool loaded;

		public LocalizedDescriptionAttribute(string description) : base(description) { }

		public override string Description
		{
			get
			{
				if (!this.loaded)
				{
					this.loaded = true;
					base.DescriptionValue = SR.GetUncustomizedString(base.Description);
				}
				return base.Description;
			}
		}
	}

	/// <summary>The description attribute under its other name in this part.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class ResDescriptionAttribute : LocalizedDescriptionAttribute
	{
		public ResDescriptionAttribute(string description) : base(description) { }
	}

	/// <summary>A property page whose tab caption is looked up by key (the short-named attribute on UltraDockManager).</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	internal sealed class dtAttribute : UltraPropertyPageAttribute
	{
		public dtAttribute(string tabCaption, Type ultraPropControlType) : base(tabCaption, ultraPropControlType) { }

		public override string TabCaption { get { return SR.GetUncustomizedString(base.TabCaption); } }
	}

	/// <summary>A text looked up by key for the class it marks (the short-named attribute on UltraDockManager).</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
	internal sealed class duAttribute : Attribute
	{
		private readonly string key;

		public duAttribute(string key) { this.key = key; }

		public string Key { get { return this.key; } }

		public string Text { get { return SR.GetUncustomizedString(this.key); } }
	}
}

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>The same lookup for the code of this part that names SR without a namespace
	/// (inside this namespace the framework's own, inaccessible SR would be found first).</summary>
	internal static class SR
	{
		public static string GetString(string name) { return Infragistics.Shared.SR.GetString(name); }
		public static string GetString(string name, params object[] args) { return Infragistics.Shared.SR.GetString(name, args); }
		public static object GetObject(string name) { return Infragistics.Shared.SR.GetObject(name); }
	}
}
