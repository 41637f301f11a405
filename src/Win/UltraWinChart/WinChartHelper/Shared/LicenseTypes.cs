namespace Infragistics.Win.UltraWinChart.WinChartHelper.Shared
{
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	/// <summary>
	/// A component that exposes its license.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[ComVisible(true)]
	public interface IUltraLicensedComponent
	{
		/// <summary>
		/// The license of the component.
		/// </summary>
		UltraLicense License { get; }
	}

	/// <summary>
	/// The status of a license.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[ComVisible(true)]
	public enum LicenseStatus
	{
		/// <summary>
		/// Not checked yet.
		/// </summary>
		Unchecked = 0,
		/// <summary>
		/// The license assembly could not be located.
		/// </summary>
		UnableToLocateLicenseAssembly = 1,
		/// <summary>
		/// Insufficient security permissions.
		/// </summary>
		InsufficientSecurityPermissions = 2,
		/// <summary>
		/// The registry key was not found.
		/// </summary>
		RegKeyNotFound = 3,
		/// <summary>
		/// The key is invalid.
		/// </summary>
		CDKeyInvalid = 4,
		/// <summary>
		/// The beta has expired.
		/// </summary>
		BetaExpired = 5,
		/// <summary>
		/// The beta is valid.
		/// </summary>
		BetaValid = 6,
		/// <summary>
		/// The trial has expired.
		/// </summary>
		TrialExpired = 7,
		/// <summary>
		/// The activation grace period has expired.
		/// </summary>
		ActivationGracePeriodExpired = 8,
		/// <summary>
		/// The key is valid.
		/// </summary>
		CDKeyValid = 9,
		/// <summary>
		/// The trial is valid.
		/// </summary>
		TrialValid = 10,
		/// <summary>
		/// The activation grace period is valid.
		/// </summary>
		ActivationGracePeriodValid = 11,
		/// <summary>
		/// Licensed.
		/// </summary>
		Licensed = 12,
	}

	/// <summary>
	/// The kind of product.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[ComVisible(true)]
	public enum ProductType
	{
		/// <summary>
		/// A Windows Forms component.
		/// </summary>
		WinFormsComponent = 0,
		/// <summary>
		/// A Web Forms component.
		/// </summary>
		WebFormsComponent = 1,
	}
}
