/*
 * Converts the text of a cell's value element into a typed cell value on load, and picks the text
 * to write on save. Load takes the current cell and its ST_CellType from the context stack and
 * converts the text according to that type. Save writes either a shared-string index or a plain
 * string, whichever it finds on the stack.
 */
using System;
using System.Linq;
using Infragistics.Excel.Serialization.Excel2007.XLSX.Elements;
using System.Xml;
using Infragistics.Excel.FormulaUtilities.CalcEngine;
using Infragistics.Excel.FormulaUtilities;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	#region Class CellValueElement

	internal class CellValueElement : XLSXElementBase
	{
		#region Class Members

		#region LocalName

		public new const string LocalName = "v";
		public new const string QualifiedName = MSOOXML.Namespace + CellValueElement.LocalName;

		#endregion // LocalName

		#endregion // Class Members

		#region Base Overrides

		public override XLSXElementType Type { get { return XLSXElementType.v; } }

		protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
		{
			WorksheetCell cell = manager.ContextStack[typeof(WorksheetCell)] as WorksheetCell;

			// Without a cell on the stack, the value text is ignored.
			if (cell == null)
				return;

			// The cast unboxes the value, so the stack must hold an ST_CellType whenever it holds
			// a cell.
			ST_CellType cellType = (ST_CellType)manager.ContextStack[typeof(ST_CellType)];

			object setValue = null;
			switch (cellType)
			{
				case ST_CellType.b: // Boolean value
					{
						int iValue = 0;
						bool boolValue;

						// The text "1" gives true and "0" gives false, and any other nonzero
						// integer also gives true. Failing that, "true" or "false" text is
						// accepted, and any other text leaves the value null.
						if (int.TryParse(value, out iValue))
							setValue = Convert.ToBoolean(iValue);
						else if (bool.TryParse(value, out boolValue))
							setValue = boolValue;

						break;
					}
				case ST_CellType.e:  // Error
					{
						setValue = FormulaParser.ParseError(value);
						break;
					}
				case ST_CellType.inlineStr: // Inline string
					{
						setValue = value;
						break;
					}
				case ST_CellType.n: // Number
					{
						setValue = double.Parse(value, Workbook.InvariantFormatProvider);
						break;
					}
				case ST_CellType.s: // Shared string
					{
						int index;
						// Text that is not an integer leaves the value null, and that null is
						// still assigned below. An index past the end of the table instead returns
						// without touching the cell.
						if (!int.TryParse(value, out index))
							break;

						if (index >= manager.SharedStringTable.Count)
							return;

						var shareString = manager.SharedStringTable[index].Value;

						setValue = shareString.Clone();
						break;
					}
				case ST_CellType.str: // String
					{
						setValue = value;
						break;
					}
				default:
					{
						setValue = value;
						break;
					}
			}

			// Cells with a formula or a data table keep it and only receive the loaded result as
			// their calculated value.
			if (cell.Formula != null || cell.AssociatedDataTable != null)
				cell.CalcReference.Value = CalcUtilities.CreateExcelCalcValue(setValue);
			else
				cell.InternalSetValue(setValue, false);
		}

		protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
		{
			FormattedString fs = manager.ContextStack[typeof(FormattedString)] as FormattedString;

			if (fs != null)
			{
				// BinarySearch expects the shared string table to be sorted. A negative result
				// leaves the value unchanged.
				int index = manager.SharedStringTable.BinarySearch(new WorkbookSerializationManager.FormattedStringHolder(fs));

				if (index >= 0)
				{
					value = index.ToString();
				}
				return;
			}

			string sValue = manager.ContextStack[typeof(string)] as string;
			if (sValue == null)
				return;

			value = sValue;
		}

		#endregion // Base Overrides
	}

	#endregion // CellValueElement
}
