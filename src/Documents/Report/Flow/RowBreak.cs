using System;
using Infragistics.Documents.Report;
using Infragistics.Documents.Report.Flow;
namespace Infragistics.Documents.Report.Flow {
	
	/// <summary>
	/// Represents a row break in flows.
	/// </summary>
	internal class RowBreak : Element {
		
		/// <summary>
		/// Constructs a new row break.
		/// </summary>
		public RowBreak(Report report) : 
				base(report) {
		}
		
		/// <summary>
		/// Transfers the processing to the visitor object.
		/// </summary>
		/// <param name="visitor">Visitor object to transfer the processing to.</param>
		public override void Process(Visitor visitor) {
			// A row break has no children, so Process and Exit are sent one after the other.
			visitor.Process(this);
			visitor.Exit(this);
		}
		
		/// <summary>
		/// Gets the type of the current element.
		/// </summary>
		public override ElementType Type {
			get {
				return ElementType.FlowRowBreak;
			}
		}
	}
}
