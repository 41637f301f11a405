/*
 * Draws a table as PDF pages with PDFsharp. PDFGrid holds column definitions, rows of string cells
 * and styling fields. CalculateLayout must run before Render, because it sets NumberOfPages and
 * fills GridHeightPerPage, which Render reads per page. Render draws an optional frame on each
 * page, then renderPage paints the header (first page only) and as many rows as fit, carrying
 * yPos, rowWidth and currentRowIndex across pages. Between pages it adds a Letter page to the
 * document and swaps in a new graphics context, and the PDFUtility rounded-box helpers draw every
 * background and frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;

namespace NWApp
{
    /// <summary>
    /// PDF drawing helpers
    /// </summary>
    public class PDFUtility
    {
        /// <summary>
        /// Draws a box
        /// </summary>
        /// <param name="gfx">Graphics context</param>
        /// <param name="x">X coord</param>
        /// <param name="y">Y coord</param>
        /// <param name="w">Width</param>
        /// <param name="h">Height</param>
        /// <param name="borderW">Border width</param>
        /// <param name="dEllipse">Degree of ellifsing tips</param>
        /// <param name="penColor">Border color</param>
        /// <param name="bgFrom">Backround from</param>
        /// <param name="bgTo">Background target</param>
        /// <param name="gradMode">Gradient mode</param>
        public static void RoundedBox(XGraphics gfx,
            double x, double y, double w, double h, double borderW, int dEllipse,
            XColor penColor, XColor bgFrom, XColor bgTo, XLinearGradientMode gradMode)
        {
            // A zero width still builds a pen, so it is replaced with a transparent one and no
            // outline shows when no border is wanted.
            XPen borderPen = new XPen(penColor, borderW);
            if (borderW == 0) // No border specified
                borderPen = new XPen(XColors.Transparent, borderW);

            // The drawn box is inset from the requested rectangle on every side, by 3 points for
            // boxes up to 20 high and by 10 otherwise; for example, (10, 10, 200, 100) becomes
            // (20, 20, 180, 80).
            XRect contentRect = new XRect(x, y, w, h);

            if (h <= 20) // Small box
            {
                contentRect.Inflate(-3, -3);
            }             
            else
            {
                contentRect.Inflate(-10, -10);
            }
            // XRect is a struct, so bgRect is an independent copy and offsetting it leaves
            // contentRect in place.
            XRect bgRect = contentRect;

            if (borderW > 0) // For the shadow
                bgRect.Offset(borderW, borderW);

            // The white shape is drawn first and shifted by the border width, so the gradient box
            // drawn next covers all but a thin offset edge. Its corner size is dEllipse plus half
            // of it in integer division: 12 gives 18, 5 gives 7.
            gfx.DrawRoundedRectangle(new XSolidBrush(XColors.White), bgRect,
                    new XSize(dEllipse + dEllipse / 2, dEllipse + dEllipse / 2));

            // The gradient spans the inset rectangle, so its two colour ends fall at the visible
            // box edges.
            XLinearGradientBrush grad = new XLinearGradientBrush(contentRect,
                bgFrom, bgTo, gradMode);

            gfx.DrawRoundedRectangle(borderPen, grad, contentRect, new XSize(dEllipse, dEllipse));

            // For tall boxes the rectangle is shrunk further and moved 20 down. The translation
            // made from it is undone by Restore, so the graphics state after the call matches the
            // one before.
            if (h > 20) // Not a small box
            {
                contentRect.Inflate(-5, -5);

                // Move from left and top
                contentRect.Inflate(-10, -5);
                contentRect.Y += 20; // Vertical placement
                contentRect.Height -= 20;

                XGraphicsState gtbasic = gfx.Save();
                try
                {
                    gfx.TranslateTransform(contentRect.X, contentRect.Y);             
                }
                catch
                {
                }
                gfx.Restore(gtbasic);
            }
        }
        /// <summary>
        /// Draws a box
        /// </summary>
        /// <param name="gfx">Graphics context</param>
        /// <param name="x">X coord</param>
        /// <param name="y">Y coord</param>
        /// <param name="w">Width</param>
        /// <param name="h">Height</param>
        /// <param name="borderW">Border width</param>
        /// <param name="dEllipse">Degree of ellifsing tips</param>
        /// <param name="penColor">Border color</param>
        /// <param name="bgFrom">Backround from</param>
        /// <param name="bgTo">Background target</param>
        /// <param name="gradMode">Gradient mode</param>
        public static void RoundedBox2(XGraphics gfx,
            double x, double y, double w, double h, double borderW, int dEllipse,
            XColor penColor, XColor bgFrom, XColor bgTo, XLinearGradientMode gradMode)
        {
            XPen borderPen = new XPen(penColor, borderW);
            if (borderW == 0) // No border specified
                borderPen = new XPen(XColors.Transparent, borderW);

            // Unlike RoundedBox, no inset is applied, so the box fills exactly the given
            // rectangle; renderPage relies on this to line backgrounds up with rows.
            XRect contentRect = new XRect(x, y, w, h);
            XRect bgRect = contentRect;

            if (borderW > 0) // For the shadow
                bgRect.Offset(borderW, borderW);

            // The same offset white shadow as in RoundedBox, with corners one and a half times
            // dEllipse.
            gfx.DrawRoundedRectangle(new XSolidBrush(XColors.White), bgRect,
                    new XSize(dEllipse + dEllipse / 2, dEllipse + dEllipse / 2));

            XBrush grad = new XLinearGradientBrush(contentRect,
                bgFrom, bgTo, gradMode);

            if (bgFrom == bgTo)
                grad = new XSolidBrush(bgFrom); // Linear gradient will cause error

            gfx.DrawRoundedRectangle(borderPen, grad, contentRect, new XSize(dEllipse, dEllipse));
        }
    }

    /// <summary>
    /// TabularLayoutSystem
    /// </summary>
    public class PDFGrid
    {
        /// <summary>
        /// Render replaces this with the context of each newly added page, so it points at the page
        /// being drawn.
        /// </summary>
        private XGraphics gfx = null;
        private PdfDocument doc = null;

        /// <summary>
        /// Layout values are in points. LocationX and LocationY place the grid's top-left corner on
        /// the first page, and RowDistance is the gap added below each row.
        /// </summary>
        public double LocationX = 10, LocationY = 10,
            HeaderHeight = 15, 
            RowHeight = 20, RowDistance = 3;
        
        /// <summary>
        /// Margins is the inset from the grid edge to the header and rows; PageMargins is the space
        /// kept at the top and bottom of each page.
        /// </summary>
        public double Margins = 10, PageMargins = 20;
        /// <summary>
        /// Width is read only for the background frame, so it must be set when DrawBackgroundFrame
        /// is true.
        /// </summary>
        public double Width = 0;
        public bool DrawBackgroundFrame = false;
        
        public int RectangleRounding = 5;

        public XFont fontRow = null, fontAlternateRow = null, fontHeaderRow = null;

        /// <summary>
        /// txtCol colours row text; the header is drawn in MidnightBlue whatever is set here.
        /// </summary>
        public XSolidBrush txtCol, txtColAlternate;
        public double gridRowLineWidth = 0.5, 
            gridHeaderLineWidth = 1.5;
        public XColor bgRow, bgAlternateRow, bgHeader; // Background color

        public XColor bgRowEnd, bgAlternateRowEnd, bgHeaderEnd; // Background color gradient ends

        public XColor gridColor, gridColorHeader;

        public bool AlternateRows = true, 
            UseRowGradient = false, 
            UseHeaderGradient = false;

        public XLinearGradientMode gradientRow = XLinearGradientMode.BackwardDiagonal,
            gradientHeader = XLinearGradientMode.BackwardDiagonal;

        public List<PDFGridColumn> Columns = new List<PDFGridColumn>();
        public int NumberOfPages = 1;
        /// <summary>
        /// CalculateLayout appends one height per page, and Render reads it by page index for the
        /// background frame.
        /// </summary>
        public List<double> GridHeightPerPage = new List<double>();

        public List<PDFGridRow> Rows = new List<PDFGridRow>();

        public PDFGrid(PdfDocument doc, XGraphics gfx, double margins)
        {
            this.doc = doc;
            this.gfx = gfx;
            this.Margins = margins;
        }
        public void CalculateLayout()
        {
            // The header counts as one extra row so the page count leaves room for it; for
            // example, 40 rows give 41.
            int rowCount = Rows.Count + 1;
            // Rows fitting on a page after both margins at top and bottom. Example: a 792-point
            // page with PageMargins 20, Margins 10 and 20 + 3 per row gives (792 - 60) / 23 =
            // 31.8, truncated to 31.
            int rowsPerPage = (int)((gfx.PageSize.Height - 2 * (PageMargins + Margins)) / (RowHeight + RowDistance));

            // Continuing the example, 41 / 31 gives 1 full page, and since 41 > 31 a second page
            // is added.
            NumberOfPages = rowCount / rowsPerPage; // Number of complete pages
            if (rowCount > NumberOfPages * rowsPerPage) // Not direct division, so page(s) left that is not full
                NumberOfPages++;

            for (int i = 0; i < NumberOfPages; i++)
            {
                if (i == 0)
                {
                    // A lone first page is sized to its content: 11 rows (10 plus the header) give
                    // 11 * 23 + 15 + 2 * 10 = 288. A first page followed by others runs from
                    // LocationY down to the bottom page margin, for example 792 - 20 - 10 = 762.
                    if (i == NumberOfPages - 1) // Only this page?
                        GridHeightPerPage.Add(rowCount * (RowHeight + RowDistance)
                            + HeaderHeight + 2 * Margins);
                    else
                        GridHeightPerPage.Add(gfx.PageSize.Height - PageMargins - LocationY);
                }
                else if (i == NumberOfPages - 1) // Last page
                    GridHeightPerPage.Add(gfx.PageSize.Height - 2 * PageMargins);
                else // A middle page
                    GridHeightPerPage.Add(gfx.PageSize.Height - 2 * PageMargins);
            }
        }
        
        /// <summary>
        /// Draws every page counted by CalculateLayout, starting on the page gfx was created for.
        /// </summary>
        public void Render()
        {
            for (int i = 0; i < NumberOfPages; i++)
            {
                // Render background fram arround each page:
                if (DrawBackgroundFrame)
                {
                    // Later pages place the frame at PageMargins instead of LocationY, matching
                    // the height CalculateLayout gave them.
                    if (i == 0) // First page
                        PDFUtility.RoundedBox(gfx, LocationX,
                            LocationY, Width, GridHeightPerPage[i], 0.5, 12,
                            XColors.SteelBlue,
                            XColor.FromArgb(212, 224, 240),
                            XColor.FromArgb(253, 254, 254),
                            XLinearGradientMode.ForwardDiagonal);

                    else // Middle pages - same as last page for now
                        PDFUtility.RoundedBox(gfx, LocationX,
                            PageMargins, Width, GridHeightPerPage[i], 0.5, 12,
                            XColors.SteelBlue,
                           XColor.FromArgb(212, 224, 240),
                            XColor.FromArgb(253, 254, 254),
                            XLinearGradientMode.ForwardDiagonal);
                }

                renderPage(i);
            
                // No page is added after the last one. Each new page is Letter size, and yPos
                // restarts below the top margins so renderPage continues the rows there.
                if (NumberOfPages > 0 && i != NumberOfPages - 1) // Not last page
                {
                    // Create new page:
                    PdfPage page = doc.AddPage();
                    page.Size = PageSize.Letter;

                    gfx = XGraphics.FromPdfPage(page);

                    yPos = PageMargins + Margins;// Reset yPos
                }
            }
        }

        /// <summary>
        /// Drawing state shared across renderPage calls: yPos is the top of the next row,
        /// currentRowIndex is the first row not yet drawn, and rowWidth is the sum of column
        /// widths.
        /// </summary>
        double yPos;
        int currentRowIndex = 0;
        double rowWidth;

        private void renderPage(int pageIndex)
        {
            // Backgrounds extend cornerMove points beyond the columns on both sides, so the
            // rounded ends lie outside the text columns.
            double cornerMove = 15;
            // Header-row only on first page, on all other
            // pages only the rows it self is drawn
            if (pageIndex == 0) 
            {
                // rowWidth is summed only here, on the first page, and reused for every later
                // page.
                foreach (PDFGridColumn c in Columns)           
                    rowWidth += c.Width;

                // --- Print header row -----------------------
                double xPos = LocationX + Margins;
                yPos = LocationY + Margins;
                // The header background is 70% of HeaderHeight (15 gives 10.5), but yPos still
                // moves by the full HeaderHeight, leaving a gap before the first row.
                double headerHeight = HeaderHeight * 0.7;

                // UseRowGradient decides whether the header gets a gradient; when both colours are
                // equal, RoundedBox2 draws a solid fill.
                if (UseRowGradient) // Print brackround
                    PDFUtility.RoundedBox2(gfx, xPos - cornerMove,
                        yPos, rowWidth + 2 * cornerMove, headerHeight,
                        0, RectangleRounding, XColors.Transparent,
                        bgHeader, bgHeaderEnd,
                        XLinearGradientMode.ForwardDiagonal);
                else
                    PDFUtility.RoundedBox2(gfx, xPos - cornerMove,
                        yPos, rowWidth + 2 * cornerMove, headerHeight,
                        0, RectangleRounding, XColors.Transparent,
                        bgHeader, bgHeader,
                        XLinearGradientMode.ForwardDiagonal);

                // The first column's title height is used to centre every header title vertically,
                // so at least one column is required.
                XSize textHeight = gfx.MeasureString(Columns[0].Title, fontRow);

                double yTitlePos = yPos + (headerHeight - textHeight.Height) / 2;

                
                foreach (PDFGridColumn c in Columns) // Print header columns text
                {
                    gfx.DrawString(c.Title, fontHeaderRow, XBrushes.MidnightBlue,
                      new XRect(new XPoint(xPos, yTitlePos), new XSize(c.Width, headerHeight)),
                      XStringFormats.TopLeft);

                    xPos += c.Width;
                }
                yPos += HeaderHeight;
            }

            // Print rows that fit on current page:
            int rowsPerPage = (int)((gfx.PageSize.Height - PageMargins
                - Margins - yPos) / (RowHeight + RowDistance));
            // Rows left on this page are counted from the current yPos, so the first page, which
            // already holds the header, can fit fewer rows. Example: yPos 35 on a 792-point page
            // gives (792 - 20 - 10 - 35) / 23 = 31.
            for (int ri = currentRowIndex; ri < currentRowIndex + rowsPerPage; ri++)
            {
                // The final page usually holds fewer rows than fit, so the loop stops at the end
                // of the list.
                if (ri >= Rows.Count)
                    break;

                PDFGridRow row = Rows[ri];
                double xPos = LocationX + Margins;

                if (AlternateRows) // Use alternate backround
                {
                    // Even indices get bgRow and odd ones get bgAlternateRow. The index counts
                    // across pages, so the pattern carries on unbroken on the next page.
                    if (ri % 2 == 0) // Even
                    {
                        if (UseRowGradient) // Print brackround
                            PDFUtility.RoundedBox2(gfx, xPos - cornerMove,
                                yPos, rowWidth + 2 * cornerMove, RowHeight,
                                0, RectangleRounding, XColors.Transparent,
                                bgRow, bgRowEnd,
                                XLinearGradientMode.ForwardDiagonal);
                        else
                            PDFUtility.RoundedBox2(gfx, xPos - cornerMove,
                                yPos, rowWidth + 2 * cornerMove, RowHeight,
                                0, RectangleRounding, XColors.Transparent,
                                bgRow, bgRow,
                                XLinearGradientMode.ForwardDiagonal);
                    }
                    else // Odd
                    {
                        if (UseRowGradient) // Print brackround
                            PDFUtility.RoundedBox2(gfx, xPos - cornerMove,
                                yPos, rowWidth + 2 * cornerMove, RowHeight,
                                0, RectangleRounding, XColors.Transparent,
                                bgAlternateRow, bgAlternateRowEnd,
                                XLinearGradientMode.ForwardDiagonal);
                        else
                            PDFUtility.RoundedBox2(gfx, xPos - cornerMove,
                                yPos, rowWidth + 2 * cornerMove, RowHeight,
                                0, RectangleRounding, XColors.Transparent,
                                bgAlternateRow, bgAlternateRow,
                                XLinearGradientMode.ForwardDiagonal);
                    }
                }
                else
                {
                    if (UseRowGradient) // Print brackround
                        PDFUtility.RoundedBox2(gfx, xPos - cornerMove,
                            yPos, rowWidth + 2*cornerMove, RowHeight,
                            0, RectangleRounding, XColors.Transparent,
                            bgRow, bgRowEnd,
                            XLinearGradientMode.ForwardDiagonal);
                    else
                        PDFUtility.RoundedBox2(gfx, xPos - cornerMove,
                            yPos, rowWidth + 2 * cornerMove, RowHeight,
                            0, RectangleRounding, XColors.Transparent,
                            bgRow, bgRow,
                            XLinearGradientMode.ForwardDiagonal);
                }
                // Text on row
                for (int ci = 0; ci < Columns.Count; ci++)
                {
                    // Each row must hold at least as many cells as there are columns.
                    string cell = row.Cells[ci];
                    // Adjust for size depending on column width:
                    bool done = false;
                    XSize s;
                    // Text wider than its column is cut one character at a time until it fits, or
                    // until fewer than two characters remain, which may still overflow. Example:
                    // in a 60-point column a long label keeps losing its last character until its
                    // measured width is at most 60.
                    do
                    {
                        s = gfx.MeasureString(cell, fontRow);
                        if (s.Width <= Columns[ci].Width) // ok fits
                            done = true;
                        else // Does not fit
                        {
                            // Remove last letter and try again:
                            cell = cell.Substring(0, cell.Length - 1);

                            // Avoid infinite looping:
                            if (cell.Length < 2)
                                done = true; 
                        }
                    }
                    while (!done);

                    s = gfx.MeasureString(cell, fontRow);
                    // Centres the text vertically: in a 20-point row, text 10 points high starts 5
                    // points below the row top.
                    double yTextPos = yPos + (RowHeight - s.Height) / 2;

                    gfx.DrawString(cell, fontRow, txtCol,
                        new XRect(new XPoint(xPos, yTextPos), new XSize(Columns[ci].Width, RowHeight)),
                       XStringFormats.TopLeft);
                    
                    xPos += Columns[ci].Width;
                }
                yPos += RowHeight + RowDistance;
            }
            // Advances by the page capacity even when the page ran out of rows first; the next
            // page starts from this index.
            currentRowIndex += rowsPerPage;
        }
    }
    
    /// <summary>
    /// Column in PDF grid
    /// </summary>
    public class PDFGridColumn
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="title"></param>
        /// <param name="w"></param>
        public PDFGridColumn(string title, double w, XStringAlignment al = XStringAlignment.Near)
        {
            // Alignment defaults to Near when omitted.
            this.Title = title;
            this.Width = w;
            this.Allignemt = al;
        }
        public string Title = "";
        public double Width = 100;
        public XStringAlignment Allignemt;
    }
    /// <summary>
    /// Row in PDF grid
    /// </summary>
    public class PDFGridRow
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cells"></param>
        public PDFGridRow(List<string> cells = null)
        {
            // A null or omitted list becomes an empty one, so Cells is never null after
            // construction; a list passed in is kept by reference, not copied.
            this.Cells = cells ?? new List<string>();
        }
        public List<string> Cells = new List<string>();
    }
}
