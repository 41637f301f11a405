/*
 * Atom that carries only a format string plus the style and hyperlink passed to the base. No date
 * value is stored here, and Type always reports AtomType.DateTime.
 */
namespace Infragistics.Documents.Report.Text.Atoms
{
	#region DateTime Class

	internal class DateTime : Atom
	{
		#region Fields

		private string _format;

		#endregion Fields

		#region Constructor

		public DateTime( string format, Style style, Hyperlink hyperlink )
			: base( style, hyperlink )
		{
			_format = format;
		}

		#endregion Constructor

		#region Type

		public override AtomType Type
		{
			get { return AtomType.DateTime; }
		}

		#endregion Type

		#region Format

		public string Format
		{
			get { return _format; }
		}

		#endregion Format
	} 

	#endregion DateTime Class
}
