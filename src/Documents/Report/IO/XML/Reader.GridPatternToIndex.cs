/*
 * Rebuilds report objects from XML as part of the Reader: grid patterns and rows, groups, section
 * headers, images, image converters and compressors, index alphabets and levels, and height
 * values. Most loaders follow one shape. They read plain attributes, then gather box settings into
 * a fresh PropertyCollection, first from a shorthand attribute split into values and then from
 * dotted attributes such as Margins.Left. They then step through child nodes with Next, mapping
 * each known name through a symbol table to a short keyword; a child either adds to the same
 * collection or creates a sub-object and hands it to its own loader. The closing tag with keyword
 * 1 ends the loop, and only then are the box objects built from the collection and assigned, each
 * only when non-null.
 */
#region Using directives

using System;
using Infragistics.Documents.Report;
using System.Xml;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.Section;
using Infragistics.Documents.Report.Table;
using Infragistics.Documents.Utils;
using Infragistics.Documents.Report.Grid;
using Infragistics.Documents.Report.Text;
using Infragistics.Documents.Report.Index;

#endregion Using directives

namespace Infragistics.Documents.Report.IO.XML
{
	using Image = Infragistics.Documents.Graphics.Image;
	/// <summary>
	/// <b>Reader</b> object for reading document data in XML format.
	/// </summary>
	internal partial class Reader
	{
        #region Load Grid

        /// <summary>
        /// Reads a grid pattern element and fills a new GridPattern from its attributes and
        /// children. It then stores the pattern in _gridPatterns, keyed by the Id attribute.
        /// </summary>
        private void LoadGridPattern()
        {
            string key = this.GetAttribute("Id", (string)null);
            GridPattern gridPattern = new GridPattern();
            PropertyCollection properties = new PropertyCollection();
            // The shorthand attribute is read first, as the list Converter.Split makes of Borders,
            // and then the dotted attributes under the Borders path. Both write into the same
            // properties collection. The same two-step read repeats for margins, paddings and
            // background.
            LoadBorders("Borders", properties, Converter.Split(GetAttribute("Borders", (string)null)));
            LoadBorders("Borders", "Borders", properties);

            LoadMargins("Margins", properties, Converter.Split(GetAttribute("Margins", (string)null)));
            this.LoadMargins("Margins", "Margins", properties);

            LoadPaddings("Paddings", properties, Converter.Split(GetAttribute("Paddings", (string)null)));
            this.LoadPaddings("Paddings", "Paddings", properties);

            LoadBackground("Background", properties, Converter.Split(GetAttribute("Background", (string)null)));
            LoadBackground("Background", "Background", properties);

            // XmlReader reports an empty element with no children and no end tag, so the loop is
            // skipped and only the attribute values are applied.
            if (!(_reader.IsEmptyElement))
            {
                bool b = true;
                while (b)
                {
                    // If the reader runs out of nodes, the method returns at once, so the
                    // collected box settings are not applied and the pattern is not added to
                    // _gridPatterns.
                    if (!Next())
                    {
                        return;
                    }

                    // Node names missing from the symbol table are passed over, so unknown
                    // elements and their end tags never stop the loop.
                    if (_gridPatternSymbols.ContainsKey(_reader.Name))
                    {
                        short keyword = _gridPatternSymbols[_reader.Name];
						switch (_reader.NodeType)
						{
						case XmlNodeType.Element:
							switch (keyword)
							{
								case 2: 
									// Header, footer, divider, column and row are passed as
									// gridPattern's own objects for their loaders to fill, rather
									// than created here.
									LoadGridHeaderPattern(gridPattern.Header);
									continue;
								case 3: 
									LoadGridFooterPattern(gridPattern.Footer);
									continue;
								case 4: 
									LoadGridDividerPattern(gridPattern.Divider);
									continue;
								case 5: 
									// A child box element is read with an empty path into the same
									// properties collection. Settings may therefore come from the
									// attribute forms above or from these children, and nothing is
									// built until the loop ends.
									LoadBorders("Borders", "", properties);
									continue;
								case 6: 
									this.LoadMargins("Margins", "", properties);
									continue;
								case 7: 
									this.LoadPaddings("Paddings", "", properties);
									continue;
								case 8: 
									LoadBackground("Background", "", properties);
									continue;
								case 9: 
									LoadGridColumnPattern(gridPattern.Column);
									continue;
								case 10: 
									LoadGridRowPattern(gridPattern.Row);
									continue;
								default: 
									continue;
							}
						case XmlNodeType.EndElement:
							// Only the closing tag with keyword 1 ends the loop; end tags of other
							// known children are ignored.
							if (keyword == 1)
							{
								// end of tag <Grid.Pattern> 
								b = false;  
							}
							continue;
						default: 
							continue;
						}
                    }
                }
            }
            // Each Get call builds its object from whatever the collection gathered. A null result
            // leaves the pattern's current value untouched.
            Borders borders = GetBorders("Borders", properties);
            Margins margins = GetMargins("Margins", properties);
            Paddings paddings = GetPaddings("Paddings", properties);
            Background background = GetBackground("Background", properties);
            
            if (borders != null)
            {
                gridPattern.Borders = borders;
            }
            if (margins != null)
            {
                gridPattern.Margins = margins;
            }
            if (paddings != null)
            {
                gridPattern.Paddings = paddings;
            }
            if (background != null)
            {
                gridPattern.Background = background;
            }

            _gridPatterns.Add(key, gridPattern);
        }

		/// <summary>
		/// Fills a grid row pattern's vertical margins and its cell pattern, using the same
		/// collect-then-apply shape as LoadGridPattern but only for margins.
		/// </summary>
		private void LoadGridRowPattern(GridRowPattern row)
		{
			PropertyCollection properties = new PropertyCollection();
            // Margins go through LoadVerticalMargins, so only vertical margin settings are
            // gathered here.
            LoadVerticalMargins("Margins", properties, Converter.Split(GetAttribute("Margins", (string)null)));
            this.LoadVerticalMargins("Margins", "Margins", properties);

            if (!(_reader.IsEmptyElement))
			{
				bool b = true;
				while(b)
				{
					if (!Next())
					{
						return;
					}

                    if (_gridRowPatternSymbols.ContainsKey(_reader.Name))
                    {
                        short keyword = _gridRowPatternSymbols[_reader.Name];
						switch (_reader.NodeType)
						{
						case XmlNodeType.Element:
							switch (keyword)
							{
								case 2: 
									this.LoadVerticalMargins("Margins", "", properties);
									continue;
								case 3: 
									// The row pattern's own Cell object is filled in place; no new
									// cell is added.
									LoadGridCellPattern(row.Cell);
									continue;
								default: 
									continue;
							}
						case XmlNodeType.EndElement:
							if (keyword == 1)
							{
								// end of tag <Grid.Row.Pattern>  
								b = false;  
							}
							continue;
						default: 
							continue;
						}
                    }
				}
			}
			// Margins are assigned only when GetVerticalMargins produced an object from the
			// gathered settings.
			VerticalMargins margins = GetVerticalMargins("Margins", properties);
			if (margins != null)
			{
				row.Margins = margins;
			}
		}

		/// <summary>
		/// Loads a concrete grid row: its height, keep flags, vertical margins and cells. Each cell
		/// child adds a new cell to the row in document order.
		/// </summary>
		private void LoadGridRow(IGridRow row)
		{
			// Each attribute falls back to the row's current value, so an absent attribute leaves
			// the row unchanged.
			row.Height = LoadHeight(row.Height);
			row.KeepSolid = GetAttribute("KeepSolid", row.KeepSolid);
			row.KeepWithNext = GetAttribute("KeepWithNext", row.KeepWithNext);
			PropertyCollection properties = new PropertyCollection();
			// Margins="Default" resets the row to a fresh VerticalMargins, and the word is not
			// passed to the shorthand parser. Dotted and child margin settings are still gathered
			// afterwards and applied at the end if they produce a result.
			if (ContainsAttribute("Margins", "Default"))
			{
				row.Margins = new VerticalMargins();
			}
			else
			{
                LoadVerticalMargins("Margins", properties, Converter.Split(GetAttribute("Margins", (string)null)));
			}
            this.LoadVerticalMargins("Margins", "Margins", properties);

			if (!(_reader.IsEmptyElement))
			{
				bool b = true;
				while(b)
				{
					if (!Next())
					{
						return;
					}

                    if (_gridRowSymbols.ContainsKey(_reader.Name))
                    {
                        short keyword = _gridRowSymbols[_reader.Name];
						switch (_reader.NodeType)
						{
						case XmlNodeType.Element:
							switch (keyword)
							{
								case 2: 
								    this.LoadVerticalMargins("Margins", "", properties);
								    continue;
								case 3: 
									// AddCell creates the cell before LoadGridCell fills it, so
									// cells keep the order of their elements.
									LoadGridCell(row.AddCell());
									continue;
								default: 
									continue;
							}
						case XmlNodeType.EndElement:
							if (keyword == 1)
							{
								// end of tag <Grid.Row> 
								b = false;  
							}
							continue;
						default: 
							continue;
						}
                    }
				}
			}
			// Any gathered margins replace the margins set above, including the fresh ones from
			// Default.
			VerticalMargins margins = GetVerticalMargins("Margins", properties);
			if (margins != null)
			{
				row.Margins = margins;
			}
		}

		#endregion Load Grid

		#region Load Group

        /// <summary>
        /// Loads a group container: layout, size and keep flag, box settings, then any mix of
        /// nested content. Each child element creates a matching item on the group and hands it to
        /// that item's loader.
        /// </summary>
        private void LoadGroup(IGroup group)
        {
			// Layout defaults to Vertical when the attribute is missing. Enum.Parse is
			// case-sensitive here and throws on a name that is not a Layout member.
			group.Layout = (Layout)Enum.Parse(typeof(Layout), GetAttribute("Layout", "Vertical")); 
			group.Width = LoadWidth(group.Width);
			group.Height = LoadHeight(group.Height);
            group.KeepSolid = GetAttribute("KeepSolid", group.KeepSolid);

            PropertyCollection properties = new PropertyCollection();
            // Alignment joins the box settings in the shared collection and is built by
            // GetContentAlignment after the loop.
            LoadAlignment("Alignment", properties, Converter.Split(GetAttribute("Alignment", (string)null)));
            this.LoadAlignment("Alignment", "Alignment", properties);

            LoadBorders("Borders", properties, Converter.Split(GetAttribute("Borders", (string)null)));
            LoadBorders("Borders", "Borders", properties);

            LoadMargins("Margins", properties, Converter.Split(GetAttribute("Margins", (string)null)));
            this.LoadMargins("Margins", "Margins", properties);

            LoadPaddings("Paddings", properties, Converter.Split(GetAttribute("Paddings", (string)null)));
            this.LoadPaddings("Paddings", "Paddings", properties);

            LoadBackground("Background", properties, Converter.Split(GetAttribute("Background", (string)null)));
            LoadBackground("Background", "Background", properties);

            if (!(_reader.IsEmptyElement))
            {
                bool b = true;
                while (b)
                {
                    if (!Next())
                    {
                        return;
                    }

                    if (_groupSymbols.ContainsKey(_reader.Name))
                    {
                        short keyword = _groupSymbols[_reader.Name];
						switch (_reader.NodeType)
						{
						case XmlNodeType.Element:
							switch (keyword)
							{
								case 1: 
									// Keyword 1 as a start tag is a nested group and recurses; as
									// an end tag below, it closes this group. An empty nested
									// Group produces no end tag. A non-empty one is read by the
									// recursive call, which stops at the first Group end tag it
									// meets.
									LoadGroup(group.AddGroup());
									continue;
								case 2: 
									this.LoadAlignment("Alignment", "", properties);
									continue;
								case 3: 
									LoadBorders("Borders", "", properties);
									continue;
								case 4: 
									this.LoadMargins("Margins", "", properties);
									continue;
								case 5: 
									this.LoadPaddings("Paddings", "", properties);
									continue;
								case 6: 
									LoadBackground("Background", "", properties);
									continue;
								case 7: 
									// Quick text takes its content from the Content attribute at
									// the moment it is created.
									LoadQuickText(group.AddQuickText(GetAttribute("Content", (string)null)));
									continue;
								case 8: 
									// The image is built from Source plus the optional Converter
									// and Compressor attributes before it is added. When those
									// attributes are absent, their loaders fall back to RGB and
									// JPEG.
									string imageSource = GetAttribute("Source", (string)null);
									ImageConverter imageConverter = LoadImageConverter(Converter.Split(GetAttribute("Converter", (string)null)));
		                            ImageCompressor imageCompressor = LoadImageCompressor(Converter.Split(GetAttribute("Compressor", (string)null)));
		                            Image quickImage = GetImage(imageSource, imageConverter, imageCompressor);
									LoadQuickImage(group.AddQuickImage(quickImage));
									continue;
								case 9: 
									LoadQuickList(group.AddQuickList());
									continue;
								case 10: 
									LoadQuickTable(group.AddQuickTable());
									continue;
								case 11: 
									LoadText(group.AddText());
									continue;
								case 12: 
									// Same image construction as the quick image case, but the
									// result is added as a full image and filled by LoadImage.
									string imageSource2 = GetAttribute("Source", (string)null);
									ImageConverter imageConverter2 = LoadImageConverter(Converter.Split(GetAttribute("Converter", (string)null)));
		                            ImageCompressor imageCompressor2 = LoadImageCompressor(Converter.Split(GetAttribute("Compressor", (string)null)));
		                            Image image = GetImage(imageSource2, imageConverter2, imageCompressor2);
									LoadImage(group.AddImage(image));
									continue;
								case 13: 
									LoadMetafile(group.AddMetafile(GetMetafile(GetAttribute("Source", (string)null))));
									continue;
								case 14: 
									LoadRule(group.AddRule());
									continue;
								case 15: 
									LoadGap(group.AddGap());
									continue;
								case 16: 
									LoadChain(group.AddChain());
									continue;
								case 17: 
									LoadBand(group.AddBand());
									continue;
								case 18: 
									LoadTable(group.AddTable());
									continue;
								case 19: 
									LoadGrid(group.AddGrid());
									continue;
								case 20: 
									LoadFlow(group.AddFlow());
									continue;
								case 21: 
									LoadList(group.AddList());
									continue;
								case 22: 
									LoadTree(group.AddTree());
									continue;
								case 23: 
									LoadSite(group.AddSite());
									continue;
								case 24: 
									LoadCanvas(group.AddCanvas());
									continue;
								case 25: 
									LoadRotator(group.AddRotator());
									continue;
								case 26: 
									LoadContainer(group.AddContainer(GetAttribute("Name", (string)null)));
									continue;
								case 27: 
									// The condition looks up a container in _containers by the
									// Container attribute, so it relies on that name being present
									// there already. Fit defaults to false.
									LoadCondition(group.AddCondition(_containers[GetAttribute("Container", (string)null)], GetAttribute("Fit", false))); 
									continue;
								case 28: 
									LoadStretcher(group.AddStretcher());
									continue;
								case 29: 
									// Dummy and page break elements carry nothing to load, so they
									// are only added.
									group.AddDummy();
									continue;
								case 30: 
									group.AddPageBreak();
									continue;
								case 31: 
									LoadTOC(group.AddTOC());
									continue;
								case 32: 
									LoadIndex(group.AddIndex());
									continue;
								default: 
									continue;
							}
						case XmlNodeType.EndElement:
							if (keyword == 1)
							{
								// end of tag <Group> 
								b = false;  
							}
							continue;
						default: 
							continue;
						}
                    }
                }
            }
            // Alignment and box settings are applied only after all children are read, and only
            // where a Get call returns an object.
            ContentAlignment alignment = GetContentAlignment("Alignment", properties);
            Borders borders = GetBorders("Borders", properties);
            Margins margins = GetMargins("Margins", properties);
            Paddings paddings = GetPaddings("Paddings", properties);
            Background background = GetBackground("Background", properties);

            if (alignment != null)
            {
                group.Alignment = alignment;
            }
            if (borders != null)
            {
                group.Borders = borders;
            }
            if (margins != null)
            {
                group.Margins = margins;
            }
            if (paddings != null)
            {
                group.Paddings = paddings;
            }
            if (background != null)
            {
                group.Background = background;
            }
        }

		#endregion Load Group

		#region Load Header

		/// <summary>
		/// Loads a section header: its height and repeat flag, then positioned content and shapes
		/// until the Header end tag.
		/// </summary>
		private void LoadHeader(ISectionHeader header)
		{
			// Height falls back to 0 rather than the header's current value, so a Header without a
			// Height attribute gets 0.
			header.Height = GetAttribute("Height", 0f);
			header.Repeat = GetAttribute("Repeat", header.Repeat);
			// An empty Header has no children and no end tag, so the method stops here.
			if (_reader.IsEmptyElement)
			{
				return;
			}
			while (true)
			{
				if (!Next())
				{
					return;
				}

				if (_headerSymbols.ContainsKey(_reader.Name))
				{
					short keyword = _headerSymbols[_reader.Name];
					switch (_reader.NodeType)
					{
						case XmlNodeType.Element:
							switch (keyword)
							{
								case 2: 
									// Header content is placed absolutely: Left, Top and Angle are
									// read from the child element, and each defaults to 0 when
									// absent.
									LoadText(header.AddText(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
									continue;
								case 3: 
									string imageSource = GetAttribute("Source", (string)null);
									ImageConverter imageConverter = LoadImageConverter(Converter.Split(GetAttribute("Converter", (string)null)));
									ImageCompressor imageCompressor = LoadImageCompressor(Converter.Split(GetAttribute("Compressor", (string)null)));
									Image image = GetImage(imageSource, imageConverter, imageCompressor);
									LoadImage(header.AddImage(image, GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
									continue;
								case 4: 
									LoadMetafile(header.AddMetafile(GetMetafile(GetAttribute("Source", (string)null)), GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
									continue;
								case 5: 
									LoadRule(header.AddRule(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
									continue;
								case 6: 
									LoadGroup(header.AddGroup(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
									continue;
								case 7: 
									LoadBand(header.AddBand(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
									continue;
								case 8: 
									LoadTable(header.AddTable(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
									continue;
								case 9: 
									LoadGrid(header.AddGrid(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
									continue;
								case 10: 
									LoadFlow(header.AddFlow(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
									continue;
								case 11: 
									LoadList(header.AddList(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
									continue;
								case 12: 
									LoadTree(header.AddTree(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
									continue;
								case 13: 
									LoadSite(header.AddSite(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
									continue;
								case 14: 
									// Shapes are added through header.Shapes with no Left, Top or
									// Angle arguments, unlike the content cases above.
									LoadLabel(header.Shapes.AddLabel());
									continue;
								case 15: 
									LoadLine(header.Shapes.AddLine());
									continue;
								case 16: 
									LoadPolyline(header.Shapes.AddPolyline());
									continue;
								case 17: 
									LoadPolygon(header.Shapes.AddPolygon());
									continue;
								case 18: 
									LoadRectangle(header.Shapes.AddRectangle());
									continue;
								case 19: 
									LoadEllipse(header.Shapes.AddEllipse());
									continue;
								case 20: 
									LoadArc(header.Shapes.AddArc());
									continue;
								case 21: 
									LoadPie(header.Shapes.AddPie());
									continue;
								case 22: 
									LoadPath(header.Shapes.AddPath());
									continue;
								case 23: 
									LoadCanvas(header.AddCanvas(GetAttribute("Left", 0f), GetAttribute("Top", 0f), GetAttribute("Angle", 0f)));
									continue;
								default: 
									continue;
							}
						case XmlNodeType.EndElement:
							if (keyword == 1)
							{
								// end of tag <Header> 
								return;  
							}
							continue;
						default: 
							continue;
					}
				}
			}
		}

		#endregion Load Header

        #region Load Height

        /// <summary>
        /// Parses the Height attribute into a height object, returning defaultValue when the
        /// attribute is absent. The forms are checked in this order and matched case-sensitively:
        /// Max, Auto, a percentage followed by a bracketed pair, a bare percentage, and anything
        /// else as a fixed size converted by Converter.ToPoints.
        /// </summary>
        private Height LoadHeight(Height defaultValue)
        {
            string val = _reader.GetAttribute("Height");
            if (val != null)
            {
                if (val.Equals("Max"))
                {
                    return MaxHeight.Instance;
                }
                if (val.Equals("Auto"))
                {
                    return AutoHeight.Instance;
                }
                // For "50%[10,20]", endPercent is 2 and startExtension is 3, so percent is "50"
                // and the extension is the text between the brackets, "10,20". That text is split
                // into two values, which become the second and third RelativeHeight arguments.
                // This check runs before the % check because such a value ends with ] rather than
                // %, and fewer than two bracketed values make vals[1] throw.
                if (val.EndsWith("]"))
                {
                    // the relative height has extension
                    int endPercent = val.IndexOf('%');
                    int startExtension = val.IndexOf('[');
                    string percent = val.Substring(0, endPercent).Trim();
                    string extension = val.Substring(startExtension + 1, val.Length - startExtension - 2).Trim();
                    string[] vals = Converter.Split(extension);
                    return new RelativeHeight(Convert.ToSingle(percent, Converter.NumberFormatInfo), Converter.ToPoints(vals[0]), Converter.ToPoints(vals[1]));
                }
                // For "75 %", the trailing % and the spaces are removed, giving
                // RelativeHeight(75).
                if (val.EndsWith("%"))
                {
                    // the relative height has no extension
                    val = val.Substring(0, val.Length - 1);
                    val = val.Trim();
                    // Parsing uses Converter.NumberFormatInfo as the format provider instead of
                    // the current culture.
                    return new RelativeHeight(Convert.ToSingle(val, Converter.NumberFormatInfo));
                }
                return new FixedHeight(Converter.ToPoints(val));
            }
            // no Height attribute defined

            return defaultValue;
        }

        #endregion Load Height

        #region Load Image

		/// <summary>
		/// Fills an already created image with transparency, alpha, keep-ratio, size and box
		/// settings. Child elements can only add box settings.
		/// </summary>
		private void LoadImage(IImage image)
        {
            // SetTransparentColor is called only when the attribute is present; otherwise the
            // image's transparent color is not touched.
            string transparentColor = GetAttribute("TransparentColor", (string)null);
            if (transparentColor != null)
            {
                image.SetTransparentColor(transparentColor);
            }
            image.Alpha = GetAttribute("Alpha", image.Alpha);
            image.KeepRatio = GetAttribute("KeepRatio", image.KeepRatio);
	        image.Width = LoadWidth(image.Width);
	        image.Height = LoadHeight(image.Height);	
	        PropertyCollection properties = new PropertyCollection();
	        LoadBorders("Borders", properties, Converter.Split(GetAttribute("Borders", (string)null)));
	        LoadBorders("Borders", "Borders", properties);

	        LoadMargins("Margins", properties, Converter.Split(GetAttribute("Margins", (string)null)));
	        this.LoadMargins("Margins", "Margins", properties);	            

	        LoadPaddings("Paddings", properties, Converter.Split(GetAttribute("Paddings", (string)null)));
	        this.LoadPaddings("Paddings", "Paddings", properties);	            

	        LoadBackground("Background", properties, Converter.Split(GetAttribute("Background", (string)null)));
	        LoadBackground("Background", "Background", properties);	            
            if (!(_reader.IsEmptyElement))
            {
                bool b = true;
                while (b)
                {
                    if (!Next())
                    {
                        return;
                    }

                    if (_imageSymbols.ContainsKey(_reader.Name))
                    {
                        short keyword = _imageSymbols[_reader.Name];
						switch (_reader.NodeType)
						{
						case XmlNodeType.Element:
							switch (keyword)
							{
								case 2: 
	                                LoadBorders("Borders", "", properties);
									continue;
								case 3: 
	                                this.LoadMargins("Margins", "", properties);
									continue;
								case 4: 
	                                this.LoadPaddings("Paddings", "", properties);
									continue;
								case 5: 
	                                LoadBackground("Background", "", properties);
									continue;
								default: 
									continue;
							}
						case XmlNodeType.EndElement:
							if (keyword == 1)
							{
								// end of tag <Image> 
								b = false;  
							}
							continue;
						default: 
							continue;
						}
                    }
                }
            }
            Borders borders = GetBorders("Borders", properties);
            Margins margins = GetMargins("Margins", properties);
            Paddings paddings = GetPaddings("Paddings", properties);
            Background background = GetBackground("Background", properties);

            if (borders != null)
            {
                image.Borders = borders;
            }
            if (margins != null)
            {
                image.Margins = margins;
            }
            if (paddings != null)
            {
                image.Paddings = paddings;
            }
            if (background != null)
            {
                image.Background = background;
            }
        }

        #endregion Load Image

        #region Load Horizontal Borders

        /// <summary>
        /// Applies one shorthand border value list to both the Left and Right borders, forming keys
        /// by appending Left or Right directly to category. A null or empty list sets nothing.
        /// </summary>
        private void LoadHorizontalBorders(string category, PropertyCollection properties, string[] values)
        {
            if (values == null || values.Length == 0)
            {
                return;
            }
            LoadBorder(category + "Left", properties, values);
            LoadBorder(category + "Right", properties, values);
        }

        /// <summary>
        /// Path form: reads the border attributes for the left and right sides under path.
        /// </summary>
        private void LoadHorizontalBorders(string category, string path, PropertyCollection properties)
        {
            LoadBorder(category + "Left", path, properties);
            LoadBorder(category + "Right", path, properties);
        }

        #endregion Load Horizontal Borders

        #region Load Horizontal Margins

        /// <summary>
        /// Shorthand left and right margins: one value sets both, two values set Left then Right,
        /// and any other count sets nothing. For "4,8", Margins.Left gets the points for 4 and
        /// Margins.Right the points for 8.
        /// </summary>
        private void LoadHorizontalMargins(string category, PropertyCollection properties, string[] values)
        {
            if (values == null || values.Length == 0)
            {
                return;
            }

            category = category + ".";

            int length = values.Length;
            if (length == 1)
            {
                properties.SetValue(category + "Left", Converter.ToPoints(values[0]));
                properties.SetValue(category + "Right", Converter.ToPoints(values[0]));

            }
            else if (length == 2)
            {
                properties.SetValue(category + "Left", Converter.ToPoints(values[0]));
                properties.SetValue(category + "Right", Converter.ToPoints(values[1]));
            }
        }

        /// <summary>
        /// Path form: with path "Margins" it reads Margins.Left and Margins.Right, and with an
        /// empty path, as used for a child element, plain Left and Right. Each key is set only when
        /// its attribute exists, so earlier shorthand values stay otherwise. Values are read as
        /// floats without ToPoints.
        /// </summary>
        private void LoadHorizontalMargins(string category, string path, PropertyCollection properties)
        {
            category = category + ".";
            if (path.Length > 0)
            {
                path = path + ".";
            }

            if (ContainsAttribute(path + "Left"))
            {
                properties.SetValue(category + "Left", GetAttribute(path + "Left", (float)0));
            }
            if (ContainsAttribute(path + "Right"))
            {
                properties.SetValue(category + "Right", GetAttribute(path + "Right", (float)0));
            }
        }

		#endregion Load Horizontal Margins

		#region Load Image Compressor

		/// <summary>
		/// Turns the Compressor attribute's values into a compressor. No values means JPEG; "JPEG"
		/// alone gives the shared JPEG compressor, "JPEG,80" a new JPEGCompressor(80), and Flate
		/// the shared Flate one. An unknown name makes Enum.Parse throw.
		/// </summary>
		private ImageCompressor LoadImageCompressor(string[] values)
		{
			if (values == null || values.Length == 0)
			{
				return ImageCompressors.JPEG;
			}
			CompressorType compressor = (CompressorType)Enum.Parse(typeof(CompressorType), values[0]);
			switch (compressor)
			{
			    case CompressorType.JPEG:
				    if (values.Length == 1) 
				    {
					    return ImageCompressors.JPEG;
				    }
				    return new JPEGCompressor(Convert.ToInt32(values[1]));
			    case CompressorType.Flate:
				    return ImageCompressors.Flate;
			    default: 
				    return ImageCompressors.JPEG;
			}
		}

		#endregion Load Image Compressor

		#region Load Image Converter

		/// <summary>
		/// Turns the Converter attribute's values into an image converter, defaulting to RGB when
		/// there are no values. BW accepts one, two or three values: the second is parsed as an
		/// integer and the third as a boolean. A BW list of any other length falls through to RGB.
		/// </summary>
		private ImageConverter LoadImageConverter(string[] values)
		{
			if (values == null || values.Length == 0)
			{
				return ImageConverters.RGB;
			}

			ConverterType converter = (ConverterType)Enum.Parse(typeof(ConverterType), values[0]);
			switch (converter)
			{
				case ConverterType.RGB: 
					return ImageConverters.RGB;
				case ConverterType.Grey: 
					return ImageConverters.Grey;
				case ConverterType.BW: 
					switch (values.Length)
					{ 
						case 1: 
							return ImageConverters.BW;
						case 2: 
							return new BWImageConverter(Convert.ToInt32(values[1]));
						case 3: 
							return new BWImageConverter(Convert.ToInt32(values[1]), Convert.ToBoolean(values[2]));
					}
					break;

			}		
			return ImageConverters.RGB;
		}

		#endregion Load Image Converter

		#region Load Indents

		/// <summary>
		/// Shorthand indents: one value sets all four sides. Two values set Left and Right from the
		/// first and Top and Bottom from the second. Four values are read in the order Left, Right,
		/// Top, Bottom; three or more than four set nothing.
		/// </summary>
		private static void LoadIndents(string category, PropertyCollection properties, string [] values)
	    {
		    if (values == null || values.Length == 0)
		    {
			    return;
		    }

            category = category + ".";
		    int length = values.Length;
		    if (length == 1)
		    {
                properties.SetValue(category + "Left", Converter.ToPoints(values[0]));
                properties.SetValue(category + "Right", Converter.ToPoints(values[0]));
                properties.SetValue(category + "Top", Converter.ToPoints(values[0]));
                properties.SetValue(category + "Bottom", Converter.ToPoints(values[0]));
		    }
		    else if (length == 2)
		    {
                properties.SetValue(category + "Left", Converter.ToPoints(values[0]));
                properties.SetValue(category + "Right", Converter.ToPoints(values[0]));
                properties.SetValue(category + "Top", Converter.ToPoints(values[1]));
                properties.SetValue(category + "Bottom", Converter.ToPoints(values[1]));
		    }
		    else if (length == 4)
		    {
                properties.SetValue(category + "Left", Converter.ToPoints(values[0]));
                properties.SetValue(category + "Right", Converter.ToPoints(values[1]));
                properties.SetValue(category + "Top", Converter.ToPoints(values[2]));
                properties.SetValue(category + "Bottom", Converter.ToPoints(values[3]));
		    }
	    }

        /// <summary>
        /// Path form: Horizontal and Vertical set side pairs first, and Left, Right, Top and Bottom
        /// are written after them. Horizontal="5" with Left="2" writes Left 5, then Left 2, and
        /// Right 5.
        /// </summary>
        private void LoadIndents(string category, string path, PropertyCollection properties)
        {
            category = category + ".";
            if (path.Length > 0)
            {
                path = path + ".";
            }
            if (ContainsAttribute(path + "Horizontal"))
            {
                float f = GetAttribute(path + "Horizontal", 0f);
                properties.SetValue(category + "Left", f);
                properties.SetValue(category + "Right", f);
            }
            if (ContainsAttribute(path + "Vertical"))
            {
                float f = GetAttribute(path + "Vertical", 0f);
                properties.SetValue(category + "Top", f);
                properties.SetValue(category + "Bottom", f);
            }
            if (ContainsAttribute(path + "Left"))
            {
                properties.SetValue(category + "Left", GetAttribute(path + "Left", (float)0));
            }

            if (ContainsAttribute(path + "Right"))
            {
                properties.SetValue(category + "Right", GetAttribute(path + "Right", (float)0));
            }

            if (ContainsAttribute(path + "Top"))
            {
                properties.SetValue(category + "Top", GetAttribute(path + "Top", (float)0));
            }

            if (ContainsAttribute(path + "Bottom"))
            {
                properties.SetValue(category + "Bottom", GetAttribute(path + "Bottom", (float)0));
            }
        }

        #endregion Load Indents

        #region Load Index

		/// <summary>
		/// Loads an index's alphabet settings and levels; no attributes of the Index element are
		/// read here. Each level child adds a new level in document order.
		/// </summary>
		private void LoadIndex(IIndex index)
		{
			if (_reader.IsEmptyElement)
			{
				return;
			}
			while (true)
			{
				if (!Next())
				{
					return;
				}

				if (_indexSymbols.ContainsKey(_reader.Name))
				{
					short keyword = _indexSymbols[_reader.Name];
					switch (_reader.NodeType)
					{
						case XmlNodeType.Element:
							switch (keyword)
							{
								case 2: 
									// The alphabet is the index's own object and is filled in
									// place.
									LoadIndexAlphabet(index.Alphabet);
									continue;
								case 3: 
									LoadIndexLevel(index.AddLevel());
									continue;
								default: 
									continue;
							}
						case XmlNodeType.EndElement:
							if (keyword == 1)
							{
								// end of tag <Index> 
								return;  
							}
							continue;
						default: 
							continue;
					}
				}
			}
		}

		/// <summary>
		/// Fills the index alphabet's style, alignment and indents.
		/// </summary>
		private void LoadIndexAlphabet(IAlphabet alphabet)
		{
			alphabet.Style = LoadStyle(alphabet.Style);
            // The current alignment's name is the default, so a missing attribute parses back to
            // the same value. An unknown name makes Enum.Parse throw.
            alphabet.Alignment = (AlphabetAlignment)Enum.Parse(typeof(AlphabetAlignment), GetAttribute("Alignment", alphabet.Alignment.ToString()));

            PropertyCollection properties = new PropertyCollection();
            // Indents come from the shorthand attribute, the dotted Indents attributes and any
            // Indents child element, all gathered into one collection that is built after the
            // loop.
            LoadIndents("Indents", properties, Converter.Split(GetAttribute("Indents", (string)null)));
            this.LoadIndents("Indents", "Indents", properties);            
            if (!(_reader.IsEmptyElement))
			{
				bool b = true;
				while (b)
				{
					if (!Next())
					{
						return;
					}

					if (_indexAlphabetSymbols.ContainsKey(_reader.Name))
					{
						short keyword = _indexAlphabetSymbols[_reader.Name];
						switch (_reader.NodeType)
						{
							case XmlNodeType.Element:
								// The alphabet has one child kind that adds settings; other known
								// start tags are skipped.
								if (keyword == 2)
								{
                                    this.LoadIndents("Indents", "", properties);
								}
								continue;
							case XmlNodeType.EndElement:
								if (keyword == 1)
								{
									// end of tag <Index.Alphabet> 
									b = false;  
								}
								continue;
							default: 
								continue;
						}
					}
				}
			}
            Indents indents = GetIndents("Indents", properties);
			if (indents != null)
			{
				alphabet.Indents = indents;
			}
		}

		/// <summary>
		/// Same flow as LoadIndexAlphabet for a single level, without alignment: style first, then
		/// indents gathered from all three sources.
		/// </summary>
		private void LoadIndexLevel(IIndexLevel level)
		{
			level.Style = LoadStyle(level.Style);

            PropertyCollection properties = new PropertyCollection();
            LoadIndents("Indents", properties, Converter.Split(GetAttribute("Indents", (string)null)));
            this.LoadIndents("Indents", "Indents", properties);

            if (!(_reader.IsEmptyElement))
			{
				bool b = true;
				while (b)
				{
					// Running out of nodes returns without applying the gathered indents.
					if (!Next())
					{
						return;
					}

                    if (_indexLevelSymbols.ContainsKey(_reader.Name))
                    {
                        short keyword = _indexLevelSymbols[_reader.Name];
						switch (_reader.NodeType)
						{
							case XmlNodeType.Element:
								if (keyword == 2)
								{
                                    this.LoadIndents("Indents", "", properties);
								}
								continue;
							case XmlNodeType.EndElement:
								if (keyword == 1)
								{
									// end of tag <Index.Level> 
									b = false;  
								}
								continue;
							default: 
								continue;
						}
                    }
                }
            }
            // Indents are assigned only when GetIndents builds an object from the gathered
            // settings.
            Indents indents = GetIndents("Indents", properties);
            if (indents != null)
            {
                level.Indents = indents;
            }
        }

        #endregion Load Index
    }
}
