/*
 * Binds the spreadsheetDrawing cNvCxnSpPr element to a handler class. ElementName reports the
 * namespace-qualified name so the element can be matched. Load and Save have empty bodies, so
 * reading the element changes no workbook state and saving adds no value to it.
 */
using System.Xml;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements.Drawing
{
	/// <summary>
    /// Represents the the /xl/worksheets/sheet?.xml/ws/cNvCxnSpPr element
	/// </summary>
	internal class CNvCxnSpPrElement : XmlElementBase
	{
		#region Constants (Public)

		/// <summary>
		/// The name of the element
		/// </summary>
		public new const string LocalName = @"cNvCxnSpPr";

		/// <summary>
		/// The qualified name of the element element
		/// </summary>
		public new const string QualifiedName = @"http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing/" + LocalName;

		#endregion //Constants (Public) 

		#region Base Class Overrides
 
			#region ElementName

		/// <summary>
		/// Returns the qualified constant, which is the name used to match this handler.
		/// </summary>
		public override string ElementName
		{
			get { return QualifiedName; }
		}

			#endregion //ElementName 

		#endregion //Base Class Overrides

        #region Overrides

            #region Load

        /// <summary>
        /// No state is read from the element or its text.
        /// </summary>
        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
        {
        }

            #endregion //Load

            #region Save

        /// <summary>
        /// Leaves value untouched, so no text is written for this element.
        /// </summary>
        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {
        }

            #endregion //Save

        #endregion //Overrides
	}
}
