/*
 * Separator unit for an end of line. It reports SeparatorType.EOL through the explicitly
 * implemented ISeparator.Type, while its unit Type stays Separator.
 */
namespace Infragistics.Documents.Report.Text.Blocks
{
	#region EOLSeparator Class

	internal class EOLSeparator : Separator, ISeparator
	{
		#region Constructor

		public EOLSeparator( Style style, Hyperlink hyperlink )
			: base( style, hyperlink )
		{
		}

		#endregion Constructor

		#region Type

		SeparatorType ISeparator.Type
		{
			get { return SeparatorType.EOL; }
		}

		#endregion Type
	} 

	#endregion EOLSeparator Class
}
