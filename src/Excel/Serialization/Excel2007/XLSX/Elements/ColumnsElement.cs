using System;
using System.Collections.Generic;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	/// <summary>
	/// Represents the 'cols' element.
	/// </summary>
	/// <remarks>
	/// <para class="note"><b>Note:</b> This element is contained in a namespace that must be provided for load and save operations to succeed. Use the&nbsp;<see cref="XLSXNamespaceManager"/>&nbsp;class's methods and properties to ensure that the element type is loaded from and saved to the correct namespace.</para>
	/// </remarks>
	internal class ColumnsElement : XLSXElementBase
	{
		#region Constants

		/// <summary>
		/// The local name, <b>cols</b>, for this element.
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note:</b> This element is contained in a namespace that must be provided for load and save operations to succeed. Use the&nbsp;<see cref="XLSXNamespaceManager"/>&nbsp;class's methods and properties to ensure that the element type is loaded from and saved to the correct namespace.</para>
		/// </remarks>
		public const string LocalName = "cols";

		/// <summary>
		/// The fully-qualified element name for this element.
		/// </summary>
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/cols";

		#endregion //Constants

		#region Base Class Overrides

		#region Type

		/// <summary>
		/// Returns a value indicating the type of this element.
		/// </summary>
		public override XLSXElementType Type
		{
			// The manager uses this value to match the element to its cols entry, so it has to
			// stay in step with LocalName and QualifiedName.
			get { return XLSXElementType.cols; }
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
			// The worksheet serves only as a guard. Outside a worksheet context nothing is added
			// or pushed, so cols is written with no children.
			Worksheet worksheet = manager.ContextStack[typeof(Worksheet)] as Worksheet;
			if (worksheet == null) return;

			// The block list is found by its exact generic type, so it must have been pushed as
			// List<ColumnBlockInfo>. The as cast gives null for a missing or differently typed
			// entry, and then no col children and no context are written.
			List<WorkbookSerializationManager.ColumnBlockInfo> blocks = manager.ContextStack[typeof(List<WorkbookSerializationManager.ColumnBlockInfo>)] as List<WorkbookSerializationManager.ColumnBlockInfo>;
			if (blocks != null)
			{
                // Add the child elements, one at a time
                //
                for (int i = 0; i < blocks.Count; i++)
                    XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/col");
                //
                // Temporarily push a context in place to allow us to track the processing
                // of the individual child elements.
                //
                ListContext<WorkbookSerializationManager.ColumnBlockInfo> context = new ListContext<WorkbookSerializationManager.ColumnBlockInfo>(blocks);
				// One col child was added per block, so this list context pairs each col with the
				// block at the same index. For example, 3 blocks give 3 col elements, read in
				// order. An empty list still pushes a context, with no col elements to consume it.
				// The context is left on the stack when Save returns.
				manager.ContextStack.Push(context);
			}
		}

		#endregion //Save

		#endregion //Base Class Overrides
	}
}
