/*
 * Printing options: paper size and orientation both start at their Default enum values, and
 * FitToMargins starts false because the constructor leaves it unset. All three are plain stored
 * values with no checks, changed only through their setters.
 */
#region Using directives


using Infragistics.Documents.Report.Preferences.Printing;

#endregion Using directives

namespace Infragistics.Documents.Report.Preferences.Printing
{
	internal class PrintPreferences : IPrintPreferences
	{
		#region Members

		private PaperSize _paperSize;
		private PaperOrientation _paperOrientation;
		private bool _fitToMargins;

		#endregion Members

		#region Constructors

		public PrintPreferences()
		{
			_paperSize = PaperSize.Default;
			_paperOrientation = PaperOrientation.Default;
		}

		#endregion Constructors

		#region Properties
		#region Public

		public bool FitToMargins
		{
			get
			{
				return _fitToMargins;
			}
			set
			{
				_fitToMargins = value;
			}
		}

		public PaperOrientation PaperOrientation
		{
			get
			{
				return _paperOrientation;
			}
			set
			{
				_paperOrientation = value;
			}
		}

		public PaperSize PaperSize
		{
			get
			{
				return _paperSize;
			}
			set
			{
				_paperSize = value;
			}
		}
		#endregion Public

		#endregion Properties

	}
}
