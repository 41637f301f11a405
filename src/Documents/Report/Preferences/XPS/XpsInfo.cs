/*
 * Holds the XPS creator setting, starting as CreatorType.Author; the property reads and writes it
 * with no checks.
 */
namespace Infragistics.Documents.Report.Preferences.XPS
{
   internal class XpsInfo : IXpsInfo
   {
      #region Member Variables

      private CreatorType _creatorType;

      #endregion Member Variables

      #region Constructor

      public XpsInfo()
      {
         _creatorType = CreatorType.Author;
      }

      #endregion Constructor

      #region IXpsInfo Members

      public CreatorType CreatorType
      {
         get
         {
            return _creatorType;
         }
         set
         {
            _creatorType = value;
         }
      }

      #endregion IXpsInfo Members
   }
}
