/*
 * Reads quick tables, quick text, ranges, rectangles, the report root and embedded resources from
 * report XML into the document objects. Each loader starts with the shared _reader on its start
 * element and reads its plain attributes. It then gathers style values (borders, margins,
 * paddings, background, font, brush, alignment) into a PropertyCollection, both from attributes
 * and from child elements, and turns them into objects only at the end. Child tags are dispatched
 * through per-element symbol dictionaries that map names to small numbers. Each nested element
 * goes to its own loader, which reads up to that element's closing tag before control returns to
 * the caller.
 */
using System;
using System.IO;
using System.Xml;
using Infragistics.Documents.Report.QuickTable;
using Infragistics.Documents.Report.QuickText;
using Infragistics.Documents.Report.Section;
using Infragistics.Documents.Report.Shapes;
using Infragistics.Documents.Utils;
using Infragistics.Documents.Graphics;
namespace Infragistics.Documents.Report.IO.XML
{
	using Image = Infragistics.Documents.Graphics.Image;
	internal partial class Reader
	{
		/// <summary>
		/// Fills a quick table from the current element, adding header, footer, divider, columns
		/// and rows as they appear among its children.
		/// </summary>
		private void LoadQuickTable(IQuickTable table)
		{
			// Absent attributes keep the table's current value, because that value is passed as
			// the default.
			table.KeepSolid = GetAttribute("KeepSolid", table.KeepSolid);
			table.Stretch = GetAttribute("Stretch", table.Stretch);

			PropertyCollection collection = new PropertyCollection();

			// Each style is fed twice from attributes: once from the shorthand value split by
			// Converter.Split, and once through the overload given "Borders" as a second name. The
			// child loop calls that overload with an empty string instead.
			LoadBorders("Borders", collection, Converter.Split(GetAttribute("Borders", (string)null)));
			LoadBorders("Borders", "Borders", collection);
			LoadMargins("Margins", collection, Converter.Split(GetAttribute("Margins", (string)null)));
			LoadMargins("Margins", "Margins", collection);
			LoadPaddings("Paddings", collection, Converter.Split(GetAttribute("Paddings", (string)null)));
			LoadPaddings("Paddings", "Paddings", collection);
			LoadBackground("Background", collection, Converter.Split(GetAttribute("Background", (string)null)));
			LoadBackground("Background", "Background", collection);

			// A self-closing element has no children and no end tag, so the loop is skipped;
			// entering it would read into the content that follows the element.
			if (!_reader.IsEmptyElement)
			{
				bool load = true;

				while (load)
				{
					// Running out of input returns at once, so the styles gathered so far are
					// never applied to the table.
					if (!Next())
						return;

					// Names missing from the symbol table, and mapped numbers without a case, are
					// skipped. Nested loaders read through their own closing tags before control
					// comes back here.
					if (_quickTableSymbols.ContainsKey(_reader.Name))
					{
						short symbol = _quickTableSymbols[_reader.Name];

						// Only start and end tags are acted on; other node types whose name is in
						// the table are ignored.
						switch (_reader.NodeType)
						{
							case XmlNodeType.Element:
								switch (symbol)
								{
									case 2: LoadQuickTableHeader(table.Header); break;
									case 3: LoadQuickTableFooter(table.Footer); break;
									case 4: LoadQuickTableDivider(table.Divider); break;
									case 5: LoadBorders("Borders", "", collection); break;
									case 6: LoadMargins("Margins", "", collection); break;
									case 7: LoadPaddings("Paddings", "", collection); break;
									case 8: LoadBackground("Background", "", collection); break;
									// Each column child adds one column in document order; a
									// missing Width gives 0.0f.
									case 9: table.AddColumn(GetAttribute("Width", 0.0f)); break;
									// The row is created on the table first and then filled, so
									// its cells are read into a row that is already attached.
									case 10: LoadQuickTableRow(table.AddRow()); break;
								}
								break;
							case XmlNodeType.EndElement:
								// Symbol 1 marks this element's own closing tag; end tags of other
								// known names do nothing.
								if (symbol == 1)
									load = false;
								break;
						}
					}
				}
			}

			// A null result from a getter leaves the table's existing value untouched.
			Borders borders = GetBorders("Borders", collection);
			Margins margins = GetMargins("Margins", collection);
			Paddings paddings = GetPaddings("Paddings", collection);
			Background background = GetBackground("Background", collection);

			if (borders != null) table.Borders = borders;
			if (margins != null) table.Margins = margins;
			if (paddings != null) table.Paddings = paddings;
			if (background != null) table.Background = background;
		}

		/// <summary>
		/// Fills a cell that can hold arbitrary report content. It follows the table's pattern:
		/// attributes first, then styles collected from attributes and child elements, then
		/// applied. Children 7 to 33 each create one item on the cell in document order and pass it
		/// to that item's loader.
		/// </summary>
		private void LoadQuickTableContainerCell(IContainerCell cell)
		{
			cell.ColSpan = GetAttribute("ColSpan", cell.ColSpan);

			PropertyCollection collection = new PropertyCollection();

			LoadAlignment("Alignment", collection, Converter.Split(GetAttribute("Alignment", (string)null)));
			LoadAlignment("Alignment", "Alignment", collection);
			LoadBorders("Borders", collection, Converter.Split(GetAttribute("Borders", (string)null)));
			LoadBorders("Borders", "Borders", collection);
			LoadMargins("Margins", collection, Converter.Split(GetAttribute("Margins", (string)null)));
			LoadMargins("Margins", "Margins", collection);
			LoadPaddings("Paddings", collection, Converter.Split(GetAttribute("Paddings", (string)null)));
			LoadPaddings("Paddings", "Paddings", collection);
			LoadBackground("Background", collection, Converter.Split(GetAttribute("Background", (string)null)));
			LoadBackground("Background", "Background", collection);

			if (!_reader.IsEmptyElement)
			{
				bool load = true;

				while (load)
				{
					if (!Next())
						return;

					if (_quickTableContainerCellSymbols.ContainsKey(_reader.Name))
					{
						short symbol = _quickTableContainerCellSymbols[_reader.Name];

						switch (_reader.NodeType)
						{
							case XmlNodeType.Element:
								switch (symbol)
								{
									case 2: LoadAlignment("Alignment", "", collection); break;
									case 3: LoadBorders("Borders", "", collection); break;
									case 4: LoadMargins("Margins", "", collection); break;
									case 5: LoadPaddings("Paddings", "", collection); break;
									case 6: LoadBackground("Background", "", collection); break;

									// The Content attribute becomes the quick text's initial
									// string; its styles are read by LoadQuickText.
									case 7: LoadQuickText(cell.AddQuickText(GetAttribute("Content", (string)null))); break;
									case 8:
										{
											// The image is built from the Source attribute plus a
											// converter and compressor parsed from split attribute
											// values, before the cell item is created.
											string source = GetAttribute("Source", (string)null);
											ImageConverter converter = LoadImageConverter(Converter.Split(GetAttribute("Converter", (string)null)));
											ImageCompressor compressor = LoadImageCompressor(Converter.Split(GetAttribute("Compressor", (string)null)));
											Image image = GetImage(source, converter, compressor);

											LoadQuickImage(cell.AddQuickImage(image));
											break;
										}
									case 9: LoadQuickList(cell.AddQuickList()); break;
									// A quick table can nest inside a cell of another quick table;
									// the recursive call consumes the inner table up to its own
									// end tag.
									case 10: LoadQuickTable(cell.AddQuickTable()); break;
									case 11: LoadText(cell.AddText()); break;
									case 12:
										{
											string source = GetAttribute("Source", (string)null);
											ImageConverter converter = LoadImageConverter(Converter.Split(GetAttribute("Converter", (string)null)));
											ImageCompressor compressor = LoadImageCompressor(Converter.Split(GetAttribute("Compressor", (string)null)));
											Image image = GetImage(source, converter, compressor);

											LoadImage(cell.AddImage(image));
											break;
										}
									case 13: LoadMetafile(cell.AddMetafile(GetMetafile(GetAttribute("Source", (string)null)))); break;
									case 14: LoadRule(cell.AddRule()); break;
									case 15: LoadGap(cell.AddGap()); break;
									case 16: LoadGroup(cell.AddGroup()); break;
									case 17: LoadChain(cell.AddChain()); break;
									case 18: LoadBand(cell.AddBand()); break;
									case 19: LoadTable(cell.AddTable()); break;
									case 20: LoadGrid(cell.AddGrid()); break;
									case 21: LoadFlow(cell.AddFlow()); break;
									case 22: LoadList(cell.AddList()); break;
									case 23: LoadTree(cell.AddTree()); break;
									case 24: LoadSite(cell.AddSite()); break;
									case 25: LoadCanvas(cell.AddCanvas()); break;
									case 26: LoadRotator(cell.AddRotator()); break;

									case 27: LoadContainer(cell.AddContainer(GetAttribute("Name", (string)null))); break;
									// The condition names its container in the Container
									// attribute, which is looked up in _containers. That container
									// must therefore be registered before this element is read.
									// Fit defaults to false.
									case 28: LoadCondition(cell.AddCondition(_containers[GetAttribute("Container", (string)null)], GetAttribute("Fit", false))); break;
									case 29: LoadStretcher(cell.AddStretcher()); break;
									// Dummy and page break items take no attributes or children,
									// so nothing further is loaded for them.
									case 30: cell.AddDummy(); break;
									case 31: cell.AddPageBreak(); break;
									case 32: LoadTOC(cell.AddTOC()); break;
									case 33: LoadIndex(cell.AddIndex()); break;
								}
								break;
							case XmlNodeType.EndElement:
								if (symbol == 1)
									load = false;
								break;
						}
					}
				}
			}

			// Styles are converted only after the child loop, so attribute values and
			// child-element values for the same style are both in the collection at that point.
			ContentAlignment alignment = GetContentAlignment("Alignment", collection);
			Borders borders = GetBorders("Borders", collection);
			Margins margins = GetMargins("Margins", collection);
			Paddings paddings = GetPaddings("Paddings", collection);
			Background background = GetBackground("Background", collection);

			if (alignment != null) cell.Alignment = alignment;
			if (borders != null) cell.Borders = borders;
			if (margins != null) cell.Margins = margins;
			if (paddings != null) cell.Paddings = paddings;
			if (background != null) cell.Background = background;
		}

		/// <summary>
		/// Fills a divider with cells. LoadHeight receives the current height, and its result
		/// replaces it. Running out of input only breaks the loop, which has the same effect as
		/// returning, since no step follows the loop.
		/// </summary>
		private void LoadQuickTableDivider(IQuickTableDivider divider)
		{
			divider.Inner = GetAttribute("Inner", divider.Inner);
			divider.Height = LoadHeight(divider.Height);

			if (!_reader.IsEmptyElement)
			{
				bool load = true;

				while (load)
				{
					if (!Next())
						break;

					if (_quickTableDividerSymbols.ContainsKey(_reader.Name))
					{
						short symbol = _quickTableDividerSymbols[_reader.Name];

						switch (_reader.NodeType)
						{
							case XmlNodeType.Element:
								switch (symbol)
								{
									// Three AddCell overloads are used: a string gives a text
									// cell, an image gives an image cell, and no argument gives a
									// container cell.
									case 2: LoadQuickTableTextCell(divider.AddCell(GetAttribute("Content", (string)null))); break;
									case 3:
										{
											string source = GetAttribute("Source", (string)null);
											ImageConverter converter = LoadImageConverter(Converter.Split(GetAttribute("Converter", (string)null)));
											ImageCompressor compressor = LoadImageCompressor(Converter.Split(GetAttribute("Compressor", (string)null)));
											Image image = GetImage(source, converter, compressor);

											LoadQuickTableImageCell(divider.AddCell(image)); break;
										}
									case 4: LoadQuickTableContainerCell(divider.AddCell()); break;
								}
								break;
							case XmlNodeType.EndElement:
								if (symbol == 1)
									load = false;
								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads a footer the same way as the divider, with Repeat read in place of Inner.
		/// </summary>
		private void LoadQuickTableFooter(IQuickTableFooter footer)
		{
			footer.Repeat = GetAttribute("Repeat", footer.Repeat);
			footer.Height = LoadHeight(footer.Height);

			if (!_reader.IsEmptyElement)
			{
				bool load = true;

				while (load)
				{
					if (!Next())
						break;

					if (_quickTableFooterSymbols.ContainsKey(_reader.Name))
					{
						short symbol = _quickTableFooterSymbols[_reader.Name];

						switch (_reader.NodeType)
						{
							case XmlNodeType.Element:
								switch (symbol)
								{
									case 2: LoadQuickTableTextCell(footer.AddCell(GetAttribute("Content", (string)null))); break;
									case 3:
										{
											string source = GetAttribute("Source", (string)null);
											ImageConverter converter = LoadImageConverter(Converter.Split(GetAttribute("Converter", (string)null)));
											ImageCompressor compressor = LoadImageCompressor(Converter.Split(GetAttribute("Compressor", (string)null)));
											Image image = GetImage(source, converter, compressor);

											LoadQuickTableImageCell(footer.AddCell(image)); break;
										}
									case 4: LoadQuickTableContainerCell(footer.AddCell()); break;
								}
								break;
							case XmlNodeType.EndElement:
								if (symbol == 1)
									load = false;
								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads a header the same way as the footer: Repeat, then height, then cells in document
		/// order.
		/// </summary>
		private void LoadQuickTableHeader(IQuickTableHeader header)
		{
			header.Repeat = GetAttribute("Repeat", header.Repeat);
			header.Height = LoadHeight(header.Height);

			if (!_reader.IsEmptyElement)
			{
				bool load = true;

				while (load)
				{
					if (!Next())
						break;

					if (_quickTableHeaderSymbols.ContainsKey(_reader.Name))
					{
						short symbol = _quickTableHeaderSymbols[_reader.Name];

						switch (_reader.NodeType)
						{
							case XmlNodeType.Element:
								switch (symbol)
								{
									case 2: LoadQuickTableTextCell(header.AddCell(GetAttribute("Content", (string)null))); break;
									case 3:
										{
											string source = GetAttribute("Source", (string)null);
											ImageConverter converter = LoadImageConverter(Converter.Split(GetAttribute("Converter", (string)null)));
											ImageCompressor compressor = LoadImageCompressor(Converter.Split(GetAttribute("Compressor", (string)null)));
											Image image = GetImage(source, converter, compressor);

											LoadQuickTableImageCell(header.AddCell(image)); break;
										}
									case 4: LoadQuickTableContainerCell(header.AddCell()); break;
								}
								break;
							case XmlNodeType.EndElement:
								if (symbol == 1)
									load = false;
								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills an image cell whose image was already given to AddCell; only style children are
		/// accepted here.
		/// </summary>
		private void LoadQuickTableImageCell(IImageCell cell)
		{
			cell.ColSpan = GetAttribute("ColSpan", cell.ColSpan);

			string transparentColor = GetAttribute("TransparentColor", (string)null);

			// SetTransparentColor is called only when the attribute is present, so a missing one
			// leaves the cell's current setting.
			if (transparentColor != null)
				cell.SetTransparentColor(transparentColor);

			cell.Alpha = GetAttribute("Alpha", cell.Alpha);

			PropertyCollection collection = new PropertyCollection();

			LoadAlignment("Alignment", collection, Converter.Split(GetAttribute("Alignment", (string)null)));
			LoadAlignment("Alignment", "Alignment", collection);
			LoadBorders("Borders", collection, Converter.Split(GetAttribute("Borders", (string)null)));
			LoadBorders("Borders", "Borders", collection);
			LoadMargins("Margins", collection, Converter.Split(GetAttribute("Margins", (string)null)));
			LoadMargins("Margins", "Margins", collection);
			LoadPaddings("Paddings", collection, Converter.Split(GetAttribute("Paddings", (string)null)));
			LoadPaddings("Paddings", "Paddings", collection);
			LoadBackground("Background", collection, Converter.Split(GetAttribute("Background", (string)null)));
			LoadBackground("Background", "Background", collection);

			if (!_reader.IsEmptyElement)
			{
				bool load = true;

				while (load)
				{
					if (!Next())
						return;

					if (_quickTableImageCellSymbols.ContainsKey(_reader.Name))
					{
						short symbol = _quickTableImageCellSymbols[_reader.Name];

						switch (_reader.NodeType)
						{
							case XmlNodeType.Element:
								switch (symbol)
								{
									case 2: LoadAlignment("Alignment", "", collection); break;
									case 3: LoadBorders("Borders", "", collection); break;
									case 4: LoadMargins("Margins", "", collection); break;
									case 5: LoadPaddings("Paddings", "", collection); break;
									case 6: LoadBackground("Background", "", collection); break;
								}
								break;
							case XmlNodeType.EndElement:
								if (symbol == 1)
									load = false;
								break;
						}
					}
				}
			}

			ContentAlignment alignment = GetContentAlignment("Alignment", collection);
			Borders borders = GetBorders("Borders", collection);
			Margins margins = GetMargins("Margins", collection);
			Paddings paddings = GetPaddings("Paddings", collection);
			Background background = GetBackground("Background", collection);

			if (alignment != null) cell.Alignment = alignment;
			if (borders != null) cell.Borders = borders;
			if (margins != null) cell.Margins = margins;
			if (paddings != null) cell.Paddings = paddings;
			if (background != null) cell.Background = background;
		}

		/// <summary>
		/// Height is read first, then the keep flags. Cells are appended in document order, and
		/// each cell reads its own ColSpan.
		/// </summary>
		private void LoadQuickTableRow(IQuickTableRow row)
		{
			row.Height = LoadHeight(row.Height);
			row.KeepSolid = GetAttribute("KeepSolid", row.KeepSolid);
			row.KeepWithNext = GetAttribute("KeepWithNext", row.KeepWithNext);

			if (!_reader.IsEmptyElement)
			{
				bool load = true;

				while (load)
				{
					if (!Next())
						break;

					if (_quickTableRowSymbols.ContainsKey(_reader.Name))
					{
						short symbol = _quickTableRowSymbols[_reader.Name];

						switch (_reader.NodeType)
						{
							case XmlNodeType.Element:
								switch (symbol)
								{
									case 2: LoadQuickTableTextCell(row.AddCell(GetAttribute("Content", (string)null))); break;
									case 3:
										{
											string source = GetAttribute("Source", (string)null);
											ImageConverter converter = LoadImageConverter(Converter.Split(GetAttribute("Converter", (string)null)));
											ImageCompressor compressor = LoadImageCompressor(Converter.Split(GetAttribute("Compressor", (string)null)));
											Image image = GetImage(source, converter, compressor);

											LoadQuickTableImageCell(row.AddCell(image)); break;
										}
									case 4: LoadQuickTableContainerCell(row.AddCell()); break;
								}
								break;
							case XmlNodeType.EndElement:
								if (symbol == 1)
									load = false;
								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Works like the image cell loader, with font and brush added. Creating the collection
		/// before the plain attributes makes no difference, because those attributes do not use it.
		/// </summary>
		private void LoadQuickTableTextCell(ITextCell cell)
		{
			PropertyCollection collection = new PropertyCollection();

			cell.ColSpan = GetAttribute("ColSpan", cell.ColSpan);
			cell.Indent = GetAttribute("Indent", cell.Indent);
			cell.Interval = GetAttribute("Interval", cell.Interval);
			LoadFont("Font", collection, Converter.Split(GetAttribute("Font", (string)null)));
			LoadFont("Font", "Font", collection);
			LoadBrush("Brush", collection, Converter.Split(GetAttribute("Brush", (string)null)));
			LoadBrush("Brush", "Brush", collection);
			LoadAlignment("Alignment", collection, Converter.Split(GetAttribute("Alignment", (string)null)));
			LoadAlignment("Alignment", "Alignment", collection);
			LoadBorders("Borders", collection, Converter.Split(GetAttribute("Borders", (string)null)));
			LoadBorders("Borders", "Borders", collection);
			LoadMargins("Margins", collection, Converter.Split(GetAttribute("Margins", (string)null)));
			LoadMargins("Margins", "Margins", collection);
			LoadPaddings("Paddings", collection, Converter.Split(GetAttribute("Paddings", (string)null)));
			LoadPaddings("Paddings", "Paddings", collection);
			LoadBackground("Background", collection, Converter.Split(GetAttribute("Background", (string)null)));
			LoadBackground("Background", "Background", collection);

			if (!_reader.IsEmptyElement)
			{
				bool load = true;

				while (load)
				{
					// As in the other cell loaders, running out of input returns before any
					// collected style is applied.
					if (!Next())
						return;

					if (_quickTableTextCellSymbols.ContainsKey(_reader.Name))
					{
						short symbol = _quickTableTextCellSymbols[_reader.Name];

						switch (_reader.NodeType)
						{
							case XmlNodeType.Element:
								switch (symbol)
								{
									case 2: LoadFont("Font", "", collection); break;
									case 3: LoadBrush("Brush", "", collection); break;
									case 4: LoadAlignment("Alignment", "", collection); break;
									case 5: LoadBorders("Borders", "", collection); break;
									case 6: LoadMargins("Margins", "", collection); break;
									case 7: LoadPaddings("Paddings", "", collection); break;
									case 8: LoadBackground("Background", "", collection); break;
								}
								break;
							case XmlNodeType.EndElement:
								if (symbol == 1)
									load = false;
								break;
						}
					}
				}
			}

			Infragistics.Documents.Graphics.Font font = GetFont("Font", collection);
			Infragistics.Documents.Graphics.Brush brush = GetBrush("Brush", collection);
			ContentAlignment alignment = GetContentAlignment("Alignment", collection);
			Borders borders = GetBorders("Borders", collection);
			Margins margins = GetMargins("Margins", collection);
			Paddings paddings = GetPaddings("Paddings", collection);
			Background background = GetBackground("Background", collection);

			if (font != null) cell.Font = font;
			if (brush != null) cell.Brush = brush;
			if (alignment != null) cell.Alignment = alignment;
			if (borders != null) cell.Borders = borders;
			if (margins != null) cell.Margins = margins;
			if (paddings != null) cell.Paddings = paddings;
			if (background != null) cell.Background = background;
		}

		/// <summary>
		/// Reads fewer styles than a text cell: there are no borders, paddings or background.
		/// </summary>
		private void LoadQuickText(IQuickText text)
		{
			PropertyCollection collection = new PropertyCollection();

			text.Indent = GetAttribute("Indent", text.Indent);
			text.Interval = GetAttribute("Interval", text.Interval);
			text.KeepSolid = GetAttribute("KeepSolid", text.KeepSolid);
			LoadFont("Font", collection, Converter.Split(GetAttribute("Font", (string)null)));
			LoadFont("Font", "Font", collection);
			LoadBrush("Brush", collection, Converter.Split(GetAttribute("Brush", (string)null)));
			LoadBrush("Brush", "Brush", collection);
			LoadAlignment("Alignment", collection, Converter.Split(GetAttribute("Alignment", (string)null)));
			LoadAlignment("Alignment", "Alignment", collection);
			LoadMargins("Margins", collection, Converter.Split(GetAttribute("Margins", (string)null)));
			LoadMargins("Margins", "Margins", collection);

			if (!_reader.IsEmptyElement)
			{
				bool load = true;

				while (load)
				{
					if (!Next())
						return;

					if (_quickTextSymbols.ContainsKey(_reader.Name))
					{
						short symbol = _quickTextSymbols[_reader.Name];

						switch (_reader.NodeType)
						{
							case XmlNodeType.Element:
								switch (symbol)
								{
									case 2: LoadFont("Font", "", collection); break;
									case 3: LoadBrush("Brush", "", collection); break;
									case 4: LoadAlignment("Alignment", "", collection); break;
									case 5: LoadMargins("Margins", "", collection); break;
								}
								break;
							case XmlNodeType.EndElement:
								if (symbol == 1)
									load = false;
								break;
						}
					}
				}
			}

			Infragistics.Documents.Graphics.Font font = GetFont("Font", collection);
			Infragistics.Documents.Graphics.Brush brush = GetBrush("Brush", collection);
			// Alignment is converted with GetTextAlignment rather than GetContentAlignment,
			// matching the TextAlignment type the quick text's Alignment takes.
			TextAlignment alignment = GetTextAlignment("Alignment", collection);
			Margins margins = GetMargins("Margins", collection);

			if (font != null) text.Font = font;
			if (brush != null) text.Brush = brush;
			if (alignment != null) text.Alignment = alignment;
			if (margins != null) text.Margins = margins;
		}

		/// <summary>
		/// Unlike most loaders here, the defaults are fixed rather than the range's current values:
		/// a missing Start becomes 1 and a missing End becomes -1.
		/// </summary>
		private void LoadRange(IRange range)
		{
			range.Start = GetAttribute("Start", 1);
			range.End = GetAttribute("End", -1);
		}

		/// <summary>
		/// Geometry attributes default to 0.0f rather than to the rectangle's current values; only
		/// pen and brush are collected as styles.
		/// </summary>
		private void LoadRectangle(IRectangle rectangle)
		{
			rectangle.X = GetAttribute("X", 0.0f);
			rectangle.Y = GetAttribute("Y", 0.0f);
			rectangle.Width = GetAttribute("Width", 0.0f);
			rectangle.Height = GetAttribute("Height", 0.0f);
			rectangle.Radius = GetAttribute("Radius", 0.0f);
			rectangle.Angle = GetAttribute("Angle", 0.0f);

			PropertyCollection collection = new PropertyCollection();

			LoadPen("Pen", collection, Converter.Split(GetAttribute("Pen", (string)null)));
			LoadPen("Pen", "Pen", collection);
			LoadBrush("Brush", collection, Converter.Split(GetAttribute("Brush", (string)null)));
			LoadBrush("Brush", "Brush", collection);

			if (!_reader.IsEmptyElement)
			{
				bool load = true;

				while (load)
				{
					if (!Next())
						return;

					if (_rectangleSymbols.ContainsKey(_reader.Name))
					{
						short symbol = _rectangleSymbols[_reader.Name];

						switch (_reader.NodeType)
						{
							case XmlNodeType.Element:
								switch (symbol)
								{
									case 2: LoadPen("Pen", "", collection); break;
									case 3: LoadBrush("Brush", "", collection); break;
								}
								break;
							case XmlNodeType.EndElement:
								if (symbol == 1)
									load = false;
								break;
						}
					}
				}
			}

			// These two assignments have no null check, so whatever the getters return is stored
			// and replaces any earlier pen or brush.
			rectangle.Pen = GetPen("Pen", collection);
			rectangle.Brush = GetBrush("Brush", collection);
		}

		/// <summary>
		/// Reads the report root and dispatches each known child to its loader in document order.
		/// An empty root is skipped, running out of input ends the loop, and the root's closing tag
		/// returns.
		/// </summary>
		private void LoadReport()
		{
			if (_reader.IsEmptyElement)
				return;

			while (true)
			{
				if (!Next())
					break;

				if (_reportSymbols.ContainsKey(_reader.Name))
				{
					short symbol = _reportSymbols[_reader.Name];

					switch (_reader.NodeType)
					{
						case XmlNodeType.Element:
							switch (symbol)
							{
								case 2: LoadInfo(_report.Info); break;
								case 3: LoadPreferences(_report.Preferences); break;
								case 4: LoadAttachments(); break;
								case 5: LoadResources(); break;
								case 6: LoadColors(); break;
								case 7: LoadPens(); break;
								case 8: LoadBrushes(); break;
								case 9: LoadFonts(); break;
								case 10: LoadStyles(); break;
								case 11: LoadPatterns(); break;
								case 12: LoadBookmarks(); break;
								case 13: LoadSections(); break;
							}
							break;
						case XmlNodeType.EndElement:
							if (symbol == 1)
								return;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Reads one embedded resource. A self-closing element returns before the Id is checked, so
		/// it is neither validated nor stored.
		/// </summary>
		private void LoadResource(ResourceType type)
		{
			if (_reader.IsEmptyElement)
				return;

			string id = GetAttribute("Id", (string)null);

			// A missing, empty or repeated Id throws ArgumentException with "Id" as its message;
			// the first resource registered under an id stays.
			if (string.IsNullOrEmpty(id) || _resources.ContainsKey(id))
				throw new ArgumentException("Id");

			MemoryStream stream = new MemoryStream();
			// Base64 content is decoded in chunks of at most 100000 bytes. A 250000-byte resource,
			// for example, arrives as 100000, 100000 and 50000.
			byte[] buffer = new byte[100000];
			string t = type.ToString();

			// Reading continues while the reader is not at end of input and still sits on a node
			// named after the enum value, such as "Font" for ResourceType.Font.
			while (!_reader.EOF && _reader.Name == t)
			{
				int length = _reader.ReadBase64(buffer, 0, buffer.Length);

				// A call that returns zero bytes writes nothing.
				if (length > 0)
					stream.Write(buffer, 0, length);
			}

			// Non-image data is passed through FlateCompressor.Inflate, which gives a new stream;
			// images are kept exactly as decoded.
			if (type != ResourceType.Image)
			{
				// Writing left the position at the end, so it is reset to 0 before the data is
				// inflated.
				stream.Position = 0;
				stream = Utils.FlateCompressor.Inflate(stream);
			}

			// MemoryStream.ToArray returns every byte regardless of position, and the array is
			// stored under the id.
			_resources.Add(id, stream.ToArray());
		}

		/// <summary>
		/// Reads the resources list. Font, Image and Metafile children each call LoadResource with
		/// their type, other names are skipped, and the closing tag returns.
		/// </summary>
		private void LoadResources()
		{
			if (_reader.IsEmptyElement)
				return;

			while (true)
			{
				if (!Next())
					break;

				if (_resourcesSymbols.ContainsKey(_reader.Name))
				{
					short symbol = _resourcesSymbols[_reader.Name];

					switch (_reader.NodeType)
					{
						case XmlNodeType.Element:
							switch (symbol)
							{
								case 2: LoadResource(ResourceType.Font); break;
								case 3: LoadResource(ResourceType.Image); break;
								case 4: LoadResource(ResourceType.Metafile); break;
							}
							break;
						case XmlNodeType.EndElement:
							if (symbol == 1)
								return;
							break;
					}
				}
			}
		}
	}
}
