using System;
using System.Globalization;

namespace Infragistics.Shared
{
	#region SR

	/// <summary>
	/// String accessor of the Excel part: looks a string up by key through <see cref="ResourceLoader"/>,
	/// first among the strings set with the Excel resource customizer, then in the part's string
	/// resources. A key with no string gives what <see cref="ResourceLoader"/> gives for it (an empty string).
	/// </summary>
	internal static class SR
	{
		public static object GetObject( string name )
		{
			return ResourceLoader.GetObject( name );
		}

		public static string GetString( string name )
		{
			return ResourceLoader.GetString( name );
		}

		public static string GetString( string name, params object[] args )
		{
			return ResourceLoader.GetString( name, args );
		}
	}

	#endregion // SR
}
