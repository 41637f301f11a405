/*
 * Binds the solidFill element to a handler class. Unlike the spreadsheetDrawing elements, its name
 * is qualified with the DrawingML main namespace. Load and Save have empty bodies, so no fill
 * colour is read into the workbook or written out.
 */
using System.Xml;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements.Drawing
{
	/// <summary>
    /// Represents the the /xl/worksheets/sheet?.xml/ws/spPr/solidFill element
	/// </summary>
	internal class SolidFillElement : XmlElementBase
	{
		#region Constants (Public)

		/// <summary>
		/// The name of the element
		/// </summary>
		public new const string LocalName = @"solidFill";

		/// <summary>
		/// The qualified name of the elementement
		/// </summary>
		public new const string QualifiedName = @"http://schemas.openxmlformats.org/drawingml/2006/main/" + LocalName;

		#endregion //Constants (Public) 

		#region Base Class Overrides
 
			#region ElementName

		/// <summary>
		/// Returns the main-namespace qualified constant used to match this handler.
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
        /// Nothing from the fill or its child colour elements is read here.
        /// </summary>
        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
        {
        }

            #endregion //Load

            #region Save

        /// <summary>
        /// Leaves value unchanged.
        /// </summary>
        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {
        }

            #endregion //Save

        #endregion //Overrides
	}
}
