/*
 * Binds the spreadsheetDrawing spPr element to a handler class. ElementName gives the
 * namespace-qualified name used to match it. Load and Save have empty bodies, so the element's
 * attributes are neither read on load nor written on save.
 */
using System.Xml;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements.Drawing
{
	/// <summary>
    /// Represents the the /xl/worksheets/sheet?.xml/ws/spPr element
	/// </summary>
	internal class SpPrElement : XmlElementBase
	{
		#region Constants (Public)

		/// <summary>
		/// The name of the element
		/// </summary>
		public new const string LocalName = @"spPr";

		/// <summary>
		/// The qualified name of the element element
		/// </summary>
		public new const string QualifiedName = @"http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing/" + LocalName;

		#endregion //Constants (Public)

        #region Constants (Private)

		private const string BwModeAttributeName = @"bwMode";

        #endregion //Constants (Private) 

		#region Base Class Overrides
 
			#region ElementName

		/// <summary>
		/// Returns the qualified constant that identifies this element.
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
        /// Reads no attribute or text from the element.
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
