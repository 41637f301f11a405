using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Infragistics.Shared
{
    /// <summary>
    /// Represents the possible statuses of an Infragistics license
    /// </summary>
	[ComVisible(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
    public enum LicenseStatus
    {
        /// <summary>
        /// An <see cref="UltraLicense"/> has been constructed but not yet verified.
        /// </summary>
        Unchecked = 0,

        /// <summary>
        /// The system could not locate the Infragistics license validation .Net assemblies
        /// </summary>
        UnableToLocateLicenseAssembly = 1,

        /// <summary>
        /// The system could not read the registry
        /// </summary>
        InsufficientSecurityPermissions = 2,
        /// <summary>
        /// A registry key was not found
        /// </summary>
        RegKeyNotFound = 3,

        /// <summary>
        /// The cd key is invalid
        /// </summary>
        CDKeyInvalid = 4,
        /// <summary>
        /// The beta key has expired
        /// </summary>
        BetaExpired = 5,
        /// <summary>
        /// The beta license has not expired
        /// </summary>
        BetaValid = 6,
        /// <summary>
        /// The trial license has expired
        /// </summary>
        TrialExpired = 7,
        /// <summary>
        /// The grace period has expired
        /// </summary>
        ActivationGracePeriodExpired = 8,
        /// <summary>
        /// The CD key is valid
        /// </summary>
        CDKeyValid = 9,
        /// <summary>
        /// The trial period has not expired
        /// </summary>
        TrialValid = 10,
        /// <summary>
        /// The grace period has not expired
        /// </summary>
        ActivationGracePeriodValid = 11,

        /// <summary>
        /// The license has been registered and is valid
        /// </summary>
        Licensed = 12,
    }
}
