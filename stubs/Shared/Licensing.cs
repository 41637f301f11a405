// Stand-in for the licence check of the absent control framework's shared library.
// No key exists and none is made: the provider hands out a licence whose status never says Licensed,
// and the components run as their code is written.
using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>The licence a component receives from <see cref="UltraLicenseProvider"/>.</summary>
	public class UltraLicense : License
	{
		private readonly Type type;
		private readonly LicenseStatus status;

		public UltraLicense(Type type, LicenseStatus status)
		{
			this.type = type;
			this.status = status;
		}

		/// <summary>The result of the check; never <see cref="LicenseStatus.Licensed"/> here.</summary>
		public LicenseStatus Status { get { return this.status; } }

		public override string LicenseKey { get { return string.Empty; } }

		public override void Dispose()
		{
		}
	}

	/// <summary>Hands each licensed component an <see cref="UltraLicense"/>; no registration key is found, so its status says so.</summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			return new UltraLicense(type, LicenseStatus.RegKeyNotFound);
		}
	}

	/// <summary>Base of the attributes that list the products whose licences cover a component.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public abstract class UltraLicenseBaseAttribute : Attribute
	{
		private readonly string componentName;

		protected UltraLicenseBaseAttribute(string componentName)
		{
			this.componentName = componentName;
		}

		/// <summary>The component part of the product name.</summary>
		public string ComponentName { get { return this.componentName; } }

		/// <summary>The products whose licences cover the component.</summary>
		public abstract UltraProductInfoBase[] GetLicensedWithProducts();
	}

	/// <summary>Describes a product a licence may be for.</summary>
	public abstract class UltraProductInfoBase
	{
	}

	/// <summary>A product edition: name, registry path, key prefix, id, type and version.</summary>
	public class UltraProductInfo : UltraProductInfoBase
	{
		private readonly string name;
		private readonly string registryPath;
		private readonly string keyPrefix;
		private readonly Guid id;
		private readonly bool supportsNewerVersions;
		private readonly ProductType productType;
		private readonly byte majorVersion;
		private readonly byte minorVersion;

		public UltraProductInfo(string name, string registryPath, string keyPrefix, Guid id, bool supportsNewerVersions, ProductType productType, byte majorVersion, byte minorVersion)
		{
			this.name = name;
			this.registryPath = registryPath;
			this.keyPrefix = keyPrefix;
			this.id = id;
			this.supportsNewerVersions = supportsNewerVersions;
			this.productType = productType;
			this.majorVersion = majorVersion;
			this.minorVersion = minorVersion;
		}

		public string Name { get { return this.name; } }
	}
}
