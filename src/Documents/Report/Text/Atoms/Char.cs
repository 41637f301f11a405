/*
 * Atom holding a single character together with the style and hyperlink passed to the base. Its
 * Type always reports AtomType.Char, so callers can dispatch on it without a cast.
 */
namespace Infragistics.Documents.Report.Text.Atoms
{
	#region Char Class

	internal class Char : Atom
	{
		#region Fields

		private char _value;

		#endregion Fields

		#region Constructor

		public Char( char value, Style style, Hyperlink hyperlink )
			: base( style, hyperlink )
		{
			_value = value;
		}

		#endregion Constructor

		#region Type

		public override AtomType Type
		{
			get { return AtomType.Char; }
		}

		#endregion Type

		#region Value

		public char Value
		{
			get { return _value; }
		}

		#endregion Value
	} 

	#endregion Char Class
}
