using System;

namespace Infragistics.Shared
{
    /// <summary>
    /// Custom implementation of PropertyPageAttribute that allows access to the uncustomized TabCaption
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    internal sealed class ChildPropertyPageAttribute : UltraPropertyPageAttribute
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tabCaption">The caption that will appear in the UltraPropertyPages tab</param>
        /// <param name="ultraPropControlType">The type of TabPage to create when the TabCaption is clicked.</param>
        public ChildPropertyPageAttribute(string tabCaption, Type ultraPropControlType)
            : base(tabCaption, ultraPropControlType) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tabCaption">The caption that will appear in the UltraPropertyPages tab</param>
        /// <param name="ultraPropControlType">The assembly-qualified name of the TabPage to create</param>
        public ChildPropertyPageAttribute(string tabCaption, string ultraPropControlType)
            : base(tabCaption, ultraPropControlType) { }

        /// <summary>
        /// The name of the tabPage without trying to find the uncustomized tab caption.
        /// </summary>
        public override string TabCaption
        {
            // Reads the caption through base.TabCaption, because referring to TabCaption here
            // would call this override again and recurse without end.
            get
            {
                // The cast on null selects the CultureInfo overload of GetUncustomizedString, so
                // the caption is looked up in its uncustomized form instead of the localized one
                // shown to users.
                return StringResources.GetUncustomizedString((System.Globalization.CultureInfo)null, base.TabCaption);
            }
        }
    }
}
