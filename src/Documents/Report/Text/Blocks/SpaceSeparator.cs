/*
 * Separator unit for a space. It reports SeparatorType.Space through the explicit ISeparator.Type,
 * while its unit Type remains Separator.
 */
namespace Infragistics.Documents.Report.Text.Blocks
{
	#region SpaceSeparator Class

	internal class SpaceSeparator : Separator, ISeparator
	{
		#region Constructor

		public SpaceSeparator( Style style, Hyperlink hyperlink )
			: base( style, hyperlink )
		{
		}

		#endregion Constructor

		#region Type

		SeparatorType ISeparator.Type
		{
			get { return SeparatorType.Space; }
		}

		#endregion Type
	} 

	#endregion SpaceSeparator Class
}
