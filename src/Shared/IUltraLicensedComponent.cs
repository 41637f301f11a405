using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Infragistics.Shared
{
	/// <summary>
	/// A component that contains an <see cref="UltraLicense"/>
	/// </summary>
	[ComVisible(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface IUltraLicensedComponent
	{
        /// <summary>An <see cref="UltraLicense"/> associated with this component.</summary>
	    UltraLicense License { get; }
	}
}
