namespace Infragistics.Documents.Report.Collectors
{
	using System;
	using System.Collections.Generic;

	using Infragistics.Documents.Report;
    using Infragistics.Documents.Report.Index;
	using Infragistics.Documents.Report.List;
    using Infragistics.Documents.Report.QuickList;
    using Infragistics.Documents.Report.QuickTable;
    using Infragistics.Documents.Report.QuickText;
    using Infragistics.Documents.Report.Shapes;
    using Infragistics.Documents.Report.Text;
    using Infragistics.Documents.Report.TOC;
    using Infragistics.Documents.Graphics;
    using Image = Infragistics.Documents.Graphics.Image;
    using Metafile = Infragistics.Documents.Graphics.Metafile;
    using Rectangle = Infragistics.Documents.Report.Shapes.Rectangle;
    using Path = Infragistics.Documents.Report.Shapes.Path;

	/// <summary>
	/// Gathers embeddable fonts, images and metafiles reached from the report, styles, quick
	/// elements, cells and shape brushes, wrapping each distinct one in a Resource with its own
	/// 1-based id per kind.
	/// </summary>
	internal class ResourceCollector : Visitor
	{
		/// <summary>
		/// One shared list holds resources of every kind in the order found, while each dictionary
		/// numbers its own kind, so a font and an image can both carry id 1.
		/// </summary>
		private ResourceCollection _resources;
		private Dictionary<ShortFontHashKey ,Resource> _fonts;
		private Dictionary<Image    ,Resource> _images;
		private Dictionary<Metafile ,Resource> _metafiles;

		/// <summary>
		/// Initializes a new instance of the <see cref="ResourceCollector" /> class.
		/// </summary> 
		public ResourceCollector()
		{
			this._resources = new ResourceCollection();
			this._fonts = new Dictionary<ShortFontHashKey ,Resource>(25);
			this._images = new Dictionary<Image ,Resource>(25);
			this._metafiles = new Dictionary<Metafile ,Resource>(25);
		}

		/// <summary>
		/// Gets the collected resources.
		/// </summary> 
		public ResourceCollection Resources
		{
			get
			{
				return this._resources;
			}
		}
    
		#region Visitor Members

		/// <summary>
		/// Processes with the specified <paramref name="report"/>.
		/// </summary>
		/// <param name="report">The report.</param> 
		public override void Process(Report report)
		{
			// Fonts, images and brushes listed on the report itself are collected here too, even
			// if no element visited later uses them.
			foreach (Font font in report.Fonts)
				AddFont(font);
			foreach (Image image in report.Images)
				AddImage(image);
			foreach (Brush brush in report.Brushes)
				this.ProcessBrush(brush);
		}
 
		/// <summary>
		/// Processes with the specified <paramref name="section"/>.
		/// </summary>
		/// <param name="section">The section.</param> 
		public override void Process(Section.Section section)
		{
			if (section.PageNumbering != null)
				this.ProcessStyle(section.PageNumbering.Style);
			if (section.LineNumbering != null)
				this.ProcessStyle(section.LineNumbering.Style);
		}
 
		/// <summary>
		/// Processes with the specified <paramref name="text"/>.
		/// </summary>
		/// <param name="text">The text.</param> 
		public override void Process(Infragistics.Documents.Report.Text.Text text)
		{

			// Styles are walked as in StyleCollector, but here only their font and brush matter.
			Style style = text.StyleResolved;
			ProcessStyle(style);
			if (text.LineNumbering != null)
				this.ProcessStyle(text.LineNumbering.Style);
			if (text.FirstLetter != null)
                this.ProcessStyle(text.FirstLetter.Style);

			foreach (Infragistics.Documents.Report.Text.Atoms.Atom atom in text.Atoms)
			{
				if (object.ReferenceEquals(style, atom.Style) == false)
				{
					style = atom.Style;
                    this.ProcessStyle(style);
				}
			}
		}

		/// <summary>
		/// Processes with the specified <paramref name="image"/>.
		/// </summary>
		/// <param name="image">The image.</param> 
		public override void Process(Infragistics.Documents.Report.Image image)
		{
			AddImage(image.Value);
		}

		/// <summary>
		/// Processes with the specified <paramref name="image"/>.
		/// </summary>
		/// <param name="image">The image.</param> 
		public override void Process(QuickImage image)
		{
			AddImage(image.Value);
		}

		/// <summary>
		/// Processes with the specified <paramref name="metafile"/>.
		/// </summary>
		/// <param name="metafile">The metafile.</param> 
		public override void Process(Infragistics.Documents.Report.Metafile metafile)
		{
			AddMetafile(metafile.Value);
		}

		/// <summary>
		/// Processes with the specified <paramref name="list"/>.
		/// </summary>
		/// <param name="list">The list.</param> 
		public override void Process(Infragistics.Documents.Report.List.List list)
		{
            this.ProcessStyle(list.Bullets.Style);
		}

		/// <summary>
		/// Processes with the specified <paramref name="text"/>.
		/// </summary>
		/// <param name="text">The text.</param> 
        public override void Process(QuickText text)
		{
			AddFont(text.Font);
			this.ProcessBrush(text.Brush);
		}

		/// <summary>
		/// Processes with the specified <paramref name="list"/>.
		/// </summary>
		/// <param name="list">The list.</param> 
        public override void Process(QuickList list)
        {
            AddFont(list.Font);
            this.ProcessBrush(list.Brush);
        }
        
		/// <summary>
		/// Processes with the specified <paramref name="cell"/>.
		/// </summary>
		/// <param name="cell">The cell.</param> 
        public override void Process(TextCell cell)
		{
			AddFont(cell.Font);
			this.ProcessBrush(cell.Brush);
		}

		/// <summary>
		/// Processes with the specified <paramref name="cell"/>.
		/// </summary>
		/// <param name="cell">The cell.</param> 
        public override void Process(ImageCell cell)
		{
			AddImage(cell.Image);
		}

		/// <summary>
		/// Processes with the specified <paramref name="label"/>.
		/// </summary>
		/// <param name="label">The label.</param> 
        public override void Process(Label label)
		{
			AddFont(label.Font);
			this.ProcessBrush(label.Brush);
		}

		/// <summary>
		/// Processes with the specified <paramref name="polygon"/>.
		/// </summary>
		/// <param name="polygon">The polygon.</param> 
        public override void Process(Polygon polygon)
		{
			this.ProcessBrush(polygon.Brush);
		}

		/// <summary>
		/// Processes with the specified <paramref name="rectangle"/>.
		/// </summary>
		/// <param name="rectangle">The rectangle.</param> 
        public override void Process(Rectangle rectangle)
		{
			this.ProcessBrush(rectangle.Brush);
		}

		/// <summary>
		/// Processes with the specified <paramref name="ellipse"/>.
		/// </summary>
		/// <param name="ellipse">The ellipse.</param> 
        public override void Process(Ellipse ellipse)
		{
			this.ProcessBrush(ellipse.Brush);
		}

		/// <summary>
		/// Processes with the specified <paramref name="pie"/>.
		/// </summary>
		/// <param name="pie">The pie.</param> 
        public override void Process(Pie pie)
		{
			this.ProcessBrush(pie.Brush);
		}

		/// <summary>
		/// Processes with the specified <paramref name="path"/>.
		/// </summary>
		/// <param name="path">The path.</param> 
        public override void Process(Path path)
		{
			this.ProcessBrush(path.Brush);
		}

        /// <summary>
        /// Processes with the specified <paramref name="toc"/>.
        /// </summary>
        /// <param name="toc">The TOC.</param>
        public override void Process(Infragistics.Documents.Report.TOC.TOC toc)
        {
            foreach (Level level in toc.Levels)
                this.ProcessStyle(level.Style);
        }

        /// <summary>
        /// Processes with the specified <paramref name="index"/>.
        /// </summary>
        /// <param name="index">The index.</param>
        public override void Process(Infragistics.Documents.Report.Index.Index index)
        {
            this.ProcessStyle(index.Alphabet.Style);
            foreach (IndexLevel level in index.Levels)
                this.ProcessStyle(level.Style);
        }

		#endregion

		private void AddFont(Font font)
		{
			// Only fonts whose preferences ask for embedding become resources; GetResource returns
			// null for the rest.
			if (font.Preferences.Embed)
			{
				// Fonts are matched by name and style alone, so two Font objects that agree on
				// these share one resource, and the stream taken is from the first one seen.
				ShortFontHashKey key = new ShortFontHashKey(font.Name, font.Style);
				if (this._fonts.ContainsKey(key) == false)
				{
					Resource resource = new Resource(
						ResourceType.Font, 
						this._fonts.Count + 1, 
						font.ToStream());
					this._resources.Add(resource);
					this._fonts.Add(key, resource);
				}
			}
		}

		private void AddImage(Image image)
		{
			// The embed check comes first, so images that are not embedded are never looked up or
			// stored.
			if (image.Preferences.Embed && this._images.ContainsKey(image) == false)
			{
				Resource resource = new Resource(
					ResourceType.Image,
					this._images.Count + 1,
					image.ToStream());
				this._resources.Add(resource);
				this._images.Add(image, resource);
			}
		}

		private void AddMetafile(Metafile metafile)
		{
			if (metafile.Preferences.Embed && this._metafiles.ContainsKey(metafile) == false)
			{
				Resource resource = new Resource(
					ResourceType.Metafile,
					this._metafiles.Count + 1,
					metafile.ToStream());
				this._resources.Add(resource);
				this._metafiles.Add(metafile, resource);
			}
		}

	    /// <summary>
	    /// Only texture brushes carry an image; every other brush type adds nothing.
	    /// </summary>
	    private void ProcessBrush(Brush brush)
	    {
	        BrushType type = brush.Type;
	        switch (type)
	        {
                case BrushType.Texture:
                    // The cast relies on Type matching the concrete brush class; a mismatch would
                    // throw InvalidCastException.
                    this.AddImage(((TextureBrush)brush).Image);
	                break;                                               
                              
                case BrushType.TextureDirect:
                    this.AddImage(((TextureDirectBrush)brush).Image);
                    break;
	        }
	    }

		private void ProcessStyle(Style style)
		{
			AddFont(style.Font);
			this.ProcessBrush(style.Brush);
		}

		/// <summary>
		/// Gets the resource for the specified <paramref name="font" />.
		/// </summary>
		/// <param name="font">The font.</param> 
		public Resource GetResource(Font font)
		{
			// Uses the same name-and-style key as AddFont, so any font equal in those two values
			// finds the embedded resource.
			ShortFontHashKey key = new ShortFontHashKey(font.Name, font.Style);
			if (this._fonts.ContainsKey(key))
				return this._fonts[key];
			return null;
		}

		/// <summary>
		/// Gets the resource for the specified <paramref name="image" />.
		/// </summary>
		/// <param name="image">The image.</param> 
		public Resource GetResource(Image image)
		{
			if (this._images.ContainsKey(image))
				return this._images[image];
			return null;
		}

		/// <summary>
		/// Gets the resource for the specified <paramref name="metafile" />.
		/// </summary>
		/// <param name="metafile">The metafile.</param> 
		public Resource GetResource(Metafile metafile)
		{
			if (this._metafiles.ContainsKey(metafile))
				return this._metafiles[metafile];
			return null;
		}
	}
}
