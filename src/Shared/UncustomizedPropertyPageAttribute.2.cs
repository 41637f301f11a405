using System;
namespace Infragistics.Shared
{
	/// <summary>
	/// AllowMultiple lets one class carry several of these attributes, one for each property page
	/// tab.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class, AllowMultiple=true)]
	internal sealed class UncustomizedPropertyPageAttribute : UltraPropertyPageAttribute
	{
		public UncustomizedPropertyPageAttribute( string tabCaption, Type ultraPropControlType ) : base ( tabCaption, ultraPropControlType )
		{}

		public UncustomizedPropertyPageAttribute( string tabCaption, string ultraPropControlType ) : base ( tabCaption, ultraPropControlType )
		{}

		public override string TabCaption
		{
			get
			{
				// The base caption goes through ed.GetUncustomizedString with a culture argument
				// typed as CultureInfo but null.
				return ed.GetUncustomizedString( (System.Globalization.CultureInfo)null, base.TabCaption );
			}
		}
	}
}
