/*
 * Supplies the fixed list of product entries that can license a component, for use through the
 * base attribute. The static constructor builds that list once, before the type is first used,
 * from the major and minor parts of AssemblyVersion.Version. LicensedWithProducts hands the list
 * to the base class, whose AllProducts adds every entry and also the AllNewerProducts of each
 * UltraProductInfo entry.
 */
using System;
using System.ComponentModel;
using Infragistics.Win.UltraWinChart.WinChartHelper.Shared;

namespace Infragistics.Win.UltraWinChart.WinChartHelper
{
	/// <summary>
	/// UltraLicenseAttribute is an internal only class that creates an Attribute which describes what licenses
	/// would license the current component.
	/// </summary>
	[AttributeUsageAttribute( AttributeTargets.Class )]
	internal sealed class UltraLicenseAttribute : UltraLicenseBaseAttribute
	{
		/// <summary>
		/// Built once by the static constructor and shared by every instance, whatever component
		/// name each is given.
		/// </summary>
		private static readonly UltraProductInfoBase[] products;

		static UltraLicenseAttribute( )
		{
            #region Determine version numbers

            // Parsed from the constant, so a Version string that System.Version can't parse would
            // make the static constructor, and with it every use of this type, fail.
            Version version = new Version(AssemblyVersion.Version);

            // With "9.2.20092.1003", major is 9 and minor 2, so the sum below is 18 + 2 - 19 + 9 =
            // 10, and ToString("00") gives "10".
            byte major = (byte)version.Major;
            byte minor = (byte)version.Minor;

            //Into a number, then string.
            string twoDigitYearPiece = (major * 2 + minor - 19 + 9).ToString("00");
            // The same sum less 3; for 9.2 that is 7, which the "00" format pads to "07".
            string twoDigitYearPieceLessBuild = ((major * 2 + minor - 19 + 9) - 3).ToString("00");

            #endregion Determine version numbers

            // Every entry gets the same product type and the same major and minor version.
            const ProductType prodType = ProductType.WinFormsComponent;

            //GUIDs are considered feature ID's.
            products = new UltraProductInfoBase[] {
				new UltraProductInfo( "NetAdvantage for .NET" , @"Infragistics\NetAdvantage\Net\CLR2x" , 
					"92" + twoDigitYearPiece, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), 
					true, prodType, major, minor), 
				new UltraProductInfo( "NetAdvantage for .NET" , @"Infragistics\NetAdvantage\Net\CLR3x" , 
					"92" + twoDigitYearPiece, new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), 
					true, prodType, major, minor), 
				new UltraProductInfo( "NetAdvantage for .NET" , @"Infragistics\NetAdvantage\Net\CLR2x" , 
					"53" + twoDigitYearPieceLessBuild, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), 
					true, prodType, major, minor), 
				new UltraProductInfo( "NetAdvantage for .NET" , @"Infragistics\NetAdvantage\Net\CLR3x" , 
					"53" + twoDigitYearPieceLessBuild, new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), 
					true, prodType, major, minor), 
				new UltraProductInfo( "NetAdvantage Select" , 
					@"Infragistics\NetAdvantage\Net\Full\CLR2x" , "93" + twoDigitYearPiece, 
					new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), 
					true, prodType, major, minor), 
				new UltraProductInfo( "NetAdvantage Select" , 
					@"Infragistics\NetAdvantage\Net\Full\CLR3x" , "93" + twoDigitYearPiece, 
					new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), 
					true, prodType, major, minor), 
				new UltraProductInfo( "NetAdvantage Select" , 
					@"Infragistics\NetAdvantage\Net\Full\CLR2x" , "54" + twoDigitYearPieceLessBuild, 
					new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), 
					true, prodType, major, minor), 
				new UltraProductInfo( "NetAdvantage Select" , 
					@"Infragistics\NetAdvantage\Net\Full\CLR3x" , "54" + twoDigitYearPieceLessBuild, 
					new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), 
					true, prodType, major, minor), 
				new UltraProductInfo( "NetAdvantage Win Client" , 
					@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x" , "95" + twoDigitYearPiece, 
					new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), 
					true, prodType, major, minor), 
				new UltraProductInfo( "NetAdvantage Win Client" , 
					@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x" , "95" + twoDigitYearPiece, 
					new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), 
					true, prodType, major, minor), 
				new UltraProductInfo( "NetAdvantage Win Client" , 
					@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x" , "57" + twoDigitYearPieceLessBuild, 
					new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), 
					true, prodType, major, minor), 
				new UltraProductInfo( "NetAdvantage Win Client" , 
					@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x" , "57" + twoDigitYearPieceLessBuild, 
					new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), 
					true, prodType, major, minor)};
		}
		
		/// <summary>
		/// Constructor for UltraLicenseAttribute.  componentName is the name of the component who is requesting
		/// a license.
		/// </summary> 
		/// <param name="componentName">Name of the component requesting the Ultra License</param>
		internal UltraLicenseAttribute( string componentName ) : base( componentName )
		{
		}
		
		/// <summary>
		/// Returns the shared static array itself, not a copy. It has twelve entries, each pairing
		/// a key prefix with one of the two suffixes, such as "92" + "10" = "9210" or "53" + "07" =
		/// "5307" for 9.2.
		/// </summary>
		public override UltraProductInfoBase[] LicensedWithProducts
		{
			get
			{
				return UltraLicenseAttribute.products;
			}
		}
	}
}
