namespace Infragistics.Win.UltraWinGrid.DocumentExport
{
    using System.Runtime.InteropServices;
    using Infragistics.Shared;

    [ComVisible(true)]
    public class Resources
    {
        public static ResourceCustomizer Customizer
        {
            get { return LocalizedStrings.Customizer; }
        }

        public static string GetString( string name, params object[] args )
        {
            return DocumentExportStrings.GetString( name, args );
        }

        public static string GetString( string name )
        {
            return DocumentExportStrings.GetString( name );
        }

        public static object GetObject( string name )
        {
            return DocumentExportStrings.GetObject( name );
        }
    }
}
