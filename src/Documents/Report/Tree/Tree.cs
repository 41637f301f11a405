/*
 * Turns a tree element into layout output: it sizes a child composition for the tree's root node
 * and appends it to the parent composition. GetBounds works out the tree's minimum and maximum
 * width from its width type, and Measure uses that for Auto widths. Measure is a state machine
 * whose position is kept in _state between calls. Each call runs until it returns Ok, BreakBefore
 * or ContentBreak. After a break the state is left at FreshBreak, so the next call resumes on a
 * new area. Process and Reset delegate to the root node.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;

using Infragistics.Documents.Report.Projection;

using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.Tree
{
	internal class Tree : DecoratedBlock, ITree
	{
		/// <summary>
		/// Created in the constructor and owned by this tree; Measure, Process and Reset all
		/// forward to it.
		/// </summary>
		private Node _root;
		private bool _keepSolid;
		private TreePattern _pattern;

		/// <summary>
		/// Stays null until InitializeParent is called.
		/// </summary>
		private object parent;

		public Tree( Report report )
			:
			base( report )
		{
			// The root is built with this tree and then given this tree as its parent, so the root
			// never has a null parent.
			_root = new Node( _report, this );
			_root.InitializeParent( this );
		}

		#region ITree Members

		public bool KeepSolid
		{
			get
			{
				return _keepSolid;
			}
			set
			{
				_keepSolid = value;
			}
		}

		public object Parent
		{
			get
			{
				return parent;
			}
		}

		public TreePattern Pattern
		{
			get
			{
				return _pattern;
			}
		}

		public INode Root
		{
			get
			{
				return _root;
			}
		}

		/// <summary>
		/// Stores the pattern even when it is null; a null pattern clears the stored one without
		/// applying anything.
		/// </summary>
		public void ApplyPattern( TreePattern pattern )
		{
			_pattern = pattern;

			if ( _pattern != null )
			{
				_pattern.Apply( this );
			}
		}

		public void InitializeParent( object parent )
		{
			// Rejects null, so once set, the parent can only be replaced by another non-null
			// object.
			if ( parent == null )
			{
				throw new ArgumentNullException( "parent" );
			}

			this.parent = parent;
		}

		#endregion

		#region Element

		public override ElementType Type
		{
			get
			{
				return ElementType.Tree;
			}
		}

		#endregion

		#region DecoratedBlock

		/// <summary>
		/// Returns width bounds including horizontal margins. Example: Relative 50%, scene width
		/// 500, margins 10 and 10 give max (500-20)*0.5+20 = 260 and min 0+20 = 20, before any
		/// constraint.
		/// </summary>
		public override Bounds GetBounds( Composition composition, IGraphics graphics )
		{
			float bndMin = 0f, bndMax = 0f;
			// Starts as the left plus right margin. The Auto case adds paddings and border halves,
			// and the total is added to both bounds at the end.
			float surrogateSize = ( this._margins == null ) ? 0f : ( this._margins.Left + this._margins.Right );

			switch ( this._width.Type )
			{
				case WidthType.Fixed:
				{
					FixedWidth tmpFW = (FixedWidth)this._width;

					bndMin = tmpFW.Value;
					bndMax = bndMin;

					break;
				}
				case WidthType.Relative:
				{
					RelativeWidth tmpRW = (RelativeWidth)this._width;

					bndMax = composition.Scene.Width - surrogateSize;
					bndMax *= ( tmpRW.Value / 100f );

					if ( tmpRW.Constraint != null )
					{
						// With a constraint, the minimum (still 0 here) is passed through the
						// constraint, so the constraint alone can raise it above zero.
						bndMin = tmpRW.Constraint.Apply( bndMin );

						bndMax = tmpRW.Constraint.Apply( bndMax );
					}

					break;
				}
				case WidthType.Max:
				{
					bndMax = composition.Scene.Width - surrogateSize;

					break;
				}
				// Auto width comes from the root's own bounds. Paddings and half the pen width of
				// each resolved left and right border are added on top.
				case WidthType.Auto:
				{
					Bounds tmpBounds = this._root.GetBounds( composition, graphics );

					bndMin = tmpBounds.Min;
					bndMax = tmpBounds.Max;

					if ( this._paddings != null )
					{
						surrogateSize += ( this._paddings.Left + this._paddings.Right );
					}

					if ( this.BordersResolved.HasLeft && this.BordersResolved.Left.Pen != null )
					{
						surrogateSize += ( this.BordersResolved.Left.Pen.Width / 2f );
					}

					if ( this.BordersResolved.HasRight && this.BordersResolved.Right.Pen != null )
					{
						surrogateSize += ( this.BordersResolved.Right.Pen.Width / 2f );
					}

					break;
				}
			}

			// Example: Fixed width 100 with margins 5 and 5 yields bounds (110, 110).
			bndMin += surrogateSize;
			bndMax += surrogateSize;

			return new Bounds( bndMin, bndMax );
		}

		public override MeasureResult Measure( Composition composition, IGraphics graphics, MeasureMode mode )
		{
			Composition surrogateComposition = null;

			float surrogateWidth = 0f;

			// Computes the child composition's width, excluding margins.
			switch ( this._width.Type )
			{
				case WidthType.Fixed:
				{
					FixedWidth tmpFW = (FixedWidth)this._width;

					surrogateWidth = tmpFW.Value;

					break;
				}
				case WidthType.Relative:
				{
					RelativeWidth tmpRW = (RelativeWidth)this._width;

					surrogateWidth = composition.Scene.Width;

					if ( this._margins != null )
					{
						surrogateWidth -= ( this._margins.Left + this._margins.Right );
					}

					surrogateWidth *= ( tmpRW.Value / 100f );

					if ( tmpRW.Constraint != null )
					{
						surrogateWidth = tmpRW.Constraint.Apply( surrogateWidth );
					}

					break;
				}
				case WidthType.Max:
				{
					surrogateWidth = composition.Scene.Width;

					if ( this._margins != null )
					{
						surrogateWidth -= ( this._margins.Left + this._margins.Right );
					}

					break;
				}
				case WidthType.Auto:
				{
					// GetBounds already includes the margins, so they are subtracted again after
					// fitting to the scene width.
					surrogateWidth = this.GetBounds( composition, graphics ).Fit( composition.Scene.Width );

					if ( this._margins != null )
					{
						surrogateWidth -= ( this._margins.Left + this._margins.Right );
					}

					break;
				}
			}

			// Margins wider than the scene would give a negative width, so the width is clamped to
			// zero.
			if ( surrogateWidth < 0f )
			{
				surrogateWidth = 0f;
			}

			// Auto height in MasterFlush mode keeps this large default, so the child composition
			// is effectively unbounded vertically.
			float surrogateHeight = 65535f;

			switch ( this._height.Type )
			{
				case HeightType.Fixed:
				{
					FixedHeight tmpFH = (FixedHeight)this._height;

					surrogateHeight = tmpFH.Value;

					break;
				}
				case HeightType.Relative:
				{
					RelativeHeight tmpRH = (RelativeHeight)this._height;

					surrogateHeight = composition.ResidualHeight;

					if ( this._margins != null )
					{
						surrogateHeight -= ( this._margins.Top + this._margins.Bottom );
					}

					// Example: residual 400, margins 10 and 10, 50% gives (400-20)*0.5 = 190.
					surrogateHeight *= ( tmpRH.Value / 100f );

					if ( tmpRH.Constraint != null )
					{
						surrogateHeight = tmpRH.Constraint.Apply( surrogateHeight );
					}

					break;
				}
				case HeightType.Max:
				{
					surrogateHeight = composition.ResidualHeight;

					if ( this._margins != null )
					{
						surrogateHeight -= ( this._margins.Top + this._margins.Bottom );
					}

					break;
				}
				case HeightType.Auto:
				{
					if ( mode != MeasureMode.MasterFlush )
					{
						surrogateHeight = composition.ResidualHeight;

						if ( this._margins != null )
						{
							surrogateHeight -= ( this._margins.Top + this._margins.Bottom );
						}
					}

					break;
				}
			}

			if ( surrogateHeight < 0f )
			{
				surrogateHeight = 0f;
			}

			// Loops through states until one returns, so several transitions can happen within a
			// single call.
			for ( ; ; )
			{
				switch ( this._state )
				{
					case MeasureState.Start:
					{
						// Start clears the flag. FreshBreak sets it, marking that this measurement
						// is a retry after this tree already returned BreakBefore.
						this._freshBreak = false;

						switch ( mode )
						{
							case MeasureMode.Normal:
							{
								this._state = MeasureState.CheckOffset;

								break;
							}
							case MeasureMode.Flush:
							{
								// With no height left, Flush goes straight to End and returns Ok
								// without adding any content.
								if ( composition.ResidualHeight > 0f )
								{
									this._state = MeasureState.Create;
								}
								else
								{
									// Optimization
									this._state = MeasureState.End;
								}

								break;
							}
							case MeasureMode.MasterFlush:
							{
								this._state = MeasureState.Create;

								break;
							}
						}

						break;
					}
					case MeasureState.FreshBreak:
					{
						this._freshBreak = true;

						switch ( mode )
						{
							case MeasureMode.Normal:
							{
								this._state = MeasureState.CheckOffset;

								break;
							}
							case MeasureMode.Flush:
							{
								if ( composition.ResidualHeight > 0f )
								{
									this._state = MeasureState.Create;
								}
								else
								{
									// Optimization
									this._state = MeasureState.End;
								}

								break;
							}
							case MeasureMode.MasterFlush:
							{
								this._state = MeasureState.Create;

								break;
							}
						}

						break;
					}
					case MeasureState.CheckOffset:
					{
						// Needs room for the vertical margins, plus the full height unless the
						// height is Auto. Example: Fixed 100, margins 5 and 5, residual 90 means
						// 110 > 90, so the result is BreakBefore.
						float surrogateVSize = ( this._margins == null ) ? 0f : ( this._margins.Top + this._margins.Bottom );

						if ( this._height.Type != HeightType.Auto )
						{
							surrogateVSize += surrogateHeight;
						}

						if ( composition.ResidualHeight < surrogateVSize )
						{
							this._state = MeasureState.FreshBreak;

							return MeasureResult.BreakBefore;
						}

						this._state = MeasureState.Create;

						break;
					}
					case MeasureState.Create:
					{
						// The child composition shares the parent's scene origin. Without a panel
						// it is shifted by the left margin and placed below the parent's
						// ActiveHeight plus the top margin. With a panel, the attached Left, Top
						// and Angle values position it and margins are not applied.
						surrogateComposition = new Composition();

						surrogateComposition.Parent = composition;

						surrogateComposition.Left = composition.Scene.Left;
						surrogateComposition.Top = composition.Scene.Top;
						surrogateComposition.Width = surrogateWidth;
						surrogateComposition.Height = surrogateHeight;

						surrogateComposition.Borders = this.BordersResolved;
						surrogateComposition.Margins = this._margins;
						surrogateComposition.Paddings = this._paddings;

						surrogateComposition.Background = this._background;

						if ( this._panel == null )
						{
							if ( this._margins != null )
							{
								surrogateComposition.Left += this._margins.Left;
								surrogateComposition.Top = surrogateComposition.Top + composition.ActiveHeight + this._margins.Top;
							}
							else
							{
								surrogateComposition.Top += composition.ActiveHeight;
							}
						}
						else
						{
							PropertyCollection tmpPanelProps = this._panel.AttachedProperties[ this ];

							surrogateComposition.Left += tmpPanelProps.GetValue( "Left", 0.0f );
							surrogateComposition.Top += tmpPanelProps.GetValue( "Top", 0.0f );

							surrogateComposition.RotationAngle = tmpPanelProps.GetValue( "Angle", 0.0f );
						}

						// Called after position and size are set, so the scene reflects them.
						surrogateComposition.ResetScene();

						// Only Normal mode with Auto height lays out incrementally; every other
						// combination goes through Flush.
						if ( mode == MeasureMode.Normal && this._height.Type == HeightType.Auto )
						{
							this._state = MeasureState.Layout;
						}
						else
						{
							this._state = MeasureState.Flush;
						}

						break;
					}
					case MeasureState.Layout:
					{
						bool contentBreak = false;

						// KeepSolid: any break on a first attempt resets the root and moves the
						// whole tree to the next area. On a fresh area a BreakBefore still
						// propagates, but a ContentBreak keeps the partial content.
						if ( this._keepSolid )
						{
							MeasureResult tmpMC = this._root.Measure(
								surrogateComposition,
								graphics,
								MeasureMode.Normal );

							if ( tmpMC == MeasureResult.BreakBefore || tmpMC == MeasureResult.ContentBreak )
							{
								if ( !this._freshBreak )
								{
									// Optimization
									this._root.Reset();

									this._state = MeasureState.FreshBreak;

									return MeasureResult.BreakBefore;
								}
								else
								{
									if ( tmpMC == MeasureResult.BreakBefore )
									{
										this._state = MeasureState.FreshBreak;

										return MeasureResult.BreakBefore;
									}

									contentBreak = true;
								}
							}
						}
						else
						{
							MeasureResult tmpMC = this._root.Measure(
								surrogateComposition,
								graphics,
								MeasureMode.Normal );

							if ( tmpMC != MeasureResult.Ok )
							{
								// On a fresh area a BreakBefore from the root is answered by
								// flushing the root into the space, rather than breaking again.
								if ( this._freshBreak && tmpMC == MeasureResult.BreakBefore )
								{
									this._root.Measure(
										surrogateComposition,
										graphics,
										MeasureMode.Flush );
								}
								else
								{
									if ( tmpMC == MeasureResult.BreakBefore )
									{
										this._state = MeasureState.FreshBreak;

										return MeasureResult.BreakBefore;
									}

									contentBreak = true;
								}
							}
						}

						// Only a non-empty child composition is added. Its height is trimmed to
						// the space used, e.g. height 400 with residual 150 becomes 250.
						bool isEmpty = ( surrogateComposition.Content.Count == 0 );

						if ( !isEmpty )
						{
							composition.Content.Add( surrogateComposition );

							if ( surrogateComposition.ResidualHeight > 0f )
							{
								surrogateComposition.Height -= surrogateComposition.ResidualHeight;
							}

							// Panel-positioned trees do not advance the parent's ActiveHeight, so
							// later items flow as if the tree took no space.
							if ( this._panel == null )
							{
								composition.ActiveHeight += surrogateComposition.Height;

								if ( this._margins != null )
								{
									composition.ActiveHeight +=
										( this._margins.Top + this._margins.Bottom );
								}
							}
						}

						// Returns after the partial content is added, with the state at FreshBreak
						// so the next call continues the root.
						if ( contentBreak )
						{
							this._state = MeasureState.FreshBreak;

							return MeasureResult.ContentBreak;
						}

						this._state = MeasureState.End;

						break;
					}
					case MeasureState.Flush:
					{
						// MasterFlush forces all remaining root content in, and the composition is
						// added even if it is empty. Height is trimmed only for Auto height, since
						// other height types keep their computed height.
						this._root.Measure(
							surrogateComposition,
							graphics,
							MeasureMode.MasterFlush );

						composition.Content.Add( surrogateComposition );

						if ( this._height.Type == HeightType.Auto )
						{
							if ( surrogateComposition.ResidualHeight > 0f )
							{
								surrogateComposition.Height -= ( surrogateComposition.ResidualHeight );
							}
						}

						if ( this._panel == null )
						{
							composition.ActiveHeight += surrogateComposition.Height;

							if ( this._margins != null )
							{
								composition.ActiveHeight += ( this._margins.Top + this._margins.Bottom );
							}
						}

						this._state = MeasureState.End;

						break;
					}
					case MeasureState.End:
					{
						return MeasureResult.Ok;
					}
				}
			}
		}

		public override void Process( Visitor visitor )
		{
			// The visitor sees the tree, then the whole root subtree, then Exit, so it can bracket
			// the tree's contents.
			visitor.Process( this );

			this._root.Process( visitor );

			visitor.Exit( this );
		}

		public override void Reset()
		{
			// The root is reset before the base state, so both levels start measuring from
			// scratch.
			this._root.Reset();

			base.Reset();
		}

		#endregion
	}
}
