/*
 * Groups the PDF options for a report: info, encryption, viewer and signature settings, each
 * created once in the constructor and exposed through read-only properties. Every read returns the
 * same object, so changes are made on that object rather than by replacing it.
 */
#region Using directives


using Infragistics.Documents.PDF;

using System.Security.Permissions;

#endregion Using directives

namespace Infragistics.Documents.Report.Preferences.PDF
{
	internal class PdfPreferences : IPdfPreferences
	{
		#region Members

		private IPdfInfo _info;
		private IEncryptor _encryptor;
		private IViewer _viewer;
		private ISignature _signature;

		#endregion Members

		#region Constructors

		public  PdfPreferences( )
		{
			_info = new PdfInfo();
			_encryptor = new Encryptor();
			_viewer = new Viewer();
			_signature = new Signature();

		}

		#endregion Constructors

		#region Properties
		#region Public
		public IEncryptor Encryptor
		{
			get
			{
				return _encryptor;
			}
		}

		public IPdfInfo Info
		{
			get
			{
				return _info;
			}
		}

		public ISignature Signature
		{
			get
			{
				return _signature;
			}
		}

		public IViewer Viewer
		{
			get
			{
				return _viewer;
			}
		}
		#endregion Public
		#endregion Properties
	}
}
