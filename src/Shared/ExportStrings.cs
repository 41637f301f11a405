namespace Infragistics.Shared
{
	using System;
	using System.Resources;
	using System.Reflection;
	using System.Globalization;

	/// <summary>
	/// Sealed class that exposes a ResourceManager object and static conveinence 
	/// methods to access the strings contained in an associated resx file.
	/// </summary>
	/// <remarks>
	/// <p><b>Usage</b></p>
	/// <p>All strings for the library are contained in a Resource.RESX file.  This file is the 
	/// XML equivilant of a .RESOURCE file.  If the runtime was built to support globalization,
	/// then additional language specific resx files are compiled as satellite assemblies with
	/// the language code included in the file name (e.g. myAssembly.Resources.fr.resx)</p>
	/// <p>Once a string is stored in resx file, that string is accessed at runtime via one of 
	/// the static GetString methods on the resource manager class.</p>
	/// </remarks>
	internal sealed class ExportStrings
	{
		/// <summary>
		/// One shared instance, created on first use by GetLoader.
		/// </summary>
		private static ExportStrings loader;
		
		#region Ctor

		// add a resource manager for each resx that needs to be localized
		private ResourceManager[] resources;

		// By marking this constructor as private, the only way to access this type is
		// via the static GetString() methods.
		private ExportStrings()
		{
			// obtain a resource string using the name of the assembly that includes the namespace typeinformation
			string strings = "Infragistics.Win.UltraWinGrid.ExcelExport.strings";
			// The base names are separated by semicolons; empty entries are skipped. The first
			// pass counts the rest so the array has no null slots.
			string[] ss = strings.Split(';');
			int sslen = 0;
			foreach (string s in ss)
			{
				if (s != null && s.Length > 0)
					++sslen;
			}
			
			this.resources = new ResourceManager[sslen];

			// Resources are read from the assembly that contains this type.
			Assembly a = this.GetType().Assembly;
			int j = 0;
			foreach (string s in ss)
			{
				if (s != null && s.Length > 0)
				{
					this.resources[j++] = new ResourceManager(s, a);
				}
			}
		}
		#endregion Ctor

		#region Methods

		private static ExportStrings GetLoader()
		{
			// The outer test skips the lock once the instance exists. The inner test stops two
			// threads that both saw null from each building one.
			if (loader == null)
			{
				System.Type type = typeof(ExportStrings);

				lock(type)
				{
					if (loader == null)
						loader = new ExportStrings();
				}
			}

			return loader;
		}

		#region GetString
		/// <summary>
		/// Returns the string identified by name using the current culture.
		/// </summary>
		/// <param name="name">Name of the string to get.</param>
		/// <returns>Localized string.</returns>
		public static string GetString(string name)
		{
			// A null culture lets ResourceManager use the current UI culture.
			return GetString(null, name);
		}
		
		/// <summary>
		/// Returns the string identified by name using the current culture, formated with the provided arguments
		/// </summary>
		/// <param name="name">Name of the string to get.</param>
		/// <param name="args">Arguments used to format the string.</param>
		/// <returns>Localized string</returns>
		/// <remarks>
		/// If the the string doesn't need to formmated or no arguments are provided then the string will
		/// be returned without attempting to format it.
		/// </remarks>
		public static string GetString(string name, params object[] args)
		{
			return GetString(null, name, args);
		}

		/// <summary>
		/// Returns the string identified by name using the provided culture.
		/// </summary>
		/// <param name="culture">CultureInfo, if null the current CultureInfo will be used</param>
		/// <param name="name">Name of the string to get.</param>
		/// <returns>Localized string.</returns>
		public static string GetString(System.Globalization.CultureInfo culture, string name)
		{
			// Null arguments mean the text is returned without formatting.
			return GetString(culture, name, null);
		}
	
		/// <summary>
		/// Returns the string identified by name using the provided culture, formated with the provided arguments
		/// </summary>
		/// <param name="culture">CultureInfo, if null the current CultureInfo will be used</param>
		/// <param name="name">Name of the string to get.</param>
		/// <param name="args">Arguments used to format the string.</param> 
		/// <returns>Localized string</returns>
		/// <remarks>
		/// If the the string doesn't need to formmated or no arguments are provided then the string will
		/// be returned without attempting to format it.
		/// </remarks>
		/// <seealso cref="ExportStrings.GetString(string)"/>
		/// <seealso cref="ExportStrings.GetString(string, params object[])"/>
		/// <seealso cref="ExportStrings.GetString(CultureInfo, string)"/>
		public static string GetString(System.Globalization.CultureInfo culture, string name, params object[] args)
		{
			// Customized strings are allowed here; the uncustomized overloads pass false.
			return ExportStrings.GetStringHelper(true, culture, name, args);
		}

		private static string GetStringHelper(bool allowCustomizedStrings, System.Globalization.CultureInfo culture, string name, params object[] args)
		{
			string strRes = null;

			// give stringcustomizer a chance to return a custom string
			if (allowCustomizedStrings)
				strRes = StringOverriders.Customizer.GetCustomizedString(name);

			// A customized string wins; the resources are only searched when the customizer
			// returns null.
			if (strRes == null)
			{
				ExportStrings sl = ExportStrings.GetLoader();
				if (sl == null)
					return string.Empty;

				strRes = sl.GetString(name, culture);
				// A missing name yields an empty string, never null, so callers can format or
				// concatenate the result.
				if (strRes == null)
					strRes = string.Empty;
			}

			// Text of two characters or fewer cannot hold a placeholder such as "{0}" (three
			// characters), so formatting is skipped.
			if (args != null && args.Length > 0 && strRes.Length > 2)
			{
				try
				{
					// Any format error, such as a placeholder index beyond the arguments, is
					// swallowed and the unformatted text returned. A null provider formats with
					// the current culture.
					strRes = string.Format(null, strRes, args);
				}
				catch
				{
				}
			}

			return strRes;
		}

		// iterates through each referenced resource manager looking for the given string name
		private string GetString(string name, System.Globalization.CultureInfo culture)
		{
			// Managers are searched in the order of the configured names; the first non-null
			// result wins.
			foreach ( ResourceManager rs in this.resources )
			{
				string strRes = rs.GetString(name, culture);
				if ( strRes != null)
					return strRes;
			}

			return null;
		}
		#endregion GetString

		#region GetUncustomizedString
		/// <summary>
		/// Returns the uncustomized string identified by name using the current culture.
		/// </summary>
		/// <param name="name">Name of the string to get.</param>
		/// <returns>Localized string.</returns>
		public static string GetUncustomizedString(string name)
		{
			return GetUncustomizedString(null, name);
		}
		
		/// <summary>
		/// Returns the uncustomized string identified by name using the current culture, formated with the provided arguments
		/// </summary>
		/// <param name="name">Name of the string to get.</param>
		/// <param name="args">Arguments used to format the string.</param>
		/// <returns>Localized string</returns>
		/// <remarks>
		/// If the the string doesn't need to formmated or no arguments are provided then the string will
		/// be returned without attempting to format it.
		/// </remarks>
		public static string GetUncustomizedString(string name, params object[] args)
		{
			return GetUncustomizedString(null, name, args);
		}

		/// <summary>
		/// Returns the uncustomized string identified by name using the provided culture.
		/// </summary>
		/// <param name="culture">CultureInfo, if null the current CultureInfo will be used</param>
		/// <param name="name">Name of the string to get.</param>
		/// <returns>Localized string.</returns>
		public static string GetUncustomizedString(System.Globalization.CultureInfo culture, string name)
		{
			return GetUncustomizedString(culture, name, null);
		}
	
		/// <summary>
		/// Returns the uncustomized string identified by name using the provided culture, formated with the provided arguments
		/// </summary>
		/// <param name="culture">CultureInfo, if null the current CultureInfo will be used</param>
		/// <param name="name">Name of the string to get.</param>
		/// <param name="args">Arguments used to format the string.</param> 
		/// <returns>Localized string</returns>
		/// <remarks>
		/// If the the string doesn't need to formmated or no arguments are provided then the string will
		/// be returned without attempting to format it.
		/// </remarks>
		/// <seealso cref="ExportStrings.GetUncustomizedString(string)"/>
		/// <seealso cref="ExportStrings.GetUncustomizedString(string, params object[])"/>
		/// <seealso cref="ExportStrings.GetUncustomizedString(CultureInfo, string)"/>
		public static string GetUncustomizedString(System.Globalization.CultureInfo culture, string name, params object[] args)
		{
			// Bypasses the string customizer, so only resource text is returned.
			return ExportStrings.GetStringHelper(false, culture, name, args);
		}
		#endregion GetUncustomizedString

		#region GetObject
		/// <summary>
		/// Returns the object identified by name using the current culture.
		/// </summary>
		/// <param name="name">Name of the object to get.</param>
		/// <returns>Localized object.</returns>
		public static object GetObject(string name)
		{
			// The cast selects the culture-first public overload, not the private name-first one.
			return GetObject((CultureInfo)null, name);
		}


		/// <summary>
		/// Returns the object identified by name using the provided culture.
		/// </summary>
		/// <param name="culture">CultureInfo, if null the current CultureInfo will be used</param>
		/// <param name="name">Name of the object to get.</param>
		/// <returns>Localized object.</returns>
		public static object GetObject(System.Globalization.CultureInfo culture, string name)
		{
			ExportStrings loader = ExportStrings.GetLoader();
			if (loader == null)
				return null;

			return loader.GetObject(name, culture);
		}

		// iterates through each referenced resource manager looking for the given object name	
		private object GetObject(string name, System.Globalization.CultureInfo culture)
		{
			// Searched in the same order as strings; the first non-null object wins.
			foreach ( ResourceManager rs in this.resources )
			{
				object obj = rs.GetObject(name, culture);
				if ( obj != null)
					return obj;
			}

			return null;
		}
		#endregion GetObject
		#endregion Methods
	}
}
