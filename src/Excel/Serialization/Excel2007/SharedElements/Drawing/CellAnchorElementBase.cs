/*
 * Intermediate base for cell-relative anchors, placed under AnchorElementBase. It keeps the
 * requirement that subclasses name themselves, and it replaces Load and Save with its own empty
 * bodies.
 */
using System;
using System.Xml;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements.Drawing
{
	/// <summary>
    /// A base class for anchor elements that are positioned relative to cells
	/// </summary>
	internal class CellAnchorElementBase : AnchorElementBase
	{
		#region Base Class Overrides
 
			#region ElementName

		/// <summary>
		/// Throws NotSupportedException whenever it is read, so each concrete cell anchor must
		/// supply its qualified name.
		/// </summary>
		public override string ElementName
		{
			get { throw new NotSupportedException("This should have been overridden."); }
		}

			#endregion //ElementName 

		#endregion //Base Class Overrides

        #region Overrides

            #region Load

        /// <summary>
        /// Does not call base.Load. The base body is empty, so skipping it has no effect.
        /// </summary>
        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
        {
        }

            #endregion //Load

            #region Save

        /// <summary>
        /// Does not call base.Save and leaves value unchanged.
        /// </summary>
        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {
        }

            #endregion //Save

        #endregion //Overrides
	}
}
