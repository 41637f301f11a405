/*
 * A list of ProjectionPage that also exposes its pages through IProjectionPageCollection as
 * IProjectionPage. Both forms of enumeration return a PageEnumerator over this list.
 */
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Documents.Report.Projection
{
    class ProjectionPageCollection : List<ProjectionPage>, IProjectionPageCollection
    {
        #region IProjectionPageCollection Members
        
        IProjectionPage IProjectionPageCollection.this[int index]
        {
            get { return base[index]; }
        }        
        
        #endregion

        #region IEnumerable<IProjectionPage> Members

        IEnumerator<IProjectionPage> IEnumerable<IProjectionPage>.GetEnumerator()
        {
            return new PageEnumerator( this );
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// This public method hides List's GetEnumerator, so a foreach over this type yields object
        /// items through PageEnumerator.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return new PageEnumerator( this );
        }

        #endregion
    }
}
