using Infragistics.Documents.Report;
namespace Infragistics.Documents.Report.List {
	/// <summary>
	/// List of children of the element.
	/// </summary>
	internal class ItemCollection : System.Collections.Generic.List<ListItem> {
		
		/// <summary>
		/// Constructs a new collection.
		/// </summary>
		public ItemCollection() {
		}
	}
}
