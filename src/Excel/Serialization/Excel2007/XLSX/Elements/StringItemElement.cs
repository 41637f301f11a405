/*
 * Reads and writes one shared-string item. Load adds an empty FormattedString, wrapped in a
 * holder, to the manager's shared string table and pushes the holder so that child elements can
 * fill it. Save consumes the next holder from a list context on the stack. It then adds either one
 * rich-text run per formatting run or a single text element.
 */
using System;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	#region StringItemElement

	internal class StringItemElement : XLSXElementBase
	{
		#region Member Variables

		public const string LocalName = "si";
		public const string QualifiedName =
			Excel2007WorkbookSerializationManager.XLSXNamespaceURI +
			Excel2007WorkbookSerializationManager.NamespaceSeperator +
			LocalName;
		 

		#endregion //Member Variables

		#region Base Overrides

		#region Type

		public override XLSXElementType Type { get { return XLSXElementType.si; } }

		#endregion // Type

		#region Load

		protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
		{
			// No attributes to handle
			FormattedString formattedStr = new FormattedString(string.Empty);
			WorkbookSerializationManager.FormattedStringHolder holder = new WorkbookSerializationManager.FormattedStringHolder(formattedStr);
			// Holders are appended in the order the si elements are read, so a string's index in
			// the table is its position among them.
			manager.SharedStringTable.Add(holder);

			manager.ContextStack.Push(holder);
		}

		#endregion //Load

		#region Save

		protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
		{
			ListContext<WorkbookSerializationManager.FormattedStringHolder> strHolders = manager.ContextStack[typeof(ListContext<WorkbookSerializationManager.FormattedStringHolder>)] as ListContext<WorkbookSerializationManager.FormattedStringHolder>;

			WorkbookSerializationManager.FormattedStringHolder holder = strHolders.ConsumeCurrentItem() as WorkbookSerializationManager.FormattedStringHolder;
			if (holder != null)
			{
				if (holder.Value.HasFormatting)
				{
					int runCount = holder.Value.FormattingRuns.Count;

					for (int i = 0; i < runCount; i++)
					{
						XmlElementBase.AddElement(element, RichTextRunElement.QualifiedName);
					}

					// The runs are pushed as a list context, then the formatted string itself. A
					// string with 3 runs gets three run children, each taking one run in order.
					ListContext<FormattingRun> runList = new ListContext<FormattingRun>(holder.Value.FormattingRuns);
					manager.ContextStack.Push(runList);
					manager.ContextStack.Push(holder.Value);
				}
				else
				{
					XmlElementBase.AddElement(element, TextElement.QualifiedName);
					// Plain strings push only their text, or an empty string when Value is null.
					manager.ContextStack.Push(holder.Value == null ? string.Empty : holder.Value.UnformattedString);
				}
			}
		}

		#endregion //Save

		#endregion //Base Overrides
	}

	#endregion // StringItemElement
}
