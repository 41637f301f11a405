/*
 * Binds the DrawingML main-namespace extraClrScheme element to a handler class. ElementName
 * supplies the qualified name used for matching. Load and Save have empty bodies, so any colour
 * scheme inside the element is not loaded into the workbook, and saving writes no text for it.
 */
using System.Xml;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements
{
	/// <summary>
    /// Represents the the /xl/worksheets/sheet?.xml/ws/extraClrScheme element
	/// </summary>
	internal class ExtraClrSchemeElement : XmlElementBase
	{
		#region Constants (Public)

		/// <summary>
		/// The name of the element
		/// </summary>
		public new const string LocalName = @"extraClrScheme";

		/// <summary>
		/// The qualified name of the element element
		/// </summary>
		public new const string QualifiedName = @"http://schemas.openxmlformats.org/drawingml/2006/main/" + LocalName;

		#endregion //Constants (Public) 

		#region Base Class Overrides
 
			#region ElementName

		/// <summary>
		/// Returns the main-namespace qualified constant that identifies this handler.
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
        /// Reads nothing from the element.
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
