/*
 * Defines a class attribute, which one class may carry several times, naming a property page tab
 * and its control type and looking its caption up in string resources each time it is read.
 */
namespace Infragistics.Shared
{
    using System;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
    internal sealed class LocalizedPropertyPageAttribute : UltraPropertyPageAttribute
    {
        public LocalizedPropertyPageAttribute(string tabCaption, Type ultraPropControlType) : base(tabCaption, ultraPropControlType)
        {
        }

        public LocalizedPropertyPageAttribute(string tabCaption, string ultraPropControlType) : base(tabCaption, ultraPropControlType)
        {
        }

        public override string TabCaption
        {
            get
            {
                // The stored base caption serves as the lookup key, with a null culture passed.
                return StringResources.GetUncustomizedString((System.Globalization.CultureInfo)null, base.TabCaption);
            }
        }
    }
}
