/*
 * Block that lays out child elements in a quarter-turned inner composition. The Add methods append
 * children of many kinds to _content, and most of them set this rotator as their parent. Measure
 * sizes the outer box from the width and height specs, margins, paddings and borders, and may
 * return BreakBefore when the box does not fit. It then builds an outer composition and a fake
 * inner one with swapped sides, measures every child into the inner one, turns it by 90 or -90
 * degrees and aligns it. Process and Reset pass through to every child in order.
 */
using System;

using System.Collections.Generic;

using Infragistics.Documents.Report.Projection;
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report
{
	internal class Rotator : DecoratedBlock, IRotator
	{
		#region Members

		/// <summary>
		/// Null until the Alignment getter or setter is used; Measure reads it only through
		/// AlignmentResolved.
		/// </summary>
		private ContentAlignment _alignment;
		/// <summary>
		/// Selects the turn direction and anchor corner used in Measure, and mirrors the alignment
		/// mapping.
		/// </summary>
		private bool _backward;
		/// <summary>
		/// Children in the order they were added; they are measured, visited and reset in this
		/// order.
		/// </summary>
		private ElementCollection _content;
		/// <summary>
		/// Set only by InitializeParent and null until then.
		/// </summary>
		private object   parent;
		/// <summary>
		/// One instance shared by every Rotator whose alignment was never set, so AlignmentResolved
		/// can avoid allocating.
		/// </summary>
		private static ContentAlignment DefaultAlignment = new ContentAlignment();

		#endregion Members

		#region Constructors

		public Rotator( Report report ) : base( report )
		{
			_content = new ElementCollection();
		}

		#endregion Constructors

		#region Properties
		#region IRotator Members

		/// <summary>
		/// The getter creates an alignment on first use so callers can set its parts directly.
		/// Assigning null makes AlignmentResolved fall back to the shared default again.
		/// </summary>
		public ContentAlignment Alignment
		{
			get
			{
				if ( _alignment == null )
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
				if ( _alignment == null )
				{
					return DefaultAlignment;
				}

				return _alignment;
			}
		}

		public bool Backward
		{
			get
			{
				return _backward;
			}
			set
			{
				_backward = value;
			}
		}

		#endregion IRotator Members

		public object Parent
		{
			get
			{
				return parent;
			}
		}

		#endregion Properties

		#region Methods
		#region IRotator Members

		/// <summary>
		/// The Add methods of this shape build the element for this report, append it to _content
		/// and set this rotator as its parent before returning it.
		/// </summary>
		public Infragistics.Documents.Report.Band.IBand AddBand()
		{
			Infragistics.Documents.Report.Band.Band band = new Infragistics.Documents.Report.Band.Band( _report );
			_content.Add( band );
			band.InitializeParent( this );
			return band;
		}

		public ICanvas AddCanvas()
		{
			Canvas canvas = new Canvas( _report );
			_content.Add( canvas );
			canvas.InitializeParent( this );
			return canvas;
		}

		/// <summary>
		/// The condition is registered both in the container's Conditions and in _content. The cast
		/// throws InvalidCastException for an IContainer that is not a Container.
		/// </summary>
		public ICondition AddCondition( IContainer container, bool fit )
		{
			if ( container == null )
			{
				throw new ArgumentNullException( "container" );
			}
			Container container_impl = (Container) container;
			Condition condition = new Condition( _report, container_impl, fit );
			container_impl.Conditions.Add( condition );
			_content.Add( condition );
			return condition;
		}

		/// <summary>
		/// A null name throws before any Container is created, so _content is left unchanged.
		/// </summary>
		public IContainer AddContainer( string name )
		{
			if ( name == null )
			{
				throw new ArgumentNullException( "name" );
			}
			Container container = new Container( _report, name );
			_content.Add( container );
			container.InitializeParent( this );
			return container;
		}

		public Infragistics.Documents.Report.Flow.IFlow AddFlow()
		{
			Infragistics.Documents.Report.Flow.Flow flow = new Infragistics.Documents.Report.Flow.Flow( _report );
			_content.Add( flow );
			flow.InitializeParent( this );
			return flow;
		}

		/// <summary>
		/// Gap, Rule, Stretcher, Metafile and Condition are appended without a parent being set.
		/// </summary>
		public IGap AddGap()
		{
			Gap gap = new Gap( _report );
			_content.Add( gap );
			return gap;
		}

		public Infragistics.Documents.Report.Grid.IGrid AddGrid()
		{
			Infragistics.Documents.Report.Grid.Grid grid = new Infragistics.Documents.Report.Grid.Grid( _report );
			_content.Add( grid );
			grid.InitializeParent( this );
			return grid;
		}

		public IGroup AddGroup()
		{
			Group group = new Group( _report );
			_content.Add( group );
			group.InitializeParent( this );
			return group;
		}

		/// <summary>
		/// A null image throws before any element is created, so _content is left unchanged.
		/// </summary>
		public IImage AddImage( Infragistics.Documents.Graphics.Image image )
		{
			if ( image == null )
			{
				throw new ArgumentNullException( "image" );
			}
			Image image_element = new Image( _report, image );
			_content.Add( image_element );
			image_element.InitializeParent( this );
			return image_element;
		}

		public Infragistics.Documents.Report.List.IList AddList()
		{
			Infragistics.Documents.Report.List.List list = new Infragistics.Documents.Report.List.List( _report );
			_content.Add( list );
			list.InitializeParent( this );
			return list;
		}

		public IMetafile AddMetafile( Infragistics.Documents.Graphics.Metafile metafile )
		{
			if ( metafile == null )
			{
				throw new ArgumentNullException( "metafile" );
			}
			Metafile metafile_element = new Metafile( _report, metafile );
			_content.Add( metafile_element );
			return metafile_element;
		}

		public IQuickImage AddQuickImage( Infragistics.Documents.Graphics.Image image )
		{
			if ( image == null )
			{
				throw new ArgumentNullException( "image" );
			}
			QuickImage quick_image = new QuickImage( _report, image );
			_content.Add( quick_image );
			quick_image.InitializeParent( this );
			return quick_image;
		}

		public Infragistics.Documents.Report.QuickList.IQuickList AddQuickList()
		{
			Infragistics.Documents.Report.QuickList.QuickList quick_list = new Infragistics.Documents.Report.QuickList.QuickList( _report );
			_content.Add( quick_list );
			quick_list.InitializeParent( this );
			return quick_list;
		}

		public Infragistics.Documents.Report.QuickTable.IQuickTable AddQuickTable()
		{
			Infragistics.Documents.Report.QuickTable.QuickTable quick_table = new Infragistics.Documents.Report.QuickTable.QuickTable( _report );
			_content.Add( quick_table );
			quick_table.InitializeParent( this );
			return quick_table;
		}

		public Infragistics.Documents.Report.QuickText.IQuickText AddQuickText( string text )
		{
			if ( text == null )
			{
				throw new ArgumentNullException( "text" );
			}
			Infragistics.Documents.Report.QuickText.QuickText quick_text = new Infragistics.Documents.Report.QuickText.QuickText( _report, text );
			_content.Add( quick_text );
			quick_text.InitializeParent( this );
			return quick_text;
		}

		public IRule AddRule()
		{
			Rule rule = new Rule( _report );
			_content.Add( rule );
			return rule;
		}

		public ISite AddSite()
		{
			Site site = new Site( _report );
			_content.Add( site );
			site.InitializeParent( this );
			return site;
		}

		public IStretcher AddStretcher()
		{
			Stretcher stretcher = new Stretcher( _report );
			_content.Add( stretcher );
			return stretcher;
		}

		public Infragistics.Documents.Report.Table.ITable AddTable()
		{
			Infragistics.Documents.Report.Table.Table table = new Infragistics.Documents.Report.Table.Table( _report );
			_content.Add( table );
			table.InitializeParent( this );
			return table;
		}

		public Infragistics.Documents.Report.Text.IText AddText()
		{
			Infragistics.Documents.Report.Text.Text text_element = new Infragistics.Documents.Report.Text.Text( _report );
			_content.Add( text_element );
			text_element.InitializeParent( this );
			return text_element;
		}

		public Infragistics.Documents.Report.Tree.ITree AddTree()
		{
			Infragistics.Documents.Report.Tree.Tree tree = new Infragistics.Documents.Report.Tree.Tree( _report );
			_content.Add( tree );
			tree.InitializeParent( this );
			return tree;
		}

		#endregion IRotator Members

		/// <summary>
		/// Throws on null; a later call replaces the stored parent.
		/// </summary>
		public void InitializeParent( object parent )
		{
			if ( parent == null )
			{
				throw new ArgumentNullException( "parent" );
			}
			this.parent = parent;
		}

		/// <summary>
		/// Reports the narrowest and widest outer widths, margins included; content is not measured
		/// here.
		/// </summary>
		public override Bounds GetBounds( Composition composition, IGraphics graphics )
		{
			float min = 0.0f;
			float max = 0.0f;
			float margins_width;
			if ( _margins == null )
			{
				margins_width = 0.0f;
			}
			else
			{
				margins_width = _margins.Left + _margins.Right;
			}
			// Fixed makes both bounds the value. Relative takes max as the percentage of the scene
			// width less margins, and min stays 0 unless the constraint changes it. Example: scene
			// 500, margins 10 and 10, and 50% give max 240, returned as 20 and 260. Auto and Max
			// give min 0 and max the full width less margins.
			switch ( _width.Type )
			{
				case WidthType.Fixed:
					{
						min = ( (FixedWidth) _width ).Value;
						max = min;
						break;
					}
				case WidthType.Relative:
					{
						RelativeWidth width = (RelativeWidth) _width;
						max = composition.Scene.Width - margins_width;
						max *= width.Value / 100.0f;
						if ( width.Constraint != null )
						{
							min = width.Constraint.Apply( min );
							max = width.Constraint.Apply( max );
						}
						else
						{
						}
						break;
					}
				case WidthType.Auto:
				case WidthType.Max:
					{
						max = composition.Scene.Width - margins_width;
						break;
					}
			}
			return new Bounds( min + margins_width, max + margins_width );
		}

		/// <summary>
		/// Computes the outer width and height before entering the state machine, so they are
		/// recomputed on every call, including calls that resume after a break.
		/// </summary>
		public override MeasureResult Measure( Composition composition, IGraphics graphics, MeasureMode mode )
		{
			Composition rotator_area = null;
			Composition area = null;
			float width = 0.0f;
			switch ( _width.Type )
			{
				case WidthType.Fixed:
					{
						width = ( (FixedWidth) _width ).Value;
						break;
					}
				case WidthType.Relative:
					{
						RelativeWidth width_relative = (RelativeWidth) _width;
						width = composition.Scene.Width;
						if ( _margins != null )
						{
							width -= _margins.Left + _margins.Right;
						}
						// Example: a scene width of 400, margins of 10 and 10, and 50% give 190
						// before the constraint is applied.
						width *= width_relative.Value / 100.0f;
						if ( width_relative.Constraint != null )
						{
							width = width_relative.Constraint.Apply( width );
						}
						else
						{
						}
						break;
					}
				case WidthType.Auto:
				case WidthType.Max:
					{
						width = composition.Scene.Width;
						if ( _margins != null )
						{
							width -= _margins.Left + _margins.Right;
						}
						break;
					}
			}
			// Negative widths, as when margins exceed the scene width, are clamped to 0.
			if ( width < 0.0f )
			{
				width = 0.0f;
			}
			float height = 0.0f;
			switch ( _height.Type )
			{
				case HeightType.Fixed:
					{
						height = ( (FixedHeight) _height ).Value;
						break;
					}
				case HeightType.Relative:
					{
						RelativeHeight height_relative = (RelativeHeight) _height;
						// Relative and Max heights are taken from the composition's residual
						// height, not its full height, so they shrink as earlier content uses up
						// the composition.
						height = composition.ResidualHeight;
						if ( _margins != null )
						{
							height -= _margins.Top + _margins.Bottom;
						}
						// Example: residual 300, margins 5 and 5, and 50% give 145.
						height *= height_relative.Value / 100.0f;
						if ( height_relative.Constraint != null )
						{
							height = height_relative.Constraint.Apply( height );
						}
						else
						{
						}
						break;
					}
				case HeightType.Max:
					{
						height = composition.ResidualHeight;
						if ( _margins != null )
						{
							height -= _margins.Top + _margins.Bottom;
						}
						else
						{
						}
						break;
					}
				case HeightType.Auto:
					{
						// unbreakable by height
						float auto_height = 0.0f;
						if ( _paddings != null )
						{
							auto_height += _paddings.Top + _paddings.Bottom;
						}
						if ( ( BordersResolved.HasTop ) && ( BordersResolved.Top.Pen != null ) )
						{
							auto_height += BordersResolved.Top.Pen.Width / 2.0f;
						}
						if ( ( BordersResolved.HasBottom ) && ( BordersResolved.Bottom.Pen != null ) )
						{
							auto_height += BordersResolved.Bottom.Pen.Width / 2.0f;
						}
						// The inner area's width is the outer scene height, so the height is the
						// largest child bounds.Max plus the vertical paddings and half of each top
						// and bottom pen. Example: child max 120, paddings 4 and 4, and pens of
						// width 2 give 130.
						foreach ( Element element in _content )
						{
							Bounds bounds = element.GetBounds( composition, graphics );
							if ( height < ( bounds.Max + auto_height ) )
							{
								height = bounds.Max + auto_height;
							}
						}
						break;
					}
			}
			if ( height < 0.0f )
			{
				height = 0.0f;
			}
			while ( true )
			{
				switch ( _state )
				{
					case MeasureState.Start:
						{
							_freshBreak = false;
							switch ( mode )
							{
								case MeasureMode.Normal:
									{
										_state = MeasureState.CheckOffset;
										break;
									}
								case MeasureMode.Flush:
								case MeasureMode.MasterFlush:
									{
										// Both flush modes create the block whenever any residual
										// height remains, without the fit check.
										if ( composition.ResidualHeight > 0.0f )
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
							switch ( mode )
							{
								case MeasureMode.Normal:
									{
										_state = MeasureState.CheckOffset;
										break;
									}
								case MeasureMode.Flush:
								case MeasureMode.MasterFlush:
									{
										if ( composition.ResidualHeight > 0.0f )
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
							// The fit test counts the vertical margins too. It is also made in the
							// fresh-break pass, so a block that still does not fit returns
							// BreakBefore again.
							float rotator_height = height;
							if ( _margins != null )
							{
								rotator_height += _margins.Top + _margins.Bottom;
							}
							if ( composition.ResidualHeight < rotator_height )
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
							rotator_area = new Composition();
							rotator_area.Parent = composition;
							rotator_area.Left = composition.Scene.Left;
							// The outer box starts at the current write position, shifted by the
							// left and top margins.
							rotator_area.Top = composition.Scene.Top + composition.ActiveHeight;
							if ( _margins != null )
							{
								rotator_area.Left += _margins.Left;
								rotator_area.Top += _margins.Top;
							}
							rotator_area.Width = width;
							rotator_area.Height = height; 
							rotator_area.Borders = BordersResolved;
							rotator_area.Margins = _margins;
							rotator_area.Paddings = _paddings;
							rotator_area.Background = _background;
							rotator_area.ResetScene();
							// The inner composition gets the outer scene's sides swapped: with an
							// outer scene 190 wide and 145 tall, children are laid out in an area
							// 145 wide and 190 tall. Its position is set in Layout once the
							// direction is applied.
							area = new Composition();
							area.Fake = true;
							area.Parent = rotator_area;
							area.Width = rotator_area.Scene.Height;
							area.Height = rotator_area.Scene.Width;
							area.ResetScene();
							_state = MeasureState.Layout;
							break;
						}
					case MeasureState.Layout:
						{
							foreach ( Element element in _content )
							{
								// Every child is measured into the inner area in MasterFlush mode.
								// The returned results are not examined, so children cannot
								// request breaks of the rotator.
								element.Measure( area, graphics, MeasureMode.MasterFlush );
							}
							if ( _width.Type == WidthType.Auto )
							{
								// unbreakable by width
								if ( area.ResidualHeight > 0.0f )
								{
									// Auto width shrinks the inner area by its unused residual
									// height so it is only as tall as its content; for example,
									// 190 with 70 unused becomes 120.
									area.Height -= area.ResidualHeight;
									area.ResetScene();
								}
								// The outer width then follows the inner height plus the
								// horizontal paddings and half of each side pen; with paddings of
								// 4 and 4 and pens of width 2, 120 gives 130.
								rotator_area.Width = area.Height;
								if ( _paddings != null )
								{
									rotator_area.Width += _paddings.Left + _paddings.Right;
								}
								if ( ( BordersResolved.HasLeft ) && ( BordersResolved.Left.Pen != null ) )
								{
									rotator_area.Width += BordersResolved.Left.Pen.Width / 2.0f;
								}
								if ( ( BordersResolved.HasRight ) && ( BordersResolved.Right.Pen != null ) )
								{
									rotator_area.Width += BordersResolved.Right.Pen.Width / 2.0f;
								}
								rotator_area.ResetScene();
							}
							// The outer box is added only after its final width is known.
							// ActiveHeight grows by its height plus the vertical margins.
							rotator_area.Content.Add( area );
							composition.Content.Add( rotator_area );
							composition.ActiveHeight += rotator_area.Height;
							if ( _margins != null )
							{
								composition.ActiveHeight += _margins.Top + _margins.Bottom;
							}
							if ( _backward )
							{
								// Backward anchors the inner area at the outer scene's top-right
								// corner with a 90 degree angle; forward anchors it at the
								// bottom-left corner with -90.
								area.Left = rotator_area.Scene.Left + rotator_area.Scene.Width;
								area.Top = rotator_area.Scene.Top;
								area.RotationAngle = 90;
							}
							else
							{
								area.Left = rotator_area.Scene.Left;
								area.Top = rotator_area.Scene.Top + rotator_area.Scene.Height;
								area.RotationAngle = -90;
							}

							// Because the content is turned, the rotator's vertical alignment
							// drives the inner area's horizontal alignment, and its horizontal
							// alignment drives the inner vertical one, with the ends swapped by
							// direction. Forward, Top becomes Right and Left becomes Top;
							// backward, Top becomes Left and Left becomes Bottom. Middle and
							// Center map to each other and Justify stays Justify; values not
							// listed keep the defaults of the new ContentAlignment.
							ContentAlignment rotator_area_alignment = new ContentAlignment();
							switch ( AlignmentResolved.Vertical )
							{
								case Infragistics.Documents.Report.Alignment.Top:
									{
										if ( _backward )
										{
											rotator_area_alignment.Horizontal = Infragistics.Documents.Report.Alignment.Left;
										}
										else
										{
											rotator_area_alignment.Horizontal = Infragistics.Documents.Report.Alignment.Right;
										}
										break;
									}
								case Infragistics.Documents.Report.Alignment.Bottom:
									{
										if ( _backward )
										{
											rotator_area_alignment.Horizontal = Infragistics.Documents.Report.Alignment.Right;
										}
										else
										{
											rotator_area_alignment.Horizontal = Infragistics.Documents.Report.Alignment.Left;
										}
										break;
									}
								case Infragistics.Documents.Report.Alignment.Middle:
									{
										rotator_area_alignment.Horizontal = Infragistics.Documents.Report.Alignment.Center;
										break;
									}
								case Infragistics.Documents.Report.Alignment.Justify:
									{
										rotator_area_alignment.Horizontal = Infragistics.Documents.Report.Alignment.Justify;
										break;
									}
							}
							switch ( AlignmentResolved.Horizontal )
							{
								case Infragistics.Documents.Report.Alignment.Left:
									{
										if ( _backward )
										{
											rotator_area_alignment.Vertical = Infragistics.Documents.Report.Alignment.Bottom;
										}
										else
										{
											rotator_area_alignment.Vertical = Infragistics.Documents.Report.Alignment.Top;
										}
										break;
									}
								case Infragistics.Documents.Report.Alignment.Center:
									{
										rotator_area_alignment.Vertical = Infragistics.Documents.Report.Alignment.Middle;
										break;
									}
								case Infragistics.Documents.Report.Alignment.Right:
									{
										if ( _backward )
										{
											rotator_area_alignment.Vertical = Infragistics.Documents.Report.Alignment.Top;
										}
										else
										{
											rotator_area_alignment.Vertical = Infragistics.Documents.Report.Alignment.Bottom;
										}
										break;
									}
								case Infragistics.Documents.Report.Alignment.Justify:
									{
										rotator_area_alignment.Vertical = Infragistics.Documents.Report.Alignment.Justify;
										break;
									}
							}
							// Both passes use the remapped alignment with Layout.Vertical, after
							// the inner area has its final size and position.
							Composition.AlignHorizontal( area, rotator_area_alignment, Layout.Vertical );
							Composition.AlignVertical( area, rotator_area_alignment, Layout.Vertical );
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
		/// Children are visited between this rotator's Process and Exit calls, so the visitor sees
		/// them nested inside it.
		/// </summary>
		public override void Process( Visitor visitor )
		{
			visitor.Process( this );
			foreach ( Element element in _content )
			{
				element.Process( visitor );
			}
			visitor.Exit( this );
		}

		/// <summary>
		/// Each child is reset first, then base.Reset runs for the rotator itself.
		/// </summary>
		public override void Reset()
		{
			foreach ( Element element in _content )
			{
				element.Reset();
			}
			base.Reset();
		}

		#endregion Methods
		#region Overrides

		public override ElementType Type
		{
			get
			{
				return ElementType.Rotator;
			}
		}

		#endregion Overrides

		#region Classes

		#endregion Classes
	}
}
