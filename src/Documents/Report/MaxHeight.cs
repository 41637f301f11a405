/*
 * A single shared height strategy with no per-instance state, whose internal Type reports
 * HeightType.Max; the private constructor makes Instance the only way to get it.
 */
namespace Infragistics.Documents.Report
{
	using System;

	/// <summary>
	/// Resizes a cell&#47;frame/container to the maximum height.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public sealed class MaxHeight : Height
	{
		private static readonly MaxHeight instance = new MaxHeight();

		private MaxHeight()
		{
		}

		public static MaxHeight Instance
		{
			get
			{
				return instance;
			}
		}

		internal override HeightType Type
		{
			get
			{
				return HeightType.Max;
			}
		}
	}
}
