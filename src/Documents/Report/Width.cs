namespace Infragistics.Documents.Report
{
	using System;

	/// <summary>
	/// Resizes a cell/frame/container to adjust its width using specified strategy.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public abstract class Width
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Width"/> class.
		/// </summary>
		protected Width()
		{
		}

		/// <summary>
		/// Each strategy reports its kind through this value; subclasses carry no other data.
		/// </summary>
		internal abstract WidthType Type { get; }
	}
}
