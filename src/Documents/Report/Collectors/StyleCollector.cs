namespace Infragistics.Documents.Report.Collectors
{
    using System;
    using System.Collections.Generic;

    using Infragistics.Documents.Report;
    using Infragistics.Documents.Report.Text;
    using Infragistics.Documents.Report.Text.Atoms;
    using Infragistics.Documents.Report.TOC;
    using Infragistics.Documents.Report.Index;

    /// <summary>
    /// Gathers every distinct style reached from sections, text, lists, TOCs and indexes, giving
    /// each a 1-based id that GetId returns for the output file.
    /// </summary>
    internal class StyleCollector : Visitor
    {
        private StyleCollection	_styles;
        /// <summary>
        /// Keyed by the style's hash key rather than the instance, so two separate Style objects
        /// with an equal key share one entry and one id.
        /// </summary>
        private Dictionary<StyleHashKey, int>	_ids;

        /// <summary>
        /// Initializes a new instance of the <see cref="StyleCollector" /> class.
        /// </summary> 
        public StyleCollector()
        {
            this._styles = new StyleCollection();
            this._ids = new Dictionary<StyleHashKey, int>(25);
        }

        /// <summary>
        /// Gets the collected styles.
        /// </summary> 
        public StyleCollection Styles
        {
            get
            {
                return this._styles;
            }
        }

        #region Visitor Members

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
            // The resolved style is recorded first, so atoms that use it produce no extra work.
            Style style = text.StyleResolved;
            ProcessStyle(style);
            if (text.LineNumbering != null)
                this.ProcessStyle(text.LineNumbering.Style);
            if (text.FirstLetter != null)
                this.ProcessStyle(text.FirstLetter.Style);
 
            // An atom's style is only processed when it differs by reference from the last one
            // handled; runs of atoms sharing one instance are looked up once, and repeats further
            // on are still caught by the key check in ProcessStyle.
            foreach (Atom atom in text.Atoms)
            {
                if (object.ReferenceEquals(style, atom.Style) == false)
                {
                    style = atom.Style;
                    this.ProcessStyle(style);
                }
            }
        }

        /// <summary>
        /// Processes with the specified <paramref name="list"/>.
        /// </summary>
        /// <param name="list">The list.</param> 
        public override void Process(List.List list)
        {
            this.ProcessStyle(list.Bullets.Style);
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

        /// <summary>
        /// The style must not be null, since GetHashKey is called on it directly.
        /// </summary>
        private void ProcessStyle(Style style)
        {
            StyleHashKey key = style.GetHashKey();
            if (this._ids.ContainsKey(key) == false)
            {
                this._styles.Add(style);
                // The id is the collection count after Add, so it is 1-based and matches the
                // style's position in Styles.
                this._ids.Add(key, this._styles.Count);
            }            
        }

        /// <summary>
        /// Gets the one based id for the specified <paramref name="style" />.
        /// </summary>
        /// <param name="style">The style.</param>                                               
        public int GetId(Style style)
        {
            // -1 means a null style or one whose key was not collected.
            if (style == null)
                return -1;
            StyleHashKey key = style.GetHashKey();
            if (this._ids.ContainsKey(key))
                return this._ids[key];
            return -1;
        }
    }
}
