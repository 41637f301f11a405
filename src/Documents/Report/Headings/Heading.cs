using Infragistics.Documents.Report.Headings;
using Infragistics.Documents.Report.Text;
namespace Infragistics.Documents.Report.Headings {
	/// <summary>
	/// Represents the heading of one level.
	/// </summary>
	internal class Heading {
		
		/// <summary>
		/// Level.
		/// </summary>
		private int _level;
		
		/// <summary>
		/// Text itself.
		/// </summary>
		private Infragistics.Documents.Report.Text.Text _text;
		
		/// <summary>
		/// Constructs a new heading.
		/// </summary>
		/// <param name="level">Level of the heading.</param>
		/// <param name="text">Text of the heading.</param>
		public Heading(int level, Infragistics.Documents.Report.Text.Text text) {
			// The level is stored as given, with no check on its range.
			this._level = level;
			this._text = text;
		}
		
		/// <summary>
		/// Gets level of the heading.
		/// </summary>
		public int Level {
			// Value passed at construction; it never changes afterwards.
			get {
				return this._level;
			}
		}
		
		/// <summary>
		/// Gets the text of the heading.
		/// </summary>
		public Infragistics.Documents.Report.Text.Text Text {
			// The same text object passed to the constructor, not a copy.
			get {
				return this._text;
			}
		}
	}
}
