#region Using directives

using System;
using System.Runtime.InteropServices;

using Infragistics.Documents;

using System.Web;

#endregion Using directives

namespace Infragistics.Documents.Report
{
	/// <summary>
	/// A resolver of virtual ASP.NET paths to real file system paths
	/// </summary>
	[ComVisible( true )]
	public class PathResolver : IPathResolver
	{
		#region Members
		
		private HttpServerUtility _server;
		
		#endregion Members

		#region Constructors

		/// <summary>
		/// Constructs an instance
		/// </summary>
		public PathResolver(HttpServerUtility server)
		{
			// A server is required because every Resolve call goes through its MapPath.
			if (server == null) 
				throw new ArgumentNullException("server");

			_server = server;
		}
		#endregion Constructors

		#region Methods
		#region Public

		/// <summary>
		/// Converts a virtual ASP.NET path to the corresponding real file path
		/// </summary>
		/// <param name="path">A virtual ASP.NET path</param>
		/// <returns>The real file path</returns>
		public string Resolve(string path)
		{
			// Path handling and errors follow HttpServerUtility.MapPath.
			return _server.MapPath(path);
		}
		#endregion Public
		#endregion Methods
	}
}
