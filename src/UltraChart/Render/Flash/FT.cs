namespace Infragistics.UltraChart.Render.Flash
{
	/// <summary>
	/// Enumeration that matches what is posted in the Macromedia standards.  This
	/// is what is in the SWF file spec for defining as bitcounts.
	/// </summary>
	internal enum FT
	{
		/// <summary>
		/// Field kinds from the SWF format: S and U mean signed and unsigned, the number is the bit
		/// width, and BN means a variable bit count.
		/// </summary>
		SI16,
		SI8,
		SBN,
		UI32,
		UI16,
		UI8,
		UBN,
		RGB,
		RGBA,
		FBN,
		FIXED,
		SI32
	}
}
