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
		private readonly LicenseStatus status;

		public UltraLicense(Type type, LicenseStatus status)
		{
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
		protected UltraLicenseBaseAttribute(string componentName)
		{
		}

		/// <summary>The products whose licences cover the component.</summary>
		public abstract UltraProductInfoBase[] GetLicensedWithProducts();
	}

	/// <summary>Describes a product a licence may be for.</summary>
	public abstract class UltraProductInfoBase
	{
	}

	/// <summary>A product edition (name, registry path, key prefix, id, type and version); no key is checked here, so none of it is kept.</summary>
	public class UltraProductInfo : UltraProductInfoBase
	{
		public UltraProductInfo(string name, string registryPath, string keyPrefix, Guid id, bool supportsNewerVersions, ProductType productType, byte majorVersion, byte minorVersion)
		{
		}
	}
}
