namespace Infragistics.Documents.Report.Flow
{

	using System;
	using System.Collections.Generic;
	using Infragistics.Documents.Graphics;
	using Infragistics.Documents.Report.Projection;
	using Infragistics.Documents.Report.Text;
	using Infragistics.Documents.Report.QuickText;
	using Infragistics.Documents.Report.Band;
	using Infragistics.Documents.Report.Grid;
	using Infragistics.Documents.Report.List;
	using Infragistics.Documents.Report.QuickList;
	using Infragistics.Documents.Report.Table;
	using Infragistics.Documents.Report.QuickTable;
	using Infragistics.Documents.Report.TOC;
	using Infragistics.Documents.Report.Index;
	using Infragistics.Documents.Report.Tree;

	/// <summary>
	/// A block element that holds an ordered list of child elements and optional columns, and lays
	/// them out during Measure. Children go either into side-by-side column bodies or into rows
	/// that wrap when the width runs out. A BreakBefore or ContentBreak result asks the caller for
	/// a new area, and the next Measure call resumes from the stored _marker position.
	/// </summary>
	internal class Flow : DecoratedBlock, IFlow
	{

		/// <summary>
		/// Stays null until the Alignment getter or setter runs; AlignmentResolved falls back to
		/// the shared DefaultAlignment while it is null.
		/// </summary>
		private ContentAlignment _alignment ;
		/// <summary>
		/// Columns are kept apart from _content; once at least one column exists, Measure uses
		/// column layout instead of row layout.
		/// </summary>
		private FlowColumnCollection _columns ;
		private ElementCollection _content ;
		/// <summary>
		/// When true, content that cannot fit in the current area is reset back to _marker and the
		/// whole flow asks for a fresh break instead of splitting. Once already in a fresh area, it
		/// splits anyway.
		/// </summary>
		private Boolean _keepSolid ;
        /// <summary>
        /// Set only through ApplyPattern; AddColumn styles each new column with its Column part.
        /// </summary>
        private FlowPattern _pattern;
		/// <summary>
		/// Index into _content of the first element not yet fully placed. It survives between
		/// Measure calls so layout resumes after a break, and Reset sets it back to 0.
		/// </summary>
		private Int32 _marker;
        /// <summary>
        /// Set by InitializeParent when an enclosing element adds this flow.
        /// </summary>
        private Object parent;

		/// <summary>
		/// Both collections start empty; alignment, pattern and parent stay null until assigned.
		/// </summary>
		public Flow( Report report ) : base( report )
		{
			_columns = new FlowColumnCollection() ;
			_content = new ElementCollection() ;
		}

		public override ElementType Type
		{
			get
			{
				return ElementType.Flow ;
			}
		}

        public ContentAlignment Alignment
        {
            // Reading this creates an instance, so after any read AlignmentResolved returns that
            // instance instead of the shared default.
            get
            {
                if( _alignment == null )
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

		/// <summary>
		/// Lets layout read an alignment without allocating one, unlike the public Alignment
		/// getter.
		/// </summary>
		internal ContentAlignment AlignmentResolved
		{
			get
			{
				if( _alignment == null )
				{
					return DefaultAlignment;
				}
				else
				{
					return _alignment ;
				}
			}
		}

		public FlowColumnCollection Columns
		{
			get
			{
				return _columns ;
			}
		}

		public Boolean KeepSolid
		{
			get
			{
				return _keepSolid ;
			}
			set
			{
				_keepSolid = value ;
			}
		}

		public Object Parent
		{
			get
			{
				return parent;
			}
		}

        public FlowPattern Pattern
        {
            get
            {
                return _pattern;
            }
        }


		/// <summary>
		/// Each Add method follows the same pattern: create the element on the same report, append
		/// it to _content, usually make this flow its parent, and return it for configuration. The
		/// order of calls is the order of layout.
		/// </summary>
		public Infragistics.Documents.Report.Band.IBand AddBand()
		{
			Infragistics.Documents.Report.Band.Band band = new Infragistics.Documents.Report.Band.Band( _report ) ;
			_content.Add( band ) ;
			band.InitializeParent( this );
			return band ;
		}

		public ICanvas AddCanvas()
		{
			Canvas canvas = new Canvas( _report ) ;
			_content.Add( canvas ) ;
			canvas.InitializeParent( this );
			return canvas ;
		}

		public IChain AddChain()
		{
			Chain chain = new Chain( _report ) ;
			_content.Add( chain ) ;
			chain.InitializeParent( this );
			return chain ;
		}

		/// <summary>
		/// The column goes into _columns, not _content, and is styled by the current pattern before
		/// it is stored. Columns added before ApplyPattern are not restyled by later pattern
		/// changes made here.
		/// </summary>
		public IFlowColumn AddColumn()
		{
			FlowColumn column = new FlowColumn( _report, this ) ;
            if( _pattern != null )
            {
                _pattern.Column.Apply( column );
            }
			_columns.Add( column ) ;
			return column ;
		}

		/// <summary>
		/// During column layout, this element ends the current column, and the elements after it go
		/// into the next column.
		/// </summary>
		public void AddColumnBreak()
		{
			FlowColumnBreak columnBreak = new FlowColumnBreak( _report ) ;
			_content.Add( columnBreak ) ;
		}

		/// <summary>
		/// The container argument must be the library's Container type, because the cast fails for
		/// any other IContainer. The condition is registered in the container's Conditions and also
		/// placed in this flow's content order.
		/// </summary>
		public ICondition AddCondition( IContainer container, Boolean fit )
		{
			if( container == null )
			{
				throw new ArgumentNullException( "container" ) ;
			}
			Container containerI = ( Container ) container ;
			Condition condition = new Condition( _report, containerI, fit ) ;
			containerI.Conditions.Add( condition ) ;
			_content.Add( condition ) ;

			return condition ;
		}

		/// <summary>
		/// A null name is rejected; an empty name is not checked here.
		/// </summary>
		public IContainer AddContainer( string name )
		{
			if( name == null )
			{
				throw new ArgumentNullException( "name" );
			}
			Container container = new Container( _report, name ) ;
			_content.Add( container ) ;
			container.InitializeParent( this );
			return container ;
		}

		public void AddDummy()
		{
			_content.Add( new Dummy( _report ) );
		}

		public IFlow AddFlow()
		{
			Flow flow = new Flow( _report ) ;
			_content.Add( flow ) ;
			flow.InitializeParent( this );
			return flow ;
		}

		public IGap AddGap()
		{
			Gap gap = new Gap( _report ) ;
			_content.Add( gap ) ;
			return gap ;
		}

		public Infragistics.Documents.Report.Grid.IGrid AddGrid()
		{
			Infragistics.Documents.Report.Grid.Grid grid = new Infragistics.Documents.Report.Grid.Grid( _report ) ;
			_content.Add( grid ) ;
			grid.InitializeParent( this );
			return grid ;
		}

		public IGroup AddGroup()
		{
			Group group = new Group( _report ) ;
			_content.Add( group ) ;
			group.InitializeParent( this );
			return group ;
		}

		public IImage AddImage( Infragistics.Documents.Graphics.Image image )
		{
			if( image == null )
			{
				throw new ArgumentNullException( "image" ) ;
			}
			Infragistics.Documents.Report.Image image2 = new Infragistics.Documents.Report.Image( _report, image ) ;
			_content.Add( image2 ) ;
			image2.InitializeParent( this );
			return image2 ;
		}

		/// <summary>
		/// Only the first index of the report is placed in this flow and registered on the report.
		/// Later calls return a fresh index that is neither added to _content nor stored on the
		/// report.
		/// </summary>
		public Infragistics.Documents.Report.Index.IIndex AddIndex()
		{
			Infragistics.Documents.Report.Index.Index index = new Infragistics.Documents.Report.Index.Index( _report ) ;
			if( _report.Index == null )
			{
				_content.Add( index ) ;
				_report.Index = index ;
			}

			return index ;
		}

		public Infragistics.Documents.Report.List.IList AddList()
		{
			Infragistics.Documents.Report.List.List list = new Infragistics.Documents.Report.List.List( _report ) ;
			_content.Add( list ) ;
			list.InitializeParent( this );
			return list ;
		}

		public IMetafile AddMetafile( Infragistics.Documents.Graphics.Metafile metafile )
		{
			if( metafile == null )
			{
				throw new ArgumentNullException( "metafile" );
			}
			Infragistics.Documents.Report.Metafile metafile2 = new Infragistics.Documents.Report.Metafile( _report, metafile ) ;
			_content.Add( metafile2 ) ;
			return metafile2 ;
		}

		/// <summary>
		/// In row layout under MeasureMode.Normal, ComposeRows stops at a PageBreak and returns
		/// ContentBreak. Under the flush modes it only ends the current row.
		/// </summary>
		public void AddPageBreak()
		{
			_content.Add( new PageBreak( _report ) );
		}

		public IRotator AddRotator()
		{
			Rotator rotator = new Rotator( _report ) ;
			_content.Add( rotator ) ;
			rotator.InitializeParent( this );
			return rotator ;
		}

		public void AddRowBreak()
		{
			RowBreak rowBreak = new RowBreak( _report ) ;
			_content.Add( rowBreak ) ;
		}

		public IQuickText AddQuickText( string text )
		{
			if( text == null )
			{
				throw new ArgumentNullException( "text" );
			}
			Infragistics.Documents.Report.QuickText.QuickText quickText = new Infragistics.Documents.Report.QuickText.QuickText( _report, text ) ;
			_content.Add( quickText ) ;
			quickText.InitializeParent( this );
			return quickText ;
		}

		public IQuickImage AddQuickImage( Infragistics.Documents.Graphics.Image image )
		{
			if( image == null )
			{
				throw new ArgumentNullException( "image" ) ;
			}
			Infragistics.Documents.Report.QuickImage quickImage = new Infragistics.Documents.Report.QuickImage( _report, image ) ;
			_content.Add( quickImage ) ;
			quickImage.InitializeParent( this );
			return quickImage ;
		}

		public IQuickList AddQuickList()
		{
			Infragistics.Documents.Report.QuickList.QuickList quickList = new Infragistics.Documents.Report.QuickList.QuickList( _report ) ;
			_content.Add( quickList ) ;
			quickList.InitializeParent( this );
			return quickList ;
		}

		public IQuickTable AddQuickTable()
		{
			Infragistics.Documents.Report.QuickTable.QuickTable quickTable = new Infragistics.Documents.Report.QuickTable.QuickTable( _report ) ;
			_content.Add( quickTable ) ;
			quickTable.InitializeParent( this );
			return quickTable ;
		}

		public IRule AddRule()
		{
			Rule rule = new Rule( _report ) ;
			_content.Add( rule ) ;
			return rule ;
		}

		public ISite AddSite()
		{
			Site site = new Site( _report ) ;
			_content.Add( site ) ;
			site.InitializeParent( this );
			return site ;
		}

		public IStretcher AddStretcher()
		{
			Stretcher stretcher = new Stretcher( _report ) ;
			_content.Add( stretcher ) ;
			return stretcher ;
		}

		public Infragistics.Documents.Report.Table.ITable AddTable()
		{
			Infragistics.Documents.Report.Table.Table table = new Infragistics.Documents.Report.Table.Table( _report ) ;
			_content.Add( table ) ;
			table.InitializeParent( this );
			return table ;
		}

		public Infragistics.Documents.Report.Text.IText AddText()
		{
			Infragistics.Documents.Report.Text.Text text = new Infragistics.Documents.Report.Text.Text( _report ) ;
			_content.Add( text ) ;
			text.InitializeParent( this );
			return text ;
		}

		/// <summary>
		/// Same rule as AddIndex: only the report's first TOC is placed in the flow and registered;
		/// later calls return an unattached TOC.
		/// </summary>
		public Infragistics.Documents.Report.TOC.ITOC AddTOC()
		{
			Infragistics.Documents.Report.TOC.TOC toc = new Infragistics.Documents.Report.TOC.TOC( _report ) ;
			if( _report.TOC == null )
			{
				_content.Add( toc ) ;
				_report.TOC = toc ;
			}
			return toc ;
		}

		public Infragistics.Documents.Report.Tree.ITree AddTree()
		{
			Infragistics.Documents.Report.Tree.Tree tree = new Infragistics.Documents.Report.Tree.Tree( _report ) ;
			_content.Add( tree ) ;
			tree.InitializeParent( this );
			return tree ;
		}

        /// <summary>
        /// Passing null clears the stored pattern without undoing any earlier styling. A non-null
        /// pattern is stored first and then applied to this flow.
        /// </summary>
        public void ApplyPattern( FlowPattern pattern )
        {
            _pattern = pattern;
            if( _pattern != null )
            {
                _pattern.Apply( this );
            }
        }

		/// <summary>
		/// Called by the enclosing element's Add method; a null parent throws.
		/// </summary>
		public void InitializeParent( Object parent )
		{
			if( parent == null )
			{
				throw new ArgumentNullException( "parent" ) ;
			}
			this.parent = parent;
		}

		/// <summary>
		/// Returns the width range this flow can take, with horizontal margins included. Fixed
		/// gives min = max = the value. Relative gives a percentage of the parent scene width after
		/// margins, and Max gives the full scene width after margins; both leave min at 0 unless a
		/// constraint raises it. Auto takes the largest child min and max, then adds paddings and
		/// half of each side border pen. Example: scene 500, margins 10+10, Relative 50 gives max
		/// (500-20)*0.5 = 240 and returns Bounds(20, 260).
		/// </summary>
		public override Bounds GetBounds(Composition composition, IGraphics graphics)
		{
			Single min = 0f ;
			Single max = 0f ;
			// Margins are added to both ends of the result, so callers receive the outer width.
			Single offset = ( _margins == null ? 0f : _margins.Left + _margins.Right ) ;

			switch( _width.Type )
			{
				case WidthType.Fixed:
					FixedWidth fw = ( FixedWidth ) _width ;
					min = fw.Value ;
					max = min ;
					break;

				case WidthType.Relative:
					RelativeWidth rw = ( RelativeWidth ) _width ;
					max = composition.Scene.Width - offset ;
					max *= ( rw.Value / 100 );
					if( rw.Constraint != null )
					{
						min = rw.Constraint.Apply( min );
						max = rw.Constraint.Apply( max );
					}

					break;

				case WidthType.Max:
					max = composition.Scene.Width - offset ;
					break;

				case WidthType.Auto:
					// With no children, min and max stay 0 and the result is only the accumulated
					// offset.
					foreach( Element element in _content )
					{
						Bounds bounds = element.GetBounds( composition, graphics );
						if( min < bounds.Min )
						{
							min = bounds.Min;
						}
						if( max < bounds.Max )
						{
							max = bounds.Max;
						}
					}

					// Paddings and borders only count toward Auto width; the other width types
					// include just the margins in their offset.
					if( _paddings != null )
					{
						offset += ( _paddings.Left + _paddings.Right );
					}
					if( BordersResolved.HasLeft && BordersResolved.Left.Pen != null )
					{
						offset += ( BordersResolved.Left.Pen.Width / 2f );
					}
					if( BordersResolved.HasRight && BordersResolved.Right.Pen != null )
					{
						offset += ( BordersResolved.Right.Pen.Width / 2f );
					}
					break;
			}

			return new Bounds( min + offset, max + offset );
		}

		/// <summary>
		/// Works out the available width and height, then runs a state machine that persists in
		/// _state across calls. Start or FreshBreak leads to CheckOffset in Normal mode, otherwise
		/// to Create. Create builds the chamber and column widths, then Layout (Normal mode with
		/// Auto height) or Flush does the placing, and End returns Ok. Returning BreakBefore or
		/// ContentBreak leaves _state at FreshBreak, so the next call rebuilds the chamber for the
		/// new area.
		/// </summary>
		public override MeasureResult Measure( Composition composition, IGraphics graphics, MeasureMode mode )
		{
			Composition flowChamber = null;
			Bounds bounds = null ;
			Single availableWidth = 0f;
			
			// For Fixed width the margins are not subtracted; they are added around the value
			// instead. For Auto the fitted bounds include margins, so the margins are taken off
			// afterwards.
			switch( _width.Type )
			{
				case WidthType.Fixed:
					availableWidth = ( ( FixedWidth ) _width ).Value;
					break;

				case WidthType.Relative:
					RelativeWidth rw = ( RelativeWidth ) _width;
					availableWidth = composition.Scene.Width;
					if( _margins != null )
					{
						availableWidth -= ( _margins.Left + _margins.Right );
					}
					availableWidth *= ( rw.Value / 100 );
					if( rw.Constraint != null )
					{
						availableWidth = rw.Constraint.Apply( availableWidth );
					}
					break;

				case WidthType.Max:
					availableWidth = composition.Scene.Width;
					if( _margins != null )
					{
						availableWidth -= ( _margins.Left + _margins.Right );
					}
					break;

				case WidthType.Auto:
					bounds = GetBounds( composition, graphics ) ;
					availableWidth = bounds.Fit( composition.Scene.Width );
					if( _margins != null )
					{
						availableWidth -= ( _margins.Left + _margins.Right );
					}
					break;
			}

			// Margins wider than the scene would give a negative width, so it is clamped to 0.
			if( availableWidth < 0f )
			{
				availableWidth = 0f;
			}

			// This value stays in effect only for Auto height under MasterFlush, where the
			// residual height of the parent is not used.
			Single availableHeight = 65535f;
			switch( _height.Type )
			{
				case HeightType.Fixed:
					availableHeight = ( ( FixedHeight ) _height ).Value;
					break;

				// Example: residual 400, margins 10+10, Relative 50 gives (400-20)*0.5 = 190
				// before any constraint.
				case HeightType.Relative:
					RelativeHeight rh = ( RelativeHeight ) _height;
					availableHeight = composition.ResidualHeight;
					if( _margins != null )
					{
						availableHeight -= ( _margins.Top + _margins.Bottom );
					}
					availableHeight *= ( rh.Value / 100 );
					if( rh.Constraint != null )
					{
						availableHeight = rh.Constraint.Apply( availableHeight );
					}
					break;

				case HeightType.Max:
					availableHeight = composition.ResidualHeight;
					if( _margins != null )
					{
						availableHeight -= ( _margins.Top + _margins.Bottom );
					}
					break;

				case HeightType.Auto:
					// MasterFlush keeps the large default so forced content is not limited by the
					// space left in the parent.
					if( mode != MeasureMode.MasterFlush)
					{
						availableHeight = composition.ResidualHeight;
						if( _margins != null )
						{
							availableHeight -= ( _margins.Top + _margins.Bottom );
						}
					}
					break;
			}

			// Clamped like the width so a chamber never gets a negative height.
			if( availableHeight < 0f )
			{
				availableHeight = 0f;
			}

			// Runs until a state returns; a state that only sets the next state breaks out of the
			// switch and loops again.
			while( true )
			{
				switch( _state )
				{
					case MeasureState.Start:
					{
						// False means the flow starts in an area that may already hold other
						// content. In Flush mode with no residual height the flow goes straight to
						// End and places nothing.
						_freshBreak = false;
						switch( mode )
						{
							case MeasureMode.Normal:
								_state = MeasureState.CheckOffset;
								break;

							case MeasureMode.Flush:
								if( composition.ResidualHeight > 0f )
								{
									_state = MeasureState.Create;
								}
								else
								{
									_state = MeasureState.End;
								}
								break;

							case MeasureMode.MasterFlush:
								_state = MeasureState.Create;
								break;
						}

						break;
					}

					case MeasureState.FreshBreak:
					{
						// True tells Layout that the area was just opened for this flow. Content
						// that still does not fit is then forced in instead of breaking again,
						// which would otherwise repeat without end.
						_freshBreak = true;
						switch( mode )
						{
							case MeasureMode.Normal:
								_state = MeasureState.CheckOffset;
								break;

							case MeasureMode.Flush:
								if( composition.ResidualHeight > 0f )
								{
									_state = MeasureState.Create;
								}
								else
								{
									_state = MeasureState.End;
								}
								break;

							case MeasureMode.MasterFlush:
								_state = MeasureState.Create;
								break;
						}

						break;
					}

					case MeasureState.CheckOffset:
					{
						// Required height is the vertical margins, plus the whole computed height
						// when it is not Auto. Example: residual 100, margins 5+5, Fixed 120 gives
						// 130 > 100, so BreakBefore is returned before anything is built.
						Single requiredHeight = ( _margins == null ? 0f : _margins.Top + _margins.Bottom );
						if( _height.Type != HeightType.Auto )
						{
							requiredHeight += availableHeight;
						}
						if( composition.ResidualHeight < requiredHeight )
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
						// The chamber is rebuilt on every pass through Create, so a resumed call
						// never reuses the previous area's chamber.
						flowChamber = new Composition();
						flowChamber.Parent = composition ;
						flowChamber.Left = composition.Scene.Left ;
						flowChamber.Top = composition.Scene.Top ;
						flowChamber.Width = availableWidth;
						flowChamber.Height = availableHeight;
						flowChamber.Borders = BordersResolved ;
						flowChamber.Margins = _margins ;
						flowChamber.Paddings = _paddings ;
						flowChamber.Background = _background ;
						// Outside a panel the chamber sits below the parent's ActiveHeight and is
						// shifted by the margins. Inside a panel it takes its attached Left, Top
						// and Angle values, each defaulting to 0.
						if( _panel == null )
						{
							if( _margins != null )
							{
								flowChamber.Left += _margins.Left;
								flowChamber.Top += ( composition.ActiveHeight + _margins.Top );
							}
							else
							{
								flowChamber.Top += composition.ActiveHeight;
							}
						}
						else
						{
							PropertyCollection attachedProperties = _panel.AttachedProperties[ this ];
							flowChamber.Left += attachedProperties.GetValue( "Left", 0f );
							flowChamber.Top += attachedProperties.GetValue( "Top", 0f );
							flowChamber.RotationAngle = attachedProperties.GetValue( "Angle", 0f );
						}
						// Recomputes the scene after positioning; the column width passes below
						// read flowChamber.Scene.Width.
						flowChamber.ResetScene();
						// First pass: fixed columns (with margins) add to fixedTotal, and every
						// other kind adds its natural width to relativeTotal. Second pass: fixed
						// columns keep their value, and the others share the width left after the
						// fixed ones in proportion to their natural widths. Example: chamber and
						// parent scenes 600, one Fixed 100 and two Relative 50 with zero margins
						// gives relativeTotal 600, remaining 500, and each relative column
						// 300*500/600 = 250.
						if( _columns.Count > 0 )
						{
							Single fixedTotal = 0f;
							Single relativeTotal = 0f;
							foreach( FlowColumn iColumn in _columns )
							{
								Single marginsWidth = iColumn.MarginsResolved.Left + iColumn.MarginsResolved.Right;
								switch( iColumn.Width.Type )
								{
									case WidthType.Fixed:
										fixedTotal += ( ( ( FixedWidth ) iColumn.Width ).Value + marginsWidth );
										break;

									case WidthType.Relative:
										RelativeWidth relativeWidth = ( RelativeWidth ) iColumn.Width;
										Single columnWidth = ( ( composition.Scene.Width - marginsWidth ) * relativeWidth.Value / 100 );
										if( relativeWidth.Constraint != null )
										{
											columnWidth = relativeWidth.Constraint.Apply( columnWidth );
										}
										relativeTotal += ( columnWidth + marginsWidth );
										break;

									case WidthType.Max:
										relativeTotal += composition.Scene.Width;
										break;

									case WidthType.Auto:
										// Bounds is computed at most once here and reused; in Auto
										// width mode it was already filled while computing the
										// width.
										if( bounds == null )
										{
											bounds = GetBounds( composition, graphics );
										}
										relativeTotal += bounds.Max;
										break;
								}
							}
							Single remainingWidth = flowChamber.Scene.Width - fixedTotal;
							// Fixed columns wider than the chamber leave nothing to share, so the
							// other columns get only negative margins or zero share.
							if( remainingWidth < 0f )
							{
								remainingWidth = 0f;
							}
							foreach( FlowColumn iColumn in _columns )
							{
								Single marginsWidth = iColumn.MarginsResolved.Left + iColumn.MarginsResolved.Right;
								switch( iColumn.Width.Type )
								{
									case WidthType.Fixed:
										iColumn.ActiveWidth = ( ( FixedWidth ) iColumn.Width ).Value ;
										break;

									case WidthType.Relative:
										// Each proportional case is guarded so that a zero
										// relativeTotal never becomes a divisor.
										if( relativeTotal > 0f )
										{
											RelativeWidth relativeWidth = ( RelativeWidth ) iColumn.Width;
											Single columnWidth = ( ( composition.Scene.Width - marginsWidth ) * relativeWidth.Value / 100 );
											if( relativeWidth.Constraint != null )
											{
												columnWidth = relativeWidth.Constraint.Apply( columnWidth );
											}
											Single totalWidth = columnWidth + marginsWidth;
											iColumn.ActiveWidth = totalWidth * remainingWidth / relativeTotal - marginsWidth;
										}
										break;

									case WidthType.Max:
										if( relativeTotal > 0f )
										{
											iColumn.ActiveWidth = ( ( composition.Scene.Width * remainingWidth / relativeTotal ) - marginsWidth );
										}
										break;

									case WidthType.Auto:
										if( relativeTotal > 0f )
										{
											iColumn.ActiveWidth = ( bounds.Max * remainingWidth / relativeTotal - marginsWidth );
										}
										break;
								}
							}
						}

						// Only Normal mode with Auto height may split content across areas; every
						// other case places everything at once through Flush.
						if( mode == MeasureMode.Normal && _height.Type == HeightType.Auto )
						{
							_state = MeasureState.Layout;
						}
						else
						{
							_state = MeasureState.Flush;
						}

						break;
					}

					case MeasureState.Layout:
					{
						// Set when content remains that must continue in the next area; it makes
						// this state return ContentBreak.
						bool breakNext = false;
						if( _columns.Count > 0 )
						{
							bool columnBreak = false;
							int marker = _marker ;
							int count = _content.Count ;
							int columnIndex = 0 ;
							int columnCount = _columns.Count ;
							FlowColumn column = _columns[ columnIndex ] ;
							Composition columnBody = CreateColumnBody( flowChamber, column );
							// KeepSolid column path. A break in the last column outside a fresh
							// area resets every element from _marker through the current one and
							// returns BreakBefore, so the whole flow moves on intact. Otherwise
							// the flow moves to the next column.
							if( _keepSolid )
							{
								while( breakNext == false && marker < count )
								{
									Element element = _content[ marker ];
									if( element.Type == ElementType.FlowColumnBreak )
									{
										columnBreak = true;
									}
									else
									{
										columnBreak = false ;
									}
									MeasureResult result = element.Measure( columnBody, graphics, MeasureMode.Normal ) ;
									// A FlowColumnBreak element counts as a break even when it
									// measures Ok.
									if( columnBreak || result == MeasureResult.BreakBefore || result == MeasureResult.ContentBreak )
									{
										if( _freshBreak == false && columnIndex == columnCount - 1 )
										{
											for( Int32 index = _marker; index <= marker; index++ )
											{
												element = _content[ index ];
												element.Reset();
											}
											_state = MeasureState.FreshBreak;
											return MeasureResult.BreakBefore;
										}
										else
										{
											// The column break element itself is consumed. An
											// element that returned BreakBefore or ContentBreak is
											// not consumed, so it is measured again in the next
											// column.
											if( columnBreak )
											{
												marker++;
											}
											breakNext = true;
											columnIndex++;
											// With no column left, breakNext stays true and the
											// loop ends, leaving marker on the unfinished element.
											if( columnIndex < columnCount )
											{
												flowChamber.Scene.Left += ( column.ActiveWidth + column.MarginsResolved.Left + column.MarginsResolved.Right ) ;
												column = _columns[ columnIndex ] ;
												columnBody = CreateColumnBody( flowChamber, column ) ;
												breakNext = false ;
												// BreakBefore means the element placed nothing, so
												// it is reset to start over in the new column. A
												// ContentBreak element keeps its progress and
												// continues there.
												if( result == MeasureResult.BreakBefore )
												{
													element.Reset();
												}
											}
										}
									}
									else if( result == MeasureResult.Ok || result == MeasureResult.PageBreak )
									{
										marker++;
									}
								}
							}
							else
							{
								// Local copy that is cleared after the first element measures Ok.
								// Forcing then applies only while nothing in this area has been
								// placed.
								Boolean freshBreak = _freshBreak;
								while( breakNext == false && marker < count )
								{
									Element element = _content[ marker ];
									if( element.Type == ElementType.FlowColumnBreak )
									{
										columnBreak = true;
									}
									else
									{
										columnBreak = false ;
									}
									MeasureResult result = element.Measure( columnBody, graphics, MeasureMode.Normal ) ;

									if( columnBreak || result != MeasureResult.Ok )
									{
										// In a fresh area, on the last column, an element that
										// still wants BreakBefore is measured again in Flush mode
										// and consumed. This guarantees progress; the flow breaks
										// only if more elements remain.
										if( freshBreak && result == MeasureResult.BreakBefore && columnIndex == columnCount - 1 )
										{
											element.Measure( columnBody, graphics, MeasureMode.Flush ) ;
											marker++;
											if( marker < count )
											{
												breakNext = true;
											}
										}
										else
										{
											// A PageBreak result consumes the element and ends
											// this area without moving to another column.
											if( columnBreak || result == MeasureResult.PageBreak )
											{
												marker++;
											}
											breakNext = true;
											if( result != MeasureResult.PageBreak )
											{
												columnIndex++;
												if( columnIndex < columnCount )
												{
													flowChamber.Scene.Left += ( column.ActiveWidth + column.MarginsResolved.Left + column.MarginsResolved.Right ) ;
													column = _columns[ columnIndex ] ;
													columnBody = CreateColumnBody( flowChamber, column ) ;
													breakNext = false ;
													if( result == MeasureResult.BreakBefore )
													{
														element.Reset();
													}
												}
											}
										}
									}
									else
									{
										marker++;
										freshBreak = false ;
									}
								}
							}

							Boolean emptyColumns = true;
							// Bodies are created for the columns that were never reached, so every
							// column gets an area and matching borders or background.
							columnIndex++;
							for( ; columnIndex < columnCount; columnIndex++ )
							{
								flowChamber.Scene.Left += ( column.ActiveWidth + column.MarginsResolved.Left + column.MarginsResolved.Right ) ;
								column = _columns[ columnIndex ] ;
								columnBody = CreateColumnBody( flowChamber, column ) ;
							}

							// Each column body is first shrunk to its used height by removing its
							// residual. The tallest column, margins included, sets the row height.
							// Example: columns that used 120 and 80 of 300 with zero margins give
							// capturedHeight 120.
							Single capturedHeight = 0f;
							foreach( Area area in flowChamber.Content )
							{
								if( area is Composition )
								{
									area.Height -= ( ( Composition ) area ).ResidualHeight ;
								}
								if( area.Empty == false )
								{
									emptyColumns = false;
								}

								Single h = area.Height + area.MarginsResolved.Top + area.MarginsResolved.Bottom ;
								if( capturedHeight < h )
								{
									capturedHeight = h;
								}
							}
							flowChamber.ActiveHeight += capturedHeight;
							columnIndex = 0 ;
							// All column areas are stretched to the same height and aligned.
							// CreateColumnBody added them to the chamber in column order, so the
							// running columnIndex pairs each area with its FlowColumn.
							foreach( Area area in flowChamber.Content )
							{
								area.Height = ( capturedHeight - area.MarginsResolved.Top - area.MarginsResolved.Bottom );
								if( area is Composition )
								{
									area.ResetScene();
									column = _columns[ columnIndex ] ;
									Composition columnArea = ( Composition ) area ;
									Composition.AlignHorizontal( columnArea, column.AlignmentResolved, Layout.Vertical );
									Composition.AlignVertical( columnArea, column.AlignmentResolved, Layout.Vertical );
									columnIndex++;
								}
							}

							// The chamber is attached only when some column holds content. Panel
							// children do not advance the parent's ActiveHeight, so they do not
							// push later content down.
							if( emptyColumns == false )
							{
								composition.Content.Add( flowChamber );
								if( flowChamber.ResidualHeight > 0f )
								{
									flowChamber.Height -= flowChamber.ResidualHeight;
								}
								if( _panel == null )
								{
									composition.ActiveHeight += flowChamber.Height;
									if( _margins != null )
									{
										composition.ActiveHeight += ( _margins.Top + _margins.Bottom );
									}
								}
								flowChamber.ResetScene();
								Composition.AlignHorizontal( flowChamber, AlignmentResolved, Layout.Horizontal );
							}

							// Stored so the next Measure call resumes at the first element not yet
							// placed.
							_marker = marker;
						}
						else
						{
							// KeepSolid row path. BreakBefore in a fresh area discards the rows
							// and recomposes in Flush mode so the content is forced in.
							// BreakBefore elsewhere is passed up. ContentBreak outside a fresh
							// area resets from _marker through marker and moves the whole flow on;
							// in a fresh area the partial rows are kept.
							Int32 marker = _marker;
							if( _keepSolid )
							{
								MeasureResult result = ComposeRows( flowChamber, graphics, _content, ref marker, MeasureMode.Normal );
								if( result == MeasureResult.BreakBefore && _freshBreak )
								{
									flowChamber.Content.Clear() ;
									ComposeRows( flowChamber, graphics, _content, ref marker, MeasureMode.Flush );
								}
								else if( result == MeasureResult.BreakBefore )
								{
									_state = MeasureState.FreshBreak;
									return MeasureResult.BreakBefore;
								}
								else if( result == MeasureResult.ContentBreak )
								{
									if( _freshBreak == false )
									{
										for( Int32 index = _marker; index <= marker; index++ )
										{
											Element element = _content[ index ];
											element.Reset();
										}
										_state = MeasureState.FreshBreak;
										return MeasureResult.BreakBefore;
									}
									breakNext = true;
								}
							}
							else
							{
								// Without KeepSolid, partial rows are kept and the flow breaks.
								// Only a BreakBefore that places nothing, outside a fresh area, is
								// passed up unchanged.
								MeasureResult result = ComposeRows( flowChamber, graphics, _content, ref marker, MeasureMode.Normal );
								if( result != MeasureResult.Ok )
								{
									if( _freshBreak && result == MeasureResult.BreakBefore )
									{
										flowChamber.Content.Clear() ;
										ComposeRows( flowChamber, graphics, _content, ref marker, MeasureMode.Flush );
									}
									else
									{
										if( result == MeasureResult.BreakBefore )
										{
											_state = MeasureState.FreshBreak;
											return MeasureResult.BreakBefore;
										}
										breakNext = true;
									}
								}
							}

							// ComposeRows removes empty row bodies, so an empty chamber means
							// nothing was placed and nothing is attached.
							Boolean emptyContent = ( flowChamber.Content.Count == 0 );
							if( emptyContent == false )
							{
								composition.Content.Add( flowChamber );
								if( flowChamber.ResidualHeight > 0f )
								{
									flowChamber.Height -= flowChamber.ResidualHeight;
								}
								if( _panel == null )
								{
									composition.ActiveHeight += flowChamber.Height;
									if( _margins != null )
									{
										composition.ActiveHeight += ( _margins.Top + _margins.Bottom );
									}
								}
								flowChamber.ResetScene();
								// Each row body is aligned with the flow's own alignment, since
								// rows have no per-column settings.
								foreach( Area area in flowChamber.Content )
								{
									if( area is Composition )
									{
										area.ResetScene();
										Composition.AlignHorizontal( ( Composition ) area, AlignmentResolved, Layout.Horizontal );
										Composition.AlignVertical( ( Composition ) area, AlignmentResolved, Layout.Horizontal );
									}
								}
							}

							_marker = marker ;
						}

						// Returning ContentBreak with _state at FreshBreak makes the next call
						// continue in a fresh area from _marker.
						if( breakNext )
						{
							_state = MeasureState.FreshBreak;
							return MeasureResult.ContentBreak;
						}
						else
						{
							_state = MeasureState.End;
						}

						break;
					}

					case MeasureState.Flush:
					{
						// Places all remaining content with no further break. Once the last column
						// has been passed, measureMode becomes MasterFlush, so unfinished elements
						// are measured again in the last column body without height limits.
						if( _columns.Count > 0 )
						{
							Int32 marker = _marker;
							Int32 count = _content.Count;
							Int32 columnIndex = 0;
							Int32 columnCount = _columns.Count;
							FlowColumn column = _columns[ columnIndex ];
							Composition columnBody = CreateColumnBody( flowChamber, column ) ;
							Boolean columnBreak = false;
							MeasureMode measureMode = MeasureMode.Normal;
							while( marker < count )
							{
								Element element = _content[ marker ] ;
								if( element.Type == ElementType.FlowColumnBreak )
								{
									columnBreak = true;
								}
								else
								{
									columnBreak = false ;
								}
								MeasureResult result = element.Measure( columnBody,  graphics, measureMode );
								// Unlike Layout, nothing here returns early. A non-Ok element that
								// is not consumed is retried in the next column, or in MasterFlush
								// mode once no column is left.
								if( columnBreak || result != MeasureResult.Ok )
								{
									if( columnBreak || result == MeasureResult.PageBreak )
									{
										marker++;
									}
									if( result != MeasureResult.PageBreak )
									{
										columnIndex++;
										if( columnIndex < columnCount )
										{
											flowChamber.Scene.Left += ( column.ActiveWidth + column.MarginsResolved.Left + column.MarginsResolved.Right ) ;
											column = _columns[ columnIndex ] ;
											columnBody = CreateColumnBody( flowChamber, column ) ;
										}
										else
										{
											measureMode = MeasureMode.MasterFlush;
										}
									}
								}
								else
								{
									marker++;
								}
							}

							columnIndex++;
							for( ; columnIndex < columnCount; columnIndex++ )
							{
								flowChamber.Scene.Left += ( column.ActiveWidth + column.MarginsResolved.Left + column.MarginsResolved.Right ) ;
								column = _columns[ columnIndex ] ;
								columnBody = CreateColumnBody( flowChamber, column ) ;
							}

							Single capturedHeight = 0f;
							// A non-Auto flow keeps its computed height: the chamber height minus
							// vertical paddings and half of the top and bottom border pens. An
							// Auto flow uses the tallest column instead.
							if( _height.Type != HeightType.Auto )
							{
								capturedHeight = flowChamber.Height;
								if( _paddings != null )
								{
									capturedHeight -= ( _paddings.Top + _paddings.Bottom );
								}
								if( BordersResolved != null )
								{
									if( BordersResolved.HasTop )
									{
										if( BordersResolved.Top.Pen != null )
										{
											capturedHeight -= ( BordersResolved.Top.Pen.Width / 2 );
										}
									}
									if( BordersResolved.HasBottom )
									{
										if( BordersResolved.Bottom.Pen != null )
										{
											capturedHeight -= ( BordersResolved.Bottom.Pen.Width / 2 );
										}
									}
								}
							}
							else
							{
								foreach( Area area in flowChamber.Content )
								{
									if( area is Composition )
									{
										area.Height -= ( ( Composition ) area ).ResidualHeight;
									}
									Single h = area.Height + area.MarginsResolved.Top + area.MarginsResolved.Bottom;
									if( capturedHeight < h )
									{
										capturedHeight = h;
									}
								}
							}
							flowChamber.ActiveHeight += capturedHeight;
							columnIndex = 0;
							foreach( Area area in flowChamber.Content )
							{
								area.Height = ( capturedHeight - area.MarginsResolved.Top - area.MarginsResolved.Bottom );
								if( area is Composition )
								{
									area.ResetScene();
									column = _columns[ columnIndex ] ;
									Composition.AlignHorizontal( ( Composition ) area, column.AlignmentResolved, Layout.Vertical );
									Composition.AlignVertical( ( Composition ) area, column.AlignmentResolved, Layout.Vertical );
									columnIndex++;
								}
							}
							composition.Content.Add( flowChamber );
							// Only an Auto height chamber is shrunk to its content; fixed,
							// relative and max heights keep their full size.
							if( _height.Type == HeightType.Auto && flowChamber.ResidualHeight > 0f )
							{
								flowChamber.Height -= flowChamber.ResidualHeight;
							}
							if( _panel == null )
							{
								composition.ActiveHeight += flowChamber.Height;
								if( _margins != null )
								{
									composition.ActiveHeight += ( _margins.Top + _margins.Bottom );
								}
							}
							flowChamber.ResetScene();
							Composition.AlignHorizontal( flowChamber, AlignmentResolved, Layout.Horizontal );

							_marker = marker;
						}
						else
						{
							Int32 marker = _marker;
							// Row path of Flush: MasterFlush makes ComposeRows place every
							// remaining element, including past PageBreak elements.
							ComposeRows( flowChamber, graphics, _content, ref marker, MeasureMode.MasterFlush );
							composition.Content.Add( flowChamber );
							if( _height.Type == HeightType.Auto && flowChamber.ResidualHeight > 0f )
							{
								flowChamber.Height = flowChamber.Height - flowChamber.ResidualHeight;
							}
							if( _panel == null )
							{
								composition.ActiveHeight += flowChamber.Height;
								if( _margins != null )
								{
									composition.ActiveHeight += ( _margins.Top + _margins.Bottom );
								}
							}
							flowChamber.ResetScene();
							foreach( Area area in flowChamber.Content )
							{
								if( area is Composition )
								{
									area.ResetScene();
									Composition.AlignHorizontal( ( Composition ) area, AlignmentResolved, Layout.Horizontal );
									Composition.AlignVertical( ( Composition ) area, AlignmentResolved, Layout.Horizontal );
								}
							}

							_marker = marker ;
						}
						
						_state = MeasureState.End;
						break;
					}

					case MeasureState.End:
					{
						return MeasureResult.Ok;
					}
				}
			}
		}

		/// <summary>
		/// The visitor sees the flow first, then each column, then the content in order, and
		/// finally Exit for the flow.
		/// </summary>
		public override void Process( Visitor visitor )
		{
			visitor.Process( this );

			foreach( FlowColumn column in _columns )
			{
				column.Process( visitor );
			}

			foreach( Element element in _content )
			{
				element.Process( visitor );
			}

			visitor.Exit( this );
		}

		/// <summary>
		/// Clears layout progress in the columns and children and sets _marker to 0, so a new
		/// Measure pass starts from the first element.
		/// </summary>
		public override void Reset()
		{
			foreach( FlowColumn column in _columns )
			{
				column.Reset();
			}

			foreach( Element element in _content )
			{
				element.Reset();
			}

			_marker = 0 ;

			base.Reset() ;
		}

		/// <summary>
		/// Lays elements from marker left to right into row bodies stacked inside body; each row is
		/// as tall as its tallest element. A row closes on a row or page break element, or when the
		/// next element's fitted width would overflow. The first element of a row is always
		/// accepted, so marker keeps moving. Returns Ok when every element is placed, and
		/// ContentBreak on a page break in Normal mode. If an element breaks, it returns
		/// ContentBreak when rows remain and BreakBefore otherwise.
		/// </summary>
		private static MeasureResult ComposeRows( Composition body, IGraphics graphics, ElementCollection content, ref Int32 marker, MeasureMode mode )
		{
			Single availableWidth = body.Scene.Width;
			Single occupiedWidth = 0f;
			Single occupiedHeight = 0f;
			Composition rowBody = CreateRowBody( body ) ;
			Int32 fitCount = 0;
			Int32 index = marker;
			Int32 count = content.Count;
			while( index < count )
			{
				Element element = content[ index ];
				if( element.Type == ElementType.FlowRowBreak || element.Type == ElementType.PageBreak )
				{
					// A row holding elements takes its tallest height; an empty row body is
					// dropped, so two breaks in a row leave no blank row.
					if( rowBody.Content.Count > 0 )
					{
						rowBody.Height = occupiedHeight ;
						body.ActiveHeight += occupiedHeight;
					}
					else
					{
						body.Content.RemoveAt( body.Content.Count - 1 );
					}
					// marker moves past the break element so a resumed call does not handle it
					// twice.
					marker = ++index;

					if( mode == MeasureMode.Normal && element.Type == ElementType.PageBreak )
					{
						return MeasureResult.ContentBreak;
					}
					else
					{
						fitCount = 0;
						occupiedWidth = 0f;
						occupiedHeight = 0f;
						rowBody = CreateRowBody( body );
					}
				}
				else
				{
					IBlock iBlock = null;
					if( element is IBlock )
					{
						iBlock = ( IBlock ) element ;
					}
					Single width = 0f;
					if( iBlock != null )
					{
						// Width is the fitted width without margins, and the margins are added to
						// occupiedWidth separately. Non-IBlock elements count as zero width.
						width = ( iBlock.GetBounds( body, graphics ).Fit( availableWidth ) - iBlock.MarginsResolved.Left - iBlock.MarginsResolved.Right );
					}
					occupiedWidth += width ;
					if( iBlock != null )
					{
						occupiedWidth += ( iBlock.MarginsResolved.Left + iBlock.MarginsResolved.Right );
					}

					// Example: available 300, elements 120, 120 and 120 wide. The first two give
					// 240 ≤ 300, the third makes 360 and closes the row. fitCount == 0 lets a
					// single element wider than the row still be placed.
					if( occupiedWidth <= availableWidth || fitCount == 0 )
					{
						MeasureResult result = element.Measure( rowBody, graphics, mode );
						switch( result )
						{
							case MeasureResult.Ok:
								// occupiedHeight keeps the tallest element of the row.
								// ActiveHeight is then cleared so the next element is measured
								// from the row's top, one step to the right.
								if( occupiedHeight < rowBody.ActiveHeight )
								{
									occupiedHeight = rowBody.ActiveHeight ;
								}
								rowBody.Scene.Left += width ;
								if( iBlock != null )
								{
									rowBody.Scene.Left += ( iBlock.MarginsResolved.Left + iBlock.MarginsResolved.Right ) ;
								}
								rowBody.ActiveHeight = 0f ;
								index++;
								fitCount++;
								break;

							case MeasureResult.BreakBefore:
							case MeasureResult.ContentBreak:
								// The current row body is always the last item of body.Content. It
								// is removed, and its elements from marker through index are reset
								// so they can be measured again; rows closed earlier stay in
								// place.
								body.Content.RemoveAt( body.Content.Count - 1 );
								for( Int32 iElement = marker; iElement <= index; iElement++ )
								{
									element = content[ iElement ] ;
									element.Reset();
								}
								if( body.Content.Count == 0 )
								{
									return MeasureResult.BreakBefore;
								}
								else
								{
									return MeasureResult.ContentBreak;
								}
						}
					}
					else
					{
						// The overflowing element is not consumed: index stays the same, so it
						// opens the next row, and marker now marks the start of that row.
						rowBody.Height = occupiedHeight;
						body.ActiveHeight += occupiedHeight;
						marker = index;
						
						fitCount = 0;
						occupiedWidth = 0f;
						occupiedHeight = 0f;
						rowBody = CreateRowBody( body ) ;
					}
				}
			}

			// Closes the last row, or drops its body when the loop ended right after a break.
			if( rowBody.Content.Count > 0 )
			{
				rowBody.Height = occupiedHeight ;
				body.ActiveHeight += occupiedHeight;
			}
			else
			{
				body.Content.RemoveAt( body.Content.Count - 1 );
			}
			marker = index;

			return MeasureResult.Ok ;
		}

		/// <summary>
		/// The column body starts at the chamber's current Scene.Left, which callers move right by
		/// each previous column's width and margins. It sits below the chamber's ActiveHeight, is
		/// ActiveWidth wide, and gets the residual height minus the column's vertical margins.
		/// </summary>
		private static Composition CreateColumnBody( Composition composition, FlowColumn column )
		{
			Composition body = new Composition() ;
			body.Left = composition.Scene.Left + column.MarginsResolved.Left;
			body.Top = composition.Scene.Top + composition.ActiveHeight + column.MarginsResolved.Top ;
			body.Width = column.ActiveWidth;
			body.Height = composition.ResidualHeight - column.MarginsResolved.Top - column.MarginsResolved.Bottom;
			body.Borders = column.Borders;
			body.Margins = column.MarginsResolved;
			body.Paddings = column.Paddings;
			body.Background = column.Background ;
			body.ResetScene() ;
			composition.Content.Add( body ) ;
			body.Parent = composition ;
			return body ;
		}

		/// <summary>
		/// A Fake body spanning the full scene width below the content placed so far, so each new
		/// row stacks under the rows whose height was added to ActiveHeight.
		/// </summary>
		private static Composition CreateRowBody( Composition composition )
		{
			Composition body = new Composition();
			body.Fake = true ;
			body.Left = composition.Scene.Left ;
			body.Top = composition.Scene.Top + composition.ActiveHeight ;
			body.Width = composition.Scene.Width ;
			body.Height = composition.ResidualHeight ;
			body.ResetScene() ;
			composition.Content.Add( body ) ;
			body.Parent = composition ;
			return body ;
		}

		#region Member Variables

		/// <summary>
		/// Static and shared by every Flow without its own alignment, so a change to this instance
		/// would reach all of them.
		/// </summary>
		private static ContentAlignment DefaultAlignment = new ContentAlignment();

		#endregion // Member Variables
	}

}
