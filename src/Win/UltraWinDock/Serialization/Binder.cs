using System;
using System.Reflection;
using System.Security.Permissions;
using System.Security;
using Infragistics.Win.Serialization;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraWinDock.Serialization
{
	/// <summary>
	/// The Binder class overrides the standard serialization binder class, in order to provide
	/// 'upgrade support' when de-serializing a stream saved by a previous version of this assembly.  
	/// </summary>
	[ComVisible(true)]
	public class Binder : Infragistics.Win.Serialization.Binder
	{
		/// <summary>
		/// Maps a type from a previous version of this assembly to the type in the executing assembly.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
		public override Type BindToType(string assemblyName, string typeName)
		{
			// Only types from this docking assembly family are redirected; everything else keeps
			// the base binding.
			if (assemblyName == null || !assemblyName.StartsWith("Infragistics.Win.UltraWinDock"))
				return base.BindToType( assemblyName, typeName );

			Type retType =null;
			string originalAssemblyName = assemblyName;

			try
			{
				// Saved type names are rebound to the currently loaded docking assembly, so
				// layouts written by older versions still deserialize. The literal is used only if
				// reading the loaded assembly's name throws.
				assemblyName = typeof( UltraDockManager ).Assembly.FullName;
			}
			catch
			{
				assemblyName = "Infragistics2.Win.UltraWinDock.v9.2"; // --not localized
			}

			retType = Type.GetType( string.Format( "{0}, {1}", typeName, assemblyName ) );

			// If the type is absent from the current assembly, the base binder handles the
			// original name.
			if ( retType == null )
				return base.BindToType( originalAssemblyName, typeName );

			return retType;
		}	
	}
}
