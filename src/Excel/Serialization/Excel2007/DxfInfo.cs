/*
 * Holds one differential formatting entry from a workbook stylesheet as six pieces: alignment,
 * border, fill, font, number format and protection. Each property is a plain get and set over its
 * field with no validation.
 */
namespace Infragistics.Excel.Serialization.Excel2007
{
    #region DxfInfo Class

    /// <summary>
    /// Represents and entry in the DifferentialFormattingRecords for a worksheet's stylesheet
    /// </summary>
    internal class DxfInfo
    {
        #region Member Variables

        /// <summary>
        /// The class never sets these fields itself, so any piece a format does not use keeps its
        /// default value.
        /// </summary>
        private AlignmentInfo alignment;
        private BorderInfo border;
        private FillInfo fill;
        /// <summary>
        /// The font is held through the IWorkbookFont interface rather than a concrete font type,
        /// and it stays null until Font is assigned.
        /// </summary>
        private IWorkbookFont font;
        private NumberFormatInfo numberFormat;
        private ProtectionInfo protection;

        #endregion Member Variables

        #region Properties

        #region Alignment

        public AlignmentInfo Alignment
        {
            get { return this.alignment; }
            set { this.alignment = value; }
        }
        #endregion Alignment

        #region Border

        public BorderInfo Border
        {
            get { return this.border; }
            set { this.border = value; }
        }
        #endregion Border

        #region Fill

        public FillInfo Fill
        {
            get { return this.fill; }
            set { this.fill = value; }
        }
        #endregion Fill

        #region Font

        public IWorkbookFont Font
        {
            get { return this.font; }
            set { this.font = value; }
        }
        #endregion Font

        #region NumberFormat

        public NumberFormatInfo NumberFormat
        {
            get { return this.numberFormat; }
            set { this.numberFormat = value; }
        }
        #endregion NumberFormat

        #region Protection

        public ProtectionInfo Protection
        {
            get { return this.protection; }
            set { this.protection = value; }
        }
        #endregion Protection

        #endregion Properties
    }
    #endregion DxfInfo Class
}
