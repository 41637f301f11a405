/*
 * Produces a one-page net worth report as a PDF. Renderer names a temporary file from a new GUID,
 * creates the document in the shared static s_document with metadata, and hands it to
 * MainReportRenderer.RenderDocument to draw. It then saves the file and opens it with the system's
 * default handler. RenderDocument derives net worth and period changes from CurrentState, adds a
 * Letter page, and finds the periodic log row for logID. It draws a centered header image, a date
 * badge with the log's month and year, and the net worth figure, then builds a three-column grid.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Xml;//
using System.Drawing;// Image
using System.Collections.Generic;

using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using NWApp.DataDef;
namespace NWApp
{
    internal class MainReportRenderer2
    {
        /// <summary>
        /// Each Renderer call replaces this with a new document, so it holds only the latest
        /// report.
        /// </summary>
        internal static PdfDocument s_document;

        public void Renderer(XGraphics gfx,int logID)
        {
            // The upper-case hyphenated GUID fills {0}, so each call writes a distinct file in the
            // temp directory.
            string guidName = "{0}_NetWorthReport.pdf";
            Guid guid = System.Guid.NewGuid();
            string thumbName = string.Format(guidName, guid.ToString("D").ToUpper());
            string rootDir = Path.GetTempPath();
            // Plain concatenation relies on Path.GetTempPath returning a path ending in a
            // directory separator.
            string fullFileName = rootDir + thumbName; // combos it

            // Create a new PDF document
            PdfFontResolver.Setup();
            s_document = new PdfDocument();
            s_document.Info.Title = "Net Worth Report";
            s_document.Info.Author = "Northwind Studio";
            s_document.Info.Subject = "Report created with the 'myNetWorth' application from Northwind Studio (www.northwind-studio.example)";
            s_document.Info.Keywords = "Net Worth Report";

            s_document.PageMode = PdfPageMode.UseNone;

            // Drawing goes to MainReportRenderer.RenderDocument, not this class's own method; the
            // file is saved only after it returns.
            MainReportRenderer.RenderDocument(gfx, s_document, logID);

            // Save the document...
            s_document.Save(fullFileName);

            // Open a PDF reader...
            Process.Start(fullFileName);
        }

        public static void RenderDocument(XGraphics gfx, PdfDocument doc, int logID)
        {

            string CurrentNetWorth = CurrentState.CurrentAssets.ToString("C0");
            string CurrentLiabilities = CurrentState.CurrentLiability.ToString("C0");

            // Liabilities are subtracted by absolute value, so -20000 and 20000 both turn assets
            // of 50000 into a net worth of 30000, which "C0" formats in whole currency units.
            double dbcNetworth = CurrentState.CurrentAssets - Math.Abs(CurrentState.CurrentLiability);
            double dbpNetworth = CurrentState.PreviousAssets - Math.Abs(CurrentState.PreviousLiability);
            string NetWorth = dbcNetworth.ToString("C0");


            // Compares absolute values across periods: current assets 50000 against previous 40000
            // give 10000.
            double dbdNetAsset = Math.Abs(CurrentState.CurrentAssets) - Math.Abs(CurrentState.PreviousAssets);
            string NetAssetChange = dbdNetAsset.ToString("C0");

            double dbpNetAsset = Math.Abs(CurrentState.CurrentLiability) - Math.Abs(CurrentState.PreviousLiability);
            string dbNetLiabilChange = dbpNetAsset.ToString("C0");



            // Signed net worth change, so a fall shows as a negative amount.
            double dbpNetworth1 = dbcNetworth - dbpNetworth;
            string strDBNetWorth1 = dbpNetworth1.ToString("C0");

            //----- Calc percentages

            double dbpAssetChange = 100 * (CurrentState.CurrentAssets - CurrentState.PreviousAssets) / CurrentState.PreviousAssets;
            // Each percentage divides the change by the previous value: 40000 rising to 50000
            // gives 100 * 10000 / 40000 = 25, which "F2" renders as "25.00%".
            double dbpLiabilChange = 100 * (CurrentState.CurrentLiability - CurrentState.PreviousLiability) / CurrentState.PreviousLiability;
            double dbpNetChange = 100 * (dbcNetworth - dbpNetworth) / dbpNetworth;

            string perNetAssetChange = dbpAssetChange.ToString("F2") + "%";
            string perNetLiabiChange = dbpLiabilChange.ToString("F2") + "%";
            string perNetworth = dbpNetChange.ToString("F2") + "%";
            //---------------------

            // Create first page manually.
            PdfPage page = doc.AddPage();
            page.Size = PdfSharp.PageSize.Letter;

            // A caller-supplied gfx is drawn on as given, and its PageSize drives all centering
            // below.
            if (gfx == null)
                gfx = XGraphics.FromPdfPage(page);

            double cy = 50;
            NWApp.DataDef.AccountDefs2.PERIODIC_LOGSRow LogRow = NWApp.DataDef.DataStore.AccountSettings2.PERIODIC_LOGS.FindByPeriodicLogID(logID);
            // The page is already added, so an unknown logID leaves a blank Letter page.
            if (LogRow == null) return; // something wrong

            double dbPic = 0.8;
            System.Drawing.Image img = Properties.Resources.Totals_5;
            XImage ximg = PdfImages.FromGdiPlusImage(img);
            // The image is scaled to 80% and centered: on the 612-point Letter width, a 400-pixel
            // image becomes 320 wide at x = (612 - 320) / 2 = 146.
            double x = (gfx.PageSize.Width - ximg.PixelWidth * dbPic) / 2;
            gfx.DrawImage(ximg, new XRect(x, /* y */ cy, ximg.PixelWidth * dbPic, ximg.PixelHeight * dbPic));

            img = Properties.Resources.RepDate1;
            ximg = PdfImages.FromGdiPlusImage(img);
            x = 10;
            // sy keeps the badge's top, so the month and year are placed 28 and 52 points below
            // it.
            double sy = cy;
            dbPic = 0.6;
            gfx.DrawImage(ximg, new XRect(x, /* y */ cy, ximg.PixelWidth * dbPic, ximg.PixelHeight * dbPic));
            XFont font = new XFont("Verdana", 14, XFontStyleEx.Bold);
            string strMonth = (LogRow.LogDate).ToString("MMM");
            XSize size = gfx.MeasureString(strMonth, font);
            gfx.DrawString(strMonth, font, new XSolidBrush(XColor.FromArgb(100, 100, 100)), 30, sy + 28);
            font = new XFont("Verdana", 11, XFontStyleEx.Bold);
            string strYear = (LogRow.LogDate).ToString("yyyy");
            size = gfx.MeasureString(strYear, font);
            gfx.DrawString(strYear, font, new XSolidBrush(XColor.FromArgb(100, 100, 100)), 27, sy + 52);

            cy += 40;

            string heading1 = "Net Worth Report";
            XFont font1 = new XFont("Helvetica", 19, XFontStyleEx.Bold);
            size = gfx.MeasureString(heading1, font1);
            double dx = (gfx.PageSize.Width - size.Width) / 2;
            // The cursor moves past the heading height plus 40, so the net worth figure clears the
            // header image.
            cy = cy + ((size.Height + 40));

            string heading2 = NetWorth ?? "";

            XFont font2 = new XFont("Verdana", 18, XFontStyleEx.Bold);
            size = gfx.MeasureString(heading2, font2);

            dx = (gfx.PageSize.Width - size.Width) / 2;

            gfx.DrawString(heading2, font2, new XSolidBrush(XColor.FromArgb(0, 0, 128)), dx, cy);
            // The net worth is centered by its measured width, and cy then drops by its height
            // plus 20.
            cy = cy + ((size.Height + 20));

            // Table with sample rows
            PDFGrid grid = new PDFGrid(doc, gfx, 20);
            // rowKeys has 10+26+9+26+10 = 81 characters, and itemNumbers is built to 81 as well,
            // so itemNumbers[i] stays in range for every row.
            string rowKeys = "0123456789" + "qwertyuiopasdfghjklzxcvbnm" + "987654321" + "qwertyuiopasdfghjklzxcvbnm" + "9876543210";
            string itemNumbers = "0" + "12121212" + "0" + "12121212" + "0" + "12121212" + "0" + "12121212" + "0" + "12121212"
                               + "12121212" + "0" + "12121212" + "0" + "12121212" + "0" + "12121212" + "3";
            PDFGridRow[] rows = new PDFGridRow[rowKeys.Length];
            for (int i = 0; i < rows.Length; i++)
            {
                string itemNumber = itemNumbers[i].ToString();
                string description = "Description of item " + itemNumber;
                if (i == 0)
                    description += " 123456789123456789123456789123456789123456789123456789";
                // Each row has three cells: the key character, "Item n", and the description.
                rows[i] = new PDFGridRow(new List<string> { rowKeys[i].ToString(), "Item " + itemNumber, description });
            }
            grid.Rows = new List<PDFGridRow>(rows);
        }


        public MainReportRenderer2()
        {
        }
    }
}
