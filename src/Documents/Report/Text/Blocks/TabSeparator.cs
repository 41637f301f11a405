/*
 * Separator unit for a tab. It reports SeparatorType.Tab through ISeparator and carries a settable
 * leader format that defaults to Spaces.
 */
namespace Infragistics.Documents.Report.Text.Blocks
{
	#region TabSeparator Class

	internal class TabSeparator : Separator, ISeparator
	{
		#region Private Members

		private LeaderFormat _leader;

		#endregion Private Members

		#region Constructor

		public TabSeparator( Style style, Hyperlink hyperlink )
			: base( style, hyperlink )
		{
			_leader = LeaderFormat.Spaces;
		}

		#endregion Constructor

		#region Leader

		public LeaderFormat Leader
		{
			get { return _leader; }
			set { _leader = value; }
		}

		#endregion Leader

		#region Type

		SeparatorType ISeparator.Type
		{
			get { return SeparatorType.Tab; }
		}

		#endregion Type

		#region Reset

		/// <summary>
		/// Sets the inherited width back to zero, so any width assigned since construction or the
		/// last reset is discarded.
		/// </summary>
		public override void Reset()
		{
			_width = 0.0F;
		}

		#endregion Reset
	} 

	#endregion TabSeparator Class
}
