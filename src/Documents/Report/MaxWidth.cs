/*
 * A single shared width strategy with no per-instance state, whose internal Type reports
 * WidthType.Max; the private constructor makes Instance the only way to get it.
 */
namespace Infragistics.Documents.Report
{
	using System;

	/// <summary>
	/// Resizes a cell&#47;frame/container to the maximum width.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public sealed class MaxWidth : Width
	{
		private static readonly MaxWidth instance = new MaxWidth();

		private MaxWidth()
		{
		}

		public static MaxWidth Instance
		{
			get
			{
				return instance;
			}
		}

		internal override WidthType Type
		{
			get
			{
				return WidthType.Max;
			}
		}
	}
}
