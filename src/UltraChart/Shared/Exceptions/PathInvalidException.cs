using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Infragistics.UltraChart.Shared.Exceptions
{
	/// <summary>
	/// Summary description for PathInvalidException.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
    public class PathInvalidException : System.Exception
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public PathInvalidException()
		{
		}

		/// <summary>
		/// Constructor with message
		/// </summary>
		/// <param name="message"></param>
		public PathInvalidException( string message ) : base(message)
		{
		}

		/// <summary>
		/// Constructor with message and inner exception
		/// </summary>
		/// <param name="message"></param>
		/// <param name="innerEx"></param>
		public PathInvalidException( string message, Exception innerEx ) : base(message, innerEx)
		{
		}

		/// <summary>
		/// Constructor used for deserialization
		/// </summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		protected PathInvalidException( SerializationInfo info, StreamingContext context ) : base(info, context)
		{
		}
	}
}
