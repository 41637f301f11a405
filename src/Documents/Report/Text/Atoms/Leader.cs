/*
 * Atom recording which LeaderFormat fills a gap, with the style and hyperlink passed to the base.
 * No width or fill character is stored here, and Type reports AtomType.Leader.
 */
namespace Infragistics.Documents.Report.Text.Atoms
{
	#region Leader Class

	internal class Leader : Atom
	{
		#region Fields

		private LeaderFormat _format;

		#endregion Fields

		#region Constructor

		public Leader( LeaderFormat format, Style style, Hyperlink hyperlink )
			: base( style, hyperlink )
		{
			_format = format;
		}

		#endregion Constructor

		#region Type

		public override AtomType Type
		{
			get { return AtomType.Leader; }
		}

		#endregion Type

		#region Format

		public LeaderFormat Format
		{
			get { return _format; }
		}

		#endregion Format
	} 

	#endregion Leader Class
}
