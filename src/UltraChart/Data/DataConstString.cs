using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// Holds a few strings used in the Data library.
	/// </summary>
	[ComVisible(true)]
	public sealed class DataConstString
	{
		private DataConstString() {}

		/// <summary>
		/// The label texts start empty until a caller sets them, and they are shared by every
		/// adapter.
		/// </summary>
		static string _DemoRowLabel="";
		static string _DemoColLabel="";
		static string _DataExcpText="";

		/// <summary>
		/// Gets/sets the text used for a row label when there is no actual data, i.e. when DemoData is used.  Ex., "Row 1", "Row 2", "Row 3"...
		/// </summary>
		/// <remarks>
		/// <para class="body">Note:  once a demo data string has been generated, the text will not change.</para>
		/// </remarks>
		public static string DemoRowLabel
		{
			get { return _DemoRowLabel; }
			set { _DemoRowLabel = value; }
		}

		/// <summary>
		/// Gets/sets the text used for a column label when there is no actual data, i.e. when DemoData is used.  Ex., "Col 1", "Col 2", "Col 3"...
		/// </summary>
		/// <remarks>
		/// <para class="body">Note:  once a demo data string has been generated, the text will not change.</para>
		/// </remarks>
		public static string DemoColLabel
		{
			get { return _DemoColLabel; }
			set { _DemoColLabel = value; }
		}

		/// <summary>
		/// Gets/sets the text used for an exception message for invalid charting data.
		/// </summary>
		/// <example>If the chart has no data then this exception text will be displayed.</example> 
		public static string DataExcpText
		{
			get { return _DataExcpText; }
			set { _DataExcpText = value; }
		}
	}
}
