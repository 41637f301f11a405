/*
 * Holds the settings of one column inside a flow: its width, alignment, borders, margins, paddings
 * and background, plus an ActiveWidth value. Style objects stay null until needed. The public
 * getters create and keep an instance on first read. The internal Resolved getters instead fall
 * back to shared static defaults without allocating anything. A visitor handles the column as a
 * leaf, and Reset returns ActiveWidth to zero.
 */
namespace Infragistics.Documents.Report.Flow
{
    using System;

    internal class FlowColumn : 
        Element, 
        IFlowColumn
    {
        /// <summary>
        /// One instance serves every column. MarginsResolved, AlignmentResolved and BordersResolved
        /// hand it out when a column has no object of its own, so a change made through it shows in
        /// every such column.
        /// </summary>
        private static Margins DefaultMargins = new Margins();
        private static ContentAlignment DefaultAlignment = new ContentAlignment();
        private static Borders DefaultBorders = new Borders();

        private Flow _flow;
        private ContentAlignment _alignment;
        private Width _width;
        private Borders _borders;
        private Margins _margins;
        private Paddings _paddings;
        private Background _background;

        /// <summary>
        /// Set from outside through ActiveWidth and returned to 0 by Reset; this class never
        /// computes it.
        /// </summary>
        private float _activeWidth;

        public FlowColumn(Report report, Flow flow)
            : base(report)
        {
            _flow = flow;
            // Width starts as the shared MaxWidth instance, and its setter refuses null, so Width
            // is never null.
            _width = MaxWidth.Instance;
        }

        public override void Process(Visitor visitor)
        {
            // A column has no children to visit, so Exit follows Process directly.
            visitor.Process(this);
            visitor.Exit(this);
        }

        public override void Reset()
        {
            _activeWidth = 0;
        }

        public override ElementType Type
        {
            get
            {
                return ElementType.FlowColumn;
            }
        }

        public float ActiveWidth
        {
            get
            {
                return _activeWidth;
            }

            set
            {
                _activeWidth = value;
            }
        }

        public ContentAlignment Alignment
        {
            get
            {
                // Reading Alignment creates and keeps an object, so after any read
                // AlignmentResolved returns this instance instead of the shared default.
                if (_alignment == null)
                {
                    _alignment = new ContentAlignment();
                }

                return _alignment;
            }
            set
            {
                _alignment = value;
            }
        }

        internal ContentAlignment AlignmentResolved
        {
            get
            {
                if (_alignment == null)
                {
                    return DefaultAlignment;
                }

                return _alignment;
            }
        }

        public Background Background
        {
            get
            {
                if (_background == null)
                {
                    _background = new Background();
                }

                return _background;
            }
            set
            {
                _background = value;
            }
        }

        public Borders Borders
        {
            get
            {
                if (_borders == null)
                {
                    _borders = new Borders();
                }

                return _borders;
            }

            set
            {
                _borders = value;
            }
        }

        internal Borders BordersResolved
        {
            get
            {
                if (_borders == null)
                {
                    return DefaultBorders;
                }

                return _borders;
            }
        }

        public Flow Flow
        {
            get
            {
                return _flow;
            }
        }

        public Paddings Paddings
        {
            get
            {
                if (_paddings == null)
                {
                    _paddings = new Paddings();
                }

                return _paddings;
            }
            set
            {
                _paddings = value;
            }
        }

        /// <summary>
        /// Exposes the owning flow through IFlow; it is the same object that was passed to the
        /// constructor.
        /// </summary>
        public IFlow Parent
        {
            get
            {
                return this.Flow;
            }
        }

        public Margins Margins
        {
            get
            {
                if (_margins == null)
                {
                    _margins = new Margins();
                }

                return _margins;
            }
            set
            {
                _margins = value;
            }
        }

        internal Margins MarginsResolved
        {
            get
            {
                if (_margins == null)
                {
                    return DefaultMargins;
                }

                return _margins;
            }
        }

        public Width Width
        {
            get
            {
                return _width;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                _width = value;
            }
        }
    }
}
