/*
 * A plain List of Condition with a parameterless constructor and no added behavior.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.Report
{
   internal class ConditionCollection : List<Condition>
   {
      #region Constructor

      public ConditionCollection()
         : base()
      {
      }

      #endregion Constructor
   }
}
