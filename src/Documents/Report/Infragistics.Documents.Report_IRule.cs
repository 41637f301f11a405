using System.Runtime.InteropServices;

using Infragistics.Documents.Graphics;

#region Namespace
namespace Infragistics.Documents.Report
{
#endregion

    /// <summary>
    /// Specifies a rule element.
    /// A rule is a graphic separator that goes from edge to edge of a region in which it is placed.
    /// </summary>
    [ComVisible(true)]
    public interface IRule
    {
        #region Properties

        /// <summary>
        /// Gets a drawing pen for a rule.
        /// </summary>
        Infragistics.Documents.Graphics.Pen Pen { get; set; }

        /// <summary>
        /// Gets the object that holds a margin parameter for a rule element.
        /// </summary>
        VerticalMargins Margins { get;set;}
        #endregion
    }
}
