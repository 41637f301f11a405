using System;
using System.Globalization;

namespace Infragistics.Shared
{
	#region ct

	/// <summary>
	/// String accessor of the Excel part: looks a string up by key through <see cref="ResourceLoader"/>,
	/// first among the strings set with the Excel resource customizer, then in the part's string
	/// resources. A key with no string gives what <see cref="ResourceLoader"/> gives for it (an empty string).
	/// </summary>
	internal static class ct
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

	#endregion // ct

	#region SR

	/// <summary>
	/// The other name the Excel part's code uses for its string lookup; it goes through <see cref="ct"/>.
	/// </summary>
	internal static class SR
	{
		public static string GetString( string name )
		{
			return ct.GetString( name );
		}

		public static string GetString( string name, params object[] args )
		{
			return ct.GetString( name, args );
		}
	}

	#endregion // SR
}
