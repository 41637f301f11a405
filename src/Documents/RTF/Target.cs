using System.Runtime.InteropServices;


/// <exclude/>

#region Namespace
namespace Infragistics.Documents.RTF
{
#endregion

    /// <summary>
    /// This type supports the Infragistics infrastructure and is not intended to be used directly from your code.
    /// </summary>
    [ComVisible(true)]
	public enum Target
	{
		/// <summary>
		/// Numbering is explicit and contiguous from 0 to 14. Keep each value stable, since the
		/// enum is COM-visible and outside callers may hold these numbers.
		/// </summary>
		Default          =  0,
        Format           =  1,
        Symbol           =  2,
        Unicode          =  3,
        FontTable        =  4,
        ColorTable       =  5,
        InfoGroup        =  6,
        DocumentProperties = 7,
        SectionProperties = 8,
        ParagraphProperties = 9,
        TableProperties  = 10,
        CharacterProperties = 11,
        Field            = 12,
        Image            = 13,
        Skip             = 14
	}
}
