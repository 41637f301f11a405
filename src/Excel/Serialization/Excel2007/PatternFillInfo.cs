/*
 * Holds a pattern fill's background color, foreground color and pattern style, and compares two
 * such fills by value.
 */
using System;

namespace Infragistics.Excel.Serialization.Excel2007
{
	internal class PatternFillInfo
	{
		ColorInfo		bgColor;
		ColorInfo		fgColor;
		/// <summary>
		/// Starts at FillPatternStyle.Default, while both colors start null.
		/// </summary>
		FillPatternStyle	patternStyle = FillPatternStyle.Default;

		#region Properties

		#region Public Properties

		public ColorInfo BackgroundColor
		{
			get { return this.bgColor; }
			set { this.bgColor = value; }
		}

		public ColorInfo ForegroundColor
		{
			get { return this.fgColor; }
			set { this.fgColor = value; }
		}

		public FillPatternStyle PatternStyle
		{
			get { return this.patternStyle; }
			set { this.patternStyle = value; }
		}

		#endregion Public Properties

		#endregion Properties

		#region Methods

		#region Internal Methods

		#region HasSameData

		/// <summary>
		/// Two nulls match and one null does not; otherwise background color, foreground color and
		/// pattern style must all match, checked in that order, and the first difference returns
		/// false.
		/// </summary>
		internal static bool HasSameData(PatternFillInfo fill1, PatternFillInfo fill2)
		{
			if (Object.ReferenceEquals(fill1, null) && Object.ReferenceEquals(fill2, null))
				return true;
			if (Object.ReferenceEquals(fill1, null) || Object.ReferenceEquals(fill2, null))
				return false;

			if (!ColorInfo.HasSameData(fill1.bgColor, fill2.bgColor))
				return false;
			if (!ColorInfo.HasSameData(fill1.fgColor, fill2.fgColor))
				return false;

			if (fill1.patternStyle != fill2.patternStyle)
				return false;

			return true;
		}

		#endregion HasSameData

		#endregion Internal Methods

		#endregion Methods
	}
}
