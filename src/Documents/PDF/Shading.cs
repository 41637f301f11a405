/*
 * Writes shading and tiling-pattern objects into the PDF file. A Shading builds a GradientFunction
 * from the colour blend in its constructor and adds it to the document in AddNotify, so the
 * Function entry can reference that object; subclasses supply only the shading type number and the
 * Coords array. TilingPattern looks up its image's PDF object in AddNotify and writes a pattern
 * whose stream paints that image once per cell, so AddNotify must run before Write.
 */
using System;
using Infragistics.Documents.PDF.Atoms;
using IGPrint = Infragistics.Documents.Graphics;

namespace Infragistics.Documents.PDF
{
	/// <summary>
	/// A smooth shading in DeviceRGB whose colours come from a sampled gradient function.
	/// </summary>
	internal abstract class Shading : Object
	{
		protected GradientFunction _function;

		protected Shading(IGPrint.ColorBlend blend)
		{
			_function = new GradientFunction(blend);
		}

		public override void AddNotify()
		{
			_document.Add(_function);
		}

		protected abstract int ShadingType { get; }

		protected abstract Atoms.Array Coords { get; }

		public override void Write(Writer writer)
		{
			writer.Write(_id);
			writer.Write(" 0 obj");
			writer.Write(Tokens.LineFeed);

			Atoms.Dictionary dictionary = new Atoms.Dictionary();
			dictionary.WrapBound = 1;
			dictionary.Add(new Name("ShadingType"), new Integer(ShadingType));
			dictionary.Add(new Name("ColorSpace"), new Name("DeviceRGB"));
			dictionary.Add(new Name("Coords"), Coords);
			dictionary.Add(new Name("Function"), new Reference(_function));
			// Both Extend entries are true, so the end colours continue past the start and end of
			// the axis or circles.
			Atoms.Array extend = new Atoms.Array();
			extend.Add(new Atoms.Boolean(true));
			extend.Add(new Atoms.Boolean(true));
			dictionary.Add(new Name("Extend"), extend);
			dictionary.Write(writer);
			writer.Write(Tokens.LineFeed);
			writer.Write("endobj");
			writer.Write(Tokens.LineFeed);
		}
	}

	/// <summary>
	/// Axial shading along the rectangle's horizontal span.
	/// </summary>
	internal class AxialShading : Shading
	{
		private IGPrint.Rectangle _rectangle;

		public AxialShading(IGPrint.Rectangle rectangle, IGPrint.ColorBlend blend)
			: base(blend)
		{
			_rectangle = rectangle;
		}

		/// <summary>
		/// Type 2 is an axial shading in PDF.
		/// </summary>
		protected override int ShadingType
		{
			get { return 2; }
		}

		protected override Atoms.Array Coords
		{
			// The axis runs from the rectangle's top-left corner to its opposite corner: a
			// rectangle at 0, 0 of 100 by 50 gives coords 0 0 100 50, a diagonal.
			get
			{
				Atoms.Array coords = new Atoms.Array();
				coords.Add(new Real(_rectangle.X));
				coords.Add(new Real(_rectangle.Y));
				coords.Add(new Real(_rectangle.X + _rectangle.Width));
				coords.Add(new Real(_rectangle.Y + _rectangle.Height));
				return coords;
			}
		}
	}

	/// <summary>
	/// Radial shading from the focus (radius 0) to the circle around the center.
	/// </summary>
	internal class RadialShading : Shading
	{
		private IGPrint.Point _center;
		private float _radius;
		private IGPrint.Point _focus;

		public RadialShading(IGPrint.Point center, float radius, IGPrint.Point focus, IGPrint.ColorBlend blend)
			: base(blend)
		{
			_center = center;
			_radius = radius;
			_focus = focus;
		}

		protected override int ShadingType
		{
			// Type 3 is a radial shading in PDF.
			get { return 3; }
		}

		protected override Atoms.Array Coords
		{
			// There are two circles: the focus with radius 0 and the center with the radius, so
			// colour spreads outward from the focus. Focus 10, 10, center 20, 20 and radius 5 give
			// 10 10 0 20 20 5.
			get
			{
				Atoms.Array coords = new Atoms.Array();
				coords.Add(new Real(_focus.X));
				coords.Add(new Real(_focus.Y));
				coords.Add(new Real(0));
				coords.Add(new Real(_center.X));
				coords.Add(new Real(_center.Y));
				coords.Add(new Real(_radius));
				return coords;
			}
		}
	}

	/// <summary>
	/// A coloured tiling pattern repeating one image cell.
	/// </summary>
	internal class TilingPattern : Pattern
	{
		private IGPrint.Image _image;
		private Image _pdfImage;

		public TilingPattern(int index, IGPrint.Image image)
			: base(index)
		{
			if (image == null)
				throw new ArgumentNullException("image");
			_image = image;
		}

		public override void AddNotify()
		{
			// Write uses this image, so the pattern must be added to a document before it is
			// written.
			_pdfImage = _document.GetImage(_image);
		}

		public override void Write(Writer writer)
		{
			float width = _image.Width;
			float height = _image.Height;
			// An image is drawn into the unit square, so the cm scales it to the image size: a 40
			// by 20 image gives "40 0 0 20 0 0 cm" before Do.
			string content = Writer.FormatReal(width) + " 0 0 " + Writer.FormatReal(height) + " 0 0 cm /" + _pdfImage.ResourceName() + " Do";

			writer.Write(_id);
			writer.Write(" 0 obj");
			writer.Write(Tokens.LineFeed);

			Atoms.Dictionary dictionary = new Atoms.Dictionary();
			dictionary.WrapBound = 1;
			dictionary.Add(new Name("Type"), new Name("Pattern"));
			dictionary.Add(new Name("PatternType"), new Integer(1));
			dictionary.Add(new Name("PaintType"), new Integer(1));
			dictionary.Add(new Name("TilingType"), new Integer(1));
			// BBox and both steps equal the image size, so tiles meet with no gap or overlap.
			dictionary.Add(new Name("BBox"), new Atoms.Rectangle(0, 0, width, height));
			dictionary.Add(new Name("XStep"), new Real(width));
			dictionary.Add(new Name("YStep"), new Real(height));
			Atoms.Dictionary xobjects = new Atoms.Dictionary();
			xobjects.Add(new Name(_pdfImage.ResourceName()), new Reference(_pdfImage));
			Atoms.Dictionary resources = new Atoms.Dictionary();
			resources.Add(new Name("XObject"), xobjects);
			dictionary.Add(new Name("Resources"), resources);
			Atoms.Array matrix = new Atoms.Array();
			// The base pattern's _matrix maps pattern space to the page's default coordinates.
			matrix.Add(new Real(_matrix.M11));
			matrix.Add(new Real(_matrix.M12));
			matrix.Add(new Real(_matrix.M21));
			matrix.Add(new Real(_matrix.M22));
			matrix.Add(new Real(_matrix.OffsetX));
			matrix.Add(new Real(_matrix.OffsetY));
			dictionary.Add(new Name("Matrix"), matrix);
			// Length is the number of characters in the content written between stream and
			// endstream.
			dictionary.Add(new Name("Length"), new Integer(content.Length));
			dictionary.Write(writer);
			writer.Write(Tokens.LineFeed);
			writer.Write("stream");
			writer.Write(Tokens.CarriageReturn);
			writer.Write(Tokens.LineFeed);
			writer.Write(content);
			writer.Write(Tokens.CarriageReturn);
			writer.Write(Tokens.LineFeed);
			writer.Write("endstream");
			writer.Write(Tokens.LineFeed);
			writer.Write("endobj");
			writer.Write(Tokens.LineFeed);
		}
	}
}
