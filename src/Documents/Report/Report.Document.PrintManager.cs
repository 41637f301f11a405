/*
 * Prints projection pages through a System.Drawing.Printing PrintDocument. Print stores the pages,
 * resets _index and starts the job. Before each page the document raises QueryPageSettings and
 * then PrintPage; both read _index, and PrintPage advances it, so the settings are chosen for the
 * page about to print. Page sizes are treated as 1/72 inch and converted to and from the printer's
 * hundredths of an inch.
 */
namespace Infragistics.Documents.Report {
	using System;
	using System.Drawing.Printing;
	using Infragistics.Documents.Report.Projection;
	using Draw = Infragistics.Documents.Graphics;

	/// <exclude/>
	/// <published>false</published>
	/// <summary>
	/// The <see cref="PrintManager"/> class.
	/// </summary>
	internal class PrintManager {
		private Report _report;
		private PrintDocument _pd;
		private PrinterSettings.PaperSizeCollection _paperSizes;
		private ProjectionPageCollection _pages;
		private int _index;

		public PrintManager(Report report, string printerName) {
			this._report = report;			
			this._pd = new PrintDocument();
			this._pd.QueryPageSettings += new QueryPageSettingsEventHandler(QueryPageSettings);
			this._pd.PrintPage += new PrintPageEventHandler(PrintPage);
			if ( printerName != null ) {
				this._pd.PrinterSettings.PrinterName = printerName;
			}

			// Read after the printer name is set, so the list comes from the chosen printer.
			this._paperSizes = this._pd.PrinterSettings.PaperSizes;
		}

		public void Print(ProjectionPageCollection pages) {
			this._pages = pages;
			this._index = 0;
			this._pd.Print();			
		}
		
		/// <summary>
		/// Maps a named paper preference to a PaperKind and returns the first paper of that kind on
		/// the printer. Returns null when none matches or when the preference is not a named size.
		/// </summary>
		private PaperSize GetPaperSize() {
			Preferences.Printing.PaperSize paperSize = this._report.Preferences.Printing.PaperSize;
			PaperKind paperKind;
			switch ( paperSize ) {
				case Preferences.Printing.PaperSize.Letter: {
						paperKind = PaperKind.Letter;
						break;
					}
				case Preferences.Printing.PaperSize.Legal: {
						paperKind = PaperKind.Legal;
						break;
					}
				case Preferences.Printing.PaperSize.Ledger: {
						paperKind = PaperKind.Ledger;
						break;
					}
				case Preferences.Printing.PaperSize.Tabloid: {
						paperKind = PaperKind.Tabloid;
						break;
					}
				case Preferences.Printing.PaperSize.Statement: {
						paperKind = PaperKind.Statement;
						break;
					}
				case Preferences.Printing.PaperSize.Executive: {
						paperKind = PaperKind.Executive;
						break;
					}
				case Preferences.Printing.PaperSize.Folio: {
						paperKind = PaperKind.Folio;
						break;
					}
				case Preferences.Printing.PaperSize.Quarto: {
						paperKind = PaperKind.Quarto;
						break;
					}
				case Preferences.Printing.PaperSize.A5: {
						paperKind = PaperKind.A5;
						break;
					}
				case Preferences.Printing.PaperSize.A4: {
						paperKind = PaperKind.A4;
						break;
					}
				case Preferences.Printing.PaperSize.A3: {
						paperKind = PaperKind.A3;
						break;
					}
				default: {
						return null;
					}
			}

			foreach ( PaperSize current in this._paperSizes ) {
				if ( paperKind == current.Kind ) {
					return current;
				}
			}

			return null;
		}

		/// <summary>
		/// An exact match returns at once. Otherwise, among papers at least as large in both
		/// dimensions, it picks the one with the smallest Euclidean excess, and returns null if
		/// none fits. For example, for 850x1100 a paper of 850x1400 (excess 300) beats 1169x1654.
		/// </summary>
		private PaperSize GetPaperSize(float width, float height) {
			PaperSize paper = null;
			double error = Double.MaxValue;

			foreach ( PaperSize current in this._paperSizes ) {
				float w = current.Width - width;
				float h = current.Height - height;
				if ( w == 0 && h == 0 ) {
					return current;
				}

				if ( w >= 0 && h >= 0 ) {
					double temp = Math.Sqrt(w * w + h * h);
					if ( error > temp ) {
						error = temp;
						paper = current;
					}
				}
			}

			return paper;
		}

		/// <summary>
		/// With FitToMargins, the page is scaled to the printable area, converted to points by
		/// 72/100. In landscape, the area's height is matched to the page width. Otherwise the
		/// origin is shifted back by the hard margins.
		/// </summary>
		private void PrintPage(object sender, PrintPageEventArgs ev) {
			ProjectionPage page = this._pages[this._index];
			Infragistics.Documents.Graphics.Graphics graphics = new Draw.Graphics(ev.Graphics);
			if ( this._report.Preferences.Printing.FitToMargins ) {
				if ( ev.PageSettings.Landscape ) {
					graphics.Scale(ev.PageSettings.PrintableArea.Height * 72F / 100 / page.Width, ev.PageSettings.PrintableArea.Width * 72F / 100 / page.Height);
				}
				else {
					graphics.Scale(ev.PageSettings.PrintableArea.Width * 72F / 100 / page.Width, ev.PageSettings.PrintableArea.Height * 72F / 100 / page.Height);
				}
			}
			else {
				graphics.Translate(-ev.PageSettings.HardMarginX * 72F / 100, -ev.PageSettings.HardMarginY * 72F / 100);
			}

			page.Draw(graphics);
			// HasMorePages stays true while pages remain, so the document keeps raising both
			// events.
			this._index++;
			if ( this._index < this._pages.Count ) {
				ev.HasMorePages = true;			
			}
			else {
				ev.HasMorePages = false;
			}
		}

		private void QueryPageSettings(object sender, QueryPageSettingsEventArgs ev) {
			PaperSize paper = null;
			float paperWidth = 0;
			float paperHeight = 0;
			Preferences.Printing.PaperSize paperSize = this._report.Preferences.Printing.PaperSize;
			switch ( paperSize ) {
				case Preferences.Printing.PaperSize.Default: {
						break;
					}
				// Converts the page to hundredths, for example 612x792 points to 850x1100, and
				// passes the shorter side first.
				case Preferences.Printing.PaperSize.Auto: {
						ProjectionPage page = this._pages[this._index];
						paperWidth = page.Width * 100 / 72;
						paperHeight = page.Height * 100 / 72;
						if ( paperWidth < paperHeight ) {
							paper = this.GetPaperSize(paperWidth, paperHeight);
						}
						else {
							paper = this.GetPaperSize(paperHeight, paperWidth);
						}

						break;
					}
				default: {
						paper = this.GetPaperSize();
						if ( paper != null ) {
							paperWidth = paper.Width;
							paperHeight = paper.Height;
						}
						break;
					}
			}

			ev.PageSettings.PaperSize = paper;

			Preferences.Printing.PaperOrientation orientation = this._report.Preferences.Printing.PaperOrientation;
			switch ( orientation ) {
				case Preferences.Printing.PaperOrientation.Default: {
						break;
					}
				// Landscape is used when the width is greater than the height. With Default paper,
				// both values stay 0, so the result is portrait.
				case Preferences.Printing.PaperOrientation.Auto: {
						if ( paperWidth > paperHeight ) {
							ev.PageSettings.Landscape = true;
						}
						else {
							ev.PageSettings.Landscape = false;
						}

						break;
					}
				case Preferences.Printing.PaperOrientation.Portrait: {
						ev.PageSettings.Landscape = false;
						break;
					}
				case Preferences.Printing.PaperOrientation.Landscape: {
						ev.PageSettings.Landscape = true;
						break;
					}
			}

			ev.PageSettings.Margins.Left = 0;
			ev.PageSettings.Margins.Right = 0;
			ev.PageSettings.Margins.Top = 0;
			ev.PageSettings.Margins.Bottom = 0;
		}
	}
}
