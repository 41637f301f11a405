/*
 * Atom carrying the name of a merge code along with its style and hyperlink. The name is stored
 * without any check, and Type always reports AtomType.MergeCode.
 */
namespace Infragistics.Documents.Report.Text.Atoms
{
	#region MergeCode Class

	internal class MergeCode : Atom
	{
		#region Fields

		private string _name;

		#endregion Fields

		#region Constructor

		public MergeCode( string name, Style style, Hyperlink hyperlink )
			: base( style, hyperlink )
		{
			_name = name;
		}

		#endregion Constructor

		#region Type

		public override AtomType Type
		{
			get { return AtomType.MergeCode; }
		}

		#endregion Type

		#region Name

		public string Name
		{
			get { return _name; }
		}

		#endregion Name
	} 

	#endregion MergeCode Class
}
