/*
 * Builds a one-page net worth summary PDF for a chosen periodic log, appends the pages of a
 * separately exported details PDF, saves the result to the temp folder and opens it.
 * MainReportcs.MainReport is the entry point and hands a log ID to MainReportRenderer.Renderer.
 * Renderer creates the document in the static s_document field and passes it to RenderDocument,
 * then saves it. RenderDocument reads current and previous totals from DataDef.CurrentState and
 * images from the main form's controls. It draws everything on one Letter page with a running
 * vertical cursor, then imports the exported pages after it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Drawing.Layout;

namespace NWApp
{
    /// <summary>
    /// Wraps report generation for callers: passes a null XGraphics so RenderDocument builds its
    /// own from the new page.
    /// </summary>
    class MainReportcs
    {
        public static void MainReport(int logID)
        {
            try
            {
                MainReportRenderer renderer = new MainReportRenderer();
                renderer.Renderer(null, logID);
            }
            catch (Exception ex)
            {
                // Any exception from rendering, saving or starting the viewer ends here and is
                // held only in a local, so the caller gets no error.
                var Err = ex;
            }
        }
    }

    class MainReportRenderer
    {
        internal static PdfDocument s_document;

        /// <summary>
        /// Expects gfx to be null or usable on the page RenderDocument adds; the saved path is
        /// never returned, only opened.
        /// </summary>
        public void Renderer(XGraphics gfx, int logID)
        {
            // Build a temporary file path to use as the PDF file.
            string RptBaseName = "{0}_NetWorthReport.pdf";
            // A new GUID per call gives each report its own file name, so repeated runs do not
            // overwrite an open PDF.
            System.Guid GuID = System.Guid.NewGuid();
            string ReprtName = string.Format(RptBaseName, GuID.ToString("D").ToUpper());
            // Path.GetTempPath ends with a directory separator, which is why plain concatenation
            // yields a valid file path.
            string tempPath = Path.GetTempPath() + ReprtName;

            // Create a new PDF document
            PdfFontResolver.Setup();
            // A fresh document is stored in the static field on every call, replacing any earlier
            // one.
            s_document = new PdfDocument();
            s_document.Info.Title = "Net Worth Report";
            s_document.Info.Author = "The Sample Software";
            s_document.Info.Subject = "Report created with the 'myNetWorth' application from " +
                                      "the Sample Software (www.sample-software.example)";
            s_document.Info.Keywords = "Net Worth Report";

            // Layout pages
            s_document.PageMode = PdfPageMode.UseNone;

            //Do it ...
            RenderDocument(gfx, s_document, logID);

            // Save the document...
            s_document.Save(tempPath);

            // ...and start a viewer.
            Process.Start(tempPath);
        }


        /// <summary>
        /// Page content is placed in PDF points with absolute coordinates; the page is set to
        /// Letter, so 612 by 792.
        /// </summary>
        public static void RenderDocument(XGraphics gfx, PdfDocument doc, int logID)
        {
            string NetWorthDetails = "";
            // The returned string is later opened as a PDF file path, so it must name a readable
            // PDF when the method reaches the import at its end.
            NetWorthDetails = MainForm.Instance.NWALL.ExportMainToPDF(true);
         
            string CurAssets = NWApp.DataDef.CurrentState.CurrentAssets.ToString("C0");
            string CurLiabilitys = NWApp.DataDef.CurrentState.CurrentLiability.ToString("C0");

            // Get the Net Worth and Period Change 
            double NetWorth = 
                    NWApp.DataDef.CurrentState.CurrentAssets -
                    Math.Abs(NWApp.DataDef.CurrentState.CurrentLiability);

            // Liabilities are subtracted as absolute values, so they count against net worth
            // whether stored as positive or negative. Example: assets 500000 and liability -200000
            // give 300000.
            double PrevNetWorth =
                NWApp.DataDef.CurrentState.PreviousAssets -
                    Math.Abs(NWApp.DataDef.CurrentState.PreviousLiability);

            string NetWorthStr = NetWorth.ToString("C0");

            double AsstDelta = 
                    Math.Abs(NWApp.DataDef.CurrentState.CurrentAssets) - 
                    Math.Abs(NWApp.DataDef.CurrentState.PreviousAssets);
            string AssetsDelta = AsstDelta.ToString("C0");

            double LiabDelta =
                    Math.Abs(NWApp.DataDef.CurrentState.CurrentLiability) -
                    Math.Abs(NWApp.DataDef.CurrentState.PreviousLiability);
            string LiabDeltaStr = LiabDelta.ToString("C0");

            // The period change is the difference of the two net worths, e.g. 300000 now and
            // 250000 before gives 50000, shown with "C0" as whole currency units in the current
            // culture.
            double PeriodDelta = (NetWorth - PrevNetWorth);
            string PeridChgStr = PeriodDelta.ToString("C0");

            // Display Percent change from last
            double PctAstDelta = (100.0 * (NWApp.DataDef.CurrentState.CurrentAssets - 
                                           NWApp.DataDef.CurrentState.PreviousAssets) / 
                                  NWApp.DataDef.CurrentState.PreviousAssets);

            double PctLiabDelta = (100.0 * (NWApp.DataDef.CurrentState.CurrentLiability - 
                                           NWApp.DataDef.CurrentState.PreviousLiability) / 
                                  NWApp.DataDef.CurrentState.PreviousLiability);

            // With a previous value of zero, these double divisions give infinity or NaN rather
            // than throwing.
            double PctPeriodDelta = (100.0 * (NetWorth - PrevNetWorth) / PrevNetWorth);

            string PctAssetsDelta = PctAstDelta.ToString("F2") + "%";
            string PctLiabDeltaStr = PctLiabDelta.ToString("F2") + "%";
            string PctPeridChgStr = PctPeriodDelta.ToString("F2") + "%";

            // Get an XGraphics object for measuring the page
            PdfPage oPage = doc.AddPage();
            oPage.Size = PageSize.Letter;
            // When called through MainReport, gfx is always null here, so drawing targets the page
            // just added.
            if (gfx == null)
            {
                gfx = XGraphics.FromPdfPage(oPage);
            }

            double xStart = 35;
            NWApp.DataDef.AccountDefs2.PERIODIC_LOGSRow LogRow = NWApp.DataDef.DataStore.AccountSettings2.PERIODIC_LOGS.FindByPeriodicLogID(logID);
            // An unknown log ID returns after the blank Letter page was already added, so Renderer
            // still saves and opens a one-page document.
            if (LogRow == null)
            {
                return;
            }

            // Title Image & Date
            double Scl = 0.8;
            Image Img = NWApp.Properties.Resources.Totals_5;
            XImage xImg = PdfImages.FromGdiPlusImage(Img);
            XSize sizePg = gfx.PageSize;
            // Centres the header image scaled to 80%; xPos and iWidth keep its left edge and width
            // for right-aligning the liabilities line below.
            double xx = (sizePg.Width - xImg.PixelWidth * Scl) / 2;
            double xPos = xx;
            double iWidth = xImg.PixelWidth * Scl;
            gfx.DrawImage(xImg, new XRect(xx, xStart, xImg.PixelWidth * Scl, xImg.PixelHeight * Scl));
      
            Image datImg = NWApp.Properties.Resources.RepDate1;
            xImg = PdfImages.FromGdiPlusImage(datImg);
            xx = 10;
            double yy = xStart;
            Scl = 0.6;
            gfx.DrawImage(xImg, new XRect(xx, xStart, xImg.PixelWidth * Scl, xImg.PixelHeight * Scl));

            // Report Date
            XFont fontMonth = new XFont("Verdana", 14, XFontStyleEx.Bold);
            // "MMM" gives the abbreviated month name of the current culture, drawn at fixed
            // offsets over the date image.
            string Month = LogRow.LogDate.ToString("MMM");
            XSize szMonth = gfx.MeasureString(Month, fontMonth);
            gfx.DrawString(Month, fontMonth, new XSolidBrush(XColor.FromArgb(100, 100, 100)),
                                  30, yy + 31);
            XFont fontYear = new XFont("Verdana", 11, XFontStyleEx.Bold);
            string Year = LogRow.LogDate.ToString("yyyy");
            szMonth = gfx.MeasureString(Year, fontYear);
            gfx.DrawString(Year, fontYear, new XSolidBrush(XColor.FromArgb(100, 100, 100)),
                                  27, yy + 54);

            // Report Title 
            xStart += 40;
            string rptTitle = "Net Worth Report";
            XFont fontTitle = new XFont("Helvetica", 19, XFontStyleEx.Bold);
            szMonth = gfx.MeasureString(rptTitle, fontTitle);
            XSize szPg = gfx.PageSize;
            xx = (szPg.Width - szMonth.Width) / 2;
            // Moves the vertical cursor below the header by the measured title height plus 40 so
            // the net worth line clears the images.
            xStart += (szMonth.Height + 40);

            // Display Net Worth
            string NetWorthText = NetWorthStr;
            // ToString always returns a string, so this branch does not run in practice.
            if (NetWorthStr == null)
                NetWorthText = "";
            string NetWorthRpt = NetWorthText;
            XFont fontNetWorth = new XFont("Verdana", 20, XFontStyleEx.Bold);
            szMonth = gfx.MeasureString(NetWorthRpt, fontNetWorth);
            XSize szPage = gfx.PageSize;
            xx = (szPage.Width - szMonth.Width) / 2;
            gfx.DrawString(NetWorthRpt, fontNetWorth, new XSolidBrush(XColor.FromArgb(0, 0, 132)),
                                  xx, xStart - 15);
            xStart += (szMonth.Height + 20);

            // yPos fixes the baseline shared by the assets and liabilities labels.
            double yPos = xStart -20;

            // Display Assets & Liablities
            gfx.DrawString("Assets:", new XFont("Verdana", 12, XFontStyleEx.Bold), 
                                        new XSolidBrush(XColor.FromArgb(100, 100, 100)),
                                        105, yPos);
            gfx.DrawString(CurAssets, new XFont("Verdana", 12, XFontStyleEx.Bold), 
                                      new XSolidBrush(XColor.FromArgb(0, 128, 0)),
                                      160, yPos);
             xx = 300;

            XFont fontC1 = new XFont("Verdana", 12, XFontStyleEx.Bold);
            XFont fontC2 = new XFont("Verdana", 12, XFontStyleEx.Bold);
            szMonth = gfx.MeasureString("Liabilities:", fontC1);
            double LAbLen = szMonth.Width;

            szMonth = gfx.MeasureString(CurLiabilitys, fontC2);
            double LValLen = szMonth.Width;
            double space = 10;

            double Tlen = LAbLen + LValLen + space;
            // Right-aligns the label, gap and value to the header image's right edge, then shifts
            // 20 left. Example: xPos 100, iWidth 400, label 80 and value 90 wide give xx 230,
            // label at 210 and value at 300.
            xx = xPos + iWidth - Tlen;
            gfx.DrawString("Liabilities:", fontC1, new XSolidBrush(XColor.FromArgb(100, 100, 100)),
                                            xx - 20, yPos);
            gfx.DrawString(CurLiabilitys, fontC2, new XSolidBrush(XColor.FromArgb(128, 0, 0)),
                                          xx + LAbLen + space - 20, yPos);

            xStart = yPos + 60;

            // Both charts are written to temp image files; an empty path for the first skips the
            // whole chart section.
            string SavedImage = FileExport.SaveChartImageToTempFolder
                                           (MainForm.Instance.NWALL.MainNWChartCtl);
            string SavedImage2 = FileExport.SaveChartImageToTempFolder
                                           (MainForm.Instance.NWALL.MainNWPieCtl);
            xx = 20;
            if (!String.IsNullOrEmpty(SavedImage))
            {
                xImg = XImage.FromFile(SavedImage);
                XSize sizePage = gfx.PageSize;
                double tst = sizePage.Width - xx*2;
                // Scales the chart to the page width less two 20-point margins, then caps its
                // height at 270. Example: a 1000 by 600 pixel image gets Scl 0.572, height 343
                // over the cap, so Scl becomes 0.27 and it is centred at (612-270)/2 = 171.
                Scl = tst / xImg.PixelWidth;

                if ((xImg.PixelHeight*Scl) > 270)  // max hieight for this image
                {
                    Scl = 270.0 / xImg.PixelHeight;
                    sizePg = gfx.PageSize;
                    xx = (sizePg.Width - xImg.PixelWidth * Scl) / 2;
                    
                }
                gfx.DrawImage(xImg, new XRect(xx, xStart, xImg.PixelWidth * Scl, xImg.PixelHeight * Scl));
                double imgHeight = xImg.PixelHeight * Scl;

                xx = 10;
                // The caption strip sits in the 20 points above the chart, which is why the cursor
                // was set 60 below yPos.
                PDFUtility.RoundedBox2(gfx, xx, xStart -20, gfx.PageSize.Width - (2 * xx), 20, 0.1, 3, XColors.White,
                    XColors.WhiteSmoke, XColors.White, XLinearGradientMode.ForwardDiagonal);
                gfx.DrawString("Net Worth chart", new XFont("Verdana", 10, XFontStyleEx.Regular),
                    XBrushes.DarkGray,
                    new XRect(new XPoint(xx + 10, xStart + 3 - 20), new XSize(gfx.PageSize.Width - (2 * xx), 30)),
                    XStringFormats.TopLeft);

                // Advances the cursor past the first chart plus a 5-point gap before the pie
                // chart.
                xStart = xStart + (imgHeight + 5);


                XImage xChartImg = XImage.FromFile(SavedImage2);
                Scl = tst / xChartImg.PixelWidth;

                // Check for space 
                if (xStart + xChartImg.PixelHeight * Scl > gfx.PageSize.Height)
                {
                    // If the full-width pie would run past the page bottom, it is shrunk to the
                    // remaining height; Math.Abs keeps the scale positive even if the cursor is
                    // already past the bottom.
                    Scl = Math.Abs(gfx.PageSize.Height - xStart) / xChartImg.PixelHeight;
                }

                // Center it if can ..
                xx = (gfx.PageSize.Width - xChartImg.PixelWidth * Scl) / 2;
                gfx.DrawImage(xChartImg, new XRect(xx, xStart, xChartImg.PixelWidth * Scl, 
                                                               xChartImg.PixelHeight * Scl));
                double chartImgHeight = xChartImg.PixelHeight * Scl;

                xx = 10;
                // This caption box is drawn after the pie image, so it paints over the image's top
                // 20 points.
                PDFUtility.RoundedBox2(gfx, xx, xStart, gfx.PageSize.Width - (2 * xx), 20, 0.1, 3, XColors.White,
                            XColors.WhiteSmoke, XColors.White, XLinearGradientMode.ForwardDiagonal);
                gfx.DrawString("Assets/Liabilities", new XFont("Verdana", 10, XFontStyleEx.Regular),
                                                        XBrushes.DarkGray,
                                                        new XRect(new XPoint(xx + 10, xStart + 3), new XSize(gfx.PageSize.Width - (2 * xx), 30)),
                                                        XStringFormats.TopLeft);

                xStart = xStart + (chartImgHeight + 20);

            }


            Image LogoImage = NWApp.Properties.Resources.TxtLogo_03;
            XImage LogoxImg = PdfImages.FromGdiPlusImage(LogoImage);
            Scl = 150.0 / LogoxImg.PixelWidth;
            // The logo is drawn at a fixed 75 by 13 size in the bottom-right corner, 90 points
            // from the right edge and 20 from the bottom.
            gfx.DrawImage(LogoxImg, new XRect(gfx.PageSize.Width - 90, gfx.PageSize.Height-20, 75, 13));

            // Append the pages of the exported net worth details
            PdfDocument Rpt = PdfReader.Open(NetWorthDetails, PdfDocumentOpenMode.Import);
            // Import mode is what lets PdfSharp copy these pages into another document; the pages
            // are added after the summary page in their original order.
            int count = Rpt.PageCount;

            for (int index = 0; index < count; index++)
            {
                PdfPage ImpPage = Rpt.Pages[index];
                doc.AddPage(ImpPage);
            }
        }
    }
}
