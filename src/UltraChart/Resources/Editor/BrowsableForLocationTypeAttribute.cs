using System;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Shared.Styles;


namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// <p class="body"> BrowsableForLocationTypeAttribute is used to determine if a field is exposed 
	/// in a property via the <seealso cref="Infragistics.UltraChart.Shared.Styles.LocationType">LocationType</seealso> enumeration (for .NET environments). </p>
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	[ComVisible(true)]
	public class BrowsableForLocationTypeAttribute : ConditionallyBrowsableAttributeBitwise
	{
		#region [public] BrowsableForLocationTypeAttribute(LocationType locationType): Constructor
		/// <summary>
		///  <p class="body"> This method is used to specify what bitwise values to use. </p>
		/// </summary>
		/// <param name="locationType"> Specifies at which locations bitwise values </param>
		public BrowsableForLocationTypeAttribute(LocationType locationType)
		{
			// The enum is boxed into Value; BitWiseValue later unboxes it as int, so the enum must
			// have int as its underlying type.
			this.Value = (object) locationType;
		}
		#endregion

		/// <summary>
		/// The default allows all four location types, so it matches any attribute that allows at
		/// least one of them.
		/// </summary>
		private static BrowsableForLocationTypeAttribute _Default = new BrowsableForLocationTypeAttribute(LocationType.RowColumn | LocationType.DataValues | LocationType.Pixels | LocationType.Percentage);

		#region DefaultValue OVERRIDE
		/// <summary>
		/// <p class="body"> Provides member level access for the representation of a ConditionallyBrowsableAttribute's default value. In this case:
		/// 
		///    <p class=indented>LocationType.RowColumn</p>
		///    <p class=indented>| LocationType.DataValues</p>
		///    <p class=indented>| LocationType.Pixels</p>
		///    <p class=indented>| LocationType.Percentage</p>
		/// </p>
		/// </summary>
		public override ConditionallyBrowsableAttribute DefaultValue
		{
			get
			{
				return BrowsableForLocationTypeAttribute.Default;
			}
		}
		#endregion

		#region Static Default Fields
		/// <summary>
		/// <p class="body">This property is used to provide default values for the LocationType enumeration. </p>
		/// </summary>
		public static BrowsableForLocationTypeAttribute Default
		{
			get
			{
				return _Default;
			}
		}
		#endregion
	}
}
