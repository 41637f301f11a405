namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// AreaLine Chart Types
	/// </summary>
	internal enum AreaLineType
	{
		/// <summary>
		/// Area and line modes plus the point and bubble shape variants drawn by the same layer
		/// family.
		/// </summary>
		Area, 
		Line, 
		HeatMap,
		PointCube,
		PointDiamond,
		PointPyramid,
		PointPyramidDown,
		PointSphere,
		Bubble
	}

	
}
