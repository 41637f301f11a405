/*
 * Defines constants for design-time assembly names, each formed by joining an assembly name to one
 * shared version, culture and key string.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel.Design.Serialization;


namespace Infragistics.Win.UltraWinChart
{
    #region AssemblyRef Class

    internal class AssemblyRef
	{
		#region constants
		internal const string BuildConfigString = "";
		internal const string AssemblyTitlePrefix = "Infragistics2";
		/// <summary>
		/// Const concatenation happens at compile time, so editing this one string changes both
		/// design assembly names below.
		/// </summary>
		private const string AssemblyVersionString = "Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
        public const string ChartDesignDll = "Infragistics2.Win.UltraChart.v9.2.Design, " + AssemblyVersionString;
		public const string CommonDesignDll = "Infragistics2.WebUI.Design.v9.2, " + AssemblyVersionString;
		#endregion
	}

    #endregion AssemblyRef Class
}
