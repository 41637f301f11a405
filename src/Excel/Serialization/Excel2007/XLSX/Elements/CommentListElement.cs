using System;
using System.Collections.Generic;
using System.Xml;
using Infragistics.Excel.Serialization.Excel2007.XLSX.Elements;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	/// <summary>
	/// Represents the <b>commentList</b> element.
	/// </summary>
	internal class CommentListElement : XLSXElementBase
	{
		#region Constants

		/// <summary>
		/// The local name, <b>commentList</b>, for this element.
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note:</b> This element is contained in a namespace that must be provided for load and save operations to succeed. Use the&nbsp;<see cref="XLSXNamespaceManager"/>&nbsp;class's methods and properties to ensure that the element type is loaded from and saved to the correct namespace.</para>
		/// </remarks>
		public const string LocalName = "commentList";

		/// <summary>
		/// The fully-qualified element name for this element.
		/// </summary>
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/commentList";

		#endregion //Constants

		#region Base Class Overrides

		#region Type

		/// <summary>
		/// Returns a value indicating the type of this element.
		/// </summary>
		public override XLSXElementType Type
		{
			// The manager uses this value to identify the element. It corresponds to the
			// commentList name held in LocalName.
			get { return XLSXElementType.commentList; }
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
			// This direct cast, unlike an as cast, throws InvalidCastException if a non-list
			// object is stored under this key. A missing entry gives null, and commentList is then
			// left without children and without a context.
			List<WorksheetCellCommentData> cellComments = (List<WorksheetCellCommentData>)manager.ContextStack[typeof(List<WorksheetCellCommentData>)];
			if (cellComments == null)
				return;

			// The context is pushed before the children exist. The comment children are saved
			// later, and each takes its entry from this context in list order. An empty list still
			// pushes a context.
			ListContext<WorksheetCellCommentData> context = new ListContext<WorksheetCellCommentData>(cellComments);
			manager.ContextStack.Push(context);

			// The child count must equal cellComments.Count so that every comment element has
			// exactly one entry to read. For example, 4 comments give 4 comment elements, and 0
			// gives an empty commentList.
			XmlElementBase.AddElements(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/comment", cellComments.Count);
		}

		#endregion //Save

		#endregion //Base Class Overrides
	}
}
