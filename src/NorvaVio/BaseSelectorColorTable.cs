using System.Drawing;

namespace NorvaVio
{
	/// <summary>
	/// The colours a selector form paints with. MainAlphaChannel is the alpha of the form colour.
	/// </summary>
	public abstract class BaseSelectorColorTable
	{
		private int mainAlphaChannel = 255;

		public int MainAlphaChannel
		{
			get
			{
				return mainAlphaChannel;
			}
			set
			{
				mainAlphaChannel = value;
			}
		}

		/// <summary>The fill of the selection form area.</summary>
		public abstract Color FormColor { get; }

		/// <summary>The colour of text on the form.</summary>
		public abstract Color FormTextColor { get; }

		/// <summary>The outline colour.</summary>
		public abstract Color LineColor { get; }

		/// <summary>The outline colour while highlighted.</summary>
		public abstract Color LineHighlightColor { get; }
	}
}
