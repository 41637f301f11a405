using System;
using System.Runtime.InteropServices;

namespace Infragistics.Shared
{
    /// <summary>
    /// Options that may be present behind the scenes in the licenses
    /// </summary>
    [Flags]
    [ComVisible(true)]
    public enum LicenseOptions 
    {
        /// <summary>Default</summary>
        None        = 0,
        /// <summary>Allow the appearance of Office 2007 UI</summary>
        Office2007UI = 1,
        /// <summary>All</summary>
        All         = Int32.MaxValue
    }
}
