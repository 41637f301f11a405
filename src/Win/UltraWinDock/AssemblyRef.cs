/*
 * Gathers the assembly, product and resource naming strings into one internal class as
 * compile-time constants.
 */
using System.Resources;
using System.Reflection;

internal class AssemblyRef
{
	/// <summary>
	/// Only this constant is public; the others are internal or private.
	/// </summary>
	public   const string BaseResourceName		= "Infragistics.Win.UltraWinDock.strings";
	private  const string AssemblyPrefix		= "Infragistics2";
	/// <summary>
	/// Holds the same string as AssemblyName below.
	/// </summary>
	internal const string BinderAssemblyName	= "Infragistics2.Win.UltraWinDock.v9.2";
	internal const string AssemblyName			= "Infragistics2.Win.UltraWinDock.v9.2";		
	internal const string AssemblyProduct		= "Infragistics2.Win.UltraWinDock";
	internal const string AssemblyDescriptionBase="Infragistics UltraDockManager Component class library";
	internal const string Configuration			= @"Release";
	internal const string ProductTitleSuffix	= @"";
}
