/*
 * Owns one XpsInfo created in the constructor; Info has no setter, so callers change settings by
 * mutating that same object.
 */
namespace Infragistics.Documents.Report.Preferences.XPS
{
   internal class XpsPreferences : IXpsPreferences
   {
      #region Member Variables

      private IXpsInfo _info;

      #endregion Member Variables

      #region Constructor

      public XpsPreferences()
      {
         _info = new XpsInfo();
      }

      #endregion Constructor

      #region IXpsPreferences Members

      public IXpsInfo Info
      {
         get
         {
            return _info;
         }
      }

      #endregion IXpsPreferences Members
   }
}
