using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinChart.WinChartHelper.Shared
{
	/// <summary>
	/// The licence the chart receives from <see cref="UltraLicenseProvider"/>.
	/// </summary>
	public class UltraLicense : License
	{
		private readonly Type type;
		private readonly LicenseStatus status;

		/// <summary>
		/// A licence of the given status for the given component type.
		/// </summary>
		public UltraLicense(Type type, LicenseStatus status)
		{
			this.type = type;
			this.status = status;
		}

		/// <summary>
		/// The result of the licence check.
		/// </summary>
		public LicenseStatus Status
		{
			get { return this.status; }
		}

		/// <summary>
		/// No key is ever found, so the key is empty.
		/// </summary>
		public override string LicenseKey
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Holds nothing to release.
		/// </summary>
		public override void Dispose()
		{
		}
	}

	/// <summary>
	/// Hands the chart an <see cref="UltraLicense"/>. No registration key exists, so the status
	/// says so and never reads Licensed.
	/// </summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Returns a licence whose status is RegKeyNotFound.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			return new UltraLicense(type, LicenseStatus.RegKeyNotFound);
		}
	}

	/// <summary>
	/// Describes a product a licence may be for.
	/// </summary>
	public abstract class UltraProductInfoBase
	{
	}

	/// <summary>
	/// A product edition: name, registry path, key prefix, id, type and version.
	/// </summary>
	public class UltraProductInfo : UltraProductInfoBase
	{
		private readonly string name;
		private readonly string registryPath;
		private readonly string keyPrefix;
		private readonly Guid id;
		private readonly bool supportsNewerVersions;
		private readonly ProductType productType;
		private readonly int majorVersion;
		private readonly int minorVersion;

		/// <summary>
		/// Describes one product edition.
		/// </summary>
		public UltraProductInfo(string name, string registryPath, string keyPrefix, Guid id, bool supportsNewerVersions, ProductType productType, int majorVersion, int minorVersion)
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

		/// <summary>
		/// The newer editions whose licences also cover this one; none are known.
		/// </summary>
		public UltraProductInfoBase[] AllNewerProducts
		{
			get { return new UltraProductInfoBase[0]; }
		}
	}
}
