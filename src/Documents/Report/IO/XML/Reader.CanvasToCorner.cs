/*
 * Rebuilds report components from an XML stream: each Load method reads the element the shared
 * _reader is positioned on, applies its attributes, then pulls child nodes with Next() until its
 * matching end tag. Child elements are dispatched through name-to-code dictionaries whose short
 * values come from the enums declared here. Nested components are handled by calling the matching
 * Load method recursively, and that call consumes the child's whole subtree, so the caller's loop
 * resumes after it. Frame settings (alignment, borders, margins, paddings, background) are
 * gathered into a PropertyCollection from shorthand attributes, prefixed attributes and child
 * elements, and are only turned into objects and assigned after the contents have been read.
 * LoadContainer registers containers by name in _containers and conditions look them up there, so
 * a referenced container must be loaded before any condition that names it.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using TransparentColor = Infragistics.Documents.Graphics.Color;

using Infragistics.Documents.Utils;
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.IO.XML
{
	using Image = Infragistics.Documents.Graphics.Image;
	#region Symbols

	#region Colors

	/// <summary>
	/// Codes for the Colors section; LoadColors acts only on Color start tags and stops at the
	/// Colors end tag, and names missing from _colorsSymbols are skipped.
	/// </summary>
	internal enum ColorsSymbols : short
	{
		Colors = 1,
		Color = 2
	}

	#endregion

	#region Chain

	/// <summary>
	/// Element codes LoadChain dispatches on. Chain itself is only tested on end tags to stop the
	/// loop; every other member names a child component the chain can add. The values are short to
	/// match the codes read from _chainSymbols.
	/// </summary>
	internal enum ChainSymbols : short
	{	// External
		Chain = 1,
		QuickText = 2,
		QuickImage = 3,
		QuickList = 4,
		QuickTable = 5,
		Text = 6,
		Image = 7,
		Metafile = 8,
		Rule = 9,
		Gap = 10,
		Group = 11,
		Band = 12,
		Table = 13,
		Grid = 14,
		Flow = 15,
		List = 16,
		Tree = 17,
		Site = 18,
		Canvas = 19,
		Container = 20,
		Condition = 21,
		Stretcher = 22,
		TOC = 23,
		Index = 24,

	}

	#endregion

	#region Canvas

	/// <summary>
	/// Element codes for canvas drawing commands, which LoadCanvas replays onto the canvas in
	/// document order. RestoreClip and RestoreState carry no explicit value, so each takes the next
	/// number after its predecessor: 16 after SaveClip's 15 and 18 after SaveState's 17; DrawLines
	/// likewise becomes 30.
	/// </summary>
	internal enum CanvasSymbols : short
	{
		// External
		Canvas = 1,
		Borders = 2,
		Margins = 3,
		Paddings = 4,
		Background = 5,
		Font = 6,
		/// <summary>
		/// Underscore-prefixed codes clear the matching setting: _Font, _Brush and _Pen set the
		/// canvas's Font, Brush and Pen to null.
		/// </summary>
		_Font = 7,
		Brush = 8,
		_Brush = 9,
		Pen = 10,
		_Pen = 11,
		TextPosition = 12,
		CharSpacing = 13,
		AlternateFill = 14,
		SaveClip = 15,
		RestoreClip,
		SaveState = 17,
		RestoreState,
		Transform = 19,
		StartHyperlink = 20,
		PauseHyperlink = 21,
		ResumeHyperlink = 22,
		EndHyperlink = 23,
		AddHyperlinkArea = 24,
		DrawString = 25,
		DrawSpacing = 26,
		DrawRectangle = 27,
		DrawRoundedRect = 28,
		DrawLine = 29,
		DrawLines,
		DrawPolygon = 31,
		DrawEllipse = 32,
		DrawArc = 33,
		DrawPie = 34,
		DrawChord = 35,
		DrawCurve = 36,
		DrawClosedCurve = 37,
		DrawBezier = 38,
		DrawBeziers = 39,
		StartShape = 40,
		MoveTo = 41,
		LineTo = 42,
		CurveTo = 43,
		ClosePath = 44,
		EndShape = 45,
		DrawImage = 46,

	}

	#endregion

	#region Container

	/// <summary>
	/// Codes for LoadContainer; unlike the chain set they include Alignment, the frame elements,
	/// Rotator and PageBreak, and Container serves both as a nested child and as the end tag that
	/// stops the loop.
	/// </summary>
	internal enum ContainerSymbols : short
	{
		// External
		Container = 1,
		Alignment = 2,
		Borders = 3,
		Margins = 4,
		Paddings = 5,
		Background = 6,
		QuickText = 7,
		QuickImage = 8,
		QuickList = 9,
		QuickTable = 10,
		Text = 11,
		Image = 12,
		Metafile = 13,
		Rule = 14,
		Gap = 15,
		Group = 16,
		Chain = 17,
		Band = 18,
		Table = 19,
		Grid = 20,
		Flow = 21,
		List = 22,
		Tree = 23,
		Site = 24,
		Canvas = 25,
		Rotator = 26,
		Condition = 27,
		Stretcher = 28,
		PageBreak = 29,
		TOC = 30,
		Index = 31,

	}

	#endregion

	#region Condition

	/// <summary>
	/// Codes for LoadCondition; Condition is both a nested child and the end tag of the enclosing
	/// condition, which works because the recursive call consumes the nested element's own end tag
	/// first.
	/// </summary>
	internal enum ConditionSymbols : short
	{
		// External
		Condition = 1,
		QuickText = 2,
		QuickImage = 3,
		QuickList = 4,
		QuickTable = 5,
		Text = 6,
		Image = 7,
		Metafile = 8,
		Rule = 9,
		Gap = 10,
		Group = 11,
		Chain = 12,
		Band = 13,
		Table = 14,
		Grid = 15,
		Flow = 16,
		List = 17,
		Tree = 18,
		Site = 19,
		Canvas = 20,
		Rotator = 21,
		Container = 22,
		Stretcher = 23,
		PageBreak = 24,
		TOC = 25,
		Index = 26,

	}

	#endregion

	#endregion

	internal partial class Reader
	{
		#region Private Methods

		// Loads

		#region Components

		#region Canvas

		void LoadCanvas(ICanvas canvas)
		{
			// The canvas's current Width and Height are passed in and the results written back.
			canvas.Width = LoadWidth(canvas.Width);
			canvas.Height = LoadHeight(canvas.Height);

			// Collects frame settings under the categories Borders, Margins, Paddings and
			// Background; nothing reaches the canvas until the Get calls after the contents loop.
			PropertyCollection framework = new PropertyCollection();

			// Frameworks

			LoadBorders("Borders", framework, Converter.Split(GetAttribute("Borders", (string)null)));
			// Each frame is read from the canvas element twice, first from one shorthand attribute
			// split into tokens, then through the overload taking a path; child elements read it
			// again with an empty path. LoadCorner below shows the path pattern: attribute names
			// are prefixed with the path and a dot unless the path is empty.
			LoadBorders("Borders", "Borders", framework);

			LoadMargins("Margins", framework, Converter.Split(GetAttribute("Margins", (string)null)));
			LoadMargins("Margins", "Margins", framework);

			LoadPaddings("Paddings", framework, Converter.Split(GetAttribute("Paddings", (string)null)));
			LoadPaddings("Paddings", "Paddings", framework);

			LoadBackground("Background", framework, Converter.Split(GetAttribute("Background", (string)null)));
			LoadBackground("Background", "Background", framework);

			// Contents

			if (!(_reader.IsEmptyElement))
			{
				// Cleared on the canvas's own end tag instead of returning, so the frame settings
				// below are still applied.
				bool isNotStopped = true;

				while (isNotStopped)
				{
					// Next node
					if (Next())
					{
						// Nodes whose name has no canvas code are skipped without error.
						if (_canvasSymbols.ContainsKey(_reader.Name))
						{
							short symbol = _canvasSymbols[_reader.Name];
							switch (_reader.NodeType)
							{
								// Only start tags carry commands; each case reads the current
								// element's attributes and calls the canvas at once, so element
								// order in the XML is drawing order.
								case XmlNodeType.Element:
									switch (symbol)
									{
										// Canvas

										case (short)CanvasSymbols.Borders: LoadBorders("Borders", "", framework); break;
										case (short)CanvasSymbols.Margins: LoadMargins("Margins", "", framework); break;
										case (short)CanvasSymbols.Paddings: LoadPaddings("Paddings", "", framework); break;
										case (short)CanvasSymbols.Background: LoadBackground("Background", "", framework); break;
										// Font, Brush and Pen each build a fresh
										// PropertyCollection, so values from an earlier element of
										// the same kind are not carried into this one.
										case (short)CanvasSymbols.Font: { PropertyCollection l1 = new PropertyCollection(); LoadFont("Font", "", l1); canvas.Font = GetFont("Font", l1); } break;
										case (short)CanvasSymbols._Font: canvas.Font = null; break;
										case (short)CanvasSymbols.Brush: { PropertyCollection l1 = new PropertyCollection(); LoadBrush("Brush", "", l1); canvas.Brush = GetBrush("Brush", l1); } break;
										case (short)CanvasSymbols._Brush: canvas.Brush = null; break;
										case (short)CanvasSymbols.Pen: { PropertyCollection l1 = new PropertyCollection(); LoadPen("Pen", "", l1); canvas.Pen = GetPen("Pen", l1); } break;
										case (short)CanvasSymbols._Pen: canvas.Pen = null; break;
										// Missing coordinates default to 0, so an element with
										// neither X nor Y moves the text position to the origin.
										case (short)CanvasSymbols.TextPosition: { float l1 = GetAttribute("X", 0f); float l2 = GetAttribute("Y", 0f); canvas.TextPosition = new Point(l1, l2); } break;
										case (short)CanvasSymbols.CharSpacing: canvas.CharSpacing = GetAttribute("Value", 0f); break;
										// AlternateFill defaults to true when the Value attribute
										// is absent.
										case (short)CanvasSymbols.AlternateFill: canvas.AlternateFill = GetAttribute("Value", true); break;
										// Clip and state saves and restores are forwarded one for
										// one; matching each save with a restore is left to the
										// XML and the canvas.
										case (short)CanvasSymbols.SaveClip: { float l1 = GetAttribute("X", 0f); float l2 = GetAttribute("Y", 0f); float l3 = GetAttribute("Width", 0f); float l4 = GetAttribute("Height", 0f); canvas.SaveClip(l1, l2, l3, l4); } break;
										case (short)CanvasSymbols.RestoreClip: canvas.RestoreClip(); break;
										case (short)CanvasSymbols.SaveState: canvas.SaveState(); break;
										case (short)CanvasSymbols.RestoreState: canvas.RestoreState(); break;
										// The defaults form the identity matrix (M11=1, M12=0,
										// M21=0, M22=1, no offset), so only attributes present
										// change it; for example OffsetX="10" alone gives a pure
										// shift of 10 along X.
										case (short)CanvasSymbols.Transform: { float l1 = GetAttribute("M11", 1f); float l2 = GetAttribute("M12", 0f); float l3 = GetAttribute("M21", 0f); float l4 = GetAttribute("M22", 1f); float l5 = GetAttribute("OffsetX", 0f); float l6 = GetAttribute("OffsetY", 0f); canvas.Transform(new Matrix(l1, l2, l3, l4, l5, l6)); } break;
										// Overloads
										case (short)CanvasSymbols.StartHyperlink:
											{
												// A Reference attribute selects the overload taking
												// a reference; without it the link targets a page
												// and position, with PageIndex, X and Y each
												// defaulting to 0.
												string l1 = GetAttribute("Reference", (string)null);
												int l2;
												if (l1 != null)
												{
													((IGraphics)canvas).StartHyperlink(l1);
												}
												else
												{
													l2 = GetAttribute("PageIndex", 0);
													float l3 = GetAttribute("X", 0f);
													float l4 = GetAttribute("Y", 0f);
													((IGraphics)canvas).StartHyperlink(l2, l3, l4);
												}
											}
											break;
										case (short)CanvasSymbols.PauseHyperlink: canvas.PauseHyperlink(); break;
										case (short)CanvasSymbols.ResumeHyperlink: canvas.ResumeHyperlink(); break;
										case (short)CanvasSymbols.EndHyperlink: canvas.EndHyperlink(); break;
										case (short)CanvasSymbols.AddHyperlinkArea: { float l1 = GetAttribute("X", 0f); float l2 = GetAttribute("Y", 0f); float l3 = GetAttribute("Width", 0f); float l4 = GetAttribute("Height", 0f); canvas.AddHyperlinkArea(l1, l2, l3, l4); } break;
										case (short)CanvasSymbols.DrawString:
											// Overloads
											{
												// Text is read first and stays null if the attribute
												// is absent; it is passed on unchanged.
												string l3 = GetAttribute("Text", (string)null);
												// Both X and Y must be present to draw at an
												// explicit point; if either is missing the overload
												// without coordinates is used, so a lone X is
												// ignored.
												if (ContainsAttribute("X") && ContainsAttribute("Y"))
												{
													float l1 = GetAttribute("X", 0f);
													float l2 = GetAttribute("Y", 0f);
													((IGraphics)canvas).DrawString(l1, l2, l3);
												}
												else
												{
													((IGraphics)canvas).DrawString(l3);
												}
											}
											break;
										case (short)CanvasSymbols.DrawSpacing: canvas.DrawSpacing(GetAttribute("Value", 0f)); break;
										// Mode is parsed by name into PaintMode with Stroke as
										// default; Enum.Parse is case-sensitive here and throws
										// ArgumentException for a name that is not a PaintMode
										// member, which aborts the load.
										case (short)CanvasSymbols.DrawRectangle: { float l1 = GetAttribute("X", 0f); float l2 = GetAttribute("Y", 0f); float l3 = GetAttribute("Width", 0f); float l4 = GetAttribute("Height", 0f); PaintMode l5 = (PaintMode)Enum.Parse(typeof(PaintMode), GetAttribute("Mode", "Stroke")); ((IGraphics)canvas).DrawRectangle(l1, l2, l3, l4, l5); } break;
										// EW and EH follow width and height and both default to 0.
										case (short)CanvasSymbols.DrawRoundedRect: { float l1 = GetAttribute("X", 0f); float l2 = GetAttribute("Y", 0f); float l3 = GetAttribute("Width", 0f); float l4 = GetAttribute("Height", 0f); float l5 = GetAttribute("EW", 0f); float l6 = GetAttribute("EH", 0f); PaintMode l7 = (PaintMode)Enum.Parse(typeof(PaintMode), GetAttribute("Mode", "Stroke")); ((IGraphics)canvas).DrawRoundedRect(l1, l2, l3, l4, l5, l6, l7); } break;
										case (short)CanvasSymbols.DrawLine:
											// Overloads
											{
												// Line
												float l1 = GetAttribute("X1", 0f);
												float l2 = GetAttribute("Y1", 0f);
												float l3 = GetAttribute("X2", 0f);
												float l4 = GetAttribute("Y2", 0f);
												// Each endpoint coordinate defaults to 0 on its own,
												// so a missing attribute pins only that coordinate.
												canvas.DrawLine(l1, l2, l3, l4);
											}
											break;
										case (short)CanvasSymbols.DrawLines:
											// Polyline
											{
												// Points comes from a single attribute parsed by
												// PointCollection.Parse and is handed to the canvas
												// as an array.
												PointCollection l1 = PointCollection.Parse(GetAttribute("Points", (string)null));
												canvas.DrawLines(l1.ToArray());
											}
											break;
										case (short)CanvasSymbols.DrawPolygon: { PointCollection l1 = PointCollection.Parse(GetAttribute("Points", (string)null)); PaintMode l2 = (PaintMode)Enum.Parse(typeof(PaintMode), GetAttribute("Mode", "Stroke")); ((IGraphics)canvas).DrawPolygon(l1.ToArray(), l2); } break;
										case (short)CanvasSymbols.DrawEllipse: { float l1 = GetAttribute("X", 0f); float l2 = GetAttribute("Y", 0f); float l3 = GetAttribute("Width", 0f); float l4 = GetAttribute("Height", 0f); PaintMode l5 = (PaintMode)Enum.Parse(typeof(PaintMode), GetAttribute("Mode", "Stroke")); ((IGraphics)canvas).DrawEllipse(l1, l2, l3, l4, l5); } break;
										// Arc, pie and chord read the same attributes: the
										// bounding box, StartAngle and EndAngle (both defaulting
										// to 0) and Mode.
										case (short)CanvasSymbols.DrawArc: { float l1 = GetAttribute("X", 0f); float l2 = GetAttribute("Y", 0f); float l3 = GetAttribute("Width", 0f); float l4 = GetAttribute("Height", 0f); float l5 = GetAttribute("StartAngle", 0f); float l6 = GetAttribute("EndAngle", 0f); PaintMode l7 = (PaintMode)Enum.Parse(typeof(PaintMode), GetAttribute("Mode", "Stroke")); ((IGraphics)canvas).DrawArc(l1, l2, l3, l4, l5, l6, l7); } break;
										case (short)CanvasSymbols.DrawPie: { float l1 = GetAttribute("X", 0f); float l2 = GetAttribute("Y", 0f); float l3 = GetAttribute("Width", 0f); float l4 = GetAttribute("Height", 0f); float l5 = GetAttribute("StartAngle", 0f); float l6 = GetAttribute("EndAngle", 0f); PaintMode l7 = (PaintMode)Enum.Parse(typeof(PaintMode), GetAttribute("Mode", "Stroke")); ((IGraphics)canvas).DrawPie(l1, l2, l3, l4, l5, l6, l7); } break;
										case (short)CanvasSymbols.DrawChord: { float l1 = GetAttribute("X", 0f); float l2 = GetAttribute("Y", 0f); float l3 = GetAttribute("Width", 0f); float l4 = GetAttribute("Height", 0f); float l5 = GetAttribute("StartAngle", 0f); float l6 = GetAttribute("EndAngle", 0f); PaintMode l7 = (PaintMode)Enum.Parse(typeof(PaintMode), GetAttribute("Mode", "Stroke")); ((IGraphics)canvas).DrawChord(l1, l2, l3, l4, l5, l6, l7); } break;
										case (short)CanvasSymbols.DrawCurve:
											// Overloads
											{
												// Curve
												PointCollection l1 = PointCollection.Parse(GetAttribute("Points", (string)null));
												// Open curves take no Mode, unlike DrawClosedCurve
												// below; Tension defaults to 0.
												float l2 = GetAttribute("Tension", 0f);
												canvas.DrawCurve(l1.ToArray(), l2);
											}
											break;
										case (short)CanvasSymbols.DrawClosedCurve:
											{
												PointCollection l1 = PointCollection.Parse(GetAttribute("Points", (string)null));
												float l2 = GetAttribute("Tension", 0f);
												PaintMode l3 = (PaintMode)Enum.Parse(typeof(PaintMode), GetAttribute("Mode", "Stroke"));
												((IGraphics)canvas).DrawClosedCurve(l1.ToArray(), l2, l3);
											}
											break;
										case (short)CanvasSymbols.DrawBezier:
											// Overloads
											{
												// Bezier
												float l1 = GetAttribute("X1", 0f);
												float l2 = GetAttribute("Y1", 0f);
												float l3 = GetAttribute("X2", 0f);
												float l4 = GetAttribute("Y2", 0f);
												float l5 = GetAttribute("X3", 0f);
												float l6 = GetAttribute("Y3", 0f);
												float l7 = GetAttribute("X4", 0f);
												float l8 = GetAttribute("Y4", 0f);
												// Four point pairs X1..Y4 go to a single DrawBezier
												// call; DrawBeziers instead reads a Points list and
												// a Mode.
												canvas.DrawBezier(l1, l2, l3, l4, l5, l6, l7, l8);
											}
											break;
										case (short)CanvasSymbols.DrawBeziers: { PointCollection l1 = PointCollection.Parse(GetAttribute("Points", (string)null)); PaintMode l2 = (PaintMode)Enum.Parse(typeof(PaintMode), GetAttribute("Mode", "Stroke")); ((IGraphics)canvas).DrawBeziers(l1.ToArray(), l2); } break;
										// StartShape reads the paint mode; the following MoveTo,
										// LineTo, CurveTo and ClosePath elements are forwarded in
										// element order, and EndShape is forwarded the same way.
										case (short)CanvasSymbols.StartShape: { PaintMode l1 = (PaintMode)Enum.Parse(typeof(PaintMode), GetAttribute("Mode", "Stroke")); ((IGraphics)canvas).StartShape(l1); } break;
										case (short)CanvasSymbols.MoveTo:
											{
												// Shape
												float l1 = GetAttribute("X", 0f);
												float l2 = GetAttribute("Y", 0f);
												canvas.MoveTo(l1, l2);
											}
											break;
										case (short)CanvasSymbols.LineTo:
											{
												float l1 = GetAttribute("X", 0f);
												float l2 = GetAttribute("Y", 0f);
												canvas.LineTo(l1, l2);
											}
											break;
										case (short)CanvasSymbols.CurveTo:
											{
												float l1 = GetAttribute("X1", 0f);
												float l2 = GetAttribute("Y1", 0f);
												float l3 = GetAttribute("X2", 0f);
												float l4 = GetAttribute("Y2", 0f);
												float l5 = GetAttribute("X3", 0f);
												float l6 = GetAttribute("Y3", 0f);
												// CurveTo reads three point pairs X1..Y3, every
												// coordinate defaulting to 0.
												canvas.CurveTo(l1, l2, l3, l4, l5, l6);
											}
											break;
										case (short)CanvasSymbols.ClosePath: canvas.ClosePath(); break;
										case (short)CanvasSymbols.EndShape: canvas.EndShape(); break;
										case (short)CanvasSymbols.DrawImage:
											{
												// Image
												string source = GetAttribute("Source", (string)null);
												// Converter and Compressor are each a shorthand
												// attribute split into tokens and turned into
												// objects before the image is fetched by its Source.
												ImageConverter converter = LoadImageConverter(Converter.Split(GetAttribute("Converter", (string)null)));
												ImageCompressor compressor = LoadImageCompressor(Converter.Split(GetAttribute("Compressor", (string)null)));
												Image image = GetImage(source, converter, compressor);
												// Parameters
												float x = GetAttribute("X", 0f);
												float y = GetAttribute("Y", 0f);
												// Width and Height default to the image's pixel size
												// converted to points, so the image must be resolved
												// first; without size attributes it is drawn at that
												// converted size.
												float width = GetAttribute("Width", Converter.PixelsToPoints(image.Width));
												float height = GetAttribute("Height", Converter.PixelsToPoints(image.Height));
												// A missing TransparentColor stays null and Alpha
												// defaults to 1.
												TransparentColor transparency = GetAttribute("TransparentColor", (TransparentColor)null); // Could be null
												float alpha = GetAttribute("Alpha", 1f);

												((IGraphics)canvas).DrawImage(image, x, y, width, height, transparency, alpha);
											}
											break;
									}
									break;
								// Reaching a Canvas end tag stops the loop; other end tags are
								// ignored.
								case XmlNodeType.EndElement:
									if (symbol == (short)CanvasSymbols.Canvas)
									{
										isNotStopped = false;
									}
									break;
							}
						}
					}
					else
					{
						// End Of Data
						return;
					}
				}
			}

			// Reached when the end tag was found or the element was empty; if Next() ran out of
			// data the method already returned and none of these settings were applied.
			Borders borders = GetBorders("Borders", framework);
			Margins margins = GetMargins("Margins", framework);
			Paddings paddings = GetPaddings("Paddings", framework);
			Background background = GetBackground("Background", framework);

			// A null result leaves the canvas's existing value in place; the same holds for
			// margins, paddings and background.
			if (borders != null)
			{
				canvas.Borders = borders;
			}

			if (margins != null)
			{
				canvas.Margins = margins;
			}

			if (paddings != null)
			{
				canvas.Paddings = paddings;
			}

			if (background != null)
			{
				canvas.Background = background;
			}
		}

		#endregion

		#region Chain

		void LoadChain(IChain chain)
		{
			// An empty element produces no end tag for the loop to stop on, so returning here
			// keeps the loop from reading into the parent's nodes.
			if (_reader.IsEmptyElement)
			{
				return;
			}

			// Runs until the Chain end tag, or returns silently once Next() reports no more data.
			while (true)
			{
				// Next node
				if (!Next()) return;
				// Names without a chain code are skipped, but their children are still visited at
				// this level, so a known component nested inside an unknown element is added to
				// the chain.
				if (_chainSymbols.ContainsKey(_reader.Name))
				{
					short symbol = _chainSymbols[_reader.Name];
					switch (_reader.NodeType)
					{
						case XmlNodeType.Element:
							switch (symbol)
							{
								// Chain

								case (short)ChainSymbols.QuickText:
									// Each case creates the child through the chain's Add method
									// and hands it to the matching Load, which reads that element
									// and consumes its subtree before this loop continues.
									LoadQuickText(chain.AddQuickText(GetAttribute("Content", (string)null)));
									break;
								case (short)ChainSymbols.QuickImage:
									{
										// The image is resolved from Source, Converter and
										// Compressor before it is added, since AddQuickImage takes
										// the image itself.
										string source = GetAttribute("Source", (string)null);
										ImageConverter converter = LoadImageConverter(Converter.Split(GetAttribute("Converter", (string)null)));
										ImageCompressor compressor = LoadImageCompressor(Converter.Split(GetAttribute("Compressor", (string)null)));

										Image image = GetImage(source, converter, compressor);
										LoadQuickImage(chain.AddQuickImage(image));
									}
									break;
								case (short)ChainSymbols.QuickList:
									LoadQuickList(chain.AddQuickList());
									break;
								case (short)ChainSymbols.QuickTable:
									LoadQuickTable(chain.AddQuickTable());
									break;
								case (short)ChainSymbols.Text:
									LoadText(chain.AddText());
									break;
								case (short)ChainSymbols.Image:
									{
										string source = GetAttribute("Source", (string)null);
										ImageConverter converter = LoadImageConverter(Converter.Split(GetAttribute("Converter", (string)null)));
										ImageCompressor compressor = LoadImageCompressor(Converter.Split(GetAttribute("Compressor", (string)null)));

										Image image = GetImage(source, converter, compressor);
										LoadImage(chain.AddImage(image));
									}
									break;
								case (short)ChainSymbols.Metafile:
									// Metafiles are fetched by Source alone, with no converter or
									// compressor.
									LoadMetafile(chain.AddMetafile(GetMetafile(GetAttribute("Source", (string)null))));
									break;
								case (short)ChainSymbols.Rule:
									LoadRule(chain.AddRule());
									break;
								case (short)ChainSymbols.Gap:
									LoadGap(chain.AddGap());
									break;
								case (short)ChainSymbols.Group:
									LoadGroup(chain.AddGroup());
									break;
								case (short)ChainSymbols.Band:
									LoadBand(chain.AddBand());
									break;
								case (short)ChainSymbols.Table:
									LoadTable(chain.AddTable());
									break;
								case (short)ChainSymbols.Grid:
									LoadGrid(chain.AddGrid());
									break;
								case (short)ChainSymbols.Flow:
									LoadFlow(chain.AddFlow());
									break;
								case (short)ChainSymbols.List:
									LoadList(chain.AddList());
									break;
								case (short)ChainSymbols.Tree:
									LoadTree(chain.AddTree());
									break;
								case (short)ChainSymbols.Site:
									LoadSite(chain.AddSite());
									break;
								case (short)ChainSymbols.Canvas:
									LoadCanvas(chain.AddCanvas());
									break;
								case (short)ChainSymbols.Container:
									// The container is created with its Name attribute;
									// LoadContainer then registers it in _containers.
									LoadContainer(chain.AddContainer(GetAttribute("Name", (string)null)));
									break;
								case (short)ChainSymbols.Condition:
									// The container named by the Container attribute is looked up
									// in _containers by indexer, so it must have been loaded
									// earlier in the document; Fit defaults to false.
									LoadCondition(chain.AddCondition(_containers[GetAttribute("Container", (string)null)], GetAttribute("Fit", false)));
									break;
								case (short)ChainSymbols.Stretcher:
									LoadStretcher(chain.AddStretcher());
									break;
								case (short)ChainSymbols.TOC:
									LoadTOC(chain.AddTOC());
									break;
								case (short)ChainSymbols.Index:
									LoadIndex(chain.AddIndex());
									break;
							}
							break;
						case XmlNodeType.EndElement:
							// Stops on the Chain end tag; a chain nested inside a child component
							// is consumed by that component's own loading, so the tag seen here
							// belongs to this chain.
							if (symbol == (short)ChainSymbols.Chain)
							{
								// Bucle break
								return;
							}
							break;
					}
				}
			}
		}

		#endregion

		#region Colors

		void LoadColor()
		{
			// Id is required and must be unique: a missing or empty Id, or one already in
			// _linkedColors, throws ArgumentException named "Id".
			string id = GetAttribute("Id", (string)null);
			if (string.IsNullOrEmpty(id) || _linkedColors.ContainsKey(id)) throw new ArgumentException("Id");
			// Value defaults to black when absent.
			Color value = GetAttribute("Value", Colors.Black);

			// The color is kept under its Id in the reader-wide _linkedColors dictionary, so it
			// outlasts this call.
			_linkedColors.Add(id, value);
		}

		void LoadColors()
		{
			// An empty element has no end tag, so return before the loop.
			if (_reader.IsEmptyElement)
			{
				return;
			}

			while (true)
			{
				// Next node
				if (!Next()) return;

				if (_colorsSymbols.ContainsKey(_reader.Name))
				{
					short symbol = _colorsSymbols[_reader.Name];
					switch (_reader.NodeType)
					{
						case XmlNodeType.Element:
							// Only Color start tags define colors; LoadColor reads just the
							// current element's attributes and does not advance the reader.
							if (symbol == (short)ColorsSymbols.Color)
							{
								LoadColor();
							}
							break;
						case XmlNodeType.EndElement:
							if (symbol == (short)ColorsSymbols.Colors)
							{
								// Bucle break
								return;
							}
							break;
					}
				}
			}
		}

		#endregion

		#region Condition

		void LoadCondition(ICondition condition)
		{
			// An empty element has no end tag, so return before the loop.
			if (_reader.IsEmptyElement)
			{
				return;
			}

			while (true)
			{
				// Next node
				if (!Next()) return;
				if (_conditionSymbols.ContainsKey(_reader.Name))
				{
					short symbol = _conditionSymbols[_reader.Name];
					switch (_reader.NodeType)
					{
						case XmlNodeType.Element:
							switch (symbol)
							{
								// Condition

								case (short)ConditionSymbols.Condition:
									// A nested condition is loaded recursively, which consumes its
									// own Condition end tag, so the end-tag check below sees only
									// this condition's tag; the container lookup needs that
									// container loaded earlier.
									LoadCondition(condition.AddCondition(_containers[GetAttribute("Container", (string)null)], GetAttribute("Fit", false)));
									break;
								case (short)ConditionSymbols.QuickText:
									LoadQuickText(condition.AddQuickText(GetAttribute("Content", (string)null)));
									break;
								case (short)ConditionSymbols.QuickImage:
									{
										string source = GetAttribute("Source", (string)null);
										ImageConverter converter = LoadImageConverter(Converter.Split(GetAttribute("Converter", (string)null)));
										ImageCompressor compressor = LoadImageCompressor(Converter.Split(GetAttribute("Compressor", (string)null)));

										Image image = GetImage(source, converter, compressor);
										LoadQuickImage(condition.AddQuickImage(image));
									}
									break;
								case (short)ConditionSymbols.QuickList:
									LoadQuickList(condition.AddQuickList());
									break;
								case (short)ConditionSymbols.QuickTable:
									LoadQuickTable(condition.AddQuickTable());
									break;
								case (short)ConditionSymbols.Text:
									LoadText(condition.AddText());
									break;
								case (short)ConditionSymbols.Image:
									{
										string source = GetAttribute("Source", (string)null);
										ImageConverter converter = LoadImageConverter(Converter.Split(GetAttribute("Converter", (string)null)));
										ImageCompressor compressor = LoadImageCompressor(Converter.Split(GetAttribute("Compressor", (string)null)));

										Image image = GetImage(source, converter, compressor);
										LoadImage(condition.AddImage(image));
									}
									break;
								case (short)ConditionSymbols.Metafile:
									LoadMetafile(condition.AddMetafile(GetMetafile(GetAttribute("Source", (string)null))));
									break;
								case (short)ConditionSymbols.Rule:
									LoadRule(condition.AddRule());
									break;
								case (short)ConditionSymbols.Gap:
									LoadGap(condition.AddGap());
									break;
								case (short)ConditionSymbols.Group:
									LoadGroup(condition.AddGroup());
									break;
								case (short)ConditionSymbols.Chain:
									LoadChain(condition.AddChain());
									break;
								case (short)ConditionSymbols.Band:
									LoadBand(condition.AddBand());
									break;
								case (short)ConditionSymbols.Table:
									LoadTable(condition.AddTable());
									break;
								case (short)ConditionSymbols.Grid:
									LoadGrid(condition.AddGrid());
									break;
								case (short)ConditionSymbols.Flow:
									LoadFlow(condition.AddFlow());
									break;
								case (short)ConditionSymbols.List:
									LoadList(condition.AddList());
									break;
								case (short)ConditionSymbols.Tree:
									LoadTree(condition.AddTree());
									break;
								case (short)ConditionSymbols.Site:
									LoadSite(condition.AddSite());
									break;
								case (short)ConditionSymbols.Canvas:
									LoadCanvas(condition.AddCanvas());
									break;
								case (short)ConditionSymbols.Rotator:
									LoadRotator(condition.AddRotator());
									break;
								case (short)ConditionSymbols.Container:
									LoadContainer(condition.AddContainer(GetAttribute("Name", (string)null)));
									break;
								case (short)ConditionSymbols.Stretcher:
									LoadStretcher(condition.AddStretcher());
									break;
								case (short)ConditionSymbols.PageBreak:
									// PageBreak reads no attributes and has no Load step.
									condition.AddPageBreak();
									break;
								case (short)ConditionSymbols.TOC:
									LoadTOC(condition.AddTOC());
									break;
								case (short)ConditionSymbols.Index:
									LoadIndex(condition.AddIndex());
									break;
							}
							break;
						case XmlNodeType.EndElement:
							if (symbol == (short)ConditionSymbols.Condition)
							{
								// Bucle break
								return;
							}
							break;
					}
				}
			}
		}

		#endregion

		#endregion

		#region Container

		void LoadContainer(IContainer container)
		{
			// Only the first container with a given name is registered; a later one with the same
			// name is still loaded but not registered, so conditions naming it resolve to the
			// earlier one.
			if (!_containers.ContainsKey(container.Name))
			{
				_containers.Add(container.Name, container);
			}

			// Callback
			if (_report.Callback != null)
			{
				// The callback receives the container before its size, frames or contents are
				// loaded.
				_report.Callback.OnContainer(container);
			}

			// The container's current Width and Height are passed in and the results written back.
			container.Width = LoadWidth(container.Width);
			container.Height = LoadHeight(container.Height);

			PropertyCollection framework = new PropertyCollection();

			// Frameworks

			LoadAlignment("Alignment", framework, Converter.Split(GetAttribute("Alignment", (string)null)));
			// Alignment follows the same shorthand-then-prefixed pattern as the other frames, and
			// child Alignment elements are read later into the same collection.
			LoadAlignment("Alignment", "Alignment", framework);

			LoadBorders("Borders", framework, Converter.Split(GetAttribute("Borders", (string)null)));
			LoadBorders("Borders", "Borders", framework);

			LoadMargins("Margins", framework, Converter.Split(GetAttribute("Margins", (string)null)));
			LoadMargins("Margins", "Margins", framework);

			LoadPaddings("Paddings", framework, Converter.Split(GetAttribute("Paddings", (string)null)));
			LoadPaddings("Paddings", "Paddings", framework);

			LoadBackground("Background", framework, Converter.Split(GetAttribute("Background", (string)null)));
			LoadBackground("Background", "Background", framework);

			// Contents

			if (!(_reader.IsEmptyElement))
			{
				// Cleared on the container's end tag instead of returning, so alignment and frames
				// below are still applied.
				bool isNotStopped = true;

				while (isNotStopped)
				{
					// Next node
					if (Next())
					{
						// Names without a container code are skipped without error.
						if (_containerSymbols.ContainsKey(_reader.Name))
						{
							short symbol = _containerSymbols[_reader.Name];
							switch (_reader.NodeType)
							{
								case XmlNodeType.Element:
									switch (symbol)
									{
										// Container

										case (short)ContainerSymbols.Container:
											// A nested container is loaded and registered before
											// any later sibling, so a Condition further on can
											// refer to it by name.
											LoadContainer(container.AddContainer(GetAttribute("Name", (string)null)));
											break;
										case (short)ContainerSymbols.Alignment: LoadAlignment("Alignment", "", framework); break;
										case (short)ContainerSymbols.Borders: LoadBorders("Borders", "", framework); break;
										case (short)ContainerSymbols.Margins: LoadMargins("Margins", "", framework); break;
										case (short)ContainerSymbols.Paddings: LoadPaddings("Paddings", "", framework); break;
										case (short)ContainerSymbols.Background: LoadBackground("Background", "", framework); break;
										case (short)ContainerSymbols.QuickText:
											LoadQuickText(container.AddQuickText(GetAttribute("Content", (string)null)));
											break;
										case (short)ContainerSymbols.QuickImage:
											{
												string source = GetAttribute("Source", (string)null);
												ImageConverter converter = LoadImageConverter(Converter.Split(GetAttribute("Converter", (string)null)));
												ImageCompressor compressor = LoadImageCompressor(Converter.Split(GetAttribute("Compressor", (string)null)));

												Image image = GetImage(source, converter, compressor);
												LoadQuickImage(container.AddQuickImage(image));
											}
											break;
										case (short)ContainerSymbols.QuickList:
											LoadQuickList(container.AddQuickList());
											break;
										case (short)ContainerSymbols.QuickTable:
											LoadQuickTable(container.AddQuickTable());
											break;
										case (short)ContainerSymbols.Text:
											LoadText(container.AddText());
											break;
										case (short)ContainerSymbols.Image:
											{
												string source = GetAttribute("Source", (string)null);
												ImageConverter converter = LoadImageConverter(Converter.Split(GetAttribute("Converter", (string)null)));
												ImageCompressor compressor = LoadImageCompressor(Converter.Split(GetAttribute("Compressor", (string)null)));

												Image image = GetImage(source, converter, compressor);
												LoadImage(container.AddImage(image));
											}
											break;
										case (short)ContainerSymbols.Metafile:
											LoadMetafile(container.AddMetafile(GetMetafile(GetAttribute("Source", (string)null))));
											break;
										case (short)ContainerSymbols.Rule:
											LoadRule(container.AddRule());
											break;
										case (short)ContainerSymbols.Gap:
											LoadGap(container.AddGap());
											break;
										case (short)ContainerSymbols.Group:
											LoadGroup(container.AddGroup());
											break;
										case (short)ContainerSymbols.Chain:
											LoadChain(container.AddChain());
											break;
										case (short)ContainerSymbols.Band:
											LoadBand(container.AddBand());
											break;
										case (short)ContainerSymbols.Table:
											LoadTable(container.AddTable());
											break;
										case (short)ContainerSymbols.Grid:
											LoadGrid(container.AddGrid());
											break;
										case (short)ContainerSymbols.Flow:
											LoadFlow(container.AddFlow());
											break;
										case (short)ContainerSymbols.List:
											LoadList(container.AddList());
											break;
										case (short)ContainerSymbols.Tree:
											LoadTree(container.AddTree());
											break;
										case (short)ContainerSymbols.Site:
											LoadSite(container.AddSite());
											break;
										case (short)ContainerSymbols.Canvas:
											LoadCanvas(container.AddCanvas());
											break;
										case (short)ContainerSymbols.Rotator:
											LoadRotator(container.AddRotator());
											break;
										case (short)ContainerSymbols.Condition:
											// The named container is looked up in _containers by
											// indexer, so it must already have been loaded; Fit
											// defaults to false.
											LoadCondition(container.AddCondition(_containers[GetAttribute("Container", (string)null)], GetAttribute("Fit", false)));
											break;
										case (short)ContainerSymbols.Stretcher:
											LoadStretcher(container.AddStretcher());
											break;
										case (short)ContainerSymbols.PageBreak:
											container.AddPageBreak();
											break;
										case (short)ContainerSymbols.TOC:
											LoadTOC(container.AddTOC());
											break;
										case (short)ContainerSymbols.Index:
											LoadIndex(container.AddIndex());
											break;
									}
									break;
								case XmlNodeType.EndElement:
									// Nested containers consume their own end tags in the
									// recursive call, so the first Container end tag seen here is
									// this container's.
									if (symbol == (short)ContainerSymbols.Container)
									{
										isNotStopped = false;
									}
									break;
							}
						}
					}
					else
					{
						// End Of Data
						return;
					}
				}
			}

			// Each Get turns the collected properties into an object; a null result leaves the
			// container's existing value unchanged.
			ContentAlignment alignment = GetContentAlignment("Alignment", framework);
			Borders borders = GetBorders("Borders", framework);
			Margins margins = GetMargins("Margins", framework);
			Paddings paddings = GetPaddings("Paddings", framework);
			Background background = GetBackground("Background", framework);

			if (alignment != null)
			{
				container.Alignment = alignment;
			}

			if (borders != null)
			{
				container.Borders = borders;
			}

			if (margins != null)
			{
				container.Margins = margins;
			}

			if (paddings != null)
			{
				container.Paddings = paddings;
			}

			if (background != null)
			{
				container.Background = background;
			}
		}

		#endregion

		#region Properties

		#region Complex Properties

		#region Frameworks

		/// <summary>
		/// Reads a corner from shorthand tokens: LoadPen consumes them first, and if there are
		/// exactly four and the fourth is not a LineCap member name, the fourth is a radius. For
		/// example, with category "Corner" and a fourth token "5", Converter.ToPoints("5") is
		/// stored under "Corner.Radius"; a fourth token naming a LineCap member stores no radius.
		/// </summary>
		void LoadCorner(string category, PropertyCollection properties, string[] values)
		{
			// Null (no attribute) or zero tokens leave the properties untouched, and LoadPen is
			// not called.
			if (values == null) return;
			int length = values.Length;
			if (length == 0) return;

			LoadPen(category, properties, values);
			if ((length == 4) && (!Enum.IsDefined(typeof(LineCap), values[3])))
			{
				// The dot is added only here, so the key becomes the category followed by
				// ".Radius".
				category += ".";
				properties.SetValue(category + "Radius", Converter.ToPoints(values[3]));
			}
		}

		/// <summary>
		/// Reads a corner from prefixed attributes: LoadPen reads the pen part with the same
		/// category and path, then the radius comes from path + ".Radius", or plain "Radius" when
		/// the path is empty; for example path "Corner" reads the attribute "Corner.Radius".
		/// </summary>
		void LoadCorner(string category, string path, PropertyCollection properties)
		{
			LoadPen(category, path, properties);

			category += ".";
			if (path.Length > 0) path += ".";
			// Radius is written only when the attribute exists, so a missing one never writes 0
			// over a value already in the properties.
			if (ContainsAttribute(path + "Radius")) properties.SetValue(category + "Radius", GetAttribute(path + "Radius", 0f));
		}

		#endregion

		#endregion

		#endregion

		#endregion
	}
}
