/*
 * Binds the spreadsheetDrawing cNvGrpSpPr element to a handler class. ElementName supplies the
 * namespace-qualified name used for matching. Both Load and Save have empty bodies, so the element
 * passes through loading without effect and gets no text when saved.
 */
using System.Xml;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements.Drawing
{
	/// <summary>
    /// Represents the the /xl/worksheets/sheet?.xml/ws/cNvGrpSpPr element
	/// </summary>
	internal class CNvGrpSpPrElement : XmlElementBase
	{
		#region Constants (Public)

		/// <summary>
		/// The name of the element
		/// </summary>
		public new const string LocalName = @"cNvGrpSpPr";

		/// <summary>
		/// The qualified name of the element element
		/// </summary>
		public new const string QualifiedName = @"http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing/" + LocalName;

		#endregion //Constants (Public) 

		#region Base Class Overrides
 
			#region ElementName

		/// <summary>
		/// Returns the qualified constant, the name used to match this handler.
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
        /// The element's text and attributes are not read.
        /// </summary>
        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
        {
        }

            #endregion //Load

            #region Save

        /// <summary>
        /// Leaves value as the caller passed it.
        /// </summary>
        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {
        }

            #endregion //Save

        #endregion //Overrides
	}
}
