using System;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// How a shape is painted: its outline, its inside, both, or used as the clip.
	/// </summary>
	public enum PaintMode
	{
		Stroke = 0,
		Fill = 1,
		FillStroke = 2,
		Clip = 3,
		Clipping = Clip,
		Draw = Stroke,
		StrokeAndFill = FillStroke,
	}

	/// <summary>
	/// Font style flags.
	/// </summary>
	[Flags]
	public enum FontStyle
	{
		Regular = 0,
		Bold = 1,
		Italic = 2,
		Underline = 4,
		Strikeout = 8,
		DoubleUnderline = 16,
		DoubleStrikeout = 32,
	}

	/// <summary>
	/// The kind of a brush.
	/// </summary>
	public enum BrushType
	{
		SolidColor = 0,
		LinearGradient = 1,
		RadialGradient = 2,
		Hatch = 3,
		Texture = 4,
		LinearGradientDirect = 5,
		RadialGradientDirect = 6,
		TextureDirect = 7,
		PathGradient = 8,
		Solid = 9,
		Image = 10,
	}

	/// <summary>
	/// Whether a matrix operation is applied before or after the current matrix.
	/// </summary>
	public enum MatrixOrder
	{
		Prepend = 0,
		Append = 1,
	}

	/// <summary>
	/// Dash pattern of a pen.
	/// </summary>
	public enum DashStyle
	{
		Solid = 0,
		Dash = 1,
		Dot = 2,
		DashDot = 3,
		DashDotDot = 4,
	}

	/// <summary>
	/// How the ends of a stroked line look (values follow PDF line caps).
	/// </summary>
	public enum LineCap
	{
		Flat = 0,
		Round = 1,
		Square = 2,
	}

	/// <summary>
	/// How stroked segments join (values follow PDF line joins).
	/// </summary>
	public enum LineJoin
	{
		Miter = 0,
		Round = 1,
		Bevel = 2,
	}

	/// <summary>
	/// The kind of a path command.
	/// </summary>
	internal enum CommandType
	{
		MoveTo = 0,
		LineTo = 1,
		CurveTo = 2,
		ClosePath = 3,
	}

	/// <summary>
	/// Colour conversion applied to an image.
	/// </summary>
	public enum ConverterType
	{
		None = 0,
		RGB = 1,
		Grey = 2,
		BW = 3,
	}

	/// <summary>
	/// Compression applied to image data.
	/// </summary>
	public enum CompressorType
	{
		Flate = 0,
		JPEG = 1,
	}

	/// <summary>
	/// Rendering quality of the GDI+ adapter.
	/// </summary>
	public enum Quality
	{
		Low = 0,
		Medium = 1,
		High = 2,
	}

	/// <summary>
	/// The glass gradient looks: the side the highlight sits on, its size in percent and whether it is bright.
	/// </summary>
	public enum GlassGradientStyle
	{
		GlassTop20, GlassTop37, GlassTop50, GlassTop20Bright, GlassTop37Bright, GlassTop50Bright,
		GlassBottom20, GlassBottom37, GlassBottom50, GlassBottom20Bright, GlassBottom37Bright, GlassBottom50Bright,
		GlassLeft20, GlassLeft37, GlassLeft50, GlassLeft20Bright, GlassLeft37Bright, GlassLeft50Bright,
		GlassRight20, GlassRight37, GlassRight50, GlassRight20Bright, GlassRight37Bright, GlassRight50Bright,
	}

	/// <summary>
	/// One command of a path.
	/// </summary>
	internal interface IPathCommand
	{
		CommandType Type { get; }
		IPathCommand Clone();
	}
}
