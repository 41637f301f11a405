/*
 * Declares a class-level attribute that hands out a fixed table of product entries. The static
 * constructor builds that table once from a hard-coded version string, and GetLicensedWithProducts
 * returns the same shared array to every caller. The instance constructor only passes the
 * component name on to the base attribute.
 */
using System;
using System.Runtime.InteropServices;

namespace Infragistics.Shared
{
    #region LicensingInform_Code

    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class LicensedProductsAttribute : UltraLicenseBaseAttribute
    {
        /// <summary>
        /// Returns the shared static array itself rather than a copy, so any write into it by a
        /// caller is seen by every later caller.
        /// </summary>
        public override UltraProductInfoBase[] GetLicensedWithProducts()
        {
            return products;
        }

        static LicensedProductsAttribute()
        {
            // Only the major and minor parts are used below; for this string, major is 9 and minor
            // is 2.
            Version version = new Version("9.2.20092.1003");
            byte major = (byte)version.Major;
            byte minor = (byte)version.Minor;
            // With major 9 and minor 2 this gives (9 * 2 + 2) - 19 + 9 = 10, formatted as "10";
            // num2 is then 7, formatted as "07". The "00" format pads a single-digit result to two
            // characters, but a result of 100 or more would give three.
            int num = ((major * 2) + minor) - 19 + 9;
            string str = num.ToString("00");
            int num2 = num - 3;
            string str2 = num2.ToString("00");
            // There are twelve entries, four per product name. Each name is listed under two
            // paths, and under each path one code ends in str2 and one in str. All entries carry
            // the same major and minor values and the same product type.
            products = new UltraProductInfoBase[]
            {
                new UltraProductInfo("NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR2x", "53" + str2, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, ProductType.WinFormsComponent, major, minor),
                new UltraProductInfo("NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR3x", "53" + str2, new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, ProductType.WinFormsComponent, major, minor),
                new UltraProductInfo("NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR2x", "92" + str, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, ProductType.WinFormsComponent, major, minor),
                new UltraProductInfo("NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR3x", "92" + str, new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, ProductType.WinFormsComponent, major, minor),
                new UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR2x", "54" + str2, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, ProductType.WinFormsComponent, major, minor),
                new UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR3x", "54" + str2, new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, ProductType.WinFormsComponent, major, minor),
                new UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR2x", "93" + str, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, ProductType.WinFormsComponent, major, minor),
                new UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR3x", "93" + str, new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, ProductType.WinFormsComponent, major, minor),
                new UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x", "57" + str2, new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, ProductType.WinFormsComponent, major, minor),
                new UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x", "57" + str2, new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, ProductType.WinFormsComponent, major, minor),
                new UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x", "95" + str, new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, ProductType.WinFormsComponent, major, minor),
                new UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x", "95" + str, new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, ProductType.WinFormsComponent, major, minor)
            };
        }

        internal LicensedProductsAttribute(string componentName) : base(componentName)
        {
        }

        /// <summary>
        /// Filled exactly once by the static constructor, which runs before any member of the class
        /// is first used.
        /// </summary>
        private static readonly UltraProductInfoBase[] products;
    }

    #endregion  // LicensingInform_Code
}
