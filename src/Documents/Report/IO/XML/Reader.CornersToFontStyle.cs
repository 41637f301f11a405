/*
 * Reads parts of an XML report description into report objects: corner settings, decorations,
 * ellipses, an encryptor, flows with their columns and patterns, and fonts. Each Load method first
 * reads the attributes of the element `_reader` is on. If the element is not empty, it then walks
 * the children with Next(), mapping each name to a short code through a per-element symbol
 * dictionary. In every dictionary, code 1 on an EndElement is the element's own closing tag. Style
 * values are gathered in a PropertyCollection under "Category.Key" names and turned into objects
 * by the Get* methods at the end. `_flowPatterns` and `_linkedFonts` are filled by LoadFlowPattern
 * and LoadFont and looked up later, so definitions must be read before the elements that use them.
 */
#region Using directives
using System;
using System.Collections.Generic;

using Infragistics.Shared;
using Infragistics.Documents.Utils;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.PDF;
using Infragistics.Documents.Report;
using Infragistics.Documents.Report.IO.XML;

using System.Xml;
using Infragistics.Documents.Report.Section;
using Infragistics.Documents.Report.Text;
using Infragistics.Documents.Report.Table;
using Infragistics.Documents.Report.List;
using Infragistics.Documents.Report.Tree;
using Infragistics.Documents.Report.Shapes;
using Infragistics.Documents.Report.Flow;
using Infragistics.Documents.Report.Index;
using Infragistics.Documents.Report.TOC;

using Infragistics.Documents.Report.Preferences.PDF;
#endregion // Using directives

namespace Infragistics.Documents.Report.IO.XML
{
	using Font = Infragistics.Documents.Graphics.Font;
	using Image = Infragistics.Documents.Graphics.Image;
	internal partial class Reader
	{
		/// <summary>
		/// Applies one compact value list to all four corners: each LoadCorner call gets the same
		/// values under its own key prefix, e.g. "Border.TopLeft" through "Border.BottomRight" for
		/// category "Border". A null or empty list adds nothing.
		/// </summary>
		private void LoadCorners(string category, PropertyCollection properties, string[] values)
		{
			if (values == null || values.Length == 0)
				return;

			// The dot is added once here, so the corner names below become keys such as
			// "Border.TopLeft".
			category += ".";

			this.LoadCorner(category + "TopLeft", properties, values);
			this.LoadCorner(category + "TopRight", properties, values);
			this.LoadCorner(category + "BottomLeft", properties, values);
			this.LoadCorner(category + "BottomRight", properties, values);
		}

		/// <summary>
		/// Fills corner settings from four sources in this order: the shared attributes at `path`,
		/// a compact list per corner, dotted attributes per corner, and child corner elements. Each
		/// more specific source is applied after the broader ones.
		/// </summary>
		private void LoadCorners(string category, string path, PropertyCollection properties)
		{
			category += ".";

			// Each corner first reads the same un-suffixed `path`, so attributes shared by all
			// corners are seen by every one of them.
			this.LoadCorner(category + "TopLeft", path, properties);
			this.LoadCorner(category + "TopRight", path, properties);
			this.LoadCorner(category + "BottomLeft", path, properties);
			this.LoadCorner(category + "BottomRight", path, properties);

			// The dot is appended only for a non-empty path, so an empty path reads plain names
			// such as "TopLeft" rather than ".TopLeft".
			if (path.Length > 0)
				path += ".";

			// For each corner, the compact attribute (e.g. "TopLeft") is read before the dotted
			// attributes under the same prefix (e.g. "TopLeft.x"), so the dotted form is applied
			// last.
			this.LoadCorner(category + "TopLeft", properties, Converter.Split(this.GetAttribute(path + "TopLeft", (string)null)));
			this.LoadCorner(category + "TopLeft", path + "TopLeft", properties);
			this.LoadCorner(category + "TopRight", properties, Converter.Split(this.GetAttribute(path + "TopRight", (string)null)));
			this.LoadCorner(category + "TopRight", path + "TopRight", properties);
			this.LoadCorner(category + "BottomLeft", properties, Converter.Split(this.GetAttribute(path + "BottomLeft", (string)null)));
			this.LoadCorner(category + "BottomLeft", path + "BottomLeft", properties);
			this.LoadCorner(category + "BottomRight", properties, Converter.Split(this.GetAttribute(path + "BottomRight", (string)null)));
			this.LoadCorner(category + "BottomRight", path + "BottomRight", properties);

			// Child elements are only walked when this call is on the corners element itself
			// (empty path). When called for a dotted attribute prefix, the reader stays on the
			// parent element.
			if (_reader.IsEmptyElement || path.Length != 0)
				return;
			
			// Each child corner element is read with an empty path, so its own attributes are used
			// directly; the loop ends on this element's closing tag (code 1).
			while (this.Next())
				if (_cornersSymbols.ContainsKey(_reader.Name))
				{
					short symbol = _cornersSymbols[_reader.Name];
					switch (_reader.NodeType)
					{
					case XmlNodeType.Element:
						switch (symbol)
						{
						case 2:
							this.LoadCorner(category + "TopLeft", path, properties);
							break;
						case 3:
							this.LoadCorner(category + "TopRight", path, properties);
							break;
						case 4:
							this.LoadCorner(category + "BottomLeft", path, properties);
							break;
						case 5:
							this.LoadCorner(category + "BottomRight", path, properties);
							break;
						}
						break;
					case XmlNodeType.EndElement:
						if (symbol == 1)
							return;
						break;
					}
				}
		}

		/// <summary>
		/// Reads a decoration's placement flags and then adds one item per recognised child
		/// element. Most items are placed at the child's Left, Top and Angle, each defaulting to 0.
		/// </summary>
		private void LoadDecoration(IDecoration decoration)
		{
			decoration.Rear = this.GetAttribute("Rear", false);
			// Enum.Parse throws for a name that is not a MasterRange member; when the attribute is
			// absent, "All" is parsed.
			decoration.MasterRange = (MasterRange)Enum.Parse(typeof(MasterRange), this.GetAttribute("MasterRange", "All"));

			// A self-closing element has no children and no closing tag, so walking on would read
			// past it.
			if (_reader.IsEmptyElement)
				return;

			// Unknown element names are skipped. Each recognised child is loaded by its own
			// method, which consumes up to that child's closing tag, so only this element's
			// closing tag (code 1) ends the loop.
			while (this.Next())
				if (_decorationSymbols.ContainsKey(_reader.Name))
				{
					short symbol = _decorationSymbols[_reader.Name];
					switch (_reader.NodeType)
					{
					case XmlNodeType.Element:
						switch (symbol)
						{
						case 2:
							this.LoadRange(decoration.AddRange());
							break;
						case 3:
							this.LoadText(decoration.AddText(this.GetAttribute("Left", 0f),
								this.GetAttribute("Top", 0f), this.GetAttribute("Angle", 0f)));
							break;
						// The image is resolved from Source together with an optional converter
						// and compressor, each built from its compact attribute list, before being
						// added.
						case 4:
							{
							string source = this.GetAttribute("Source", (string)null);
							ImageConverter converter = this.LoadImageConverter(Converter.Split(this.GetAttribute("Converter", (string)null)));
							ImageCompressor compressor = this.LoadImageCompressor(Converter.Split(this.GetAttribute("Compressor", (string)null)));
							Image image = this.GetImage(source, converter, compressor);
							this.LoadImage(decoration.AddImage(image, this.GetAttribute("Left", 0f),
								this.GetAttribute("Top", 0f), this.GetAttribute("Angle", 0f)));
							}break;
						case 5:
							this.LoadMetafile(decoration.AddMetafile(this.GetMetafile(this.GetAttribute("Source", (string)null)),
								this.GetAttribute("Left", 0f), this.GetAttribute("Top", 0f), this.GetAttribute("Angle", 0f)));
							break;
						case 6:
							this.LoadRule(decoration.AddRule(
								this.GetAttribute("Left", 0f), this.GetAttribute("Top", 0f), this.GetAttribute("Angle", 0f)));
							break;
						case 7:
							this.LoadGroup(decoration.AddGroup(this.GetAttribute("Left", 0f),
								this.GetAttribute("Top", 0f), this.GetAttribute("Angle", 0f)));
							break;
						case 8:
							this.LoadBand(decoration.AddBand(this.GetAttribute("Left", 0f),
								this.GetAttribute("Top", 0f), this.GetAttribute("Angle", 0f)));
							break;
						case 9:
							this.LoadTable(decoration.AddTable(this.GetAttribute("Left", 0f),
								this.GetAttribute("Top", 0f), this.GetAttribute("Angle", 0f)));
							break;
						case 10:
							this.LoadGrid(decoration.AddGrid(this.GetAttribute("Left", 0f),
								this.GetAttribute("Top", 0f), this.GetAttribute("Angle", 0f)));
							break;
						case 11:
							this.LoadFlow(decoration.AddFlow(this.GetAttribute("Left", 0f),
								this.GetAttribute("Top", 0f), this.GetAttribute("Angle", 0f)));
							break;
						case 12:
							this.LoadList(decoration.AddList(this.GetAttribute("Left", 0f),
								this.GetAttribute("Top", 0f), this.GetAttribute("Angle", 0f)));
							break;
						case 13:
							this.LoadTree(decoration.AddTree(this.GetAttribute("Left", 0f),
								this.GetAttribute("Top", 0f), this.GetAttribute("Angle", 0f)));
							break;
						case 14:
							this.LoadSite(decoration.AddSite(this.GetAttribute("Left", 0f),
								this.GetAttribute("Top", 0f), this.GetAttribute("Angle", 0f)));
							break;
						case 15:
							// Shapes from code 15 to 23 go into the decoration's shape collection
							// and take no position here; their own Load method reads their
							// geometry.
							this.LoadLabel(decoration.Shapes.AddLabel());
							break;
						case 16:
							this.LoadLine(decoration.Shapes.AddLine());
							break;
						case 17:
							this.LoadPolyline(decoration.Shapes.AddPolyline());
							break;
						case 18:
							this.LoadPolygon(decoration.Shapes.AddPolygon());
							break;
						case 19:
							this.LoadRectangle(decoration.Shapes.AddRectangle());
							break;
						case 20:
							this.LoadEllipse(decoration.Shapes.AddEllipse());
							break;
						case 21:
							this.LoadArc(decoration.Shapes.AddArc());
							break;
						case 22:
							this.LoadPie(decoration.Shapes.AddPie());
							break;
						case 23:
							this.LoadPath(decoration.Shapes.AddPath());
							break;
						case 24:
							// Canvas is handled like the positioned items above, even though its
							// code comes after the shapes.
							this.LoadCanvas(decoration.AddCanvas(this.GetAttribute("Left", 0f),
								this.GetAttribute("Top", 0f), this.GetAttribute("Angle", 0f)));
							break;
						}
						break;
					case XmlNodeType.EndElement:
						if (symbol == 1)
							return;
						break;
					}
				}
		}

		/// <summary>
		/// Reads an ellipse's geometry and then its pen and brush. These are collected first in a
		/// PropertyCollection and only built once the element and its children have been read.
		/// </summary>
		private void LoadEllipse(IEllipse ellipse)
		{
			// Missing geometry attributes become 0, so an ellipse with no attributes has zero size
			// at the origin.
			ellipse.X = this.GetAttribute("X", 0f);
			ellipse.Y = this.GetAttribute("Y", 0f);
			ellipse.Width = this.GetAttribute("Width", 0f);
			ellipse.Height = this.GetAttribute("Height", 0f);
			ellipse.Angle = this.GetAttribute("Angle", 0f);

			PropertyCollection properties = new PropertyCollection();
			// Pen and brush are each gathered from the compact attribute, then from the dotted
			// "Pen."/"Brush." attributes, then from child elements. The later sources are applied
			// on top of the earlier ones.
			this.LoadPen("Pen", properties, Converter.Split(this.GetAttribute("Pen", (string)null)));
			this.LoadPen("Pen", "Pen", properties);
			this.LoadBrush("Brush", properties, Converter.Split(this.GetAttribute("Brush", (string)null)));
			this.LoadBrush("Brush", "Brush", properties);

			if (!_reader.IsEmptyElement)
			{
				bool proceedWithMainLoop = true;
				while (proceedWithMainLoop)
				{
					// If the reader runs out before this element's closing tag, the method returns
					// here and Pen and Brush are never assigned.
					if (!this.Next())
						return;
					if (_ellipseSymbols.ContainsKey(_reader.Name))
					{
						short symbol = _ellipseSymbols[_reader.Name];
						switch (_reader.NodeType)
						{
						case XmlNodeType.Element:
							switch (symbol)
							{
							// A child Pen or Brush element is read with an empty path, so its own
							// attributes carry the values.
							case 2:
								this.LoadPen("Pen", "", properties);
								break;
							case 3:
								this.LoadBrush("Brush", "", properties);
								break;
							}
							break;
						case XmlNodeType.EndElement:
							if (symbol == 1)
							{
								proceedWithMainLoop = false;
								continue;
							}
							break;
						}
					}
				}
			}

			// The collected properties are turned into objects only here, after all three sources
			// have been read.
			ellipse.Pen = this.GetPen("Pen", properties);
			ellipse.Brush = this.GetBrush("Brush", properties);

		}

		/// <summary>
		/// Reads the encryptor's cipher and its password and permissions children into the
		/// encryptor's existing objects.
		/// </summary>
		private void LoadEncryptor(IEncryptor encryptor)
		{
			// This check comes before Cipher is read, so a self-closing encryptor element leaves
			// the cipher as it was.
			if (_reader.IsEmptyElement)
				return;

			// Enum.Parse throws for an unknown cipher name; a missing attribute parses as
			// "Default".
			encryptor.Cipher = (CipherType)Enum.Parse(typeof(CipherType), this.GetAttribute("Cipher", "Default"));

			while (this.Next())
				if (_encryptorSymbols.ContainsKey(_reader.Name))
				{
					short symbol = _encryptorSymbols[_reader.Name];
					switch (_reader.NodeType)
					{
					case XmlNodeType.Element:
						switch (symbol)
						{
						case 2:
							this.LoadPassword(encryptor.Password);
							break;
						case 3:
							this.LoadPermissions(encryptor.Permissions);
							break;
						}
						break;
					case XmlNodeType.EndElement:
						if (symbol == 1)
							return;
						break;
					}
				}
		}

		/// <summary>
		/// Loads a flow container: an optional pattern first, then size and style attributes, then
		/// the child content in document order, and finally the collected style values.
		/// </summary>
		private void LoadFlow(IFlow flow)
		{
			// The pattern is applied before any explicit attribute is read, so the flow's own
			// settings read below can replace the pattern's. A Pattern id not found in
			// `_flowPatterns` is ignored.
			string id = this.GetAttribute("Pattern", (string)null);
			if (id != null && _flowPatterns.ContainsKey(id))
				flow.ApplyPattern(_flowPatterns[id]);

			// The current width and height are handed in, so they are what the flow keeps when the
			// attribute is absent.
			flow.Width = this.LoadWidth(flow.Width);
			flow.Height = this.LoadHeight(flow.Height);

			flow.KeepSolid = this.GetAttribute("KeepSolid", flow.KeepSolid);

			// Style values are collected in a PropertyCollection and assigned to the flow only
			// after the children are read.
			PropertyCollection properties = new PropertyCollection();
			this.LoadAlignment("Alignment", properties, Converter.Split(this.GetAttribute("Alignment", (string)null)));
			this.LoadAlignment("Alignment", "Alignment", properties);
			// When ContainsAttribute reports Borders with the value Default, the flow gets a fresh
			// Borders object and the compact list is not parsed. Dotted or child Borders settings
			// read below can still replace it at the end.
			if (this.ContainsAttribute("Borders", "Default")) {
				flow.Borders = new Borders();
			} else {
				this.LoadBorders("Borders", properties, Converter.Split(this.GetAttribute("Borders", (string)null)));
			}
			// For Margins, Paddings and Background, the value Default only skips parsing the
			// compact list. Nothing is reset, so the flow keeps what it had, for example from the
			// pattern.
			if (!this.ContainsAttribute("Margins", "Default")) {
				this.LoadMargins("Margins", properties, Converter.Split(this.GetAttribute("Margins", (string)null)));
			}
			if (!this.ContainsAttribute("Paddings", "Default")) {
				this.LoadPaddings("Paddings", properties, Converter.Split(this.GetAttribute("Paddings", (string)null)));
			}
			if (!this.ContainsAttribute("Background", "Default")) {
				this.LoadBackground("Background", properties, Converter.Split(this.GetAttribute("Background", (string)null)));
			}
			// The dotted attributes are read after the compact lists, so "Borders.x"-style
			// settings are applied on top of them.
			this.LoadBorders("Borders", "Borders", properties);
			this.LoadMargins("Margins", "Margins", properties);
			this.LoadPaddings("Paddings", "Paddings", properties);
			this.LoadBackground("Background", "Background", properties);

			// These locals serve only the quick-image case in the loop.
			string id2;
			ImageConverter converter;
			ImageCompressor compressor;
			Image image;
			if (!_reader.IsEmptyElement)
			{
				bool proceedWithMainLoop = true;
				while (proceedWithMainLoop)
				{
					// Reaching the end of input before this element's closing tag returns at once
					// and skips the style assignment below.
					if (!this.Next())
						return;
					if (_flowSymbols.ContainsKey(_reader.Name))
					{
						short symbol = _flowSymbols[_reader.Name];
						switch (_reader.NodeType)
						{
						case XmlNodeType.Element:
							switch (symbol)
							{
							// Code 1 as an Element is a nested flow, loaded recursively. The
							// recursive call consumes that nested flow's closing tag, so an
							// EndElement with code 1 seen here belongs to this flow.
							case 1:
								this.LoadFlow(flow.AddFlow());
								break;
							case 2:
								this.LoadAlignment("Alignment", "", properties);
								break;
							case 3:
								this.LoadBorders("Borders", "", properties);
								break;
							case 4:
								this.LoadMargins("Margins", "", properties);
								break;
							case 5:
								this.LoadPaddings("Paddings", "", properties);
								break;
							case 6:
								this.LoadBackground("Background", "", properties);
								break;
							case 7:
								this.LoadFlowColumn(flow.AddColumn());
								break;
							case 8:
								flow.AddColumnBreak();
								break;
							case 9:
								flow.AddRowBreak();
								break;
							// Child content is added in document order, so the XML order of these
							// elements is the order of the flow's content.
							case 10:
								this.LoadQuickText(flow.AddQuickText(this.GetAttribute("Content", (string)null)));
								break;
							case 11:
								id2 = this.GetAttribute("Source", (string)null);
								converter = this.LoadImageConverter(Converter.Split(this.GetAttribute("Converter", (string)null)));
								compressor = this.LoadImageCompressor(Converter.Split(this.GetAttribute("Compressor", (string)null)));
								image = this.GetImage(id2, converter, compressor);
								this.LoadQuickImage(flow.AddQuickImage(image));
								break;
							case 12:
								this.LoadQuickList(flow.AddQuickList());
								break;
							case 13:
								this.LoadQuickTable(flow.AddQuickTable());
								break;
							case 14:
								this.LoadText(flow.AddText());
								break;
							case 15:
								this.LoadImage(flow.AddImage(
									this.GetImage(this.GetAttribute("Source", (string)null),
									this.LoadImageConverter(Converter.Split(this.GetAttribute("Converter", (string)null))),
									this.LoadImageCompressor(Converter.Split(this.GetAttribute("Compressor", (string)null))))));
								break;
							case 16:
								this.LoadMetafile(flow.AddMetafile(
									this.GetMetafile(this.GetAttribute("Source", (string)null))));
								break;
							case 17:
								this.LoadRule(flow.AddRule());
								break;
							case 18:
								this.LoadGap(flow.AddGap());
								break;
							case 19:
								this.LoadGroup(flow.AddGroup());
								break;
							case 20:
								this.LoadChain(flow.AddChain());
								break;
							case 21:
								this.LoadBand(flow.AddBand());
								break;
							case 22:
								this.LoadTable(flow.AddTable());
								break;
							case 23:
								this.LoadGrid(flow.AddGrid());
								break;
							case 24:
								this.LoadList(flow.AddList());
								break;
							case 25:
								this.LoadTree(flow.AddTree());
								break;
							case 26:
								this.LoadSite(flow.AddSite());
								break;
							case 27:
								this.LoadCanvas(flow.AddCanvas());
								break;
							case 28:
								this.LoadRotator(flow.AddRotator());
								break;
							case 29:
								this.LoadContainer(flow.AddContainer(this.GetAttribute("Name", (string)null)));
								break;
							case 30:
								// The condition refers to a container by its Container attribute,
								// looked up in `_containers`, so that container must already be
								// registered there when this element is read.
								this.LoadCondition(
									flow.AddCondition(
										_containers[this.GetAttribute("Container", (string)null)],
										this.GetAttribute("Fit", false)));
								break;
							case 31:
								this.LoadStretcher(flow.AddStretcher());
								break;
							case 32:
								// Dummy, page-break, column-break and row-break elements take no
								// attributes and add their marker directly.
								flow.AddDummy();
								break;
							case 33:
								flow.AddPageBreak();
								break;
							case 34:
								this.LoadTOC(flow.AddTOC());
								break;
							case 35:
								this.LoadIndex(flow.AddIndex());
								break;
							}
							break;
						case XmlNodeType.EndElement:
							if (symbol == 1)
							{
								proceedWithMainLoop = false;
								continue;
							}
							break;
						}
					}
				}
			}

			// Each Get method builds its object from the collected keys. A null result leaves the
			// flow's current value, such as one from the pattern or the Borders reset, untouched.
			ContentAlignment alignment = this.GetContentAlignment("Alignment", properties);
			Borders borders = this.GetBorders("Borders", properties);
			Margins margins = this.GetMargins("Margins", properties);
			Paddings paddings = this.GetPaddings("Paddings", properties);
			Background background = this.GetBackground("Background", properties);
			if (alignment != null)
				flow.Alignment = alignment;
			if (borders != null)
				flow.Borders = borders;
			if (margins != null)
				flow.Margins = margins;
			if (paddings != null)
				flow.Paddings = paddings;
			if (background != null)
				flow.Background = background;
		}

		/// <summary>
		/// Loads one flow column: its width, then alignment, borders, margins, paddings and
		/// background gathered from compact attributes, dotted attributes and child elements,
		/// assigned at the end.
		/// </summary>
		private void LoadFlowColumn(IFlowColumn column)
		{
			// The column's current width is the fallback when no width attribute is present.
			column.Width = this.LoadWidth(column.Width);

			PropertyCollection properties = new PropertyCollection();
			this.LoadAlignment("Alignment", properties, Converter.Split(this.GetAttribute("Alignment", (string)null)));
			this.LoadAlignment("Alignment", "Alignment", properties);
			// Unlike LoadFlow, a Borders value of Default here only skips the compact list and
			// does not reset the column's borders.
			if (!this.ContainsAttribute("Borders", "Default")) {
				this.LoadBorders("Borders", properties, Converter.Split(this.GetAttribute("Borders", (string)null)));
			}
			if (!this.ContainsAttribute("Margins", "Default")) {
				this.LoadMargins("Margins", properties, Converter.Split(this.GetAttribute("Margins", (string)null)));
			}
			if (!this.ContainsAttribute("Paddings", "Default")) {
				this.LoadPaddings("Paddings", properties, Converter.Split(this.GetAttribute("Paddings", (string)null)));
			}
			if (!this.ContainsAttribute("Background", "Default")) {
				this.LoadBackground("Background", properties, Converter.Split(this.GetAttribute("Background", (string)null)));
			}
			// The dotted attributes are read after every compact list.
			this.LoadBorders("Borders", "Borders", properties);
			this.LoadMargins("Margins", "Margins", properties);
			this.LoadPaddings("Paddings", "Paddings", properties);
			this.LoadBackground("Background", "Background", properties);

			// Children here carry only style settings, so the loop adds no content to the column.
			if (!_reader.IsEmptyElement)
			{
				bool proceedWithMainLoop = true;
				while (proceedWithMainLoop)
				{
					if (!this.Next())
						return;
					if (_flowColumnSymbols.ContainsKey(_reader.Name))
					{
						short symbol = _flowColumnSymbols[_reader.Name];
						switch (_reader.NodeType)
						{
						case XmlNodeType.Element:
							switch (symbol)
							{
							case 2:
								this.LoadAlignment("Alignment", "", properties);
								break;
							case 3:
								this.LoadBorders("Borders", "", properties);
								break;
							case 4:
								this.LoadMargins("Margins", "", properties);
								break;
							case 5:
								this.LoadPaddings("Paddings", "", properties);
								break;
							case 6:
								this.LoadBackground("Background", "", properties);
								break;
							}
							break;
						case XmlNodeType.EndElement:
							if (symbol == 1)
							{
								proceedWithMainLoop = false;
								continue;
							}
							break;
						}
					}
				}
			}

			// Only non-null results are assigned, so an unspecified style keeps the column's
			// existing value.
			ContentAlignment alignment = this.GetContentAlignment("Alignment", properties);
			Borders borders = this.GetBorders("Borders", properties);
			Margins margins = this.GetMargins("Margins", properties);
			Paddings paddings = this.GetPaddings("Paddings", properties);
			Background background = this.GetBackground("Background", properties);
			if (alignment != null)
				column.Alignment = alignment;
			if (borders != null)
				column.Borders = borders;
			if (margins != null)
				column.Margins = margins;
			if (paddings != null)
				column.Paddings = paddings;
			if (background != null)
				column.Background = background;
		}

		/// <summary>
		/// Fills the column part of a flow pattern. Unlike LoadFlowColumn there is no width and no
		/// Default check, and each property's compact list is read just before its dotted
		/// attributes.
		/// </summary>
		private void LoadFlowColumnPattern(ColumnPattern column)
		{
			PropertyCollection properties = new PropertyCollection();
			this.LoadAlignment("Alignment", properties, Converter.Split(this.GetAttribute("Alignment", (string)null)));
			this.LoadAlignment("Alignment", "Alignment", properties);
			this.LoadBorders("Borders", properties, Converter.Split(this.GetAttribute("Borders", (string)null)));
			this.LoadBorders("Borders", "Borders", properties);
			this.LoadMargins("Margins", properties, Converter.Split(this.GetAttribute("Margins", (string)null)));
			this.LoadMargins("Margins", "Margins", properties);
			this.LoadPaddings("Paddings", properties, Converter.Split(this.GetAttribute("Paddings", (string)null)));
			this.LoadPaddings("Paddings", "Paddings", properties);
			this.LoadBackground("Background", properties, Converter.Split(this.GetAttribute("Background", (string)null)));
			this.LoadBackground("Background", "Background", properties);

			// Child style elements are read with an empty path and are applied after the attribute
			// forms.
			if (!_reader.IsEmptyElement)
			{
				bool proceedWithMainLoop = true;
				while (proceedWithMainLoop)
				{
					if (!this.Next())
						return;
					if (_flowColumnPatternSymbols.ContainsKey(_reader.Name))
					{
						short symbol = _flowColumnPatternSymbols[_reader.Name];
						switch (_reader.NodeType)
						{
						case XmlNodeType.Element:
							switch (symbol)
							{
							case 2:
								this.LoadAlignment("Alignment", "", properties);
								break;
							case 3:
								this.LoadBorders("Borders", "", properties);
								break;
							case 4:
								this.LoadMargins("Margins", "", properties);
								break;
							case 5:
								this.LoadPaddings("Paddings", "", properties);
								break;
							case 6:
								this.LoadBackground("Background", "", properties);
								break;
							}
							break;
						case XmlNodeType.EndElement:
							if (symbol == 1)
							{
								proceedWithMainLoop = false;
								continue;
							}
							break;
						}
					}
				}
			}

			ContentAlignment alignment = this.GetContentAlignment("Alignment", properties);
			Borders borders			   = this.GetBorders("Borders", properties);
			Margins margins			   = this.GetMargins("Margins", properties);
			Paddings paddings		   = this.GetPaddings("Paddings", properties);
			Background background	   = this.GetBackground("Background", properties);
			if (alignment			!= null)	column.Alignment		= alignment;
			if (borders				!= null)	column.Borders			= borders;
			if (margins				!= null)	column.Margins			= margins;
			if (paddings			!= null)	column.Paddings			= paddings;
			if (background			!= null)	column.Background		= background;
		}

		/// <summary>
		/// Defines a reusable flow pattern under its Id attribute so that later flows can name it
		/// in their Pattern attribute.
		/// </summary>
		private void LoadFlowPattern()
		{
			string id = this.GetAttribute("Id", (string)null);

			// A new pattern is built here; its style values are collected first and assigned after
			// the children are read.
			FlowPattern pattern = new FlowPattern();
			PropertyCollection properties = new PropertyCollection();
			this.LoadAlignment("Alignment", properties, Converter.Split(this.GetAttribute("Alignment", (string)null)));
			this.LoadAlignment("Alignment", "Alignment", properties);
			this.LoadBorders("Borders", properties, Converter.Split(this.GetAttribute("Borders", (string)null)));
			this.LoadBorders("Borders", "Borders", properties);
			this.LoadMargins("Margins", properties, Converter.Split(this.GetAttribute("Margins", (string)null)));
			this.LoadMargins("Margins", "Margins", properties);
			this.LoadPaddings("Paddings", properties, Converter.Split(this.GetAttribute("Paddings", (string)null)));
			this.LoadPaddings("Paddings", "Paddings", properties);
			this.LoadBackground("Background", properties, Converter.Split(this.GetAttribute("Background", (string)null)));
			this.LoadBackground("Background", "Background", properties);

			if (!_reader.IsEmptyElement)
			{
				bool proceedWithMainLoop = true;
				while (proceedWithMainLoop)
				{
					if (!this.Next())
						return;
					if (_flowPatternSymbols.ContainsKey(_reader.Name))
					{
						short symbol = _flowPatternSymbols[_reader.Name];
						switch (_reader.NodeType)
						{
						case XmlNodeType.Element:
							switch (symbol)
							{
							case 2:
								this.LoadAlignment("Alignment", "", properties);
								break;
							case 3:
								this.LoadBorders("Borders", "", properties);
								break;
							case 4:
								this.LoadMargins("Margins", "", properties);
								break;
							case 5:
								this.LoadPaddings("Paddings", "", properties);
								break;
							case 6:
								this.LoadBackground("Background", "", properties);
								break;
							case 7:
								// The column settings of the pattern are loaded straight into its
								// Column object.
								this.LoadFlowColumnPattern(pattern.Column);
								break;
							}
							break;
						case XmlNodeType.EndElement:
							if (symbol == 1)
							{
								proceedWithMainLoop = false;
								continue;
							}
							break;
						}
					}
				}
			}

			ContentAlignment alignment = this.GetContentAlignment("Alignment", properties);
			Borders borders			   = this.GetBorders("Borders", properties);
			Margins margins			   = this.GetMargins("Margins", properties);
			Paddings paddings		   = this.GetPaddings("Paddings", properties);
			Background background	   = this.GetBackground("Background", properties);
			if (alignment			!= null)	pattern.Alignment		= alignment;
			if (borders				!= null)	pattern.Borders			= borders;
			if (margins				!= null)	pattern.Margins			= margins;
			if (paddings			!= null)	pattern.Paddings		= paddings;
			if (background			!= null)	pattern.Background		= background;
			// The pattern is registered only after all of its children are read. An early return
			// on end of input leaves it unregistered.
			_flowPatterns.Add(id, pattern);
		}

		/// <summary>
		/// Defines a linked font from the current element. The font is registered in `_linkedFonts`
		/// under its Id so that a "#Id" value or Reference attribute can point to it.
		/// </summary>
		private void LoadFont()
		{
			string id = this.GetAttribute("Id", (string)null);
			// An empty or repeated Id throws ArgumentException, so each linked font name can be
			// defined only once.
			if (String.IsNullOrEmpty(id) || _linkedFonts.ContainsKey(id))
				throw new System.ArgumentException("Id");

			PropertyCollection properties = new PropertyCollection();
			// The empty path makes the element's own attributes (Name, Size, Bold, …) the font
			// settings.
			this.LoadFont("Font", "", properties);

			Font font = this.GetFont("Font", properties);
			// The id is registered only when GetFont returns a font.
			if (font != null)
				_linkedFonts.Add(id, font);
		}

		/// <summary>
		/// Parses a compact font list: a name or "#id", then a size, then flag names. For example
		/// {"Arial", "10", "Bold", "Italic"} with category "Font" sets Font.Name to "Arial",
		/// Font.Size to ToPoints("10"), and Font.Bold and Font.Italic to true.
		/// </summary>
		private void LoadFont(string category, PropertyCollection properties, string[] values)
		{
			if (values == null)
				return;

			int count = values.Length;
			if (count == 0)
				return;

			category += ".";

			// The first item is either a font name or a "#" reference to a linked font.
			string name = values[0];
			string id;
			// For a known linked id, only Font.Id is stored and the rest of the list is ignored.
			// An unknown "#id" falls through and is stored as a name, with the "#" kept.
			if (name[0] == '#')
			{
				id = name.Substring(1);
				if (_linkedFonts.ContainsKey(id))
				{
					properties.SetValue(category + "Id", id);
					return;
				}
			}

			properties.SetValue(category + "Name", name);
			// A single item sets only the name; size and flags stay unset.
			if (count == 1)
				return;

			properties.SetValue(category + "Size", Converter.ToPoints(values[1]));
			// Items after the size are stored as true under their own names, e.g. "Underline"
			// becomes Font.Underline.
			for (int i = 2; i < count; i++)
				properties.SetValue(category + values[i], true);
		}

		/// <summary>
		/// Reads a font from attributes under `path`. When a linked Id is already present, nothing
		/// else is read, so a resolved reference wins over every other setting.
		/// </summary>
		private void LoadFont(string category, string path, PropertyCollection properties)
		{
			category += ".";

			if (!properties.ContainsKey(category + "Id"))
			{
				if (path.Length > 0)
					path += ".";
				// A Reference attribute ends the reading whether or not it resolves. Substring(1)
				// drops the first character, so "#Title" looks up "Title".
				string refer = this.GetAttribute(path + "Reference", (string)null);
				if (refer != null)
				{
					string id = refer.Substring(1);
					if (_linkedFonts.ContainsKey(id))
						properties.SetValue(category + "Id", id);
					return;
				}

				// Style flags are set before the single attributes. Each attribute below falls
				// back to the current value, so an explicit Bold="false" can still clear a Bold
				// set by Style or the compact list.
				LoadFontStyle(category, properties, Converter.Split(this.GetAttribute(path + "Style", (string)null)));
				properties.SetValue(category + "Source",			this.GetAttribute(path + "Source",			properties.GetValue(category + "Source", (string)null)));
				// When no source gave a value, the name becomes "Arial" and the size 12.
				properties.SetValue(category + "Name",				this.GetAttribute(path + "Name",			properties.GetValue(category + "Name", "Arial")));
				properties.SetValue(category + "Size",				this.GetAttribute(path + "Size",			properties.GetValue(category + "Size", 12f)));
				properties.SetValue(category + "Bold",				this.GetAttribute(path + "Bold",			properties.GetValue(category + "Bold", false)));
				properties.SetValue(category + "Italic",			this.GetAttribute(path + "Italic",			properties.GetValue(category + "Italic", false)));
				properties.SetValue(category + "Strikeout",			this.GetAttribute(path + "Strikeout",		properties.GetValue(category + "Strikeout", false)));
				properties.SetValue(category + "DoubleStrikeout",	this.GetAttribute(path + "DoubleStrikeout",	properties.GetValue(category + "DoubleStrikeout", false)));
				properties.SetValue(category + "Underline",			this.GetAttribute(path + "Underline",		properties.GetValue(category + "Underline", false)));
				properties.SetValue(category + "DoubleUnderline",	this.GetAttribute(path + "DoubleUnderline",	properties.GetValue(category + "DoubleUnderline", false)));
				properties.SetValue(category + "Subscript",			this.GetAttribute(path + "Subscript",		properties.GetValue(category + "Subscript", false)));
				properties.SetValue(category + "Superscript",		this.GetAttribute(path + "Superscript",		properties.GetValue(category + "Superscript", false)));
				properties.SetValue(category + "AllCaps",			this.GetAttribute(path + "AllCaps",			properties.GetValue(category + "AllCaps", false)));
				properties.SetValue(category + "SmallCaps",			this.GetAttribute(path + "SmallCaps",		properties.GetValue(category + "SmallCaps", false)));
				properties.SetValue(category + "Sealed",			this.GetAttribute(path + "Sealed",			properties.GetValue(category + "Sealed", false)));
				// Embed and Subset are written only when their attribute is present, so an absent
				// attribute leaves the key unset rather than storing false.
				if (this.ContainsAttribute(path + "Embed"))
				properties.SetValue(category + "Embed",				this.GetAttribute(path + "Embed",			properties.GetValue(category + "Embed", false)));
				if (this.ContainsAttribute(path + "Subset"))
				properties.SetValue(category + "Subset",			this.GetAttribute(path + "Subset",			properties.GetValue(category + "Subset", false)));
			}
		}

		/// <summary>
		/// Walks a fonts list and defines one linked font per child element with code 2, so these
		/// fonts are registered before any later reference to them is read.
		/// </summary>
		private void LoadFonts()
		{
			if (_reader.IsEmptyElement)
				return;

			while (this.Next())
				if (_fontsSymbols.ContainsKey(_reader.Name))
				{
					short symbol = _fontsSymbols[_reader.Name];
					switch (_reader.NodeType)
					{
					case XmlNodeType.Element:
						if (symbol == 2)
							this.LoadFont();
						break;
					case XmlNodeType.EndElement:
						if (symbol == 1)
							return;
						break;
					}
				}
		}

		/// <summary>
		/// Sets each listed style name to true under the category; the category is expected to end
		/// with a dot. For example "Font." with {"Bold", "SmallCaps"} sets Font.Bold and
		/// Font.SmallCaps. Names are stored as given, without checking them.
		/// </summary>
		private static void LoadFontStyle(string category, PropertyCollection properties, string[] values)
		{
			if (values == null)
				return;

			foreach (string item in values)
				properties.SetValue(category + item, true);
		}
	}
}
