/*
 * Holds the pattern and gradient parts of a fill and compares two fills by value, using each
 * part's own comparison.
 */
using System;

namespace Infragistics.Excel.Serialization.Excel2007
{
	internal class FillInfo
	{
		private PatternFillInfo patternFillInfo;
		private GradientFillInfo gradientFillInfo;

		#region Properties

		#region Public Properties

		public PatternFillInfo PatternFill
		{
			get { return this.patternFillInfo; }
			set { this.patternFillInfo = value; }
		}

		public GradientFillInfo GradientFill
		{
			get { return this.gradientFillInfo; }
			set { this.gradientFillInfo = value; }
		}

		#endregion Public Properties

		#endregion Properties

		#region Methods

		#region Internal Methods

		#region HasSameData

		/// <summary>
		/// Two nulls match and a single null does not; otherwise the gradient and pattern parts
		/// must both match, with the gradient checked first and a mismatch there skipping the
		/// pattern check.
		/// </summary>
		internal static bool HasSameData(FillInfo fill1, FillInfo fill2)
		{
			if (Object.ReferenceEquals(fill1, null) && Object.ReferenceEquals(fill2, null))
				return true;
			if (Object.ReferenceEquals(fill1, null) || Object.ReferenceEquals(fill2, null))
				return false;

			return GradientFillInfo.HasSameData(fill1.gradientFillInfo, fill2.gradientFillInfo) &&
				PatternFillInfo.HasSameData(fill1.patternFillInfo, fill2.patternFillInfo);
		}

		#endregion HasSameData

		#endregion Internal Methods

		#endregion Methods
	}
}
