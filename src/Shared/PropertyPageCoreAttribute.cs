/*
 * Attaches a property page, possibly several per class, whose tab caption is read back through
 * StringResources' uncustomized lookup instead of as stored.
 */
namespace Infragistics.Shared
{
	using System;

	[AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
	internal sealed class PropertyPageCoreAttribute : UltraPropertyPageAttribute
	{
		public PropertyPageCoreAttribute(string tabCaption, Type ultraPropControlType) :  base(tabCaption, ultraPropControlType) {}
		public PropertyPageCoreAttribute(string tabCaption, string ultraPropControlType) :  base(tabCaption, ultraPropControlType) {}

		#region UncustomizedTabCaption

		/// <summary>
		/// Returns the uncustomized tab caption.
		/// </summary>
		public override string TabCaption
		{
			get
			{
				// Each read passes the base caption and a null culture to GetUncustomizedString
				// and returns that call's result.
				return StringResources.GetUncustomizedString( (System.Globalization.CultureInfo)null, base.TabCaption );
			}
		}

		#endregion // UncustomizedTabCaption
	}
}
