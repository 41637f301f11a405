/*
 * Appends the text of a DrawingML t element to the FormattedString being loaded and records where
 * that text starts. Load takes the FormattedString from the manager's context stack and adds the
 * element's text to the end of its unformatted string. If the string already has formatting runs,
 * Load sets the first formatted character of the last run to the index where the new text begins.
 * Save has an empty body and writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements.Drawing
{
	/// <summary>
    /// Represents the the /xl/worksheets/sheet?.xml/ws/t element
	/// </summary>
	internal class TElement : XmlElementBase
	{
		#region Constants (Public)

		/// <summary>
		/// The name of the element
		/// </summary>
		public new const string LocalName = @"t";

		/// <summary>
		/// The qualified name of the element element
		/// </summary>
		public new const string QualifiedName = @"http://schemas.openxmlformats.org/drawingml/2006/main/" + LocalName;

		#endregion //Constants (Public)

		#region Base Class Overrides
 
			#region ElementName

		public override string ElementName
		{
			get { return QualifiedName; }
		}

			#endregion //ElementName 

		#endregion //Base Class Overrides

        #region Overrides

            #region Load

        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
        {
            // The FormattedString is looked up by its type key on the context stack.
            FormattedString formattedString = manager.ContextStack[typeof(FormattedString)] as FormattedString;

            // The length is taken before the append because it is the index of the first new
            // character. For example, existing "Hello " (6 characters) followed by "World" makes
            // the start index 6.
            int startIndex = formattedString.UnformattedString.Length;

            // The whole string is rebuilt each time, so successive t elements accumulate in
            // document order.
            string newValue = formattedString.UnformattedString + value;
            // The combined text is passed with false as the second argument to
            // SetUnformattedStringHelper.
            formattedString.SetUnformattedStringHelper(newValue, false);

            List<FormattingRun> formattingRuns = formattedString.FormattingRuns;
            // Only the most recently added run is adjusted, and earlier runs keep their start
            // indexes. A null or empty list yields null.
            FormattingRun formattingRun = formattingRuns == null || formattingRuns.Count <= 0
                ? null : formattingRuns[formattingRuns.Count - 1];

            // With no run, the text is added unformatted and no start index is recorded.
            if (formattingRun == null)
                return;

            // For example, after the "Hello " plus "World" case above, the last run starts at
            // character 6.
            formattingRun.FirstFormattedChar = startIndex;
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
