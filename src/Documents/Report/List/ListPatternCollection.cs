/*
 * A plain typed list of ListPattern items that adds nothing to List<T> except a parameterless
 * constructor.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.Report.List
{
    #region ListPatternCollection

    internal class ListPatternCollection : List<ListPattern>
    {
        public ListPatternCollection()
            : base()
        {
        }
    }

    #endregion ListPatternCollection
}
