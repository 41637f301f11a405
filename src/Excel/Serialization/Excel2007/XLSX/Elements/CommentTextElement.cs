using System;
using System.Xml;
using Infragistics.Excel.Serialization.Excel2007.XLSX.Elements;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	/// <summary>
	/// Represents the <b>text</b> element.
	/// </summary>
	/// <remarks>
	/// <para class="note"><b>Note:</b> This element is contained in a namespace that must be provided for load and save operations to succeed. Use the&nbsp;<see cref="XLSXNamespaceManager"/>&nbsp;class's methods and properties to ensure that the element type is loaded from and saved to the correct namespace.</para>
	/// </remarks>
	internal class CommentTextElement : XLSXElementBase
	{
		#region Constants

		/// <summary>
		/// The local name, <b>text</b>, for this element.
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note:</b> This element is contained in a namespace that must be provided for load and save operations to succeed. Use the&nbsp;<see cref="XLSXNamespaceManager"/>&nbsp;class's methods and properties to ensure that the element type is loaded from and saved to the correct namespace.</para>
		/// </remarks>
		public const string LocalName = "text";

		/// <summary>
		/// The fully-qualified element name for this element.
		/// </summary>
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/text";

		#endregion //Constants

		#region Base Class Overrides

		#region Type

		/// <summary>
		/// Returns a value indicating the type of this element.
		/// </summary>
		public override XLSXElementType Type
		{
			get { return XLSXElementType.text; }
		}

		#endregion //Type

		#region Load

		/// <summary>
		/// Reads the XML element from the package part during a load operation.
		/// </summary>
		/// <param name="manager">The currently active <see cref="Excel2007WorkbookSerializationManager"/>.</param>
		/// <param name="element">The <see cref="XmlElement"/> currently being saved.</param>
		/// <param name="value">The value returned by <see cref="XLSXElementBase.GetAttributes"/> for this element.</param>
		/// <remarks>
		/// <para class="body">
		/// The <b>Load</b> method is called by the <see cref="Excel2007WorkbookSerializationManager"/> containing this element to allow the element to read the XML from the package.  If the <b>Load</b> method returns <b>null</b>, the <see cref="Excel2007WorkbookSerializationManager"/> continues iterating through this element's child elements by calling <see cref="XLSXElementBase.GetElements"/>.  However, if a non-<b>null</b> value is returned, the <see cref="Excel2007WorkbookSerializationManager"/> will recursively invoke the Load method for the returned element. This process continues until the <b>Load</b> method returns <b>null</b>.
		/// </para>
		/// </remarks>
		protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
		{
			// do nothing
		}

		#endregion //Load

		#region Save

		/// <summary>
		/// Writes the XML element to the package part during a save operation.
		/// </summary>
		/// <param name="manager">The currently active <see cref="Excel2007WorkbookSerializationManager"/>.</param>
		/// <param name="element">The <see cref="XmlElement"/> currently being saved.</param>
		/// <param name="value">The <b>String</b> value to store in the indicated <see cref="XmlElement"/>.</param>
		/// <remarks>
		/// <para class="body">
		/// When an <see cref="Excel2007WorkbookSerializationManager"/> saves the workbook, it automatically recurses through the&nbsp;<see cref="XLSXElementBase"/>&nbsp;hierarchy starting with the&nbsp;<see cref="RootElement"/>, but only continues traversing the element tree if the <see cref="Save"/> implementation for a given element returns a non-<b>null</b> value for the <i>value</i> parameter. This allows implementations of this method to control the tree-traversal functionality.
		/// </para>
		/// <para class="body">
		/// If the <i>value</i> parameter is initially <b>null</b> and the implementation does not change it, the <see cref="Excel2007WorkbookSerializationManager"/> will call the <see cref="XLSXElementBase.GetElements"/> method to continue iterating through this element's child elements.
		/// </para>
		/// <para class="body">
		/// If the implementation changes the <i>value</i> string, the <see cref="Excel2007WorkbookSerializationManager"/> will store the new value in the <see cref="XmlElement"/> referenced by the <i>element</i> parameter prior to continuing the save operation. However, if the value of the <i>value</i> parameter is initially non-<b>null</b>, the child elements of this element will not be saved during this save operation.
		/// </para>
		/// </remarks>
		protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
		{
			// The current comment's data is looked up by type on the context stack. The direct
			// cast throws if another type is stored there, and null leaves text empty with nothing
			// pushed.
			WorksheetCellCommentData wsCommentData = (WorksheetCellCommentData)manager.ContextStack[typeof(WorksheetCellCommentData)];
			if (wsCommentData == null)
				return;

			// Comment must be non-null at this point, because its Text is read without a check.
			FormattedString comment = wsCommentData.Comment.Text;
			// The formatted string is pushed before the run context. Both are then on the stack,
			// findable by type, while the r children are saved, with the run context on top.
			manager.ContextStack.Push(comment);
			// Runs are taken from FormattingRuns in list order, and each r child pairs with the
			// run at the same position.
			ListContext<FormattingRun> context = new ListContext<FormattingRun>(comment.FormattingRuns);
			manager.ContextStack.Push(context);

			// Adding one r element per run keeps the number of children equal to the number of
			// context entries. For example, 3 runs give 3 r elements. With no runs, text gets no r
			// children, but both pushes have already happened.
			XmlElementBase.AddElements(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/r", comment.FormattingRuns.Count);
		}

		#endregion //Save

		#endregion //Base Class Overrides
	}
}
