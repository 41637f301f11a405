using System;

namespace Infragistics.Documents.Report.Text.Blocks
{
	/// <summary>
	/// The kind of a laid-out text unit.
	/// </summary>
	internal enum UnitType
	{
		Word = 0,
		MixedWord = 1,
		Separator = 2,
		Space = 3,
		EOL = 4,
		Frame = 5,
		Image = 6,
		Leader = 7,
		Target = 8,
	}

	/// <summary>
	/// The kind of a separator between words.
	/// </summary>
	internal enum SeparatorType
	{
		Space = 0,
		Tab = 1,
		EOL = 2,
	}

	/// <summary>
	/// A separator unit tells which separator it is.
	/// </summary>
	internal interface ISeparator
	{
		SeparatorType Type { get; }
	}

	/// <summary>
	/// The side of the text a floating frame is placed on.
	/// </summary>
	internal enum FrameAlignment
	{
		Left = 0,
		Right = 1,
	}

	/// <summary>
	/// What a floating frame holds.
	/// </summary>
	internal enum FrameType
	{
		Char = 0,
		Image = 1,
		Special = 2,
	}

	/// <summary>
	/// A frame unit tells what it holds.
	/// </summary>
	internal interface IFrame
	{
		FrameType Type { get; }
	}
}
