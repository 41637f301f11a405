/*
 * Atom holding the PageNumberFormat for a page number together with its style and hyperlink. The
 * format is stored as given, and Type always reports AtomType.PageNumber so callers can tell it
 * from other atoms.
 */
using Infragistics.Documents.Report.Text;

namespace Infragistics.Documents.Report.Text.Atoms
{
	#region PageNumber Class

	internal class PageNumber : Atom
	{
		#region Fields

		private PageNumberFormat _format;

		#endregion Fields

		#region Constructor

		public PageNumber( PageNumberFormat format, Style style, Hyperlink hyperlink )
			: base( style, hyperlink )
		{
			_format = format;
		}

		#endregion Constructor

		#region Type

		public override AtomType Type
		{
			get { return AtomType.PageNumber; }
		}

		#endregion Type

		#region Format

		public PageNumberFormat Format
		{
			get { return _format; }
		}

		#endregion Format
	} 

	#endregion PageNumber Class
}
