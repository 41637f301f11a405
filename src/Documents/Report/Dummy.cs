/*
 * Element that reserves no space: its measure pass places one fake Area at the composition's
 * current write position and leaves ActiveHeight unchanged. Its visitor pass visits only itself,
 * with no children.
 */
using System;


using Infragistics.Documents.Report.Projection;
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report
{
	internal class Dummy : Element
	{
		#region Constructors

		public Dummy( Report report ) : base( report )
		{
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Runs the state machine held in _state until a case returns. The state survives between
		/// calls, so once End is reached, a later call returns Ok at once without adding a second
		/// area.
		/// </summary>
		public override MeasureResult Measure( Projection.Composition composition, IGraphics graphics, MeasureMode mode )
		{
			Area area = null;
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
										_state = MeasureState.Create;
										break;
									}
								case MeasureMode.Flush:
									{
										// In Flush mode nothing is added when the composition has
										// no residual height left.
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
					case MeasureState.Create:
						{
							area = new Area();
							area.Parent = composition;
							area.Fake = true;
							area.Left = composition.Scene.Left;
							// Top is the scene top plus the height already used, which places the
							// area just below earlier content.
							area.Top = composition.Scene.Top + composition.ActiveHeight;
							area.ResetScene();
							_state = MeasureState.Layout;
							break;
						}
					case MeasureState.Layout:
						{
							composition.Content.Add( area );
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

		#region Overrides

		public override ElementType Type
		{
			get
			{
				return ElementType.Dummy;
			}
		}

		#endregion Overrides
	}
}
