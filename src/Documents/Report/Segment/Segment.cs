/*
 * Builds a report segment: a block that owns an ordered list of child elements plus separate lists
 * of headers and footers, and lays them out into the compositions it is handed. The Add methods
 * append children to the content list in call order, and most of them point the child back at this
 * segment. Measure is a resumable state machine that the caller invokes repeatedly. Each call
 * emits at most one bordered area, stacking a header copy, a body and a footer copy, and returns
 * BreakBefore, ContentBreak or Ok. Progress between calls lives in _marker, _bodyCounter and the
 * per-run header and footer queues, which Reset clears.
 */
using System;
using System.Collections.Generic;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.Projection;
using D = Infragistics.Documents.Report;

namespace Infragistics.Documents.Report.Segment
{
	internal class Segment : DecoratedBlock, ISegment
	{
		/// <summary>
		/// Shared fallback that AlignmentResolved returns when no alignment was set, so layout can
		/// read an alignment without creating one on this segment.
		/// </summary>
		private static ContentAlignment DefaultAlignment = new ContentAlignment();

		private ContentAlignment _alignment;
		private bool _stretch;
		/// <summary>
		/// Headers and footers are kept out of _content; Measure places them around the body
		/// instead of in the content flow.
		/// </summary>
		private SegmentHeaderCollection _headers;
		private SegmentFooterCollection _footers;
		private ElementCollection _content;
		/// <summary>
		/// Per-run queue of headers, one slot per area produced. Start copies _headers in, and a
		/// header with Repeat is appended again each time it is used. Example: with one repeating
		/// header H, the queue grows [H], [H,H], [H,H,H] as areas 0, 1 and 2 are built; without
		/// Repeat, only area 0 gets it.
		/// </summary>
		private SegmentHeaderCollection _bodyHeaders;
		/// <summary>
		/// Same queue scheme as _bodyHeaders, applied to footers.
		/// </summary>
		private SegmentFooterCollection _bodyFooters;
		/// <summary>
		/// Index into both queues. It advances only when an area is actually added to the parent
		/// composition.
		/// </summary>
		private int _bodyCounter;
		/// <summary>
		/// Index of the first child in _content not yet fully placed; Layout and Flush resume from
		/// here on the next call.
		/// </summary>
		private int _marker;
		private Object parent;
		
		public Segment( D.Report report ) : base( report )
		{
			_headers = new SegmentHeaderCollection();
			_footers = new SegmentFooterCollection();
			_content = new ElementCollection();
			_bodyHeaders = new SegmentHeaderCollection();
			_bodyFooters = new SegmentFooterCollection();
		}
		
		public ContentAlignment Alignment
		{
			get
			{
				// Reading Alignment creates and keeps an instance, so after any read
				// AlignmentResolved returns that instance rather than the shared default.
				if ( _alignment == null )
					_alignment = new ContentAlignment();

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
				if ( _alignment == null )
					return DefaultAlignment;
				else
					return _alignment;
			}
		}
		
		public Object Parent
		{
			get
			{
				return parent;
			}
		}
		
		public bool Stretch
		{
			get
			{
				return _stretch;
			}
			
			set
			{
				_stretch = value;
			}
		}
		
		public D.Band.IBand AddBand()
		{
			D.Band.Band band = new D.Band.Band( _report );
			_content.Add( band );
			band.InitializeParent( this );
			return band;
		}
		
		public D.ICanvas AddCanvas()
		{
			D.Canvas canvas = new D.Canvas( _report );
			_content.Add( canvas );
			canvas.InitializeParent( this );
			return canvas;
		}
		
		public D.IChain AddChain()
		{
		    D.Chain chain = new D.Chain( _report );
		    _content.Add( chain );
		    chain.InitializeParent( this );
		    return chain;
		}
		
		public D.ICondition AddCondition( D.IContainer container, bool fit )
		{
			if ( container == null )
				throw new ArgumentNullException( "container" );

			// The cast means only the library's own Container type is accepted; any other
			// IContainer implementation throws InvalidCastException.
			Container c = (Container) container;

			D.Condition condition =
				new D.Condition( _report, c, fit );

			// The condition is registered both on the container and in this segment's content
			// flow, and no parent link is set for it.
			c.Conditions.Add( condition );

			_content.Add( condition );
			
			return condition;
		}
		
		public D.IContainer AddContainer( String name )
		{
			if ( name == null )
				throw new ArgumentNullException( "name" );

			D.Container container = new D.Container( _report, name );
			_content.Add( container );
			container.InitializeParent( this );
			return container;
		}
		
		public void AddDummy()
		{
			// Dummy, page break, gap, rule, stretcher and metafile children are added without a
			// parent link.
			_content.Add( new D.Dummy( _report ) );
		}
		
		public D.Flow.IFlow AddFlow()
		{
			D.Flow.Flow flow = new D.Flow.Flow( _report );
			_content.Add( flow );
			flow.InitializeParent( this );
			return flow;
		}
		
		public ISegmentFooter AddFooter()
		{
			 SegmentFooter footer = new SegmentFooter( _report );
			 _footers.Add( footer );
			 return footer;
		}
		
		public IGap AddGap()
		{
		    D.Gap gap = new Gap( _report );
		    _content.Add( gap );
		    return gap;
		}
		
		public D.Grid.IGrid AddGrid()
        {
		    D.Grid.Grid grid = new D.Grid.Grid( _report );
		    _content.Add( grid );
		    grid.InitializeParent( this );
		    return grid;
        }
		
		public D.IGroup AddGroup()
		{
		    D.Group group = new D.Group( _report );
		    _content.Add( group );
		    group.InitializeParent( this );
		    return group;
		}
		
		public ISegmentHeader AddHeader()
		{
			 SegmentHeader header = new SegmentHeader( _report );
			 _headers.Add( header );
			 return header;
		}
		
		public D.IImage AddImage( Graphics.Image image )
		{
			if ( image == null )
				throw new ArgumentNullException( "image" );

			D.Image picture = 
				new D.Image( _report, image );

			_content.Add( picture );
			picture.InitializeParent( this );

			return picture;
		}
		
		public D.Index.IIndex AddIndex()
		{
			D.Index.Index index = new D.Index.Index( _report );

			// Only the first index per report is placed and registered. Later calls still return a
			// new index, but it is neither in the content nor on the report.
			if ( _report.Index == null )
			{
				_content.Add( index );
				_report.Index = index;
			}

			return index;
		}
		
		public D.List.IList AddList()
		{
		    D.List.List list = new D.List.List( _report );
		    _content.Add( list );
		    list.InitializeParent( this );
		    return list;
		}
		
		public IMetafile AddMetafile( Graphics.Metafile metafile )
		{
			if ( metafile == null )
				throw new ArgumentNullException( "metafile" );

			D.Metafile picture = 
				new D.Metafile( _report, metafile );

		    _content.Add( picture );

			return picture;
		}
		
		public void AddPageBreak()
		{
			_content.Add( new D.PageBreak( _report ) );
		}
		
		public D.QuickList.IQuickList AddQuickList()
		{
		    D.QuickList.QuickList list = new D.QuickList.QuickList( _report );
		    _content.Add( list );
		    list.InitializeParent( this );
		    return list;
		}
		
		public IQuickImage AddQuickImage( Graphics.Image image )
		{
			if ( image == null )
				throw new ArgumentNullException( "image" );

			D.QuickImage quickImage =
				new D.QuickImage( _report, image );
			
			_content.Add( quickImage );
			quickImage.InitializeParent( this );
			
			return quickImage;
		}
		
		public D.QuickTable.IQuickTable AddQuickTable()
		{
		    D.QuickTable.QuickTable table = new D.QuickTable.QuickTable( _report );
		    _content.Add( table );
		    table.InitializeParent( this );
		    return table;
		}
		
		public D.QuickText.IQuickText AddQuickText( String text )
		{
			if ( text == null )
				throw new ArgumentNullException( "text" );

			D.QuickText.QuickText quickText =
				new D.QuickText.QuickText( _report, text );
			
			_content.Add( quickText );
			quickText.InitializeParent( this );
			
			return quickText;
		}
		
		public D.IRotator AddRotator()
		{
			D.Rotator rotator = new D.Rotator( _report );
			_content.Add( rotator );
			rotator.InitializeParent( this );

			return rotator;
		}
		
		public D.IRule AddRule()
		{
		    D.Rule rule = new D.Rule( _report );
		    _content.Add( rule );
		    return rule;
		}
		
		public ISegment AddSegment()
		{
		    D.Segment.Segment segment = new Segment( _report );
		    _content.Add( segment );
		    segment.InitializeParent( this );
		    return segment;
		}
		
		public D.ISite AddSite()
		{
		    D.Site site = new D.Site( _report );
		    _content.Add( site );
		    site.InitializeParent( this );
		    return site;
		}

		public D.IStretcher AddStretcher()
		{
		    D.Stretcher stretcher = new D.Stretcher( _report ); 
		    _content.Add( stretcher );
		    return stretcher;
		}
		
		public D.Table.ITable AddTable()
		{
		    D.Table.Table table = new D.Table.Table( _report );
		    _content.Add( table );
		    table.InitializeParent( this );
		    return table;
		}
		
		public D.Text.IText AddText()
		{
		    D.Text.Text text = new D.Text.Text( _report );
		    _content.Add( text );
		    text.InitializeParent( this );
		    return text;
		}
		
		public D.TOC.ITOC AddTOC()
		{
			D.TOC.TOC toc = new D.TOC.TOC( _report );

			// Same first-one-wins rule as AddIndex, applied to the report's TOC.
			if ( _report.TOC == null )
			{
				_content.Add( toc );
				_report.TOC = toc;
			}

			return toc;
		}
		
		public D.Tree.ITree AddTree()
		{
		    D.Tree.Tree tree = new D.Tree.Tree( _report );
		    _content.Add( tree );
		    tree.InitializeParent( this );
		    return tree;
		}
		
		public void InitializeParent( Object parent )
		{
			if ( parent == null )
				throw new ArgumentNullException( "parent" );

			this.parent = parent;
		}
		
		public override MeasureResult Measure( Composition composition, IGraphics graphics, MeasureMode mode )
		{
			// These locals carry what Create builds into Layout or Flush. That works only because
			// those states are reached by continue within the same call.
			Composition area = null;
			Composition header = null;
			Composition footer = null;
			Composition body = null;

			while ( true )
			{
				switch ( _state )
				{
					// Start seeds the header and footer queues, then routes by mode. In Flush
					// mode, a composition with no residual height ends at once with Ok;
					// MasterFlush lays out regardless.
					case MeasureState.Start :
						_freshBreak = false;

						foreach ( SegmentHeader h in _headers )
						{
							_bodyHeaders.Add( h );
						}

						foreach ( SegmentFooter f in _footers )
						{
							_bodyFooters.Add( f );
						}

						switch ( mode )
						{
							case MeasureMode.Normal :
								_state = MeasureState.CheckOffset;
								continue;
							
							case MeasureMode.Flush :
								if ( composition.ResidualHeight > 0.0f )
									_state = MeasureState.Create;
								else
									_state = MeasureState.End;
								continue;

							case MeasureMode.MasterFlush :
								_state = MeasureState.Create;
								continue;
						}
						continue;

					// Reached on the call after this segment returned a break, so the caller is on
					// a new page. It routes like Start but does not reseed the queues, and it sets
					// _freshBreak so Layout can force a child that fits nowhere.
					case MeasureState.FreshBreak :
						_freshBreak = true;

						switch ( mode )
						{
							case MeasureMode.Normal :
								_state = MeasureState.CheckOffset;
								continue;
							
							case MeasureMode.Flush :
								if ( composition.ResidualHeight > 0.0f )
									_state = MeasureState.Create;
								else
									_state = MeasureState.End;
								continue;

							case MeasureMode.MasterFlush :
								_state = MeasureState.Create;
								continue;
						}
						continue;

					case MeasureState.CheckOffset :
					{
						// The page must hold at least the vertical margins, or the whole segment
						// asks to move. Example: margins of 10 top and 10 bottom with 15 left
						// gives BreakBefore.
						float offset = 
							(
							_margins == null ? 
							0.0f : 
							_margins.Top + _margins.Bottom
							);
					
						if ( composition.ResidualHeight < offset )
						{
							_state = MeasureState.FreshBreak;
							return MeasureResult.BreakBefore;
						}
						else
						{
							_state = MeasureState.Create;
							continue;
						}
					}

					case MeasureState.Create :
						// The area fills everything left below the current active height, inset by
						// the margins. Example: scene top 0, active height 100, residual 300 and
						// margins of 5 give top 105 and height 290.
						area = new Composition();
						area.Parent = composition;
						
						if ( _margins != null )
						{
							area.Left = composition.Scene.Left + _margins.Left;
							area.Top = 
								composition.Scene.Top + 
								composition.ActiveHeight + 
								_margins.Top;
							
							area.Width = 
								composition.Scene.Width - 
								_margins.Left - 
								_margins.Right;
							
							area.Height = 
								composition.ResidualHeight - 
								_margins.Top - 
								_margins.Bottom;
						}
						else
						{
							area.Left = composition.Scene.Left;
							area.Top = composition.Scene.Top + composition.ActiveHeight;
							area.Width = composition.Scene.Width;
							area.Height = composition.ResidualHeight;
						}
						
						area.Borders = BordersResolved;
						area.Margins = _margins;
						area.Paddings = _paddings;
						area.Background = _background;
						area.ResetScene();

						// The next state is set before the body is built; the continue at the end
						// of this case then runs Layout or Flush with the locals filled in.
						switch ( mode )
						{
						    case MeasureMode.Normal :
						        _state = MeasureState.Layout;
						        break;
						    
							case MeasureMode.Flush :
							case MeasureMode.MasterFlush :
							    _state = MeasureState.Flush;
								break;
						}
						
						body = new Composition();
						body.Parent = area;
						body.Left = area.Scene.Left;
						body.Top = area.Scene.Top;
						body.Width = area.Scene.Width;
						body.Height = area.Scene.Height;
						
						if ( _bodyCounter < _bodyHeaders.Count )
						{
						    SegmentHeader segmentHeader = _bodyHeaders[_bodyCounter];
						    
						    if ( segmentHeader.Content.Count > 0 )
						    {
						        if ( segmentHeader.Repeat )
						            _bodyHeaders.Add( segmentHeader );

						        // The header is measured in MasterFlush into a Fake composition as
						        // tall as the area, then trimmed to what it used. Example: in a
						        // 290-high scene, the header leaves 250 residual, so its height
						        // becomes 40 and the body drops to 250.
						        header = new Composition();
						        header.Parent = area;
						        header.Fake = true;
						        header.Left = area.Scene.Left;
						        header.Top = area.Scene.Top;
						        header.Width = area.Scene.Width;
						        header.Height = area.Scene.Height;
						        header.ResetScene();
								segmentHeader.Reset();
						        segmentHeader.Measure( header, graphics, MeasureMode.MasterFlush );
						        
						        if ( header.ResidualHeight > 0.0f )
						            header.Height = 
						                header.Height - 
					 		            header.ResidualHeight;
    
						        body.Height = body.Height - header.Height;
						    }
						}
						
						if ( _bodyCounter < _bodyFooters.Count )
						{
						    SegmentFooter segmentFooter = _bodyFooters[_bodyCounter];
						    
						    if ( segmentFooter.Content.Count > 0 )
						    {
						        if ( segmentFooter.Repeat )
						            _bodyFooters.Add( segmentFooter );

						        // The footer is sized the same way. Both pieces stay at the area's
						        // top until Layout or Flush moves them below the body.
						        footer = new Composition();
						        footer.Parent = area;
						        footer.Fake = true;
						        footer.Left = area.Scene.Left;
						        footer.Top = area.Scene.Top;
						        footer.Width = area.Scene.Width;
						        footer.Height = area.Scene.Height;
						        footer.ResetScene();
						        segmentFooter.Reset();
						        segmentFooter.Measure( footer, graphics, MeasureMode.MasterFlush );
						        
						        if ( footer.ResidualHeight > 0.0f )
						            footer.Height = 
						                footer.Height - 
					 		            footer.ResidualHeight;
    
						        body.Height = body.Height - footer.Height;
						    }
						}
						
						body.ResetScene();
						continue;

					case MeasureState.Layout :
					{
						bool stop = false;
						// fresh stays true only until the first child returns Ok, so forcing
						// applies just to the child at the top of a fresh page.
						bool fresh = _freshBreak;
						int marker = _marker;
						int count = _content.Count;
						
						while ( !stop && marker < count )
						{
						    Element element = _content[marker];
						    D.MeasureResult result = element.Measure( body, graphics, MeasureMode.Normal );

						    if ( result != MeasureResult.Ok )
							{
							    // A child that reports BreakBefore at the top of a fresh page
							    // cannot fit anywhere. It is flushed into the body and skipped,
							    // and if more children remain, layout stops and resumes on the
							    // next page.
							    if ( fresh && result == MeasureResult.BreakBefore )
						        {
						            element.Measure( body, graphics, MeasureMode.Flush );
						            marker++;
						            
						            if ( marker < count )
						                stop = true;
						        }
						        else
						        {
						            // Nothing has been placed yet in this call and the first child
						            // wants to move, so the segment itself moves. _marker is left
						            // unchanged, so the same child is retried after the break.
						            if ( _marker == marker && result == MeasureResult.BreakBefore )
						            {
						                _state = MeasureState.FreshBreak;
						                return MeasureResult.BreakBefore;
						            }
						            else if ( result == MeasureResult.PageBreak )
						            {
						            	// A page break child is consumed so the next call resumes
						            	// after it. Any other break stops without advancing, so
						            	// that child resumes where it left off.
						            	marker++;
						            }
						            
						            stop = true;
						        }
							}
							else
							{
							    marker++;
							    fresh = false;
							}
						}
						
						// An area whose body received nothing is dropped: it is not added and
						// _bodyCounter stays put, even though Create has already requeued any
						// repeating header or footer.
						bool empty = ( body.Content.Count == 0 );

						if ( !empty )
						{
							composition.Content.Add( area );
							_bodyCounter++;
							
							if ( header != null )
							{
							    area.Content.Add( header );
							    header.Parent = area;
							    header.Top = area.Scene.Top + area.ActiveHeight;
							    area.ActiveHeight = area.ActiveHeight + header.Height;
							}
							
							area.Content.Add( body );
							body.Parent = area;

						    // Without Stretch, the body shrinks to its content; with Stretch, it
						    // keeps all remaining height, so a footer lands at the bottom of the
						    // area.
						    if ( !_stretch && body.ResidualHeight > 0.0f )
						    {
						        body.Height = 
						            body.Height - 
					 		        body.ResidualHeight;
						    }

							body.Top = area.Scene.Top + area.ActiveHeight;
							area.ActiveHeight = area.ActiveHeight + body.Height;
							body.ResetScene();

							// Alignment works inside the final body box, so it must follow the
							// trim above.
							Composition.AlignHorizontal( body, AlignmentResolved, Layout.Vertical );
							Composition.AlignVertical( body, AlignmentResolved, Layout.Vertical );

							if ( footer != null )
							{
							    area.Content.Add( footer );
							    footer.Parent = area;
							    footer.Top = area.Scene.Top + area.ActiveHeight;
							    area.ActiveHeight = area.ActiveHeight + footer.Height;
							}

							// The area is trimmed to what header, body and footer used, and the
							// parent then advances by that height plus both margins. Example: an
							// area of 290 with 200 used becomes 200, and with margins of 5 and 5,
							// ActiveHeight grows by 210.
							if ( area.ResidualHeight > 0.0f )
							{
								area.Height =
									area.Height - 
					 				area.ResidualHeight;
							}

							composition.ActiveHeight = 
								composition.ActiveHeight + area.Height;
							
							if ( _margins != null )
							    composition.ActiveHeight = 
							    	composition.ActiveHeight + 
							    	( _margins.Top + _margins.Bottom );
						}
						
						// Saved in both outcomes, so the next call starts at the first unfinished
						// child.
						_marker = marker;

						// stop means children remain: the segment reports ContentBreak and comes
						// back through FreshBreak on the next call.
						if ( stop )
						{
						    _state = MeasureState.FreshBreak;
						    return MeasureResult.ContentBreak;
						}
						else
						{
						    _state = MeasureState.End;
						    continue;
						}
					}
					
					// Flush places every remaining child with MasterFlush, ignoring their results,
					// and always adds the area. The body is attached only if it kept a positive
					// height.
					case MeasureState.Flush :
					{
						int marker = _marker;
						int count = _content.Count;
					
						while ( marker < count ) 
						{
						    Element element = _content[marker];
						    element.Measure( body, graphics, MeasureMode.MasterFlush );
						    marker++;
						}
						
						composition.Content.Add( area );
						_bodyCounter++;
						
						if ( header != null )
						{
						    area.Content.Add( header );
						    header.Parent = area;
						    header.Top = area.Scene.Top + area.ActiveHeight;
						    area.ActiveHeight = area.ActiveHeight + header.Height;
						}
						
						if ( body.ResidualHeight > 0.0f )
					        body.Height = 
					            body.Height - 
					 		    body.ResidualHeight;
					 	   
						if ( body.Height > 0 )
						{
							area.Content.Add( body );
							body.Parent = area;
							body.Top = area.Scene.Top + area.ActiveHeight;
							area.ActiveHeight = area.ActiveHeight + body.Height;
							body.ResetScene();

							Composition.AlignHorizontal( body, AlignmentResolved, Layout.Vertical );
							Composition.AlignVertical( body, AlignmentResolved, Layout.Vertical );
						}

						if ( footer != null )
						{
						    area.Content.Add( footer );
						    footer.Parent = area;
						    footer.Top = area.Scene.Top + area.ActiveHeight;
						    area.ActiveHeight = area.ActiveHeight + footer.Height;
					    }
					
						if ( area.ResidualHeight > 0.0f )
					        area.Height = 
					            area.Height - 
					 		    area.ResidualHeight;

						// Unlike Layout, which checks _margins for null, this step reads
						// MarginsResolved for the margin term.
						Margins m = MarginsResolved;

						composition.ActiveHeight = 
							composition.ActiveHeight + 
							( area.Height + 
							m.Top + 
							m.Bottom );

						_marker = marker;
						_state = MeasureState.End;
						continue;
					}
					
					// Nothing in this method leaves End, so later calls keep returning Ok without
					// adding areas.
					case MeasureState.End :
						return MeasureResult.Ok;
				}
			}
		}
		
		public override void Process( Visitor visitor )
		{
			// Visit order is the segment, then every configured header, every footer, then the
			// content children, then Exit. The per-run queues are not visited.
			visitor.Process( this );

			foreach ( SegmentHeader header in _headers )
			{
				header.Process( visitor );
			}

			foreach ( SegmentFooter footer in _footers )
			{
				footer.Process( visitor );
			}

			foreach ( Element element in _content )
			{
				element.Process( visitor );
			}

			visitor.Exit( this );
		}
		
		public override void Reset()
		{
			// Children are reset first. Then the queues and indexes are cleared so the next run
			// starts with empty queues at the first child, and base.Reset runs last.
			foreach ( Element element in _content )
			{
			    element.Reset();
			}

			_bodyHeaders.Clear();
			_bodyFooters.Clear();
			_bodyCounter = 0;
			_marker = 0;

			base.Reset();
		}
		
		public override ElementType Type
		{
			get
			{
				return ElementType.Segment;
			}
		}
	}
}
