/*
 * Shared base for the drawing anchor elements. It requires each subclass to name itself and gives
 * empty Load and Save bodies that derived anchors can call through base.
 */
using System;
using System.Xml;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements.Drawing
{
	/// <summary>
    /// A base class for all anchor elements
	/// </summary>
	internal class AnchorElementBase : XmlElementBase
	{
		#region Base Class Overrides
 
			#region ElementName

		/// <summary>
		/// Throws NotSupportedException whenever it is read, so every concrete anchor has to
		/// override it with its qualified name.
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
        /// Does nothing; AbsoluteAnchorElement calls it from its own Load.
        /// </summary>
        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
        {
        }

            #endregion //Load

            #region Save

        /// <summary>
        /// Does nothing and leaves value unchanged.
        /// </summary>
        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {
        }

            #endregion //Save

        #endregion //Overrides
	}
}
