/*
 * Reads and writes one author name in the authors list, using a string list context found on the
 * manager's context stack. On load, each element's text is appended to that list. On save, the
 * context that AuthorsElement.Save pushes supplies the current item as this element's text, so
 * author elements are filled in the order they are processed.
 */
using System;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	#region AuthorElement Class
	
	internal class AuthorElement : XLSXElementBase
	{
        #region Constants

        public const string LocalName = "author";
        public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/author";

        #endregion //Constants

        #region Base Class Overrides

        #region Type

        public override XLSXElementType Type { get { return XLSXElementType.author; } } 

        #endregion //Type

        #region Load

        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
		{
            // The context is looked up by its exact generic type; if it is absent the element is
            // skipped quietly instead of throwing.
            ListContext<string> context = (ListContext<string>)manager.ContextStack[typeof(ListContext<string>)];

            if (context == null)
                return;			

			// A missing text value is stored as an empty string, so every author element still
			// adds exactly one entry to the list.
			context.AddItem(value ?? string.Empty);
		} 

        #endregion //Load

        #region Save

        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {
            ListContext<string> context = (ListContext<string>)manager.ContextStack[typeof(ListContext<string>)];

            if (context == null)
                return;

            // Uses the context's current item as the element text; the cast assumes the context
            // was built over strings.
            value = (string)context.ConsumeCurrentItem();
        } 

        #endregion //Save

        #endregion //Base Class Overrides
    }

	#endregion //AuthorElement Class
}
