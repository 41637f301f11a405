/*
 * Top-level preference container that builds one PDF, one XPS and one printing preference object
 * at construction and returns those same objects from read-only properties, so settings are
 * changed on the returned objects rather than by replacing them.
 */
#region Using directives


using Infragistics.Documents.Report.Preferences.Printing;
using Infragistics.Documents.Report.Preferences.PDF;
using Infragistics.Documents.Report.Preferences.XPS;

#endregion Using directives

namespace Infragistics.Documents.Report.Preferences
{
	internal class Preferences : IPreferences
	{
		#region Members

		private IPdfPreferences _pdf;
		private IXpsPreferences _xps;
		private IPrintPreferences _printing;

		#endregion Members

		#region Constructors

		public Preferences()
		{
			_pdf = new PdfPreferences();
			_xps = new XpsPreferences();
			_printing = new PrintPreferences();
		}

		#endregion Constructors

		#region Properties
		#region Public

		public IPdfPreferences PDF
		{
			get
			{
				return _pdf;
			}
		}

		public IPrintPreferences Printing
		{
			get
			{
				return _printing;
			}
		}

		public IXpsPreferences XPS
		{
			get
			{
				return _xps;
			}
		}
		#endregion Public
		#endregion Properties
	}
}
