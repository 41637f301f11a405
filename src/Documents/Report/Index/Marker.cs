/*
 * Index heading element for one letter. Measuring it takes one line of the index alphabet's font
 * plus the top and bottom indents, asks for a break before when that height no longer fits, and
 * then adds a full-width MarkerArea and advances ActiveHeight by that height. The Index and Letter
 * given at construction are exposed read-only for visitors.
 */
using System;


using Infragistics.Documents.Report.Projection;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.Projection.Index;

namespace Infragistics.Documents.Report.Index
{
	internal class Marker : Element
	{
		#region Members

		private Index _index;
		private char _letter;

		#endregion Members

		#region Constructors

		public Marker( Report report, Index index, char letter ) : base( report )
		{
			_index = index;
			_letter = letter;
		}

		#endregion Constructors

		#region Methods

		public override MeasureResult Measure( Composition composition, IGraphics graphics, MeasureMode mode )
		{
			MarkerArea area = null;
			graphics.Font = _index.Alphabet.Style.Font;
			// Example: a font height of 12 with top and bottom indents of 2 and 3 gives a height
			// of 17.
			float height = graphics.FontMetrics.Height + _index.Alphabet.Indents.Top + _index.Alphabet.Indents.Bottom;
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
									{
										// Flush skips the fit check and adds the marker whenever
										// any residual height remains; MasterFlush adds it
										// unconditionally.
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
								case MeasureMode.MasterFlush:
									{
										_state = MeasureState.Create;
										break;
									}
							}
							break;
						}
					// Entered on the call after BreakBefore. Setting _freshBreak makes CheckOffset
					// place the marker even if it still does not fit, so it cannot ask for a break
					// forever.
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
								case MeasureMode.MasterFlush:
									{
										_state = MeasureState.Create;
										break;
									}
							}
							break;
						}
					case MeasureState.CheckOffset:
						{
							// With a height of 17 and 10 left, the first call returns BreakBefore;
							// the next call passes through FreshBreak and creates the area.
							if ( !_freshBreak && composition.ResidualHeight < height )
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
							area = new MarkerArea( this );
							area.Parent = composition;
							area.Left = composition.Scene.Left;
							area.Top = composition.Scene.Top + composition.ActiveHeight;
							area.Width = composition.Scene.Width;
							area.Height = height;
							// The alphabet indents become the area's paddings, so the letter sits
							// inside the same indents that were added to the height.
							area.Paddings = new Paddings( _index.Alphabet.Indents.Left, _index.Alphabet.Indents.Right, _index.Alphabet.Indents.Top, _index.Alphabet.Indents.Bottom );
							area.ResetScene();
							_state = MeasureState.Layout;
							break;
						}
					case MeasureState.Layout:
						{
							composition.Content.Add( area );
							composition.ActiveHeight += height;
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

		public override void Process( Visitor visitor )
		{
			visitor.Process( this );
			visitor.Exit( this );
		}

		#endregion Methods

		#region Properties

		public Index Index
		{
			get
			{
				return _index;
			}
		}

		public char Letter
		{
			get
			{
				return _letter;
			}
		}

		#endregion Properties

		#region Overrides

		public override ElementType Type
		{
			get
			{
				return ElementType.IndexMarker;
			}
		}

		#endregion Overrides
	}
}
