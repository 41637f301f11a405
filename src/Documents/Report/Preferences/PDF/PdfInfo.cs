/*
 * PDF metadata options: which author field to use, starting as AuthorType.Author, and whether to
 * show the creator, which stays false until set because the constructor leaves it alone.
 */
#region Using directives


#endregion Using directives

namespace Infragistics.Documents.Report.Preferences.PDF
{
	internal class PdfInfo : IPdfInfo
	{
		#region Members
		private AuthorType _authorType;
		private bool _showCreator;
		#endregion Members

		#region Constructors

		public PdfInfo( )
		{
			_authorType = AuthorType.Author;
		}
		#endregion Constructors

		#region Properties
		#region Public

		public AuthorType AuthorType
		{
			get
			{
				return _authorType;
			}
			set
			{
				_authorType = value;
			}
		}

		public bool ShowCreator
		{
			get
			{
				return _showCreator;
			}
			set
			{
				_showCreator = value;
			}
		}
		#endregion Public
		#endregion Properties
	}
}
