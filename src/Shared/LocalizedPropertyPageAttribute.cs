/*
 * Marks a class with a property page whose tab caption is looked up through StringResources rather
 * than shown as given; the attribute can be applied several times to one class.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Shared
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	internal sealed class LocalizedPropertyPageAttribute : UltraPropertyPageAttribute 
	{
		public LocalizedPropertyPageAttribute(string tabCaption, Type ultraPropControlType) : base(tabCaption,ultraPropControlType)
		{
		}

		public LocalizedPropertyPageAttribute(string tabCaption, string ultraPropControlType) : base(tabCaption,ultraPropControlType)
		{
		}

		/// <summary>
		/// Passes the caption stored by the base as the lookup key, with a null culture, and
		/// returns the looked-up string.
		/// </summary>
		public override string TabCaption { get { return StringResources.GetUncustomizedString((CultureInfo)null,base.TabCaption); } }
	}
}
