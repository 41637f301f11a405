namespace Infragistics.Shared
{
	using System;
	using System.ComponentModel;
	using System.Resources;

	#region CategoryAttribute

	/// <summary>
	/// The CategoryAttribute for Infragistics assemblies.
	/// </summary>
	/// This class is used for retrieve localized String values from .resx
	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		/// <summary>
		/// Initializes a new instance of the CategoryAttribute class with the specified category name.
		/// </summary>
		/// <param name="category">The category name.</param>
		public LocalizedCategoryAttribute ( string category ) : base( category )
		{
		}

		/// <summary>
		/// Gets the string resource which represents the category.
		/// </summary>
		/// <param name="value">The value to look up in resources.</param>
		/// <returns>The localized string.</returns>
		protected override string GetLocalizedString(string value)
		{
			// Resource for the given value.
			return ExportStrings.GetUncustomizedString(null, value);
		}
	}
	#endregion

	#region DescriptionAttribute
	/// <summary>
	/// The DescriptionAttribute for Infragistics assemblies.
	/// </summary>
	///This class is used for retrieve localized String values from .resx
	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		/// <summary>
			///  Local member, indicates whether the description value was translated from resources.
			/// </summary>
		private bool loaded;

		/// <summary>
		/// Initializes a new instance of the LocalizedDescriptionAttribute class with the specified description.
		/// </summary>
		/// <param name="description">The description value.</param>
		public LocalizedDescriptionAttribute ( string description ) : base( description )
		{
		}

		/// <summary>
		/// Gets the description value for this attribute.
		/// </summary>
		public override string Description
		{
			get
			{
				// The resource lookup runs once per attribute instance. On first access,
				// base.Description still holds the key passed to the constructor, and it is read
				// before being overwritten.
				if ( false == this.loaded )
				{
					this.loaded = true;
					// Uses the uncustomized lookup, so designer descriptions ignore the string
					// customizer. An unknown key leaves an empty description.
					base.DescriptionValue = ExportStrings.GetUncustomizedString( null, base.Description );

				}
				// After the first access this returns the translated text, not the key.
				return base.Description;
			}
		}
	}
	#endregion DescriptionAttribute
}
