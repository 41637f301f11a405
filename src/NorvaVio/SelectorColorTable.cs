using System.Drawing;

namespace NorvaVio
{
	/// <summary>
	/// The selector's default scheme: a white form with black text and outline, a red outline
	/// when highlighted.
	/// </summary>
	public class SelectorColorTable : BaseSelectorColorTable
	{
		public override Color FormColor
		{
			get
			{
				return Color.FromArgb(MainAlphaChannel, Color.White);
			}
		}

		public override Color FormTextColor
		{
			get
			{
				return Color.Black;
			}
		}

		public override Color LineColor
		{
			get
			{
				return Color.Black;
			}
		}

		public override Color LineHighlightColor
		{
			get
			{
				return Color.Red;
			}
		}
	}
}
