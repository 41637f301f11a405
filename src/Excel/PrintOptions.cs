using System;
using System.Runtime.InteropServices;

namespace Infragistics.Excel
{
	#region PrintOptions

	/// <summary>
	/// Settings used when a worksheet is printed.
	/// </summary>
	[ComVisible( true )]
	public class PrintOptions
	{
		private string header = string.Empty;
		private string footer = string.Empty;
		private bool printGridlines;
		private bool printRowAndColumnHeaders;
		private bool centerHorizontally;
		private bool centerVertically;
		private bool draftQuality;
		private bool printInBlackAndWhite;
		private double topMargin = 1;
		private double bottomMargin = 1;
		private double leftMargin = 0.75;
		private double rightMargin = 0.75;
		private double headerMargin = 0.5;
		private double footerMargin = 0.5;
		private int maxPagesHorizontally = 1;
		private int maxPagesVertically = 1;
		private int numberOfCopies = 1;
		private int resolution = 600;
		private int verticalResolution = 600;
		private int startPageNumber = 1;
		private int scalingFactor = 100;
		private Orientation orientation = Orientation.Default;
		private PageNumbering pageNumbering = PageNumbering.Automatic;
		private PageOrder pageOrder = PageOrder.DownThenOver;
		private PaperSize paperSize = PaperSize.Letter;
		private PrintErrors printErrors = PrintErrors.PrintAsDisplayed;
		private PrintNotes printNotes = PrintNotes.DontPrint;
		private ScalingType scalingType = ScalingType.UseScalingFactor;

		/// <summary>Gets or sets the page header.</summary>
		public string Header { get { return this.header; } set { this.header = value ?? string.Empty; } }

		/// <summary>Gets or sets the page footer.</summary>
		public string Footer { get { return this.footer; } set { this.footer = value ?? string.Empty; } }

		/// <summary>Gets or sets whether gridlines are printed.</summary>
		public bool PrintGridlines { get { return this.printGridlines; } set { this.printGridlines = value; } }

		/// <summary>Gets or sets whether row and column headers are printed.</summary>
		public bool PrintRowAndColumnHeaders { get { return this.printRowAndColumnHeaders; } set { this.printRowAndColumnHeaders = value; } }

		/// <summary>Gets or sets whether the sheet is centered horizontally on the page.</summary>
		public bool CenterHorizontally { get { return this.centerHorizontally; } set { this.centerHorizontally = value; } }

		/// <summary>Gets or sets whether the sheet is centered vertically on the page.</summary>
		public bool CenterVertically { get { return this.centerVertically; } set { this.centerVertically = value; } }

		/// <summary>Gets or sets whether the sheet prints in draft quality.</summary>
		public bool DraftQuality { get { return this.draftQuality; } set { this.draftQuality = value; } }

		/// <summary>Gets or sets whether the sheet prints in black and white.</summary>
		public bool PrintInBlackAndWhite { get { return this.printInBlackAndWhite; } set { this.printInBlackAndWhite = value; } }

		/// <summary>Gets or sets the top margin, in inches.</summary>
		public double TopMargin { get { return this.topMargin; } set { this.topMargin = value; } }

		/// <summary>Gets or sets the bottom margin, in inches.</summary>
		public double BottomMargin { get { return this.bottomMargin; } set { this.bottomMargin = value; } }

		/// <summary>Gets or sets the left margin, in inches.</summary>
		public double LeftMargin { get { return this.leftMargin; } set { this.leftMargin = value; } }

		/// <summary>Gets or sets the right margin, in inches.</summary>
		public double RightMargin { get { return this.rightMargin; } set { this.rightMargin = value; } }

		/// <summary>Gets or sets the header margin, in inches.</summary>
		public double HeaderMargin { get { return this.headerMargin; } set { this.headerMargin = value; } }

		/// <summary>Gets or sets the footer margin, in inches.</summary>
		public double FooterMargin { get { return this.footerMargin; } set { this.footerMargin = value; } }

		/// <summary>Gets or sets the number of pages across when fitting to pages.</summary>
		public int MaxPagesHorizontally { get { return this.maxPagesHorizontally; } set { this.maxPagesHorizontally = value; } }

		/// <summary>Gets or sets the number of pages down when fitting to pages.</summary>
		public int MaxPagesVertically { get { return this.maxPagesVertically; } set { this.maxPagesVertically = value; } }

		/// <summary>Gets or sets the number of copies.</summary>
		public int NumberOfCopies { get { return this.numberOfCopies; } set { this.numberOfCopies = value; } }

		/// <summary>Gets or sets the horizontal print resolution.</summary>
		public int Resolution { get { return this.resolution; } set { this.resolution = value; } }

		/// <summary>Gets or sets the vertical print resolution.</summary>
		public int VerticalResolution { get { return this.verticalResolution; } set { this.verticalResolution = value; } }

		/// <summary>Gets or sets the first page number.</summary>
		public int StartPageNumber { get { return this.startPageNumber; } set { this.startPageNumber = value; } }

		/// <summary>Gets the scaling factor, in percent.</summary>
		public int ScalingFactor { get { return this.scalingFactor; } set { this.SetScalingFactor( value, true ); } }

		/// <summary>Gets or sets the orientation.</summary>
		public Orientation Orientation { get { return this.orientation; } set { this.orientation = value; } }

		internal Orientation OrientationResolved
		{
			get { return this.orientation == Orientation.Landscape ? Orientation.Landscape : Orientation.Portrait; }
		}

		/// <summary>Gets or sets how pages are numbered.</summary>
		public PageNumbering PageNumbering { get { return this.pageNumbering; } set { this.pageNumbering = value; } }

		/// <summary>Gets or sets the order pages print in.</summary>
		public PageOrder PageOrder { get { return this.pageOrder; } set { this.pageOrder = value; } }

		/// <summary>Gets or sets the paper size.</summary>
		public PaperSize PaperSize { get { return this.paperSize; } set { this.paperSize = value; } }

		/// <summary>Gets or sets how error values print.</summary>
		public PrintErrors PrintErrors { get { return this.printErrors; } set { this.printErrors = value; } }

		/// <summary>Gets or sets how notes print.</summary>
		public PrintNotes PrintNotes { get { return this.printNotes; } set { this.printNotes = value; } }

		/// <summary>Gets or sets whether the sheet is scaled by a factor or fitted to pages.</summary>
		public ScalingType ScalingType { get { return this.scalingType; } set { this.scalingType = value; } }

		internal void SetScalingFactor( int value, bool verify )
		{
			if ( verify && ( value < 10 || 400 < value ) )
				throw new ArgumentOutOfRangeException( "value", value, Infragistics.Shared.SR.GetString( "LE_ArgumentOutOfRangeException_ScalingFactor" ) );

			this.scalingFactor = value;
		}
	}

	#endregion // PrintOptions

	#region Enums

	/// <summary>The page orientation.</summary>
	public enum Orientation
	{
		/// <summary>Portrait.</summary>
		Portrait = 0,
		/// <summary>Landscape.</summary>
		Landscape = 1,
		/// <summary>The printer's default.</summary>
		Default = 2,
	}

	/// <summary>How pages are numbered.</summary>
	public enum PageNumbering
	{
		/// <summary>Automatic.</summary>
		Automatic = 0,
		/// <summary>From the start page number.</summary>
		UseStartPageNumber = 1,
	}

	/// <summary>The order pages print in.</summary>
	public enum PageOrder
	{
		/// <summary>Down, then over.</summary>
		DownThenOver = 0,
		/// <summary>Over, then down.</summary>
		OverThenDown = 1,
	}

	/// <summary>How error values print.</summary>
	public enum PrintErrors
	{
		/// <summary>As displayed.</summary>
		PrintAsDisplayed = 0,
		/// <summary>Blank.</summary>
		DontPrint = 1,
		/// <summary>As dashes.</summary>
		PrintAsDashes = 2,
		/// <summary>As #N/A.</summary>
		PrintAsNA = 3,
	}

	/// <summary>How notes print.</summary>
	public enum PrintNotes
	{
		/// <summary>Not printed.</summary>
		DontPrint,
		/// <summary>As displayed.</summary>
		PrintAsDisplayed,
		/// <summary>At the end of the sheet.</summary>
		PrintAtEndOfSheet,
	}

	/// <summary>Whether a sheet is scaled by a factor or fitted to pages.</summary>
	public enum ScalingType
	{
		/// <summary>By the scaling factor.</summary>
		UseScalingFactor,
		/// <summary>Fitted to pages.</summary>
		FitToPages,
	}

	/// <summary>Paper sizes as the format numbers them.</summary>
	public enum PaperSize
	{
		/// <summary>Undefined.</summary>
		Undefined = 0,
		/// <summary>Letter.</summary>
		Letter = 1,
		/// <summary>Legal.</summary>
		Legal = 5,
		/// <summary>A3.</summary>
		A3 = 8,
		/// <summary>A4.</summary>
		A4 = 9,
		/// <summary>A5.</summary>
		A5 = 11,
	}

	/// <summary>The panes of a split or frozen worksheet window.</summary>
	internal enum PaneLocation
	{
		BottomRight = 0,
		TopRight = 1,
		BottomLeft = 2,
		TopLeft = 3,
	}

	#endregion // Enums
}
