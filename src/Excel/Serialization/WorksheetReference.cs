/*
 * Pairs a workbook reference with a worksheet index and asks that workbook for the sheet's name
 * and reference text each time they are read, so nothing is cached here.
 */
using System.Collections.Generic;









namespace Infragistics.Excel.Serialization
{
	internal class WorksheetReference
    {
        #region Member Variables

        private bool isUsedForExternalNamedReferences;
		private WorkbookReferenceBase workbook;
		private int worksheetIndex;

        #endregion Member Variables

        #region Constructors

        public WorksheetReference( WorkbookReferenceBase workbook, int worksheetIndex, bool isUsedForExternalNamedReferences )
		{
			this.workbook = workbook;
			this.worksheetIndex = worksheetIndex;
            this.isUsedForExternalNamedReferences = isUsedForExternalNamedReferences;
		}

        #endregion Constructors

        #region Properties

        public bool IsUsedForExternalNamedReferences
        {
            get { return isUsedForExternalNamedReferences; }
        }

        public string Name
		{
			get { return workbook.GetWorksheetName( worksheetIndex ); }
		}

		public string ReferenceName
		{
			// Passes null for the external-reference map, which GetReferenceName hands on
			// unchanged to the workbook.
			get { return GetReferenceName( null ); }
		}

		public WorkbookReferenceBase Workbook
		{
			get { return this.workbook; }
		}

		public int WorksheetIndex
		{
			get { return worksheetIndex; }
		}

        #endregion Properties

        #region Methods

		public string GetReferenceName( Dictionary<WorkbookReferenceBase, int> externalReferences )
		{
			// A negative index gives the error text #REF! without asking the workbook for a name.
			if ( worksheetIndex < 0 )
				return "#REF!";

			return workbook.GetWorksheetReferenceString( worksheetIndex, externalReferences );
		}

		#endregion Methods
    }
}
