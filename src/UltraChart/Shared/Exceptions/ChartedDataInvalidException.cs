using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Infragistics.UltraChart.Shared.Exceptions
{
	/// <summary>
	/// This exception is thrown when the chart attempts to render a valid chart window, but <br />
	/// the values are invalid
	/// When the chart is being constructed without a valid data source, this exception is thrown.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
    public class ChartedDataInvalidException : System.Exception
	{
		/// <summary>
		/// default constructor
		/// </summary>
		public ChartedDataInvalidException()
		{
		}

		/// <summary>
		/// Accepts a string that contains information about the error encountered.
		/// </summary>
		/// <param name="message">string message which describes the exception</param>
		public ChartedDataInvalidException( string message ) : base(message)
		{
		}

		/// <summary>
		/// Accepts a string that contains information about the error encountered.
		/// as well as a message describing the inner exception
		/// </summary>
		/// <param name="message">string message which describes the exception</param>
		/// <param name="innerEx">the originating exception</param>
		public ChartedDataInvalidException( string message, System.Exception innerEx ) : base(message, innerEx)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ChartedDataInvalidException"/> class.
		/// </summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		protected ChartedDataInvalidException( SerializationInfo info, StreamingContext context ) : base(info, context)
		{
		}
	}		
}
