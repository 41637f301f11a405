/*
 * Binds the DrawingML main-namespace extraClrSchemeLst element to a handler class. ElementName
 * returns the qualified name that matches the element. Load and Save have empty bodies, so the
 * list neither changes workbook state on load nor gets text on save.
 */
using System.Xml;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements
{
	/// <summary>
    /// Represents the the /xl/worksheets/sheet?.xml/ws/extraClrSchemeLst element
	/// </summary>
	internal class ExtraClrSchemeLstElement : XmlElementBase
	{
		#region Constants (Public)

		/// <summary>
		/// The name of the element
		/// </summary>
		public new const string LocalName = @"extraClrSchemeLst";

		/// <summary>
		/// The qualified name of the element element
		/// </summary>
		public new const string QualifiedName = @"http://schemas.openxmlformats.org/drawingml/2006/main/" + LocalName;

		#endregion //Constants (Public) 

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
        /// Reads nothing from the list element.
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
