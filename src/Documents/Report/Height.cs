namespace Infragistics.Documents.Report
{
	using System;

	/// <summary>
	/// Resizes a cell/frame/container to adjust its height using specified strategy.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public abstract class Height
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Height"/> class.
		/// </summary>
		protected Height()
		{
		}

		/// <summary>
		/// Each strategy reports its kind through this value; subclasses carry no other data.
		/// </summary>
		internal abstract HeightType Type { get; }
	}
}
