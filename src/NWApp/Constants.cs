using System.Drawing;

namespace NWApp
{
    public static class Constants
    {
        /// <summary>
        /// Colour of the slice labels of the pie charts.
        /// </summary>
        public static readonly Color PIECHART_LABEL_COLOR = Color.FromArgb(64, 64, 64);
    }
}
