using System;
using System.Runtime.InteropServices;
using Infragistics.Shared;
using System.Collections;

namespace Infragistics.Excel
{
	/// <summary>
	///     Provides the ability to customize resource strings used in error messages.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// This class can be used to provide strings to be used for exception messages instead of the strings provided by the component.
	/// This class is exposed from the static <see cref="Resources.Customizer"/> property.
	/// </p>
	/// </remarks>
	[ComVisible(false)]
	public sealed class ExcelResourceCustomizer
	{
		#region Private Members

		/// <summary>
		/// Created lazily by CustomizedStrings and stays null until the first get or set.
		/// </summary>
		private Hashtable customizedStrings;

		#endregion //Private Members

		#region Methods
		#region Public Methods
		#region GetCustomizedString
		/// <summary>
		/// Returns the string that is currently being used for the specified resource name.
		/// </summary>
		/// <param name="name">Resource to retrieve the string used for the resource.</param>
		/// <returns>The string used for error message resources.</returns>
		/// <remarks>
		/// <p class="body">This method can be used to retrieve the string customizations that have been set for resources.
		/// If a string has not been set for a given resource, it will return a null reference or Nothing in Visual Basic.
		/// </p>
		/// </remarks>
		public string GetCustomizedString(string name)
		{
			// Returns null both for a name that was never customized and for one that has been
			// reset.
			if (this.CustomizedStrings.Contains(name))
			{
				return this.CustomizedStrings[name] as string;
			}
			else
				return null;
		}
		#endregion //GetCustomizedString

		#region ResetAllCustomizedStrings
		///<summary>
		/// Resets all customized strings back to the defaults stored in the resource file.
		/// </summary>
		/// <remarks><p class="body">This method resets all strings that have been customized back to their default strings.</p></remarks>
		public void ResetAllCustomizedStrings()
		{
			// Reads the field rather than the property, so that resetting never allocates the
			// table.
			if (this.customizedStrings != null)
			{
				this.customizedStrings.Clear();
			}
		}
		#endregion //ResetAllCustomizedStrings
	
		#region ResetCustomizedString
		/// <summary>
		/// Resets the string being used for a given resource back to the default.
		/// </summary>
		/// <param name="name">Resource to remove the customized string for.</param>
		/// <remarks><p class="body">This method resets the string being used for a given resource back to what is stored in the resource file.</p></remarks>
		public void ResetCustomizedString(string name)
		{
			// A null text removes the override without adding a new one.
			this.SetCustomizedString(name, null);
		}
		#endregion //ResetCustomizedString
	
		#region SetCustomizedString
		/// <summary>
		/// Sets an override string for a given resource name.
		/// </summary>
		/// <param name="name">Name of the resource to override the string for.</param>
		/// <param name="customizedText">Customized string to be used.</param>
		/// <remarks>
		/// <p class="body">
		/// This method lets you customize the message string supplied for a given resource.
		/// To determine whether a resource has been customized, use the <see cref="GetCustomizedString"/> method.
		/// </p>
		/// <p class="body">To reset a customized resource back to the default resource string, use the <see cref="ResetCustomizedString"/> method.</p>
		/// </remarks>
		public void SetCustomizedString(string name, string customizedText)
		{
			// The old entry is removed first because Hashtable.Add throws ArgumentException on a
			// duplicate key. A null name throws ArgumentNullException from Hashtable.
			if (this.CustomizedStrings.Contains(name))
			{
				this.CustomizedStrings.Remove(name);
			}

			// Null means "reset"; an empty string is stored as a real override.
			if (customizedText != null)
			{
				this.CustomizedStrings.Add(name, customizedText);
			}
		}
		#endregion //SetCustomizedString
		#endregion //Public Methods
		#endregion //Methods

		#region Properties
		#region Private Properties
		#region CustomizedStrings
		private Hashtable CustomizedStrings
		{
			get
			{
				if (this.customizedStrings == null)
				{
					this.customizedStrings = new Hashtable();
				}

				return this.customizedStrings;
			}
		}
		#endregion //CustomizedStrings
		#endregion //Private Properties
		#endregion //Properties
	}
}
