using System.Resources;
using System.Runtime.InteropServices;
using Infragistics.Shared;

namespace Infragistics.Excel
{
	/// <summary>
	/// Infragistics Excel Editor strings.
	/// </summary>
	/// <p class="note"><b>Note: </b>this class should not be used directly.</p>
	[ComVisible(true)]
	public class Resources
	{
		#region CTOR
		/// <summary>
		/// Every member is static, so an instance carries no state.
		/// </summary>
		public Resources() { }
		#endregion CTOR
		#region Statics

		/// <summary>
		/// Exposes the string resource customizer used for the resource strings of this component.
		/// </summary>
		public static ExcelResourceCustomizer Customizer
		{
			// Always the single shared instance from ResourceCustomizerHolder. Changes made
			// through it are seen by every caller in the process.
			get { return ResourceCustomizerHolder.Customizer; }
		}

		/// <summary>
		/// Returns a localized resource string
		/// </summary>
		/// <param name="name">Resource name of the string</param>
		/// <param name="args">formatting cues</param>
		/// <returns>localized string</returns>
		public static string GetString(string name, params object[] args)
		{
			// The name and the formatting arguments are passed through unchanged to Shared.SR.
			return Shared.SR.GetString(name, args);
		}

		/// <summary>
		/// Returns a localized resource string
		/// </summary>
		/// <param name="name">Resource name of the string</param>
		/// <returns>localized string</returns>
		public static string GetString(string name)
		{
			return Shared.SR.GetString(name);
		}

		/// <summary>
		/// Returns a localized object
		/// </summary>
		/// <param name="name">Resource name of the string</param>
		/// <returns>localized object</returns>
		public static object GetObject(string name)
		{
			return Shared.SR.GetObject(name);
		}
		#endregion Statics
	}
}
