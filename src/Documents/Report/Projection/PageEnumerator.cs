/*
 * Walks a ProjectionPageCollection by index, for both generic and non-generic enumeration. Current
 * reads the page at the current index without checking bounds.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Documents.Report.Projection
{
    class PageEnumerator : IEnumerator<IProjectionPage>
    {
        private ProjectionPageCollection _pages;
        private int _index;

        public PageEnumerator( ProjectionPageCollection pages )
        {
            _pages = pages;
            // An index of -1 means the enumerator is before the first page, so MoveNext must be
            // called before Current.
            _index = -1;
        }


        #region IEnumerator<IProjectionPage> Members

        IProjectionPage IEnumerator<IProjectionPage>.Current
        {
            get { return _pages[_index]; }
        }

        #endregion

        #region IEnumerator Members

        public object Current
        {
            get { return _pages[_index]; }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            _pages = null;
        }

        #endregion

        #region IEnumerator Members

        public bool MoveNext()
        {
            // Each call advances by one page; on an empty collection the first call returns false.
            ++_index;
            return _index < _pages.Count;
        }

        public void Reset()
        {
            _index = -1;
        }

        #endregion
    }
}
