/*
 * Writes the authors container. On save, it wraps the List<string> of names from the context stack
 * in a list context and adds one author child per name, so each child can take one name. Load does
 * nothing here, so reading relies on a string list context already being on the stack.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	#region AuthorsElement Class
	
	internal class AuthorsElement : XLSXElementBase
	{
        #region Constants

        public const string LocalName = "authors";
        public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/authors";

        #endregion //Constants

        #region Base Class Overrides

        #region Type

        public override XLSXElementType Type { get { return XLSXElementType.authors; } } 

        #endregion //Type

        #region Load

        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
		{
			
		} 

        #endregion //Load

        #region Save

        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
		{		
			// The names must be a plain List<string> on the context stack; without one, neither
			// the context nor any author children are written.
			List<string> authors = (List<string>)manager.ContextStack[typeof(List<string>)];

            if (authors == null)
                return;


            // Pushed before the children are added so that each AuthorElement.Save can find it and
            // draw its name from it.
            ListContext<string> context = new ListContext<string>(authors);
            manager.ContextStack.Push(context);

			// Adds one child per name, e.g. three names give three author elements, matching the
			// number of items the context holds.
			XmlElementBase.AddElements(element, AuthorElement.QualifiedName, authors.Count);
		} 

        #endregion //Save

        #endregion //Base Class Overrides
    }

	#endregion //AuthorsElement Class
}
