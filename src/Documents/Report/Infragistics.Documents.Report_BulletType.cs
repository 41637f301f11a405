using System;
using System.Runtime.InteropServices;

#region Namespace
namespace Infragistics.Documents.Report
{
#endregion

    /// <summary>
    /// Specifies the list item bullet type.
    /// </summary>
    [ComVisible(true)]
    public enum BulletType
    {
        /// <summary>
        /// Black circle.
        /// </summary>
        BlackCircle       = 0,
        /// <summary>
        /// White circle.
        /// </summary>
        WhiteCircle       = 1,
        /// <summary>
        /// Black square.
        /// </summary>
        BlackSquare       = 2,
        /// <summary>
        /// White square.
        /// </summary>
        WhiteSquare       = 3,
        /// <summary>
        /// Asterisk - just an asterisk.
        /// </summary>
        Asterisk          = 4,
        /// <summary>
        /// Custom bullet - bullet text defined by user.
        /// </summary>
        Custom            = 5,
        /// <summary>
        /// Decimal bullet where parent bullet values are separated by dots.
        /// </summary>
        Decimal           = 6,
        /// <summary>
        /// Small lettered list.
        /// </summary>
        SmallLetters      = 7,
        /// <summary>
        /// Big lettered list.
        /// </summary>
        BigLetters        = 8,
        /// <summary>
        /// Small roman numbered list.
        /// </summary>
        SmallRoman        = 9,
        /// <summary>
        /// Big roman numbered list.
        /// </summary>
        BigRoman          = 10
    }
}
