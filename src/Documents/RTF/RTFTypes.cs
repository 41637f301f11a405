using System;

namespace Infragistics.Documents.RTF
{
	/// <summary>
	/// The family of a font in the font table (\fnil, \froman, \fswiss ...).
	/// </summary>
	public enum FontFamily
	{
		Default = 0,
		Roman = 1,
		Swiss = 2,
		Modern = 3,
		Script = 4,
		Decor = 5,
		Tech = 6,
		Bidi = 7,
	}

	/// <summary>
	/// Paragraph alignment (\ql, \qc, \qj, \qr, \qd).
	/// </summary>
	public enum ParagraphAlignment
	{
		LeftAligned = 0,
		Centered = 1,
		Justified = 2,
		RightAligned = 3,
		Distributed = 4,
	}
}
