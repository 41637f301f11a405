using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Infragistics.Shared
{
    /// <summary>
    /// There are 3 possible product types for a license file: WinForms, WebForms, and Wpf
    /// </summary>
    [ComVisible(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum ProductType
    {
        /// <summary>
        /// WinForms style license
        /// </summary>
        WinFormsComponent,
        /// <summary>
        /// WebForms style license
        /// </summary>
        WebFormsComponent,
        /// <summary>
        /// Wpf style license
        /// </summary>
        WpfComponent
    }
}
