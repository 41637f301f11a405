/*
 * Checks two Infragistics.Shared behaviours: a class marked with UltraLicenseProvider gets an
 * UltraLicense whose status is not Licensed, and a LocalizedPropertyPageAttribute whose resource
 * key is missing yields an empty tab caption.
 */
using System.ComponentModel;
using Infragistics.Shared;
using Xunit;

namespace Tests.Shared
{
	public class SharedTests
	{
		[LicenseProvider(typeof(UltraLicenseProvider))]
		private class LicensedThing
		{
		}

		[Fact]
		public void TheLicenceHandedOutNeverSaysLicensed()
		{
			UltraLicense license = LicenseManager.Validate(typeof(LicensedThing), new LicensedThing()) as UltraLicense;
			Assert.NotNull(license);
			Assert.NotEqual(LicenseStatus.Licensed, license.Status);
		}

		[Fact]
		public void APropertyPageCaptionMissingFromTheResourcesIsEmpty()
		{
			Assert.Equal(string.Empty, new LocalizedPropertyPageAttribute("LP_NoSuchCaption", typeof(object)).TabCaption);
		}
	}
}
