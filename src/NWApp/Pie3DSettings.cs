/*
 * Gives a chart one shared set of 3D pie options: tilt, scale, a hidden legend, and currency
 * labels and tooltips.
 */
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;

namespace NWApp
{
    /// <summary>
    /// The common look of the 3D pie charts of the distribution and report views.
    /// </summary>
    public static class Pie3DSettings
    {
        public static void Setup3DPieChart(UltraChart chart)
        {
            chart.ChartType = ChartType.PieChart3D;
            chart.BackColor = Color.Transparent;
            chart.Border.Thickness = 0;
            chart.Legend.Visible = false;
            // Tilts the pie 55 around X with no turn around Y; Scale 80 shrinks the pie within its
            // area.
            chart.Transform3D.XRotation = 55;
            chart.Transform3D.YRotation = 0;
            chart.Transform3D.Scale = 80;
            chart.PieChart3D.Labels.Font = new Font("Verdana", 8F);
            chart.PieChart3D.Labels.FontColor = Constants.PIECHART_LABEL_COLOR;
            chart.PieChart3D.Labels.FormatString = "<ITEM_LABEL>: <DATA_VALUE:C0>";
            // Custom makes the FormatString below drive the tooltips; C0 shows the value as
            // currency without decimals, as in the labels.
            chart.Tooltips.Format = TooltipStyle.Custom;
            chart.Tooltips.FormatString = "<ITEM_LABEL>: <DATA_VALUE:C0>";
        }
    }
}
