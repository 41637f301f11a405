/*
 * A block element that lays out its child elements inside a box of its own. Measure first resolves
 * the box's width and height from the size settings, the margins and the parent composition's
 * space. It then runs a state machine that may ask for a page break, creates a child Composition
 * placed either in the flow or at attached coordinates, measures the children into it and adds it
 * to the parent. GetBounds reports the minimum and maximum outer width for the parent's sizing.
 * Process visits the site and then its content.
 */
using System;
using Infragistics.Documents.Report.Projection;

using Infragistics.Documents.Utils;
using Infragistics.Documents.Report.Projection.Image;

namespace Infragistics.Documents.Report
{
    class Site : Panel, IBlock, ISite
    {
        /// <summary>
        /// Width and height start from the shared max instances, and their setters reject null, so
        /// Measure and GetBounds switch on their Type without null checks.
        /// </summary>
        private Width _width;
        private Height _height;

        private Borders _borders;
        private Margins _margins;
        private Paddings _paddings;

        private Background _background;

        /// <summary>
        /// These shared defaults are returned by the Resolved getters when nothing was set. The
        /// same instance is returned each time, so changing one would affect every site that has no
        /// value of its own.
        /// </summary>
        private static Margins DefaultMargins = new Margins();
        private static Borders DefaultBorders = new Borders();

		/// <summary>
		/// Set by InitializeParent and exposed read-only through Parent.
		/// </summary>
		private object parent;


        public Site(Report report)
            : base(report)
        {
            _width = MaxWidth.Instance;
            _height = MaxHeight.Instance;
        }

        #region ISite Members

        public Background Background
        {
            get 
            {
                // The Background, Borders, Paddings and Margins getters create an empty object on
                // first read. After that, Measure hands a non-null object to the composition
                // instead of null.
                if (_background == null)
                {
                    _background = new Background();
                }

                return _background; 
            }
            set { _background = value; }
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
                // Borders rejects null, unlike the Background, Paddings and Margins setters. Those
                // accept null, and the next read then creates a fresh object.
                if (value == null) throw new System.ArgumentNullException();
                _borders = value;
            }
        }

        internal Borders BordersResolved
        {
            // Reads without creating anything: when no borders were set it returns the shared
            // default and _borders stays null.
            get 
            {
                if (_borders == null)
                {
                    return DefaultBorders;
                }
                else
                {
                    return _borders;
                }
            }
        }

        public Height Height
        {
            get { return _height; }
            set 
            {
                if (value == null) throw new System.ArgumentNullException();
                _height = value;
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
            set { _paddings = value; }
        }

		public object Parent
		{
			get { return parent; }
		}
		
        public Margins Margins
        {
            get 
            {
                // Reading Margins creates one, which switches Measure and GetBounds into their
                // margin branches. MarginsResolved reads the margins without creating any.
                if (_margins == null)
                {
                    _margins = new Margins();
                }

                return _margins; 
            }
            set { _margins = value; }
        }

        public Margins MarginsResolved
        {
            get 
            {
                if (_margins == null)
                {
                    return DefaultMargins;
                }
                else
                {
                    return _margins;
                }
            }
        }
        public Width Width
        {
            get { return _width; }
            set 
            {
                if (value == null) throw new System.ArgumentNullException();
                _width = value;
            }
        }

        #endregion

		public void InitializeParent(object parent)
		{
			// Rejects null; a later call replaces the stored parent.
			if (parent == null) throw new ArgumentNullException("parent");
			this.parent = parent;
		}
		
        public override Bounds GetBounds(Projection.Composition composition, Infragistics.Documents.Graphics.IGraphics graphics)
        {
            float minWidth = 0;
            float maxWidth = 0;

            // Only horizontal margins matter for bounds, and null margins count as zero.
            float margins = 0;

            if (_margins != null)
            {
                margins = _margins.Left + _margins.Right;
            }

            // Fixed 100 with margins 10+10 gives (120, 120). Relative 50% in a 400-wide scene with
            // the same margins gives max (400-20)*0.5 = 190, so (20, 210). Max and Auto leave min
            // at 0 and give (20, 400).
            switch (_width.Type)
            {
                case WidthType.Fixed:
                    {
                        FixedWidth w = (FixedWidth)_width;
                        minWidth = w.Value;
                        maxWidth = minWidth;
                        break;
                    }
                case WidthType.Relative:
                {
                    RelativeWidth w = (RelativeWidth)_width;

                    maxWidth = composition.Scene.Width - margins;
                    maxWidth = maxWidth * (w.Value / (float)100);

                    // The constraint is applied to both min and max, not only to max.
                    if ( w.Constraint != null )
                    {
						minWidth = w.Constraint.Apply(minWidth);
						maxWidth = w.Constraint.Apply(maxWidth);
                    }
                    
                    break;
                }
                case WidthType.Max:
                case WidthType.Auto:
                    maxWidth = composition.Scene.Width - margins;
                    break;
            }


            // Margins are added back, so both values are outer widths.
            return new Bounds(minWidth + margins, maxWidth + margins);
        }

        /// <summary>
        /// The parent calls this repeatedly. The base's _state field carries progress between
        /// calls, so after a BreakBefore return the next call resumes at FreshBreak. Width and
        /// height are recomputed on every call, before the state machine runs.
        /// </summary>
        public override MeasureResult Measure(Projection.Composition composition, Infragistics.Documents.Graphics.IGraphics graphics, MeasureMode mode)
        {
            Composition comp    = null;
            float width         = 0;
            // Height starts at 65535 and keeps that value for an Auto height in MasterFlush mode,
            // which skips the residual-height branch.
            float height        = 65535;

            #region Resolve Width
            switch (_width.Type)
            {
                case WidthType.Fixed:
                    {
                        FixedWidth w = (FixedWidth)_width;
                        width = w.Value;
                        break;
                    }
                case WidthType.Relative:
                {
                    RelativeWidth w = (RelativeWidth)_width;
                        // Relative width is a percentage of the parent scene width minus the
                        // margins. With scene 500, margins 20+30 and value 40, the width is
                        // (500-50)*0.4 = 180, then the constraint is applied if there is one.
                        width = composition.Scene.Width;

                        if (_margins != null)
                        {
                                width = width - (_margins.Left + _margins.Right);
                        }

                    width = width * (w.Value / (float)100);

                    if (w.Constraint != null)
                    {
                        width = w.Constraint.Apply(width);
                    }
                    
                    break;
                }
                case WidthType.Max:
                case WidthType.Auto:
                    {
                        width = composition.Scene.Width;

                        if (_margins != null)
                        {
                            width = width - (_margins.Left + _margins.Right);
                        }
                        break;
                    }
            }

            // A negative width, such as from margins wider than the scene, is clamped to 0.
            if (width < 0) width = 0;

            #endregion

            #region Resolve height
            switch (_height.Type)
            {
                case HeightType.Fixed:
                {
                    FixedHeight h = (FixedHeight)_height;
                    height = h.Value;
                    break;
                }
                case HeightType.Relative:
                {
                    RelativeHeight h = (RelativeHeight)_height;
                    // Relative height uses the parent's ResidualHeight, so it is a percentage of
                    // the space left, not of the whole scene.
                    height = composition.ResidualHeight;

                    if (_margins != null)
                    {
                        height = height - (_margins.Top + _margins.Bottom);
                    }

                    height = height * (h.Value / (float)100);

                    if (h.Constraint != null)
                    {
                        height = h.Constraint.Apply(height);
                    }
                    
                    break;
                }
                case HeightType.Max:
                {
                    height = composition.ResidualHeight;

                    if (_margins != null)
                    {
                        height = height - (_margins.Top + _margins.Bottom);    
                    }
                    break;
                }
                case HeightType.Auto:
                {
                    // In MasterFlush, an Auto height stays at 65535; in other modes it fills the
                    // residual height, like Max.
                    if (mode != MeasureMode.MasterFlush)
                    {
                        height = composition.ResidualHeight;

                        if (_margins != null)
                        {
                            height = height - (_margins.Top + _margins.Bottom);
                        }
                    }

                    break;
                }
            }

            // A negative height, such as from margins taller than the residual space, is clamped
            // to 0.
            if (height < 0) height = 0;
            #endregion

            // The loop moves through states until one of them returns. Start and FreshBreak differ
            // only in the _freshBreak flag they set.
            while (true)
            {
                switch (_state)
                {
                    case MeasureState.Start:
                    {
                        _freshBreak = false;

                        switch (mode)
                        {
                            case MeasureMode.Normal:
                            {
                                _state = MeasureState.CheckOffset;
                                break;
                            }
                            case MeasureMode.Flush:
                            case MeasureMode.MasterFlush:
                            {
                                // Flush modes skip the fit check. They create the composition
                                // whenever any height remains, and when none remains they finish
                                // without creating one.
                                if (composition.ResidualHeight > 0)
                                {
                                    _state = MeasureState.Create;
                                }
                                else
                                {
                                    _state = MeasureState.End;
                                }
                                break;
                            }
                        }

                        break;
                    }
                    case MeasureState.FreshBreak:
                    {
                        _freshBreak = true;

                        switch (mode)
                        {
                            case MeasureMode.Normal:
                            {
                                _state = MeasureState.CheckOffset;
                                break;
                            }
                            case MeasureMode.Flush:
                            case MeasureMode.MasterFlush:
                            {
                                if (composition.ResidualHeight > 0)
                                {
                                    _state = MeasureState.Create;
                                }
                                else
                                {
                                    _state = MeasureState.End;
                                }
                                break;
                            }
                        }

                        break;
                    }
                    case MeasureState.CheckOffset:
                    {
                        // The fit check adds the vertical margins back. A height of 100 with
                        // margins 10+10 needs 120, so with 110 remaining it returns BreakBefore,
                        // and the next call comes back through FreshBreak to check again.
                        float fullHeight = height;
                        if (_margins != null)
                        {
                            fullHeight = fullHeight + (_margins.Top + _margins.Bottom);
                        }

                        if (composition.ResidualHeight < fullHeight)
                        {
                            _state = MeasureState.FreshBreak;
                            return MeasureResult.BreakBefore;
                        }
                        else
                        {
                            _state = MeasureState.Create;
                        }

                        break;
                    }
                    case MeasureState.Create:
                    {
                        // The child composition starts at the parent scene's top-left with the
                        // resolved size. It is given this site's border, margin, padding and
                        // background fields as they are, including nulls.
                        comp = new Composition();
                        comp.Parent = composition;

                        comp.Left = composition.Scene.Left;
                        comp.Top = composition.Scene.Top;

                        comp.Width  = width;
                        comp.Height = height;

                        comp.Borders        = _borders;
                        comp.Margins        = _margins;
                        comp.Paddings       = _paddings;
                        comp.Background     = _background;

                        // Without a _panel the site flows: it is placed below the parent's
                        // ActiveHeight and indented by its left and top margins. Inside a panel,
                        // the Left, Top and Angle attached properties position and rotate it, and
                        // margins are not used for placement.
                        if (_panel == null)
                        {
                            if (_margins != null)
                            {
                                comp.Left += _margins.Left;
                                comp.Top += (composition.ActiveHeight + _margins.Top);
                            }
                            else
                            {
                                comp.Top += composition.ActiveHeight;
                            }
                        }
                        else
                        {
                            PropertyCollection properties = _panel.AttachedProperties[this];
                            
                            // Stored attached values must be boxed floats, because the float
                            // overload of GetValue unboxes them exactly.
                            comp.Left += properties.GetValue("Left", (float)0);
                            comp.Top += properties.GetValue("Top", (float)0);

                            comp.RotationAngle = properties.GetValue("Angle", (float)0);
                        }

                        comp.ResetScene();
                        _state = MeasureState.Layout;
                        break;
                    }
                    case MeasureState.Layout:
                    {
                        // Children are measured in MasterFlush mode and their results are ignored.
                        // A PageBreak child, for instance, returns Ok there.
                        foreach (Element element in _content)
                        {
                            element.Measure(comp, graphics, MeasureMode.MasterFlush);
                        }

                        // The child composition is added to the parent only after its own children
                        // have been measured.
                        composition.Content.Add(comp);

                        // Only flowing sites advance ActiveHeight, by their height plus vertical
                        // margins, so the next sibling is placed below. Sites placed by a panel
                        // take no flow space.
                        if (_panel == null)
                        {
                            composition.ActiveHeight += height;
                            if (_margins != null)
                            {
                                composition.ActiveHeight += (_margins.Top + _margins.Bottom);
                            }
                        }

                        _state = MeasureState.End;
                        break;
                    }
                    case MeasureState.End:
                    {
                        // Once End is reached, later calls return Ok without creating another
                        // composition.
                        return MeasureResult.Ok;
                    }
                }
            }
        }

        public override void Process(Visitor visitor)
        {
            // Visits depth-first: this site, then each content element in order, then Exit.
            visitor.Process(this);

            foreach (Element element in _content)
            {
                element.Process(visitor);
            }

            visitor.Exit(this);
        }

        public override ElementType Type
        {
            get { return ElementType.Site; }
        }
    }
}
