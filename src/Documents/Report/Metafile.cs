/*
 * Places a metafile picture in a report's flow or panel layout, sized by one of four width modes
 * and scaled so its height keeps the picture's aspect ratio. GetBounds reports the minimum and
 * maximum outer width a container may give it. Measure computes the final box and a scale
 * percentage. It then runs a state machine kept in _state that either requests a page break or
 * adds a MetafileArea to the composition and advances ActiveHeight.
 */
using System;

using Infragistics.Documents.Report.Projection.Metafile;

namespace Infragistics.Documents.Report
{
	#region Metafile Class
	internal class Metafile : DecoratedBlock, IMetafile
	{
		#region Member Vars
		private Graphics.Metafile _value;
		/// <summary>
		/// Drawing scale as a percentage of the native size, where 100 is native. Measure
		/// recomputes it from the content width, and Reset restores 100.
		/// </summary>
		private float _activeScale;
		#endregion Member Vars

		#region Constructors
		public Metafile( Report report, Graphics.Metafile value )
			: base( report )
		{
			if ( value == null )
			{
				throw new ArgumentNullException( "metafile" );
			}

			_width = AutoWidth.Instance;
			_value = value;
			_activeScale = 100.0F;
		}
		#endregion Constructors

		#region Properties

		#region IMetafile Members

		public float ActiveScale
		{
			get
			{
				return _activeScale;
			}
		}

		public Graphics.Metafile Value
		{
			get
			{
				return _value;
			}
		}
		#endregion IMetafile Members

		#endregion Properties

		#region Overrides
		/// <summary>
		/// Returns the (minimum, maximum) outer width. Fixed and Auto give one width plus margins,
		/// paddings and half of each side border's pen width. Relative and Max work on the scene
		/// width less the margins, then add the margins back. Example: scene 500, margins 10 and
		/// 10, Relative 50 with no constraint gives xMax 240 and bounds (20, 260).
		/// </summary>
		public override Bounds GetBounds( Projection.Composition composition, Graphics.IGraphics graphics )
		{
			#region Get Horizontal
			float xMin = 0.0F;
			float xMax = 0.0F;
			float xSpan = ( _margins == null ? 0.0F : _margins.Left + _margins.Right );

			switch ( _width.Type )
			{
				case WidthType.Fixed:
					xMin = ( (FixedWidth) _width ).Value;
					xMax = xMin;
					break;

				case WidthType.Relative:
					RelativeWidth relative = (RelativeWidth) _width;
					xMax = composition.Scene.Width - xSpan;
					xMax *= ( relative.Value / 100.0F );

					if ( relative.Constraint != null )
					{
						xMin = relative.Constraint.Apply( xMin );
						xMax = relative.Constraint.Apply( xMax );
					}

					break;

				case WidthType.Max:
					xMax = composition.Scene.Width - xSpan;
					break;

				case WidthType.Auto:
					xMin = _value.GetSize().Width;
					xMax = xMin;
					break;
			}

			// Only Fixed and Auto widths describe the content, so paddings and borders go outside
			// them; Relative and Max widths already include them.
			if ( _width.Type == WidthType.Fixed || _width.Type == WidthType.Auto )
			{
				// Paddings
				if ( _paddings != null )
				{
					xSpan += _paddings.Left + _paddings.Right;
				}

				// Borders
				if ( BordersResolved.HasLeft && BordersResolved.Left.Pen != null )
				{
					xSpan += BordersResolved.Left.Pen.Width / 2.0F;
				}
				if ( BordersResolved.HasRight && BordersResolved.Right.Pen != null )
				{
					xSpan += BordersResolved.Right.Pen.Width / 2.0F;
				}
			}

			#endregion Get Horizontal

			return new Bounds( xMin + xSpan, xMax + xSpan );
		}

		/// <summary>
		/// Width and height are recomputed on every call, but _state persists between calls. After
		/// a BreakBefore the caller can move on and call again, and the call resumes at FreshBreak.
		/// </summary>
		public override MeasureResult Measure( Projection.Composition composition, Graphics.IGraphics graphics, MeasureMode mode )
		{
			MetafileArea area = null;

			#region Arrange Horizontal
			Graphics.Size size = _value.GetSize();

			float width = size.Width;

			switch ( _width.Type )
			{
				case WidthType.Fixed:
					width = ( (FixedWidth) _width ).Value;
					break;

				case WidthType.Relative:
					RelativeWidth relative = (RelativeWidth) _width;
					width = composition.Scene.Width;

					if ( _margins != null )
					{
						width -= ( _margins.Left + _margins.Right );
					}

					width *= ( relative.Value / 100.0F );

					if ( relative.Constraint != null )
					{
						width = relative.Constraint.Apply( width );
					}

					break;

				case WidthType.Max:
					width = composition.Scene.Width;

					if ( _margins != null )
					{
						width -= ( _margins.Left + _margins.Right );
					}

					break;
			}

            if ( _width.Type == WidthType.Fixed || _width.Type == WidthType.Auto )
            {
	            // Paddings
	            if ( _paddings != null )
	            {
		            width += ( _paddings.Left + _paddings.Right );
	            }

	            // Borders
	            if ( BordersResolved.HasLeft && BordersResolved.Left.Pen != null )
	            {
		            width += BordersResolved.Left.Pen.Width / 2.0F;
	            }
	            if ( BordersResolved.HasRight && BordersResolved.Right.Pen != null )
	            {
		            width += BordersResolved.Right.Pen.Width / 2.0F;
	            }
            }

			// Margins wider than the scene can make a Relative or Max width negative, so it is
			// clamped to zero.
			if ( width < 0.0F )
			{
				width = 0.0F;
			}
			#endregion Arrange Horizontal

			#region Arrange Vertical through Content
			float height = size.Height;

			// The scale is content width over native width, which keeps the aspect ratio. Example:
			// native 200 by 100, Fixed 100, no paddings or borders gives scale 50 and height 50.
			// Auto yields 100. A zero native width keeps the previous scale.
			if ( size.Width != 0.0F )
			{
				float xContent = width;

				if ( _paddings != null )
				{
					xContent -= ( _paddings.Left + _paddings.Right );
				}

				if ( BordersResolved.HasLeft && BordersResolved.Left.Pen != null )
				{
					xContent -= BordersResolved.Left.Pen.Width / 2.0F;
				}
				if ( BordersResolved.HasRight && BordersResolved.Right.Pen != null )
				{
					xContent -= BordersResolved.Right.Pen.Width / 2.0F;
				}

				_activeScale = ( xContent / size.Width ) * 100.0F;
			}

			height *= _activeScale / 100.0F;

			#region Borders/Margins/Paddings
			// Vertical paddings and borders are added after scaling, so they are not stretched.
			// Vertical margins stay out of height and are counted in CheckOffset and Layout
			// instead.
			if ( _paddings != null )
			{
				height += ( _paddings.Top + _paddings.Bottom );
			}

			if ( BordersResolved.HasTop && BordersResolved.Top.Pen != null )
			{
				height += BordersResolved.Top.Pen.Width / 2.0F;
			}
			if ( BordersResolved.HasBottom && BordersResolved.Bottom.Pen != null )
			{
				height += BordersResolved.Bottom.Pen.Width / 2.0F;
			}

			if ( height < 0.0F )
			{
				height = 0.0F;
			}
			#endregion Borders/Margins/Paddings
			#endregion Arrange Vertical through Content

			while ( true )
			{
				switch ( _state )
				{
					// Normal mode checks for room first. Flush creates the area only while
					// residual height remains, and MasterFlush creates it regardless.
					case MeasureState.Start:
						_freshBreak = false;

						switch ( mode )
						{
							case MeasureMode.Normal:
								_state = MeasureState.CheckOffset;
								break;

							case MeasureMode.Flush:
								if ( composition.ResidualHeight > 0 )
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
						continue;

					// Reached on the call after a BreakBefore; it sets _freshBreak and, in Normal
					// mode, skips the room check.
					case MeasureState.FreshBreak:
						_freshBreak = true;

						switch ( mode )
						{
							case MeasureMode.Normal:
								_state = MeasureState.Create;
								break;

							case MeasureMode.Flush:
								if ( composition.ResidualHeight > 0 )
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
						continue;

					case MeasureState.CheckOffset:
						{
							#region Check Offset
							float yTotal = height;

							if ( _margins != null )
							{
								yTotal += _margins.Top + _margins.Bottom;
							}

							// If the block with its margins does not fit, a break is requested.
							// The next call resumes in FreshBreak, which in Normal mode places
							// the block without checking again, so a block taller than an empty
							// page is placed on the fresh page.
							if ( composition.ResidualHeight < yTotal )
							{
								_state = MeasureState.FreshBreak;
								return MeasureResult.BreakBefore;
							}
							#endregion Check Offset

							_state = MeasureState.Create;
						}
						continue;

					// The break at the end of this case only leaves the switch, so the loop runs
					// Layout in the same call.
					case MeasureState.Create:
						{
							area = new MetafileArea( this );
							area.Parent = composition;
							area.Left = composition.Scene.Left;
							area.Top = composition.Scene.Top;
							area.Width = width;
							area.Height = height;
							area.Borders = BordersResolved;
							area.Margins = _margins;
							area.Paddings = _paddings;
							area.Background = _background;
							#region Origin
							// In flow layout the area sits below content already placed and inside
							// the left and top margins. In a panel, Left, Top and Angle come from
							// this element's attached properties, defaulting to 0, and margins do
							// not shift it.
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
								PropertyCollection p = _panel.AttachedProperties[ this ];

								area.Left += p.GetValue( "Left", 0.0F );
								area.Top += p.GetValue( "Top", 0.0F );

								area.RotationAngle = p.GetValue( "Angle", 0.0F );
							}
							#endregion Origin
							area.ResetScene();
							_state = MeasureState.Layout;
						}
						break;

					case MeasureState.Layout:
						{
							composition.Content.Add( area );

							#region Cursors
							// Only flow layout advances ActiveHeight, by the height plus both
							// vertical margins, matching yTotal in CheckOffset.
							if ( _panel == null )
							{
								composition.ActiveHeight += height;

								if ( _margins != null )
								{
									composition.ActiveHeight += _margins.Top + _margins.Bottom;
								}
							}
							#endregion Cursors

							_state = MeasureState.End;
						}
						break;

					case MeasureState.Flush:
						continue;

					// _state stays End, so further calls return Ok without adding another area.
					case MeasureState.End:
						return MeasureResult.Ok;
				}
			}
		}

		public override void Process( Visitor visitor )
		{
			visitor.Process( this );
			visitor.Exit( this );
		}

		public override void Reset()
		{
			_activeScale = 100.0F;
			base.Reset();
		}

		public override ElementType Type
		{
			get
			{
				return ElementType.Metafile;
			}
		}
		#endregion Overrides
	}
	#endregion Metafile Class
}
