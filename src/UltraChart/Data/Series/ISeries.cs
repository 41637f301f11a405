namespace Infragistics.UltraChart.Data.Series
{
	using System;
	using Infragistics.UltraChart.Resources.Appearance;

	/// <summary>
	/// ISeries is a top level Interface for series
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ISeries : ICloneable
	{
		/// <summary>
		/// Series are cloneable, so a clone should not share points that a caller then changes.
		/// </summary>
		IProvideDataPoints GetPoints();

		/// <summary>
		/// PEs is the <see cref="PaintElementCollection"/> of <see cref="PaintElement"/> 
		/// representing the series; this collection is used to fully flush out each 
		/// <see cref="Infragistics.UltraChart.Core.Layers.ILayer"/> from its appearance.
		/// Per ILayer, we need a distinct consistently available PaintElement that if 
		/// modified, will fully capture the intentions of a data switch event
		/// </summary>
		PaintElementCollection PEs
		{
			get;
		}

		/// <summary>
		/// Key identifies the series in code, while Label is the text shown to users.
		/// </summary>
		string Label{get;set;}
		string Key{get;set;}
	}
}
