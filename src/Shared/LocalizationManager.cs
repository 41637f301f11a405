using System;
using System.Reflection;
using System.Resources;
using System.Globalization;

namespace Infragistics.Shared
{
	/// <summary>
	///  Class that represents a loader to provide resources for an Ultra product.
	/// </summary>
	sealed class LocalizationManager 
	{
		/// <summary>
		/// Single shared loader, created lazily by GetLoader.
		/// </summary>
		static LocalizationManager loader = null;

		private ResourceManager[] resources;

		private LocalizationManager()
		{
			string baseResourceName = AssemblyInfo.BaseResourceName;
			// BaseResourceName may list several resource names separated by semicolons. Empty
			// entries, such as one left by a trailing semicolon, are skipped.
			string[] baseResourceNames = baseResourceName.Split(';');
			int cNames = 0;

			// The first pass counts non-empty names so that the array has no null slots for the
			// lookup loops.
			foreach( string name in baseResourceNames )
			{
				if ( name != null && name.Length > 0 )
				{
					cNames++;
				}
			}

			this.resources = new ResourceManager[cNames];

			Assembly assembly = this.GetType().Assembly;

			int i = 0;

			foreach( string name in baseResourceNames )
			{
				if ( name != null && name.Length > 0 )
				{
					// List order is kept, so earlier names take precedence in every lookup.
					this.resources[ i++ ] = new ResourceManager( name, assembly );
				}
			}
		}

		private static  LocalizationManager GetLoader()
		{
			if (loader == null)
			{
				// Checked again inside the lock so that two threads racing here build only one
				// loader.
				lock(typeof(LocalizationManager))
				{
					if (loader == null)
						loader = new LocalizationManager();
				}
			}

			return loader;
		}

		#region GetString. 

		/// <summary>
		/// Returns the specified localized string.
		/// </summary>
		/// <param name="name">Name of the resource to get the localized string for. Resources are name/value pairs.</param>
		/// <returns>A localized string.</returns>
		/// <remarks>
		/// <para class="note"><b>Note:</b> You can override strings looked up through this member by using the <see cref="Infragistics.Win.StringOverriders"/> class.</para>
		/// <seealso cref="GetUncustomizedString(string)" />
		/// </remarks>
		/// <exception cref="System.ArgumentNullException">Thrown if the specified <b>name</b> is null.</exception>
		/// <exception cref="System.ArgumentException">Thrown if the specified <b>name</b> is not a valid string.</exception>
		public static string GetString(string name) 
		{
			return LocalizationManager.GetString( (CultureInfo)null, name );
		}

		/// <summary>
		/// Returns a formatted string.
		/// </summary>
		/// <param name="name">Name of the resource to get the localized string for. Resources are name/value pairs.</param>
		/// <param name="args">Variable parameter list to use in the formatted replacement.</param>
		/// <returns>A string.</returns>
		/// <remarks>
		/// <para class="note"><b>Note:</b> You can override strings looked up through this member by using the <see cref="Infragistics.Win.StringOverriders"/> class.</para>
		/// <seealso cref="GetString(string)" />
		/// <seealso cref="GetUncustomizedString(string, object[])" />
		/// </remarks>
		/// <exception cref="System.ArgumentNullException">Thrown if the specified <b>name</b> is null.</exception>
		/// <exception cref="System.ArgumentException">Thrown if the specified <b>name</b> is not a valid string.</exception>
		public static string GetString(string name, params object[] args) 
		{
			return LocalizationManager.GetString( (CultureInfo)null, name, args );
		}

		/// <summary>
		/// Returns the specified localized string.
		/// </summary>
		/// <param name="name">Name of the resource to get the localized string for. Resources are name/value pairs.</param>
		/// <param name="culture">The culture for which the localized string is desired.</param>
		/// <returns>A localized string.</returns>
		/// <remarks>
		/// <para class="note"><b>Note:</b> You can override strings looked up through this member by using the <see cref="Infragistics.Win.StringOverriders"/> class.</para>
		/// <seealso cref="GetUncustomizedString(CultureInfo, string)" />
		/// </remarks>
		/// <exception cref="System.ArgumentNullException">Thrown if the specified <b>name</b> is null.</exception>
		/// <exception cref="System.ArgumentException">Thrown if the specified <b>name</b> is not a valid string.</exception>
		public static string GetString(CultureInfo culture, string name) 
		{
			// Null args means the string is never formatted, so braces are returned exactly as
			// stored.
			return LocalizationManager.GetString( culture, name, null );
		}

		/// <summary>
		/// Returns a formatted string.
		/// </summary>
		/// <param name="name">Name of the resource to get the localized string for. Resources are name/value pairs.</param>
		/// <param name="culture">The culture for which the localized string is desired.</param>
		/// <param name="args">Variable parameter list to use in the formatted replacement.</param>
		/// <returns>A string.</returns>
		/// <remarks>
		/// <para class="note"><b>Note:</b> You can override strings looked up through this member by using the <see cref="Infragistics.Win.StringOverriders"/> class.</para>
		/// <seealso cref="GetString(CultureInfo, string )" />
		/// <seealso cref="GetUncustomizedString(CultureInfo, string, object[])" />
		/// </remarks>
		/// <exception cref="System.ArgumentNullException">Thrown if the specified <b>name</b> is null.</exception>
		/// <exception cref="System.ArgumentException">Thrown if the specified <b>name</b> is not a valid string.</exception>
		public static string GetString(CultureInfo culture, string name, params object[] args) 
		{			
			return LocalizationManager.GetStringHelper( true, culture, name, args );
		}

		private static string GetStringHelper( bool allowCustomizedStrings, CultureInfo culture, string name, params object[] args ) 
		{
			string local = null;

			// A customized string, when allowed, replaces the resource value entirely.
			if ( allowCustomizedStrings )
			{
				local = Infragistics.Shared.StringOverriders.Customizer.GetCustomizedString(name);
			}

			if(local == null)
			{
				LocalizationManager loader = LocalizationManager.GetLoader();
				if( loader == null ) return string.Empty;

				local = loader.GetString( name, culture );
				// A name found in no resource yields an empty string, not null.
				if( local == null )
					local = string.Empty;
			}

			// A placeholder needs at least three characters, as in {0}, so shorter strings are
			// returned unformatted. A format error is swallowed and the unformatted text is
			// returned.
			if ( args != null && args.Length > 0 && local.Length > 2 )
			{
				try
				{
					// Formatting uses the current culture; the culture argument only selects the
					// resource.
					local = string.Format( (IFormatProvider)null, local, args );
				}
				catch
				{
				}
			}

			return local;
		}

		/// <summary>
		/// Searches the resource managers in order and returns the first non-null value. A null
		/// culture means the current UI culture. ResourceManager throws
		/// MissingManifestResourceException if a set has no neutral resources, and that exception
		/// is not caught here.
		/// </summary>
		private string GetString( string name, CultureInfo culture )
		{
			foreach( ResourceManager resource in this.resources )
			{
				string value = resource.GetString( name, culture );
				if ( value != null )
					return value;
			}

			return null;
		}
		
		#endregion GetString

		#region GetUncustomizedString

		/// <summary>
		/// Returns the specified localized string ignoring any customized strings.
		/// </summary>
		/// <param name="name">Name of the resource to get the localized string for. Resources are name/value pairs.</param>
		/// <returns>A localized string.</returns>
		/// <remarks>
		/// <p class="note">This method will not return any of the strings that have been customized via the <see cref="Infragistics.Win.StringOverriders"/> class.</p>
		/// <seealso cref="GetString(string)" />
		/// </remarks>
		/// <exception cref="System.ArgumentNullException">Thrown if the specified <b>name</b> is null.</exception>
		/// <exception cref="System.ArgumentException">Thrown if the specified <b>name</b> is not a valid string.</exception>
		public static string GetUncustomizedString(string name) 
		{
			return LocalizationManager.GetUncustomizedString( null, name );
		}

		/// <summary>
		/// Returns a formatted string ignoring any customized strings.
		/// </summary>
		/// <param name="name">Name of the resource to get the localized string for. Resources are name/value pairs.</param>
		/// <param name="args">Variable parameter list to use in the formatted replacement.</param>
		/// <returns>A string.</returns>
		/// <remarks>
		/// <p class="note">This method will not return any of the strings that have been customized via the <see cref="Infragistics.Win.StringOverriders"/> class.</p>
		/// <seealso cref="GetString(string, object[])" />
		/// </remarks>
		/// <exception cref="System.ArgumentNullException">Thrown if the specified <b>name</b> is null.</exception>
		/// <exception cref="System.ArgumentException">Thrown if the specified <b>name</b> is not a valid string.</exception>
		public static string GetUncustomizedString(string name, params object[] args) 
		{
			return LocalizationManager.GetUncustomizedString( (CultureInfo)null, name, args );
		}

		/// <summary>
		/// Returns the specified localized string ignoring any customized strings.
		/// </summary>
		/// <param name="name">Name of the resource to get the localized string for. Resources are name/value pairs.</param>
		/// <param name="culture">The culture for which the localized string is desired.</param>
		/// <returns>A localized string.</returns>
		/// <remarks>
		/// <p class="note">This method will not return any of the strings that have been customized via the <see cref="Infragistics.Win.StringOverriders"/> class.</p>
		/// <seealso cref="GetString(CultureInfo, string )" />
		/// </remarks>
		/// <exception cref="System.ArgumentNullException">Thrown if the specified <b>name</b> is null.</exception>
		/// <exception cref="System.ArgumentException">Thrown if the specified <b>name</b> is not a valid string.</exception>
		public static string GetUncustomizedString(CultureInfo culture, string name) 
		{
			return LocalizationManager.GetUncustomizedString( culture, name, null );
		}

		/// <summary>
		/// Returns a formatted string ignoring any customized strings.
		/// </summary>
		/// <param name="name">Name of the resource to get the localized string for. Resources are name/value pairs.</param>
		/// <param name="culture">The culture for which the localized string is desired.</param>
		/// <param name="args">Variable parameter list to use in the formatted replacement.</param>
		/// <returns>A string.</returns>
		/// <remarks>
		/// <p class="note">This method will not return any of the strings that have been customized via the <see cref="Infragistics.Win.StringOverriders"/> class.</p>
		/// <seealso cref="GetString(CultureInfo, string, object[])" />
		/// </remarks>
		/// <exception cref="System.ArgumentNullException">Thrown if the specified <b>name</b> is null.</exception>
		/// <exception cref="System.ArgumentException">Thrown if the specified <b>name</b> is not a valid string.</exception>
		public static string GetUncustomizedString(CultureInfo culture, string name, params object[] args) 
		{			
			return LocalizationManager.GetStringHelper( false, culture, name, args );
		}

		#endregion GetUncustomizedString

		#region GetObject

		public static Object GetObject(string name) 
		{
			return LocalizationManager.GetObject( (CultureInfo)null, name );
		}

		/// <summary>
		/// Returns null when no resource holds the name.
		/// </summary>
		public static Object GetObject(CultureInfo culture, string name) 
		{
			LocalizationManager loader = LocalizationManager.GetLoader();
			if( loader == null ) return null;
			return loader.GetObject( name, culture );
		}

		private Object GetObject( string name, CultureInfo culture )
		{
			foreach( ResourceManager resource in this.resources )
			{
				object value = resource.GetObject( name, culture );
				if ( value != null )
					return value;
			}

			return null;
		}

		#endregion GetObject

	}
}
