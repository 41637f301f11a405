/*
 * Viewer display flags for a PDF: hiding the toolbar, menu bar and window UI, fitting the window
 * and centering it. With no constructor every flag starts false, and each changes only through its
 * own setter with no checks or links between them.
 */
#region Using directives


#endregion Using directives

namespace Infragistics.Documents.Report.Preferences.PDF
{
	internal class Viewer : IViewer
	{
		#region Members

		private bool _hideToolbar;
		private bool _hideMenubar;
		private bool _hideWindowUI;
		private bool _fitWindow;
		private bool _centerWindow;

		#endregion Members

		#region Properties
		
		#region Public

		public bool CenterWindow
		{
			get
			{
				return _centerWindow;
			}
			set
			{
				_centerWindow = value;
			}
		}

		public bool FitWindow
		{
			get
			{
				return _fitWindow;
			}
			set
			{
				_fitWindow = value;
			}
		}

		public bool HideMenubar
		{
			get
			{
				return _hideMenubar;
			}
			set
			{
				_hideMenubar = value;
			}
		}

		public bool HideToolbar
		{
			get
			{
				return _hideToolbar;
			}
			set
			{
				_hideToolbar = value;
			}
		}

		public bool HideWindowUI
		{
			get
			{
				return _hideWindowUI;
			}
			set
			{
				_hideWindowUI = value;
			}
		}

		#endregion Public

		#endregion Properties

	}
}
