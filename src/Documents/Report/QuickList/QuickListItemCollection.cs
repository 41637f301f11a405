/*
 * A plain List of QuickListItem; QuickList keeps its items in one and reads them by position.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.Report.QuickList
{
   internal class QuickListItemCollection : List<QuickListItem>
   {
      #region Constructor

      public QuickListItemCollection()
         : base()
      {
      }

      #endregion Constructor
   }
}
