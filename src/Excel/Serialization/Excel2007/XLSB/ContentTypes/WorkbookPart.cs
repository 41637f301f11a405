/*
 * Holds the content type of a macro-enabled binary workbook's main part.
 */
using Infragistics.IO;
using Infragistics.Excel.Serialization.Excel2007.XLSB;

namespace Infragistics.Excel.Serialization.Excel2007.XLSB.ContentTypes
{
	internal class WorkbookPart 
	{
		public const string ContentTypeValue = "application/vnd.ms-excel.sheet.binary.macroEnabled.main";
		
	}
}
