using System;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Shared.Styles;


namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// <p class="body"> BrowsableForOffsetModeAttribute is used to determine if a field is exposed 
	/// in a property via the <seealso cref="Infragistics.UltraChart.Shared.Styles.LocationOffsetMode">LocationOffsetMode</seealso> enumeration (for .NET environments). </p>
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	[ComVisible(true)]
	public class BrowsableForOffsetModeAttribute : ConditionallyBrowsableAttributeBitwise
	{
		#region [public] BrowsableForOffsetModeAttribute(LocationOffsetMode offsetMode): Constructor
		/// <summary>
		///  <p class="body"> This method is used to specify what bitwise values to use. </p>
		/// </summary>
		/// <param name="offsetMode"> Specifies at which locations bitwise values </param>
		public BrowsableForOffsetModeAttribute(LocationOffsetMode offsetMode)
		{
			// The enum is boxed into Value; BitWiseValue later unboxes it as int.
			this.Value = (object) offsetMode;
		}
		#endregion

		/// <summary>
		/// The default allows both offset modes, so any attribute that allows either mode matches
		/// it.
		/// </summary>
		private static BrowsableForOffsetModeAttribute _Default = new BrowsableForOffsetModeAttribute(LocationOffsetMode.Automatic | LocationOffsetMode.Manual);

		#region DefaultValue OVERRIDE
		/// <summary>
		/// <p class="body"> Provides member level access for the representation of a ConditionallyBrowsableAttribute's default value. In this case:
		/// 
		///    <p class=indented>LocationOffsetMode.Automatic</p>
		///    <p class=indented>| LocationOffsetMode.Manual</p>
		/// </p>
		/// </summary>
		public override ConditionallyBrowsableAttribute DefaultValue
		{
			get
			{
				return BrowsableForOffsetModeAttribute.Default;
			}
		}
		#endregion

		#region Static Default Fields
		/// <summary>
		/// <p class="body">This property is used to provide default values for the LocationOffsetMode enumeration. </p>
		/// </summary>
		public static BrowsableForOffsetModeAttribute Default
		{
			get
			{
				return _Default;
			}
		}
		#endregion
    }
}
