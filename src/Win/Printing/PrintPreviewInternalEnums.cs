/*
 * Internal enums for print preview rulers and for flagging which cached metrics are dirty.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing.Printing;

using Infragistics.Win.Printing;

namespace Infragistics.Win.Printing
{
	#region RulerDisplayStyle enum
	internal enum RulerDisplayStyle
	{
		None,
		CurrentPage,
	}
	#endregion RulerDisplayStyle enum

	#region RulerUnit enum
	internal enum RulerUnit
	{
		Default,
		Inches,
		Centimeters,
		Millimeters,
		Points,
		Picas,
		Pixels,
	}
	#endregion RulerUnit enum

	#region MetricsDirtyStates enum
	[Flags]
	internal enum MetricsDirtyStates
	{
		None = 0,
		PageNumberSizeInfo = 1,
		ClientAreaSizeInfo = 2,
		PreviewRows = 4,
		HorzScrollInfo = 16,
		VertScrollInfo = 32,
		ScrollInfo = HorzScrollInfo | VertScrollInfo,
		/// <summary>
		/// Layout covers PreviewRows plus both scroll flags: 4 | 16 | 32 = 52.
		/// </summary>
		Layout = PreviewRows | ScrollInfo,
		RulerInfo = 64,
		/// <summary>
		/// -1 sets every bit, so All contains each flag above.
		/// </summary>
		All = -1,
	}
	#endregion MetricsDirtyStates enum
}
