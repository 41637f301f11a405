using System;

namespace Infragistics
{
	/// <summary>
	/// Internal Universal Metatool Conditional Compilation attribute.
    /// This attribute is used to mark features that are only enabled in certain assemblies.
	/// </summary>
	/// <seealso cref="System.Diagnostics.ConditionalAttribute"/>
	[Serializable]
	[System.Diagnostics.Conditional("DEBUG")]
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor| AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate , Inherited = false)]
	internal class UMCFeatureAttribute : System.Attribute
	{
		#region Member Variables

		/// <summary>
		/// Because of Conditional("DEBUG"), usages of this attribute stay in metadata only when the
		/// code applying it is compiled with DEBUG defined. In other builds, none of these values
		/// are present.
		/// </summary>
		private string			featureName;
		private string			subfeatureName;
		private string			version;
		private bool			exclude;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// All settings come from named arguments. Any that are left unset stay null or false.
		/// </summary>
		public UMCFeatureAttribute()
		{
		}

		#endregion //Constructor

		#region Public Properties

		/// <summary>
		/// Associates a feature with a given attribute.
		/// </summary>
        public  string				FeatureName
		{
			get { return this.featureName; }
			set { this.featureName = value; }
		}

		/// <summary>
		/// Gets or sets SubFeatureName.
		/// </summary>
        public string				SubFeatureName
		{
			get { return this.subfeatureName; }
			set { this.subfeatureName = value; }
		}

		/// <summary>
		/// Stamps the UMC assembly version with the version number on which this feature was last modified.
		/// </summary>
        public string				Version
		{
			get { return this.version; }
			set { this.version = value; }
		}

        /// <summary>
        /// Indicates if the feature has been excluded from an assembly.
        /// </summary>
        public bool				Exclude
		{
			get { return this.exclude; }
			set { this.exclude = value; }
		}

		#endregion //Public Properties
	}
}
