namespace Infragistics.Win.Misc
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// A delegate for the <see cref="Validator.Validating"/> event on the <see cref="Validator"/> component.
    /// </summary>
    [ComVisible(true)]
    public delegate void ValidatingHandler( object sender, ValidatingEventArgs e );
    /// <summary>
    /// A delegate for the <see cref="Validator.ValidationError"/> event on the <see cref="Validator"/> component.
    /// </summary>
    [ComVisible(true)]
    public delegate void ValidationErrorHandler( object sender, ValidationErrorEventArgs e );
}
