namespace Infragistics.Documents.Report
{
	using System;

	/// <summary>
	/// Adjusts the height of a cell&#47;frame/container to accommodate its content.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public sealed class AutoHeight : Height
	{
		/// <summary>
		/// Stateless strategy, so one shared instance stands for every use.
		/// </summary>
		private static readonly AutoHeight instance = new AutoHeight();

		/// <summary>
		/// Private so that Instance is the only object of this type.
		/// </summary>
		private AutoHeight()
		{
		}

		public static AutoHeight Instance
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
				return HeightType.Auto;
			}
		}
	}
}
