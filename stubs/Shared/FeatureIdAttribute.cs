// Stand-in for Infragistics.Shared.FeatureIdAttribute of the absent framework: names the feature a component belongs to.
namespace Infragistics.Shared
{
	[System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public sealed class FeatureIdAttribute : System.Attribute
	{
		public FeatureIdAttribute(string featureId)
		{
		}
	}
}
