using System;
using System.Globalization;
using System.Resources;
using Infragistics.Shared;

namespace Infragistics.Shared
{
	#region ResourceLoader (Class)
	/// <summary>
	/// Creates a resource manager for the Infragistics resources.
	/// </summary>
	internal sealed class ResourceLoader
	{
		static private ResourceLoader loader = null;
		private ResourceManager[] resources;

		#region Constructor

		/// <summary>
		/// Builds one ResourceManager for each base name in the semicolon-separated list, all read
		/// from this class's own assembly.
		/// </summary>
		private ResourceLoader()
		{
			string resource_names = "Infragistics.Excel.strings;Infragistics.Excel.UltraCalc.strings.CalcEngine";
			string[] resource_names_split = resource_names.Split( ';' );
			int resourceCount = 0;
			// Empty entries are skipped here and again in the loop below. Both loops must use the
			// same test, or the array will be left with null slots or overrun.
			foreach ( string n in resource_names_split )
				if ( null != n && n.Length > 0 ) resourceCount++;

			this.resources = new System.Resources.ResourceManager[resourceCount ];

			System.Reflection.Assembly appAssembly = this.GetType( ).Assembly;
			int i = 0;
			foreach ( string n in resource_names_split )
				if ( null != n && n.Length > 0 ) this.resources[i++] = new System.Resources.ResourceManager( n, appAssembly );
		}

		#endregion Constructor

		#region GetLoader

		/// <summary>
		/// Creates the single shared loader on first use and returns that same instance afterwards.
		/// </summary>
		private static ResourceLoader GetLoader( )
		{
			if ( null == ResourceLoader.loader )
				lock ( typeof( ResourceLoader ) )
				{
					// Checked again inside the lock so that two threads that both saw null before
					// locking still create only one loader.
					if ( null == ResourceLoader.loader )
					{
						ResourceLoader.loader = new ResourceLoader( );
					}
				}

			return ResourceLoader.loader;
		}

		#endregion //GetLoader

		#region GetString

		/// <summary>
		/// Returns a string corresponding to the specified name loaded from the associated resource file
		/// </summary>
		/// <param name="name">The name of the string to retrieve</param>
		/// <returns>A string corresponding to the specfied name found in the resource file</returns>
		/// <remarks>for efficiency calls to this method should use a constant string. We do this
		/// so that we can localize by just extracting all String calls and passing them to
		/// localizers for translation.<p></p>
		/// There are overrload forms where the user can specify a culture. Otherwise
		/// the current user culture is used</remarks>
		public static string GetString( string name )
		{
			// A null culture lets ResourceManager fall back to the current UI culture.
			return GetString( (CultureInfo)null, name );
		}

		/// <summary>
		/// Returns a string corresponding to the specified name loaded from the associated resource file
		/// </summary>
		/// <param name="name">The name of the string to retrieve</param>
		/// <param name="args">An array that is used to format the actual string</param>
		/// <returns>A string corresponding to the specfied name found in the resource file</returns>
		/// <remarks>for efficiency calls to this method should use a constant string. We do this
		/// so that we can localize by just extracting all String calls and passing them to
		/// localizers for translation.<p></p>
		/// There are overrload forms where the user can specify a culture. Otherwise
		/// the current user culture is used</remarks>
		public static string GetString( string name, params object[] args )
		{
			return GetString( (CultureInfo)null, name, args );
		}

		/// <summary>
		/// Returns a string corresponding to the specified name loaded from the associated resource file
		/// </summary>
		/// <param name="culture">The culture that is used to extract the resource file for the localized string.
		/// If the string does not exist for that specified culture, the culture itself is examined, then the
		/// parents of the culture, finishing with the default if all fails</param>
		/// <param name="name">The name of the string to retrieve</param>
		/// <returns>A string corresponding to the specfied name found in the resource file</returns>
		/// <remarks>for efficiency calls to this method should use a constant string. We do this
		/// so that we can localize by just extracting all String calls and passing them to
		/// localizers for translation.<p></p>
		/// There are overrload forms where the user can specify a culture. Otherwise
		/// the current user culture is used</remarks>
		public static string GetString( CultureInfo culture, string name )
		{
			return GetString( culture, name, (object[])null );
		}

		/// <summary>
		/// Returns a string corresponding to the specified name loaded from the associated resource file
		/// </summary>
		/// <param name="culture">The culture that is used to extract the resource file for the localized string.
		/// If the string does not exist for that specified culture, the culture itself is examined, then the
		/// parents of the culture, finishing with the default if all fails</param>
		/// <param name="name">The name of the string to retrieve</param>
		/// <param name="args">An array that is used to format the actual string</param>
		/// <returns>A string corresponding to the specfied name found in the resource file</returns>
		/// <remarks>for efficiency calls to this method should use a constant string. We do this
		/// so that we can localize by just extracting all String calls and passing them to
		/// localizers for translation.<p></p>
		/// There are overrload forms where the user can specify a culture. Otherwise
		/// the current user culture is used</remarks>
		public static string GetString( CultureInfo culture, string name, params object[] args )
		{
			// Public GetString overloads allow customized text; the GetUncustomizedString
			// overloads pass false here instead.
			return GetStringHelper( true, culture, name, args );
		}

		/// <summary>
		/// Returns a string from either the customized resources if allowCustomizedStrings is true,
		/// or calls the GetString method on the actual resources.
		/// </summary>
		/// <param name="allowCustomizedStrings"></param>
		/// <param name="culture"></param>
		/// <param name="args"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		private static string GetStringHelper( bool allowCustomizedStrings, CultureInfo culture, string name, params object[] args )
		{
			string str = null;

			// A customized string, when present, replaces the resource text entirely and is still
			// formatted with the arguments below.
			if ( allowCustomizedStrings )
				str = ResourceCustomizerHolder.Customizer.GetCustomizedString( name );

			// Null from the customizer means no customization exists, so the embedded resources
			// are searched instead.
			if ( null == str )
			{
				ResourceLoader loader = ResourceLoader.GetLoader( );
				if ( null == loader ) return string.Empty;

				str = loader.GetString( name, culture );
				// A name that no resource set contains yields an empty string rather than null, so
				// callers never receive null from the string overloads.
				if ( null == str ) str = string.Empty;
			}

			// The shortest placeholder, "{0}", is three characters. A string of two characters or
			// fewer cannot hold one, so formatting is skipped.
			if ( null != args && 0 < args.Length && 2 < str.Length )
			{
				// If the text and the arguments don't match, for example "{1}" with only one
				// argument, the exception is swallowed and the unformatted text is returned.
				try
				{
					// A null provider formats numbers and dates with the current culture.
					str = string.Format( null, str, args );
				}
				catch
				{
				} 
			}

			return str;
		}

		/// <summary>
		/// Searches the resource sets in list order. Returns null only if every set lacks the name
		/// for the culture and its fallbacks.
		/// </summary>
		private string GetString( string name, CultureInfo culture )
		{
			foreach ( System.Resources.ResourceManager resource in this.resources )
			{
				string res = resource.GetString( name, culture );
				if ( null != res ) return res;
			}

			return null;
		}

		#endregion //GetString

		#region GetUncustomizedString

		/// <summary>
		/// Returns a string corresponding to the specified name loaded from the associated resource file
		/// without querying for a customized string.
		/// </summary>
		/// <param name="name">The name of the string to retrieve</param>
		/// <returns>A string corresponding to the specfied name found in the resource file</returns>
		/// <remarks>for efficiency calls to this method should use a constant string. We do this
		/// so that we can localize by just extracting all String calls and passing them to
		/// localizers for translation.<p></p>
		/// There are overrload forms where the user can specify a culture. Otherwise
		/// the current user culture is used</remarks>
		public static string GetUncustomizedString( string name )
		{
			return GetUncustomizedString( (CultureInfo)null, name );
		}

		/// <summary>
		/// Returns a string corresponding to the specified name loaded from the associated resource file
		/// without querying for a customized string.
		/// </summary>
		/// <param name="name">The name of the string to retrieve</param>
		/// <param name="args">An array that is used to format the actual string</param>
		/// <returns>A string corresponding to the specfied name found in the resource file</returns>
		/// <remarks>for efficiency calls to this method should use a constant string. We do this
		/// so that we can localize by just extracting all String calls and passing them to
		/// localizers for translation.<p></p>
		/// There are overrload forms where the user can specify a culture. Otherwise
		/// the current user culture is used</remarks>
		public static string GetUncustomizedString( string name, params object[] args )
		{
			return GetUncustomizedString( (CultureInfo)null, name, args );
		}

		/// <summary>
		/// Returns a string corresponding to the specified name loaded from the associated resource file
		/// without querying for a customized string.
		/// </summary>
		/// <param name="culture">The culture that is used to extract the resource file for the localized string.
		/// If the string does not exist for that specified culture, the culture itself is examined, then the
		/// parents of the culture, finishing with the default if all fails</param>
		/// <param name="name">The name of the string to retrieve</param>
		/// <returns>A string corresponding to the specfied name found in the resource file</returns>
		/// <remarks>for efficiency calls to this method should use a constant string. We do this
		/// so that we can localize by just extracting all String calls and passing them to
		/// localizers for translation.<p></p>
		/// There are overrload forms where the user can specify a culture. Otherwise
		/// the current user culture is used</remarks>
		public static string GetUncustomizedString( CultureInfo culture, string name )
		{
			return GetUncustomizedString( culture, name, (object[])null );
		}

		/// <summary>
		/// Returns a string corresponding to the specified name loaded from the associated resource file
		/// without querying for a customized string.
		/// </summary>
		/// <param name="culture">The culture that is used to extract the resource file for the localized string.
		/// If the string does not exist for that specified culture, the culture itself is examined, then the
		/// parents of the culture, finishing with the default if all fails</param>
		/// <param name="name">The name of the string to retrieve</param>
		/// <param name="args">An array that is used to format the actual string</param>
		/// <returns>A string corresponding to the specfied name found in the resource file</returns>
		/// <remarks>for efficiency calls to this method should use a constant string. We do this
		/// so that we can localize by just extracting all String calls and passing them to
		/// localizers for translation.<p></p>
		/// There are overrload forms where the user can specify a culture. Otherwise
		/// the current user culture is used</remarks>
		public static string GetUncustomizedString( CultureInfo culture, string name, params object[] args )
		{
			return GetStringHelper( false, culture, name, args );
		}

		#endregion //GetUncustomizedString

		#region GetObject

		/// <summary>
		/// Returns an object corresponding to the specified name loaded from the associated resource file
		/// using the current culture.
		/// </summary>
		/// <param name="name">The name of the object to retrive</param>
		/// <returns>An object corresponding to the specified name found in the resource file</returns>
		/// <remarks>for efficiency calls to this method should use a constant string. We do this
		/// so that we can localize by just extracting all objects calls and passing them to
		/// localizers for translation.<p></p>
		/// There are overrload forms where the user can specify a culture. Otherwise
		/// the current user culture is used</remarks>
		public static object GetObject( string name )
		{
			return GetObject( (CultureInfo)null, name );
		}

		/// <summary>
		/// Returns an object corresponding to the specified name loaded from the associated resource file
		/// </summary>
		/// <param name="culture">The culture that is used to extract the resource file for the localized object.
		/// If the object does not exist for that specified culture, the culture itself is examined, then the
		/// parents of the culture, finishing with the default if all fails</param>
		/// <param name="name">The name of the object to retrieve</param>
		/// <returns>An object corresponding to the specfied name found in the resource file</returns>
		/// <remarks>for efficiency calls to this method should use a constant string. We do this
		/// so that we can localize by just extracting all objects calls and passing them to
		/// localizers for translation.<p></p>
		/// There are overrload forms where the user can specify a culture. Otherwise
		/// the current user culture is used</remarks>
		public static object GetObject( CultureInfo culture, string name )
		{
			ResourceLoader loader = ResourceLoader.GetLoader( );

			if ( null == loader ) return null;

			return loader.GetObject( name, culture );
		}

		/// <summary>
		/// Unlike the string lookup, a missing object is returned as null, not replaced with a
		/// default.
		/// </summary>
		private object GetObject( string name, CultureInfo culture )
		{
			foreach ( System.Resources.ResourceManager resource in this.resources )
			{
				object obj = resource.GetObject( name, culture );
				if ( null != obj ) return obj;
			}

			return null;
		}

		#endregion //GetObject
	}
	#endregion //ResourceLoader (Class)
}
