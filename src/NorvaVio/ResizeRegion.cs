namespace NorvaVio
{
	/// <summary>
	/// The edge of a selector form the mouse is resizing: none, the east edge, the south edge or
	/// the south-east corner.
	/// </summary>
	public enum ResizeRegion
	{
		None,
		E,
		S,
		SE
	}
}
