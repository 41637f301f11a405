/*
 * Gives the spreadsheetDrawing absoluteAnchor element its own namespace-qualified name and
 * otherwise relies on the shared anchor handling. Its Load and Save only forward to
 * AnchorElementBase, whose bodies are empty, so the element is recognized by name but stores and
 * writes nothing.
 */
using System.Xml;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements.Drawing
{
	/// <summary>
    /// Represents the the /xl/worksheets/sheet?.xml/ws/absoluteAnchor element
	/// </summary>
	internal class AbsoluteAnchorElement : AnchorElementBase
	{
		#region Constants (Public)

		/// <summary>
		/// The name of the element
		/// </summary>
		public new const string LocalName = @"absoluteAnchor";

		/// <summary>
		/// The qualified name of the element element
		/// </summary>
		public new const string QualifiedName = @"http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing/" + LocalName;

		#endregion //Constants (Public)

		#region Base Class Overrides
 
			#region ElementName

		/// <summary>
		/// Must be overridden here, because the base getter throws NotSupportedException.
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
        /// Forwards to the base Load, whose body is empty, so no workbook state changes.
        /// </summary>
        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
        {
            base.Load(manager, element, value);
        }

            #endregion //Load

            #region Save

        /// <summary>
        /// Forwards to the base Save, whose body is empty, so value keeps whatever the caller
        /// passed in.
        /// </summary>
        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {
            base.Save(manager, element, ref value);
        }

            #endregion //Save

        #endregion //Overrides
	}
}
