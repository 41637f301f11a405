/*
 * Writes an XLSX package through the base manager's hooks: the workbook goes into one part whose
 * content type follows the workbook format, and each worksheet goes into its own numbered part,
 * both made by CreatePartInPackage.
 */
using System.Security;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX
{
	internal class XLSXWorkbookSerializationManager : Excel2007WorkbookSerializationManager
	{
		#region Constructor

		/// <summary>
		/// XML verification stays on here; only the four-argument overload can turn it off.
		/// </summary>
		public XLSXWorkbookSerializationManager(IPackage zipPackage, Workbook workbook, string loadingPath)
			: this(zipPackage, workbook, loadingPath, true)
		{
		}

		// Overload that takes a bool so the xml is not verified when loading a template
		public XLSXWorkbookSerializationManager(IPackage zipPackage, Workbook workbook, string loadingPath, bool verifyExcel2007Xml)
			: base(zipPackage, workbook, loadingPath, verifyExcel2007Xml)
		{
		}

		#endregion //Constructor

		#region Base Overrides

		protected override void WriteWorkbookGlobalData(bool hasShapes)
		{
			string containerType;

			WorkbookFormat format = this.Workbook.CurrentFormat;
			// Only Excel2007 and Excel2007Macro get a workbook part; any other format returns
			// before CreatePartInPackage, so nothing is written.
			switch (format)
			{
				case WorkbookFormat.Excel2007:
					containerType = @"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml";
					break;
				case WorkbookFormat.Excel2007Macro:
					containerType = @"application/vnd.ms-excel.sheet.macroEnabled.main+xml";
					break;
				default:
					return;
			}
			
			string containerTargetPath = @"/xl/workbook.xml";

			this.CreatePartInPackage(containerType, containerTargetPath, this.Workbook);
		}

		protected override void WriteWorksheet(Worksheet worksheet, bool hasShapes)
		{
			string containerType = @"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml";

			string containerTargetPath = @"/xl/worksheets/sheet.xml";

			// The fixed path is only a base name; the part created uses whatever
			// GetNumberedPartName returns for it.
			containerTargetPath = this.GetNumberedPartName(containerTargetPath);

			this.CreatePartInPackage(containerType, containerTargetPath, worksheet);
		}

		#endregion //Base Overrides

	}
}
