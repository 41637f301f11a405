/*
 * Class-level licensing attribute that reports which product bundles this component is licensed
 * under. A static constructor builds the product list once, deriving two-digit code suffixes from
 * a fixed version string. Every instance returns that same shared array from
 * GetLicensedWithProducts, and the component name is only passed on to the base attribute.
 */
using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// Licensing attribute listing the products this component is licensed with.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
    internal sealed class ProductLicenseAttribute : UltraLicenseBaseAttribute
    {
        /// <summary>
        /// Shared by all instances; it is filled once by the static constructor before the type is
        /// first used and is never reassigned afterwards.
        /// </summary>
        static readonly UltraProductInfoBase[] products;

        static ProductLicenseAttribute()
        {
            // Major and minor come from this fixed string, not from the running assembly, so both
            // suffixes stay constant.
            Version version = new Version("9.2.20092.1003");
            byte major = (byte)version.Major;
            byte minor = (byte)version.Minor;
            // With major 9 and minor 2: num = 18 + 2 - 19 + 9 = 10, formatted as "10"; num2 = 10 -
            // 3 = 7, formatted as "07" because the "00" format pads to two digits.
            int num = major * 2 + minor - 19 + 9;
            String str = num.ToString("00");
            int num2 = num - 3;
            String str2 = num2.ToString("00");
            // Twelve entries: for each of three product names there is a CLR2x and a CLR3x path
            // paired with a code made of one two-digit prefix plus str2, then the same two paths
            // paired with a different prefix plus str; all entries carry the same major and minor.
            products = new UltraProductInfoBase[] {
                new UltraProductInfo("NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR2x", "53" + str2, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, ProductType.WinFormsComponent,  major, minor),
                new UltraProductInfo("NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR3x", "53" + str2, new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, ProductType.WinFormsComponent,  major, minor),
                new UltraProductInfo("NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR2x", "92" + str, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, ProductType.WinFormsComponent,  major, minor),
                new UltraProductInfo("NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR3x", "92" + str, new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, ProductType.WinFormsComponent,  major, minor),
                new UltraProductInfo("NetAdvantage Select",   @"Infragistics\NetAdvantage\Net\Full\CLR2x", "54" + str2, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, ProductType.WinFormsComponent,  major, minor),
                new UltraProductInfo("NetAdvantage Select",   @"Infragistics\NetAdvantage\Net\Full\CLR3x", "54" + str2, new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, ProductType.WinFormsComponent,  major, minor),
                new UltraProductInfo("NetAdvantage Select",   @"Infragistics\NetAdvantage\Net\Full\CLR2x", "93" + str, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, ProductType.WinFormsComponent,  major, minor),
                new UltraProductInfo("NetAdvantage Select",   @"Infragistics\NetAdvantage\Net\Full\CLR3x", "93" + str, new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, ProductType.WinFormsComponent,  major, minor),
                new UltraProductInfo("NetAdvantage Win Client",   @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x", "57" + str2, new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, ProductType.WinFormsComponent,  major, minor),
                new UltraProductInfo("NetAdvantage Win Client",   @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x", "57" + str2, new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, ProductType.WinFormsComponent,  major, minor),
                new UltraProductInfo("NetAdvantage Win Client",   @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x", "95" + str, new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, ProductType.WinFormsComponent,  major, minor),
                new UltraProductInfo("NetAdvantage Win Client",   @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x", "95" + str, new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, ProductType.WinFormsComponent,  major, minor)
            };
        }

        internal ProductLicenseAttribute( String componentName ) : base( componentName )
        {
        }

        /// <summary>
        /// Returns the shared static array itself rather than a copy, so every caller sees the same
        /// twelve entries.
        /// </summary>
        public override UltraProductInfoBase[] GetLicensedWithProducts()
        {
            return products;
        }
    }
}
