/*
 * A report block that shows a bitmap and sizes it from its width and height modes. GetBounds gives
 * a square estimate derived only from the width, while Measure computes the width, then the height
 * (optionally keeping the image's pixel ratio), and then runs a state machine kept in _state
 * across calls. That machine either returns BreakBefore when the remaining height is too small,
 * leaving _state at FreshBreak so the next call resumes there, or builds an ImageArea, adds it to
 * the composition's content and advances ActiveHeight. Process hands the block to a visitor.
 */
#region Using directives

using System;
using System.Web;

using Infragistics.Documents;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.Projection;
using Infragistics.Documents.Report.Projection.Image;
using Infragistics.Documents.Utils;

#endregion Using directives

namespace Infragistics.Documents.Report
{
	internal class Image : DecoratedBlock, IImage
	{
		#region Members

		private Infragistics.Documents.Graphics.Image _value;
		private Infragistics.Documents.Graphics.Color _transparentColor;
		private float _alpha;
		private bool _keepRatio;

		/// <summary>
		/// Null until InitializeParent is called; nothing else here writes it.
		/// </summary>
		private object parent;

		#endregion Members

		#region Constructors

		/// <summary>
		/// Width starts as Auto, so an unconfigured image takes its pixel width converted to
		/// points; alpha starts at 1 and the pixel ratio is kept by default.
		/// </summary>
		public Image( Report report, Infragistics.Documents.Graphics.Image value )
			: base( report )
		{
			_width = AutoWidth.Instance;
			_value = value;
			_alpha = 1.0f;
			_keepRatio = true;
		}

		#endregion Constructors

		#region Properties

		#region Public

		public float Alpha
		{
			get
			{
				return _alpha;
			}
			set
			{
				if ( value < 0f || value > 1f )
				{
					throw new ArgumentOutOfRangeException( null, "[0.0, 1.0]" );
				}
				_alpha = value;
			}
		}

		public bool KeepRatio
		{
			get
			{
				return _keepRatio;
			}
			set
			{
				_keepRatio = value;
			}
		}

		public object Parent
		{
			get
			{
				return parent;
			}
		}

		public Infragistics.Documents.Graphics.Color TransparentColor
		{
			get
			{
				return _transparentColor;
			}
			set
			{
				_transparentColor = value;
			}
		}

		public Infragistics.Documents.Graphics.Image Value
		{
			get
			{
				return _value;
			}
		}
		#endregion Public

		#endregion Properties

		#region Methods

		#region Public

		/// <summary>
		/// Null throws; a later call replaces the stored parent.
		/// </summary>
		public void InitializeParent( object parent )
		{
			if ( parent == null )
			{
				throw new ArgumentNullException( "parent" );
			}

			this.parent = parent;
		}

		public void SetTransparentColor( string value )
		{
			if ( value == null )
			{
				throw new ArgumentNullException( "value" );
			}

			// Only the exact, case-sensitive text "Auto" takes the colour of the image's top-left
			// pixel at (0, 0); any other text goes to Color.Parse.
			if ( value == "Auto" )
			{
				_transparentColor = _value.GetPixel( 0, 0 );
				return;
			}
			_transparentColor = Infragistics.Documents.Graphics.Color.Parse( value );
		}

		#endregion Public

		#region Internal

		/// <summary>
		/// Height is always set equal to width, so the result is square whatever the height mode.
		/// widthMargins starts as the left plus right margin; it is taken off the scene width for
		/// Relative and Max and added to both sides of the result. Example: scene width 500,
		/// margins 10 and 10, Relative 50 gives (500 - 20) * 0.5 = 240, and bounds of 260 by 260
		/// before any padding or border additions.
		/// </summary>
		public override Bounds GetBounds( Projection.Composition composition, 
			IGraphics graphics )
		{
			float width = 0.0f;
			float height = 0.0f;

			float widthMargins = ( _margins == null ) ? 0 : _margins.Left + _margins.Right;

			switch ( _width.Type )
			{
				case WidthType.Fixed:

					FixedWidth fixedWidth = (FixedWidth)_width;
					width = fixedWidth.Value;

					height = width;
					break;

				case WidthType.Relative:

					RelativeWidth relativeWidth = (RelativeWidth)_width;

					width = composition.Scene.Width - widthMargins;
					width = width * ( relativeWidth.Value / 100.0f );

					height = width;

					if ( relativeWidth.Constraint != null )
					{
						width = relativeWidth.Constraint.Apply( width );
						height = relativeWidth.Constraint.Apply( height );
					}
					else
					{
					}

					break;

				case WidthType.Max:

					width = composition.Scene.Width - widthMargins;

					height = width;
					break;

				case WidthType.Auto:

					width = Converter.PixelsToPoints( _value.Width );

					height = width;
					break;
			}

			// When this condition holds, which includes the Auto mode, the horizontal paddings and
			// half of each resolved left and right border pen width are added; a border without a
			// pen adds nothing.
			if ( _width.Type == ( WidthType.Relative & WidthType.Max ) 
				|| _width.Type == WidthType.Auto )
			{
				if ( _paddings != null )
				{
					widthMargins += ( _paddings.Left + _paddings.Right );
				}

				if ( BordersResolved.HasLeft && 
					BordersResolved.Left.Pen != null )
				{
					widthMargins += BordersResolved.Left.Pen.Width / 2;
				}

				if ( BordersResolved.HasRight && 
					BordersResolved.Right.Pen != null )
				{
					widthMargins += BordersResolved.Right.Pen.Width / 2;
				}
			}

			return new Bounds( width + widthMargins, height + widthMargins );
		}

		public override MeasureResult Measure( Infragistics.Documents.Report.Projection.Composition composition,
			IGraphics graphics, MeasureMode mode )
		{
			Infragistics.Documents.Report.Projection.Image.ImageArea area = null;

			// Unlike GetBounds, this width leaves the horizontal margins out; the left margin is
			// applied later as an offset of the area.
			float width = 0.0f;

			switch ( _width.Type )
			{
				case WidthType.Fixed:

					FixedWidth fixedWidth = (FixedWidth)_width;
					width = fixedWidth.Value;
					break;

				case WidthType.Relative:

					RelativeWidth relativeWidth = (RelativeWidth)_width;

					width = composition.Scene.Width;

					if ( _margins != null )
					{
						width -= ( _margins.Left + _margins.Right );
					}

					// Value is a percentage: 50 means half of the scene width left after margins.
					width = width * ( relativeWidth.Value / 100.0f );

					if ( relativeWidth.Constraint != null )
					{
						width = relativeWidth.Constraint.Apply( width );
					}
					else
					{
					}

					break;

				case WidthType.Max:

					width = composition.Scene.Width;

					if ( _margins != null )
					{
						width -= ( _margins.Left + _margins.Right );
					}
					else
					{
					}
					break;

				case WidthType.Auto:

					width = Converter.PixelsToPoints( _value.Width );
					break;
			}

			if ( _width.Type == ( WidthType.Relative & WidthType.Max )
				|| _width.Type == WidthType.Auto )
			{
				if ( _paddings != null )
				{
					width += ( _paddings.Left + _paddings.Right );
				}

				if ( BordersResolved.HasLeft && BordersResolved.Left.Pen != null )
				{
					width += BordersResolved.Left.Pen.Width / 2;
				}

				if ( BordersResolved.HasRight && BordersResolved.Right.Pen != null )
				{
					width += BordersResolved.Right.Pen.Width / 2;
				}
			}

			// A negative width, such as from margins wider than the scene, is clamped to zero.
			if ( width < 0f )
			{
				width = 0f;
			}

			float height = 0.0f;

			switch ( _height.Type )
			{
				case HeightType.Fixed:

					FixedHeight fixedHeight = (FixedHeight)_height;

					height = fixedHeight.Value;
					break;

				case HeightType.Relative:

					RelativeHeight relativeHeight = (RelativeHeight)_height;

					// Relative and Max heights come from the composition's remaining height, not
					// the scene height, so the same image measured lower down comes out shorter.
					height = composition.ResidualHeight;

					if ( _margins != null )
					{
						height -= ( _margins.Top + _margins.Bottom );
					}

					height = height * ( relativeHeight.Value / 100.0f );

					if ( relativeHeight.Constraint != null )
					{
						height = relativeHeight.Constraint.Apply( height );
					}
					else
					{
					}

					break;

				case HeightType.Max:

					height = composition.ResidualHeight;

					if ( _margins != null )
					{
						height -= ( _margins.Top + _margins.Bottom );
					}
					else
					{
					}
					break;

				case HeightType.Auto:

					// The zero check avoids dividing by zero for an image with no pixel width;
					// such an image, or one with KeepRatio off, uses its pixel height converted to
					// points.
					if ( _keepRatio && _value.Width != 0 )
					{
						// Paddings and half border widths are taken off so the ratio applies to
						// the width without them. Example: a 200 by 100 pixel image, a width of
						// 240 and no paddings or borders gives 100 / 200 * 240 = 120.
						float availableWidth = width;

						if ( _paddings != null )
						{
							availableWidth -= ( _paddings.Left + _paddings.Right );
						}

						if ( BordersResolved.HasLeft && BordersResolved.Left.Pen != null )
						{
							availableWidth -= BordersResolved.Left.Pen.Width / 2;
						}

						if ( BordersResolved.HasRight && BordersResolved.Right.Pen != null )
						{
							availableWidth -= BordersResolved.Right.Pen.Width / 2;
						}

						height = ( (float)_value.Height ) / ( (float)_value.Width ) * availableWidth;
					}
					else
					{
						height = Converter.PixelsToPoints( _value.Height );
					}
					break;
			}

			if ( _height.Type == ( HeightType.Relative & HeightType.Max ) 
				|| _height.Type == HeightType.Auto )
			{
				if ( _paddings != null )
				{
					height += ( _paddings.Top + _paddings.Bottom );
				}

				if ( BordersResolved.HasTop && BordersResolved.Top.Pen != null )
				{
					height += BordersResolved.Top.Pen.Width / 2;
				}

				if ( BordersResolved.HasBottom && 
					BordersResolved.Bottom.Pen != null )
				{
					height += BordersResolved.Bottom.Pen.Width / 2;
				}
			}

			if ( height < 0f )
			{
				height = 0f;
			}

			while ( true )
			{
				switch( _state )
				{
					case MeasureState.Start:
					{
						// Start and FreshBreak differ only in this flag, which records whether the
						// block is being measured again after it asked for a break.
						_freshBreak = false;

						switch( mode )
						{
							#region Normal
							case MeasureMode.Normal:
							{
								_state = MeasureState.CheckOffset;
								break;
							}
							#endregion Normal

							#region Flush
							case MeasureMode.Flush:
							{
								// In Flush mode the area is created only if some height is left;
								// otherwise nothing is placed and Ok is returned.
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
							#endregion Flush

							#region MasterFlush
							case MeasureMode.MasterFlush:
							{
								_state = MeasureState.Create;
								break;
							}
							#endregion MasterFlush
						}

						break;
					}

					case MeasureState.FreshBreak:
					{
						_freshBreak = true;

						switch( mode )
						{
							#region Normal
							case MeasureMode.Normal:
							{
								_state = MeasureState.CheckOffset;
								break;
							}
							#endregion Normal

							#region Flush
							case MeasureMode.Flush:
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
							#endregion Flush

							#region MasterFlush
							case MeasureMode.MasterFlush:
							{
								_state = MeasureState.Create;
								break;
							}
							#endregion MasterFlush
						}

						break;
					}

					case MeasureState.CheckOffset:
					{
						// Vertical margins count toward the room needed, though the area height
						// itself excludes them.
						float totalHeight = height;

						if ( _margins != null )
						{
							totalHeight += ( _margins.Top + _margins.Bottom );
						}

						// Returning BreakBefore with _state set to FreshBreak makes the next call
						// redo the mode decision with _freshBreak set. Example: remaining 100,
						// height 90, margins 5 and 10 needs 105, so it breaks.
						if ( composition.ResidualHeight < totalHeight )
						{
							_state = MeasureState.FreshBreak;
							return MeasureResult.BreakBefore;
						}
						else
						{
						}

						_state = MeasureState.Create;
						break;
					}

					#region Create
					case MeasureState.Create:
					{
						area = new ImageArea( _value, _transparentColor, _alpha, false );
						area.Parent = composition;

						area.Left = composition.Scene.Left;
						area.Top = composition.Scene.Top;

						area.Width = width;
						area.Height = height;

						area.Borders = BordersResolved;

						area.Margins = _margins;

						area.Paddings = _paddings;

						area.Background = _background;

						// Without a panel the area flows: it moves right by the left margin and
						// down by the height already used plus the top margin.
						if ( _panel == null )
						{
							if ( _margins != null )
							{
								area.Left += _margins.Left;
								area.Top += composition.ActiveHeight + _margins.Top;
							}
							else
							{
								area.Top += composition.ActiveHeight;
							}
						}
						else
						{
							// Inside a panel, the position comes from the panel's attached Left,
							// Top and Angle values for this block, each defaulting to 0, and
							// margins do not shift it.
							PropertyCollection attached = _panel.AttachedProperties[this];

							area.Left += attached.GetValue( "Left", 0.0f );
							area.Top += attached.GetValue( "Top", 0.0f );
							area.RotationAngle = attached.GetValue( "Angle", 0.0f );
						}

						area.ResetScene();

						_state = MeasureState.Layout;
						break;
					}
					#endregion Create

					#region Layout
					case MeasureState.Layout:
					{
						// area is the one built in Create during this same call, since nothing
						// returns between Create and Layout.
						composition.Content.Add( area );

						// Only flowing images advance ActiveHeight, by their height plus vertical
						// margins, so the next element starts below; panel-placed images use no
						// flow height.
						if ( _panel == null )
						{
							composition.ActiveHeight += height;
							
							if ( _margins != null )
							{
								composition.ActiveHeight += ( _margins.Top + _margins.Bottom );
							}
						}

						_state = MeasureState.End;
						break;
					}
					#endregion Layout

					case MeasureState.End:
					{
						// _state stays at End, so a further call returns Ok at once without adding
						// another area until _state is changed.
						return MeasureResult.Ok;
					}
				}
			}
		}

		public override void Process( Visitor visitor )
		{
			// The visitor gets Process and then Exit for this block, with nothing visited between
			// them.
			visitor.Process( this );
			visitor.Exit( this );
		}
		#endregion Internal
		#endregion Methods

		public override ElementType Type
		{
			get
			{
				return ElementType.Image;
			}
		}
	}
}
