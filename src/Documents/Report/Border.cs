using System.Runtime.InteropServices;
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report
{
	/// <summary>
	/// Represents a border.
	/// </summary>
	/// <seealso cref="Borders"/>
	[ComVisible(true)]
	public class Border
	{
		#region Member Variables

		/// <summary>
		/// Stays null when built through the internal constructor; the public constructor accepts
		/// any pen, including null.
		/// </summary>
		private Pen _pen;
		

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Used by the Borders getters to fill in an unset side lazily, so such a border has a null
		/// Pen.
		/// </summary>
		internal Border()
		{
			
		}

		/// <summary>
		/// Cretes a Border using the specified pen.
		/// </summary>
		/// <param name="pen">The pen.</param>
		public Border(Pen pen)
		{
			_pen = pen;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Gets the pen.
		/// </summary>
		public Pen Pen
		{
			get { return _pen; }
		}

		#endregion // Properties
	}
}
