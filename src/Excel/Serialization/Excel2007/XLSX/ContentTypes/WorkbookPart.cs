/*
 * Describes the main workbook part and drives the save of the parts under it. Save first writes
 * every worksheet's records, then creates the styles, theme, optional shared strings, external
 * link and optional VBA parts, and finally saves the workbook part itself through the base class.
 * The two subclasses differ only in content type: one for a plain workbook and one for a
 * macro-enabled workbook.
 */
using System.Collections.Generic;

using Infragistics.IO;
using Infragistics.Excel.Serialization.Excel2007.XLSB;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.ContentTypes
{
	internal abstract class WorkbookPartBase : XLSXContentTypeBase
	{
		public const string DefaultPartName = "/xl/workbook.xml";
		public const string RelationshipTypeValue = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";
		
		#region RelationshipLoadPriorityDictionary

		private Dictionary<string, int> relationshipLoadPriorityDictionary;
		/// <summary>
		/// Built once, on the first read, and cached afterwards. It maps three relationship types
		/// to numbers: theme is 0, styles is 1 and shared strings is 2. Types not in the map get no
		/// entry.
		/// </summary>
		public override Dictionary<string, int> RelationshipLoadPriorityDictionary
		{
			get
			{
				if (this.relationshipLoadPriorityDictionary == null)
				{
					this.relationshipLoadPriorityDictionary = new Dictionary<string, int>();
					// Adding through the property is safe here, because the field was assigned on
					// the line above and the null check will not rebuild it.
					this.RelationshipLoadPriorityDictionary.Add( 
						"http://schemas.openxmlformats.org/officeDocument/2006/relationships/theme",0 );
					this.RelationshipLoadPriorityDictionary.Add( 
						"http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles",1 );
					this.RelationshipLoadPriorityDictionary.Add( 
						"http://schemas.openxmlformats.org/officeDocument/2006/relationships/sharedStrings",2 );
				}

				return this.relationshipLoadPriorityDictionary;
			}
		}

		#endregion RelationshipLoadPriorityDictionary

		#region Overrides

		#region RelationshipType

		public override string RelationshipType
		{
			get { return RelationshipTypeValue; }
		}

		#endregion RelationshipType

		#region RootElementType

		public override XLSXElementType RootElementType
		{
			get 
			{ 
				return XLSXElementType.workbook; 
			}
		}

		#endregion RootElementType

		#region Save

		public override void Save(Excel2007WorkbookSerializationManager manager, System.IO.Stream contentTypeStream)
		{
			foreach (Worksheet sheet in manager.Workbook.Worksheets)
            {
                manager.WriteWorksheetRecords(sheet, false /* not preservation mode */);
            }

			manager.CreatePartInPackage("application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml", WorkbookStylesPart.DefaultPartName, null );
			manager.CreatePartInPackage("application/vnd.openxmlformats-officedocument.theme+xml", 
				manager.GetNumberedPartName("/xl/theme/theme.xml"), null);
			// The count is checked only after every worksheet's records have been written. The
			// shared strings part is skipped when the table is empty.
			if (manager.SharedStringTable.Count > 0)
				manager.CreatePartInPackage( "application/vnd.openxmlformats-officedocument.spreadsheetml.sharedStrings+xml", SharedStringTablePart.DefaultPartName, null);

			foreach (WorkbookReferenceBase workbookRef in manager.ExternalReferences.Keys)
			{
				// Only references to external workbooks produce an externalLink part. Other kinds
				// of reference among the keys are passed over.
				ExternalWorkbookReference externalRef = workbookRef as ExternalWorkbookReference;
				if (externalRef != null)
				{
					// The reference is pushed for the length of the part creation and popped right
					// after, so the stack is left as it was before this step.
					manager.ContextStack.Push(externalRef);
					manager.CreatePartInPackage("application/vnd.openxmlformats-officedocument.spreadsheetml.externalLink+xml", manager.GetNumberedPartName("/xl/externalLinks/externalLink.xml"), externalRef);
					manager.ContextStack.Pop();
				} 
			}

			if (manager.Workbook.VBAData2007 != null)
			{
				manager.CreatePartInPackage("application/vnd.ms-office.vbaProject", "/xl/vbaProject.bin", null);
			}

			// Runs last, after all the dependent parts above have been created.
			base.Save(manager, contentTypeStream);
		}

		#endregion Save		

		#endregion Overrides
	}

	internal class WorkbookPart : WorkbookPartBase
   {
		public const string ContentTypeValue = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml";
		
		#region Overrides

		#region ContentType

		public override string ContentType
		{
			get { return ContentTypeValue; }
		}

		#endregion
		#endregion
	}

	internal class MacroEnabledWorkbookPart : WorkbookPartBase
	{
		public const string ContentTypeValue = "application/vnd.ms-excel.sheet.macroEnabled.main+xml";

		#region Overrides

		#region ContentType

		public override string ContentType
		{
			get { return ContentTypeValue; }
		}

		#endregion
		#endregion
	}
}
