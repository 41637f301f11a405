using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Infragistics.Excel;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinGrid.ExcelExport;

namespace NWApp
{
    class FileExport
    {
        /// <summary>
        /// Shows a save dialog and writes the chart as PNG, JPEG or BMP; cancelling does nothing.
        /// </summary>
        public static void SaveChartImage(UltraChart CHART)
        {
            SaveFileDialog oSaveFileDialog = new SaveFileDialog();
            oSaveFileDialog.Filter = "PNG|*.png|JPEG|*.jpg|BMP|*.bmp";
            oSaveFileDialog.Title = "Save the chart as an image";

            // Display the SaveAs dialog
            DialogResult oDialogResult = oSaveFileDialog.ShowDialog();

            // If user did not press cancel, save the file
            if (oDialogResult == DialogResult.OK)
            {
                bool bNotSaved = false;
                // Capture the background image and color values
                Image ImageTemp = CHART.BackgroundImage;
                Color ColorTemp = CHART.BackColor;

                // The chart must be switched to a plain white background before saving and put
                // back in the finally block, or an exception during SaveTo would leave the
                // on-screen chart white.
                CHART.BackgroundImage = null; // Transparent background
                CHART.BackColor = Color.White; // BMP/JPG do not have transparent backgrounds so make the backcolor white

                try
                {
                    // Determine the file format
                    if (oSaveFileDialog.FileName.ToLower().EndsWith("png"))
                    {
                        CHART.SaveTo(oSaveFileDialog.FileName, System.Drawing.Imaging.ImageFormat.Png);
                    }
                    else if (oSaveFileDialog.FileName.ToLower().EndsWith("jpg"))
                    {
                        CHART.SaveTo(oSaveFileDialog.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    else if (oSaveFileDialog.FileName.ToLower().EndsWith("bmp"))
                    {
                        CHART.SaveTo(oSaveFileDialog.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
                    }
                    else
                    {
                        // The format comes only from the typed file name's ending, not from the
                        // filter the user picked, so any other ending saves nothing and falls
                        // through to the error message.
                        bNotSaved = true;
                    }
                }
                finally
                {
                    // Restore the backgeround and color values
                    CHART.BackgroundImage = ImageTemp;
                    CHART.BackColor = ColorTemp;
                }

                // Notify the user that the file was not saved
                if (bNotSaved)
                    MessageBox.Show("Unable to save to requested image format.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saves the chart as a PNG in the user's temp folder and returns the full path; the file
        /// is not removed here.
        /// </summary>
        public static string SaveChartImageToTempFolder(UltraChart CHART)
        {
            // Capture the background image and color values
            Image ImageTemp = CHART.BackgroundImage;
            Color ColorTemp = CHART.BackColor;

            CHART.BackgroundImage = null; // Transparent background
            CHART.BackColor = Color.White; // BMP/JPG do not have transparent backgrounds so make the backcolor white
            Guid guidReport = new Guid();
            string sResult;

            try
            {
                // Determine the temp path
                string tempPath = Path.GetTempPath();
                string reportPathFormat = @"{0}_NetWorthReport.pdf";

                // Generate a file name:
                guidReport = Guid.NewGuid();

                // Determine the path and place the file there
                string sTempChartImagePath = tempPath + string.Format(reportPathFormat, guidReport.ToString("D").ToUpper()) + @"tempImage.png";

                CHART.SaveTo(sTempChartImagePath, System.Drawing.Imaging.ImageFormat.Png);

                sResult = sTempChartImagePath;
            }
            finally
            {
                // Restore the backgeround and color values
                CHART.BackgroundImage = ImageTemp;
                CHART.BackColor = ColorTemp;
            }

            return sResult;
        }

        public static void CopyChartToClipboard(UltraChart CHART)
        {
            // Capture the background image and color values
            Image ImageTemp = CHART.BackgroundImage;
            Color ColorTemp = CHART.BackColor;

            CHART.BackgroundImage = null; // Transparent background
            CHART.BackColor = Color.White; // BMP/JPG do not have transparent backgrounds so make the backcolor white

            try
            {
                // CHART.Image is read while the white background is in force, so the clipboard
                // copy gets the white version; the restore only runs after SetImage returns or
                // throws.
                Clipboard.SetImage(CHART.Image);
            }
            finally
            {
                // Restore the backgeround and color values
                CHART.BackgroundImage = ImageTemp;
                CHART.BackColor = ColorTemp;
            }
        }

        /// <summary>
        /// Shows a save dialog and exports the grid with formulas kept; cancelling does nothing.
        /// </summary>
        public static void ExportToExcel(UltraGrid GRID)
        {
            SaveFileDialog oSaveFileDialog = new SaveFileDialog();
            oSaveFileDialog.Filter = "Excel files|*.xls|All files|*.*";
            oSaveFileDialog.Title = "Export the grid content to an Excel file";

            UltraGridExcelExporter oExporter = new UltraGridExcelExporter();
            oExporter.ExportFormulas = true;
            // The standard palette is set here so the exported cell colours map onto the
            // workbook's built-in colour set.
            oExporter.DefaultWorkbookPaletteMode = WorkbookPaletteMode.StandardPalette;

            // Display the SaveAs dialog
            DialogResult oDialogResult = oSaveFileDialog.ShowDialog();

            // If user did not press cancel, save the file
            if (oDialogResult == DialogResult.OK)
            {
                // The returned workbook is not used; the export call itself writes the file to the
                // chosen path.
                Workbook item = oExporter.Export(GRID, oSaveFileDialog.FileName);
            }
        }

        /// <summary>
        /// The caller supplies and configures the exporter, so none of the formula or palette
        /// settings from the other overload apply here.
        /// </summary>
        public static void ExportToExcel(UltraGrid GRID, UltraGridExcelExporter ultraGridExcelExporter)
        {
            SaveFileDialog oSaveFileDialog = new SaveFileDialog();
            oSaveFileDialog.Filter = "Excel files|*.xls|All files|*.*";
            oSaveFileDialog.Title = "Export the grid content to an Excel file";

            // Display the SaveAs dialog
            DialogResult oDialogResult = oSaveFileDialog.ShowDialog();

            // If user did not press cancel, save the file
            if (oDialogResult == DialogResult.OK)
            {
                Workbook item = ultraGridExcelExporter.Export(GRID, oSaveFileDialog.FileName);
            }
        }
    }
}
